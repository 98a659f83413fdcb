/*
 * Fades the alpha of one Text by a curved Progress ratio between TFade_Off and TFade_On and leaves
 * its RGB as it is. When the Text is unset, Link finds it on this object or its children.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class U_T_Curv_TxT_Fade : JToggle
{
    public AnimationCurve AnimationCurve = AnimationCurve.EaseInOut(0, 0, 1, 1);
    public Text Img_Txt;
    Color Temp_Color;

    public float TFade_Off;
    public float TFade_On;

    protected override void Execute()
    {
        var Ratio = AnimationCurve.Evaluate(Progress);

        Temp_Color = Img_Txt.color;
        Temp_Color.a = Mathf.LerpUnclamped(TFade_Off, TFade_On, Ratio);
        Img_Txt.color = Temp_Color;
    }

    public override void Link()
    {
        if (Img_Txt == null) Img_Txt = GetComponentInChildren<Text>();
    }
}
