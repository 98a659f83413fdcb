/*
 * Toggles this object's local scale between Scale_Off and Scale_On, weighted by the curve at
 * Progress.
 */
using UnityEngine;

[ExecuteInEditMode]
public class S_T_Curv_Scale : JToggle
{

    public AnimationCurve AnimationCurve = AnimationCurve.EaseInOut(0, 0, 1, 1);
    public Transform RT_Src;
    public Vector3 Scale_Off;
    public Vector3 Scale_On;

    /// <summary>
    /// With the default ease, Progress 0.5 evaluates to 0.5, so Off (1,1,1) and On (2,2,2) give
    /// (1.5,1.5,1.5).
    /// </summary>
    protected override void Execute()
    {
        //Obtain Curve progress based animation curve
        float _Curve =
            AnimationCurve.Evaluate(Progress);

        //Change local scale
        RT_Src.localScale = Vector3.LerpUnclamped(Scale_Off, Scale_On, _Curve);
    }

    public override void Link()
    {
        if (RT_Src == null)
            RT_Src = GetComponent<Transform>();
    }
}
