/*
 * Toggles a sprite's scale and alpha together from one curve value at Progress. That value drives
 * both the Transform scale blend and the SpriteRenderer alpha blend. Link looks up both components
 * on this object.
 */
using UnityEngine;
[ExecuteInEditMode]
public class S_T_Curv_ScaleFade : JToggle
{
    public AnimationCurve AnimationCurve = AnimationCurve.EaseInOut(0, 0, 1, 1);
    [HideInInspector] public SpriteRenderer Img_Src { get; private set; }
    [HideInInspector] public Transform RT_Src { get; private set; }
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

        // The whole color is read first and only its alpha is replaced, so the sprite keeps its
        // RGB.
        Temp_Color = Img_Src.color;
        Temp_Color.a = Mathf.LerpUnclamped(Fade_Off, Fade_On, _Curve);

        Img_Src.color = Temp_Color;
    }

    public override void Link()
    {
        if (RT_Src == null)
            RT_Src =
                GetComponent<Transform>();
        if (Img_Src == null)
            Img_Src =
                GetComponent<SpriteRenderer>();
    }
}
