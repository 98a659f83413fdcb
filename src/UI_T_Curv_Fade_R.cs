/*
 * Fades the alpha of a list of Images between two recorded values. Link gathers the Images and
 * sizes the per-Image arrays, and SetOff and SetOn record the current alphas as endpoints. Execute
 * blends those endpoints by the curved Progress, so the value arrays must match the Image list
 * before the other three run.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class UI_T_Curv_Fade_R : JToggle
{
	public Image[] Img_Src;
	Color Temp_Color;

	public AnimationCurve AnimationCurve = AnimationCurve.EaseInOut(0, 0, 1, 1);

	public float[] Fade_Off;
	public float[] Fade_On;

	protected override void Execute()
	{
		float s = AnimationCurve.Evaluate(Progress);
		for (int x = 0; x < Img_Src.Length; x++)
		{
			Temp_Color = Img_Src[x].color;
			// LerpUnclamped lets a curve that goes past 0 or 1 carry alpha beyond the recorded
			// endpoints.
			Temp_Color.a = Mathf.LerpUnclamped(Fade_Off[x], Fade_On[x], s);

			Img_Src[x].color = Temp_Color;
		}
	}

	public override void Link()
	{
		if (Img_Src == null)
		{
			Img_Src = GetComponentsInChildren<Image>();
		}
		// A list assigned by hand gets value arrays of its length too; recorded values stay.
		System.Array.Resize(ref Fade_Off, Img_Src.Length);
		System.Array.Resize(ref Fade_On, Img_Src.Length);
	}

	public override void SetOff()
	{
		for (int x = 0; x < Img_Src.Length; x++)
		{
			Fade_Off[x] = Img_Src[x].color.a;
		}
	}

	public override void SetOn()
	{
		for (int x = 0; x < Img_Src.Length; x++)
		{
			Fade_On[x] = Img_Src[x].color.a;
		}
	}
}
