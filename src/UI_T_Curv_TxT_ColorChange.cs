/*
 * Blends one Text's full colour, alpha included, between the colours that SetOff and SetOn record,
 * following the curved Progress. Link finds the first Text on this object or its children.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class UI_T_Curv_TxT_ColorChange : JToggle
{
	public Text Img_Txt;

	public AnimationCurve AnimationCurve = AnimationCurve.EaseInOut(0, 0, 1, 1);

	public Color TColorChange_Off;
	public Color TColorChange_On;

	protected override void Execute()
	{
		float s = AnimationCurve.Evaluate(Progress);
		// This overwrites every channel, so any colour set elsewhere is lost each time Execute
		// runs.
		Img_Txt.color = Color.LerpUnclamped(TColorChange_Off, TColorChange_On, s);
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
		TColorChange_Off = Img_Txt.color;
	}

	public override void SetOn()
	{
		TColorChange_On = Img_Txt.color;
	}
}
