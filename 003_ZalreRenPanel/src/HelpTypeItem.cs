/*
 * Represents one collapsible help category. Its header shows the PaterTitle of the step list under
 * key 0, and its HelpSubList shows the sub-category buttons. Each click toggles IsOpen, which
 * swaps the collapsed and expanded indicator objects, shows or hides the sub-list, and resizes
 * this item to cover either the expanded list or only the header.
 */
using System.Collections.Generic;
using Melvitor.Rex.Mapping;
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen.Models.CoreModels;

public class HelpTypeItem : ViewBehaviour<Dictionary<int, List<HelpManualStep>>>
{
    /// <summary>
    /// Item下面的子菜单列表
    /// </summary>
    public HelpSubList HelpSubList;

    /// <summary>
    /// 最顶上的标题物体
    /// </summary>
    public RectTransform Content;

    /// <summary>
    /// 折叠状态展示
    /// </summary>
    public GameObject rightObj;

    /// <summary>
    /// 展开状态展示
    /// </summary>
    public GameObject downObj;

    /// <summary>
    /// 标题文本
    /// </summary>
    public Text Title;
    
    /// <summary>
    /// 是否打开
    /// </summary>
    private bool _isOpen;
    public bool IsOpen
    {
        get => _isOpen;
        set
        {
            _isOpen = value;
            rightObj.SetActive(!_isOpen);
            downObj.SetActive(_isOpen);
            // Opening also makes the sub-list rebuild its buttons through HelpSubList.IsOpen.
            HelpSubList.IsOpen = value;
        }
    }

    private DataManager _dataManager;

    /// <summary>
    /// Resolved from the global mapper on first use and cached for later reads.
    /// </summary>
    private DataManager DataManager
    {
        get
        {
            if (_dataManager == null)
            {
                _dataManager = RexMapper.Global.Get<DataManager>();
            }

            return _dataManager;
        }
    }

    /// <summary>
    /// 更新显示
    /// </summary>
    public override void UpdateDisplay()
    {
        base.UpdateDisplay();
        
        Listeners?.Dispose();
        Listeners += GetComponent<Button>().AsRexListener().Subscribe(_ =>
        {
            OnClick();
        });
        
        // Sets the backing field to closed without touching the visuals, so the OnClick at the end
        // toggles the item open: every rebuilt item starts expanded.
        _isOpen = false;
        HelpSubList.SetData(DisplayedData);
        List<HelpManualStep> _helpManualSteps = new List<HelpManualStep>();
        // Requires key 0 with at least one step; that first step supplies the header title.
        DisplayedData.TryGetValue(0, out _helpManualSteps);
        Title.text = _helpManualSteps[0].PaterTitle;
        OnClick();
    }

    /// <summary>
    /// 清理显示
    /// </summary>
    public override void ClearDisplay()
    {
        base.ClearDisplay();
    }

    /// <summary>
    /// 点击标签，菜单展开收起
    /// </summary>
    private void OnClick()
    {
        IsOpen = !_isOpen;
        RectTransform _rect = GetComponent<RectTransform>();
        if (IsOpen)
        {
            RectTransform _rectHelpSubList = HelpSubList.GetComponent<RectTransform>();
            // The expanded height reaches the bottom of the sub-list: its downward offset plus its
            // own height. Example: anchoredPosition.y of -60 and a height of 200 give 260.
            float _height =
                -_rectHelpSubList.anchoredPosition.y + _rectHelpSubList.sizeDelta.y;
            float _width = _rect.sizeDelta.x;
            _rect.sizeDelta = new Vector2(_width, _height);
        }
        else
        {
            // When collapsed, the item takes the size of the header Content.
            _rect.sizeDelta = Content.sizeDelta;
        }
    }
}
