/*
 * Links its fade toggle and shader slider, then makes the fade follow the parent tile's death-fade
 * show and hide events, starting shown.
 */
using UnityEngine;

public class TileHitArea : MonoBehaviour
{
    public JToggle Fade;
    
    public Tile _Parent;

    private void Awake()
    {
        Fade.Link();
        GetComponent<S_L_Curv_ShaderSlider>().Link();
        _Parent = GetComponentInParent<Tile>();

        _Parent._DeathFadeOff.On_PreShow.AddListener(Fade.Show);
        _Parent._DeathFadeOff.On_PreHide.AddListener(Fade.Hide);

        Fade.Show();
    }
}
