/*
 * Drives a shifting two-tone palette shared by the background and coin materials loaded from
 * Resources. The constructor seeds two fixed colors plus complementary coin hues and writes all
 * four to the materials. ProgressColor nudges the stored HSV values and starts a coroutine on a
 * caller-supplied MonoBehaviour that blends the materials to the new palette over Transition_Time
 * seconds. ResetColors blends back to the starting palette, and OnApplicationQuit writes it back
 * at once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ColorGenerator
{
    /// <summary>
    /// Hue step added to both colors on each ProgressColor call; 0.042 is about 15 degrees of the
    /// hue circle.
    /// </summary>
    [Range(0.042f, 0.125f)]
    public float HueDeviationAngle = 0.042f;
    public float ValueTopDeviationAngle = 0.09f;
    public float ValueBottomDeviationAngle = 0.04f;
    public float BottomSaturationIncrease = 0.5f;
    public float Transition_Time = 1.0f;

    private Material Background;
    private Material Coins;
    

    /// <summary>
    /// DimCounter counts ProgressColor calls against DimLevel to decide when dimming begins.
    /// </summary>
    int DimLevel = 5;
    int DimCounter = 0;

    Color[] CurrentColors;
    Color[] OrgColors;
    float Max = 0.9f;
    float Min = 0.62f;
    float ValueTreshold = 0.7f;
    bool ValueTRiggered = false;

    /// <summary>
    /// HSV of the live palette: entries 0 to 2 hold the lower color's hue, saturation and value,
    /// and entries 3 to 5 hold the upper color's.
    /// </summary>
    public float[] Color_Values;
    int _ColorHash, _Color2Hash;

    public ColorGenerator()
    {
        _ColorHash = Shader.PropertyToID("_Color");
        _Color2Hash = Shader.PropertyToID("_Color2");

        Background = Resources.Load("Materials/MAT_Test_BACKGROUND") as Material;
        Coins = Resources.Load("Materials/MAT_Coin") as Material;

        CurrentColors = new Color[4];
        CurrentColors[0] = new Color(15f / 255f, 239f / 255f, 0.657f, 1);
        CurrentColors[1] = new Color(38f / 255f, 0.551f, 155f / 255f, 1);

        Background.SetColor(_ColorHash, CurrentColors[0]);
        Background.SetColor(_Color2Hash, CurrentColors[1]);

        Color_Values = new float[6];

        Color.RGBToHSV(CurrentColors[0], out Color_Values[0], out Color_Values[1], out Color_Values[2]);
        Color.RGBToHSV(CurrentColors[1], out Color_Values[3], out Color_Values[4], out Color_Values[5]);

        // Coin colors use the opposite hue at full saturation and value.
        CurrentColors[2] = GetOpposite(Color_Values[0], 1, 1);
        CurrentColors[3] = GetOpposite(Color_Values[3], 1, 1);

        Coins.SetColor(_ColorHash, CurrentColors[2]);
        Coins.SetColor(_Color2Hash, CurrentColors[3]);


        // OrgColors shares the initial array; it stays intact because later blends replace
        // CurrentColors with new arrays instead of writing into it.
        OrgColors = CurrentColors;
    }

    public void OnApplicationQuit()
    {
        Background.SetColor(_ColorHash, OrgColors[0]);
        Background.SetColor(_Color2Hash, OrgColors[1]);
        Coins.SetColor(_ColorHash, OrgColors[2]);
        Coins.SetColor(_Color2Hash, OrgColors[3]);

        Color.RGBToHSV(OrgColors[0], out Color_Values[0], out Color_Values[1], out Color_Values[2]);
        Color.RGBToHSV(OrgColors[1], out Color_Values[3], out Color_Values[4], out Color_Values[5]);
    }

    public void ResetColors(MonoBehaviour _Base, System.Action OnEnd = null)
    {
        // Color_Values is reset at once, so the next ProgressColor steps from the original palette
        // even while this blend is still running; DimCounter is not reset.
        _Base.StartCoroutine(BackgroundColorChanger_Func(CurrentColors, OrgColors, OnEnd));
        Color.RGBToHSV(OrgColors[0], out Color_Values[0], out Color_Values[1], out Color_Values[2]);
        Color.RGBToHSV(OrgColors[1], out Color_Values[3], out Color_Values[4], out Color_Values[5]);
    }

    public void ProgressColor(MonoBehaviour _Base, System.Action OnEnd = null)
    {
        Color[] NextColor = new Color[4];

        Color_Values[0] += HueDeviationAngle;
        Color_Values[3] += HueDeviationAngle;

        // DimCounter is never reset, so from the fifth call onward every call darkens the lower
        // color, raises the upper color's saturation (clamped to 0..1) and darkens the upper color
        // too.
        if(++DimCounter >= DimLevel)
        {
            Color_Values[2] -= ValueTopDeviationAngle;
            Color_Values[4] = Mathf.Clamp(Color_Values[4] += BottomSaturationIncrease, 0, 1);
            Color_Values[5] -= ValueBottomDeviationAngle;
        }

        // Hue wrap: once the lower hue passes 0.9 both hues drop by 0.62, e.g. 0.92 becomes 0.30,
        // and the gap between the two hues is kept.
        if (Color_Values[0] > Max)
        {
            Color_Values[3] -= Min;
            Color_Values[0] -= Min;
        }
        

        NextColor[0] = Color.HSVToRGB(Color_Values[0], Color_Values[1], Color_Values[2]);
        NextColor[1] = Color.HSVToRGB(Color_Values[3], Color_Values[4], Color_Values[5]);

        NextColor[2] = GetOpposite(Color_Values[0], 1, 1);
        NextColor[3] = GetOpposite(Color_Values[3], 1, 1);

        // CurrentColors changes only when a blend finishes, so a call made mid-blend starts from
        // the palette before that blend.
        _Base.StartCoroutine(BackgroundColorChanger_Func(CurrentColors, NextColor, OnEnd));
    }

    public Color GetLowerColor()
    {
        return CurrentColors[0];
    }

    public Color GetUpperColor()
    {
        return CurrentColors[1];
    }

    public Color GetMiddle()
    {
        // Averages hue, saturation and value component-wise; hue is averaged linearly, so hues 0.9
        // and 0.1 give 0.5 rather than wrapping to 0.0.
        Vector3 C1 = Vector3.zero, C2 = Vector3.zero, C3 = Vector3.zero;
        Color.RGBToHSV(CurrentColors[0], out C1.x, out C1.y, out C1.z);
        Color.RGBToHSV(CurrentColors[1], out C2.x, out C2.y, out C2.z);

        C3.x = Mathf.Abs(C1.x + C2.x) / 2;
        C3.y = Mathf.Abs(C1.y + C2.y) / 2;
        C3.z = Mathf.Abs(C1.z + C2.z) / 2;

        return Color.HSVToRGB(C3.x, C3.y, C3.z);
    }

    public Color GetOpposite()
    {
        Vector3 NewV = new Vector3();
        // Opposite of the mean hue, e.g. hues 0.2 and 0.4 give 0.3 + 0.5 = 0.8.
        NewV.x = ((Color_Values[0] + Color_Values[3]) / 2) + 0.5f;
        NewV.y = (Color_Values[1] + Color_Values[4]) / 2;
        NewV.z = (Color_Values[2] + Color_Values[5]) / 2;

        if (NewV.x > 1)
            NewV.x -= 1;

        if (NewV.y > 1)
            NewV.y -= 1;

        if (NewV.y > 1)
            NewV.z -= 1;

        Debug.Log(Color_Values[0] + " & " + Color_Values[3] + " = " + NewV.x);

        return Color.HSVToRGB(NewV.x, NewV.y, NewV.z);
    }

    public Color GetOpposite(float H, float S, float V)
    {
        // Half-turn hue shift wrapped once, e.g. 0.8 becomes 1.3 and then 0.3; this assumes H lies
        // within 0..1.
        float HueValue = H + 0.5f;

        if (HueValue > 1)
            HueValue -= 1;

        return Color.HSVToRGB(HueValue, S, V);
    }

    public Color GetOpposite(float S, float V)
    {
        // Same hue as the parameterless GetOpposite, but the caller picks saturation and value.
        float HueValue = (Color_Values[0] + Color_Values[3]) / 2 + 0.5f;

        if (HueValue > 1)
            HueValue -= 1;

        Debug.Log(Color_Values[0] + " & " + Color_Values[3] + " = " + HueValue);

        return Color.HSVToRGB(HueValue, S, V);
    }

    IEnumerator BackgroundColorChanger_Func(Color[] From, Color[] To, System.Action OnEnd)
    {
        float Elapsed_Time = 0, t = 0;

        // Unscaled time keeps the blend running while Time.timeScale is 0; t goes from near 0 to
        // just under 1, one step per frame.
        while((Elapsed_Time += Time.unscaledDeltaTime) < Transition_Time)
        {
            t = Elapsed_Time / Transition_Time;
            Background.SetColor(_ColorHash, Color.Lerp(From[0], To[0], t) );
            Background.SetColor(_Color2Hash, Color.Lerp(From[1], To[1], t));
            Coins.SetColor(_ColorHash, Color.Lerp(From[2], To[2], t));
            Coins.SetColor(_Color2Hash, Color.Lerp(From[3], To[3], t));

            yield return null;
        }

        // The exact target colors are written after the loop, since the last frame's t stops short
        // of 1.
        Background.SetColor(_ColorHash, To[0]);
        Background.SetColor(_Color2Hash, To[1]);
        Coins.SetColor(_ColorHash, To[2]);
        Coins.SetColor(_Color2Hash, To[3]);

        // The target becomes the live palette only now, so GetLowerColor and GetUpperColor report
        // the old colors during a transition.
        CurrentColors = To;

        OnEnd?.Invoke();
    }

    
}
