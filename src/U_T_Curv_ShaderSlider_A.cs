/*
 * Drives a float property on an assigned Material by a curved Progress ratio, and invokes On_Awake
 * from Awake. Link caches the property ID for ShaderVariableName. SetOff and SetOn read the
 * material's current value through that ID, so Link must run first.
 */
using UnityEngine;
using UnityEngine.Events;

[ExecuteInEditMode]
public class U_T_Curv_ShaderSlider_A : JToggle
{
    public AnimationCurve AnimationCurve = AnimationCurve.EaseInOut(0, 0, 1, 1);
    public UnityEvent On_Awake;
    public Material Mat_Src;
    private int ShaderSliderHash;
    public string ShaderVariableName = "_Fill";
    public float ShaderSlider_Off;
    public float ShaderSlider_On;

    void Awake() { On_Awake?.Invoke(); }

    protected override void Execute()
    {
        var Ratio = AnimationCurve.Evaluate(Progress);

        Mat_Src.SetFloat(ShaderSliderHash, Mathf.LerpUnclamped(ShaderSlider_Off, ShaderSlider_On, Ratio));
    }

    public override void Link()
    {
        ShaderSliderHash = Shader.PropertyToID(ShaderVariableName);
    }

    public override void SetOff()
    {
        // Mat_Src has no fallback lookup, so it must be assigned before this is called.
        ShaderSlider_Off = Mat_Src.GetFloat(ShaderSliderHash);
    }

    public override void SetOn()
    {
        ShaderSlider_On = Mat_Src.GetFloat(ShaderSliderHash);
    }
}
