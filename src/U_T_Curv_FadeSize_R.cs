/*
 * Animates sizeDelta on a set of RectTransforms and alpha on a set of Images together, both from
 * one curved Progress ratio. Link collects the RectTransforms and Images of this object and its
 * children, once, while they are unset. Execute reads the Off and On arrays at the same index as
 * the matching list, so each array needs at least as many entries as its list.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class U_T_Curv_FadeSize_R : JToggle
{
    public AnimationCurve AnimationCurve = AnimationCurve.EaseInOut(0, 0, 1, 1);

    [HideInInspector] public Image[] Img_Src { get; private set; }
    [HideInInspector] public RectTransform[] RT_Src { get; private set; }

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
        // GetComponentsInChildren includes this object's own RectTransform, so the root is resized
        // too.
        if (RT_Src == null) RT_Src = GetComponentsInChildren<RectTransform>();
        if (Img_Src == null) Img_Src = GetComponentsInChildren<Image>();
    }
}
