/*
 * Loops one float property on an Image's material. Link resolves the Image, its material and the
 * ID of ShaderVariableName. Execute writes a curve-weighted blend of ShaderSlider_Off and
 * ShaderSlider_On using that cached ID.
 */
using UnityEngine;
using UnityEngine.UI;
public class U_L_Curv_ShaderSlider : JLoop
{
    [HideInInspector] public Image Img_Src { get; private set; }
    public string ShaderVariableName = "_Fill";
    public AnimationCurve AnimationCurve;
    protected Material Mat_Src;
    private int ShaderSliderHash;

    public float ShaderSlider_Off;
    public float ShaderSlider_On;
    protected override void Execute()
    {
        float _Curve =
            AnimationCurve.Evaluate(Progress);

        Mat_Src.SetFloat(ShaderSliderHash, Mathf.LerpUnclamped(ShaderSlider_Off, ShaderSlider_On, _Curve));
    }

    public override void Link()
    {
        if (AnimationCurve == null)
        {
            AnimationCurve = AnimationCurve.EaseInOut(0, 0, 0.5f, 1);
            AnimationCurve.postWrapMode = WrapMode.PingPong;
        }

        if (Img_Src == null)
            Img_Src =
                GetComponent<Image>();
        if (Mat_Src == null)
            Mat_Src =
                GetComponent<Image>().material;

        // The ID is recomputed on every Link, so a changed ShaderVariableName takes effect after
        // the next Link.
        ShaderSliderHash = Shader.PropertyToID(ShaderVariableName);
    }
}
