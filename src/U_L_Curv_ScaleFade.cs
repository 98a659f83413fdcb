/*
 * Loops a UI element's scale and its Image alpha together from one curve value at Progress. Link
 * fills in the curve, the RectTransform and the Image from this object when they are unassigned.
 */
using UnityEngine;
using UnityEngine.UI;
public class U_L_Curv_ScaleFade : JLoop
{
    public Image Img_Src;
    public RectTransform RT_Src;
    public AnimationCurve AnimationCurve;
    public Vector3 Scale_Off;
    public Vector3 Scale_On;
    private Color Temp_Color;
    public float Fade_Off;
    public float Fade_On;
    protected override void Execute()
    {
        float _Curve =
            AnimationCurve.Evaluate(Progress);

        RT_Src.localScale = Vector3.LerpUnclamped(Scale_Off, Scale_On, _Curve);

        // Only alpha is replaced; the RGB read from the Image stays as it was.
        Temp_Color = Img_Src.color;
        // With Fade_Off 0 and Fade_On 1, a curve value of 0.5 gives alpha 0.5.
        Temp_Color.a = Mathf.LerpUnclamped(Fade_Off, Fade_On, _Curve);

        Img_Src.color = Temp_Color;
    }

    public override void Link()
    {
        if (AnimationCurve == null)
        {
            AnimationCurve = AnimationCurve.EaseInOut(0, 0, 0.5f, 1);
            AnimationCurve.postWrapMode = WrapMode.PingPong;
        }
        if (RT_Src == null)
            RT_Src =
                GetComponent<RectTransform>();
        if (Img_Src == null)
            Img_Src =
                GetComponent<Image>();
    }
}
