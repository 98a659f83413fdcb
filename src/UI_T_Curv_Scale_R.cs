/*
 * Scales a list of RectTransforms between per-entry localScale values recorded by SetOff and
 * SetOn, following the curved Progress. Link gathers an empty list from this object and its
 * children and sizes both scale arrays to it.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class UI_T_Curv_Scale_R : JToggle
{
	public RectTransform[] RT_Src;
	public Vector3[] Scale_Off;
	public Vector3[] Scale_On;

	public AnimationCurve AnimationCurve = AnimationCurve.EaseInOut(0, 0, 1, 1);

	protected override void Execute()
	{
		float s = AnimationCurve.Evaluate(Progress);
		for (int x = 0; x < RT_Src.Length; x++)
		{
			// LerpUnclamped lets a curve that overshoots 0 or 1 push each scale past its recorded
			// endpoints.
			RT_Src[x].localScale = Vector3.LerpUnclamped(Scale_Off[x], Scale_On[x], s);
		}
	}

	public override void Link()
	{
		if (RT_Src == null)
		{
			// The gathered list includes this object's own RectTransform, so the root is scaled as
			// well as its children.
			RT_Src = GetComponentsInChildren<RectTransform>();
		}
		// A list assigned by hand gets value arrays of its length too; recorded values stay.
		System.Array.Resize(ref Scale_Off, RT_Src.Length);
		System.Array.Resize(ref Scale_On, RT_Src.Length);
	}

	public override void SetOff()
	{
		for(int x = 0; x < RT_Src.Length; x++)
		{
			Scale_Off[x] = RT_Src[x].localScale;
		}
	}

	public override void SetOn()
	{
		for (int x = 0; x < RT_Src.Length; x++)
		{
			Scale_On[x] = RT_Src[x].localScale;
		}
	}
}
