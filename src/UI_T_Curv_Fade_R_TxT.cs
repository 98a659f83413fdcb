/*
 * Fades the alphas of a list of Images and a list of Texts together by one curved Progress value.
 * Each list has its own pair of endpoint arrays, indexed in step with that list. Link gathers both
 * lists from this object and its children when empty and sizes the arrays to match. SetOff and
 * SetOn record the current alphas, and Execute blends between them.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]

public class UI_T_Curv_Fade_R_TxT : JToggle
{
	public Image[] Img_Src;
	public Text[] Img_Txt;
	Color Temp_Color;

	public AnimationCurve AnimationCurve = AnimationCurve.EaseInOut(0, 0, 1, 1);

	public float[] Fade_Off;
	public float[] Fade_On;

	public float[] TFade_Off;
	public float[] TFade_On;

	protected override void Execute()
	{
		float s = AnimationCurve.Evaluate(Progress);
		for (int x = 0; x < Img_Src.Length; x++)
		{
			Temp_Color = Img_Src[x].color;
			// With Fade_Off 0, Fade_On 1 and Progress 0.5, the default ease curve gives s 0.5 and
			// the alpha becomes 0.5.
			Temp_Color.a = Mathf.LerpUnclamped(Fade_Off[x], Fade_On[x], s);

			Img_Src[x].color = Temp_Color;
		}
		for (int y = 0; y < Img_Txt.Length; y++)
		{
			Temp_Color = Img_Txt[y].color;
			// Texts index the TFade arrays, which Link sizes to Img_Txt separately from the Image
			// arrays.
			Temp_Color.a = Mathf.LerpUnclamped(TFade_Off[y], TFade_On[y], s);

			Img_Txt[y].color = Temp_Color;
		}
	}

	public override void Link()
	{
		if (Img_Src == null)
		{
			// GetComponentsInChildren includes components on this object itself as well as those
			// on its children.
			Img_Src = GetComponentsInChildren<Image>();
		}
		// A list assigned by hand gets value arrays of its length too; recorded values stay.
		System.Array.Resize(ref Fade_Off, Img_Src.Length);
		System.Array.Resize(ref Fade_On, Img_Src.Length);
		if(Img_Txt == null)
		{
			Img_Txt = GetComponentsInChildren<Text>();
		}
		System.Array.Resize(ref TFade_Off, Img_Txt.Length);
		System.Array.Resize(ref TFade_On, Img_Txt.Length);
	}

	public override void SetOff()
	{
		for (int x = 0; x < Img_Src.Length; x++)
		{
			Fade_Off[x] = Img_Src[x].color.a;
		}
		for (int x = 0; x < Img_Txt.Length; x++)
		{
			TFade_Off[x] = Img_Txt[x].color.a;
		}
	}

	public override void SetOn()
	{
		for (int x = 0; x < Img_Src.Length; x++)
		{
			Fade_On[x] = Img_Src[x].color.a;
		}
		for (int x = 0; x < Img_Txt.Length; x++)
		{
			TFade_On[x] = Img_Txt[x].color.a;
		}
	}
}
