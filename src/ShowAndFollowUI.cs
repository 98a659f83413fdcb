/*
 * Keeps a UI element over a world Transform in each late update while a target is set, and shows
 * or hides it through a JToggle on the same object. A timed Show starts a coroutine that hides the
 * element later. The toggle's On_Hide listener clears the target, so following stops once the
 * element is hidden.
 */
using UnityEngine;
using System.Collections;
public class ShowAndFollowUI : MonoBehaviour
{
    private Vector3 OffPlace = new Vector2(-999, -999);
    public Transform _Target;
    Camera Main;
    RectTransform _T;
    JToggle _Tranistion;
    Canvas _Canvas;
    bool Initialized;
    IEnumerator Timer;
    private void Awake()
    {
        _Canvas = GetComponentInParent<Canvas>();
        _Tranistion = GetComponent<JToggle>();
        _T = GetComponent<RectTransform>();
        Main = Camera.main;
        _Tranistion.On_Hide.AddListener(delegate { _Target = null; });

    }
    IEnumerator Timer_Func(float Wait_Time)
    {
        yield return new WaitForSeconds(Wait_Time);
        Hide();
        Timer = null;
    }
    public void Show(Transform Target)
    {
        // An untimed show is not cut short by the timer of an earlier timed one.
        JCouroutine.StopIfNotNull(ref Timer, this);

        _Target = Target;

        _Tranistion.Show();
    }
    /// <summary>
    /// Restarts the timer on each call, so only the latest timed show decides when the element
    /// hides.
    /// </summary>
    public void Show(Transform Target, float _Time)
    {
        if (Timer != null)
        {
            StopCoroutine(Timer);
        }
        Timer = Timer_Func(_Time);
        StartCoroutine(Timer);
        _Target = Target;

        _Tranistion.Show();
    }
    /// <summary>
    /// Stops any pending timer but keeps its reference; Timer_Func clears it only when it runs to
    /// the end.
    /// </summary>
    public void Hide()
    {
        if (Timer != null)
        {
            StopCoroutine(Timer);
        }
        _Tranistion.Hide();
    }

    private void LateUpdate()
    {

        if (_Target != null)
        {

            Vector3 Pos = Main.WorldToScreenPoint(_Target.position);
            Pos /= _Canvas.scaleFactor;
            // A negative z means the target is behind the camera, so the element is moved
            // off-screen to -999, -999.
            _T.anchoredPosition = Pos.z < 0 ? OffPlace : Pos;
        }
    }
}
