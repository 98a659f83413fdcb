/*
 * Loops one RectTransform's localScale between two recorded scales by passing the base class's
 * Progress through a curve. Link fills in the curve and the target when they are unset. SetOff and
 * SetOn snapshot the current scale as the two endpoints.
 */
using UnityEngine;

public class UI_L_Curv_Scale : JLoop
{
    public RectTransform RT_Src;

    public AnimationCurve AnimationCurve;

    public Vector3 Scale_Off;
    public Vector3 Scale_On;

    protected override void Execute()
    {
        var Ratio = AnimationCurve.Evaluate(Progress);

        RT_Src.localScale = Vector3.LerpUnclamped(Scale_Off, Scale_On, Ratio);
    }

    public override void Link()
    {
        // The default curve peaks at time 0.5 and ping-pongs after it, so Progress 0.75 reads the
        // curve at 0.25 (ratio 0.5) and a full run goes Off, On, then back to Off.
        if (AnimationCurve == null) { AnimationCurve = AnimationCurve.EaseInOut(0, 0, 0.5f, 1); AnimationCurve.postWrapMode = WrapMode.PingPong; }
        if (RT_Src == null) RT_Src = GetComponent<RectTransform>();
    }

    public override void SetOff()
    {
        Scale_Off = RT_Src.localScale;
    }

    public override void SetOn()
    {
        Scale_On = RT_Src.localScale;
    }

}
