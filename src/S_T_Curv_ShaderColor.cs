/*
 * Toggles a color property on Mat_Src, writing a curve-weighted blend of ColorChange_Off and
 * ColorChange_On. Link only caches the property ID, so Mat_Src must already be assigned before
 * Execute runs.
 */
using UnityEngine;
[ExecuteInEditMode]
public class S_T_Curv_ShaderColor : JToggle
{
    public AnimationCurve AnimationCurve = AnimationCurve.EaseInOut(0, 0, 1, 1);
    public Material Mat_Src;
    public string ShaderColor = "_Fill";
    private int ShaderColorHash;
    public Color ColorChange_Off;
    public Color ColorChange_On;

    protected override void Execute()
    {
        float _Curve =
            AnimationCurve.Evaluate(Progress);

        Mat_Src.SetColor(ShaderColorHash, Color.LerpUnclamped(ColorChange_Off, ColorChange_On, _Curve));
    }

    public override void Link()
    {
        ShaderColorHash = Shader.PropertyToID(ShaderColor);
    }
}
