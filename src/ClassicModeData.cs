/*
 * Classic mode's tuning values on top of ModeData: a speed cap, buy-out cost and tempo
 * acceleration, taken from remote values or reset to built-in defaults.
 */
using UnityEngine;

[System.Serializable]
public class ClassicModeData : ModeData
{
    public float Max_Speed;
    public float TempoAcceleration;
    
    /// <summary>
    /// These defaults match SetDefaultData, which leaves BestScore untouched.
    /// </summary>
    public ClassicModeData()
    {
        BestScore = 0;
        Max_Speed = 3.5f;
        BuyOut_Cost = 250;
        TempoAcceleration = 0.04f;
    }

    public void SetNewRemoteData(float _Max_Speed, int _BuyOut_Cost, float _TempoAcceleration)
    {
        Max_Speed = _Max_Speed;
        BuyOut_Cost = _BuyOut_Cost;
        TempoAcceleration = _TempoAcceleration;
    }

    //If the remote data was not reachable
    public void SetDefaultData()
    {
        Max_Speed = 3.5f;
        BuyOut_Cost = 250;
        TempoAcceleration = 0.04f;
    }
}
