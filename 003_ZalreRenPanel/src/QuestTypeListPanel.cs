/*
 * Builds one pooled QuestTypeItem per entry in DisplayedData as children of this transform, and
 * can resize itself to fit them. UpdateSize reads each item's current height, so calling it after
 * an item expands or collapses fits the panel to the new layout.
 */
using System.Collections.Generic;
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.UI;

public class QuestTypeListPanel : ViewBehaviour<List<QuestTypeItemVO>>
{
    //左侧任务随机小界面
    public GameObject QuestTypeItem;
    //左侧任务随机小界面纵向间距
    public float OffsetY = 4;
    //存储左侧随机任务类型界面
    private List<QuestTypeItem> itemQuestType = new List<QuestTypeItem>();

    public override void UpdateDisplay()
    {
        base.UpdateDisplay();

        ClearQuestTypeItemList();
        
        for (int i = 0; i < DisplayedData.Count; i ++)
        {
            var o = ObjectPool.GetInstance().GetObj("QuestTypeItem", QuestTypeItem);
            o.transform.SetParent(transform, false);
            QuestTypeItem itemQuestType = o.GetComponent<QuestTypeItem>();
            if (itemQuestType != null)
            {
                this.itemQuestType.Add(itemQuestType);
                itemQuestType.SetData(DisplayedData[i]);
            }
            else
            {
                // If the pooled object has no QuestTypeItem, building stops there and the
                // remaining entries are not shown.
                return;
            }
        }
    }

    public override void ClearDisplay()
    {
        base.ClearDisplay();
        ClearQuestTypeItemList();
    }

    public void UpdateSize()
    {
        int count = itemQuestType.Count;
        float height = 0;
        for (int i = 0; i < count; ++i)
        {
            var item = itemQuestType[i];
            // Each item adds its height plus OffsetY. For example, three items of height 60 with
            // OffsetY 4 give 192.
            height += item.GetComponent<RectTransform>().sizeDelta.y + OffsetY;
        }
        float width = GetComponent<RectTransform>().sizeDelta.x;
        GetComponent<RectTransform>().sizeDelta = new Vector2(width, height);
    }

    private void ClearQuestTypeItemList()
    {
        //遍历删除
        for (int i = itemQuestType.Count - 1; i >= 0; i--)
        {
            var questTypeItem = itemQuestType[i];
            ObjectPool.GetInstance().RecycleObj(questTypeItem.gameObject, "QuestTypeItem");
            itemQuestType.Remove(questTypeItem);
        }

        // Unparents every child of this transform, including any the list does not track.
        transform.DetachChildren();
    }
}
