/*
 * Fades the alpha of a list of Texts between per-entry values recorded by SetOff and SetOn,
 * following the curved Progress. Link gathers an empty list from this object and its children and
 * sizes both value arrays to it.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]

public class UI_T_Curv_TxT_Fade_R : JToggle
{
	public Text[] Img_Txt;
	Color Temp_Color;

	public AnimationCurve AnimationCurve = AnimationCurve.EaseInOut(0, 0, 1, 1);

	public float[] TFade_Off;
	public float[] TFade_On;

	protected override void Execute()
	{
		float s = AnimationCurve.Evaluate(Progress);
		for (int x = 0; x < Img_Txt.Length; x++)
		{
			Temp_Color = Img_Txt[x].color;
			// TFade_Off[x] and TFade_On[x] pair with Img_Txt[x] by index, so reordering the list
			// needs both recorded again.
			Temp_Color.a = Mathf.LerpUnclamped(TFade_Off[x], TFade_On[x], s);

			Img_Txt[x].color = Temp_Color;
		}
	}

	public override void Link()
	{
		if (Img_Txt == null)
		{
			Img_Txt = GetComponentsInChildren<Text>();
		}
		// A list assigned by hand gets value arrays of its length too; recorded values stay.
		System.Array.Resize(ref TFade_Off, Img_Txt.Length);
		System.Array.Resize(ref TFade_On, Img_Txt.Length);
	}

	public override void SetOff()
	{
		for (int x = 0; x < Img_Txt.Length; x++)
		{
			TFade_Off[x] = Img_Txt[x].color.a;
		}
	}

	public override void SetOn()
	{
		for (int x = 0; x < Img_Txt.Length; x++)
		{
			TFade_On[x] = Img_Txt[x].color.a;
		}
	}
}
