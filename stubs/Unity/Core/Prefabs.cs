// Stand-in for Unity's prefab assets: loading a prefab by key gives a GameObject with the component of that name whose
// serialized fields (public or [SerializeField], of Component or GameObject types) are filled with fresh child objects,
// as Unity's deserializer would give them. The prefab is an asset (in no scene, runs nothing) until instantiated.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    public static class Prefabs
    {
        static readonly Dictionary<string, Type> typeRegistry = new Dictionary<string, Type>();
        static readonly Dictionary<string, Action<GameObject>> builders = new Dictionary<string, Action<GameObject>>();
        static readonly Dictionary<string, List<string>> labels = new Dictionary<string, List<string>>();
        static readonly Dictionary<string, GameObject> cache = new Dictionary<string, GameObject>();
        static Dictionary<string, Type> staticNameIndex;
        [ThreadStatic] static int assetMode;

        /// <summary>How many child objects an array or List of Component/GameObject gets (default 3).</summary>
        public static int ArrayLength { get; set; } = 3;
        /// <summary>How deep serialized fields of child MonoBehaviours are filled in turn (default 3).</summary>
        public static int FillDepth { get; set; } = 3;

        /// <summary>key → the component type its prefab carries (checked first).</summary>
        public static void Register(string key, Type componentType) { typeRegistry[key] = componentType; cache.Remove(key); }
        public static void Register<T>(string key) where T : Component => Register(key, typeof(T));
        /// <summary>key → a custom prefab: build receives the (asset) root object named key and adds what it wants; objects created inside are assets too.</summary>
        public static void Register(string key, Action<GameObject> build) { builders[key] = build; cache.Remove(key); }

        static readonly Dictionary<Type, Action<Component>> componentBuilders = new Dictionary<Type, Action<Component>>();
        /// <summary>Structure a component of type T has in every prefab it sits in (children found by path/GetChild,
        /// inspector values); runs after its serialized fields are filled.</summary>
        public static void RegisterComponent<T>(Action<T> build) where T : Component { componentBuilders[typeof(T)] = c => build((T)c); cache.Clear(); }
        // Objects the builder creates on a prefab asset are assets too (not scene objects under it).
        static void BuildComponent(Component c)
        {
            if (c == null || !componentBuilders.TryGetValue(c.GetType(), out var b)) return;
            var asset = c.gameObject.isAsset;
            if (asset) assetMode++;
            try { b(c); } finally { if (asset) assetMode--; }
        }
        public static IReadOnlyList<string> KeysWithLabel(string label) => labels.TryGetValue(label, out var l) ? l : (IReadOnlyList<string>)Array.Empty<string>();
        public static bool IsLabel(string key) => labels.ContainsKey(key);

        internal static bool CreatingAssets => assetMode > 0;

        static string BareName(string key)
        {
            var k = key.Replace('\\', '/');
            k = k.Substring(k.LastIndexOf('/') + 1);
            int dot = k.LastIndexOf('.');
            return dot > 0 ? k.Substring(0, dot) : k;
        }

        /// <summary>
        /// The component type for a key: (a) the Register'ed type; (b) a MonoBehaviour class named as the key; (c) a MonoBehaviour
        /// class with a static string field, property or const Name/PanelName equal to the key; (d) for "Panel_Xyz", a class XyzPanel.
        /// Keys may carry a folder and an extension ("UI/Panel_Login.prefab"). Null when nothing matches.
        /// </summary>
        public static Type ResolveType(string key)
        {
            if (key == null) return null;
            if (typeRegistry.TryGetValue(key, out var t)) return t;
            var bare = BareName(key);
            if (typeRegistry.TryGetValue(bare, out t)) return t;
            t = TypeIndex.FindByName(bare, typeof(MonoBehaviour));
            if (t != null) return t;
            staticNameIndex ??= BuildStaticNameIndex();
            if (staticNameIndex.TryGetValue(bare, out t)) return t;
            if (bare.StartsWith("Panel_")) return TypeIndex.FindByName(bare.Substring(6) + "Panel", typeof(MonoBehaviour));
            return null;
        }

        static Dictionary<string, Type> BuildStaticNameIndex()
        {
            var d = new Dictionary<string, Type>();
            const BindingFlags sf = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            foreach (var t in TypeIndex.AllTypes())
            {
                if (t.IsAbstract || t.IsGenericTypeDefinition || !typeof(MonoBehaviour).IsAssignableFrom(t)) continue;
                foreach (var n in new[] { "Name", "PanelName" })
                {
                    string v = null;
                    try
                    {
                        var f = t.GetField(n, sf);
                        if (f != null && f.FieldType == typeof(string)) v = f.IsLiteral ? (string)f.GetRawConstantValue() : (string)f.GetValue(null);
                        var p = f == null ? t.GetProperty(n, sf) : null;
                        if (p != null && p.PropertyType == typeof(string) && p.GetMethod != null) v = (string)p.GetValue(null);
                    }
                    catch { }
                    if (!string.IsNullOrEmpty(v) && !d.ContainsKey(v)) d[v] = t;
                }
            }
            return d;
        }

        /// <summary>The prefab asset for a key (the same object on every call), or null when the key is unknown.</summary>
        public static GameObject Load(string key)
        {
            if (key == null) return null;
            if (cache.TryGetValue(key, out var go) && Object.IsAlive(go)) return go;
            if (builders.TryGetValue(key, out var build) || builders.TryGetValue(BareName(key), out build))
            {
                go = CreateAsset(BareName(key), null);
                assetMode++;
                try { build(go); } finally { assetMode--; }
            }
            else
            {
                var t = ResolveType(key);
                if (t == null) return null;
                go = CreateAsset(BareName(key), t);
            }
            return cache[key] = go;
        }

        /// <summary>Builds a prefab asset named name carrying a component of the given type (if any) with its serialized fields filled.</summary>
        public static GameObject CreateAsset(string name, Type componentType)
        {
            var go = new GameObject(name, true, typeof(RectTransform));
            if (componentType != null)
            {
                var c = go.AddComponent(componentType);
                if (c != null) { Fill(c, 0); BuildComponent(c); }
            }
            return go;
        }

        /// <summary>Fills null serialized fields of c as a deserialized prefab would have them: Component/GameObject fields with new
        /// child objects named after the field; Sprite/Texture/Material/AudioClip/Font/AnimationClip fields with blank placeholders;
        /// strings ""; arrays/lists empty, except ArrayLength children (or placeholders) for Component/GameObject (or asset)
        /// elements; [Serializable] classes and UnityEvents new.</summary>
        public static void Fill(Component c, int depth = 0)
        {
            if (c == null) return;
            FillObject(c, c.transform, depth);
        }

        static void FillObject(object target, Transform owner, int depth)
        {
            foreach (var f in Cloner.SerializedFields(target.GetType()))
            {
                if (f.DeclaringType.Assembly == typeof(Object).Assembly) continue;   // the stand-in's own state
                object v;
                try { v = f.GetValue(target); } catch { continue; }
                var ft = f.FieldType;
                try
                {
                    if (IsRefType(ft))
                    {
                        if (!Object.IsAlive(v as Object) && depth < FillDepth) f.SetValue(target, MakeRef(ft, f.Name, owner, depth));
                    }
                    else if (IsPlaceholderAsset(ft))
                    {
                        if (!Object.IsAlive(v as Object)) f.SetValue(target, Assets.Load(f.Name, ft));
                    }
                    else if (ft.IsArray && IsPlaceholderAsset(ft.GetElementType()))
                    {
                        if (!(v is Array a0) || a0.Length == 0)
                        {
                            var arr = Array.CreateInstance(ft.GetElementType(), ArrayLength);
                            for (int i = 0; i < ArrayLength; i++) arr.SetValue(Assets.Load($"{f.Name}_{i}", ft.GetElementType()), i);
                            f.SetValue(target, arr);
                        }
                    }
                    else if (ft.IsArray)
                    {
                        var et = ft.GetElementType();
                        var arr = v as Array;
                        if (arr == null || arr.Length == 0)
                        {
                            int n = IsRefType(et) && depth < FillDepth ? ArrayLength : 0;
                            arr = Array.CreateInstance(et, n);
                            for (int i = 0; i < n; i++) arr.SetValue(MakeRef(et, $"{f.Name}_{i}", owner, depth), i);
                            f.SetValue(target, arr);
                        }
                        // An array the code sizes (new T[4]) is serialized with that many elements.
                        else if (IsRefType(et) && depth < FillDepth)
                            for (int i = 0; i < arr.Length; i++)
                                if (!Object.IsAlive(arr.GetValue(i) as Object)) arr.SetValue(MakeRef(et, $"{f.Name}_{i}", owner, depth), i);
                    }
                    else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>))
                    {
                        var et = ft.GetGenericArguments()[0];
                        var list = v as IList ?? (IList)Activator.CreateInstance(ft);
                        if (list.Count == 0 && IsRefType(et) && depth < FillDepth)
                            for (int i = 0; i < ArrayLength; i++) list.Add(MakeRef(et, $"{f.Name}_{i}", owner, depth));
                        if (v == null) f.SetValue(target, list);
                    }
                    else if (ft == typeof(string)) { if (v == null) f.SetValue(target, ""); }
                    else if (typeof(UnityEventBase).IsAssignableFrom(ft)) { if (v == null && !ft.IsAbstract) f.SetValue(target, Activator.CreateInstance(ft)); }
                    else if (!ft.IsValueType && !ft.IsAbstract && Cloner.IsSerializable(ft) && !typeof(Object).IsAssignableFrom(ft) && depth < 8)
                    {
                        if (v == null) { v = Activator.CreateInstance(ft, true); f.SetValue(target, v); }
                        FillObject(v, owner, depth + 1);
                    }
                }
                catch (Exception e) { Debug.LogWarning($"Prefabs: cannot fill {target.GetType().Name}.{f.Name}: {e.Message}"); }
            }
        }

        static bool IsRefType(Type t) => t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t);
        /// <summary>Asset types a prefab field gets a blank placeholder for (sprites, textures, materials, audio, fonts, animation clips).</summary>
        static bool IsPlaceholderAsset(Type t) => t == typeof(Sprite) || t == typeof(Texture2D) || t == typeof(Texture) || t == typeof(Material) || t == typeof(AudioClip) || t == typeof(Font) || t == typeof(AnimationClip);

        static object MakeRef(Type t, string name, Transform owner, int depth)
        {
            Type ct = t == typeof(GameObject) ? null : ConcreteComponent(t);
            if (t != typeof(GameObject) && ct == null) return null;
            var child = new GameObject(name, true, owner is RectTransform ? new[] { typeof(RectTransform) } : Type.EmptyTypes);
            child.transform.parentRef = owner;
            owner.children.Add(child.transform);
            if (t == typeof(GameObject)) return child;
            var comp = typeof(Transform).IsAssignableFrom(ct) ? child.AddComponent(ct) : child.AddComponent(ct);
            if (comp is MonoBehaviour && comp.GetType().Assembly != typeof(Object).Assembly) { FillObject(comp, child.transform, depth + 1); BuildComponent(comp); }
            else AddStandardChildren(comp);
            return comp;
        }

        /// <summary>The children Unity's UI menu gives a control: a button's label, an input field's text and placeholder, a
        /// toggle's checkmark and label, a slider's handle, a scroll view's viewport and content.</summary>
        public static void AddStandardChildren(Component comp)
        {
            switch (comp)
            {
                case UI.InputField input:
                    input.placeholder = NewChild<UI.Text>(comp.transform, "Placeholder");
                    input.textComponent = NewChild<UI.Text>(comp.transform, "Text");
                    break;
                case UI.Button button:
                    button.targetGraphic = comp.gameObject.GetComponent<UI.Image>() ?? comp.gameObject.AddComponent<UI.Image>();
                    NewChild<UI.Text>(comp.transform, "Text");
                    break;
                case UI.Toggle toggle:
                    toggle.graphic = NewChild<UI.Image>(NewChild<UI.Image>(comp.transform, "Background").transform, "Checkmark");
                    NewChild<UI.Text>(comp.transform, "Label");
                    break;
                case UI.Slider slider:
                    slider.targetGraphic = NewChild<UI.Image>(comp.transform, "Handle");
                    break;
                case UI.ScrollRect scroll:
                    scroll.viewport = NewChild<RectTransform>(comp.transform, "Viewport");
                    scroll.content = NewChild<RectTransform>(scroll.viewport, "Content");
                    break;
            }
        }

        static T NewChild<T>(Transform owner, string name) where T : Component
        {
            var child = new GameObject(name, true, new[] { typeof(RectTransform) });
            child.transform.parentRef = owner;
            owner.children.Add(child.transform);
            return typeof(T) == typeof(RectTransform) ? (T)(Component)child.transform : child.AddComponent<T>();
        }

        static readonly Dictionary<Type, Type> concrete = new Dictionary<Type, Type>();
        static Type ConcreteComponent(Type t)
        {
            if (!t.IsAbstract && !t.IsInterface) return t;
            if (concrete.TryGetValue(t, out var c)) return c;
            if (t == typeof(UI.Graphic) || t == typeof(UI.MaskableGraphic)) c = typeof(UI.Image);
            else if (t == typeof(UI.Selectable)) c = typeof(UI.Button);
            else if (t == typeof(Collider2D)) c = typeof(BoxCollider2D);
            else if (t == typeof(Renderer)) c = typeof(SpriteRenderer);
            else
            {
                // another abstract type: its one concrete subclass, if there is exactly one (else the field stays empty)
                var subs = TypeIndex.AllTypes().Where(x => t.IsAssignableFrom(x) && !x.IsAbstract && !x.IsGenericTypeDefinition && typeof(Component).IsAssignableFrom(x)).Take(2).ToList();
                c = subs.Count == 1 ? subs[0] : null;
            }
            return concrete[t] = c;
        }
    }
}
