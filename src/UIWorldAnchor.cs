/*
 * Places this UI element at Anchor's screen position, converted to canvas units, once in Awake and
 * again on each UpdatePosition call. Points behind the camera go off-screen to -999, -999.
 */
using UnityEngine;

public class UIWorldAnchor : MonoBehaviour
{
    Vector3 OffPlace = new Vector2(-999, -999);
    public Transform Anchor;
    public Camera Main;
    RectTransform _T;
    Canvas _Canvas;
    private void Awake()
    {
        _Canvas = GetComponentInParent<Canvas>();
        _T = GetComponent<RectTransform>();
        UpdatePosition();
    }
    public void UpdatePosition()
    {
        Vector3 Pos = Main.WorldToScreenPoint(Anchor.position);
        Pos /= _Canvas.scaleFactor;
        _T.anchoredPosition = Pos.z < 0 ? OffPlace : Pos;
    }

}
