/*
 * Moves each RectTransform in RT_Src between its own Off and On anchoredPositions by a curved
 * Progress ratio. Link fills the list from this object and its children when it is unset, and the
 * Move arrays pair with it by index.
 */
using UnityEngine;

[ExecuteInEditMode]
public class U_T_Curv_Move_R : JToggle
{
    public AnimationCurve AnimationCurve = AnimationCurve.EaseInOut(0, 0, 1, 1);
    public RectTransform[] RT_Src;
    public Vector3[] Move_Off;
    public Vector3[] Move_On;

    protected override void Execute()
    {
        var Ratio = AnimationCurve.Evaluate(Progress);
        for (int i = 0; i < RT_Src.Length; i++)
        {
            RT_Src[i].anchoredPosition = Vector3.LerpUnclamped(Move_Off[i], Move_On[i], Ratio);
        }
    }

    public override void Link()
    {
        if (RT_Src == null) RT_Src = GetComponentsInChildren<RectTransform>();
    }
}
