/*
 * Runs the classic endless mode: tiles come from the TileFactory, each finished pattern raises the
 * time scale toward a capped maximum, and each tile hit adds the current multiplier to both score
 * and shop credit. Game_Over doubles as the start gate, so the constructor leaves it true and
 * StartGame only resets state while it is set. A death slows time to 0.1 through a lerp coroutine,
 * then compares this run with the saved records and hands both to the UI. Continue ramps time back
 * toward the speed saved at death or pause. Remote settings can replace the speed limits at any
 * moment through an event subscription that Destroy removes.
 */
using System.Collections;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
public class GM_Classic : GameMode
{
    /// <summary>
    /// Starts true and is cleared by every new game; while it is false, a death checks whether a
    /// rewarded video is ready to offer.
    /// </summary>
    public bool AdWatched = true;
    /// <summary>
    /// Streak a hit must exceed to move from multiplier n to n+1, indexed at n-1; with four entries
    /// the multiplier tops out at 5.
    /// </summary>
    private int[] MultiplierThresholds = new int[] { 5, 19, 49, 100 };


    protected TileFactory _TileFactory;
    public ClassicMode_UI UI;
    protected Player _Player;
    float SpeedBeforeDeath, SpeedBeforePause;
    float Max_Speed;
    float Base_Time = 1.0f;
    int BuyOut_Cost;
    float Tempo; float TempoAcceleration;
    int Score;
    int Multiplier;
    public GM_Classic(TileFactory _Factory, float ScreenWidth, GameController GM)
    {
        _Mono = GM;
        var Data = Data_Controller.CurrentUserData.ClassicMode;
        Max_Speed = Data.Max_Speed;
        BuyOut_Cost = Data.BuyOut_Cost;
        Tempo = Base_Time;
        Time.timeScale = Tempo;
        TempoAcceleration = Data.TempoAcceleration;


        // Applied at once so remote values override the saved ones before any game starts, then
        // kept current through the Updated event.
        RemoteSettingsUpdated();
        UnityEngine.RemoteSettings.Updated += new UnityEngine.RemoteSettings.UpdatedEventHandler(RemoteSettingsUpdated);

        _TileFactory = _Factory;
        // The factory calls back here after each pattern, which is what drives the speed-up.
        _TileFactory.OnPatternFinished = OnPatternFinished;
        _TileFactory.InitializeData(ScreenWidth);
        _Player = _Mono.CreateNewSkin<Player>("Classic_Player");
        _Player.Initialize(ScreenWidth / Constants.NO_OF_LANES, this, Data_Controller.CurrentUserData.Shop.CurrentlyPurchasedSkin);
        UI = GM.UI.CanvasCreator<ClassicMode_UI>("ClassicMode_UI");
        UI.Initialize(this);
        Game_Over = true;
    }

    ~GM_Classic()
    {
    }

    void RemoteSettingsUpdated()
    {

        Max_Speed = UnityEngine.RemoteSettings.GetFloat("GM_Classic_Max_Speed");
        TempoAcceleration = UnityEngine.RemoteSettings.GetFloat("GM_Classic_TempoAcceleration");
        BuyOut_Cost = UnityEngine.RemoteSettings.GetInt("GM_Classic_BuyOut_Cost");

        // GetFloat yields 0 for an absent key, so both values must be positive before they are
        // stored; otherwise the mode data is reset to defaults and the speed fields reload from
        // it.
        if (Max_Speed > 0 && TempoAcceleration > 0)
        {

            Data_Controller.CurrentUserData.ClassicMode.SetNewRemoteData(Max_Speed, BuyOut_Cost, TempoAcceleration);
        }
        else
        {
            Data_Controller.CurrentUserData.ClassicMode.SetDefaultData();
            Max_Speed = Data_Controller.CurrentUserData.ClassicMode.Max_Speed;
            TempoAcceleration = Data_Controller.CurrentUserData.ClassicMode.TempoAcceleration;

        }
        Debug.Log("GM_Classic_Max_Speed: " + Data_Controller.CurrentUserData.ClassicMode.Max_Speed);
        Debug.Log("TempoAcceleration: "  +Data_Controller.CurrentUserData.ClassicMode.TempoAcceleration);

        Data_Controller.SaveData();




    }
    #region                               "Challenge Related"

    int CurrentStreak;
    int LongestStreak;
    float TimeSurvived;

    public void ResetChallanges()
    {
        CurrentStreak = 0;
        LongestStreak = 0;
        TimeSurvived = 0;
    }
    #endregion
    public override void Destroy()
    {
        // Unsubscribed first so later remote updates no longer reach this instance.
        UnityEngine.RemoteSettings.Updated -= RemoteSettingsUpdated;
        Data_Controller.SaveData();
        UI.Destroy();
        _TileFactory.GameOver();
        _Player.Destroy();
        // Restored to normal speed because the mode can be torn down mid-lerp or while frozen at
        // 0.
        Time.timeScale = 1;
        _Mono.BackToMenu();
    }

    public override void StartGame()
    {
        if (Game_Over)
        {
            InitializeNewGame();
            UI.GameStart();
            _TileFactory.StartGame(false);
        }

    }
    DateTime GameStartedTime;
    public override void PauseGame()
    {
        if (!Game_Over)
        {
            Game_Over = true;
            // Kept so Continue can ramp back to this speed after the pause.
            SpeedBeforePause = Time.timeScale;
            Debug.LogError("Time 0");
            // The running time lerp is ended before freezing so it does not keep writing
            // Time.timeScale after it is set to zero.
            TIME_Lerper = TIME_Lerper.StopIfNotNull(_Mono);
            Time.timeScale = 0f;
            UI.PauseGame();
        }
    }
    bool FirstHit;
    void InitializeNewGame()
    {
        // Makes the next tile hit bring the background audio back.
        FirstHit = true;
        AdWatched = false;
        Score = 0;
        Tempo = 1f;
        ResetChallanges();
        Time.timeScale = Base_Time;
        Game_Over = false;
        Multiplier = 1;

        // Wall-clock start; time survived is TimeofDeath minus this value.
        GameStartedTime = System.DateTime.Now;
        CurrentStreak = 0;
        LongestStreak = 0;
    }
    public void RestartGame()
    {
        Data_Controller.SaveData();
        StartGame();
    }
    public void Pause()
    {
        Game_Over = true;
        _TileFactory.GameOver();
    }

    private IEnumerator TIME_Lerper;

    public void OnPatternFinished()
    {
        UI.ProgressColor();
        // Compares the live time scale, not Tempo, with the cap. Example: Tempo 1.0, acceleration
        // 0.1 and cap 2 give a target of 1.1; the clamp stops Tempo at the cap.
        if (Time.timeScale < Max_Speed)
        {
            Tempo += TempoAcceleration;
            Tempo = Mathf.Clamp(Tempo, 1, Max_Speed);
            TIME_Lerper = TIME_Lerper.StartLerpUnscaled(Time.timeScale, Tempo,
                0, .25f,
                (x) => { Time.timeScale = x; }
                , _Mono);
        }
    }
    public override void PlayerDied(Tile Killer_Tile)
    {
        _TileFactory.BackgroundAudio.Hide(.25f);
        FirstHit = true;
        _PlayerDied(Killer_Tile, true);
    }
    public override void PlayerHitTile(Tile _T, Player _P)
    {
        if (FirstHit)
        {
            FirstHit = false;
            _TileFactory.BackgroundAudio.Show();
        }

        Score += Multiplier;
        // Credit grows by the same amount as the score, so each hit at multiplier 3 earns 3
        // credits.
        Data_Controller.CurrentUserData.Shop.CurrentCreddit+= Multiplier;
        CurrentStreak++;
        if (CurrentStreak > LongestStreak)
        {
            LongestStreak = CurrentStreak;
        }
        // The length check short-circuits before the array is indexed once Multiplier reaches 5.
        // Example: at multiplier 1 the sixth consecutive hit makes the streak 6 > 5 and raises it
        // to 2; at multiplier 2 the streak must pass 19.
        if ((Multiplier <= MultiplierThresholds.Length && CurrentStreak > MultiplierThresholds[Multiplier - 1]))
        {
            Multiplier++;
            UI.ShowMultiplier(_T.transform.position, Multiplier);
        }
        _P.HitSide(_T);
        UI.PlayerScored(_T.transform.position, Score);
    }
    public override void TileLeftScreen(Tile _T)
    {

        // A missed tile breaks the streak; the UI is told about the drop only if a bonus was
        // active.
        CurrentStreak = 0;
        if (Multiplier > 1)
            UI.ShowMultiplier(_T.transform.position, 1);
        Multiplier = 1;
        _T.Destroyed(0);
    }




    public override void GameOver()
    {
    }
    DateTime TimeofDeath;

    /// <summary>
    /// Records the moment and speed of death, then slows time toward 0.1. When that lerp ends it
    /// calls the parameterless PlayerDied to show results. Pause stops the tile factory, which
    /// Continue later detects through _GameOver.
    /// </summary>
    void _PlayerDied(Tile _T, bool PlayerKilled)
    {
        TimeofDeath = System.DateTime.Now;
        SpeedBeforeDeath = Time.timeScale;
        _T.Show();

        TIME_Lerper = TIME_Lerper.StartLerp(Time.timeScale, .1f,
            0, .5f,
            (x) => { Time.timeScale = x; }, () => { PlayerDied(); }
            , _Mono);

        Pause();
    }

    public void PlayerDied()
    {
        Multiplier = 1;
        bool Ad = false;
        if (AdWatched == false)
            Ad = Advertisement.IsReady("rewardedVideo");

        GameStats CurrentStats;
        // Must run before the streak fields are cleared below, since it reads LongestStreak.
        GameStats OldStats = GetOldStats(out CurrentStats);

        CurrentStreak = 0;
        LongestStreak = 0;
        UI.PlayerDied(OldStats, CurrentStats, Ad);
    }

    /// <summary>
    /// Returns the records as they stood before this run and outputs this run's stats; any record
    /// this run beat is written back and saved in between.
    /// </summary>
    GameStats GetOldStats(out GameStats CurrentStats)
    {
        var ModeData = Data_Controller.CurrentUserData.ClassicMode;
        GameStats Stats = new GameStats(ModeData.Streak, ModeData.TimeSurvived, ModeData.BestScore);

        if (Score > ModeData.BestScore)
        {
            ModeData.BestScore = Score;
        }
        var Survived = (TimeofDeath - GameStartedTime);
        if (Survived.TotalSeconds > ModeData.TimeSurvived)
        {
            ModeData.TimeSurvived = (float)Survived.TotalSeconds;
        }
        if (LongestStreak > ModeData.Streak)
        {
            ModeData.Streak = LongestStreak;
        }
        Data_Controller.CurrentUserData.ClassicMode = ModeData;
        Data_Controller.SaveData();
        CurrentStats = new GameStats(LongestStreak, (float)Survived.TotalSeconds, Score);
        return Stats;
    }
    public void Continue()
    {

        Game_Over = false;

        // A stopped factory means this follows a death, so tiles restart and time ramps from 0.1
        // to the pre-death speed; otherwise it follows a pause and ramps to the pre-pause speed.
        if (_TileFactory._GameOver)
        {
            _TileFactory.StartGame(false);
            TIME_Lerper = TIME_Lerper.StartLerpUnscaled(.1f, SpeedBeforeDeath,
                0, 6,
                (x) => { Time.timeScale = x; }
                , _Mono);
        }
        else
        {
            TIME_Lerper = TIME_Lerper.StartLerpUnscaled(.1f, SpeedBeforePause,
                0, 6,
                (x) => { Time.timeScale = x; }
                , _Mono);
        }
    }

    public void BuyOut()
    {

    }
}
