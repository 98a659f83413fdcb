/*
 * Animates one float property on this object's SpriteRenderer material. Link fetches the material
 * and caches the ID for ShaderVariableName. Execute writes a curve-weighted blend of
 * ShaderSlider_Off and ShaderSlider_On, and SetOff and SetOn read the current value back as those
 * endpoints.
 */
using UnityEngine;
[ExecuteInEditMode]
public class S_L_Curv_ShaderSlider : JLoop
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
        // Renderer.material returns a per-renderer copy, so only this sprite is changed.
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
