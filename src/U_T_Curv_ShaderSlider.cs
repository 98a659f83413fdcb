/*
 * Drives one float property of the Image's material between two values by a curved Progress ratio.
 * Link resolves the Image and its material on this object and turns ShaderVariableName into a
 * property ID, which Execute passes to SetFloat.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class U_T_Curv_ShaderSlider : JToggle
{
    public AnimationCurve AnimationCurve = AnimationCurve.EaseInOut(0, 0, 1, 1);

    [HideInInspector] public Image Img_Src { get; private set; }
    protected Material Mat_Src;
    private int ShaderSliderHash;
    public string ShaderVariableName = "_Fill";
    public float ShaderSlider_Off;
    public float ShaderSlider_On;

    protected override void Execute()
    {
        var Ratio = AnimationCurve.Evaluate(Progress);
        float SV_Ratio = Mathf.LerpUnclamped(ShaderSlider_Off, ShaderSlider_On, Ratio);

        Mat_Src.SetFloat(ShaderSliderHash, SV_Ratio);
    }

    public override void Link()
    {
        if (Img_Src == null) Img_Src = GetComponent<Image>();
        if (Mat_Src == null) Mat_Src = GetComponent<Image>().material;
        // The ID is recomputed on each Link call, so a renamed property takes effect only after
        // Link runs again.
        ShaderSliderHash = Shader.PropertyToID(ShaderVariableName);
    }
}
