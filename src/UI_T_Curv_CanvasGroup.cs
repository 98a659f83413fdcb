/*
 * Fades a CanvasGroup's alpha between two recorded values by mapping Progress through an
 * ease-in-out curve. Link finds the group on this object when it is unset, and SetOff and SetOn
 * capture its current alpha as the endpoints.
 */
using UnityEngine;

[ExecuteInEditMode]
public class UI_T_Curv_CanvasGroup : JToggle
{
    public AnimationCurve AnimationCurve = AnimationCurve.EaseInOut(0, 0, 1, 1);
    public CanvasGroup CG_Src;
    public float CanvasGroup_Off;
    public float CanvasGroup_On;

    protected override void Execute()
    {
        var Ratio = AnimationCurve.Evaluate(Progress);
        CG_Src.alpha = Mathf.LerpUnclamped(CanvasGroup_Off, CanvasGroup_On, Ratio);
    }

    public override void Link()
    {
        if (CG_Src == null) CG_Src = GetComponent<CanvasGroup>();
    }

    public override void SetOff()
    {
        CanvasGroup_Off = CG_Src.alpha;
    }

    public override void SetOn()
    {
        CanvasGroup_On = CG_Src.alpha;
    }
}
