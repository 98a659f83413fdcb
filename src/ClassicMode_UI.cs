/*
 * Runs the in-game UI for a GM_Classic mode: score and multiplier pop-ups from a reusable pool,
 * the pause menu, colour progression, and the game-over panel with its advert and buy-out paths.
 * Awake wires the panel's OnAdvertFinished and OnBuyOut callbacks to AdvertCompleted and BuyOut.
 * Initialize stores the mode and a new ColorGenerator, and the methods that use them depend on
 * that. PlayerDied fades the screen and shows the panel. From the panel, RestartGame restarts the
 * mode and resets colours, while ReviveGame, also reached through BuyOut, hides the panel and lets
 * the mode continue.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class ClassicMode_UI : UI_Mode
{
    ColorGenerator _ColorGen;
    GM_Classic Mode;

    public GameOverPanel _GameOverPanel;


    public ScoreText TextPopUp;
    public Transform WordlPosPanel;
    List<ScoreText> ScorePool;
    public JToggle PauseMenu;
    protected override void Awake()
    {
        ScorePool = new List<ScoreText>();
        // Wired in Awake, so the panel's callbacks are in place as soon as this object exists,
        // before Initialize runs.
        _GameOverPanel.OnAdvertFinished = AdvertCompleted;
        _GameOverPanel.OnBuyOut = BuyOut;
        base.Awake();
    }
    public override void Initialize(GameMode _Mode)
    {
        Mode = (GM_Classic)_Mode;
        _ColorGen = new ColorGenerator();
        Can.enabled = true;
    }

    /// <summary>
    /// Loops forever, advancing the colour once a second with an empty completion callback.
    /// </summary>
    IEnumerator Tester()
    {

        while (true)
        {
            yield return new WaitForSeconds(1);
            _ColorGen.ProgressColor(this, () => { });
        }
    }

    public void ProgressColor()
    {
        _ColorGen.ProgressColor(this, null);
    }
    private void OnApplicationQuit()
    {
        _ColorGen.OnApplicationQuit();
    }
    public override void Close()
    {
        Debug.Log("Close");
        Mode.Destroy();
    }
    public override void Destroy()
    {
        // The colour reset goes through the mode's _Mono, and the object is destroyed only in the
        // panel's hide callback.
        _ColorGen.ResetColors(Mode._Mono, null);
        _GameOverPanel.Hide(delegate
        {
            Debug.Log("UI DESTROY");
            Destroy(gameObject);
        });
    }

    public void ShowMultiplier(Vector3 WorldPos, int Mult)
    {


        ScoreText _S = GetTextPopUpObject();
        Vector3 Score = UI_Controller.Instance._Cam.WorldToScreenPoint(WorldPos);
        // Multiplier pop-ups sit at screen height 0, while score pop-ups from PlayerScored use
        // -200.
        Score.y = 0;
        Score /= Can.scaleFactor;
        _S.ShowText(Score, "x" + Mult);

    }
    public void PlayerScored(Vector3 WorldPos, int Score)
    {


        ScoreText _S = GetTextPopUpObject();
        Vector3 _Score = UI_Controller.Instance._Cam.WorldToScreenPoint(WorldPos);
        _Score.y = -200;
        _Score /= Can.scaleFactor;
        _S.ShowText(_Score, Score.ToString());

    }

    /// <summary>
    /// Takes the first disabled pop-up from the pool and re-enables it. When every pooled pop-up is
    /// in use, it instantiates TextPopUp under WordlPosPanel and adds it, so the pool only grows.
    /// </summary>
    ScoreText GetTextPopUpObject()
    {
        ScoreText _S = null;
        for (int i = 0; i < ScorePool.Count; i++)
        {
            if (!ScorePool[i].enabled)
            {
                _S = ScorePool[i];
                _S.enabled = true;
                break;
            }
        }
        if (_S == null)
        {
            _S = Instantiate(TextPopUp, WordlPosPanel);
            _S.Initialiaze(Can);
            ScorePool.Add(_S);
        }
        return _S;
    }
    public void PlayerDied(GameStats OldStats, GameStats CurrentStats, bool CanWatchAdvert)
    {
        UI_Controller.Instance.ScreenFade.GoToNoCallbacks(0.75f);
        // The panel's Show takes the current stats before the old ones, the reverse of this
        // method's parameter order.
        _GameOverPanel.Show(CurrentStats, OldStats, CanWatchAdvert);
    }

    public override void PauseGame()
    {
        PauseMenu.ShowUnscaled();
    }

    public override void GameStart()
    {
        UI_Controller.Instance.ScreenFade.GoToNoCallbacks(0.2f);
        UI_Controller.Instance.GameStart();
    }
    public void RestartGame()
    {
        Debug.Log("Restart Game");
        UI_Controller.Instance.ScreenFade.GoToNoCallbacks(0.2f);
        _GameOverPanel.Hide();
        // The mode restarts before the colours are reset on this behaviour.
        Mode.RestartGame();
        _ColorGen.ResetColors(this, null);

    }
    public void AdvertCompleted()
    {
        // The advert is flagged on the mode first, then the panel is told so it can update.
        Mode.AdWatched = true;
        _GameOverPanel.AdvertCompleted();
    }
    public void BuyOut()
    {
        ReviveGame();
    }
    public void ReviveGame()
    {
        Debug.Log("ReviveGame");
        UI_Controller.Instance.ScreenFade.GoToNoCallbacks(0.2f);

        _GameOverPanel.Hide();
        Mode.Continue();
    }

}
