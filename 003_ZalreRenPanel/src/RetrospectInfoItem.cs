/*
 * Fills one retrospect entry from a quest key, showing that quest's Desc and OtherDesc and the
 * number given through SetIndex. SetIndex has to be called first, because SetData reads the stored
 * index when it writes Num.
 */
using UnityEngine;
using UnityEngine.UI;
using Melvitor.UnityRex;
using Melvitor;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.QuestModels;
public class RetrospectInfoItem : ViewBehaviour
{
    public Text describe;
    public Text describe1;
    public Text Num;

    int infoItemIndex;

    public void SetData(string questKey)
    {
        PlayerQuest questData = Get<DataManager>().Task.GetQuestData(questKey);
        describe.text = questData.GetQuestObject().Desc;
        describe1.text = questData.GetQuestObject().OtherDesc;
        Num.text = " " + infoItemIndex.ToString();
    }

    public void SetIndex(int index)
    {
        infoItemIndex = index;
    }
}
