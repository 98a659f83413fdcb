/*
 * Builds three-colour split-complementary palettes in Unity's HSV space, where hue runs from 0 to
 * 1. Each overload picks a base hue in one half of the wheel. The other two colours sit one
 * deviation either side of the hue directly opposite. The overloads differ only in whether the
 * deviation is passed in or drawn at random, and whether the half comes from a flag or a random
 * draw. Round wraps the shifted hues back into range.
 */
using UnityEngine;

public static class ColorGeneratorGeneric
{
    public static Color[] SplitComplimentaryColors(float DevietionAngle,float Saturation,float Value)
    {
        
        Color[] R = new Color[3];
        float _New;
        // Random.value above 0.555 picks the lower half, so the upper half is chosen on roughly
        // 55.5% of calls.
        if(Random.value > 0.555f)
        {
            // The base stays at least one deviation above 0 and two deviations short of 0.5. For
            // example, a deviation of 0.1 gives a base between 0.1 and 0.3.
            _New = Random.Range(DevietionAngle,0.5f - (DevietionAngle*2f));
        }
        else
        {
            _New = Random.Range(0.5f + DevietionAngle, 1f - (DevietionAngle * 2f));
        }
        R[0] = Color.HSVToRGB(_New, Saturation, Value);
        // For example, base 0.2 with deviation 0.1 gives 0.8 and 0.6. Base 0.7 gives 1.3 and 1.1,
        // which Round wraps to 0.3 and 0.1.
        R[1] = Color.HSVToRGB(Round(_New+0.5f+DevietionAngle), Saturation, Value);
        R[2] = Color.HSVToRGB(Round(_New + 0.5f - DevietionAngle), Saturation, Value);

        return R;
    }


    public static Color[] SplitComplimentaryColors(float Saturation, float Value)
    {
        // The deviation is drawn from 0.042 to 0.125 of a full turn.
        float Deviation = Random.Range(0.042f, 0.125f);
        Color[] R = new Color[3];
        float _New;
        if (Random.value > 0.555f)
        {
            _New = Random.Range(Deviation, 0.5f - (Deviation * 2f));
        }
        else
        {
            _New = Random.Range(0.5f + Deviation, 1f - (Deviation * 2f));
        }
        R[0] = Color.HSVToRGB(_New, Saturation, Value);
        R[1] = Color.HSVToRGB(Round(_New + 0.5f+ Deviation), Saturation, Value);
        R[2] = Color.HSVToRGB(Round(_New + 0.5f - Deviation), Saturation, Value);

        return R;
    }

    public static Color[] SplitComplimentaryColors(float DevietionAngle, float Saturation, float Value,bool WarmColors)
    {

        Color[] R = new Color[3];
        float _New;
        // True takes the base from the lower half of the wheel, and false from the upper half.
        if (WarmColors)
        {
            _New = Random.Range(DevietionAngle, 0.5f - (DevietionAngle * 2f));
        }
        else
        {
            _New = Random.Range(0.5f + DevietionAngle, 1f - (DevietionAngle * 2f));
        }
        R[0] = Color.HSVToRGB(_New, Saturation, Value);
        R[1] = Color.HSVToRGB(Round(_New + 0.5f + DevietionAngle), Saturation, Value);
        R[2] = Color.HSVToRGB(Round(_New + 0.5f - DevietionAngle), Saturation, Value);

        return R;
    }

    public static Color[] SplitComplimentaryColors(float Saturation, float Value, bool WarmColors)
    {
        float Deviation = Random.Range(0.042f, 0.125f);
        Color[] R = new Color[3];
        float _New;
        if (WarmColors)
        {
            _New = Random.Range(Deviation, 0.5f - (Deviation * 2f));
        }
        else
        {
            _New = Random.Range(0.5f + Deviation, 1f - (Deviation * 2f));
        }
        R[0] = Color.HSVToRGB(_New, Saturation, Value);
        R[1] = Color.HSVToRGB(Round(_New + 0.5f + Deviation), Saturation, Value);
        R[2] = Color.HSVToRGB(Round(_New + 0.5f - Deviation), Saturation, Value);

        return R;
    }

    /// <summary>
    /// Applies at most one whole-turn step: values above 1 lose 1 and values below 0 gain 1.
    /// Exactly 1 is returned unchanged.
    /// </summary>
    private static float Round(float _F)
    {
        if(_F>1f)
        {
            _F--;
        }

        if(_F<0f)
        {
            _F++;
        }

        return _F;
    }





}
