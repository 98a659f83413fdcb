/*
 * Loops the alpha of one Text between TFade_Off and TFade_On with the curve at Progress, leaving
 * its RGB unchanged. Link takes the first Text found on this object or its children when none is
 * assigned.
 */
using UnityEngine;
using UnityEngine.UI;
public class U_L_Curv_TxT_Fade : JLoop
{
    public Text Img_Txt;
    public AnimationCurve AnimationCurve;
    private Color Temp_Color;
    public float TFade_Off;
    public float TFade_On;
    protected override void Execute()
    {
        float _Curve =
            AnimationCurve.Evaluate(Progress);


        Temp_Color = Img_Txt.color;
        Temp_Color.a = Mathf.LerpUnclamped(TFade_Off, TFade_On, _Curve);
        Img_Txt.color = Temp_Color;
    }

    public override void Link()
    {
        if (AnimationCurve == null)
        {
            AnimationCurve = AnimationCurve.EaseInOut(0, 0, 0.5f, 1);
            AnimationCurve.postWrapMode = WrapMode.PingPong;
        }
        if (Img_Txt == null)
            Img_Txt = GetComponentInChildren<Text>();
    }
}
