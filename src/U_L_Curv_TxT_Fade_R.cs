/*
 * Loops the alpha of every Text on this object and its children. Link collects them once, and
 * Execute applies one curve value to each, blending TFade_Off[x] to TFade_On[x] for the Text at
 * the same index.
 */
using UnityEngine;
using UnityEngine.UI;
public class U_L_Curv_TxT_Fade_R : JLoop
{
    [HideInInspector] public Text[] Img_Txt { get; private set; }
    public AnimationCurve AnimationCurve;
    private Color Temp_Color;
    public float[] TFade_Off;
    public float[] TFade_On;
    protected override void Execute()
    {
        float _Curve =
            AnimationCurve.Evaluate(Progress);

        //######################
        //########## Fade
        //######################

        //Color
        for (int x = 0; x < Img_Txt.Length; x++)
        {
            Temp_Color = Img_Txt[x].color;
            // Both arrays need an entry for every collected Text, or the index runs past their
            // end.
            Temp_Color.a = Mathf.LerpUnclamped(TFade_Off[x], TFade_On[x], _Curve);
            Img_Txt[x].color = Temp_Color;
        }
    }

    public override void Link()
    {
        if (AnimationCurve == null)
        {
            AnimationCurve = AnimationCurve.EaseInOut(0, 0, 0.5f, 1);
            AnimationCurve.postWrapMode = WrapMode.PingPong;
        }
        if (Img_Txt == null)
            Img_Txt = GetComponentsInChildren<Text>();
    }
}
