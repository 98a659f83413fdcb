/*
 * Drives the tutorial screen for a GM_ClassicTUTORIAL mode. Initialize stores the mode and a new
 * ColorGenerator and enables the canvas. ShowStage swaps which stage toggle is visible, and
 * PlayerScored shows score pop-ups drawn from a reusable pool. Close and Finished both call
 * Mode.Destroy. Destroy resets the colours on the mode's _Mono and removes this object once a
 * stage toggle finishes hiding. Initialize must run before the colour and teardown methods, since
 * they use the mode and generator it sets.
 */
using System.Collections.Generic;
using UnityEngine;

public class ClassicModeTUTORIAL_UI : UI_Mode
{
    ColorGenerator _ColorGen;
    GM_ClassicTUTORIAL Mode;

    public Transform WordlPosPanel;
    List<ScoreText> ScorePool;
    public ScoreText ScorePRefab;
    protected override void Awake()
    {
        ScorePool = new List<ScoreText>();
        base.Awake();
    }
    public override void Initialize(GameMode _Mode)
    {
        Mode = (GM_ClassicTUTORIAL)_Mode;
        _ColorGen = new ColorGenerator();
        Can.enabled = true;
    }
    public JLoop _PlayerDied;
    public JToggle[] Stages;
    /// <summary>
    /// Index into Stages of the visible stage; -1 means no stage has been shown yet.
    /// </summary>
    int CurrentID = -1;
    public JToggle _Finished;
    /// <summary>
    /// Hides the previous stage and shows stage ID, returning true only when ID differs from the
    /// current one and is a valid index. An out-of-range ID shows _Finished instead and returns
    /// false, and repeating the current ID does nothing. Example: with 3 stages, ShowStage(3) hides
    /// stage 2, sets CurrentID to 3 and shows _Finished.
    /// </summary>
    public bool ShowStage(int ID)
    {

        if (CurrentID != ID)
        {
            if (CurrentID >= 0 && CurrentID < Stages.Length)
                Stages[CurrentID].Hide();
            CurrentID = ID;
            if (CurrentID >= 0 && CurrentID < Stages.Length)
            {

                Stages[CurrentID].Show();
                return true;
            }
            else
                _Finished.Show();

        }
        return false;
    }
    public void Finished()
    {


        Mode.Destroy();

    }

    public void HideCurrent()
    {
        Stages[CurrentID].Hide();
    }
    public void ClearColors()
    {
        _ColorGen.ResetColors(this, null);
    }
    public void ProgressColor()
    {
        _ColorGen.ProgressColor(this, null);
    }
    private void OnApplicationQuit()
    {
        _ColorGen?.OnApplicationQuit();
    }
    public override void Close()
    {
        Debug.Log("Close");

            Mode.Destroy();
    }
    public override void Destroy()
    {
        _ColorGen.ResetColors(Mode._Mono, null);
        Stages[CurrentID-1].Hide(delegate
        {
            Destroy(gameObject);
        
        });
        
    }
    public void PlayerScored(Vector3 WorldPos, int Score)
    {


        ScoreText _S = GetTextPopUpObject();
        Vector3 _Score = UI_Controller.Instance._Cam.WorldToScreenPoint(WorldPos);
        // The horizontal position follows the world point, but the height is fixed at -200 screen
        // pixels before scaling.
        _Score.y = -200;
        // Dividing by the canvas scale factor turns screen pixels into canvas units; example: x
        // 540 at scale 1.5 becomes 360.
        _Score /= Can.scaleFactor;
        _S.ShowText(_Score, Score.ToString());

    }
    /// <summary>
    /// Reuses the first disabled pop-up in the pool and re-enables it. If every pooled pop-up is in
    /// use, a new one is instantiated under WordlPosPanel and added, so the pool only grows.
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
            _S = Instantiate(ScorePRefab, WordlPosPanel);
            _S.Initialiaze(Can);
            ScorePool.Add(_S);
        }
        return _S;
    }
    public void PlayerDied()
    {
     _PlayerDied.Show(1);

    }
    public override void GameStart()
    {
        UI_Controller.Instance.ScreenFade.GoToNoCallbacks(0.2f);
        UI_Controller.Instance.GameStart();
    }


}
