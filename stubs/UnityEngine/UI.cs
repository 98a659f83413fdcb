// Stands in for the Unity engine's UI package: images, texts and buttons keep their values; nothing is drawn.
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
        public Material material;
    }

    public class Image : Graphic
    {
        public enum Type { Simple, Sliced, Tiled, Filled }
        public Sprite sprite;
        public Type type;
        public float fillAmount = 1f;
    }

    public class Text : Graphic
    {
        public string text = "";
        public int fontSize = 14;
        /// <summary>One line of fontSize per line of text; no wrapping is measured here.</summary>
        public float preferredHeight { get { return (text.Split('\n').Length) * fontSize * 1.15f; } }
    }

    public class Button : MonoBehaviour
    {
        [Serializable] public class ButtonClickedEvent : UnityEvent { }
        public bool interactable = true;
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }
}

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    /// <summary>
    /// Stands in for the ad service: no ad is ready until the host says which result the next ad gives.
    /// </summary>
    public static class Advertisement
    {
        /// <summary>Null means no ad is loaded.</summary>
        public static ShowResult? NextResult;

        public static bool IsReady(string placementId) { return NextResult.HasValue; }

        public static void Show(string placementId, ShowOptions showOptions)
        {
            ShowResult result = NextResult ?? ShowResult.Failed;
            showOptions?.resultCallback?.Invoke(result);
        }
    }
}
