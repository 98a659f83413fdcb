/*
 * A falling, pooled note tile. TileFactory calls Initialiaze once per new instance, then SetUp
 * each time the tile is reused. LateUpdate moves it down with growing speed. Destroyed disables
 * the collider and starts the death fade, and the fade's On_Hide disables the component. That
 * disabled flag is what TileFactory looks for when it picks a free tile.
 */
using UnityEngine;

public class Tile : MonoBehaviour
{
    private Material MainMat;
    public SpriteRenderer _SpikyThings;

    private float Speed = 0;
    private TileFactory Pool;

    private BoxCollider2D MainCollider;
    private SpriteRenderer SR;

    private AudioSource _Audio;
    private bool AudioTriggered = false;

    public float Height;

    /// <summary>
    /// Top and bottom shader colours as first read, so SetUp can undo a colour fade on reuse.
    /// </summary>
    private Color[] OrgColors;

    public S_T_Curv_ShaderSlider _DeathFadeOff;
    public S_T_Curv_ShaderColor _ColorFade;


    public void Initialiaze(TileFactory _P)
    {
        _DeathFadeOff.Link();
        _ColorFade.Link();


        SR = GetComponent<SpriteRenderer>();
        Pool = _P;

        MainMat = SR.material;

        OrgColors = new Color[2];
        OrgColors[0] = MainMat.GetColor("_TopColor");
        OrgColors[1] = MainMat.GetColor("_BottomColor");

        // The spikes share this material, so fades and colour changes apply to both sprites at
        // once.
        _SpikyThings.material = MainMat;
        _ColorFade.Mat_Src= _DeathFadeOff.Mat_Src = MainMat;

        // The end of the death fade calls back into the pool with Forced true, which frees the
        // tile.
        _DeathFadeOff.On_Hide.AddListener(RemoveSelfFromPool);
        _Audio = GetComponent<AudioSource>();
        MainCollider = GetComponent<BoxCollider2D>();
    }

    public void SetUp(Vector3 New_Tile_Pos, Vector3 Tile_Size, AudioClip _AudioClip)
    {
        AudioTriggered = false;
        _Audio.clip = _AudioClip;
        transform.position = New_Tile_Pos;
        Speed = 1f;

        Height = Tile_Size.y;
        transform.localScale = Tile_Size;

        MainMat.SetFloat("_Fade", 1f);

        MainMat.SetColor("_TopColor", OrgColors[0]);
        MainMat.SetColor("_BottomColor", OrgColors[1]);

        MainCollider.enabled = true;
        // Enabling the component marks the tile as in use for the pool and resumes its LateUpdate
        // movement.
        enabled = true;

        _DeathFadeOff.Link();
        _ColorFade.Link();

        _DeathFadeOff.Show();
        _ColorFade.QuickHide();
    }


    private void LateUpdate()
    {
        float delta = Time.smoothDeltaTime;
        // Speed grows by 1.5 per second starting from 1: after 2 seconds it is 4, so the tile
        // moves down 4 units per second.
        transform.Translate(Vector3.down * (Speed += delta * 1.5f) * delta);
    }

    public void PlayAudio()
    {
        // Plays at most once per SetUp, however many raycasts reach the tile.
        if (AudioTriggered) return;
        AudioTriggered = true;
        _Audio.PlayOneShot(_Audio.clip);
    }

    public void HitSide()
    {
        Pool.RemoveTile(this, false);
    }

    public void Destroyed(float Delay = 0f)
    {
        // The collider is turned off right away so the tile makes no more contacts during the
        // delay and fade.
        MainCollider.enabled = false;
        JCouroutine.Start_WaitDo(Delay, () =>
          {
              _DeathFadeOff.Hide();
          }, this);


    }

    public void RemoveSelfFromPool()
    {
        Pool.RemoveTile(this, true);
    }

    public void Show(System.Action OnFinished)
    {
        _Audio.PlayOneShot(_Audio.clip);
        _ColorFade.Show(OnFinished);
    }

    public void Show()
    {
        _Audio.PlayOneShot(_Audio.clip);
        _ColorFade.Show();
    }


}
