/*
 * Rotates this object's Transform between the Rotate_Off and Rotate_On Euler angles, weighted by
 * the curve at Progress. Link fills in the curve and the Transform when they are unset.
 */
using UnityEngine;

public class S_L_Curv_Rotate : JLoop
{
    public AnimationCurve AnimationCurve;
    [HideInInspector] public Transform RT_Src { get; private set; }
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
            AnimationCurve = AnimationCurve.EaseInOut(0, 0, 0.5f, 1);
            // PingPong makes the curve mirror back after its last key at 0.5, so Progress 1
            // returns to Rotate_Off.
            AnimationCurve.postWrapMode = WrapMode.PingPong;
        }
        if (RT_Src == null)
            RT_Src = GetComponent<Transform>();
    }
}
