// Part of the host that stands in for the engine's player: starts a scene, takes commands, prints what a
// player would see.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Host
{
    public class Options
    {
        public string SaveDir;
        public int? Seed;
        public int Width = 1080, Height = 1920;
        public string RemoteFile;
        public string Scene = "Main";

        public static Options Parse(string[] args)
        {
            Options o = new Options();
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                string v = args[i + 1];
                switch (args[i])
                {
                    case "--save": o.SaveDir = v; break;
                    case "--seed": o.Seed = int.Parse(v); break;
                    case "--remote": o.RemoteFile = v; break;
                    case "--scene": o.Scene = v; break;
                    case "--screen":
                        string[] wh = v.Split('x');
                        o.Width = int.Parse(wh[0]);
                        o.Height = int.Parse(wh[1]);
                        break;
                    default: throw new ArgumentException("Unknown option " + args[i]);
                }
            }
            return o;
        }
    }

    public class Session
    {
        /// <summary>
        /// Each frame this session steps is given this fixed sixtieth of a second, unlike a Unity
        /// player, whose frame time varies.
        /// </summary>
        public const float FrameTime = 1f / 60f;
        readonly TextWriter Out;
        int SoundsShown;
        public bool Quit { get; private set; }

        public Session(Options options, TextWriter output)
        {
            Out = output;
            Engine.Reset();
            Engine.Log = output;
            // Unity's Screen.width and Screen.height are read-only and come from the device. This
            // host writes them from the options: 1080 by 1920 unless --screen gives others.
            Screen.width = options.Width;
            Screen.height = options.Height;
            if (options.SaveDir != null) Application.DataPath = options.SaveDir;
            if (options.RemoteFile != null) RemoteSettings.FilePath = options.RemoteFile;
            if (options.Seed.HasValue) UnityEngine.Random.InitState(options.Seed.Value);
            Assets.Register();
            Engine.AddScene("Main", MainScene.Build);
            Engine.AddScene("Sandbox", SandboxScene.Build);
            Engine.LoadScene(options.Scene);
        }

        /// <summary>The active object of that name in the scene, or null.</summary>
        public static GameObject Find(string name)
        {
            return Engine.SceneObjects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }

        /// <summary>Seen: active, and not under a faded-out group or a zero scale.</summary>
        public static bool Visible(GameObject go)
        {
            if (!go.activeInHierarchy) return false;
            for (Transform t = go.transform; t != null; t = t.parent)
            {
                CanvasGroup cg = t.GetComponent<CanvasGroup>();
                if (cg != null && cg.alpha <= 0.001f) return false;
                if (Math.Abs(t.localScale.x) < 0.001f || Math.Abs(t.localScale.y) < 0.001f) return false;
            }
            return true;
        }

        public void Execute(string line)
        {
            string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (w.Length == 0 || w[0].StartsWith("#")) return;
            switch (w[0])
            {
                case "tap": Input.QueueTap(Float(w[1])); Engine.Frame(FrameTime); break;
                case "key": Input.QueueKey(Enum.Parse<KeyCode>(w[1])); Engine.Frame(FrameTime); break;
                case "click": Click(w[1]); break;
                case "drag": Drag(w[1], Float(w[2]), Float(w[3])); break;
                case "wait": Engine.Run(Float(w[1]), FrameTime); break;
                // Only OnApplicationPause(false) is broadcast, whereas a Unity player first sends
                // true when the app pauses.
                case "resume": Engine.Broadcast("OnApplicationPause", false); Engine.Frame(FrameTime); break;
                case "ad": Advertisement.NextResult = w[1] == "none" ? (ShowResult?)null : Enum.Parse<ShowResult>(w[1], true); break;
                case "show": Show(w.Length > 1 ? w[1] : null); break;
                case "save": Out.WriteLine(File.ReadAllText(Path.Combine(Application.persistentDataPath, Data_Controller.FileName))); break;
                case "quit": Engine.Broadcast("OnApplicationQuit"); Quit = true; break;
                default: Out.WriteLine("Unknown command: " + w[0]); break;
            }
        }

        static float Float(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

        /// <summary>Only a seen, interactable button answers.</summary>
        public bool Click(string name)
        {
            // No raycast or EventSystem is used; a seen, enabled and interactable button has its
            // onClick invoked directly. A button under a CanvasGroup at zero alpha counts as
            // unseen here, though in Unity alpha alone does not stop clicks.
            Button b = Engine.SceneObjects.Where(o => o.name == name && Visible(o)).Select(o => o.GetComponent<Button>()).FirstOrDefault(x => x != null);
            bool answered = b != null && b.enabled && b.interactable;
            if (answered) Engine.Guard(b.onClick.Invoke);
            else Out.WriteLine("No button " + name + " answers");
            Engine.Frame(FrameTime);
            return answered;
        }

        /// <summary>A drag of (dx, dy) pixels over the named object, in one move.</summary>
        void Drag(string name, float dx, float dy)
        {
            GameObject go = Find(name);
            if (go == null) { Out.WriteLine("No object " + name); return; }
            Vector2 start = new Vector2(Screen.width / 2f, Screen.height / 2f);
            // Only the named object's own handlers get the calls, with no raycast and no drag
            // threshold, and the pointer starts at the screen centre, unlike Unity's EventSystem.
            PointerEventData data = new PointerEventData(null) { position = start };
            foreach (IBeginDragHandler h in go.GetComponents<IBeginDragHandler>()) Engine.Guard(() => h.OnBeginDrag(data));
            data.delta = new Vector2(dx, dy);
            data.position = start + data.delta;
            foreach (IDragHandler h in go.GetComponents<IDragHandler>()) Engine.Guard(() => h.OnDrag(data));
            data.delta = Vector2.zero;
            foreach (IEndDragHandler h in go.GetComponents<IEndDragHandler>()) Engine.Guard(() => h.OnEndDrag(data));
            Engine.Frame(FrameTime);
        }

        /// <summary>Falling tiles as (lane, height of centre).</summary>
        public static List<(int lane, float y)> Tiles()
        {
            Camera cam = Camera.main;
            float lane = cam.orthographicSize * 2 * Screen.width / Screen.height / 4;
            return Engine.SceneObjects.Select(o => o.GetComponent<Tile>()).Where(t => t != null && t.enabled && t.gameObject.activeInHierarchy)
                .Select(t => ((int)Math.Round(t.transform.position.x / lane + 1.5f), t.transform.position.y)).OrderBy(t => t.y).ToList();
        }

        void Show(string name)
        {
            StringBuilder s = new StringBuilder();
            s.AppendFormat(CultureInfo.InvariantCulture, "time scale {0:F2} | lane {1} | volume {2:F0} | tiles:", Time.timeScale, Player.Position_ID, AudioListener.volume);
            foreach (var t in Tiles()) s.AppendFormat(CultureInfo.InvariantCulture, " {0}@{1:F1}", t.lane, t.y);
            s.AppendLine();
            Material bg = (Material)Resources.Load("Materials/MAT_Test_BACKGROUND");
            s.AppendLine("background " + bg.GetColor("_Color") + " " + bg.GetColor("_Color2"));
            s.AppendLine("sounds: " + string.Join(" ", Engine.PlayedSounds.Skip(SoundsShown)));
            SoundsShown = Engine.PlayedSounds.Count;
            IEnumerable<GameObject> roots = name == null ? Engine.Roots : Engine.SceneObjects.Where(o => o.name == name);
            foreach (GameObject root in roots) Describe(root, 0, s);
            Out.Write(s.ToString());
        }

        static void Describe(GameObject go, int depth, StringBuilder s)
        {
            if (!Visible(go) || go.GetComponent<Tile>() != null) return;
            s.Append(new string(' ', depth * 2)).Append(go.name);
            foreach (Component c in go.GetComponents<Component>())
            {
                switch (c)
                {
                    case Text t: s.Append(" \"").Append(t.text).Append('"'); break;
                    case Button b: s.Append(b.interactable ? " (button)" : " (button, not interactable)"); break;
                    case JamAnimationBase.JAnimation_Base a: s.AppendFormat(CultureInfo.InvariantCulture, " [{0} {1:F2}]", a.GetType().Name, a.Progress); break;
                    case Player p: s.Append(" at ").Append(p.transform.position); break;
                    case Image i when i.sprite != null: s.Append(" sprite ").Append(i.sprite.name); break;
                    case SpriteRenderer r when r.sprite != null: s.Append(" sprite ").Append(r.sprite.name); break;
                }
            }
            s.AppendLine();
            foreach (Transform child in go.transform) Describe(child.gameObject, depth + 1, s);
        }
    }
}
