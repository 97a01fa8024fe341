// Stand-in for Unity's UnityEngine.Transform: parent/children hierarchy and position, rotation, scale (local and world).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum Space { World = 0, Self = 1 }

    public class Transform : Component, IEnumerable
    {
        [NonSerialized] internal Transform parentRef;
        [NonSerialized] internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = Vector3.one;

        public Transform parent { get => parentRef; set => SetParent(value, true); }
        public Transform root { get { var t = this; while (t.parentRef != null) t = t.parentRef; return t; } }
        public int childCount => children.Count;
        public Transform GetChild(int index)
        {
            if (index < 0 || index >= children.Count) throw new UnityException("Transform child out of bounds");
            return children[index];
        }
        /// <summary>
        /// Iterates a copy taken at the call, so reparenting children inside a foreach still visits
        /// each one once; Unity walks the live child list by index and skips children in that case.
        /// </summary>
        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();

        public void SetParent(Transform p) => SetParent(p, true);
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p == parentRef) return;
            if (p != null && p.IsChildOf(this)) { Debug.LogError("Cannot make a transform a child of itself or its descendant."); return; }
            Vector3 wp = position; Quaternion wr = rotation; Vector3 ws = lossyScale;
            var oldScene = root.gameObject.sceneData;
            var oldParent = parentRef;
            parentRef?.children.Remove(this);
            parentRef = p;
            if (p != null)
            {
                p.children.Add(this);
                // Unity forbids reparenting a transform that lives in a prefab asset and logs an
                // error; here the asset object is turned into a scene object instead once it is
                // put under a scene parent.
                if (gameObject.isAsset && !p.gameObject.isAsset) gameObject.BecomeSceneObject(null);
            }
            else gameObject.sceneData = oldScene;
            if (worldPositionStays)
            {
                position = wp; rotation = wr;
                var ps = p != null ? p.lossyScale : Vector3.one;
                localScale = new Vector3(Div(ws.x, ps.x), Div(ws.y, ps.y), Div(ws.z, ps.z));
            }
            Lifecycle.Refresh(gameObject);
            ChildrenChanged(oldParent);
            ChildrenChanged(p);
        }
        static float Div(float a, float b) => b == 0 ? 0 : a / b;

        /// <summary>Unity's OnTransformChildrenChanged message to the behaviours of a transform that gained or lost a child.</summary>
        static void ChildrenChanged(Transform t)
        {
            if (t == null) return;
            foreach (var mb in t.gameObject.GetComponents<MonoBehaviour>())
                if (mb.awoken) Messages.Call(mb, "OnTransformChildrenChanged");
        }

        internal void DetachFromParent() { parentRef?.children.Remove(this); parentRef = null; }

        /// <summary>Finds a child by name, or by path "a/b/c" relative to this transform (inactive children included).</summary>
        public Transform Find(string n)
        {
            if (n == null) return null;
            Transform t = this;
            foreach (var part in n.Split('/'))
            {
                if (part.Length == 0) continue;
                if (part == "..") { t = t.parentRef; if (t == null) return null; continue; }
                t = t.children.FirstOrDefault(c => c.name == part);
                if (t == null) return null;
            }
            return t;
        }

        public bool IsChildOf(Transform p) { for (var t = this; t != null; t = t.parentRef) if (t == p) return true; return false; }
        public void SetSiblingIndex(int index)
        {
            if (parentRef == null) return;
            var list = parentRef.children; list.Remove(this);
            list.Insert(Math.Clamp(index, 0, list.Count), this);
        }
        public void SetAsLastSibling() => SetSiblingIndex(int.MaxValue);
        public void DetachChildren() { foreach (var c in children.ToArray()) c.SetParent(null); }

        // ---- world space ----
        public Vector3 position
        {
            get => parentRef == null ? localPosition : parentRef.TransformPoint(localPosition);
            set => localPosition = parentRef == null ? value : parentRef.InverseTransformPoint(value);
        }
        public Quaternion rotation
        {
            get => parentRef == null ? localRotation : parentRef.rotation * localRotation;
            set => localRotation = parentRef == null ? value : Quaternion.Inverse(parentRef.rotation) * value;
        }
        /// <summary>
        /// Scales are multiplied axis by axis with rotations ignored, whereas Unity derives
        /// lossyScale from the full world matrix, so the two disagree under a rotated parent with
        /// non-uniform scale; TransformPoint and InverseTransformPoint build on this and share the
        /// difference.
        /// </summary>
        public Vector3 lossyScale => parentRef == null ? localScale : Vector3.Scale(parentRef.lossyScale, localScale);
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }
        public Vector3 right { get => rotation * Vector3.right; set => rotation = Quaternion.FromToRotation(Vector3.right, value); }
        public Vector3 up { get => rotation * Vector3.up; set => rotation = Quaternion.FromToRotation(Vector3.up, value); }
        public Vector3 forward { get => rotation * Vector3.forward; set => rotation = Quaternion.LookRotation(value); }

        public Vector3 TransformPoint(Vector3 p) => position + rotation * Vector3.Scale(lossyScale, p);
        public Vector3 TransformPoint(float x, float y, float z) => TransformPoint(new Vector3(x, y, z));
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            var local = Quaternion.Inverse(rotation) * (p - position);
            var s = lossyScale;
            return new Vector3(Div(local.x, s.x), Div(local.y, s.y), Div(local.z, s.z));
        }

        public void Rotate(Vector3 euler, Space relativeTo = Space.Self)
        {
            var q = Quaternion.Euler(euler);
            if (relativeTo == Space.Self) localRotation = localRotation * q;
            else rotation = q * rotation;
        }
        public void Rotate(float x, float y, float z, Space relativeTo = Space.Self) => Rotate(new Vector3(x, y, z), relativeTo);
        public void Rotate(Vector3 axis, float angle, Space relativeTo = Space.Self)
        {
            var q = Quaternion.AngleAxis(angle, axis);
            if (relativeTo == Space.Self) localRotation = localRotation * q; else rotation = q * rotation;
        }

        // Replaces a plain Transform with a RectTransform on the same object (Unity does this when a UI component is added).
        internal static void ConvertToRect(GameObject go)
        {
            var old = go.transformRef;
            var rt = new RectTransform
            {
                localPosition = old.localPosition, localRotation = old.localRotation, localScale = old.localScale,
            };
            rt.gameObjectRef = go;
            rt.parentRef = old.parentRef;
            rt.children = old.children;
            if (old.parentRef != null) old.parentRef.children[old.parentRef.children.IndexOf(old)] = rt;
            foreach (var c in rt.children) c.parentRef = rt;
            go.components[go.components.IndexOf(old)] = rt;
            go.transformRef = rt;
            old.destroyed = true;
        }
    }
}
