// Stands in for the Unity engine: the player loop. Not an engine API; the host program and the tests drive it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Runs what the engine runs: scene loads, Awake/Start/Update/LateUpdate, coroutines, collisions,
    /// input, end-of-frame destroys. Scripts see it only through the engine API.
    /// </summary>
    public static class Engine
    {
        static readonly List<GameObject> Objects = new List<GameObject>();
        static readonly List<MonoBehaviour> Behaviours = new List<MonoBehaviour>();
        static readonly List<Object> DestroyQueue = new List<Object>();
        static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        internal static readonly Dictionary<string, Object> ResourceTable = new Dictionary<string, Object>();
        static bool Loading;
        static string PendingScene;
        internal static string ActiveScene = "";
        internal static int FrameCount;

        /// <summary>Where Debug output goes.</summary>
        public static TextWriter Log = Console.Out;
        /// <summary>Exceptions thrown by scripts; the engine logs them and goes on, as Unity does.</summary>
        public static readonly List<Exception> Errors = new List<Exception>();
        /// <summary>Names of the clips played, in order; nothing is heard here.</summary>
        public static readonly List<string> PlayedSounds = new List<string>();

        /// <summary>Forgets every object, scene, resource and setting, for a new run or test.</summary>
        public static void Reset()
        {
            Objects.Clear(); Behaviours.Clear(); DestroyQueue.Clear(); Scenes.Clear(); ResourceTable.Clear();
            Errors.Clear(); PlayedSounds.Clear(); Input.Clear(); Physics2D.Clear();
            PendingScene = null; ActiveScene = ""; FrameCount = 0; Loading = false;
            Time.Reset();
            AudioListener.volume = 1;
        }

        public static void AddScene(string name, Action build) { Scenes[name] = build; }
        public static void AddResource(string path, Object asset) { ResourceTable[path] = asset; }

        /// <summary>Builds a scene: every object exists before the first Awake runs.</summary>
        public static void LoadScene(string name)
        {
            foreach (GameObject go in Objects.ToArray()) if (!go.isAsset) Remove(go);
            ActiveScene = name;
            Loading = true;
            try { Scenes[name](); }
            finally { Loading = false; }
            foreach (GameObject go in Objects.ToArray())
                if (!go.isAsset && go.transform.parent == null) Wake(go);
        }
        internal static void RequestScene(string name) { PendingScene = name; }

        /// <summary>Builds a prefab asset: it wakes for nothing, gets no messages and only serves Instantiate.</summary>
        public static T Prefab<T>(Func<T> build) where T : Object
        {
            bool was = Loading;
            Loading = true;
            T built;
            try { built = build(); }
            finally { Loading = was; }
            GameObject go = built as GameObject ?? ((Component)(Object)built).gameObject;
            foreach (GameObject g in Hierarchy(go)) g.isAsset = true;
            return built;
        }

        public static IEnumerable<GameObject> SceneObjects { get { return Objects.Where(o => !o.isAsset && !o.destroyed); } }
        public static IEnumerable<GameObject> Roots { get { return SceneObjects.Where(o => o.transform.parent == null); } }

        internal static IEnumerable<GameObject> Hierarchy(GameObject go)
        {
            yield return go;
            foreach (Transform child in go.transform.children.ToArray())
                foreach (GameObject g in Hierarchy(child.gameObject)) yield return g;
        }

        internal static void Register(GameObject go) { Objects.Add(go); }
        internal static void AddBehaviour(MonoBehaviour mb) { Behaviours.Add(mb); }

        static bool Live(MonoBehaviour mb) { return !mb.destroyed && !mb.gameObject.isAsset && mb.gameObject.activeInHierarchy; }

        /// <summary>Awake for every behaviour under go that is active and has not woken yet.</summary>
        internal static void Wake(GameObject go)
        {
            // Wake sends only Awake, unlike Unity, where OnEnable follows each Awake at once.
            if (Loading || go.isAsset || !go.activeInHierarchy) return;
            foreach (GameObject g in Hierarchy(go).ToArray())
            {
                if (!g.activeInHierarchy) continue;
                foreach (Component c in g.components.ToArray())
                    if (c is MonoBehaviour mb && !mb.awoken && !mb.destroyed)
                    {
                        mb.awoken = true;
                        Send(mb, "Awake");
                    }
            }
        }

        static readonly Dictionary<(Type, string), MethodInfo> MessageCache = new Dictionary<(Type, string), MethodInfo>();
        static MethodInfo FindMessage(Type type, string name)
        {
            if (MessageCache.TryGetValue((type, name), out MethodInfo found)) return found;
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
                if (found != null) break;
            }
            return MessageCache[(type, name)] = found;
        }

        /// <summary>Calls a message on one script, if it has it; an exception is logged, not thrown.</summary>
        public static void Send(MonoBehaviour mb, string message, object arg = null)
        {
            MethodInfo m = FindMessage(mb.GetType(), message);
            if (m == null) return;
            Guard(() => m.Invoke(mb, m.GetParameters().Length == 0 ? null : new[] { arg }));
        }

        /// <summary>Sends a message to every script on an object.</summary>
        public static void SendToObject(GameObject go, string message, object arg = null)
        {
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour mb && !mb.destroyed) Send(mb, message, arg);
        }

        /// <summary>Sends a message to every script in the scene, as the player does for application events.</summary>
        public static void Broadcast(string message, object arg = null)
        {
            foreach (MonoBehaviour mb in Behaviours.ToArray()) if (Live(mb)) Send(mb, message, arg);
        }

        public static void Guard(Action action)
        {
            try { action(); }
            catch (Exception e) { ReportError(e); }
        }

        internal static void ReportError(Exception e)
        {
            Exception inner = e is TargetInvocationException t && t.InnerException != null ? t.InnerException : e;
            Errors.Add(inner);
            Debug.LogException(inner);
        }

        /// <summary>Runs frames of the given unscaled length until the seconds have passed.</summary>
        public static void Run(float seconds, float frame = 1f / 60f)
        {
            for (float t = 0; t < seconds - 1e-6f; t += frame) Frame(frame);
        }

        /// <summary>One frame, in the engine's order.</summary>
        public static void Frame(float unscaledDelta = 1f / 60f)
        {
            FrameCount++;
            Time.Advance(unscaledDelta);
            Input.BeginFrame();
            // Physics steps once per rendered frame here, and Frame sends only Start, Update and
            // LateUpdate. Unity steps physics on a fixed timestep, zero or more times per frame,
            // and calls FixedUpdate before each step.
            Physics2D.Step();
            foreach (MonoBehaviour mb in Behaviours.ToArray())
                if (Live(mb) && mb.enabled && mb.awoken && !mb.started) { mb.started = true; Send(mb, "Start"); }
            foreach (MonoBehaviour mb in Behaviours.ToArray())
                if (Live(mb) && mb.enabled && mb.started) Send(mb, "Update");
            RunCoroutines(false);
            foreach (MonoBehaviour mb in Behaviours.ToArray())
                if (Live(mb) && mb.enabled && mb.started) Send(mb, "LateUpdate");
            RunCoroutines(true);
            foreach (Object o in DestroyQueue.ToArray()) DestroyNow(o);
            DestroyQueue.Clear();
            Behaviours.RemoveAll(b => b.destroyed);
            Objects.RemoveAll(o => o.destroyed);
            if (PendingScene != null)
            {
                string name = PendingScene;
                PendingScene = null;
                LoadScene(name);
            }
        }

        internal static void QueueDestroy(Object o) { if (!DestroyQueue.Contains(o)) DestroyQueue.Add(o); }

        static void DestroyNow(Object o)
        {
            if (o.destroyed) return;
            if (o is GameObject go) Remove(go);
            else if (o is Component c)
            {
                if (c is MonoBehaviour mb) mb.StopAllCoroutines();
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else o.destroyed = true;
        }

        static void Remove(GameObject go)
        {
            foreach (GameObject g in Hierarchy(go).ToArray())
            {
                foreach (Component c in g.components)
                {
                    if (c is MonoBehaviour mb) mb.StopAllCoroutines();
                    c.destroyed = true;
                }
                g.destroyed = true;
            }
            go.transform.parentField?.children.Remove(go.transform);
        }

        // ---------------------------------------------------------------- coroutines

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) return null;
            if (!owner.gameObject.activeInHierarchy || owner.destroyed)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine(owner, routine);
            owner.coroutines.Add(c);
            c.Advance();
            return c;
        }

        internal static void StopCoroutinesUnder(GameObject go)
        {
            foreach (GameObject g in Hierarchy(go))
                foreach (Component c in g.components)
                    if (c is MonoBehaviour mb) mb.StopAllCoroutines();
        }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (MonoBehaviour mb in Behaviours.ToArray())
            {
                if (mb.destroyed || mb.coroutines.Count == 0) continue;
                foreach (Coroutine c in mb.coroutines.ToArray())
                    if (!c.done && c.Ready(endOfFrame)) c.Advance();
            }
        }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly IEnumerator root;
        readonly MonoBehaviour owner;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done;
        object waitingOn;
        float waitLeft;
        int lastFrame = -1;

        internal Coroutine(MonoBehaviour owner, IEnumerator root)
        {
            this.owner = owner;
            this.root = root;
            stack.Push(root);
        }

        internal void Stop()
        {
            done = true;
            owner.coroutines.Remove(this);
        }

        /// <summary>Whether the current wait is over at this point of the frame.</summary>
        internal bool Ready(bool endOfFrame)
        {
            if (lastFrame == Engine.FrameCount) return false;
            switch (waitingOn)
            {
                case WaitForEndOfFrame _: return endOfFrame;
                case WaitForSeconds _:
                    if (endOfFrame) return false;
                    return (waitLeft -= Time.deltaTime) <= 0;
                case WaitForSecondsRealtime _:
                    if (endOfFrame) return false;
                    return (waitLeft -= Time.unscaledDeltaTime) <= 0;
                case Coroutine other: return !endOfFrame && other.done;
                default: return !endOfFrame;
            }
        }

        internal void Advance()
        {
            lastFrame = Engine.FrameCount;
            bool ok = true;
            while (!done && ok)
            {
                IEnumerator top = stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e) { Engine.ReportError(e); Stop(); return; }
                if (done) return;
                if (!moved)
                {
                    stack.Pop();
                    if (stack.Count == 0) { Stop(); return; }
                    continue;
                }
                object current = top.Current;
                if (current is IEnumerator nested) { stack.Push(nested); continue; }
                waitingOn = current;
                if (current is WaitForSeconds w) waitLeft = w.seconds;
                if (current is WaitForSecondsRealtime r) waitLeft = r.waitTime;
                ok = false;
            }
        }
    }

    public class YieldInstruction { }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    /// <summary>
    /// Here this is a plain class that Coroutine.Ready waits on. In Unity it is a
    /// CustomYieldInstruction, which is an IEnumerator driven by keepWaiting.
    /// </summary>
    public class WaitForSecondsRealtime
    {
        public float waitTime { get; set; }
        public WaitForSecondsRealtime(float time) { waitTime = time; }
    }
}
