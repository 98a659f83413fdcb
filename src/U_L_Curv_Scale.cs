/*
 * Loops this RectTransform's local scale between Scale_Off and Scale_On with the curve at
 * Progress. RT_Src has a private setter, so only Link assigns it.
 */
using UnityEngine;
public class U_L_Curv_Scale : JLoop
{
    public AnimationCurve AnimationCurve;
    [HideInInspector] public RectTransform RT_Src { get; private set; }
    public Vector3 Scale_Off;
    public Vector3 Scale_On;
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
        if (AnimationCurve == null)
        {
            // The curve rises to 1 at 0.5, then PingPong mirrors it back to 0 at 1.
            AnimationCurve = AnimationCurve.EaseInOut(0, 0, 0.5f, 1);
            AnimationCurve.postWrapMode = WrapMode.PingPong;
        }
        if (RT_Src == null)
            RT_Src = GetComponent<RectTransform>();
    }
}
