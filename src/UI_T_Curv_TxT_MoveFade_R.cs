/*
 * Moves a list of RectTransforms and fades a list of Texts together by one curved Progress value.
 * Each list has its own pair of endpoint arrays, matched by index. Link gathers any empty list
 * from this object and its children and sizes the arrays. SetOff and SetOn record current
 * positions and alphas, and Execute blends between them.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]

public class UI_T_Curv_TxT_MoveFade_R : JToggle
{
	public Text[] Img_Txt;
	public RectTransform[] RT_Src;
	public Vector3[] Move_Off;
	public Vector3[] Move_On;
	Color Temp_Color;

	public AnimationCurve AnimationCurve = AnimationCurve.EaseInOut(0, 0, 1, 1);

	public float[] TFade_Off;
	public float[] TFade_On;

	protected override void Execute()
	{
		float s = AnimationCurve.Evaluate(Progress);
		for (int x = 0; x < RT_Src.Length; x++)
		{
			// With Move_Off (0,0), Move_On (100,0) and s 0.5, the element sits at (50,0); z in the
			// stored Vector3 values is dropped.
			RT_Src[x].anchoredPosition = Vector3.LerpUnclamped(Move_Off[x], Move_On[x], s);
		}
		for (int x = 0; x < Img_Txt.Length; x++)
		{
			Temp_Color = Img_Txt[x].color;
			Temp_Color.a = Mathf.LerpUnclamped(TFade_Off[x], TFade_On[x], s);

			Img_Txt[x].color = Temp_Color;
		}
	}

	public override void Link()
	{
		if (RT_Src == null)
		{
			// The gathered list includes this object's own RectTransform, so the root moves
			// together with its children.
			RT_Src = GetComponentsInChildren<RectTransform>();
		}
		// A list assigned by hand gets value arrays of its length too; recorded values stay.
		System.Array.Resize(ref Move_Off, RT_Src.Length);
		System.Array.Resize(ref Move_On, RT_Src.Length);
		if (Img_Txt == null)
		{
			Img_Txt = GetComponentsInChildren<Text>();
		}
		// These arrays are sized to Img_Txt, independently of the RT_Src length used for the move
		// arrays.
		System.Array.Resize(ref TFade_Off, Img_Txt.Length);
		System.Array.Resize(ref TFade_On, Img_Txt.Length);
	}

	public override void SetOff()
	{
		for (int x = 0; x < RT_Src.Length; x++)
		{
			Move_Off[x] = RT_Src[x].anchoredPosition;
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
			Move_On[x] = RT_Src[x].anchoredPosition;
		}
		for (int x = 0; x < Img_Txt.Length; x++)
		{
			TFade_On[x] = Img_Txt[x].color.a;
		}
	}
}
