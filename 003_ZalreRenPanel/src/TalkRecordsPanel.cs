/*
 * Rebuilds the dialog history list each time the panel opens. CreateTalkItem recycles the previous
 * rows into the object pool, then takes one pooled row per entry in Data.talkRecordDataList. Only
 * the row at index oldTalkRecordDataList.Count gets a time stamp, and only when talkRecordTime is
 * non-zero; only the last row shows its picture. The scroll view's height then depends on the row
 * count: one to three rows use the minHeight table, and anything else uses 482.
 */
using System.Collections.Generic;
using UnityEngine;
using Melvitor.UnityRex;
using UnityEngine.UI;
using ZalreRen;
using ZalreRen.Helpers;
using ZalreRen.Models.ViewModels;

public class TalkRecordsPanel : BasePanel
{
    public GameObject talkRecordItem;
    public Transform itemGrid;
    public ScrollRect scrollRect;
    /// <summary>
    /// Created lazily by ClearTalkItemList, which always runs before the first Add.
    /// </summary>
    private List<TalkRecordItem> talkRecordItemList;
    private int minCount = 3;
    /// <summary>
    /// Indexed by row count minus one: one row gives 482, two give 240, three give 361.
    /// </summary>
    private int[] minHeight = new int[3] {482, 240, 361};
    public override void Open(OpenParam openParam = null)
    {
        base.Open(openParam);
        CreateTalkItem();
        // Resets the scrollbar after the rows are rebuilt.
        scrollRect.verticalScrollbar.value = 0;
    }

    public override void Close()
    {
        base.Close();
    }

    private void CreateTalkItem()
    {
       
        List<DialogInfo> talkRecordDataList = Data.talkRecordDataList;
        ClearTalkItemList();
      
        for (int i = 0; i < talkRecordDataList.Count; i++)
        {
            // The pool key must match the key used in RecycleObj.
            GameObject Obj = ObjectPool.GetInstance().GetObj("talkRecordItem", talkRecordItem);
            // Passing false keeps the row's local layout values instead of preserving its world
            // position.
            Obj.transform.SetParent(itemGrid, false);
            DialogInfo talkRecord = talkRecordDataList[i];
            TalkRecordItem item = Obj.GetComponent<TalkRecordItem>();
           
            item.SetData(talkRecord);
            if (Data.oldTalkRecordDataList.Count > 0)
            {
                int _oldTalkRecordDataCount = Data.oldTalkRecordDataList.Count;
                // For example, with four old entries, the row at index 4 (the first one after
                // them) gets the stamp.
                if (Data.talkRecordTime != 0 && i== _oldTalkRecordDataCount)
                {
                    item.ShowItemTime(Data.talkRecordTime);
                }
               
            }
          
            item.SetItemPic(i== talkRecordDataList.Count - 1);
            talkRecordItemList.Add(item);
        }
       
        // An empty list has no entry in minHeight and takes the full height.
        if (talkRecordItemList.Count > 0 && talkRecordItemList.Count<=minCount)
        {
            // For example, two rows give a size of 422 × minHeight[1] = 240.
            scrollRect.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(422,minHeight[talkRecordItemList.Count-1]);
        }
        else
        {
            scrollRect.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(422,482);
        }
        
    }
    void ClearTalkItemList()
    {
        if (talkRecordItemList == null)
        {
            talkRecordItemList = new List<TalkRecordItem>();
        }

        // Walking backwards keeps unvisited indexes valid while items are removed.
        for (int i = talkRecordItemList.Count - 1; i >= 0; i--)
        {
            TalkRecordItem itemCell = talkRecordItemList[i];
            ObjectPool.GetInstance().RecycleObj(itemCell.gameObject, "talkRecordItem");
            talkRecordItemList.Remove(itemCell);

        }

        // Unparents every child of the grid, including children that are not in the list.
        itemGrid.DetachChildren();
    }

}
