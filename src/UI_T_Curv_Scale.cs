/*
 * Scales one RectTransform between the localScale values recorded by SetOff and SetOn, following
 * the curved Progress. Link defaults the target to this object's RectTransform.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class UI_T_Curv_Scale : JToggle
{
	public RectTransform RT_Src;
	public Vector3 Scale_Off;
	public Vector3 Scale_On;

	public AnimationCurve AnimationCurve = AnimationCurve.EaseInOut(0, 0, 1, 1);

	protected override void Execute()
	{
		float s = AnimationCurve.Evaluate(Progress);

		// A curve value of 0.5 between scales 1 and 2 gives 1.5 on each axis.
		RT_Src.localScale = Vector3.LerpUnclamped(Scale_Off, Scale_On, s);
	}

	public override void Link()
	{
		if (RT_Src == null)
		{
			RT_Src = GetComponent<RectTransform>();
		}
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
