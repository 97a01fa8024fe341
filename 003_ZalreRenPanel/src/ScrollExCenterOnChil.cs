/*
 * Snaps a ScrollRect's content so that one child sits at the centre of the viewport, and scales
 * that child relative to the others. UpdateDisplay fills the content with pooled Preb copies, each
 * bound to one U item. SetData then has init measure the children into _childrenPos, which holds
 * the content offset that centres each child. During a drag, the nearest offset only decides which
 * index is centred for scaling; when the drag ends, a DOTween move glides the content to that
 * offset. All of these share _curCenterChildIndex, which is -1 while a drag is beginning.
 */
using DG.Tweening;
using Melvitor.UnityRex;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Melvitor.Extensions;

/// <summary>
/// T is the view component on each Preb copy and takes one U through SetData, while this component
/// is bound to the whole List&lt;U&gt;.
/// </summary>
public class ScrollExCenterOnChil<T, U> : ViewBehaviour<List<U>>, IEndDragHandler, IDragHandler, IBeginDragHandler
    where T : ViewBehaviour<U> where U : class
{
    [Header("对齐中点速度")]
    public float ToCenterTime = 0.5f;

    [Header("中心点放大倍数")]
    public float CenterScale = 1f;
    [Header("非中心点放大倍数")]
    public float UnCenterScale = 0.9f;

    protected ScrollRect _scrollView;
    protected Transform _content;
    protected RectTransform _content_recttsf;
    /// <summary>
    /// Holds one content offset per child, in child order. init builds it and FindClosestChildPos
    /// reads it, relying on the values only decreasing for horizontal scrolling or only increasing
    /// for vertical.
    /// </summary>
    protected List<float> _childrenPos = new List<float>();
    protected int _curCenterChildIndex = -1;
    protected float _targetPos;

    public ScrollDir Dir;

    public GameObject Preb;

    List<T> prebLists;

    /// <summary>
    /// Returns null (default) when the content is missing or no child is centred, including the -1
    /// set when a drag begins.
    /// </summary>
    public T CurCenterChildItem
    {
        get
        {
            var t = default(T);
            if (_content != null && _curCenterChildIndex >= 0 && _curCenterChildIndex < _content.childCount)
            {
                t = _content.GetChild(_curCenterChildIndex).GetComponent<T>();
            }
            return t;
        }
    }

    /// <summary>
    /// Index -1 matches no child, so every child takes UnCenterScale while no centre is picked.
    /// </summary>
    public void SetCellScale()
    {
        var lo = default(GameObject);

        for (int i = 0; i < _content.childCount; i++)
        {
            lo = _content.GetChild(i).gameObject;
            if (i == _curCenterChildIndex)
            {
                lo.transform.localScale = CenterScale * Vector3.one;
            }
            else
            {
                lo.transform.localScale = UnCenterScale * Vector3.one;
            }
        }

    }


    protected override void Awake()
    {
        base.Awake();

        _scrollView = GetComponent<ScrollRect>();//解决一个页面多个滑动框可以控制
        // Returning here leaves _content null, and the later methods all read _content, so the
        // component needs a ScrollRect on the same GameObject.
        if (_scrollView == null)
        {
            Debug.LogError("ScrollRect is null");
            return;
        }
        _content = _scrollView.content;
        _content_recttsf = _content.GetComponent<RectTransform>();
    }

    public override void UpdateDisplay()
    {
        base.UpdateDisplay();

        CreateItem();
    }

    /// <summary>
    /// Data items and created children share an index, so child i shows DisplayedData[i]. The
    /// "Preb" pool key must match the one ClearItemList recycles with.
    /// </summary>
    private void CreateItem()
    {
        ClearItemList();

        for (int i = 0; i < DisplayedData.Count; i++)
        {
            var item = ObjectPool.GetInstance()
                .GetObj("Preb", Preb);
            item.transform.SetParent(_content, false);
            var t = item.GetComponent<T>();
            t.SetData(DisplayedData[i]);
            prebLists.Add(t);
        }
    }

    private void ClearItemList()
    {
        if (prebLists == null)
        {
            prebLists = new List<T>();
        }

        for (int i = prebLists.Count - 1; i >= 0; i--)
        {
            T cell = prebLists[i];
            ObjectPool.GetInstance().RecycleObj(cell.gameObject, "Preb");
            prebLists.Remove(cell);
        }
        // Detaching after recycling empties the content, so new copies start at child index 0.
        _content.DetachChildren();
    }


    public override void SetData(List<U> displayedData)
    {
        base.SetData(displayedData);

        // init measures whatever children _content holds when it runs, so the offsets match the
        // data only if those children already exist.
        init();
    }
    private void init()
    {

        LayoutGroup layout = null;

        layout = _content.GetComponent<LayoutGroup>();

        float space = 0;

        // A missing LayoutGroup only logs an error and execution continues. No layout branch then
        // matches, _childrenPos stays empty, and the snap below targets 0 with index -1.
        if (layout == null)
        {
            Debug.LogError("LayoutGroup component is null");
        }

        // Unrestricted movement lets the content travel past its edges, which is required to
        // centre the first and last children.
        _scrollView.movementType = ScrollRect.MovementType.Unrestricted;

        _childrenPos.Clear();

        switch (Dir)
        {
            case ScrollDir.Horizontal:
                if (layout is HorizontalLayoutGroup)
                {
                    // Child 0 is centred by half the viewport width minus half that child's width.
                    // Each later offset moves left by the two half-widths plus spacing. For
                    // example, a 600-wide viewport, 200-wide children and spacing 20 give 200, -20
                    // and -240.
                    var pos = _scrollView.GetComponent<RectTransform>().rect.width * 0.5f - (_content.childCount > 0 ? GetChildItemWidth(0) : 0f) * 0.5f;
                    space = (layout as HorizontalLayoutGroup).spacing;
                    _childrenPos.Add(pos);
                    for (int i = 1; i < _content.childCount; i++)
                    {
                        pos -= GetChildItemWidth(i) * 0.5f + GetChildItemWidth(i - 1) * 0.5f + space;
                        _childrenPos.Add(pos);
                    }
                }
                else if (layout is GridLayoutGroup)
                {
                    var grid = layout as GridLayoutGroup;
                    // Same idea with one cell size for all children: a 600-wide viewport and
                    // 100-wide cells spaced 10 give 250, 140 and 30. The loop runs childCount - 1
                    // times after the first entry, giving one offset per child.
                    var pos = _scrollView.GetComponent<RectTransform>().rect.width * 0.5f - grid.cellSize.x * 0.5f;
                    _childrenPos.Add(pos);
                    for (int i = 0; i < _content.childCount - 1; i++)
                    {

                        pos -= grid.cellSize.x + grid.spacing.x;
                        _childrenPos.Add(pos);
                    }
                }
                else
                {
                    Debug.LogError("Horizontal ScrollView is using VerticalLayoutGroup");
                }


                break;
            case ScrollDir.Vertical:
                if (layout is VerticalLayoutGroup)
                {
                    // Vertical offsets start below the middle and rise. For example, a 400-high
                    // viewport and 100-high children spaced 10 give -150, -40 and 70.
                    var pos = -_scrollView.GetComponent<RectTransform>().rect.height * 0.5f + (_content.childCount > 0 ? GetChildItemHeight(0) : 0f) * 0.5f;
                    space = (layout as VerticalLayoutGroup).spacing;
                    _childrenPos.Add(pos);
                    for (int i = 1; i < _content.childCount; i++)
                    {
                        pos += GetChildItemHeight(i) * 0.5f + GetChildItemHeight(i - 1) * 0.5f + space;
                        _childrenPos.Add(pos);
                    }
                }
                else if (layout is GridLayoutGroup)
                {
                    var grid = layout as GridLayoutGroup;
                    var pos = -_scrollView.GetComponent<RectTransform>().rect.height * 0.5f + grid.cellSize.y * 0.5f;
                    _childrenPos.Add(pos);
                    for (int i = 1; i < _content.childCount; i++)
                    {

                        pos += grid.cellSize.y + grid.spacing.y;
                        _childrenPos.Add(pos);
                    }
                }
                else
                {
                    Debug.LogError("Vertical ScrollView is using HorizontalLayoutGroup");
                }
                break;
        }



        // Resets x to 0 (and z, since the Vector2 is widened with z 0) and stops inertia before
        // choosing the starting child, so every SetData starts from the same horizontal place.
        _content.localPosition = new Vector2(0, _content.localPosition.y);
        _scrollView.StopMovement();

        switch (Dir)
        {
            case ScrollDir.Horizontal:
                // With the content at 0 and offsets 200, -20 and -240, child 1 is nearest
                // (distance 20) and becomes the centre.
                _targetPos = FindClosestChildPos(_content.localPosition.x, out _curCenterChildIndex);
                _content.DOLocalMoveX(_targetPos, ToCenterTime);
                break;
            case ScrollDir.Vertical:
                _targetPos = FindClosestChildPos(_content.localPosition.y, out _curCenterChildIndex);
                _content.DOLocalMoveY(_targetPos, ToCenterTime);
                break;
        }

        SetCellScale();
    }



    /// <summary>
    /// Linear scan that stops at the first offset farther away than the best so far, which is
    /// correct only because the offsets are monotonic. On an empty list it returns 0 and sets the
    /// index to -1.
    /// </summary>
    protected float FindClosestChildPos(float currentPos, out int curCenterChildIndex)
    {
        float childPos = 0;
        float offset = float.PositiveInfinity;
        curCenterChildIndex = -1;
        for (int i = 0; i < _childrenPos.Count; i++)
        {
            float tmpPos = _childrenPos[i];
            float tmpOffset = Mathf.Abs(tmpPos - currentPos);
            if (tmpOffset < offset)
            {
                offset = tmpOffset;
                childPos = tmpPos;
                curCenterChildIndex = i;
            }
            else
            {
                break;
            }
        }
        return childPos;
    }


    protected float GetChildItemWidth(int index)
    {
        // sizeDelta equals a child's size only when its anchors coincide, so the centring offsets
        // are right only for such children.
        return (_content.GetChild(index) as RectTransform).sizeDelta.x;
    }
    protected float GetChildItemHeight(int index)
    {
        return (_content.GetChild(index) as RectTransform).sizeDelta.y;
    }
    /// <summary>
    /// While dragging, only the centred index and the scales change. No tween runs, so the content
    /// follows the pointer.
    /// </summary>
    public void OnDrag(PointerEventData eventData)
    {
        switch (Dir)
        {
            case ScrollDir.Horizontal:
                _targetPos = FindClosestChildPos(_content.localPosition.x, out _curCenterChildIndex);
                break;
            case ScrollDir.Vertical:
                _targetPos = FindClosestChildPos(_content.localPosition.y, out _curCenterChildIndex);
                break;
        }
        SetCellScale();
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        // Stops ScrollRect inertia so it does not move the content while the snap tween runs.
        _scrollView.StopMovement();
        switch (Dir)
        {
            case ScrollDir.Horizontal:
                _targetPos = FindClosestChildPos(_content.localPosition.x, out _curCenterChildIndex);
                _content.DOLocalMoveX(_targetPos, ToCenterTime);
                break;
            case ScrollDir.Vertical:
                _targetPos = FindClosestChildPos(_content.localPosition.y, out _curCenterChildIndex);
                _content.DOLocalMoveY(_targetPos, ToCenterTime);
                break;
        }
        SetCellScale();
    }

    public void OnBeginDrag(PointerEventData eventData)
    {

        // Kills any running snap tween so it does not pull against the drag. It also clears the
        // centre, so every child drops to UnCenterScale at the next SetCellScale.
        _content.DOKill();
        _curCenterChildIndex = -1;
    }
}
