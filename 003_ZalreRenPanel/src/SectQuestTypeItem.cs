/*
 * A collapsible header for one sect quest subtype, owning a SectQuestSubList of that subtype's
 * quests. Each refresh reloads the title and quest keys and reopens the header. Toggling swaps the
 * arrow sprite, shows or hides the sub-list and resizes the header, then calls an optional size
 * callback so whoever registered it can lay out again.
 */
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen.Models.SectModels;
using ZalreRen.Models.CoreModels;
using DG.Tweening;

public class SectQuestTypeItemVO
{
    public SectQustSubType type;
}

public class SectQuestTypeItem : ViewBehaviour<SectQuestTypeItemVO>
{
    public delegate void UpdateSizeCallBack();
    private UpdateSizeCallBack updateSizeCallBack;

    public Text Title;
    public Image TipImg;
    public Sprite rightSpr;
    public Sprite downSpr;
    public SectQuestSubList QuestSubList;
    public RectTransform Content;
    private bool _isOpen = false;
    /// <summary>
    /// Setting it also swaps the arrow sprite at native size and opens or closes the sub-list,
    /// which rebuilds its buttons when opened.
    /// </summary>
    public bool IsOpen
    {
        get { return _isOpen; }
        set
        {
            _isOpen = value;
            TipImg.sprite = _isOpen ? downSpr : rightSpr;
            TipImg.SetNativeSize();
            QuestSubList.IsOpen = value;
        }
    }
    public override void UpdateDisplay()
    {
        base.UpdateDisplay();
        Title.text = GameConfigInfo.Default.SectQuestSubTypeConst.GetInfo(DisplayedData.type).Name;
        var MainQuests = Get<DataManager>().Task.GetSectHasQuestListByType(DisplayedData.type);
        Listeners?.Dispose(); 
        QuestSubList.SetData(MainQuests);
        // 点击事件
        Listeners += GetComponent<Button>().AsRexListener().Subscribe(_ => OnClick());

        // InitView clears the flag and then toggles, so every refresh ends with the header
        // expanded.
        InitView();

        if (updateSizeCallBack != null)
        {
            updateSizeCallBack();
        }
    }
    public override void ClearDisplay()
    {
        base.ClearDisplay();

        
    }

    void InitView()
    {
        _isOpen = false;
        OnClick();
    }

    public void SetUpdateSizeCallBack(UpdateSizeCallBack callBack)
    {
        updateSizeCallBack = callBack;
    }

    public void ClearUpdateSizeCallBack()
    {
        updateSizeCallBack = null;
    }

    /// <summary>
    /// Flips IsOpen, then sizes the header: closing applies Content's size at once, while opening
    /// defers the sizing. The callback runs now and, when opening, runs again after the deferred
    /// resize, so listeners see both the immediate and the final height.
    /// </summary>
    void OnClick()
    {
        IsOpen = !_isOpen;
        RectTransform ReferTrans = GetComponent<RectTransform>();
        if (IsOpen)
        {
            // The sub-list sets its own height 0.1 s after it opens (SectQuestSubList.UpdateDisplay),
            // so the expanded height is read once it has, unless the header was closed meanwhile.
            DOVirtual.DelayedCall(0.1f, () =>
            {
                if (!IsOpen)
                {
                    return;
                }
                RectTransform SectQuestRect = QuestSubList.GetComponent<RectTransform>();
                // Expanded height is the sub-list's height plus its downward offset in the item.
                float heigth = -SectQuestRect.anchoredPosition.y + SectQuestRect.sizeDelta.y;
                float width = ReferTrans.sizeDelta.x;
                ReferTrans.sizeDelta = new Vector2(width, heigth);
                if (updateSizeCallBack != null)
                {
                    updateSizeCallBack();
                }
            });
        }
        else
        {
            // The collapsed size is the Content rect's full sizeDelta, width included.
            ReferTrans.sizeDelta = Content.sizeDelta;
        }
        if (updateSizeCallBack != null)
        {
            updateSizeCallBack();
        }
    }


}
