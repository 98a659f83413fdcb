/*
 * Scales one RectTransform between Scale_Off and Scale_On by a curved Progress ratio. Link fetches
 * the RectTransform from this object when it is unset.
 */
using UnityEngine;

[ExecuteInEditMode]
public class U_T_Curv_Scale : JToggle
{
    public AnimationCurve AnimationCurve = AnimationCurve.EaseInOut(0, 0, 1, 1);
    [HideInInspector] public RectTransform RT_Src { get; private set; }
    public Vector3 Scale_Off;
    public Vector3 Scale_On;

    protected override void Execute()
    {
        var Ratio = AnimationCurve.Evaluate(Progress);

        // Curve values above 1 overshoot Scale_On because the lerp is unclamped.
        RT_Src.localScale = Vector3.LerpUnclamped(Scale_Off, Scale_On, Ratio);
    }

    public override void Link()
    {
        if (RT_Src == null) RT_Src = GetComponent<RectTransform>();
    }
}
