// Stand-in for the EnhancedScroller plug-in (EnhancedUI.EnhancedScroller): a recycling list that asks its delegate for the
// number of cells, each cell's size and the cell views it shows, and creates those views for real under its container.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace EnhancedUI.EnhancedScroller
{
    public interface IEnhancedScrollerDelegate
    {
        int GetNumberOfCells(EnhancedScroller scroller);
        float GetCellViewSize(EnhancedScroller scroller, int dataIndex);
        EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex);
    }

    public delegate void CellViewVisibilityChangedDelegate(EnhancedScrollerCellView cellView);
    public delegate void CellViewWillRecycleDelegate(EnhancedScrollerCellView cellView);
    public delegate void ScrollerScrolledDelegate(EnhancedScroller scroller, Vector2 val, float scrollPosition);
    public delegate void CellViewInstantiated(EnhancedScroller scroller, EnhancedScrollerCellView cellView);
    public delegate void CellViewReused(EnhancedScroller scroller, EnhancedScrollerCellView cellView);

    public class EnhancedScrollerCellView : MonoBehaviour
    {
        public string cellIdentifier;
        [NonSerialized] public int cellIndex;
        [NonSerialized] public int dataIndex;
        [NonSerialized] public bool active;
        [NonSerialized] public bool selected;
        public virtual void RefreshCellView() { }
        /// <summary>Marks this view as the selected one (EnhancedScroller.SetCellViewSelectByIndex).</summary>
        public virtual void SetSelect() { selected = true; }
        public virtual void ResetSelect() { selected = false; }
        /// <summary>Called by the game's delegates when the scroller recycles this view (cellViewWillRecycle).</summary>
        public virtual void RemoveObj() { }
    }

    public class EnhancedScroller : MonoBehaviour
    {
        public enum ScrollDirectionEnum { Vertical, Horizontal }

        /// <summary>When true (default) every cell is shown (no virtualization), so the console screen lists whole lists.</summary>
        public static bool ShowAllCells = true;
        /// <summary>Upper bound of cells shown at once.</summary>
        public static int MaxShownCells = 500;

        public ScrollDirectionEnum scrollDirection;
        public float spacing;
        public RectOffset padding = new RectOffset();
        public float lookAheadBefore, lookAheadAfter;
        public CellViewVisibilityChangedDelegate cellViewVisibilityChanged;
        public CellViewWillRecycleDelegate cellViewWillRecycle;
        public ScrollerScrolledDelegate scrollerScrolled;
        public CellViewInstantiated cellViewInstantiated;
        public CellViewReused cellViewReused;

        IEnhancedScrollerDelegate dlg;
        readonly List<EnhancedScrollerCellView> activeViews = new List<EnhancedScrollerCellView>();
        readonly List<EnhancedScrollerCellView> recycled = new List<EnhancedScrollerCellView>();
        readonly List<float> sizes = new List<float>();
        readonly List<float> offsets = new List<float>();
        RectTransform container;
        float scrollPosition;

        public IEnhancedScrollerDelegate Delegate { get => dlg; set { dlg = value; } }
        public RectTransform Container => container ??= MakeContainer();
        public float ScrollRectSize { get { var r = ((RectTransform)transform).rect; return scrollDirection == ScrollDirectionEnum.Vertical ? r.height : r.width; } }
        public float ScrollSize => Math.Max(0, TotalSize - ScrollRectSize);
        float TotalSize => sizes.Count == 0 ? 0 : offsets[^1] + sizes[^1] + (scrollDirection == ScrollDirectionEnum.Vertical ? padding.bottom : padding.right);

        RectTransform MakeContainer()
        {
            var sr = GetComponent<ScrollRect>();
            var go = new GameObject("Container", typeof(RectTransform));
            go.transform.SetParent(sr != null && sr.content != null ? sr.content : transform, false);
            if (sr != null && sr.content == null) sr.content = (RectTransform)go.transform;
            return (RectTransform)go.transform;
        }

        /// <summary>Recycles the shown views, asks the delegate for cells and sizes again and shows the cells in view.</summary>
        public void ReloadData(float scrollPositionFactor = 0)
        {
            ClearActive();
            sizes.Clear(); offsets.Clear();
            if (dlg == null) return;
            int n = dlg.GetNumberOfCells(this);
            float pos = scrollDirection == ScrollDirectionEnum.Vertical ? padding.top : padding.left;
            for (int i = 0; i < n; i++)
            {
                float s = dlg.GetCellViewSize(this, i);
                offsets.Add(pos); sizes.Add(s);
                pos += s + spacing;
            }
            var rt = Container;
            var size = rt.sizeDelta;
            if (scrollDirection == ScrollDirectionEnum.Vertical) size.y = TotalSize; else size.x = TotalSize;
            rt.sizeDelta = size;
            scrollPosition = Mathf.Clamp(scrollPositionFactor * ScrollSize, 0, ScrollSize);
            ShowVisible();
        }

        void ShowVisible()
        {
            int first = 0, last = sizes.Count - 1;
            if (!ShowAllCells)
            {
                float end = scrollPosition + ScrollRectSize;
                first = offsets.FindIndex(o => o + 0.001f >= scrollPosition - lookAheadBefore) ; if (first < 0) first = sizes.Count;
                if (first > 0 && offsets[first] > scrollPosition) first--;
                last = offsets.FindLastIndex(o => o <= end + lookAheadAfter);
            }
            last = Math.Min(last, first + MaxShownCells - 1);
            foreach (var v in activeViews.ToArray()) if (v.dataIndex < first || v.dataIndex > last) Recycle(v);
            for (int i = first; i <= last && i < sizes.Count; i++)
            {
                if (activeViews.Any(v => v.dataIndex == i)) continue;
                EnhancedScrollerCellView view;
                // This stub has no looping, so cellIndex is always passed equal to dataIndex,
                // unlike EnhancedScroller, where the two differ when Loop is on. An exception from
                // the delegate is logged here and that cell is skipped, while EnhancedScroller
                // does not catch it.
                try { view = dlg.GetCellView(this, i, i); }
                catch (Exception e) { Debug.LogException(e); continue; }
                if (view == null) continue;
                view.cellIndex = i; view.dataIndex = i; view.active = true;
                recycled.Remove(view);
                if (view.transform.parent != Container) view.transform.SetParent(Container, false);
                if (!activeViews.Contains(view)) activeViews.Add(view);
                Place(view, i);
                view.gameObject.SetActive(true);
                cellViewVisibilityChanged?.Invoke(view);
            }
            // keep sibling order = data order
            foreach (var v in activeViews.OrderBy(v => v.dataIndex)) v.transform.SetAsLastSibling();
        }

        void Place(EnhancedScrollerCellView v, int i)
        {
            if (!(v.transform is RectTransform rt)) return;
            var s = rt.sizeDelta;
            if (scrollDirection == ScrollDirectionEnum.Vertical) { s.y = sizes[i]; rt.sizeDelta = s; rt.anchoredPosition = new Vector2(rt.anchoredPosition.x, -offsets[i]); }
            else { s.x = sizes[i]; rt.sizeDelta = s; rt.anchoredPosition = new Vector2(offsets[i], rt.anchoredPosition.y); }
        }

        void Recycle(EnhancedScrollerCellView v)
        {
            cellViewWillRecycle?.Invoke(v);
            activeViews.Remove(v);
            if (!v) return;
            v.active = false;
            v.gameObject.SetActive(false);
            if (!recycled.Contains(v)) recycled.Add(v);
            cellViewVisibilityChanged?.Invoke(v);
        }

        /// <summary>A view for the delegate's GetCellView: a recycled one with the same cellIdentifier, or a new clone of the prefab.</summary>
        public EnhancedScrollerCellView GetCellView(EnhancedScrollerCellView cellPrefab)
        {
            // This stub reuses a recycled view only when both its cellIdentifier and its component
            // type match the prefab. EnhancedScroller matches recycled views on cellIdentifier
            // alone.
            var reuse = recycled.FirstOrDefault(v => v && v.cellIdentifier == cellPrefab.cellIdentifier && v.GetType() == cellPrefab.GetType());
            if (reuse != null)
            {
                recycled.Remove(reuse);
                cellViewReused?.Invoke(this, reuse);
                return reuse;
            }
            var go = Instantiate(cellPrefab.gameObject, Container, false);
            go.name = cellPrefab.name;
            var view = go.GetComponent(cellPrefab.GetType()) as EnhancedScrollerCellView ?? go.GetComponent<EnhancedScrollerCellView>();
            cellViewInstantiated?.Invoke(this, view);
            return view;
        }

        public EnhancedScrollerCellView GetCellViewAtDataIndex(int dataIndex) => activeViews.FirstOrDefault(v => v && v.dataIndex == dataIndex);
        public void RefreshActiveCellViews() { foreach (var v in activeViews.ToArray()) if (v) v.RefreshCellView(); }
        public void ClearActive() { foreach (var v in activeViews.ToArray()) Recycle(v); }
        /// <summary>Selects the view of dataIndex (SetSelect) and deselects the others (ResetSelect).</summary>
        public void SetCellViewSelectByIndex(int dataIndex)
        {
            foreach (var v in activeViews.ToArray()) { if (!v) continue; if (v.dataIndex == dataIndex) v.SetSelect(); else v.ResetSelect(); }
        }
        public void Resize(bool keepPosition)
        {
            float old = scrollPosition;
            ReloadData();
            if (keepPosition) SetScrollPositionImmediately(old);
        }
        public void Resize() => Resize(true);
        public void SetScrollPositionImmediately(float pos)
        {
            scrollPosition = Mathf.Clamp(pos, 0, ScrollSize);
            var sr = GetComponent<ScrollRect>();
            if (sr != null)
            {
                float n = ScrollSize <= 0 ? 0 : scrollPosition / ScrollSize;
                if (scrollDirection == ScrollDirectionEnum.Vertical) sr.verticalNormalizedPosition = 1 - n; else sr.horizontalNormalizedPosition = n;
            }
            if (dlg != null && sizes.Count > 0) ShowVisible();
            // The Vector2 argument is always zero in this stub. EnhancedScroller passes the
            // ScrollRect's scroll value there.
            scrollerScrolled?.Invoke(this, Vector2.zero, scrollPosition);
        }
    }
}
