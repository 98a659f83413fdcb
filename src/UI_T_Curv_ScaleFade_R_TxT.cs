/*
 * Scales a list of RectTransforms and fades a list of Images and a list of Texts, all by one
 * curved Progress value. Each of the three lists has its own pair of endpoint arrays, indexed in
 * step with that list. Link gathers any empty list from this object and its children and sizes the
 * arrays to match. SetOff and SetOn record the current scales and alphas, and Execute blends
 * between them.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]

public class UI_T_Curv_ScaleFade_R_TxT : JToggle
{
	public Image[] Img_Src;
	public Text[] Img_Txt;
	public RectTransform[] RT_Src;
	public Vector3[] Scale_Off;
	public Vector3[] Scale_On;
	Color Temp_Color;

	public AnimationCurve AnimationCurve = AnimationCurve.EaseInOut(0, 0, 1, 1);

	public float[] Fade_Off;
	public float[] Fade_On;

	public float[] TFade_Off;
	public float[] TFade_On;

	protected override void Execute()
	{
		float s = AnimationCurve.Evaluate(Progress);
		for (int x = 0; x < RT_Src.Length; x++)
		{
			// Scale_Off[x] and Scale_On[x] belong to RT_Src[x]; the three lists may differ in
			// length, so each loop uses its own count.
			RT_Src[x].localScale = Vector3.LerpUnclamped(Scale_Off[x], Scale_On[x], s);
		}
		for (int x = 0; x < Img_Src.Length; x++)
		{
			Temp_Color = Img_Src[x].color;
			Temp_Color.a = Mathf.LerpUnclamped(Fade_Off[x], Fade_On[x], s);

			Img_Src[x].color = Temp_Color;
		}
		for (int x = 0; x < Img_Txt.Length; x++)
		{
			Temp_Color = Img_Txt[x].color;
			// Only the alpha is replaced, so a Text's colour set elsewhere keeps its red, green
			// and blue channels.
			Temp_Color.a = Mathf.LerpUnclamped(TFade_Off[x], TFade_On[x], s);

			Img_Txt[x].color = Temp_Color;
		}
	}

	public override void Link()
	{
		if (RT_Src == null)
		{
			// GetComponentsInChildren includes this object's own RectTransform, so the root scales
			// along with its children.
			RT_Src = GetComponentsInChildren<RectTransform>();
		}
		// A list assigned by hand gets value arrays of its length too; recorded values stay.
		System.Array.Resize(ref Scale_Off, RT_Src.Length);
		System.Array.Resize(ref Scale_On, RT_Src.Length);
		if (Img_Src == null)
		{
			Img_Src = GetComponentsInChildren<Image>();
		}
		System.Array.Resize(ref Fade_Off, Img_Src.Length);
		System.Array.Resize(ref Fade_On, Img_Src.Length);
		if (Img_Txt == null)
		{
			Img_Txt = GetComponentsInChildren<Text>();
		}
		System.Array.Resize(ref TFade_Off, Img_Txt.Length);
		System.Array.Resize(ref TFade_On, Img_Txt.Length);
	}

	public override void SetOff()
	{
		for (int x = 0; x < RT_Src.Length; x++)
		{
			Scale_Off[x] = RT_Src[x].localScale;
		}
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
		for (int x = 0; x < RT_Src.Length; x++)
		{
			Scale_On[x] = RT_Src[x].localScale;
		}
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
