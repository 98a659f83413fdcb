/*
 * Moves one RectTransform's anchored position and fades one Text's alpha together by a single
 * curved Progress value. SetOff and SetOn record both endpoints from the current state. Link takes
 * the RectTransform from this object and the first Text from it or its children.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]

public class UI_T_Curv_TxT_MoveFade : JToggle
{
	public Text Img_Txt;
	public RectTransform RT_Src;
	public Vector3 Move_Off;
	public Vector3 Move_On;
	Color Temp_Color;

	public AnimationCurve AnimationCurve = AnimationCurve.EaseInOut(0, 0, 1, 1);

	public float TFade_Off;
	public float TFade_On;

	protected override void Execute()
	{
		float s = AnimationCurve.Evaluate(Progress);
		// The Vector3 result is assigned to the Vector2 anchoredPosition, which drops z.
		RT_Src.anchoredPosition = Vector3.LerpUnclamped(Move_Off, Move_On, s);

		Temp_Color = Img_Txt.color;
		Temp_Color.a = Mathf.LerpUnclamped(TFade_Off, TFade_On, s);

		Img_Txt.color = Temp_Color;
	}

	public override void Link()
	{
		if (RT_Src == null)
		{
			RT_Src = GetComponent<RectTransform>();
		}
		if (Img_Txt == null)
		{
			Img_Txt = GetComponentInChildren<Text>();
		}
	}

	public override void SetOff()
	{
		Move_Off = RT_Src.anchoredPosition;
		TFade_Off = Img_Txt.color.a;
	}

	public override void SetOn()
	{
		Move_On = RT_Src.anchoredPosition;
		TFade_On = Img_Txt.color.a;
	}
}
