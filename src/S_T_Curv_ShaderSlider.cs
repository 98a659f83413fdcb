/*
 * Toggles one float property on this object's SpriteRenderer material between ShaderSlider_Off and
 * ShaderSlider_On by the curve at Progress. SetOff and SetOn capture the material's current value
 * as endpoints, using the ID cached by Link.
 */
using UnityEngine;

[ExecuteInEditMode]
public class S_T_Curv_ShaderSlider : JToggle
{

    public AnimationCurve AnimationCurve = AnimationCurve.EaseInOut(0, 0, 1, 1);
    public Material Mat_Src;
    public string ShaderVariableName = "_Fill";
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
        // Link always replaces Mat_Src with this sprite's per-renderer material copy, whatever the
        // inspector held.
        Mat_Src = GetComponent<SpriteRenderer>().material;
        ShaderSliderHash = Shader.PropertyToID(ShaderVariableName);
    }

    public override void SetOff()
    {
        //Obtain State Off
        ShaderSlider_Off = Mat_Src.GetFloat(ShaderSliderHash);

    }

    public override void SetOn()
    {
        //Obtain State On
        ShaderSlider_On = Mat_Src.GetFloat(ShaderSliderHash);
    }
}
