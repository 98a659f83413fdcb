/*
 * Loops scale on several RectTransforms and alpha on several Images and Texts at once, all from
 * one curved Progress ratio. Link gathers any unset list from this object and its children and
 * sizes each pair of snapshot arrays to that list. SetOff and SetOn then record every element's
 * current scale or alpha. Execute indexes the snapshot arrays in step with the lists, so Link must
 * run before SetOff, SetOn or Execute.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_L_Curv_ScaleFade_R_TxT : JLoop
{
    public Image[] Img_Src;
    public Text[] Img_Txt;
    public RectTransform[] RT_Src;

    public AnimationCurve AnimationCurve;

    public Vector3[] Scale_Off;
    public Vector3[] Scale_On;
    Color Temp_Color;

    public float[] Fade_Off;
    public float[] Fade_On;
    public float[] TFade_Off;
    public float[] TFade_On;

    protected override void Execute()
    {
        var Ratio = AnimationCurve.Evaluate(Progress);

        for (int i = 0; i < RT_Src.Length; i++)
        {
            // Scale arrays are indexed in step with RT_Src; Link sizes them to it.
            RT_Src[i].localScale = Vector3.LerpUnclamped(Scale_Off[i], Scale_On[i], Ratio);
        }

        for (int i = 0; i < Img_Src.Length; i++)
        {
            // Color is a struct, so it is copied out, only its alpha is replaced, and it is
            // written back; the element's current RGB is kept on each Execute.
            Temp_Color = Img_Src[i].color;
            Temp_Color.a = Mathf.LerpUnclamped(Fade_Off[i], Fade_On[i], Ratio);
            Img_Src[i].color = Temp_Color;
        }

        for (int i = 0; i < Img_Txt.Length; i++)
        {
            Temp_Color = Img_Txt[i].color;
            Temp_Color.a = Mathf.LerpUnclamped(TFade_Off[i], TFade_On[i], Ratio);
            Img_Txt[i].color = Temp_Color;
        }
    }

    public override void Link()
    {
        // The default curve rises over Progress 0 to 0.5 and mirrors back, so one loop ends where
        // it began, on the Off values.
        if (AnimationCurve == null) { AnimationCurve = AnimationCurve.EaseInOut(0, 0, 0.5f, 1); AnimationCurve.postWrapMode = WrapMode.PingPong; }
        // Each list's snapshot arrays are sized to the list, gathered here or assigned by hand, so
        // lengths match; recorded values stay.
        if (RT_Src == null) RT_Src = GetComponentsInChildren<RectTransform>();
        System.Array.Resize(ref Scale_Off, RT_Src.Length); System.Array.Resize(ref Scale_On, RT_Src.Length);
        if (Img_Src == null) Img_Src = GetComponentsInChildren<Image>();
        System.Array.Resize(ref Fade_Off, Img_Src.Length); System.Array.Resize(ref Fade_On, Img_Src.Length);
        if (Img_Txt == null) Img_Txt = GetComponentsInChildren<Text>();
        System.Array.Resize(ref TFade_Off, Img_Txt.Length); System.Array.Resize(ref TFade_On, Img_Txt.Length);
    }

    public override void SetOff()
    {
        for (int i = 0; i < RT_Src.Length; i++) { Scale_Off[i] = RT_Src[i].localScale; }
        for (int i = 0; i < Img_Src.Length; i++) { Fade_Off[i] = Img_Src[i].color.a; }
        for (int i = 0; i < Img_Txt.Length; i++) { TFade_Off[i] = Img_Txt[i].color.a; }
    }

    public override void SetOn()
    {
        for (int i = 0; i < RT_Src.Length; i++) { Scale_On[i] = RT_Src[i].localScale; }
        for (int i = 0; i < Img_Src.Length; i++) { Fade_On[i] = Img_Src[i].color.a; }
        for (int i = 0; i < Img_Txt.Length; i++) { TFade_On[i] = Img_Txt[i].color.a; }
    }
}
