/*
 * Moves a list of RectTransforms and fades a list of Images together by one curved Progress value.
 * Each list has its own pair of endpoint arrays, matched by index. Link gathers empty lists from
 * this object and its children and sizes the arrays. SetOff and SetOn record current positions and
 * alphas, and Execute blends between them.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]

public class UI_T_Curv_MoveFade_R : JToggle
{
	public Image[] Img_Src;
	public RectTransform[] RT_Src;
	public Vector3[] Move_Off;
	public Vector3[] Move_On;
	Color Temp_Color;

	public AnimationCurve AnimationCurve = AnimationCurve.EaseInOut(0, 0, 1, 1);

	public float[] Fade_Off;
	public float[] Fade_On;

	protected override void Execute()
	{
		float s = AnimationCurve.Evaluate(Progress);
		for (int x = 0; x < RT_Src.Length; x++)
		{
			// Move_Off[x] and Move_On[x] pair with RT_Src[x] by index, so reordering RT_Src needs
			// both recorded again.
			RT_Src[x].anchoredPosition = Vector3.LerpUnclamped(Move_Off[x], Move_On[x], s);
		}
		for (int x = 0; x < Img_Src.Length; x++)
		{
			Temp_Color = Img_Src[x].color;
			Temp_Color.a = Mathf.LerpUnclamped(Fade_Off[x], Fade_On[x], s);

			Img_Src[x].color = Temp_Color;
		}
	}

	public override void Link()
	{
		if (RT_Src == null)
		{
			// The list gathered here includes this object's own RectTransform, so the root moves
			// along with its children.
			RT_Src = GetComponentsInChildren<RectTransform>();
		}
		// A list assigned by hand gets value arrays of its length too; recorded values stay.
		System.Array.Resize(ref Move_Off, RT_Src.Length);
		System.Array.Resize(ref Move_On, RT_Src.Length);
		if (Img_Src == null)
		{
			Img_Src = GetComponentsInChildren<Image>();
		}
		System.Array.Resize(ref Fade_Off, Img_Src.Length);
		System.Array.Resize(ref Fade_On, Img_Src.Length);
	}

	public override void SetOff()
	{
		for (int x = 0; x < RT_Src.Length; x++)
		{
			Move_Off[x] = RT_Src[x].anchoredPosition;
		}
		for (int x = 0; x < Img_Src.Length; x++)
		{
			Fade_Off[x] = Img_Src[x].color.a;
		}
	}

	public override void SetOn()
	{
		for (int x = 0; x < RT_Src.Length; x++)
		{
			Move_On[x] = RT_Src[x].anchoredPosition;
		}
		for (int x = 0; x < Img_Src.Length; x++)
		{
			Fade_On[x] = Img_Src[x].color.a;
		}
	}
}
