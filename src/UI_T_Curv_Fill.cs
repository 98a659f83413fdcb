/*
 * Blends one Image's fillAmount between the recorded Fill_Off and Fill_On by the curved Progress.
 * Link finds the Image on this object and makes it Filled.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class UI_T_Curv_Fill : JToggle
{
	public Image Img_Src;

	public AnimationCurve AnimationCurve = AnimationCurve.EaseInOut(0, 0, 1, 1);

	public float Fill_Off;
	public float Fill_On;

	protected override void Execute()
	{
		float s = AnimationCurve.Evaluate(Progress);

		Img_Src.fillAmount = Mathf.LerpUnclamped(Fill_Off, Fill_On, s);
	}

	public override void Link()
	{
		if (Img_Src == null)
		{
			Img_Src = GetComponent<Image>();
			// Only an Image found here is switched to Filled; one assigned by hand keeps its type.
			Img_Src.type = Image.Type.Filled;
		}
	}

	public override void SetOff()
	{
		Fill_Off = Img_Src.fillAmount;
	}

	public override void SetOn()
	{
		Fill_On = Img_Src.fillAmount;
	}
}
