// Stand-in for Unity's UnityEngine.MonoBehaviour: coroutines and Invoke; messages are sent by the player loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool awoken, enabledState, started;
        [NonSerialized] internal readonly List<Coroutine> coroutines = new List<Coroutine>();

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (!gameObjectRef.LiveInHierarchy)
            {
                Debug.LogError($"Coroutine couldn't be started because the the game object '{name}' is inactive!");
                return null;
            }
            var co = new Coroutine(this, routine);
            coroutines.Add(co);
            co.Resume();   // runs at once up to the first yield, as Unity does
            return co;
        }
        public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null);
        public Coroutine StartCoroutine(string methodName, object value)
        {
            var mi = Messages.Find(GetType(), methodName);
            if (mi == null) { Debug.LogError($"Coroutine '{methodName}' couldn't be started!"); return null; }
            var r = mi.Invoke(this, mi.GetParameters().Length == 1 ? new[] { value } : null) as IEnumerator;
            return r == null ? null : StartCoroutine(r);
        }
        public void StopCoroutine(Coroutine routine) { if (routine != null && routine.owner == this) routine.Stop(); }
        public void StopCoroutine(IEnumerator routine)
        {
            foreach (var c in coroutines.ToArray()) if (c.root == routine) c.Stop();
        }
        public void StopCoroutine(string methodName)
        {
            foreach (var c in coroutines.ToArray()) if (c.methodName == methodName) c.Stop();
        }
        public void StopAllCoroutines() { foreach (var c in coroutines.ToArray()) c.Stop(); }

        // ---- Invoke ----
        public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, -1f);
        /// <summary>
        /// repeatRate is not checked here, whereas Unity's InvokeRepeating throws a UnityException
        /// for a rate of 0.00001 or less.
        /// </summary>
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            var mi = Messages.Find(GetType(), methodName);
            if (mi == null) { Debug.LogError($"Trying to Invoke method: {GetType().Name}.{methodName} couldn't be called."); return; }
            Engine.ScheduleInvoke(this, methodName, mi, time, repeatRate);
        }
        public void CancelInvoke() => Engine.CancelInvokes(this, null);
        public void CancelInvoke(string methodName) => Engine.CancelInvokes(this, methodName);
        public bool IsInvoking() => Engine.IsInvoking(this, null);
        public bool IsInvoking(string methodName) => Engine.IsInvoking(this, methodName);

        public static void print(object message) => Debug.Log(message);
    }

    /// <summary>Finds and calls Unity message methods (Awake, Start, Update ...) by name, as the engine does.</summary>
    internal static class Messages
    {
        static readonly Dictionary<(Type, string), MethodInfo> cache = new Dictionary<(Type, string), MethodInfo>();
        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        public static MethodInfo Find(Type t, string name)
        {
            lock (cache)
            {
                if (cache.TryGetValue((t, name), out var mi)) return mi;
                for (var k = t; k != null && k != typeof(MonoBehaviour) && k != typeof(ScriptableObject) && k != typeof(Object) && k != typeof(object); k = k.BaseType)
                {
                    foreach (var m in k.GetMethods(Flags))
                        if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length <= 1 && (mi == null || m.GetParameters().Length == 0)) mi = m;
                    if (mi != null) break;
                }
                cache[(t, name)] = mi;
                return mi;
            }
        }

        public static bool Has(Object c, string name) => Find(c.GetType(), name) != null;

        /// <summary>Calls the message; exceptions are logged and swallowed as in Unity. Returns the method's result.</summary>
        public static object CallOn(Object c, string name, object arg = null) => Call(c, name, arg);
        public static object Call(Object c, string name, object arg = null)
        {
            var mi = Find(c.GetType(), name);
            if (mi == null) return null;
            try
            {
                var ps = mi.GetParameters();
                return mi.Invoke(c, ps.Length == 1 ? new[] { arg ?? (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null) } : null);
            }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e, c); }
            catch (Exception e) { Debug.LogException(e, c); }
            return null;
        }
    }
}
