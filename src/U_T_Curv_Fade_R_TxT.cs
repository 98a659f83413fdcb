/*
 * Fades alpha on sets of Images and Texts together by one curved Progress ratio and keeps their
 * RGB. Link gathers any unset list from this object and its children. SetOff and SetOn allocate
 * fresh snapshot arrays sized to the current lists and fill them with each element's alpha. Both
 * must run after the lists are final so that Execute's indexing lines up.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class U_T_Curv_Fade_R_TxT : JToggle
{
    public AnimationCurve AnimationCurve = AnimationCurve.EaseInOut(0, 0, 1, 1);
    [SerializeField] public Image[] Img_Src;
    [SerializeField] public Text[] Img_Txt;
    Color Temp_Color;

    public float[] Fade_Off;
    public float[] Fade_On;
    public float[] TFade_Off;
    public float[] TFade_On;

    protected override void Execute()
    {
        var Ratio = AnimationCurve.Evaluate(Progress);

        for (int i = 0; i < Img_Src.Length; i++)
        {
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
        if (Img_Src == null) Img_Src = GetComponentsInChildren<Image>();
        if (Img_Txt == null) Img_Txt = GetComponentsInChildren<Text>();
    }

    public override void SetOff()
    {
        // Reallocating drops any earlier Off values. An empty list gives an empty array, and
        // Execute then skips that loop.
        Fade_Off = new float[Img_Src.Length];

        for (int i = 0; i < Img_Src.Length; i++)
        {
            Fade_Off[i] = Img_Src[i].color.a;
        }

        TFade_Off = new float[Img_Txt.Length];

        for (int i = 0; i < Img_Txt.Length; i++)
        {
            TFade_Off[i] = Img_Txt[i].color.a;
        }
    }

    public override void SetOn()
    {
        // If a list changes size, call both SetOff and SetOn again so the Off and On arrays match
        // it.
        Fade_On = new float[Img_Src.Length];

        for (int i = 0; i < Img_Src.Length; i++)
        {
            Fade_On[i] = Img_Src[i].color.a;
        }

        TFade_On = new float[Img_Txt.Length];

        for (int i = 0; i < Img_Txt.Length; i++)
        {
            TFade_On[i] = Img_Txt[i].color.a;
        }
    }
}
