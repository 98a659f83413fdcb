/*
 * Acts as the player's physical and visual body: it checks lanes by raycast and turns collisions
 * into game events for the parent Player. Player.Initialize calls Set to apply the sprite, the
 * fixed local transform and the lane gap used as raycast length. Raycast is called on every move
 * and plays the first Tile found. Collisions with a Tile split into a death (near-vertical
 * contact) or a side hit that destroys the tile.
 */
using UnityEngine;

public class PlayerSkin : MonoBehaviour
{
    private Player _P;
    public SpriteRenderer _SR;

    public Vector3 LocalScale;
    public Vector3 LocalPosition;
    public Vector3 LocalEuler;
    Collider2D MainCollider;

    int RHitHash;
    int LHitHash;
    Animator Anim;

    Rigidbody2D _Rigid;

    private void Start()
    {
        MainCollider = GetComponent<Collider2D>();
        _P = GetComponentInParent<Player>();
        // A reusable buffer, so raycasts allocate nothing per call.
        Hits = new RaycastHit2D[10];
    }
     

    float CastDistance;

    RaycastHit2D[] Hits;
    Tile _TempTile;
    Ray2D _Ray;
    public void Raycast(Vector2 Direction)
    {
        // Hits holds up to ten, nearest first, so a non-tile in front can be passed over.
        int HitCount = MainCollider.Raycast(Direction, Hits, CastDistance);

        if (HitCount > 0)
        {
            for(int i=0;i<HitCount;i++)
            {
                // Only a Tile's sound plays; the loop returns after the first tile, so a tile
                // reached later never plays.
                _TempTile = Hits[i].transform.GetComponent<Tile>();

                if (_TempTile != null)
                {
                    _TempTile.PlayAudio();
                    return;
                }
            }
        }
    }





    public void Set(float ScaleBy, float _GapDistance, Sprite _Sprite)
    {
        _SR.sprite = _Sprite;
        // Casts reach exactly one lane gap, so only the neighbouring lane is probed.
        CastDistance = _GapDistance;
        _Rigid = GetComponent<Rigidbody2D>();
        // Restores the local transform from the serialized values, which overrides any scale
        // inherited into this object's local values.
        transform.localScale = LocalScale;  
        transform.localPosition = LocalPosition;
        transform.localEulerAngles = LocalEuler;
        InitializeAnimator();
    }

    public Vector2 CollisionNormal;

    private void OnCollisionEnter2D(Collision2D collision)
    {
        Tile tile = collision.transform.GetComponent<Tile>();

        if (tile != null)
        {
            // Up to ten contacts are read; any beyond that are ignored.
            ContactPoint2D[] Contacts = new ContactPoint2D[10];
            int Len = collision.GetContacts(Contacts);

            bool Landed = false;

            for (int i = 0; i < Len; i++)
            {
                // A normal y of -0.98 or lower is within about 11.5 degrees of straight down; any
                // such contact counts as a landing and ends the game instead of destroying the
                // tile.
                if (Contacts[i].normal.y <= -0.98f)
                {
                    Landed = true;
                    break;
                }

            }
            if (Landed)
            {
                _P.PlayerDied(tile);
                return;
            }
            else
            {
                tile.Destroyed();
                _P.PlayerHitTile(tile);
            }

        }
    }


    private void OnTriggerEnter2D(Collider2D collision)
    {
        Coin CollidedCoin = collision.transform.GetComponent<Coin>();

        if (CollidedCoin != null)
        {
            CollidedCoin.Collected();
        }
    }

    private void InitializeAnimator()
    {
        Anim = GetComponentInChildren<Animator>();
        RHitHash = Animator.StringToHash("Hit_Right");
        LHitHash = Animator.StringToHash("Hit_Left");
    }


    public void Hit_Side(bool L_R)
    {
        // True fires Hit_Left, false fires Hit_Right.
        Anim.SetTrigger((L_R) ? LHitHash : RHitHash);
    }


}
