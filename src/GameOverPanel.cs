/*
 * Drives the end-of-run panel. Show fills three RecordPanel rows comparing this run with stored
 * stats, sets the coin and revive-cost texts and picks which buttons appear. It then plays the
 * main toggle and, once that has shown, reveals each row in turn with quarter-second real-time
 * gaps. A revive comes from either a rewarded advert or a coin buy-out. A finished advert counts
 * the view, saves and fires OnAdvertFinished; a buy-out spends the cost, saves and fires OnBuyOut.
 * AdvertCompleted then swaps the buttons so only Continue remains.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class GameOverPanel : MonoBehaviour
{
    public RecordPanel ScorePanel;
    public RecordPanel TimePanel;
    public RecordPanel StreakPanel;

    //Some extra buttons to link to hide before reviving
    public GameObject ContinueBTN,AdvertBTN,RestartBTN;
    public Button BuyOutBTN;
    public Text BuyOutCostText;

    //grab all the animations we need
    public UI_T_Curv_ColorChange[] GoodJobHighlight;
    public JToggle[] AllTogles;
    public GameOveR_NewUnlockedPreview _NewUnlocked;
    public JToggle NewUnlockedShow;
    public JToggle NewUnlockedText;
    /// <summary>
    /// Cached in Show before the animation starts, so the reveal coroutine decides on the
    /// new-unlock badge from the state at that moment.
    /// </summary>
    bool IS_New;

    //Last but not least the current amount of creddit we have 
    public Text CurrentCredditText;

    public Action OnAdvertFinished;
    public Action OnBuyOut;

    //The animated main controller
    public JToggle _Anim;
    public GameObject AllToggleParrent;
    void Awake()
    {
        // Collects the JToggles under AllToggleParrent and snaps them hidden so nothing flashes
        // before Show runs.
        AllTogles = AllToggleParrent.GetComponentsInChildren<JToggle>();
        for (int i = 0; i < AllTogles.Length; i++)
            AllTogles[i].QuickHide();
        _Anim.QuickHide();
    }

    public Color _Green;
    public Color _Red;
    /// <summary>
    /// Re-runs the new-unlock check from a cleared preview, then leaves Continue as the only action
    /// button.
    /// </summary>
    public void AdvertCompleted()
    {
        NewUnlockedShow.QuickHide();
        NewUnlockedText.QuickHide();
        _NewUnlocked.Clear();
        if (_NewUnlocked.CheckNewUnlocked())
        {
            NewUnlockedShow.ShowUnscaled();
            NewUnlockedText.ShowUnscaled();
        }

        AdvertBTN.SetActive(false);
        RestartBTN.SetActive(false);
        BuyOutBTN.gameObject.SetActive(false);
        ContinueBTN.SetActive(true);
    }
    /// <summary>
    /// CurrentGameStats is this run and OldStats is the stored value. Each difference is this
    /// run minus stored, so a score of 120 against 100 shows "+20" in green.
    /// </summary>
    public void Show(GameStats CurrentGameStats, GameStats OldStats, bool CanWatchAdvert)
    {
        // Resets every toggle on each call so a second Show replays the reveal from hidden.
        for (int i = 0; i < AllTogles.Length; i++)
            AllTogles[i].QuickHide();

        int Current = Data_Controller.CurrentUserData.Shop.CurrentCreddit;
        BuyOutCostText.text = "Revive: " + Data_Controller.CurrentUserData.ClassicMode.BuyOut_Cost;

        CurrentCredditText.text = Current + " Coins";

        ScorePanel.ShowInt(CurrentGameStats.Score, OldStats.Score);
        TimePanel.ShowTime(CurrentGameStats.TimeSurvived, OldStats.TimeSurvived);
        StreakPanel.ShowInt(CurrentGameStats.Streak, OldStats.Streak);

        AdvertBTN.SetActive(CanWatchAdvert);
        ContinueBTN.SetActive(false);
        RestartBTN.SetActive(true);
        BuyOutBTN.gameObject.SetActive(true);
        // This is the only coin check before BuyOut spends: with 50 coins and a cost of 60 the
        // button stays visible but cannot be pressed.
        BuyOutBTN.interactable = (Current >= Data_Controller.CurrentUserData.ClassicMode.BuyOut_Cost);
        IS_New = _NewUnlocked.CheckNewUnlocked();
        // Rows are revealed only after the main panel's show finishes, through this callback.
        _Anim.ShowUnscaled(() =>
        {
            StartCoroutine(AnimatedStatsShow());
        }
      );
    }
    void SetIntStatDifference(int Difference, Text _text)
    {
        if (Difference > 0)
        {
            _text.color = _Green;
            _text.text = '+' + Difference.ToString();
        }
        else
        if (Difference < 0)
        {
            _text.color = _Red;
            _text.text = Difference.ToString();
        }
    }
    void SetFloatStatDifference(float Difference, Text _text)
    {
        if (Difference > 0)
        {
            _text.color = _Green;
            _text.text = '+' + Difference.ToString("F2") + 's';
        }
        else
        if (Difference < 0)
        {
            _text.color = _Red;
            _text.text = Difference.ToString("F2") + 's';
        }
    }

    public IEnumerator AnimatedStatsShow()
    {
        // For each row, show the current value, wait 0.25 s of real time, then show its record
        // highlight; the three rows take about 0.75 s, and the waits use real time, so they run
        // even with the time scale at zero.
        ScorePanel.CurrentShow.ShowUnscaled();
        yield return new WaitForSecondsRealtime(.25f);
        ScorePanel.Recordhighlight.ShowUnscaled();

        TimePanel.CurrentShow.ShowUnscaled();
        yield return new WaitForSecondsRealtime(.25f);
        TimePanel.Recordhighlight.ShowUnscaled();

        StreakPanel.CurrentShow.ShowUnscaled();
        yield return new WaitForSecondsRealtime(.25f);
        StreakPanel.Recordhighlight.ShowUnscaled();
        if (IS_New)
        NewUnlockedShow.ShowUnscaled();
    }


    public void WatchReviveAdd()
    {
        // The result arrives later in HandleShowResult, and only a Finished result grants
        // anything.
        ShowOptions options = new ShowOptions() { resultCallback = HandleShowResult };
        Advertisement.Show("rewardedVideo", options);
    }
    public void Hide()
    {
        _NewUnlocked.Clear();
        // Stops a reveal still in progress so no row pops in while the panel hides.
        StopAllCoroutines();
        _Anim.HideUnscaled();
    }
    public void Hide(System.Action _OnHide)
    {
        _NewUnlocked.Clear();
        StopAllCoroutines();
        _Anim.HideUnscaled(_OnHide);
    }
    public void BuyOut()
    {
        // Saves before invoking OnBuyOut, so the deduction is stored before any revive logic runs.
        Data_Controller.CurrentUserData.Shop.CurrentCreddit -= Data_Controller.CurrentUserData.ClassicMode.BuyOut_Cost;
        CurrentCredditText.text = Data_Controller.CurrentUserData.Shop.CurrentCreddit + " Coins";

        //If in case the data_Controller has not been changed just add an extra just in case
        Data_Controller.SaveData();
        OnBuyOut?.Invoke();
    }

    void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                // Counts the view and saves before notifying listeners; Skipped and Failed only
                // log and invoke nothing.
                Data_Controller.CurrentUserData.ClassicMode.AddsWatched += 1;
                Data_Controller.SaveData();
                OnAdvertFinished?.Invoke();
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }
}
