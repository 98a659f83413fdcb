/*
 * Extension and static helpers that start coroutines on a given MonoBehaviour and return the
 * IEnumerator, so callers can keep it and pass it back to stop the earlier run. The lerp helpers
 * call Execute each frame with a value moving from From to To over Transition_Time, in scaled or
 * unscaled time. They then finish with exactly To and an optional On_End. Wait_Do runs an action
 * once after a delay, and While_Do runs one every frame for a duration. Overloads taking Existing
 * stop it first through StopIfNotNull, and the others stop nothing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class JCouroutine
{
    /// <summary>
    /// Stops the earlier run, starts a fresh lerp and returns it. The caller must store the result:
    /// Existing is passed by value, so the caller's variable is not updated.
    /// </summary>
    public static IEnumerator StartLerp(this IEnumerator Existing, float From, float To, float Current, float Transition_Time,
    System.Action<float> Execute, System.Action On_End, MonoBehaviour _This)
    {
        Existing = StopIfNotNull(Existing, _This);
        Existing = Lerp_IE(From, To, Current, Transition_Time, Execute, On_End);
        _This.StartCoroutine(Existing);
        return Existing;
    }

    public static IEnumerator StartLerp(this IEnumerator Existing, float From, float To, float Current, float Transition_Time,
    System.Action<float> Execute, MonoBehaviour _This)
    {
        Existing = StopIfNotNull(Existing, _This);
        Existing = Lerp_IE(From, To, Current, Transition_Time, Execute, null);
        _This.StartCoroutine(Existing);
        return Existing;
    }

    public static IEnumerator StartLerpUnscaled(this IEnumerator Existing, float From, float To, float Current, float Transition_Time,
    System.Action<float> Execute, MonoBehaviour _This)
    {
        Existing = StopIfNotNull(Existing, _This);
        Existing = LerpUnscaled_IE(From, To, Current, Transition_Time, Execute, null);
        _This.StartCoroutine(Existing);
        return Existing;
    }

    public static IEnumerator StartLerpUnscaled(this IEnumerator Existing, float From, float To, float Current, float Transition_Time,
    System.Action<float> Execute, System.Action On_End, MonoBehaviour _This)
    {
        Existing = StopIfNotNull(Existing, _This);
        Existing = LerpUnscaled_IE(From, To, Current, Transition_Time, Execute, On_End);
        _This.StartCoroutine(Existing);
        return Existing;
    }

    /// <summary>
    /// Like the overloads above but always starts from the beginning, with Current set to 0.
    /// </summary>
    public static IEnumerator StartLerp(this IEnumerator Existing, float From, float To, float Transition_Time,
    System.Action<float> Execute, System.Action On_End, MonoBehaviour _This)
    {
        Existing = StopIfNotNull(Existing, _This);
        Existing = Lerp_IE(From, To, 0, Transition_Time, Execute, On_End);
        _This.StartCoroutine(Existing);
        return Existing;
    }

    /// <summary>
    /// Starts an independent lerp without stopping any earlier one; the overloads below do the
    /// same.
    /// </summary>
    public static IEnumerator StartLerp(float From, float To, float Current, float Transition_Time, System.Action<float> Execute, MonoBehaviour _This)
    {
        IEnumerator I = Lerp_IE(From, To, Current, Transition_Time, Execute, null);
        _This.StartCoroutine(I);
        return I;
    }

    public static IEnumerator StartLerpUnscaled(float From, float To, float Current, float Transition_Time, System.Action<float> Execute, MonoBehaviour _This)
    {
        IEnumerator I = LerpUnscaled_IE(From, To, Current, Transition_Time, Execute, null);
        _This.StartCoroutine(I);
        return I;
    }

    public static IEnumerator StartLerp(float From, float To, float Current, float Transition_Time, System.Action<float> Execute,
    System.Action On_End, MonoBehaviour _This)
    {
        IEnumerator I = Lerp_IE(From, To, Current, Transition_Time, Execute, On_End);
        _This.StartCoroutine(I);
        return I;
    }

    public static IEnumerator StartLerp(float From, float To, float Transition_Time, System.Action<float> Execute, System.Action On_End, MonoBehaviour _This)
    {
        IEnumerator I = Lerp_IE(From, To, 0, Transition_Time, Execute, On_End);
        _This.StartCoroutine(I);
        return I;
    }

    /// <summary>
    /// Current is the 0 to 1 fraction at which the lerp resumes. If Current is 1 or more, or
    /// Transition_Time is 0, the loop body never runs and only the final Execute(To) happens.
    /// </summary>
    static IEnumerator Lerp_IE(float From, float To, float Current, float Transition_Time, System.Action<float> Execute, System.Action On_End)
    {
        float value = Mathf.Lerp(From, To, Current);
        // The fraction maps onto the time range. Example: Current 0.5 and time 2 start at 1.
        float Elapsed_Time = Current * Transition_Time;
        // The frame delta is added before the check, so the first Execute already includes one
        // frame. Example: From 0, To 10, time 1, delta 0.25 gives 2.5, 5 and 7.5, then a final 10.
        while ((Elapsed_Time += Time.deltaTime) < Transition_Time)
        {
            value = Mathf.Lerp(From, To, Elapsed_Time / Transition_Time);
            Execute(value);
            yield return null;
        }

        // Setting the exact end value means To is always delivered, even though the last in-loop
        // fraction stays below 1.
        value = To;
        Execute(value);
        On_End?.Invoke();
    }

    /// <summary>
    /// Same steps as Lerp_IE but driven by unscaled delta time, so it keeps running while
    /// Time.timeScale is 0.
    /// </summary>
    static IEnumerator LerpUnscaled_IE(float From, float To, float Current, float Transition_Time, System.Action<float> Execute, System.Action On_End)
    {
        float value = Mathf.Lerp(From, To, Current);
        float Elapsed_Time = Current * Transition_Time;
        while ((Elapsed_Time += Time.unscaledDeltaTime) < Transition_Time)
        {
            value = Mathf.Lerp(From, To, Elapsed_Time / Transition_Time);
            Execute(value);
            yield return null;
        }
        value = To;
        Execute(value);
        On_End?.Invoke();
    }


    public static IEnumerator Start_WaitDo(IEnumerator Existing, float Wait_Time, System.Action Do, MonoBehaviour _This)
    {
        Existing = StopIfNotNull(Existing, _This);
        Existing = Wait_Do(Wait_Time, Do);
        _This.StartCoroutine(Existing);
        return Existing;

    }
    public static IEnumerator Start_WaitDo(float Wait_Time, System.Action Do, MonoBehaviour _This)
    {
        IEnumerator I = Wait_Do(Wait_Time, Do);
        _This.StartCoroutine(I);
        return I;

    }

    /// <summary>
    /// WaitForSeconds counts scaled time, so the action is held back while the time scale is 0.
    /// </summary>
    static IEnumerator Wait_Do(float Wait_Time, System.Action Do)
    {
        yield return new WaitForSeconds(Wait_Time);
        Do?.Invoke();
    }

    public static IEnumerator Start_WhileDo(IEnumerator Existing, float Do_Time, System.Action Do, MonoBehaviour _This)
    {
        Existing = StopIfNotNull(Existing, _This);
        Existing = While_Do(Do_Time, Do, null);
        _This.StartCoroutine(Existing);
        return Existing;

    }
    public static IEnumerator Start_WhileDo(float Do_Time, System.Action Do, MonoBehaviour _This)
    {
        IEnumerator I = While_Do(Do_Time, Do, null);
        _This.StartCoroutine(I);
        return I;

    }

    public static IEnumerator Start_WhileDo(IEnumerator Existing, float Do_Time, System.Action Do, System.Action On_End, MonoBehaviour _This)
    {
        Existing = StopIfNotNull(Existing, _This);
        Existing = While_Do(Do_Time, Do, On_End);
        _This.StartCoroutine(Existing);
        return Existing;

    }
    public static IEnumerator Start_WhileDo(float Do_Time, System.Action Do, System.Action On_End, MonoBehaviour _This)
    {
        IEnumerator I = While_Do(Do_Time, Do, On_End);
        _This.StartCoroutine(I);
        return I;

    }

    /// <summary>
    /// Calls Do every frame until the scaled elapsed time reaches Transition_Time, then On_End.
    /// Example: time 0.5 at delta 0.2 runs Do at 0.2 and 0.4 and ends at 0.6.
    /// </summary>
    static IEnumerator While_Do(float Transition_Time, System.Action Do, System.Action On_End)
    {
        float Elapsed_Time = 0;
        while ((Elapsed_Time += Time.deltaTime) < Transition_Time)
        {
            Do();
            yield return null;
        }
        On_End?.Invoke();
    }

    /// <summary>
    /// Returns the same, now stopped, enumerator; the callers above overwrite it with the new one
    /// right after.
    /// </summary>
    public static IEnumerator StopIfNotNull(this IEnumerator Existing, MonoBehaviour _This)
    {
        if (Existing != null)
            _This.StopCoroutine(Existing);
        return Existing;
    }
    /// <summary>
    /// Stops the coroutine but leaves the reference set, so a caller wanting null must clear it.
    /// </summary>
    public static void StopIfNotNull(ref IEnumerator Existing, MonoBehaviour _This)
    {
        if (Existing != null)
            _This.StopCoroutine(Existing);
    }
}
