/*
 * Fades alpha on a set of Images by a curved Progress ratio and keeps each Image's RGB. Link
 * gathers the Images from this object and its children when the list is unset. Fade_Off and
 * Fade_On are indexed alongside that list.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class U_T_Curv_Fade_R : JToggle
{
    public AnimationCurve AnimationCurve = AnimationCurve.EaseInOut(0, 0, 1, 1);

    public Image[] Img_Src;
    Color Temp_Color;

    public float[] Fade_Off;
    public float[] Fade_On;

    protected override void Execute()
    {
        var Ratio = AnimationCurve.Evaluate(Progress);

        for (int i = 0; i < Img_Src.Length; i++)
        {
            Temp_Color = Img_Src[i].color;
            Temp_Color.a = Mathf.LerpUnclamped(Fade_Off[i], Fade_On[i], Ratio);
            Img_Src[i].color = Temp_Color;
        }
    }

    public override void Link()
    {
        if (Img_Src == null) Img_Src = GetComponentsInChildren<Image>();
    }
}
