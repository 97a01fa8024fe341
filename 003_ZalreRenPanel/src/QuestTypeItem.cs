/*
 * A collapsible header for one quest category. It shows the category name and feeds that
 * category's quests into a QuestSubList, adding the 随机 quests when the category is 主线. A click
 * toggles the sub list. Opening stretches this item down to the bottom of the sub list, and
 * closing shrinks it back to Content's size. The registered callback then lets the owner re-lay
 * itself out. Each UpdateDisplay leaves the item expanded, because InitView clears the flag and
 * then flips it through OnClick.
 */
using System;
using System.Linq;
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen.Models.QuestModels;

/// <summary>
/// Carries the quest category that a QuestTypeItem displays.
/// </summary>
public class QuestTypeItemVO
{
    public QuestType type;
}

public class QuestTypeItem : ViewBehaviour<QuestTypeItemVO>
{
    public Text Title;
    public Image TipImg;
    public Sprite rightSpr;
    public Sprite downSpr;
    public GameObject rightObj;
    public GameObject downObj;
    public QuestSubList QuestSubList;
    public RectTransform Content;
    private bool _isOpen;

    private UpdateSizeCallBack updateSizeCallBack;

    public delegate void UpdateSizeCallBack();

    /// <summary>
    /// Swaps the right and down arrow objects, then forwards the state to QuestSubList, which
    /// rebuilds its buttons when opened.
    /// </summary>
    public bool IsOpen
    {
        get
        {
            return _isOpen;
        }
        set
        {
            _isOpen = value;
            rightObj.SetActive(!_isOpen);
            downObj.SetActive(_isOpen);
            
            QuestSubList.IsOpen = value;
        }
    }
    
    public override void UpdateDisplay()
    {
        base.UpdateDisplay();

        Title.text = Get<DataManager>().Task.QuestTypeConst.GetInfo(DisplayedData.type).Name;
        var list =  Get<DataManager>().Task.GetQuestListByType(DisplayedData.type);
        // For 主线 the list shown is its own quests followed by the 随机 quests.
        if (DisplayedData.type == QuestType.主线)
        {
            list = list.Concat(Get<DataManager>().Task.GetQuestListByType(QuestType.随机)).ToList();
        }
        
        Listeners?.Dispose();
        QuestSubList.SetData(list);
        
        Listeners += GetComponent<Button>().AsRexListener().Subscribe((_) =>
        {
            OnClick();
        });

        InitView();

        // InitView has already fired the callback through OnClick, so a registered callback runs
        // twice per refresh.
        if(updateSizeCallBack != null)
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
        //默认折叠
        _isOpen = false;
        OnClick();
    }

    /// <summary>
    /// 设置滑动框大小改变时回调
    /// </summary>
    /// <param name="callBack"></param>
    public void SetUpdateSizeCallBack(UpdateSizeCallBack callBack)
    {
        updateSizeCallBack = callBack;
    }
    /// <summary>
    /// 释放回调
    /// </summary>
    public void ClearUpdateSizeCallBack()
    {
        updateSizeCallBack = null;
    }

    private void OnClick()
    {
        IsOpen = !_isOpen;
        
        RectTransform rect = GetComponent<RectTransform>();
        if (IsOpen)
        {
            RectTransform subListRect = QuestSubList.GetComponent<RectTransform>();
            // The height reaches the bottom of the sub list. For example, a sub list placed at y =
            // -40 with height 200 gives 240.
            float height = -subListRect.anchoredPosition.y + subListRect.sizeDelta.y;
            float width = rect.sizeDelta.x;
            rect.sizeDelta = new Vector2(width,height);
        }
        else
        {
            // Closing copies Content's full size, width included.
            rect.sizeDelta = Content.sizeDelta;
        }
        if(updateSizeCallBack != null)
        {
            updateSizeCallBack();
        }
    }
}
