/*
 * Places a score label at a given anchored position and plays its show transition; Initialiaze
 * must run first to cache the RectTransform.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreText : MonoBehaviour
{
    RectTransform _T;
    Canvas _Canvas;
    public JToggle _Tranistion;
    public Text _Score;

    public void Initialiaze(Canvas _Parent)
    {
        _T = GetComponent<RectTransform>();
        _Canvas = _Parent;
    }
    public void ShowText(Vector3 screenPointUnscaled ,string Score)
    {
        _Score.text = Score;
        // The Vector3 converts to a Vector2 here, so its z is dropped.
        _T.anchoredPosition = screenPointUnscaled;
        _Tranistion.Show();
    }
}
