/*
 * Toggles this object's rotation between two sets of Euler angles, weighted by the curve at
 * Progress.
 */
using UnityEngine;

[ExecuteInEditMode]
public class S_T_Curv_Rotate : JToggle
{
    public AnimationCurve AnimationCurve = AnimationCurve.EaseInOut(0, 0, 1, 1);
    [HideInInspector] public Transform RT_Src { get; private set; }
    public Vector3 Rotate_Off;
    public Vector3 Rotate_On;
    /// <summary>
    /// Angles blend per component, so Off (0,0,0) to On (0,0,270) at curve 0.5 gives 135, the long
    /// way rather than through -90.
    /// </summary>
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
        if (RT_Src == null)
            RT_Src = GetComponent<Transform>();
    }
}
