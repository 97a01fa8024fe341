// Stand-in for Unity's UnityEngine.Events: UnityEvent, UnityEvent<T...>, UnityAction. Only runtime listeners (no inspector ones).
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    [Serializable]
    public abstract class UnityEventBase
    {
        [NonSerialized] protected readonly List<Delegate> listeners = new List<Delegate>();
        internal UnityEventBase CloneEmpty() => (UnityEventBase)Activator.CreateInstance(GetType(), true);
        public void RemoveAllListeners() => listeners.Clear();
        protected void Add(Delegate d) { if (d != null) listeners.Add(d); }
        /// <summary>
        /// Removes only the last listener equal to the delegate, whereas Unity's RemoveListener
        /// removes every matching listener, so one delegate added twice stays registered once here.
        /// </summary>
        protected void Remove(Delegate d) { int i = listeners.LastIndexOf(d); if (i >= 0) listeners.RemoveAt(i); }
        /// <summary>Calls the listeners in order; as in Unity an exception stops the call and goes to the caller.</summary>
        protected void InvokeAll(Action<Delegate> call)
        {
            foreach (var d in listeners.ToArray()) call(d);
        }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) => Add(call);
        public void RemoveListener(UnityAction call) => Remove(call);
        public void Invoke() => InvokeAll(d => ((UnityAction)d)());
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) => Add(call);
        public void RemoveListener(UnityAction<T0> call) => Remove(call);
        public void Invoke(T0 a) => InvokeAll(d => ((UnityAction<T0>)d)(a));
    }
}
