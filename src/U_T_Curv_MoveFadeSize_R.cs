/*
 * Moves, resizes and fades many elements together. Each gathered RectTransform takes its position
 * and size from the Move and Size arrays, and each Image takes an alpha from the Fade arrays, all
 * by one curved Progress ratio. Link collects both lists from this object and its children once.
 * Move and Size share the RectTransform index and Fade shares the Image index, so each array needs
 * at least as many entries as its list.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class U_T_Curv_MoveFadeSize_R : JToggle
{
    public AnimationCurve AnimationCurve = AnimationCurve.EaseInOut(0, 0, 1, 1);

    [HideInInspector] public Image[] Img_Src { get; private set; }
    [HideInInspector] public RectTransform[] RT_Src { get; private set; }

    public Vector3[] Move_Off;
    public Vector3[] Move_On;
    public Vector2[] Size_Off;
    public Vector2[] Size_On;
    Color Temp_Color;

    public float[] Fade_Off;
    public float[] Fade_On;

    protected override void Execute()
    {
        var Ratio = AnimationCurve.Evaluate(Progress);

        for (int i = 0; i < RT_Src.Length; i++)
        {
            // With Ratio 0.5, Off (0,0) and On (100,40) give anchoredPosition (50,20); with Ratio
            // 0 the element sits at its Off values.
            RT_Src[i].anchoredPosition = Vector3.LerpUnclamped(Move_Off[i], Move_On[i], Ratio);
            RT_Src[i].sizeDelta = Vector2.LerpUnclamped(Size_Off[i], Size_On[i], Ratio);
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
