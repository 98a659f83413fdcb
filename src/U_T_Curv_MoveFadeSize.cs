/*
 * Moves, resizes and fades one UI element in step. The anchoredPosition and sizeDelta of its
 * RectTransform and the alpha of its Image all follow one curved Progress ratio. Link fetches both
 * components from this object when they are unset.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class U_T_Curv_MoveFadeSize : JToggle
{
    public AnimationCurve AnimationCurve = AnimationCurve.EaseInOut(0, 0, 1, 1);

    [HideInInspector] public Image Img_Src { get; private set; }
    [HideInInspector] public RectTransform RT_Src { get; private set; }

    public Vector3 Move_Off;
    public Vector3 Move_On;
    public Vector2 Size_Off;
    public Vector2 Size_On;
    Color Temp_Color;

    public float Fade_Off;
    public float Fade_On;

    protected override void Execute()
    {
        var Ratio = AnimationCurve.Evaluate(Progress);

        // The z components of Move_Off and Move_On are discarded by the conversion to the 2D
        // anchoredPosition.
        RT_Src.anchoredPosition = Vector3.LerpUnclamped(Move_Off, Move_On, Ratio);

        RT_Src.sizeDelta = Vector2.LerpUnclamped(Size_Off, Size_On, Ratio);

        // Color is a struct, so it is copied, its alpha is changed and it is written back, which
        // leaves the Image's RGB as it is.
        Temp_Color = Img_Src.color;
        Temp_Color.a = Mathf.LerpUnclamped(Fade_Off, Fade_On, Ratio);
        Img_Src.color = Temp_Color;
    }

    public override void Link()
    {
        if (RT_Src == null) RT_Src = GetComponent<RectTransform>();
        if (Img_Src == null) Img_Src = GetComponent<Image>();
    }
}
