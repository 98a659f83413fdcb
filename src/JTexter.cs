/*
 * Typewriter helpers that clear a UI Text and append one character at a time on a coroutine owned
 * by the given behaviour, then invoke On_End. One variant waits in scaled time. The other waits in
 * real time and plays a one-shot clip for each character.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
public static class JTexter
{
    public static void StartTexter(string Text, Text _UIText, float GapTime, UnityEvent On_End, MonoBehaviour _This, float StartDelay = 0)
    {
        _This.StartCoroutine(Transition_IE(Text, _UIText, GapTime, On_End, StartDelay));
    }

    public static void StartTexter(string Text, Text _UIText, float GapTime, AudioSource _Audio, AudioClip Clip, UnityEvent On_End, MonoBehaviour _This, float StartDelay = 0)
    {
        _This.StartCoroutine(Transition_IE(Text, _UIText, GapTime, _Audio, Clip, On_End, StartDelay));
    }


    static IEnumerator Transition_IE(string Text, Text _UIText, float GapTime, UnityEvent On_End, float StartDelay = 0)
    {
        _UIText.text = "";
        yield return new WaitForSeconds(StartDelay);
        // A gap also follows the last character, so 5 characters at GapTime 0.1 take about 0.5 s
        // after the start delay.
        for (int i = 0; i < Text.Length; i++)
        {


            _UIText.text += Text[i];

            yield return new WaitForSeconds(GapTime);
        }
        On_End?.Invoke();
    }
    static IEnumerator Transition_IE(string Text, Text _UIText, float GapTime, AudioSource _Audio, AudioClip Clip, UnityEvent On_End, float StartDelay = 0)
    {
        _UIText.text = "";
        WaitForSecondsRealtime Waiter = new WaitForSecondsRealtime(GapTime);
        // Real-time waits keep the typing going while the time scale is 0, unlike the first
        // variant.
        yield return new WaitForSecondsRealtime(StartDelay);
        for (int i = 0; i < Text.Length; i++)
        {


            _UIText.text += Text[i];
            _Audio.PlayOneShot(Clip);

            yield return Waiter;
        }
        On_End?.Invoke();
    }
}
