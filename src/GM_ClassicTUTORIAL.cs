/*
 * Walks the player through three scripted stages, each run as a coroutine on the GameController: a
 * move that raises the player's Direction, then one that lowers it, then five tile hits with the
 * factory started by StartGame(true). StageFinished advances CurrentStage and starts the next
 * stage only when the UI's ShowStage returns true. A death slows time, and once the killing tile's
 * Show callback fires, time returns to 1 and play reopens. Destroy marks the tutorial completed
 * whenever the mode is torn down.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Advertisements;

public class GM_ClassicTUTORIAL : GameMode
{
    protected TileFactory _TileFactory;
    public ClassicModeTUTORIAL_UI UI;
    protected Player _Player;
    public int CurrentStage;
    int Score;
    public float ScreenWidth;
    public override void Destroy()
    {
        Data_Controller.CurrentUserData.TutorialCompleted = true;
        Data_Controller.SaveData();
        UI.Destroy();
        _TileFactory.GameOver();
        _Player.Destroy();
        _Mono.TutorialFinished();
    }
    IEnumerator StageIe;
    public GM_ClassicTUTORIAL(TileFactory _Factory, float _ScreenWidth, GameController GM)
    {
        

        _Mono = GM;
        Time.timeScale = 1;
        Score = 0;
        _TileFactory = _Factory;
        _TileFactory.InitializeData(_ScreenWidth);
        ScreenWidth = _ScreenWidth;
        _Player = _Mono.CreateNewSkin<Player>("Classic_Player");
        Player.Position_ID = 1;
        UI = GM.UI.CanvasCreator<ClassicModeTUTORIAL_UI>("ClassicModeTutorial_UI");
        UI.Initialize(this);
        Game_Over = true;
        CurrentStage = 0;

    }

    ~GM_ClassicTUTORIAL()
    {
    }

    public override void StartGame()
    {
        if (Game_Over)
        {
            Game_Over = false;
            UI.GameStart();
            StartStage();
        }
    }
    public override void PauseGame()
    {

    }
    void StageFinished()
    {
        CurrentStage++;
        // ShowStage's return decides whether another stage follows; only stages 0 to 2 have
        // coroutines.
        if (UI.ShowStage(CurrentStage))
            StartStage();
    }
    void StartStage()
    {
        switch (CurrentStage)
        {
            case 0: StageIe = Stage0(); break;
            case 1: StageIe = Stage1(); break;
            case 2: StageIe = Stage2(); break;
        }
        _Mono.StartCoroutine(StageIe);
    }
    IEnumerator Stage0()
    {
        yield return new WaitForSeconds(.5f);
        UI.ShowStage(CurrentStage);
        UI.ProgressColor();
        // The player is initialized here, after the half-second wait, rather than in the
        // constructor.
        _Player.Initialize(ScreenWidth / Constants.NO_OF_LANES, this, Data_Controller.CurrentUserData.Shop.CurrentlyPurchasedSkin);
        int StartDirection = _Player.Direction;
        WaitForEndOfFrame Waiter = new WaitForEndOfFrame();
        // Polls once per frame until Direction rises above its starting value.
        while (_Player.Direction <= StartDirection) { yield return Waiter; }
        StageFinished();
    }
    IEnumerator Stage1()
    {
        UI.ProgressColor();
        UI.ShowStage(CurrentStage);

        int StartDirection = _Player.Direction;
        WaitForEndOfFrame Waiter = new WaitForEndOfFrame();
        // Finishes once Direction falls below the value it had when this stage began.
        while (_Player.Direction >= StartDirection) { yield return Waiter; }
        StageFinished();
    }
    IEnumerator Stage2()
    {
        UI.ShowStage(CurrentStage);
        _TileFactory.StartGame(true);
        UI.ClearColors();
        WaitForEndOfFrame Waiter = new WaitForEndOfFrame();
        // Score is only raised by PlayerHitTile, so this waits for five hits; the factory is then
        // stopped before moving on.
        while (Score < 5) { yield return Waiter; }
        _TileFactory.GameOver();
        StageFinished();
    }
    public void Pause()
    {
        Game_Over = true;
        _TileFactory.GameOver();
    }

    #region                              "Player Hit Stuff + Death"

    public override void PlayerDied(Tile Killer_Tile)
    {
        PlayerDied(Killer_Tile, true);

    }
    public override void PlayerHitTile(Tile _T, Player _P)
    {
        _P.HitSide(_T);
        UI.HideCurrent();
        // Score is incremented before the UI sees it, so the first hit shows 1.
        UI?.PlayerScored(_T.transform.position, ++Score);
    }
    public override void TileLeftScreen(Tile _T)
    {
    }
    #endregion        //PlayerHit + Death 



    /// <summary>
    /// Game_Over blocks play while time slows toward 0.1; the tile's Show callback then runs the
    /// parameterless PlayerDied, which ramps time back to 1 and clears Game_Over when its lerp
    /// completes.
    /// </summary>
    void PlayerDied(Tile _T, bool PlayerKilled)
    {
        Game_Over = true;
        UI.PlayerDied();
        _T.Show(() => { PlayerDied(); });
        TIME_Lerper = TIME_Lerper.StartLerp(Time.timeScale, .1f,
            0, .5f,
            (x) => { Time.timeScale = x; }
            , _Mono);
    }
    IEnumerator TIME_Lerper;

    public void PlayerDied()
    {

        TIME_Lerper = TIME_Lerper.StartLerpUnscaled(.1f, 1f,
        0, .5f,
        (x) => { Time.timeScale = x; }, () => { Game_Over = false; }
        , _Mono);
    }
    public void Continue()
    {

    }
    public override void GameOver()
    {
    }
}
