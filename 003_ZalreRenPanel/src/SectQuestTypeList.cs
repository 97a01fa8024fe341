/*
 * Stacks one pooled SectQuestTypeItem per subtype entry under its own transform and hands each its
 * data. UpdateSize sets this list's height to the sum of the items' current heights plus OffsetY
 * per item, so it must run after the items have resized.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen;
using Melvitor.UnityRex;


public class SectQuestTypeList : ViewBehaviour<List<SectQuestTypeItemVO>>
{

    public float OffsetY = 4;
    public GameObject SectQuestTypeItem;

    private List<SectQuestTypeItem> itemQuestType = new List<SectQuestTypeItem>();
    public override void UpdateDisplay()
    {
        base.UpdateDisplay();
        ClearQuestTypeItemList();

        for (int i = 0;i < DisplayedData.Count;i ++)
        {
            var item = ObjectPool.GetInstance().GetObj("SectQuestTypeItem", SectQuestTypeItem);
            item.transform.SetParent(transform, false);

            SectQuestTypeItem itemTypeView = item.GetComponent<SectQuestTypeItem>();
            if (itemTypeView != null)
            {
                // Items join the list before SetData, and building stops at the first pooled
                // object that lacks the component.
                itemQuestType.Add(itemTypeView);
                itemTypeView.SetData(DisplayedData[i]);
            }
            else
            {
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
        int size = itemQuestType.Count;
        float y = 0f;
        for (int i = 0;i < size;i ++)
        {
            SectQuestTypeItem item = itemQuestType[i];
            // OffsetY is added once per item, including the last; heights 80, 200 and 80 with
            // OffsetY 4 give 372.
            y += item.GetComponent<RectTransform>().sizeDelta.y + OffsetY;
        }
        float x = GetComponent<RectTransform>().sizeDelta.x;
        GetComponent<RectTransform>().sizeDelta = new Vector2(x,y);
    }

    void ClearQuestTypeItemList()
    {
        for (var i = itemQuestType.Count - 1; i >= 0; i--)
        {
            var item = itemQuestType[i];
            ObjectPool.GetInstance().RecycleObj(item.gameObject, "SectQuestTypeItem");
            itemQuestType.Remove(item);
        }

        // DetachChildren unparents every child of this transform, not only the recycled items.
        transform.DetachChildren();
    }
}
