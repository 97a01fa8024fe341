/*
 * Renders one row of the community-board quest list, with title, icon and difficulty marks lit the
 * same way as in the detail view. For a taken quest, StateObjs[0] shows while the player's quest
 * record is incomplete and StateObjs[1] once it is complete. For a quest that is not taken, every
 * state object is hidden.
 */
using Melvitor;
using Melvitor.UnityRex;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen.ClientHelper;
using ZalreRen.Models.QuestModels;

public class CommunityBoardQuestItem : ViewBehaviour<PlayerBountyQuest>
{
    public Text TitleTxt;
    public Image IconImg;
    public System.Collections.Generic.List<GameObject> PointObjs;
    public System.Collections.Generic.List<GameObject> StateObjs;
    public Image SelectImg;

    public override void UpdateDisplay()
    {
        base.UpdateDisplay();
        var quest = DisplayedData.GetQuestObject();
        var exInfo = quest.ExInfo as BountyQuestExInfo;
        TitleTxt.text = quest.Title;
        TextureLoadHelper.SetSprite(IconImg, exInfo.Icon);
        var bountyLv = DataStorage.GetObjects<CommunityBoardPoolCell>().Where(o => o.Quest.Equals(DisplayedData.Quest)).FirstOrDefault().QuestLv;
        for (int i = 0; i < PointObjs.Count; i++)
        {
            PointObjs[i].SetActive(i <= bountyLv);
        }
        if (DisplayedData.IsGet)
        {
            // This branch needs StateObjs to have at least two entries and the player's quest data
            // to exist for this quest.
            PlayerQuest taskData = Get<DataManager>().Task.GetQuestData(DisplayedData.Quest);
            StateObjs[0].SetActive(!taskData.GetIsCompleted());
            StateObjs[1].SetActive(taskData.GetIsCompleted());
        }
        else
        {
            for (int i = 0; i < StateObjs.Count; i++)
            {
                StateObjs[i].SetActive(false);
            }
        }
    }
}
