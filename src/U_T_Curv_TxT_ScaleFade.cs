/*
 * Scales this object's RectTransform and fades a Text's alpha together by one curved Progress
 * ratio. When they are unset, Link takes the RectTransform from this object and the first Text
 * from this object or its children. SetOff and SetOn each snapshot the current scale and text
 * alpha as one endpoint, so set the element to each look and call the matching method.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class U_T_Curv_TxT_ScaleFade : JToggle
{
    public AnimationCurve AnimationCurve = AnimationCurve.EaseInOut(0, 0, 1, 1);
    public Text Img_Txt;
    public RectTransform RT_Src;
    public Vector3 Scale_Off;
    public Vector3 Scale_On;
    Color Temp_Color;

    public float TFade_Off;
    public float TFade_On;

    protected override void Execute()
    {
        var Ratio = AnimationCurve.Evaluate(Progress);
        RT_Src.localScale = Vector3.LerpUnclamped(Scale_Off, Scale_On, Ratio);

        // Color is a struct, so alpha alone cannot be set on the property; it is copied, modified
        // and written back.
        Temp_Color = Img_Txt.color;
        Temp_Color.a = Mathf.LerpUnclamped(TFade_Off, TFade_On, Ratio);
        Img_Txt.color = Temp_Color;
    }

    public override void Link()
    {
        if (RT_Src == null) RT_Src = GetComponent<RectTransform>();
        if (Img_Txt == null) Img_Txt = GetComponentInChildren<Text>();
    }

    public override void SetOff()
    {
        Scale_Off = RT_Src.localScale;
        TFade_Off = Img_Txt.color.a;
    }

    public override void SetOn()
    {
        Scale_On = RT_Src.localScale;
        TFade_On = Img_Txt.color.a;
    }
}
