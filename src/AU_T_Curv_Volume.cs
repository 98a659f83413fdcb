/*
 * Fades an AudioSource as the toggle moves. Execute evaluates the curve at Progress and blends the
 * volume between Volume_Off and Volume_On. SetOff and SetOn record the source's current volume as
 * those two endpoints.
 */
using UnityEngine;

[ExecuteInEditMode]
public class AU_T_Curv_Volume : JToggle
{

    public AnimationCurve AnimationCurve = AnimationCurve.EaseInOut(0, 0, 1, 1);
    public AudioSource Audio_Src;
    public float Volume_Off;
    public float Volume_On;
    protected override void Execute()
    {
        float _Curve =
            AnimationCurve.Evaluate(Progress);

        Audio_Src.volume =
            Mathf.LerpUnclamped(Volume_Off, Volume_On, _Curve);
    }

    public override void Link()
    {
        // A source set in the inspector is kept. Only an empty slot is filled from this object.
        if (Audio_Src == null)
            Audio_Src = GetComponent<AudioSource>();
    }

    public override void SetOff()
    {
        //Obtain State Off
        Volume_Off = Audio_Src.volume;
    }

    public override void SetOn()
    {
        //Obtain State On
        Volume_On = Audio_Src.volume;
    }
}
