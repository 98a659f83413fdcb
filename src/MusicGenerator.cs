/*
 * Makes random rhythm patterns. The first and last steps stay off, and each middle step is on with
 * even odds.
 */
using UnityEngine;

public class MusicGenerator
{
    public MusicGenerator()
    {
        
    }


    public bool[] RhythmPattern(int Notes=8)
    {
        bool[] R = new bool[Notes];
        for (int i = 1; i < Notes-1; i++)
        {
            R[i] = GetRandomBool();
        }
        return R;
    }

    private bool GetRandomBool()
    {
        return Random.value > 0.5f;
    }


}
