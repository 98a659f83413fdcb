/*
 * Abstract contract for game modes; GameController creates, starts and pauses them, and the death
 * zone reports tiles through TileLeftScreen.
 */
using UnityEngine;

public abstract class GameMode 
{
    public bool Game_Over { get; protected set; }
    public GameController _Mono;
    public abstract void StartGame();
    public abstract void PauseGame();
    public abstract void GameOver();
    public abstract void PlayerHitTile(Tile _T, Player _P);
    public abstract void PlayerDied(Tile Killer_Tile);
    public abstract void TileLeftScreen(Tile _T);
    public abstract void Destroy();
}
