// Stand-in for Unity's UnityEngine.UI layout: layout groups, ContentSizeFitter, AspectRatioFitter, LayoutRebuilder,
// LayoutUtility. A rebuild (LayoutRebuilder) places children top-left first and sizes fitted content from preferred sizes.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public interface ILayoutElement
    {
        void CalculateLayoutInputHorizontal(); void CalculateLayoutInputVertical();
        float minWidth { get; } float preferredWidth { get; }         float minHeight { get; } float preferredHeight { get; }         int layoutPriority { get; }
    }
    public interface ILayoutController { void SetLayoutHorizontal(); void SetLayoutVertical(); }
    public interface ILayoutGroup : ILayoutController { }
    public interface ILayoutSelfController : ILayoutController { }
    public interface ILayoutIgnorer { bool ignoreLayout { get; } }

    public static class LayoutUtility
    {
        static float Get(RectTransform rect, Func<ILayoutElement, float> pick, float fallback)
        {
            if (rect == null) return 0;
            float best = -1; int prio = int.MinValue;
            foreach (var e in rect.GetComponents<ILayoutElement>())
            {
                if (e is Behaviour b && !b.isActiveAndEnabled) continue;
                float v = pick(e);
                if (v < 0) continue;
                if (e.layoutPriority > prio || (e.layoutPriority == prio && v > best)) { best = v; prio = e.layoutPriority; }
            }
            return best >= 0 ? best : fallback;
        }
        public static float GetMinWidth(RectTransform rect) => Get(rect, e => e.minWidth, 0);
        public static float GetMinHeight(RectTransform rect) => Get(rect, e => e.minHeight, 0);
        /// <summary>
        /// Unity takes the larger of min and preferred and gives 0 when no element reports one.
        /// Here only preferred counts, and the fallback is the rect's current width (height below),
        /// so a plain RectTransform keeps its size.
        /// </summary>
        public static float GetPreferredWidth(RectTransform rect) => Get(rect, e => e.preferredWidth, rect != null ? rect.rect.width : 0);
        public static float GetPreferredHeight(RectTransform rect) => Get(rect, e => e.preferredHeight, rect != null ? rect.rect.height : 0);
        public static float GetMinSize(RectTransform rect, int axis) => axis == 0 ? GetMinWidth(rect) : GetMinHeight(rect);
        public static float GetPreferredSize(RectTransform rect, int axis) => axis == 0 ? GetPreferredWidth(rect) : GetPreferredHeight(rect);
    }

    [DisallowMultipleComponent, RequireComponent(typeof(RectTransform))]
    public abstract class LayoutGroup : UIBehaviour, ILayoutElement, ILayoutGroup
    {
        [SerializeField] protected RectOffset m_Padding = new RectOffset();
        [SerializeField] protected TextAnchor m_ChildAlignment = TextAnchor.UpperLeft;
        public RectOffset padding { get => m_Padding; set => m_Padding = value; }
        public TextAnchor childAlignment { get => m_ChildAlignment; set => m_ChildAlignment = value; }
        protected RectTransform rectTransform => transform as RectTransform;
        protected List<RectTransform> rectChildren => transform.Cast<Transform>().OfType<RectTransform>()
            .Where(c => c.gameObject.activeInHierarchy && !c.GetComponents<ILayoutIgnorer>().Any(i => i.ignoreLayout)).ToList();
        protected float preferredW, preferredH;
        public virtual void CalculateLayoutInputHorizontal() { }
        public abstract void CalculateLayoutInputVertical();
        public virtual float minWidth => preferredW;
        public virtual float preferredWidth => preferredW;
        public virtual float minHeight => preferredH;
        public virtual float preferredHeight => preferredH;
        public virtual int layoutPriority => 0;
        public abstract void SetLayoutHorizontal();
        public abstract void SetLayoutVertical();
        protected void SetDirty() => LayoutRebuilder.MarkLayoutForRebuild(rectTransform);
        protected override void OnEnable() => SetDirty();
        /// <summary>
        /// This is empty here. Unity's root layout group marks itself dirty when its own size
        /// changes, so a resize alone does not lay children out again in this stub.
        /// </summary>
        protected override void OnRectTransformDimensionsChange() { }
        /// <summary>A child added or taken away is laid out again (as Unity's group does).</summary>
        protected virtual void OnTransformChildrenChanged() => SetDirty();

        /// <summary>Places a child with its top-left corner at (x, -y) from the group's top-left, sized w × h.</summary>
        protected void Place(RectTransform child, float x, float y, float w, float h)
        {
            var r = rectTransform.rect;
            // Children are anchored at the centre, whereas Unity's layout groups anchor them to
            // the top-left corner.
            child.anchorMin = child.anchorMax = new Vector2(0.5f, 0.5f);
            child.sizeDelta = new Vector2(w, h);
            child.anchoredPosition = new Vector2(r.xMin + x + w * child.pivot.x, r.yMax - y - h * (1 - child.pivot.y));
        }
    }

    public abstract class HorizontalOrVerticalLayoutGroup : LayoutGroup
    {
        public float spacing { get; set; }
        public bool childControlWidth { get; set; } = true;
        public bool childControlHeight { get; set; } = true;
        public bool reverseArrangement { get; set; }

        protected void Layout(bool vertical)
        {
            var kids = rectChildren; if (reverseArrangement) kids.Reverse();
            // childAlignment is never read, so children always start at the top-left padding.
            // There is also no force-expand or flexible-size pass, which Unity uses to share out
            // leftover space.
            float cursor = vertical ? padding.top : padding.left, cross = 0;
            foreach (var c in kids)
            {
                float w = childControlWidth ? LayoutUtility.GetPreferredWidth(c) : c.rect.width;
                float h = childControlHeight ? LayoutUtility.GetPreferredHeight(c) : c.rect.height;
                if (vertical) { Place(c, padding.left, cursor, w, h); cursor += h + spacing; cross = Math.Max(cross, w); }
                else { Place(c, cursor, padding.top, w, h); cursor += w + spacing; cross = Math.Max(cross, h); }
            }
            if (kids.Count > 0) cursor -= spacing;
            if (vertical) { preferredH = cursor + padding.bottom; preferredW = cross + padding.horizontal; }
            else { preferredW = cursor + padding.right; preferredH = cross + padding.vertical; }
        }
    }

    public class VerticalLayoutGroup : HorizontalOrVerticalLayoutGroup
    {
        public override void CalculateLayoutInputVertical() => Layout(true);
        public override void SetLayoutHorizontal() => Layout(true);
        public override void SetLayoutVertical() => Layout(true);
    }

    public class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup
    {
        public override void CalculateLayoutInputVertical() => Layout(false);
        public override void SetLayoutHorizontal() => Layout(false);
        public override void SetLayoutVertical() => Layout(false);
    }

    public class GridLayoutGroup : LayoutGroup
    {
        public enum Axis { Horizontal, Vertical }
        public enum Constraint { Flexible, FixedColumnCount, FixedRowCount }
        public Axis startAxis { get; set; }
        public Vector2 cellSize { get; set; } = new Vector2(100, 100);
        public Vector2 spacing { get; set; }
        public Constraint constraint { get; set; }
        public int constraintCount { get; set; } = 2;

        void Layout()
        {
            var kids = rectChildren; int n = kids.Count;
            int cols;
            if (constraint == Constraint.FixedColumnCount) cols = Math.Max(1, constraintCount);
            else if (constraint == Constraint.FixedRowCount) cols = Math.Max(1, (n + constraintCount - 1) / Math.Max(1, constraintCount));
            else cols = Math.Max(1, (int)((rectTransform.rect.width - padding.horizontal + spacing.x + 0.001f) / (cellSize.x + spacing.x)));
            int rows = Math.Max(1, (n + cols - 1) / cols);
            for (int i = 0; i < n; i++)
            {
                int x = startAxis == Axis.Horizontal ? i % cols : i / rows, y = startAxis == Axis.Horizontal ? i / cols : i % rows;
                Place(kids[i], padding.left + x * (cellSize.x + spacing.x), padding.top + y * (cellSize.y + spacing.y), cellSize.x, cellSize.y);
            }
            // In Flexible mode, the preferred size follows the column count that fits the current
            // width. Unity's preferred column count is instead the ceiling of the square root of
            // the child count.
            preferredW = padding.horizontal + cols * cellSize.x + (cols - 1) * spacing.x;
            preferredH = padding.vertical + rows * cellSize.y + (rows - 1) * spacing.y;
        }
        public override void CalculateLayoutInputHorizontal() => Layout();
        public override void CalculateLayoutInputVertical() => Layout();
        public override void SetLayoutHorizontal() => Layout();
        public override void SetLayoutVertical() => Layout();
    }

    [ExecuteAlways, RequireComponent(typeof(RectTransform))]
    public class ContentSizeFitter : UIBehaviour, ILayoutSelfController
    {
        public enum FitMode { Unconstrained, MinSize, PreferredSize }
        public FitMode horizontalFit { get; set; }
        public FitMode verticalFit { get; set; }
        RectTransform rt => transform as RectTransform;
        void Fit(int axis, FitMode mode)
        {
            if (mode == FitMode.Unconstrained) return;
            float s = mode == FitMode.MinSize ? LayoutUtility.GetMinSize(rt, axis) : LayoutUtility.GetPreferredSize(rt, axis);
            rt.SetSizeWithCurrentAnchors((RectTransform.Axis)axis, s);
        }
        public virtual void SetLayoutHorizontal() => Fit(0, horizontalFit);
        public virtual void SetLayoutVertical() => Fit(1, verticalFit);
        protected override void OnEnable() => LayoutRebuilder.MarkLayoutForRebuild(rt);
    }

    [ExecuteAlways, RequireComponent(typeof(RectTransform)), DisallowMultipleComponent]
    public class AspectRatioFitter : UIBehaviour, ILayoutSelfController
    {
        public enum AspectMode { None, WidthControlsHeight, HeightControlsWidth, FitInParent, EnvelopeParent }
        public AspectMode aspectMode { get; set; }
        public float aspectRatio { get; set; } = 1;
        public virtual void SetLayoutHorizontal() { }
        public virtual void SetLayoutVertical()
        {
            var rt = transform as RectTransform;
            // FitInParent and EnvelopeParent leave the size alone here, where Unity sizes the rect
            // to fit inside or cover its parent.
            if (aspectMode == AspectMode.WidthControlsHeight) rt.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, rt.rect.width / aspectRatio);
            else if (aspectMode == AspectMode.HeightControlsWidth) rt.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, rt.rect.height * aspectRatio);
        }
    }

    public class LayoutRebuilder
    {
        static readonly HashSet<RectTransform> pending = new HashSet<RectTransform>();

        /// <summary>Lays out rect's subtree now: children first, then groups place their children, then fitters size themselves.</summary>
        public static void ForceRebuildLayoutImmediate(RectTransform layoutRoot)
        {
            if (layoutRoot == null) return;
            foreach (Transform c in layoutRoot) if (c is RectTransform rc && c.gameObject.activeInHierarchy) ForceRebuildLayoutImmediate(rc);
            foreach (var e in layoutRoot.GetComponents<ILayoutElement>()) { e.CalculateLayoutInputHorizontal(); e.CalculateLayoutInputVertical(); }
            // Each child subtree, including its groups, is finished before this group places and
            // sizes that child. Unity sets layout from the parent down, horizontal before
            // vertical.
            foreach (var g in layoutRoot.GetComponents<ILayoutGroup>()) { g.SetLayoutHorizontal(); g.SetLayoutVertical(); }
            foreach (var f in layoutRoot.GetComponents<ILayoutSelfController>()) { f.SetLayoutHorizontal(); f.SetLayoutVertical(); }
        }

        /// <summary>Queues a rebuild of the outermost layout root above rect, done at the end of the frame.</summary>
        public static void MarkLayoutForRebuild(RectTransform rect)
        {
            if (rect == null) return;
            var root = rect;
            for (var p = rect.parent as RectTransform; p != null && p.GetComponent<ILayoutController>() != null; p = p.parent as RectTransform) root = p;
            if (pending.Add(root))
                Engine.FrameEndedOnce(() => { pending.Remove(root); if (root) ForceRebuildLayoutImmediate(root); });
        }
    }
}
