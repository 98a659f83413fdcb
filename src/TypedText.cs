/*
 * Captures the Text component's authored string in Awake and blanks it. Type then writes it back
 * through JTexter, using the real-time, sound-playing variant only when a typing clip is set.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
public class TypedText : MonoBehaviour
{
    public float StartDelay;
    public UnityEvent On_Start;
    public UnityEvent On_Finished;
    public AudioClip _TypeSFX;
    AudioSource _AudioSource;
    Text _TextUI;
    public string Text;
    void Awake()
    {
        if (_TypeSFX != null)
        {
            // The audio source is searched for on this object and its parents only when a clip is
            // assigned.
            _AudioSource = GetComponentInParent<AudioSource>();
        }
        _TextUI = GetComponent<Text>();
        Text = _TextUI.text;
        _TextUI.text = "";
    }

    public float TypeSpeed = 0.1f;
    public void Type()
    {
        On_Start.Invoke();
        if (_TypeSFX != null)
        {
            JTexter.StartTexter(Text, _TextUI, TypeSpeed, _AudioSource, _TypeSFX, On_Finished, this, StartDelay);
        }
        else
            JTexter.StartTexter(Text, _TextUI, TypeSpeed, On_Finished, this, StartDelay);
    }

    public void Clear()
    {
        _TextUI.text = "";
    }
}
