// Stand-in for Unity's UnityEngine.Component and UnityEngine.Behaviour.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        [NonSerialized] internal GameObject gameObjectRef;

        public GameObject gameObject => gameObjectRef;
        public Transform transform => gameObjectRef?.transformRef;
        public override string name { get => gameObjectRef?.name ?? base.name; set { if (gameObjectRef != null) gameObjectRef.name = value; else base.name = value; } }
        public string tag { get => gameObjectRef.tag; set => gameObjectRef.tag = value; }

        internal virtual void OnAdded() { }

        public T GetComponent<T>() => gameObjectRef.GetComponent<T>();
        public Component GetComponent(Type type) => gameObjectRef.GetComponent(type);
        public Component GetComponent(string type) => gameObjectRef.GetComponent(type);
        public bool TryGetComponent<T>(out T component) => gameObjectRef.TryGetComponent(out component);
        public T[] GetComponents<T>() => gameObjectRef.GetComponents<T>();
        public void GetComponents<T>(List<T> results) => gameObjectRef.GetComponents(results);
        public Component[] GetComponents(Type type) => gameObjectRef.GetComponents(type);
        public T GetComponentInChildren<T>() => gameObjectRef.GetComponentInChildren<T>();
        public T GetComponentInChildren<T>(bool includeInactive) => gameObjectRef.GetComponentInChildren<T>(includeInactive);
        public Component GetComponentInChildren(Type t, bool includeInactive = false) => gameObjectRef.GetComponentInChildren(t, includeInactive);
        public T[] GetComponentsInChildren<T>() => gameObjectRef.GetComponentsInChildren<T>();
        public T[] GetComponentsInChildren<T>(bool includeInactive) => gameObjectRef.GetComponentsInChildren<T>(includeInactive);
        public void GetComponentsInChildren<T>(bool includeInactive, List<T> result) => gameObjectRef.GetComponentsInChildren(includeInactive, result);
        public void GetComponentsInChildren<T>(List<T> result) => gameObjectRef.GetComponentsInChildren(result);
        public Component[] GetComponentsInChildren(Type t, bool includeInactive = false) => gameObjectRef.GetComponentsInChildren(t, includeInactive);
        public T GetComponentInParent<T>() => gameObjectRef.GetComponentInParent<T>();
        public T GetComponentInParent<T>(bool includeInactive) => gameObjectRef.GetComponentInParent<T>(includeInactive);
        public Component GetComponentInParent(Type t) => gameObjectRef.GetComponentInParent(t);
        /// <summary>
        /// Any string compares by plain equality here, as no tag list exists; Unity reports a tag
        /// that is not defined.
        /// </summary>
        public bool CompareTag(string t) => gameObjectRef.CompareTag(t);
        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) => gameObjectRef.SendMessage(methodName, value, options);

        internal void DestroyNow(bool fromGameObject = false)
        {
            if (!IsAlive(this)) return;
            // Destroying a Transform by itself is ignored silently here; Unity refuses it too but
            // logs an error.
            if (!fromGameObject && this is Transform) return;
            if (!fromGameObject && this is Behaviour b0 && gameObjectRef.LiveInHierarchy) Lifecycle.Disable(b0);
            Lifecycle.Destroyed(this);
            destroyed = true;
            if (!fromGameObject) gameObjectRef.components.Remove(this);
        }
    }

    public class Behaviour : Component
    {
        bool enabledFlag = true;
        public bool enabled
        {
            get => enabledFlag;
            set { if (enabledFlag == value) return; enabledFlag = value; if (gameObjectRef != null) Lifecycle.Refresh(this); }
        }
        internal void SetEnabledSilently(bool v) => enabledFlag = v;
        public bool isActiveAndEnabled => IsAlive(this) && enabledFlag && gameObjectRef != null && gameObjectRef.LiveInHierarchy;
    }
}
