/*
 * Shows the result of a finished study for the controller's group. The first line lists every
 * non-App reward by name and count, and each unit of an App-type reward gets its own line below.
 * Text items come from a list that grows by instantiating the prefab under ItemLayer and is reused
 * on later updates. After drawing, it requests the group's reward and replaces the cached study
 * list with the reply.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;
using ZalreRen.System;
using Melvitor;
using System;
using ZalreRen.ClientHelper;
using Melvitor.Helpers;

public class StudyAchievementEndView : StudyAchievementView
{
    public StudyAchievementTextItem FristTxtItem; // 第一个
    public RectTransform ItemLayer;
    public GameObject StudyAchievementTextItemPrefab;
    // 创建多个 依次显示
    public override void UpdateDisplay()
    {
        base.UpdateDisplay();
        var playerData = Get<DataManager>().dataCache.Data;
        // Matched by the controller's GroupId. The rewards drawn come from this cached entry, read
        // before the reward request goes out.
        PlayerStudyAchievementItem info = playerData.StudyAchievementItems.Find(o => o.GroupId == contrl.GroupId);

        string fristTxt = "";
        List<PlayerInventoryItem> itemList = new List<PlayerInventoryItem>();
        for (int i = 0; i < info.Reward.Count; i++)
        {
            if (info.Reward[i].HasType(ItemType.App))
            {
                itemList.Add(info.Reward[i]);
            }
            else
            {
                // Entries are joined with trailing spaces, so two rewards give "Ax3 Bx1 ".
                fristTxt += string.Format("{0}x{1} ", info.Reward[i].GetItemObject().Name, info.Reward[i].Count);
            }
        }

        FristTxtItem.text.text = "本次参悟完成: 获得" + fristTxt;
        // 道具就显示在下面
        if (itemList.Count > 0)
        {

            // 先设置参悟的
            int txtCount = 0;
            for (int i = 0; i < itemList.Count; i++)
            {
                string itemName = itemList[i].GetItemObject().Name;
                // An App reward with Count 3 produces three separate lines, each ending in x1.
                for (int j = 0; j < itemList[i].Count; j++)
                {
                    if (txtCount < txtItems.Count)
                    {
                        txtItems[txtCount].gameObject.SetActive(true);
                        txtItems[txtCount].text.text = "参悟出新的法门: " + itemName + "x1";
                    }
                    else
                    {
                        // When the pool runs out, a new item is added at index txtCount, so
                        // indexing right after Add stays in range.
                        GameObject xhz = GameObject.Instantiate(StudyAchievementTextItemPrefab, ItemLayer, false);
                        txtItems.Add(xhz.GetComponent<StudyAchievementTextItem>());
                        txtItems[txtCount].gameObject.SetActive(true);
                        txtItems[txtCount].text.text = "参悟出新的法门: " + itemName + "x1";
                    }
                    txtCount += 1;
                }
            }
            // Lines beyond this update's count are hidden, not destroyed, so they can be reused
            // next time.
            for (int i = 0; i < txtItems.Count; i++)
            {
                if (i >= txtCount)
                {
                    txtItems[i].gameObject.SetActive(false);
                }
            }
        }
        else
        {
            // With no App rewards, one line is made sure to exist and shows the no-result message,
            // and the rest are hidden.
            if (txtItems.Count <= 0)
            {
                GameObject xhz = GameObject.Instantiate(StudyAchievementTextItemPrefab, ItemLayer, false);
                txtItems.Add(xhz.GetComponent<StudyAchievementTextItem>());
            }
            txtItems[0].gameObject.SetActive(true);
            txtItems[0].text.text = "未能参悟出新的法门";
            for (int i = 1; i < txtItems.Count; i++)
            {
                txtItems[i].gameObject.SetActive(false);
            }
        }

        // The request goes out on every UpdateDisplay call, and its reply replaces the whole
        // cached study list.
        Get<CoreModelSender>().SendGetStudyAchievementReward(new GetStudyAchievementReward
        {
            GroupId = contrl.GroupId
        }).OnResult(o =>
        {
            Get<DataManager>().dataCache.Data.StudyAchievementItems = o.StudyAchievementItems;

        });
    }


    /// <summary>
    /// Persists across updates as the reuse pool; it starts empty and only grows.
    /// </summary>
    List<StudyAchievementTextItem> txtItems = new List<StudyAchievementTextItem>();
}
