/*
 * Plain value bundle of one run's streak, survival time and score.
 */
using UnityEngine;

public struct GameStats
{
    public int Streak;
    public float TimeSurvived;
    public int Score;

    public GameStats (int _Streak, float _TimeSurvived, int _Score)
    {
        Streak = _Streak;
        TimeSurvived = _TimeSurvived;
        Score = _Score;
    }
}
