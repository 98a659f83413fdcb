/*
 * Turns taps into lane changes and glides a spinning player sprite toward the chosen lane's
 * centre. Initialize is the entry point: it computes lane centres, scales the object and builds
 * the skin, whose raycast reach is the gap between two lanes. TapInput runs each frame in Update
 * while a mode exists and the game is not over; its moves only change Position_ID. LateUpdate then
 * eases the transform toward that lane. Collision reports come back from PlayerSkin and are
 * forwarded to the GameMode.
 */
using UnityEngine;

public class Player : MonoBehaviour
{
    private int LatestTouch = -1;
    /// <summary>
    /// Static, so every Player shares one lane index and it carries over between instances; it
    /// starts at lane 1.
    /// </summary>
    public static int Position_ID = 1;
    public int Direction;
    /// <summary>
    /// World-space x of each lane centre, filled by InitializePozitions.
    /// </summary>
    private float[] x_Pos = new float[Constants.NO_OF_LANES];
    public Vector3 Current_Position;
    private float Velocity;

    public float Delay;
    public float Spin_Speed = 10f;

    private Camera _Cam;
    private GameMode Mode;
    public PlayerSkin PlayerSKin;

    private float Scale;
    public JToggle ShowAnimation;

    private void Awake()
    {
       
    }

    void InitializePozitions()
    {
        // Viewport x starts at 0.125 and steps by 0.25, giving the centres of quarter-width
        // columns: 0.125, 0.375, 0.625, 0.875.
        Vector3 t = new Vector3(0.125f, 0f, transform.position.z);
        Camera _t = Camera.main;
        for (int i = 0; i < Constants.NO_OF_LANES; i++)
        {
            x_Pos[i] = _t.ViewportToWorldPoint(t).x;
            t.x += 0.25f;
        }
        Current_Position = transform.position;
    }

    public void Initialize(float ScaleBy, GameMode _M, int Skin_ID=0)
    {
        _Cam = _M._Mono._Cam;
        Scale = ScaleBy;
        // Lane centres must exist before CreateSkin, which reads x_Pos[0] and x_Pos[1] for the
        // cast distance.
        InitializePozitions();
        transform.localScale *= ScaleBy;
        Mode = _M;
        CreateSkin(Skin_ID);
        ShowAnimation.Show();
    }

    void CreateSkin(int ID)
    {

        Sprite _S = (Sprite)Resources.Load("PlayerSkins/" + ID + "_S", typeof(Sprite));
        // The second argument is the world distance between adjacent lane centres, used as the
        // skin's raycast length.
        PlayerSKin.Set(Scale, Mathf.Abs( x_Pos[0]- x_Pos[1]), _S); 
    }

    private void Update()
    {
        // Spins about the view axis at Spin_Speed degrees per second.
        transform.Rotate(Vector3.forward, Spin_Speed * Time.deltaTime);

        if (!(Mode == null || Mode.Game_Over))
        {
            TapInput();
        }
    }


    private void MoveRight()
    {
        Direction = 1;
        PlayerSKin.Raycast(new Vector2(1,0.5f));
        // The += writes Position_ID first, then the clamp writes it again, so it never leaves
        // 0..3.
        Position_ID = Mathf.Clamp(Position_ID += Direction, 0, 3);
    }

    private void MoveLeft()
    {
        PlayerSKin.Raycast(new Vector2(-1, 0.5f));
        Direction = -1;
        Position_ID = Mathf.Clamp(Position_ID += Direction, 0, 3);
    }

    private void TapInput()
    {
        if (Input.touchCount > 0)
        {
            for (int i = 0; i < Input.touchCount; ++i)
            {
                // Every touch that begins this frame causes its own move, so two new fingers in
                // one frame move twice.
                if (Input.touches[i].phase == TouchPhase.Began)
                {
                    LatestTouch = Input.touches[i].fingerId;
                    Tap_X = Input.touches[i].position.x / Screen.width;
                    CanDrag = true;
                    Elapsed_Time = 0;

                    // Tap_X is a fraction of screen width: the left half moves left, the right
                    // half moves right.
                    if (Tap_X < 0.5f)
                    {
                        MoveLeft();
                    }
                    else
                    {
                        MoveRight();
                    }
                }
            }
        }



    }

    private void CalculateHoldTime(Touch LaterTouch)
    {
        Elapsed_Time += Time.deltaTime;
        if (Elapsed_Time > ((HoldSwipe) ? 0.2 : 0.1))
        {
            HoldSwipe = true;
            Elapsed_Time = 0;

            CanDrag = true;
            Tap_X = LaterTouch.position.x / Screen.width;
        }
    }

    float Elapsed_Time;
    bool Dragged;
    bool HoldSwipe;

    bool CanDrag;

    float Tap_X;




    public void PlayerDied(Tile Killer_Tile)
    {
        Mode.PlayerDied(Killer_Tile);
    }

    public void PlayerHitTile(Tile Dead_Tile)
    {
        Mode.PlayerHitTile(Dead_Tile,this);
    }


    public void GameOver()
    {
        Velocity = 0f;
    }

    public void HitSide(Tile collision)
    {
        collision.HitSide();
        // Reverses the last move: for example, moving right from lane 2 to 3 and hitting a side
        // sets Direction to -1 and returns to lane 2.
        Direction *= -1;
        Position_ID = Mathf.Clamp(Position_ID += Direction, 0, 3);
    }

    private void LateUpdate()
    {
        if (!(Mode == null || Mode.Game_Over))
        {
            // Delay is the SmoothDamp smoothing time; Velocity carries the damping state between
            // frames.
            Current_Position.x = Mathf.SmoothDamp(Current_Position.x, x_Pos[Position_ID], ref Velocity, Delay);
            transform.position = Current_Position;
        }
    }

    public void Destroy()
    {
        // The object is destroyed only after the hide animation finishes.
        ShowAnimation.Hide(()=>  Destroy(gameObject));
    }
}
