/*
 * Scales every RectTransform in RT_Src by its own Scale_Off and Scale_On pair, all sharing one
 * curved Progress ratio. Link gathers the list from this object and its children, this object
 * included, when it is unset.
 */
using UnityEngine;

[ExecuteInEditMode]
public class U_T_Curv_Scale_R : JToggle
{
    public AnimationCurve AnimationCurve = AnimationCurve.EaseInOut(0, 0, 1, 1);
    [HideInInspector] public RectTransform[] RT_Src { get; private set; }
    public Vector3[] Scale_Off;
    public Vector3[] Scale_On;

    protected override void Execute()
    {
        var Ratio = AnimationCurve.Evaluate(Progress);

        for (int i = 0; i < RT_Src.Length; i++)
        {
            RT_Src[i].localScale = Vector3.LerpUnclamped(Scale_Off[i], Scale_On[i], Ratio);
        }
    }

    public override void Link()
    {
        if (RT_Src == null) RT_Src = GetComponentsInChildren<RectTransform>();
    }
}
