/*
 * Fades one Text's alpha between the values that SetOff and SetOn record, following the curved
 * Progress. Link finds the first Text on this object or its children.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class UI_T_Curv_TxT_Fade : JToggle
{
	public Text Img_Txt;
	Color Temp_Color;

	public AnimationCurve AnimationCurve = AnimationCurve.EaseInOut(0, 0, 1, 1);

	public float TFade_Off;
	public float TFade_On;

	protected override void Execute()
	{
		float s = AnimationCurve.Evaluate(Progress);
		// The current colour is read first so that only its alpha changes.
		Temp_Color = Img_Txt.color;
		Temp_Color.a = Mathf.LerpUnclamped(TFade_Off, TFade_On, s);

		Img_Txt.color = Temp_Color;
	}

	public override void Link()
	{
		if (Img_Txt == null)
		{
			Img_Txt = GetComponentInChildren<Text>();
		}
	}

	public override void SetOff()
	{
		TFade_Off = Img_Txt.color.a;
	}

	public override void SetOn()
	{
		TFade_On = Img_Txt.color.a;
	}
}
