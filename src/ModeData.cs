/*
 * Serializable per-mode progress record that starts at zero with a buy-out cost of 250; the second
 * constructor takes a custom cost.
 */
using UnityEngine;

[System.Serializable]
public class ModeData
{
    public int Streak;
    public float TimeSurvived;
    public int BestScore;
    public int AddsWatched;
    public int BuyOut_Cost;

    public ModeData()
    {
        Streak = 0;
        TimeSurvived = 0;
        BestScore = 0;
        BuyOut_Cost = 250;
        AddsWatched = 0;
    }

    public ModeData(int _BuyOut_Cost)
    {
        Streak = 0;
        TimeSurvived = 0;
        BestScore = 0;
        BuyOut_Cost = _BuyOut_Cost;
    }
}
