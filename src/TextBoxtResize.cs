/*
 * Sets this RectTransform's height to the first child Text's preferred height plus bottomPadding,
 * once at Start and again whenever ResizeTextScroll is called.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;

public class TextBoxtResize : MonoBehaviour
{
    public float bottomPadding = 100;
    // Start is called before the first frame update
    void Start()
    {
        ResizeTextScroll();

    }
    public virtual void ResizeTextScroll()
    {
        Text _Text = GetComponentInChildren<Text>();

        transform.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, _Text.preferredHeight + bottomPadding);


    }

}
