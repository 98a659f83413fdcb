/*
 * Shows one stat row: the current value, the stored best and a signed, coloured difference, either
 * as an integer or as seconds to two decimals. Each Show call also snaps the record highlight
 * hidden so the caller can reveal it later.
 */
using UnityEngine;
using UnityEngine.UI;
public class RecordPanel : MonoBehaviour
{
    [SerializeField]
    Text BestText;
    public JToggle CurrentShow; 
    [SerializeField]
    Text CurrentText;
    public JToggle Recordhighlight;
    public Text DifferenceText;

    public Color _Green;
    public Color _Red;

    void Start()
    {
    }
    public void ShowInt(int Current, int Best)
    {
        CurrentText.text = Current.ToString();
        BestText.text = Best.ToString();

        // Current minus Best, so 7 against 10 gives -3 in red.
        int Difference = Current - Best;
        SetIntStatDifference(Difference, DifferenceText);
        Recordhighlight.QuickHide();

    }
    public void ShowTime(float Current, float Best)
    {
        CurrentText.text = Current.ToString("F2") + 's';
        BestText.text =  Best.ToString("F2") + 's';

        // For example, 12.5 against 10 shows +2.50s in green.
        float Difference = Current - Best;

        SetFloatStatDifference(Difference, DifferenceText);
        Recordhighlight.QuickHide();
    }
    /// <summary>
    /// A zero difference changes nothing, so the text and colour from the previous call remain.
    /// </summary>
    void SetFloatStatDifference(float Difference, Text _text)
    {
        if (Difference > 0)
        {
            _text.color = _Green;
            _text.text = '+' + Difference.ToString("F2") + 's'; 
        }
        else
        if (Difference < 0)
        {
            _text.color = _Red;
            _text.text = Difference.ToString("F2") + 's';
        }
    }
    void SetIntStatDifference(int Difference, Text _text)
    {
        if (Difference > 0)
        {
            _text.color = _Green;
            _text.text = '+' + Difference.ToString();
        }
        else
        if (Difference < 0)
        {
            _text.color = _Red;
            _text.text = Difference.ToString();
        }
    }
}
