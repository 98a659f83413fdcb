/*
 * Loops a RectTransform's rotation between the Rotate_Off and Rotate_On Euler angles, weighted by
 * the curve at Progress. Link falls back to this object's RectTransform and a default curve.
 */
using UnityEngine;
public class U_L_Curv_Rotate : JLoop
{
    public RectTransform RT_Src;
    public AnimationCurve AnimationCurve;
    public Vector3 Rotate_Off;
    public Vector3 Rotate_On;
    protected override void Execute()
    {
        //Obtain Curve progress based animation curve
        float _Curve =
            AnimationCurve.Evaluate(Progress);

        //Change rotation
        RT_Src.localEulerAngles = Vector3.LerpUnclamped(Rotate_Off, Rotate_On, _Curve);
    }

    public override void Link()
    {
        if (AnimationCurve == null)
        {
            // The curve peaks at 0.5, so Progress 0.25 evaluates to 0.5 and 0.75 mirrors back to
            // 0.5.
            AnimationCurve = AnimationCurve.EaseInOut(0, 0, 0.5f, 1);
            AnimationCurve.postWrapMode = WrapMode.PingPong;
        }
        if (RT_Src == null)
            RT_Src = GetComponent<RectTransform>();
    }
}
