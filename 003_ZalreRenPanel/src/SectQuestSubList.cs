/*
 * Lists the quests of one sect subtype as pooled buttons. Clicking a button broadcasts its quest
 * key through Rexes.SelectSectQuestInfo, and every broadcast repaints the buttons so the chosen
 * one is highlighted. Opening the list rebuilds it, and 0.1 s later its height is recomputed from
 * the button container; SectQuestTypeItem waits the same delay before reading that height.
 */
using DG.Tweening;
using Melvitor;
using Melvitor.Rex;
using Melvitor.UnityRex;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen;
using ZalreRen.Models.QuestModels;

public class SectQuestSubList : ViewBehaviour<List<string>>
{
    private List<Button> buttons = new List<Button>();
    public Transform ButtonList;
    public GameObject Button;
    public Sprite Default;
    public Sprite Show;
    public string DefaultColor;
    public string ShowColor;

    /// <summary>
    /// Write-only. Closing just hides the object, while opening shows it and rebuilds the buttons.
    /// </summary>
    public bool IsOpen
    {
        set
        {
            gameObject.SetActive(value);
            if (value)
            {
                UpdateDisplay();
            }
        }
    }

    public override void UpdateDisplay()
    {
        base.UpdateDisplay();
        ClearItemList();
        Listeners?.Dispose();
        foreach (var item in DisplayedData)
        {
            var quest = DataStorage.GetObject<QuestInfo>(item);
            // Keys whose QuestInfo is missing get no button.
            if (quest != null)
            {
                var itemGo = ObjectPool.GetInstance().GetObj("QuestItemButton", Button);
                var itemButton = itemGo.GetComponent<Button>();
                buttons.Add(itemButton);
                itemGo.transform.SetParent(ButtonList, false);
                itemButton.GetComponentInChildren<Text>().text = quest.Title;
                
                // 注册点击事件
                Listeners += itemButton.AsRexListener().Subscribe(_ => Rexes.SelectSectQuestInfo.Invoke(item));
                // 点击事件监听
                Listeners += Rexes.SelectSectQuestInfo.AsRexListener().Subscribe((o)=> UpdateButtonsState(o.Arg1));
            }
        }
        DOVirtual.DelayedCall(0.1f, () => UpdateSize());
    }

    void UpdateButtonsState(string quest)
    {
        // A key that is not in this list gives -1, so every button gets the Default sprite.
        int index = DisplayedData.IndexOf(quest);
        for (int i = 0, len = buttons.Count; i < len; i++)
        {
            if(i == index)
            {
                buttons[i].image.sprite = Show;
                Color c;
                ColorUtility.TryParseHtmlString("#522D24", out c);
                buttons[i].GetComponentInChildren<Text>().color = c;
            }
            else
            {
                buttons[i].image.sprite = Default;
            }
        }
    }

    void UpdateSize()
    {
        RectTransform rect = ButtonList.GetComponent<RectTransform>();
        // Height is the container's height plus twice its downward offset, leaving equal space
        // above and below; a container at y -10 with height 200 gives 220.
        float hight = -rect.localPosition.y * 2 + rect.sizeDelta.y;
        float width = GetComponent<RectTransform>().sizeDelta.x;
        GetComponent<RectTransform>().sizeDelta = new Vector2(width, hight);
    }

    void ClearItemList()
    {
        for (var i = buttons.Count - 1; i >= 0; i--)
        {
            var item = buttons[i];
            ObjectPool.GetInstance().RecycleObj(item.gameObject, "QuestItemButton");
            buttons.Remove(item);
            if (item.transform.IsChildOf(ButtonList))
            {
                item.transform.SetParent(transform, false);
            }
        }
    }

}
