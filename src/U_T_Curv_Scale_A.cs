/*
 * Scales a RectTransform between two stored scales by a curved Progress ratio, and invokes
 * On_Awake from Awake. RT_Src can be assigned directly. Link falls back to this object's
 * RectTransform only when RT_Src is unset.
 */
using UnityEngine;
using UnityEngine.Events;

[ExecuteInEditMode]
public class U_T_Curv_Scale_A : JToggle
{
    public AnimationCurve AnimationCurve = AnimationCurve.EaseInOut(0, 0, 1, 1);
    public RectTransform RT_Src;
    public UnityEvent On_Awake;
    public Vector3 Scale_Off;
    public Vector3 Scale_On;

    void Awake() { On_Awake?.Invoke(); }

    protected override void Execute()
    {
        var Ratio = AnimationCurve.Evaluate(Progress);

        RT_Src.localScale = Vector3.LerpUnclamped(Scale_Off, Scale_On, Ratio);
    }

    public override void Link()
    {
        if (RT_Src == null) RT_Src = GetComponent<RectTransform>();
    }
}
