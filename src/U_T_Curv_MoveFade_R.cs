/*
 * Moves a set of RectTransforms and fades a set of Images by one curved Progress ratio. Link fills
 * a list from this object and its children only if that list is unset, so lists assigned in the
 * Inspector are kept. The Move arrays pair with RT_Src by index and the Fade arrays pair with
 * Img_Src.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class U_T_Curv_MoveFade_R : JToggle
{
    public AnimationCurve AnimationCurve = AnimationCurve.EaseInOut(0, 0, 1, 1);

    public Image[] Img_Src;
    public RectTransform[] RT_Src;
    public Vector3[] Move_Off;
    public Vector3[] Move_On;
    Color Temp_Color;

    public float[] Fade_Off;
    public float[] Fade_On;

    protected override void Execute()
    {
        var Ratio = AnimationCurve.Evaluate(Progress);

        for (int i = 0; i < RT_Src.Length; i++)
        {
            // The z of each Move value is lost when it is assigned to the 2D anchoredPosition.
            RT_Src[i].anchoredPosition = Vector3.LerpUnclamped(Move_Off[i], Move_On[i], Ratio);
        }

        for (int i = 0; i < Img_Src.Length; i++)
        {
            Temp_Color = Img_Src[i].color;
            Temp_Color.a = Mathf.LerpUnclamped(Fade_Off[i], Fade_On[i], Ratio);
            Img_Src[i].color = Temp_Color;
        }
    }

    public override void Link()
    {
        if (RT_Src == null) RT_Src = GetComponentsInChildren<RectTransform>();
        if (Img_Src == null) Img_Src = GetComponentsInChildren<Image>();
    }
}
