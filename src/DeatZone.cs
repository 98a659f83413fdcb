using UnityEngine;

public class DeatZone : MonoBehaviour
{
    public GameMode GM;

    //When a tile leaves the visible area, the game mode is notified.
    private void OnCollisionEnter2D(Collision2D collision)
    {
        // Colliders without a Tile are ignored. GM is assigned by GameController.SetMode.
        Tile CollidedTile = collision.transform.GetComponent<Tile>();

        if (CollidedTile != null)
            GM.TileLeftScreen(CollidedTile);
    }
}
