// Stand-in for Unity's engine internals that send Awake/OnEnable/OnDisable/OnDestroy as objects activate, enable and die.
using System;
using System.Linq;

namespace UnityEngine
{
    internal static class Lifecycle
    {
        /// <summary>Brings every MonoBehaviour under go in line with its activeInHierarchy/enabled state.</summary>
        public static void Refresh(GameObject go)
        {
            if (go.isAsset) return;
            foreach (var g in go.SelfAndDescendants().ToArray())
                foreach (var c in g.components.ToArray())
                    if (c is MonoBehaviour mb) Reconcile(mb);
        }

        public static void Refresh(Behaviour b) { if (b is MonoBehaviour mb) Reconcile(mb); }

        public static void ComponentAdded(Component c) { if (c is MonoBehaviour mb) Reconcile(mb); }

        static void Reconcile(MonoBehaviour b)
        {
            if (!Object.IsAlive(b) || b.gameObjectRef == null || b.gameObjectRef.isAsset) return;
            bool live = b.gameObjectRef.LiveInHierarchy;
            if (live && !b.awoken)
            {
                b.awoken = true;
                Engine.Register(b);
                Messages.Call(b, "Awake");
                if (!Object.IsAlive(b)) return;
                live = b.gameObjectRef.LiveInHierarchy;
            }
            bool shouldBeEnabled = live && b.enabled;
            if (shouldBeEnabled && !b.enabledState)
            {
                b.enabledState = true;
                Messages.Call(b, "OnEnable");
            }
            else if (!shouldBeEnabled && b.enabledState)
            {
                b.enabledState = false;
                Messages.Call(b, "OnDisable");
            }
            if (!b.gameObjectRef.LiveInHierarchy) b.StopAllCoroutines();
        }

        public static void Disable(Behaviour b)
        {
            if (b is MonoBehaviour mb && mb.enabledState) { mb.enabledState = false; Messages.Call(mb, "OnDisable"); }
        }

        public static void DisableTree(GameObject go)
        {
            foreach (var g in go.SelfAndDescendants().ToArray())
                foreach (var c in g.components.ToArray())
                    if (c is MonoBehaviour mb) { Disable(mb); mb.StopAllCoroutines(); }
        }

        public static void Destroyed(Component c)
        {
            if (c is MonoBehaviour mb)
            {
                mb.StopAllCoroutines();
                Engine.CancelInvokes(mb, null);
                if (mb.awoken) Messages.Call(mb, "OnDestroy");
                Engine.Unregister(mb);
            }
            c.OnObjectDestroyed();
        }
    }
}
