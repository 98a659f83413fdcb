/*
 * Moves a RectTransform's anchored position and fades a CanvasGroup's alpha together, both driven
 * by one curved Progress value. SetOff and SetOn record the endpoints from the current state, and
 * Link fills either reference from this object when it is empty.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]

public class UI_T_Curv_MoveCanvasGroup : JToggle
{
	public RectTransform RT_Src;
	public Vector3 Move_Off;
	public Vector3 Move_On;

	public CanvasGroup CG_Src;

	public float CanvasGroup_Off;
	public float CanvasGroup_On;

	public AnimationCurve AnimationCurve = AnimationCurve.EaseInOut(0, 0, 1, 1);

	protected override void Execute()
	{
		float s = AnimationCurve.Evaluate(Progress);
		CG_Src.alpha = Mathf.LerpUnclamped(CanvasGroup_Off, CanvasGroup_On, s);
		// The Vector3 result is assigned to the Vector2 anchoredPosition, which drops z.
		RT_Src.anchoredPosition = Vector3.LerpUnclamped(Move_Off, Move_On, s);
	}

	public override void Link()
	{
		if (RT_Src == null)
		{
			RT_Src = GetComponent<RectTransform>();
		}

		if (CG_Src == null)
		{
			CG_Src = GetComponent<CanvasGroup>();
		}
	}

	public override void SetOff()
	{
		Move_Off = RT_Src.anchoredPosition;
		CanvasGroup_Off = CG_Src.alpha;
	}

	public override void SetOn()
	{
		Move_On = RT_Src.anchoredPosition;
		CanvasGroup_On = CG_Src.alpha;
	}
}
