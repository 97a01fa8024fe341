/*
 * Looks back at quest groups stored in DataStorage as RetrospectInfo. Open builds a tag toggle for
 * every group that has at least one quest with its reward claimed. Turning a tag on stores that
 * group's data id in currItemKey and calls UpdateDisplay. UpdateDisplay lists the group's claimed
 * quests in reverse TaskGroup order and sets the title and a half-transparent picture.
 */
using System.Collections.Generic;
using DG.Tweening;
using Melvitor;
using Melvitor.Rex;
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen.ClientHelper;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.QuestModels;


public class RetrospectPanel : BasePanel
{
    public GameObject RetrospectTagItem;
    public Transform TagItemGrid;
    List<RetrospectTagItem> retrospectTagItem;
    /// <summary>
    /// This is the data id of the shown group. When it is null or empty after the tags are built,
    /// the first tag is selected.
    /// </summary>
    string currItemKey;


    public Transform InfoPageGrid;
    public GameObject RetrospectInfoItem;
    List<RetrospectInfoItem> retrospectInfoItem;

    public Text Title;
    public Image Pic;

    public override void Open(OpenParam openParam = null)
    {
        base.Open(openParam);
        CreateTagItem();
    }
    public override void UpdateDisplay()
    {
        base.UpdateDisplay();
        RetrospectInfo info = DataStorage.GetObject<RetrospectInfo>(currItemKey);
        if (info == null)
        {
            return;
        }
        CreateInfoItem(info);
        
        Title.text = info.TagName;
        //设置透明度
        Color color = new Color(1,1,1,0.5f);
        TextureLoadHelper.SetSprite(Pic,info.Icon,color);
    }

    private void CreateInfoItem(RetrospectInfo info)
    {
        if(info == null)
        {
            return;
        }

        ClearInfoItemList();
        // The number counts down at every step, including skipped quests, so each entry keeps its
        // position in TaskGroup. For example, with four quests where the third is unclaimed, the
        // entries shown are numbered 4, 2 and 1.
        int InfoNum = info.TaskGroup.Count;
        //reverse data
        for (int i = info.TaskGroup.Count - 1; i >= 0; i--)
        {
            string playerQuestKey = info.TaskGroup[i];
            PlayerQuest playerQuest = Get<DataManager>().Task.GetQuestData(playerQuestKey);
            if (playerQuest != null && playerQuest.IsGetReward)
            {
                var o = ObjectPool.GetInstance().GetObj("RetrospectInfoItem", RetrospectInfoItem);
                o.transform.SetParent(InfoPageGrid, false);
                RetrospectInfoItem infoItem = o.GetComponent<RetrospectInfoItem>();
                // The index must be set before SetData, which writes it into Num.
                infoItem.SetIndex(InfoNum);
                infoItem.SetData(playerQuestKey);

                retrospectInfoItem.Add(infoItem);
            }
            InfoNum--;
        }
    }
    void ClearInfoItemList()
    {
        // The list is created the first time it is used, so clearing works before anything has
        // been built.
        if(retrospectInfoItem == null)
        {
            retrospectInfoItem = new List<RetrospectInfoItem>();
        }

        //遍历删除
        for (int i = retrospectInfoItem.Count - 1; i >= 0; i--)
        {
            var item = retrospectInfoItem[i];
            ObjectPool.GetInstance().RecycleObj(item.gameObject, "RetrospectInfoItem");
            retrospectInfoItem.Remove(item);
        }

        InfoPageGrid.DetachChildren();
    }


    /// <summary>
    /// 创建TagItem 回忆列表里面创建item
    /// </summary>
    private void CreateTagItem()
    {
        ClearTagItemList();

        //遍历回忆数据，含有已领取奖励的任务时创建
        foreach (RetrospectInfo itemdata in DataStorage.GetObjects<RetrospectInfo>())
        {
            bool isCanShow = false;
            for (int i = 0; i < itemdata.TaskGroup.Count; i++)
            {
                PlayerQuest questdata = Get<DataManager>().Task.GetQuestData(itemdata.TaskGroup[i]);
                if (questdata != null && questdata.IsGetReward == true)
                {
                    isCanShow = true;
                    break;
                }
            }

            if (isCanShow == true)
            {
                var o = ObjectPool.GetInstance().GetObj("RetrospectTagItem", RetrospectTagItem);
                o.transform.SetParent(TagItemGrid, false);
                RetrospectTagItem tagItem = o.GetComponent<RetrospectTagItem>();
                tagItem.SetData(itemdata);
                // Putting every tag in the grid's ToggleGroup lets only one be on at a time.
                tagItem.GetComponent<Toggle>().group = TagItemGrid.GetComponent<ToggleGroup>();
                retrospectTagItem.Add(tagItem);

                Listeners += tagItem.GetComponent<EasyToggle>().AsRexListener().Subscribe((isOn) =>
                {
                    if (isOn)
                    {
                        currItemKey = DataStorage.GetDataId(itemdata);
                        UpdateDisplay();
                    }
                });
            }
        }
        // A key kept from an earlier selection is left as it is. Only an empty key selects the
        // first tag, stores its id and refreshes the display.
        if (currItemKey == null || currItemKey.Length <= 0)
        {
            if(retrospectTagItem.Count > 0)
            {
                retrospectTagItem[0].GetComponent<Toggle>().isOn = true;
                currItemKey = DataStorage.GetDataId(retrospectTagItem[0].DisplayedData);
                UpdateDisplay();
            }
        }
    }
    void ClearTagItemList()
    {
        if(retrospectTagItem == null)
        {
            retrospectTagItem = new List<RetrospectTagItem>();
        }
        //遍历删除
        for (int i = retrospectTagItem.Count - 1; i >= 0; i--)
        {
            var item = retrospectTagItem[i];
            ObjectPool.GetInstance().RecycleObj(item.gameObject, "RetrospectTagItem");
            retrospectTagItem.Remove(item);
        }

        TagItemGrid.DetachChildren();
    }
}
