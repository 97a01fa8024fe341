// Stand-in for Unity's UnityEngine.UI graphics: Graphic, MaskableGraphic, Image, RawImage, Text, mesh effects, masks,
// CanvasScaler and GraphicRaycaster. Nothing is drawn: each holds its values (text, sprite, colour) for the console screen.
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace UnityEngine
{
    public interface ICanvasRaycastFilter { bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera); }

    public struct UIVertex
    {
        public Vector3 position;
        public Vector3 normal;
        public Vector4 tangent;
        public Color32 color;
        public Vector4 uv0, uv1, uv2, uv3;
        public static UIVertex simpleVert = new UIVertex { position = Vector3.zero, normal = Vector3.back, tangent = new Vector4(1, 0, 0, -1), color = new Color32(255, 255, 255, 255) };
    }

    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
    public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
    public enum HorizontalWrapMode { Wrap, Overflow }
    public enum VerticalWrapMode { Truncate, Overflow }

    [Serializable]
    public class RectOffset
    {
        public int left, right, top, bottom;
        public RectOffset() { }
        public RectOffset(int left, int right, int top, int bottom) { this.left = left; this.right = right; this.top = top; this.bottom = bottom; }
        public int horizontal => left + right;
        public int vertical => top + bottom;
        public override string ToString() => $"RectOffset (l:{left} r:{right} t:{top} b:{bottom})";
    }

    public static class RectTransformUtility
    {
        // Screen-space overlay canvases put UI world positions in screen pixels; with a camera, go through it.
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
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
        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint) => RectangleContainsScreenPoint(rect, screenPoint, null);
        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint, Camera cam) =>
            ScreenPointToLocalPointInRectangle(rect, screenPoint, cam, out var l) && rect.rect.Contains(l);
        public static Vector2 PixelAdjustPoint(Vector2 point, Transform elementTransform, Canvas canvas) => point;
        public static Rect PixelAdjustRect(RectTransform rectTransform, Canvas canvas) => rectTransform.rect;
        public static Bounds CalculateRelativeRectTransformBounds(Transform root, Transform child)
        {
            var rt = child as RectTransform; if (rt == null) return new Bounds(Vector3.zero, Vector3.zero);
            var c = new Vector3[4]; rt.GetWorldCorners(c);
            var b = new Bounds(root.InverseTransformPoint(c[0]), Vector3.zero);
            for (int i = 1; i < 4; i++) b.Encapsulate(root.InverseTransformPoint(c[i]));
            return b;
        }
        public static Bounds CalculateRelativeRectTransformBounds(Transform trans) => CalculateRelativeRectTransformBounds(trans, trans);
    }
}

namespace UnityEngine.UI
{
    public enum CanvasUpdate { Prelayout, Layout, PostLayout, PreRender, LatePreRender, MaxUpdateValue }
    public interface ICanvasElement { void Rebuild(CanvasUpdate executing); Transform transform { get; } void LayoutComplete(); void GraphicUpdateComplete(); bool IsDestroyed(); }
    public interface IMaskable { void RecalculateMasking(); }
    public interface IClippable { void RecalculateClipping(); }
    public interface IMeshModifier { void ModifyMesh(Mesh mesh); void ModifyMesh(VertexHelper verts); }

    public class VertexHelper : IDisposable
    {
        readonly List<UIVertex> verts = new List<UIVertex>();
        readonly List<int> indices = new List<int>();
        public VertexHelper() { }
        public VertexHelper(Mesh m) { }
        public int currentVertCount => verts.Count;
        public int currentIndexCount => indices.Count;
        public void Clear() { verts.Clear(); indices.Clear(); }
        public void Dispose() => Clear();
        public void PopulateUIVertex(ref UIVertex vertex, int i) => vertex = verts[i];
        public void SetUIVertex(UIVertex vertex, int i) => verts[i] = vertex;
        public void AddVert(Vector3 position, Color32 color, Vector4 uv0) => verts.Add(new UIVertex { position = position, color = color, uv0 = uv0, normal = Vector3.back, tangent = new Vector4(1, 0, 0, -1) });
        public void AddVert(Vector3 position, Color32 color, Vector4 uv0, Vector4 uv1, Vector3 normal, Vector4 tangent) => verts.Add(new UIVertex { position = position, color = color, uv0 = uv0, uv1 = uv1, normal = normal, tangent = tangent });
        public void AddVert(UIVertex v) => verts.Add(v);
        public void AddTriangle(int a, int b, int c) { indices.Add(a); indices.Add(b); indices.Add(c); }
        public void AddUIVertexQuad(UIVertex[] q)
        {
            int s = verts.Count;
            for (int i = 0; i < 4; i++) verts.Add(q[i]);
            AddTriangle(s, s + 1, s + 2); AddTriangle(s + 2, s + 3, s);
        }
        public void AddUIVertexStream(List<UIVertex> v, List<int> idx) { int s = verts.Count; verts.AddRange(v); foreach (var i in idx) indices.Add(s + i); }
        public void AddUIVertexTriangleStream(List<UIVertex> v) { int s = verts.Count; verts.AddRange(v); for (int i = 0; i < v.Count; i++) indices.Add(s + i); }
        public void GetUIVertexStream(List<UIVertex> stream) { stream.Clear(); foreach (var i in indices) stream.Add(verts[i]); }
        public void FillMesh(Mesh mesh) { }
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
        public Vector4 raycastPadding { get; set; }
        public virtual Material defaultMaterial => defaultGraphicMaterial;
        public virtual Material material { get => m_Material != null ? m_Material : defaultMaterial; set => m_Material = value; }
        public virtual Material materialForRendering => material;
        public virtual Texture mainTexture => null;
        public RectTransform rectTransform => transform as RectTransform;
        public Canvas canvas => GetComponentInParent<Canvas>();
        public CanvasRenderer canvasRenderer => GetComponent<CanvasRenderer>() ?? gameObject.AddComponent<CanvasRenderer>();
        public int depth => -1;
        public UnityEvent<bool> onCullStateChanged { get; } = new UnityEvent<bool>();

        public virtual void SetAllDirty() { SetLayoutDirty(); SetVerticesDirty(); SetMaterialDirty(); }
        public virtual void SetLayoutDirty() { }
        public virtual void SetVerticesDirty() { }
        public virtual void SetMaterialDirty() { }
        public virtual void Rebuild(CanvasUpdate update) { }
        public virtual void LayoutComplete() { }
        public virtual void GraphicUpdateComplete() { }
        public virtual void SetNativeSize() { }
        public virtual bool Raycast(Vector2 sp, Camera eventCamera) => isActiveAndEnabled;
        public Vector2 PixelAdjustPoint(Vector2 point) => point;
        public Rect GetPixelAdjustedRect() => rectTransform.rect;
        /// <summary>No animation: the target colour/alpha applies at once.</summary>
        public virtual void CrossFadeColor(Color targetColor, float duration, bool ignoreTimeScale, bool useAlpha) => CrossFadeColor(targetColor, duration, ignoreTimeScale, useAlpha, true);
        public virtual void CrossFadeColor(Color targetColor, float duration, bool ignoreTimeScale, bool useAlpha, bool useRGB)
        {
            var c = color;
            if (useRGB) { c.r = targetColor.r; c.g = targetColor.g; c.b = targetColor.b; }
            if (useAlpha) c.a = targetColor.a;
            canvasRenderer.SetColor(c);
        }
        public virtual void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) => canvasRenderer.SetAlpha(alpha);
        public void RegisterDirtyLayoutCallback(UnityAction action) { }
        public void UnregisterDirtyLayoutCallback(UnityAction action) { }
        public void RegisterDirtyVerticesCallback(UnityAction action) { }
        public void UnregisterDirtyVerticesCallback(UnityAction action) { }
        protected virtual void OnPopulateMesh(VertexHelper vh) { vh.Clear(); }
        protected virtual void UpdateGeometry() { }
        protected virtual void UpdateMaterial() { }
        /// <summary>Runs the mesh effects (BaseMeshEffect components) on a fresh mesh; the stand-in calls it nowhere by itself.</summary>
        public VertexHelper BuildMesh()
        {
            var vh = new VertexHelper();
            OnPopulateMesh(vh);
            foreach (var m in GetComponents<IMeshModifier>()) m.ModifyMesh(vh);
            return vh;
        }
    }

    public abstract class MaskableGraphic : Graphic, IMaskable, IClippable
    {
        [Serializable] public class CullStateChangedEvent : UnityEvent<bool> { }
        public bool maskable { get; set; } = true;
        public bool isMaskingGraphic { get; set; }
        public virtual void RecalculateMasking() { }
        public virtual void RecalculateClipping() { }
        public virtual void SetClipRect(Rect clipRect, bool validRect) { }
        public virtual void Cull(Rect clipRect, bool validRect) { }
        public virtual Material GetModifiedMaterial(Material baseMaterial) => baseMaterial;
    }

    public class Image : MaskableGraphic, ICanvasRaycastFilter, ILayoutElement
    {
        public enum Type { Simple, Sliced, Tiled, Filled }
        public enum FillMethod { Horizontal, Vertical, Radial90, Radial180, Radial360 }
        public enum OriginHorizontal { Left, Right }
        public enum OriginVertical { Bottom, Top }
        public enum Origin90 { BottomLeft, TopLeft, TopRight, BottomRight }
        public enum Origin180 { Bottom, Left, Top, Right }
        public enum Origin360 { Bottom, Right, Top, Left }

        [SerializeField] Sprite m_Sprite;
        [SerializeField] float m_FillAmount = 1f;
        public Sprite sprite { get => m_Sprite; set => m_Sprite = value; }
        public Sprite overrideSprite { get => activeSprite; set => m_OverrideSprite = value; }
        [SerializeField] Sprite m_OverrideSprite;
        public Sprite activeSprite => m_OverrideSprite != null ? m_OverrideSprite : m_Sprite;
        public Type type { get; set; }
        public bool preserveAspect { get; set; }
        public bool fillCenter { get; set; } = true;
        public FillMethod fillMethod { get; set; } = FillMethod.Radial360;
        public float fillAmount { get => m_FillAmount; set => m_FillAmount = Mathf.Clamp01(value); }
        public bool fillClockwise { get; set; } = true;
        public int fillOrigin { get; set; }
        public float alphaHitTestMinimumThreshold { get; set; }
        public bool useSpriteMesh { get; set; }
        public float pixelsPerUnitMultiplier { get; set; } = 1f;
        public float pixelsPerUnit => 100f;
        public bool hasBorder => activeSprite != null && activeSprite.border.sqrMagnitude > 0;
        public override Texture mainTexture => activeSprite?.texture;
        public override void SetNativeSize() { if (activeSprite != null) rectTransform.sizeDelta = activeSprite.rect.size; }
        public virtual bool IsRaycastLocationValid(Vector2 screenPoint, Camera eventCamera) => true;
        public virtual void CalculateLayoutInputHorizontal() { }
        public virtual void CalculateLayoutInputVertical() { }
        public virtual float minWidth => 0;
        public virtual float preferredWidth => activeSprite != null ? activeSprite.rect.width : 0;
        public virtual float flexibleWidth => -1;
        public virtual float minHeight => 0;
        public virtual float preferredHeight => activeSprite != null ? activeSprite.rect.height : 0;
        public virtual float flexibleHeight => -1;
        public virtual int layoutPriority => 0;
    }

    public class RawImage : MaskableGraphic
    {
        [SerializeField] Texture m_Texture;
        public Texture texture { get => m_Texture; set => m_Texture = value; }
        public Rect uvRect { get; set; } = new Rect(0, 0, 1, 1);
        public override Texture mainTexture => m_Texture;
        public override void SetNativeSize() { if (m_Texture != null) rectTransform.sizeDelta = new Vector2(m_Texture.width, m_Texture.height); }
    }

    public struct UILineInfo { public int startCharIdx; public int height; public float topY; public float leading; }
    public struct UICharInfo { public Vector2 cursorPos; public float charWidth; }

    public class TextGenerator
    {
        internal string text = "";
        public int characterCount => text.Length;
        public int characterCountVisible => text.Length;
        public int lineCount => text.Split('\n').Length;
        public IList<UILineInfo> lines { get { var l = new List<UILineInfo>(); int idx = 0; foreach (var s in text.Split('\n')) { l.Add(new UILineInfo { startCharIdx = idx, height = 20 }); idx += s.Length + 1; } return l; } }
        public IList<UICharInfo> characters { get { var l = new List<UICharInfo>(); foreach (var _ in text) l.Add(new UICharInfo { charWidth = 10 }); return l; } }
        public IList<UIVertex> verts => new List<UIVertex>();
        public Rect rectExtents => new Rect(0, 0, 0, 0);
        public float GetPreferredWidth(string s, TextGenerationSettings settings) => Text.Measure(s, settings.fontSize).x;
        public float GetPreferredHeight(string s, TextGenerationSettings settings) => Text.Measure(s, settings.fontSize).y;
        public bool Populate(string s, TextGenerationSettings settings) { text = s ?? ""; return true; }
    }

    public struct TextGenerationSettings
    {
        public Font font; public Color color; public int fontSize; public float lineSpacing; public bool richText; public float scaleFactor;
        public FontStyle fontStyle; public TextAnchor textAnchor; public bool alignByGeometry; public bool resizeTextForBestFit;
        public int resizeTextMinSize, resizeTextMaxSize; public bool updateBounds; public VerticalWrapMode verticalOverflow;
        public HorizontalWrapMode horizontalOverflow; public Vector2 generationExtents; public Vector2 pivot; public bool generateOutOfBounds;
    }

    public class Text : MaskableGraphic, ILayoutElement
    {
        [SerializeField] protected string m_Text = "";
        [NonSerialized] readonly TextGenerator generator = new TextGenerator();
        public virtual string text { get => m_Text; set { m_Text = value ?? ""; generator.text = m_Text; } }
        public Font font { get; set; }
        public int fontSize { get; set; } = 14;
        public FontStyle fontStyle { get; set; }
        public TextAnchor alignment { get; set; }
        public bool alignByGeometry { get; set; }
        public bool supportRichText { get; set; } = true;
        public bool resizeTextForBestFit { get; set; }
        public int resizeTextMinSize { get; set; } = 10;
        public int resizeTextMaxSize { get; set; } = 40;
        public float lineSpacing { get; set; } = 1f;
        public HorizontalWrapMode horizontalOverflow { get; set; }
        public VerticalWrapMode verticalOverflow { get; set; }
        public float pixelsPerUnit => 1f;
        public TextGenerator cachedTextGenerator { get { generator.text = m_Text; return generator; } }
        public TextGenerator cachedTextGeneratorForLayout => cachedTextGenerator;
        public TextGenerationSettings GetGenerationSettings(Vector2 extents) => new TextGenerationSettings { font = font, fontSize = fontSize, color = color, generationExtents = extents, lineSpacing = lineSpacing, richText = supportRichText };
        public static Vector2 GetTextAnchorPivot(TextAnchor anchor) => new Vector2((int)anchor % 3 * 0.5f, 1f - (int)anchor / 3 * 0.5f);
        public override Texture mainTexture => null;
        public void FontTextureChanged() { }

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
        public virtual float preferredWidth => Measure(m_Text, fontSize).x;
        public virtual float flexibleWidth => -1;
        public virtual float minHeight => 0;
        public virtual float preferredHeight => Measure(m_Text, fontSize).y;
        public virtual float flexibleHeight => -1;
        public virtual int layoutPriority => 0;
        public override string ToString() => m_Text;
    }

    [ExecuteAlways]
    public abstract class BaseMeshEffect : UIBehaviour, IMeshModifier
    {
        Graphic g;
        protected Graphic graphic => g ??= GetComponent<Graphic>();
        public virtual void ModifyMesh(Mesh mesh) { }
        public abstract void ModifyMesh(VertexHelper vh);
    }

    public class Shadow : BaseMeshEffect
    {
        public Color effectColor { get; set; } = new Color(0f, 0f, 0f, 0.5f);
        public Vector2 effectDistance { get; set; } = new Vector2(1f, -1f);
        public bool useGraphicAlpha { get; set; } = true;
        public override void ModifyMesh(VertexHelper vh) { }
    }
    public class Outline : Shadow { }
    public class PositionAsUV1 : BaseMeshEffect { public override void ModifyMesh(VertexHelper vh) { } }

    public class Mask : UIBehaviour
    {
        public bool showMaskGraphic { get; set; } = true;
        public RectTransform rectTransform => transform as RectTransform;
        public Graphic graphic => GetComponent<Graphic>();
        public virtual bool MaskEnabled() => IsActive();
    }
    public class RectMask2D : UIBehaviour
    {
        public Vector4 padding { get; set; }
        public Vector2Int softness { get; set; }
        public RectTransform rectTransform => transform as RectTransform;
        public Rect canvasRect => rectTransform.rect;
        public void AddClippable(IClippable c) { }
        public void RemoveClippable(IClippable c) { }
    }

    [RequireComponent(typeof(Canvas))]
    public class CanvasScaler : UIBehaviour
    {
        public enum ScaleMode { ConstantPixelSize, ScaleWithScreenSize, ConstantPhysicalSize }
        public enum ScreenMatchMode { MatchWidthOrHeight, Expand, Shrink }
        public enum Unit { Centimeters, Millimeters, Inches, Points, Picas }
        public ScaleMode uiScaleMode { get; set; }
        public Vector2 referenceResolution { get; set; } = new Vector2(800, 600);
        public ScreenMatchMode screenMatchMode { get; set; }
        public float matchWidthOrHeight { get; set; }
        public float scaleFactor { get; set; } = 1f;
        public float referencePixelsPerUnit { get; set; } = 100f;
    }

    [RequireComponent(typeof(Canvas))]
    public class GraphicRaycaster : BaseRaycaster
    {
        public enum BlockingObjects { None, TwoD, ThreeD, All }
        public bool ignoreReversedGraphics { get; set; } = true;
        public BlockingObjects blockingObjects { get; set; }
        public void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList) { }
    }

    public static class CanvasUpdateRegistry
    {
        public static void RegisterCanvasElementForLayoutRebuild(ICanvasElement element) { }
        public static void RegisterCanvasElementForGraphicRebuild(ICanvasElement element) { }
        public static bool IsRebuildingLayout() => false;
        public static bool IsRebuildingGraphics() => false;
    }
}
