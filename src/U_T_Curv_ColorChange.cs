/*
 * Toggles an Image's full color, alpha included, between ColorChange_Off and ColorChange_On by the
 * curve at Progress. Link uses this object's Image when none is assigned.
 */
using UnityEngine;

using UnityEngine.UI;
[ExecuteInEditMode]
public class U_T_Curv_ColorChange : JToggle
{
    public AnimationCurve AnimationCurve = AnimationCurve.EaseInOut(0, 0, 1, 1);
    public Image Img_Src;
    public Color ColorChange_Off;
    public Color ColorChange_On;

    protected override void Execute()
    {

        Debug.Log(gameObject.name);
        float _Curve =
            AnimationCurve.Evaluate(Progress);

        Img_Src.color = Color.LerpUnclamped(ColorChange_Off, ColorChange_On, _Curve);
    }

    public override void Link()
    {
        if (Img_Src == null)
            Img_Src = GetComponent<Image>();
    }
}
