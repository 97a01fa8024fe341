/*
 * Fills the detail panel for the selected city bounty quest. It shows the title, description,
 * difficulty, combined reward list and remaining time. If there is no quest object or the quest is
 * not a bounty quest, it falls back to the "nothing" state. The button sends a request to take the
 * quest, and when the result comes back it shows a tip and sets the quest as the traced quest.
 */
using Melvitor.Rex.Mapping;
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen.Helpers;
using ZalreRen.Models.CityModel;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.QuestModels;

public class BountyQuestInfoView : ViewBehaviour<BountyQuestInfoItem>
{
    public GameObject[] TitleIcons;
    public Text TitleTxt;
    public Text DescTxt;
    public Text DescTxt2;
    public GameObject NothingTxt;

    public Button Btn;

    /// <summary>
    /// Subscribes the button once, when the component wakes, and not on every display update.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();

        Listeners += Btn.AsRexListener().Subscribe(_ => OnClickBtn());
    }

    public override void UpdateDisplay()
    {
        base.UpdateDisplay();

        QuestInfo questInfo = DisplayedData.Quest.GetQuestObject();
        if (questInfo == null)
        {
            ClearDisplay();
            return;
        }
        BountyQuestExInfo exInfo = questInfo.ExInfo as BountyQuestExInfo;
        if (exInfo == null)
        {
            ClearDisplay();
            return;
        }

        TitleTxt.text = questInfo.Title;
        for (int i = 0; i < TitleIcons.Length; i++)
        {
            // One icon per title character; a three-character title with five icons activates only
            // the first three.
            TitleIcons[i].SetActive(i < questInfo.Title.Length);
        }
        DescTxt.text = "任务描述:" + questInfo.Desc;
        // The quest text stores line breaks as a literal backslash-n, which is turned into real
        // newlines here.
        DescTxt.text = DescTxt.text.Replace(@"\n", "\n");

        int lv = this.Get<DataManager>().dataCache.Data.Charater.Lv;
        CommonGameDifficultyInfo diffInfo = GameConfigInfo.Default.CommonGameDifficulty.GetInfo(exInfo.Lv, lv);
       
        // Collects the quest reward, the reward preview, and both reward item lists into one
        // RewardInfo so they can be listed together.
        var rewards = new RewardInfo();
        rewards.Add(questInfo.Reward);
        rewards.Add(questInfo.RewardPreview);
        for (int i = 0; i < questInfo.RewardItems.Count; i++)
        {
            rewards.AddInventoryItem(new RewardInfoItem() { InventoryItem = new ZalreRen.Models.InventoryModels.PlayerInventoryItem() { Item = questInfo.RewardItems[i].Item, Count = questInfo.RewardItems[i].Count } });
        }
        for (int i = 0; i < questInfo.RewardPreview1.Count; i++)
        {
            rewards.AddInventoryItem(new RewardInfoItem() { InventoryItem = new ZalreRen.Models.InventoryModels.PlayerInventoryItem() { Item = questInfo.RewardPreview1[i].Item, Count = questInfo.RewardPreview1[i].Count } });
        }
        string rewardStr = "";
        for (int i = 0; i < rewards.Reward.Count; i++)
        {
            // Only entries that are RewardInfoItem are written out; other reward kinds are
            // skipped.
            RewardInfoItem r = rewards.Reward[i] as RewardInfoItem;
            if (r == null)
            {
                continue;
            }

            global::ZalreRen.Models.InventoryModels.PlayerInventoryItem inv = r.InventoryItem;
            // Entries are joined as "name*count", with a comma written before each entry after
            // index 0.
            if (i > 0)
            {
                rewardStr += ",";
            }
            rewardStr += inv.GetItemObject()?.Name + "*" + inv.Count;
        }
        string outTimeStr = "";
        // Remaining time is the quest end time minus the current action points, both in action
        // point units.
        int outTime = DisplayedData.Quest.EndTime - this.Get<DataManager>().dataCache.Data.CurrentAP;
        // Each calendar unit is added only when it is above zero; a remainder of one day and three
        // hours gives "1日3小时".
        if (ActionPointHelper.GetYear(outTime) > 0)
        {
            outTimeStr += ActionPointHelper.GetYear(outTime) + "年";
        }
        if (ActionPointHelper.GetMonth(outTime) > 0)
        {
            outTimeStr += ActionPointHelper.GetMonth(outTime) + "月";
        }
        if (ActionPointHelper.GetDate(outTime) > 0)
        {
            outTimeStr += ActionPointHelper.GetDate(outTime) + "日";
        }
        if (ActionPointHelper.GetHour(outTime) > 0)
        {
            outTimeStr += ActionPointHelper.GetHour(outTime) + "小时";
        }
        DescTxt2.text = "任务难度:" + diffInfo.Desc +
            "\n任务奖励:" + rewardStr +
            "\n任务时间:" + outTimeStr;
        DescTxt2.text = DescTxt2.text.Replace(@"\n", "\n");
        Btn.gameObject.SetActive(true);
        NothingTxt.SetActive(false);
    }

    public override void ClearDisplay()
    {
        base.ClearDisplay();
        for (int i = 0; i < TitleIcons.Length; i++)
        {
            TitleIcons[i].SetActive(false);
        }
        TitleTxt.text = "";
        DescTxt.text = "";
        DescTxt2.text = "";
        Btn.gameObject.SetActive(false);
        NothingTxt.SetActive(true);
    }

    private void OnClickBtn()
    {
        // The quest object and key are read at click time, so the callback uses them even if the
        // displayed data changes before the server replies.
        var questInfo = DisplayedData.Quest.GetQuestObject();
        string questKey = DisplayedData.Quest.Quest;
        this.Get<QuestModelSender>().SendGetCityQuest(
        new GetCityQuest()
        {
            City = DisplayedData.City,
            Quest = DisplayedData.Quest.Quest,
        })
            .OnResult(o =>
            {
                TipMgr.ShowMsg(this.Get<DataManager>().Task.QuestTypeConst.GetInfo(questInfo.Type)?.Name + " " + questInfo.Title);
                this.Get<DataManager>().SetQuestTrace(this.Get<DataManager>().Task.GetQuestData(questKey));
            });
    }
}
