/*
 * Tints one Image between two recorded colors by evaluating a curve at Progress and lerping all
 * four channels unclamped. Link finds the Image on this object when it is unset. SetOff and SetOn
 * copy its current color into the endpoints.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class UI_T_Curv_ColorChange : JToggle
{
    public AnimationCurve AnimationCurve = AnimationCurve.EaseInOut(0, 0, 1, 1);
    public Image Img_Src;
    public Color ColorChange_Off;
    public Color ColorChange_On;

    protected override void Execute()
    {
        var Ratio = AnimationCurve.Evaluate(Progress);
        // Because the lerp is unclamped, a curve value of 1.2 pushes each channel 20% beyond the
        // On color.
        Img_Src.color = Color.LerpUnclamped(ColorChange_Off, ColorChange_On, Ratio);
    }

    public override void Link()
    {
        if (Img_Src == null) Img_Src = GetComponent<Image>();
    }

    public override void SetOff()
    {
        ColorChange_Off = Img_Src.color;
    }

    public override void SetOn()
    {
        ColorChange_On = Img_Src.color;
    }
}
