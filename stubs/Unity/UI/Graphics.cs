// Stand-in for Unity's UnityEngine.UI graphics: Graphic, MaskableGraphic, Image, Text and mesh effects.
// Nothing is drawn: each holds its values (text, sprite, colour) for the console screen.
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace UnityEngine
{
    public interface ICanvasRaycastFilter { }

    public struct UIVertex
    {
        public Vector3 position;
        public Vector3 normal;
        public Vector4 tangent;
        public Color32 color;
        public Vector4 uv0, uv1, uv2, uv3;
    }

    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

    [Serializable]
    public class RectOffset
    {
        public int left, right, top, bottom;
        public RectOffset() { }
        public int horizontal => left + right;
        public int vertical => top + bottom;
        public override string ToString() => $"RectOffset (l:{left} r:{right} t:{top} b:{bottom})";
    }

    public static class RectTransformUtility
    {
        // Screen-space overlay canvases put UI world positions in screen pixels; with a camera, go through it.
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            // With a camera, the screen point is taken at depth 0 whatever the rect is. Unity
            // casts the camera ray onto the rect's plane and returns false when it misses, but
            // here any non-null rect gives true.
            var world = cam != null ? cam.ScreenToWorldPoint(new Vector3(screenPoint.x, screenPoint.y, 0)) : (Vector3)screenPoint;
            localPoint = rect != null ? (Vector2)rect.InverseTransformPoint(world) : screenPoint;
            return rect != null;
        }
        public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
        {
            worldPoint = cam != null ? cam.ScreenToWorldPoint(new Vector3(screenPoint.x, screenPoint.y, 0)) : (Vector3)screenPoint;
            return rect != null;
        }
        public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint) => cam != null ? (Vector2)cam.WorldToScreenPoint(worldPoint) : (Vector2)worldPoint;
    }
}

namespace UnityEngine.UI
{
    public interface ICanvasElement { }
    public interface IMaskable { }
    public interface IClippable { }
    public interface IMeshModifier { }

    public class VertexHelper : IDisposable
    {
        readonly List<UIVertex> verts = new List<UIVertex>();
        readonly List<int> indices = new List<int>();
        public VertexHelper() { }
        public int currentVertCount => verts.Count;
        public void Clear() { verts.Clear(); indices.Clear(); }
        public void Dispose() => Clear();
        public void PopulateUIVertex(ref UIVertex vertex, int i) => vertex = verts[i];
        public void SetUIVertex(UIVertex vertex, int i) => verts[i] = vertex;
        public void AddUIVertexStream(List<UIVertex> v, List<int> idx) { int s = verts.Count; verts.AddRange(v); foreach (var i in idx) indices.Add(s + i); }
        public void AddUIVertexTriangleStream(List<UIVertex> v) { int s = verts.Count; verts.AddRange(v); for (int i = 0; i < v.Count; i++) indices.Add(s + i); }
        public void GetUIVertexStream(List<UIVertex> stream) { stream.Clear(); foreach (var i in indices) stream.Add(verts[i]); }
    }

    [ExecuteAlways]
    [RequireComponent(typeof(RectTransform))]
    public abstract class Graphic : UIBehaviour, ICanvasElement
    {
        [SerializeField] protected Material m_Material;
        [SerializeField] Color m_Color = Color.white;
        [SerializeField] bool m_RaycastTarget = true;
        public static Material defaultGraphicMaterial { get; } = new Material((Shader)null) { name = "Default UI Material" };

        public virtual Color color { get => m_Color; set => m_Color = value; }
        public virtual bool raycastTarget { get => m_RaycastTarget; set => m_RaycastTarget = value; }
        public virtual Material defaultMaterial => defaultGraphicMaterial;
        public virtual Material material { get => m_Material != null ? m_Material : defaultMaterial; set => m_Material = value; }
        public RectTransform rectTransform => transform as RectTransform;
        public CanvasRenderer canvasRenderer => GetComponent<CanvasRenderer>() ?? gameObject.AddComponent<CanvasRenderer>();
        public virtual void SetNativeSize() { }
        /// <summary>
        /// The alpha is set at once, and duration and ignoreTimeScale are ignored, where Unity
        /// fades over duration.
        /// </summary>
        public virtual void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) => canvasRenderer.SetAlpha(alpha);
    }

    public abstract class MaskableGraphic : Graphic, IMaskable, IClippable
    {
    }

    public class Image : MaskableGraphic, ICanvasRaycastFilter, ILayoutElement
    {

        [SerializeField] Sprite m_Sprite;
        [SerializeField] float m_FillAmount = 1f;
        public Sprite sprite { get => m_Sprite; set => m_Sprite = value; }
        public Sprite overrideSprite { get => activeSprite; set => m_OverrideSprite = value; }
        [SerializeField] Sprite m_OverrideSprite;
        public Sprite activeSprite => m_OverrideSprite != null ? m_OverrideSprite : m_Sprite;
        public float fillAmount { get => m_FillAmount; set => m_FillAmount = Mathf.Clamp01(value); }
        public override void SetNativeSize() { if (activeSprite != null) rectTransform.sizeDelta = activeSprite.rect.size; }
        public virtual bool IsRaycastLocationValid(Vector2 screenPoint, Camera eventCamera) => true;
        public virtual void CalculateLayoutInputHorizontal() { }
        public virtual void CalculateLayoutInputVertical() { }
        public virtual float minWidth => 0;
        public virtual float preferredWidth => activeSprite != null ? activeSprite.rect.width : 0;
        public virtual float minHeight => 0;
        public virtual float preferredHeight => activeSprite != null ? activeSprite.rect.height : 0;
        public virtual int layoutPriority => 0;
    }

    public class TextGenerator
    {
        internal string text = "";
    }

    public class Text : MaskableGraphic, ILayoutElement
    {
        [SerializeField] protected string m_Text = "";
        [NonSerialized] readonly TextGenerator generator = new TextGenerator();
        public virtual string text { get => m_Text; set { m_Text = value ?? ""; generator.text = m_Text; } }
        public int fontSize { get; set; } = 14;
        public TextAnchor alignment { get; set; }

        /// <summary>Rough size of a text: CJK characters one em wide, others half, lines fontSize high.</summary>
        internal static Vector2 Measure(string s, int size)
        {
            if (string.IsNullOrEmpty(s)) return Vector2.zero;
            s = System.Text.RegularExpressions.Regex.Replace(s, "<[^>]+>", "");
            float w = 0, line = 0; int lines = 1;
            foreach (var ch in s)
            {
                if (ch == '\n') { lines++; w = Math.Max(w, line); line = 0; continue; }
                line += ch > 0x2E80 ? size : size * 0.5f;
            }
            return new Vector2(Math.Max(w, line), lines * size * 1.2f);
        }
        public virtual void CalculateLayoutInputHorizontal() { }
        public virtual void CalculateLayoutInputVertical() { }
        public virtual float minWidth => 0;
        /// <summary>
        /// Unity measures with the font's glyphs, but here both preferred sizes are Measure's
        /// estimate. For example, "ab" at size 14 gives 7 + 7 = 14 wide and 1 × 14 × 1.2 = 16.8
        /// high.
        /// </summary>
        public virtual float preferredWidth => Measure(m_Text, fontSize).x;
        public virtual float minHeight => 0;
        public virtual float preferredHeight => Measure(m_Text, fontSize).y;
        public virtual int layoutPriority => 0;
        public override string ToString() => m_Text;
    }

    [ExecuteAlways]
    public abstract class BaseMeshEffect : UIBehaviour, IMeshModifier
    {
        /// <summary>
        /// The body is empty in this stub. Unity's version wraps the mesh in a VertexHelper, calls
        /// ModifyMesh(vh) and writes the result back into the mesh.
        /// </summary>
        public virtual void ModifyMesh(Mesh mesh) { }
        public abstract void ModifyMesh(VertexHelper vh);
    }
}
