// Stand-in for Unity's UnityEngine.GameObject: components, activation, hierarchy search, scene membership.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        static readonly List<GameObject> sceneObjects = new List<GameObject>();
        internal static IEnumerable<GameObject> SceneObjects() => sceneObjects.ToArray().Where(g => IsAlive(g));

        [NonSerialized] internal readonly List<Component> components = new List<Component>();
        [NonSerialized] internal Transform transformRef;
        [NonSerialized] internal bool isAsset;          // prefab asset: not in any scene, never runs
        [NonSerialized] internal bool fromPrefab;       // built by Prefabs (or cloned from such an object)
        [NonSerialized] internal SceneData sceneData;    // scene of a root object (children use their root's)
        bool active = true;

        /// <summary>
        /// Any int is accepted here; Unity allows only 0 to 31 and reports an error for other
        /// layers.
        /// </summary>
        public int layer { get; set; }
        /// <summary>
        /// Any string is accepted here; Unity throws a UnityException when the tag is not defined
        /// in its tag list.
        /// </summary>
        public string tag { get; set; } = "Untagged";

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, Type.EmptyTypes) { }
        public GameObject(string name, params Type[] components) : this(name, Prefabs.CreatingAssets, components) { }

        internal GameObject(string name, bool asset, params Type[] components)
        {
            this.name = name;
            isAsset = asset;
            fromPrefab = asset;
            bool rect = components.Any(t => typeof(RectTransform).IsAssignableFrom(t));
            transformRef = rect ? new RectTransform() : new Transform();
            Attach(transformRef);
            if (!asset) { sceneData = SceneManager.TargetSceneForNewObjects(); sceneObjects.Add(this); }
            foreach (var t in components) if (!typeof(Transform).IsAssignableFrom(t)) AddComponent(t);
        }

        public GameObject gameObject => this;
        public Transform transform => transformRef;
        public bool activeSelf => active;
        [Obsolete] public bool active_ { get => active; set => SetActive(value); }
        public bool activeInHierarchy => IsAlive(this) && active && (transformRef.parentRef == null || transformRef.parentRef.gameObject.activeInHierarchy);
        internal bool InScene => !isAsset && IsAlive(this);
        internal bool LiveInHierarchy => InScene && activeInHierarchy;

        public Scene scene { get { var r = transformRef.root.gameObject; return new Scene(r.sceneData); } }

        public void SetActive(bool value)
        {
            // On a destroyed object this returns quietly; Unity throws a
            // MissingReferenceException.
            if (!IsAlive(this) || active == value) return;
            active = value;
            Lifecycle.Refresh(this);
        }

        internal void Attach(Component c) { c.gameObjectRef = this; components.Add(c); }
        internal IReadOnlyList<Component> ComponentList() => components;

        // ---- components ----
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type componentType)
        {
            // On a destroyed object this returns null quietly; Unity throws a
            // MissingReferenceException.
            if (!IsAlive(this)) return null;
            if (componentType.IsAbstract || !typeof(Component).IsAssignableFrom(componentType))
            { Debug.LogError($"AddComponent: cannot add {componentType}"); return null; }
            if (typeof(Transform).IsAssignableFrom(componentType))
            {
                if (componentType == typeof(RectTransform) && !(transformRef is RectTransform)) Transform.ConvertToRect(this);
                return transformRef;
            }
            if (componentType.IsDefined(typeof(DisallowMultipleComponent), true) && components.Any(c => componentType.IsInstanceOfType(c) && IsAlive(c)))
                return null;
            foreach (RequireComponent rc in componentType.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (var req in new[] { rc.m_Type0, rc.m_Type1, rc.m_Type2 })
                    if (req != null && GetComponent(req) == null && !req.IsAbstract) AddComponent(req);
            var c = (Component)Activator.CreateInstance(componentType, true);
            Attach(c);
            c.OnAdded();
            Lifecycle.ComponentAdded(c);
            return c;
        }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public Component GetComponent(Type type)
        {
            foreach (var c in components) if (type.IsInstanceOfType(c) && IsAlive(c)) return c;
            // A prefab is an engine asset we do not have: the engine's own components that its code
            // looks up (a CanvasGroup, an Image ...) are taken to be on it.
            if (TakesEngineComponent(type))
                return AddComponent(type);
            return null;
        }
        bool TakesEngineComponent(Type type) => fromPrefab && IsAlive(this) && type.Assembly == typeof(Object).Assembly
            && typeof(Component).IsAssignableFrom(type) && !type.IsAbstract && !typeof(Transform).IsAssignableFrom(type);
        public Component GetComponent(string type) => components.FirstOrDefault(c => IsAlive(c) && c.GetType().Name == type);
        public bool TryGetComponent<T>(out T component) { component = GetComponent<T>(); return component != null && !(component is Object o && !IsAlive(o)); }
        public T[] GetComponents<T>() => components.Where(c => c is T && IsAlive(c)).Cast<T>().ToArray();
        public void GetComponents<T>(List<T> results) { results.Clear(); results.AddRange(GetComponents<T>()); }
        public Component[] GetComponents(Type type) => components.Where(c => type.IsInstanceOfType(c) && IsAlive(c)).ToArray();

        internal IEnumerable<GameObject> SelfAndDescendants()
        {
            yield return this;
            foreach (var ch in transformRef.children.ToArray())
                foreach (var g in ch.gameObject.SelfAndDescendants()) yield return g;
        }

        public T GetComponentInChildren<T>() => GetComponentInChildren<T>(false);
        public T GetComponentInChildren<T>(bool includeInactive) => (T)(object)GetComponentInChildren(typeof(T), includeInactive);
        public Component GetComponentInChildren(Type type) => GetComponentInChildren(type, false);
        public Component GetComponentInChildren(Type type, bool includeInactive)
        {
            var found = ChildrenComponents(type, includeInactive).FirstOrDefault();
            // As GetComponent: an engine control that a prefab's code finds among the children (a
            // tip's close button, its text) is taken to be there, on a child of its own.
            if (found == null && TakesEngineComponent(type))
            {
                var child = new GameObject(type.Name, isAsset, typeof(RectTransform)) { fromPrefab = true };
                child.transform.SetParent(transformRef, false);
                found = child.AddComponent(type);
            }
            return found;
        }
        public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);
        public T[] GetComponentsInChildren<T>(bool includeInactive) => ChildrenComponents(typeof(T), includeInactive).Cast<T>().ToArray();
        public void GetComponentsInChildren<T>(bool includeInactive, List<T> result) { result.Clear(); result.AddRange(GetComponentsInChildren<T>(includeInactive)); }
        public void GetComponentsInChildren<T>(List<T> result) => GetComponentsInChildren(false, result);
        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false) => ChildrenComponents(type, includeInactive).ToArray();

        IEnumerable<Component> ChildrenComponents(Type type, bool includeInactive)
        {
            foreach (var g in SelfAndDescendantsFiltered(includeInactive))
                foreach (var c in g.components.ToArray())
                    if (type.IsInstanceOfType(c) && IsAlive(c)) yield return c;
        }
        // As Unity's: the object asked is always searched, its children only while active in the hierarchy.
        IEnumerable<GameObject> SelfAndDescendantsFiltered(bool includeInactive, bool self = true)
        {
            if (!self && !includeInactive && !activeInHierarchy) yield break;
            yield return this;
            foreach (var ch in transformRef.children.ToArray())
                foreach (var g in ch.gameObject.SelfAndDescendantsFiltered(includeInactive, false)) yield return g;
        }

        public T GetComponentInParent<T>() => GetComponentInParent<T>(false);
        public T GetComponentInParent<T>(bool includeInactive) => (T)(object)GetComponentInParent(typeof(T), includeInactive);
        public Component GetComponentInParent(Type type) => GetComponentInParent(type, false);
        public Component GetComponentInParent(Type type, bool includeInactive) => ParentComponents(type, includeInactive).FirstOrDefault();
        IEnumerable<Component> ParentComponents(Type type, bool includeInactive)
        {
            for (var t = transformRef; t != null; t = t.parentRef)
            {
                var g = t.gameObject;
                if (!includeInactive && !isAsset && !g.activeInHierarchy) continue;
                foreach (var c in g.components.ToArray())
                    if (type.IsInstanceOfType(c) && IsAlive(c)) yield return c;
            }
        }

        // ---- tags, messages ----
        public bool CompareTag(string t) => tag == t;
        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            // options is ignored, so nothing is reported when no component has the method; under
            // RequireReceiver, Unity logs an error.
            foreach (var c in components.ToArray().OfType<MonoBehaviour>()) Messages.Call(c, methodName, value);
        }

        // ---- static find ----
        /// <summary>Finds an active object by name, or by path "a/b/c" (a leading '/' anchors at a root).</summary>
        public static GameObject Find(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            if (name.Contains('/'))
            {
                bool anchored = name.StartsWith("/");
                var parts = name.Trim('/').Split('/');
                foreach (var g in SceneObjects())
                {
                    if (!g.activeInHierarchy || g.name != parts[^1]) continue;
                    var t = g.transformRef; int i = parts.Length - 1;
                    while (i > 0 && t.parentRef != null && t.parentRef.name == parts[i - 1]) { t = t.parentRef; i--; }
                    if (i == 0 && (!anchored || t.parentRef == null)) return g;
                }
                return null;
            }
            return SceneObjects().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }

        // ---- internals ----
        internal void MoveToScene(SceneData s) { if (transformRef.parentRef == null && !isAsset) sceneData = s; }

        internal void BecomeSceneObject(SceneData s)
        {
            foreach (var g in SelfAndDescendants())
            {
                if (!g.isAsset) continue;
                g.isAsset = false;
                sceneObjects.Add(g);
            }
            if (transformRef.parentRef == null) sceneData = s;
        }

        internal void DestroyNow()
        {
            if (!IsAlive(this)) return;
            bool wasLive = LiveInHierarchy;
            // OnDisable for the whole subtree first (Unity deactivates before destroying)
            if (wasLive) Lifecycle.DisableTree(this);
            foreach (var g in SelfAndDescendants().Reverse().ToArray())
            {
                foreach (var c in g.components.ToArray()) c.DestroyNow(fromGameObject: true);
                g.destroyed = true;
                sceneObjects.Remove(g);
            }
            transformRef.DetachFromParent();
        }
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
}
