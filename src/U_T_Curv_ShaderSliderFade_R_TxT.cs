/*
 * Drives a material float on this object's Image while it fades alpha on the Images and Texts of
 * this object and its children. Link gathers both lists, takes the material from this object's
 * Image and caches the property ID for ShaderVariableName. The fade arrays pair with the lists by
 * index, while the shader endpoints are single floats.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class U_T_Curv_ShaderSliderFade_R_TxT : JToggle
{
    public AnimationCurve AnimationCurve = AnimationCurve.EaseInOut(0, 0, 1, 1);

    [HideInInspector] public Image[] Img_Src { get; private set; }
    [HideInInspector] public Text[] Img_Txt { get; private set; }

    protected Material Mat_Src;
    private int ShaderSliderHash;
    public string ShaderVariableName = "_Fill";
    public float ShaderSlider_Off;
    public float ShaderSlider_On;
    Color Temp_Color;
    public float[] Fade_Off;
    public float[] Fade_On;
    public float[] TFade_Off;
    public float[] TFade_On;

    protected override void Execute()
    {
        var Ratio = AnimationCurve.Evaluate(Progress);

        Mat_Src.SetFloat(ShaderSliderHash, Mathf.LerpUnclamped(ShaderSlider_Off, ShaderSlider_On, Progress));

        for (int i = 0; i < Img_Src.Length; i++)
        {
            // Only alpha changes; each element's RGB is read back fresh on each Execute.
            Temp_Color = Img_Src[i].color;
            Temp_Color.a = Mathf.LerpUnclamped(Fade_Off[i], Fade_On[i], Ratio);
            Img_Src[i].color = Temp_Color;
        }

        for (int i = 0; i < Img_Txt.Length; i++)
        {
            Temp_Color = Img_Txt[i].color;
            Temp_Color.a = Mathf.LerpUnclamped(TFade_Off[i], TFade_On[i], Ratio);
            Img_Txt[i].color = Temp_Color;
        }
    }

    public override void Link()
    {
        if (Img_Src == null) Img_Src = GetComponentsInChildren<Image>();
        if (Img_Txt == null) Img_Txt = GetComponentsInChildren<Text>();
        // The material comes from this object's own Image, not from the gathered list, so child
        // Images do not supply it.
        if (Mat_Src == null) Mat_Src = GetComponent<Image>().material;
        ShaderSliderHash = Shader.PropertyToID(ShaderVariableName);
    }
}
