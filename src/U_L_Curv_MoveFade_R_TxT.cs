/*
 * Loops position and alpha for groups of UI elements from one curve value per Execute. Each
 * RectTransform's anchoredPosition moves between Move_Off[x] and Move_On[x]. Each Image's and
 * Text's alpha then uses Fade_* and TFade_* at the same index. Link fills any null list from this
 * object and its children and supplies a default curve. Each Off/On array must cover its component
 * list index for index.
 */
using UnityEngine;
using UnityEngine.UI;
public class U_L_Curv_MoveFade_R_TxT : JLoop
{

    public Image[] Img_Src;
    public Text[] Img_Txt;
    public RectTransform[] RT_Src;
    public AnimationCurve AnimationCurve;
    public Vector3[] Move_Off;
    public Vector3[] Move_On;
    private Color Temp_Color;
    public float[] Fade_Off;
    public float[] Fade_On;
    public float[] TFade_Off;
    public float[] TFade_On;
    protected override void Execute()
    {
        float _Curve =
            AnimationCurve.Evaluate(Progress);

        //######################
        //########## Position
        //######################

        for (int x = 0; x < RT_Src.Length; x++)
        {
            // anchoredPosition is a Vector2, so the z of Move_Off and Move_On is dropped.
            RT_Src[x].anchoredPosition = Vector3.LerpUnclamped(Move_Off[x], Move_On[x], _Curve);
        }

        //######################
        //########## Fade
        //######################

        //Color
        for (int x = 0; x < Img_Src.Length; x++)
        {
            Temp_Color = Img_Src[x].color;
            Temp_Color.a = Mathf.LerpUnclamped(Fade_Off[x], Fade_On[x], _Curve);
            Img_Src[x].color = Temp_Color;
        }

        //Color
        for (int x = 0; x < Img_Txt.Length; x++)
        {
            Temp_Color = Img_Txt[x].color;
            Temp_Color.a = Mathf.LerpUnclamped(TFade_Off[x], TFade_On[x], _Curve);
            Img_Txt[x].color = Temp_Color;
        }
    }
    public override void Link()
    {
        if (AnimationCurve == null)
        {
            AnimationCurve = AnimationCurve.EaseInOut(0, 0, 0.5f, 1);
            AnimationCurve.postWrapMode = WrapMode.PingPong;
        }
        // The collected list includes this object's own RectTransform, so the root moves along
        // with its children.
        if (RT_Src == null)
            RT_Src = GetComponentsInChildren<RectTransform>();
        if (Img_Src == null)
            Img_Src = GetComponentsInChildren<Image>();
        if (Img_Txt == null)
            Img_Txt = GetComponentsInChildren<Text>();
    }
}
