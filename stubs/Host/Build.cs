// Part of the host that stands in for the engine's player: helpers that set objects up as a scene file would.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    static class Build
    {
        public static GameObject Go(string name, Transform parent, params Type[] components)
        {
            GameObject go = new GameObject(name, components);
            if (parent != null) go.transform.SetParent(parent, false);
            return go;
        }

        public static GameObject Ui(string name, Transform parent, params Type[] components)
        {
            return Go(name, parent, components.Append(typeof(RectTransform)).ToArray());
        }

        /// <summary>The orthographic camera tagged MainCamera, looking at the origin.</summary>
        public static Camera MainCamera()
        {
            GameObject go = Go("Main Camera", null, typeof(Camera));
            go.tag = "MainCamera";
            go.transform.position = new Vector3(0, 0, -10);
            return go.GetComponent<Camera>();
        }

        public static Text Label(string name, Transform parent, string text, float alpha = 1f)
        {
            Text t = Ui(name, parent).AddComponent<Text>();
            t.text = text;
            t.color = new Color(1, 1, 1, alpha);
            return t;
        }

        /// <summary>A button whose onClick calls target's method, as wired in the inspector.</summary>
        public static Button Button(string name, Transform parent, UnityEngine.Object target, string method, string text = null)
        {
            GameObject go = Ui(name, parent, typeof(Image));
            Button b = go.AddComponent<Button>();
            if (target != null) b.onClick.AddPersistentListener(target, method);
            Label("Label", go.transform, text ?? name);
            return b;
        }

        /// <summary>A canvas group fade on go, saved shown or hidden.</summary>
        public static UI_T_Curv_CanvasGroup Fade(GameObject go, bool shown, float time = .5f)
        {
            CanvasGroup cg = go.GetComponent<CanvasGroup>() ?? go.AddComponent<CanvasGroup>();
            UI_T_Curv_CanvasGroup t = go.AddComponent<UI_T_Curv_CanvasGroup>();
            t.CG_Src = cg;
            t.CanvasGroup_Off = 0;
            t.CanvasGroup_On = 1;
            t.Transition_Time = time;
            State(t, shown);
            cg.alpha = shown ? 1 : 0;
            return t;
        }

        /// <summary>A scale pop on go, saved shown or hidden.</summary>
        public static UI_T_Curv_Scale Pop(GameObject go, bool shown, float time = .5f)
        {
            UI_T_Curv_Scale t = go.AddComponent<UI_T_Curv_Scale>();
            t.RT_Src = (RectTransform)go.transform;
            t.Scale_Off = Vector3.zero;
            t.Scale_On = Vector3.one;
            t.Transition_Time = time;
            State(t, shown);
            go.transform.localScale = shown ? Vector3.one : Vector3.zero;
            return t;
        }

        /// <summary>A text fade on a label, saved hidden.</summary>
        public static UI_T_Curv_TxT_Fade TextFade(Text text, float time = .3f)
        {
            UI_T_Curv_TxT_Fade t = text.gameObject.AddComponent<UI_T_Curv_TxT_Fade>();
            t.Img_Txt = text;
            t.TFade_Off = 0;
            t.TFade_On = 1;
            t.Transition_Time = time;
            text.color = new Color(1, 1, 1, 0);
            return t;
        }

        /// <summary>A [SerializeField] private field, as the inspector sets it.</summary>
        public static void SetPrivate(object target, string field, object value)
        {
            target.GetType().GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(target, value);
        }

        public static void State(JToggle t, bool shown)
        {
            t.Progress = shown ? 1 : 0;
            t.Is_Open = shown;
        }
    }
}
