/*
 * Shows one weekly community-board milestone, with its threshold number and a reward list, keyed
 * by the CommunityBoradWeekInfo id held in DisplayedData. An unknown id hides the whole item.
 * UpdateState depends on currNum, so it must run after UpdateDisplay.
 */
using Melvitor;
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen.ClientHelper;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.QuestModels;

public class CommunityBoardWeekRewardItem : ViewBehaviour<string>
{
    public Button Btn;
    public Text Txt;
    public GameObject BeRewardObj;
    public GameObject RedObj;
    public GameObject RewardView;
    public RewardListView ListView;
    /// <summary>
    /// The milestone threshold cached by UpdateDisplay, compared against weekly progress in
    /// UpdateState.
    /// </summary>
    int currNum;

    public override void UpdateDisplay()
    {
        base.UpdateDisplay();
        var raw = DataStorage.GetObject<CommunityBoradWeekInfo>(DisplayedData);
        if (raw == null)
        {
            ClearDisplay();
            return;
        }
        gameObject.SetActive(true);
        currNum = raw.Num;

        RewardInfo rewardInfo = new RewardInfo();

        for (int j = 0; j < raw.RewardItems.Count; j++)
        {
            rewardInfo.AddInventoryItem(new RewardInfoItem() { InventoryItem = new ZalreRen.Models.InventoryModels.PlayerInventoryItem() { Item = raw.RewardItems[j].Item, Count = raw.RewardItems[j].Count } });
        }
        ListView.SetData(rewardInfo);

        Txt.text = currNum.ToString();
    }

    public override void ClearDisplay()
    {
        base.ClearDisplay();
        gameObject.SetActive(false);
    }

    public void UpdateState(float value)
    {
        // The red marker means claimable: progress has reached the threshold and the id is not in
        // the claimed list; a claimed id shows BeRewardObj instead.
        var rewardArr = Get<DataManager>().dataCache.Data.CommunityBoradWeekFinishReward;
        BeRewardObj.SetActive(rewardArr.Contains(DisplayedData));
        RedObj.SetActive(value >= currNum && !rewardArr.Contains(DisplayedData));
    }

}
