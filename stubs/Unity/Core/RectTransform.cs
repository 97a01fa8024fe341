// Stand-in for Unity's UnityEngine.RectTransform: anchors, pivot, size as plain values (anchoredPosition is localPosition.xy).
using System;

namespace UnityEngine
{
    public sealed class RectTransform : Transform
    {
        public enum Axis { Horizontal = 0, Vertical = 1 }
        public enum Edge { Left = 0, Right = 1, Top = 2, Bottom = 3 }

        public Vector2 anchorMin { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 anchorMax { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);
        Vector2 size = new Vector2(100, 100);
        public Vector2 sizeDelta { get => size; set { if (size == value) return; size = value; DimensionsChanged(); } }

        /// <summary>
        /// Unity's anchoredPosition is the pivot's offset from the anchor reference point, so it
        /// equals localPosition.xy only when that point coincides with the parent's pivot; here the
        /// two are always the same.
        /// </summary>
        public Vector2 anchoredPosition
        {
            get => new Vector2(localPosition.x, localPosition.y);
            set => localPosition = new Vector3(value.x, value.y, localPosition.z);
        }

        Vector2 ParentSize => parentRef is RectTransform p ? p.rect.size : new Vector2(Screen.width, Screen.height);

        public Rect rect
        {
            get
            {
                var s = Vector2.Scale(ParentSize, anchorMax - anchorMin) + sizeDelta;
                return new Rect(-s.x * pivot.x, -s.y * pivot.y, s.x, s.y);
            }
        }

        public Vector2 offsetMin
        {
            get => anchoredPosition - Vector2.Scale(sizeDelta, pivot);
            set { var d = value - offsetMin; sizeDelta -= d; anchoredPosition += Vector2.Scale(d, Vector2.one - pivot); }
        }
        public Vector2 offsetMax
        {
            get => anchoredPosition + Vector2.Scale(sizeDelta, Vector2.one - pivot);
            set { var d = value - offsetMax; sizeDelta += d; anchoredPosition += Vector2.Scale(d, pivot); }
        }

        public void SetSizeWithCurrentAnchors(Axis axis, float s)
        {
            var ps = ParentSize; var sd = sizeDelta; int i = (int)axis;
            sd[i] = s - ps[i] * (anchorMax[i] - anchorMin[i]);
            sizeDelta = sd;
        }
        public void SetInsetAndSizeFromParentEdge(Edge edge, float inset, float s)
        {
            int axis = edge == Edge.Top || edge == Edge.Bottom ? 1 : 0;
            bool end = edge == Edge.Top || edge == Edge.Right;
            var amin = anchorMin; var amax = anchorMax; amin[axis] = amax[axis] = end ? 1 : 0; anchorMin = amin; anchorMax = amax;
            var sd = sizeDelta; sd[axis] = s; sizeDelta = sd;
            var ap = anchoredPosition; ap[axis] = end ? -inset - s * (1 - pivot[axis]) : inset + s * pivot[axis]; anchoredPosition = ap;
        }

        void DimensionsChanged()
        {
            if (gameObjectRef == null) return;
            foreach (var c in gameObjectRef.components.ToArray())
                if (c is MonoBehaviour mb && mb.awoken) Messages.Call(mb, "OnRectTransformDimensionsChange");
        }
    }
}
