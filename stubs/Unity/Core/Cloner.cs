// Stand-in for Unity's Object.Instantiate and its serializer: clones a GameObject hierarchy with fresh components whose
// serialized fields are copied, references into the cloned hierarchy remapped to the clones.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    internal static class Cloner
    {
        static readonly Assembly StubAssembly = typeof(Object).Assembly;
        const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();

        public static Object Clone(Object original, Transform parent, bool worldSpace, Vector3? pos, Quaternion? rot)
        {
            if (!Object.IsAlive(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            switch (original)
            {
                case GameObject go: return CloneTree(go, parent, worldSpace, pos, rot, out _);
                case Component c:
                {
                    var clone = CloneTree(c.gameObject, parent, worldSpace, pos, rot, out var map);
                    return map.TryGetValue(c, out var cc) ? cc : clone.GetComponent(c.GetType());
                }
                case ScriptableObject so:
                {
                    var copy = (ScriptableObject)Activator.CreateInstance(so.GetType(), true);
                    CopyFields(so, copy, new Dictionary<Object, Object>());
                    copy.name = so.name + "(Clone)";
                    ScriptableObject.Live.Add(copy);
                    Messages.Call(copy, "Awake"); Messages.Call(copy, "OnEnable");
                    return copy;
                }
                default:
                {
                    var copy = original.ShallowCopy();
                    copy.name = original.name + "(Clone)";
                    return copy;
                }
            }
        }

        static GameObject CloneTree(GameObject original, Transform parent, bool worldSpace, Vector3? pos, Quaternion? rot, out Dictionary<Object, Object> map)
        {
            map = new Dictionary<Object, Object>();
            var pairs = new List<(Component src, Component dst)>();
            var clone = CloneStructure(original, map, pairs);
            foreach (var (src, dst) in pairs) CopyFields(src, dst, map);
            clone.name = original.name + "(Clone)";
            var ct = clone.transform;
            if (pos.HasValue) { ct.localPosition = pos.Value; ct.localRotation = rot ?? Quaternion.identity; }
            else if (worldSpace) { ct.localPosition = original.transform.position; ct.localRotation = original.transform.rotation; ct.localScale = original.transform.lossyScale; }

            if (parent != null && !parent.gameObject.isAsset)
                ct.SetParent(parent, worldSpace || pos.HasValue);   // becomes a scene object and wakes
            else if (parent != null)
                ct.SetParent(parent, false);
            else
            {
                clone.BecomeSceneObject(SceneManagement.SceneManager.TargetSceneForNewObjects());
                Lifecycle.Refresh(clone);
            }
            return clone;
        }

        static GameObject CloneStructure(GameObject src, Dictionary<Object, Object> map, List<(Component, Component)> pairs)
        {
            var dst = new GameObject(src.name, true) { layer = src.layer, tag = src.tag, fromPrefab = src.fromPrefab };
            if (src.transform is RectTransform) Transform.ConvertToRect(dst);
            if (!src.activeSelf) dst.SetActive(false);
            map[src] = dst;
            map[src.transform] = dst.transform;
            pairs.Add((src.transform, dst.transform));
            foreach (var c in src.components)
            {
                if (c is Transform || !Object.IsAlive(c)) continue;
                var nc = (Component)Activator.CreateInstance(c.GetType(), true);
                dst.Attach(nc);
                nc.OnAdded();
                if (c is Behaviour b) ((Behaviour)nc).SetEnabledSilently(b.enabled);
                map[c] = nc;
                pairs.Add((c, nc));
            }
            foreach (var ch in src.transform.children.ToArray())
            {
                if (!Object.IsAlive(ch.gameObject)) continue;
                var chClone = CloneStructure(ch.gameObject, map, pairs);
                chClone.transform.parentRef = dst.transform;
                dst.transform.children.Add(chClone.transform);
            }
            return dst;
        }

        /// <summary>Fields Unity would serialize on this type (for the stand-in's own types: all state not marked [NonSerialized]).</summary>
        internal static FieldInfo[] SerializedFields(Type type)
        {
            lock (fieldCache)
            {
                if (fieldCache.TryGetValue(type, out var fs)) return fs;
                var list = new List<FieldInfo>();
                for (var t = type; t != null && t != typeof(Object) && t != typeof(object); t = t.BaseType)
                    foreach (var f in t.GetFields(Fields))
                    {
                        if (f.IsDefined(typeof(NonSerializedAttribute), false) || f.IsInitOnly || f.IsLiteral) continue;
                        bool stub = t.Assembly == StubAssembly;
                        if (!stub && !f.IsPublic && !f.IsDefined(typeof(SerializeField), false) && !f.IsDefined(typeof(SerializeReference), false)) continue;
                        if (typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
                        if (!stub && !IsSerializable(f.FieldType)) continue;
                        list.Add(f);
                    }
                return fieldCache[type] = list.ToArray();
            }
        }

        internal static bool IsSerializable(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal)) return true;
            if (typeof(Object).IsAssignableFrom(t) || typeof(UnityEventBase).IsAssignableFrom(t)) return true;
            if (t.IsArray) return t.GetArrayRank() == 1 && !t.GetElementType().IsArray && IsSerializable(t.GetElementType());
            // The element is checked with this same method, so a List of Lists or of arrays passes
            // here; Unity serializes no nested collection.
            if (t.IsGenericType) return t.GetGenericTypeDefinition() == typeof(List<>) && IsSerializable(t.GetGenericArguments()[0]);
            if (t.IsInterface || t.IsAbstract || typeof(Delegate).IsAssignableFrom(t)) return false;
            if (t.Assembly == StubAssembly) return true;
            if ((t.Namespace ?? "").StartsWith("System")) return false;
            return t.IsDefined(typeof(SerializableAttribute), false);
        }

        static void CopyFields(object src, object dst, Dictionary<Object, Object> map, int depth = 0)
        {
            foreach (var f in SerializedFields(src.GetType()))
            {
                var v = f.GetValue(src);
                f.SetValue(dst, Copy(v, f.FieldType, map, depth));
            }
        }

        static object Copy(object v, Type declared, Dictionary<Object, Object> map, int depth)
        {
            switch (v)
            {
                // A null stays null here; Unity's serializer replaces a null field of a plain
                // [Serializable] class with a fresh instance, except under SerializeReference.
                case null: return null;
                case Object o: return map.TryGetValue(o, out var c) ? c : o;
                case string _: return v;
                case UnityEventBase ev: return ev.CloneEmpty();
                case Delegate _: return null;
            }
            var t = v.GetType();
            // A struct is returned as a whole, so an object reference inside it is not remapped to
            // the clone and a list inside it is shared, not duplicated; Unity's serializer copies
            // and remaps the struct's fields too.
            if (t.IsValueType) return v;
            // Past ten levels of nesting the value quietly becomes null; Unity also stops at a
            // depth limit of 10 but logs a warning.
            if (depth > 10) return null;
            if (v is Array arr)
            {
                var et = t.GetElementType();
                var na = Array.CreateInstance(et, arr.Length);
                for (int i = 0; i < arr.Length; i++) na.SetValue(Copy(arr.GetValue(i), et, map, depth + 1), i);
                return na;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var et = t.GetGenericArguments()[0];
                var nl = (IList)Activator.CreateInstance(t);
                foreach (var e in (IList)v) nl.Add(Copy(e, et, map, depth + 1));
                return nl;
            }
            if (!IsSerializable(t)) return null;
            object copy;
            try { copy = Activator.CreateInstance(t, true); }
            catch { copy = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t); }
            CopyFields(v, copy, map, depth + 1);
            return copy;
        }
    }
}
