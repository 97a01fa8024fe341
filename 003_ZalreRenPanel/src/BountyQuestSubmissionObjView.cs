/*
 * Shows one accepted quest in the submission list, with a button to claim its reward. The view is
 * hidden if the quest object is missing or the reward has already been taken. Item-delivery quests
 * show how many qualifying items the bag holds against the required count. Other quest types
 * appear only once they are completed. Clicking the button sends the reward claim and a server
 * state log for the quest.
 */
using Melvitor.Rex.Mapping;
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen.ClientHelper;
using ZalreRen.Models.QuestModels;
using ZalreRen.Models.CoreModels;

public class BountyQuestSubmissionObjView : ViewBehaviour<PlayerQuest>
{

    public Text TitleTxt;

    public Button SubmissionBtn;

    protected override void Awake()
    {
        base.Awake();

        Listeners += SubmissionBtn.AsRexListener().Subscribe(_ => OnClickBtn());
    }

    public override void UpdateDisplay()
    {
        base.UpdateDisplay();
        if (DisplayedData.GetQuestObject() == null || DisplayedData.IsGetReward)
        {
            ClearDisplay();
            return;
        }

        TitleTxt.text = DisplayedData.GetQuestObject().Title;
        if (DisplayedData.GetQuestObject().QuestSubmission is SubmissionTakeItems)
        {
            var itemObj = DisplayedData.GetQuestObject().QuestSubmission as SubmissionTakeItems;
            // Looks up bag items that share the target item's ExId; quality is checked separately
            // below.
            var items = this.Get<DataManager>().NewBag.GetBagItemByItemExId(itemObj.TargetItem.GetItemObject().ExId);
            int curCount = 0;
            for (int i = 0; i < items.Count; i++)
            {
                // Only stacks at or above the target quality count toward the requirement.
                if (items[i].Quality >= itemObj.TargetItem.GetItemObject().QualityLv)
                {
                    curCount += items[i].Count;
                }
            }
            // Green once the requirement is met, red otherwise; three of five needed shows "(3/5)"
            // in red.
            string color = curCount >= itemObj.TargetItem.Count ? "#308A3F" : "#DF140B";
            TitleTxt.text += $"<Color={color}>({curCount}/{itemObj.TargetItem.Count})</Color>";
        }
        else
        {
            if (!DisplayedData.GetIsCompleted())
            {
                ClearDisplay();
                return;
            }
            TitleTxt.text += "(完成)";
        }

        gameObject.SetActive(true);
        // Resets the scale when the view is shown again.
        transform.localScale = Vector3.one;
    }

    public override void ClearDisplay()
    {
        base.ClearDisplay();
        gameObject.SetActive(false);
    }

    private void OnClickBtn()
    {
        // The three extra arguments are passed as null.
        this.Get<DataManager>().SendGetQuestReward(DisplayedData.Quest, null, null, null);

        SendMsgHelper.SendServerStateLog(ServerStateLogType.QuestPass, DisplayedData.Quest);
    }
}
