// Stands in for the Unity engine: UnityEvent and the drag event interfaces of the event system.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    /// <summary>
    /// Listeners are kept as target and method, like a scene's persistent calls, so a clone can point
    /// the ones whose target lies inside the cloned hierarchy at the copy.
    /// </summary>
    public abstract class UnityEventBase
    {
        class Call
        {
            public object Target;
            public MethodInfo Method;
            public object[] Args;
        }
        List<Call> Calls = new List<Call>();

        protected void Add(Delegate listener) { Calls.Add(new Call { Target = listener.Target, Method = listener.Method }); }

        /// <summary>A scene's wiring: calls the named method or property setter on target with fixed arguments.</summary>
        public void AddPersistentListener(Object target, string method, params object[] args)
        {
            Type[] types = Array.ConvertAll(args, a => a.GetType());
            MethodInfo m = target.GetType().GetMethod(method, types) ?? target.GetType().GetMethod("set_" + method, types);
            if (m == null) throw new ArgumentException("No method " + method + " on " + target.GetType().Name);
            Calls.Add(new Call { Target = target, Method = m, Args = args });
        }

        protected void InvokeAll(object[] eventArgs)
        {
            foreach (Call c in Calls.ToArray())
            {
                if (c.Target is Object o && o == null) continue;
                c.Method.Invoke(c.Target, c.Args ?? eventArgs);
            }
        }

        internal UnityEventBase CloneWith(Dictionary<Object, Object> map)
        {
            UnityEventBase copy = (UnityEventBase)MemberwiseClone();
            copy.Calls = new List<Call>();
            foreach (Call c in Calls)
            {
                object target = c.Target is Object o && map.TryGetValue(o, out Object mapped) ? mapped : c.Target;
                copy.Calls.Add(new Call { Target = target, Method = c.Method, Args = c.Args });
            }
            return copy;
        }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) { Add(call); }
        public void Invoke() { InvokeAll(new object[0]); }
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) { Add(call); }
        public void Invoke(T0 arg0) { InvokeAll(new object[] { arg0 }); }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour { }

    public class PointerEventData
    {
        public PointerEventData(EventSystem eventSystem) { }
        public Vector2 position { get; set; }
        public Vector2 delta { get; set; }
    }

    public interface IEventSystemHandler { }
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }
}
