/*
 * Loops the alpha of every Image and Text under this object. Link collects them once, and Execute
 * evaluates the curve once per call. Execute then sets each element's alpha from the same index in
 * Fade_Off/Fade_On for images and TFade_Off/TFade_On for texts, keeping RGB. Each array needs at
 * least as many entries as its component list.
 */
using UnityEngine;
using UnityEngine.UI;
public class U_L_Curv_Fade_R_TxT : JLoop
{
    [HideInInspector] public Image[] Img_Src { get; private set; }
    [HideInInspector] public Text[] Img_Txt { get; private set; }
    public AnimationCurve AnimationCurve;
    private Color Temp_Color;
    public float[] Fade_Off;
    public float[] Fade_On;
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
        for (int x = 0; x < Img_Src.Length; x++)
        {
            Temp_Color = Img_Src[x].color;
            Temp_Color.a = Mathf.LerpUnclamped(Fade_Off[x], Fade_On[x], _Curve);
            Img_Src[x].color = Temp_Color;
        }

        //Color
        for (int x = 0; x < Img_Txt.Length; x++)
        {
            Temp_Color = Img_Txt[x].color;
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
        // GetComponentsInChildren also returns this object's own components and by default skips
        // inactive children. The lists are fixed when Link runs.
        if (Img_Src == null)
            Img_Src = GetComponentsInChildren<Image>();
        if (Img_Txt == null)
            Img_Txt = GetComponentsInChildren<Text>();
    }
}
