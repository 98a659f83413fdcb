/*
 * Moves one RectTransform's anchoredPosition between two recorded points along a curve of
 * Progress, and raises a UnityEvent from Awake. Link finds the RectTransform on this object when
 * it is unset. SetOff and SetOn capture its current anchoredPosition.
 */
using UnityEngine;
using UnityEngine.Events;

[ExecuteInEditMode]
public class U_T_Curv_Move : JToggle
{
    public AnimationCurve AnimationCurve = AnimationCurve.EaseInOut(0, 0, 1, 1);
    [HideInInspector] public RectTransform RT_Src { get; private set; }
    public UnityEvent On_Awake;
    public Vector3 Move_Off;
    public Vector3 Move_On;

    void Awake() { On_Awake?.Invoke(); }

    protected override void Execute()
    {
        var Ratio = AnimationCurve.Evaluate(Progress);

        // The Vector3 result is converted to the 2D anchoredPosition, so the z of Move_Off and
        // Move_On is dropped.
        RT_Src.anchoredPosition = Vector3.LerpUnclamped(Move_Off, Move_On, Ratio);
    }

    public override void Link()
    {
        if (RT_Src == null) RT_Src = GetComponent<RectTransform>();
    }

    public override void SetOff()
    {
        Move_Off = RT_Src.anchoredPosition;
    }

    public override void SetOn()
    {
        Move_On = RT_Src.anchoredPosition;
    }
}
