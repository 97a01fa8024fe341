/*
 * One biography entry that shows one of three panels. With no player quest data it shows the clue.
 * With a quest whose reward is not yet taken it shows the portrait, the name, the title and the
 * quest text, and the finish button only once the quest is completed. After the reward it shows
 * the finished description.
 */
using Melvitor.UnityRex;
using System;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen.ClientHelper;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.QuestModels;
using ZalreRen.Models.SectModels;

public class SectBiographyItem : ViewBehaviour<SectBiographyInfo>
{
    public GameObject UnknowObj;
    public GameObject QuestObj;
    public GameObject KnowObj;

    public Text UnknowTxt;

    public Image HeadIcon;
    public Text RoleNameTxt;
    public Text QuestDesc;
    public Button FinishBtn;

    public Text DoneDesc;

    /// <summary>
    /// Looked up again from DataManager on every access; with no DisplayedData a null quest id is
    /// passed.
    /// </summary>
    PlayerQuest QuestData => Get<DataManager>().Task.GetQuestData(DisplayedData?.Quest);

    protected override void Awake()
    {
        base.Awake();
        Listeners += FinishBtn.AsRexListener().Subscribe(_ => OnClickFinish());
    }

    public override void UpdateDisplay()
    {
        base.UpdateDisplay();
        if (QuestData == null)
        {//未知
            OnUnKnow();
        }
        else if (!QuestData.IsGetReward)
        {//可接任务
            OnQuest();
            FinishBtn.gameObject.SetActive(QuestData.GetIsCompleted());
        }
        else
        {//已知
            OnKnow();
        }
    }

    /// <summary>
    /// Compared by reference, so exactly the one panel passed in stays active.
    /// </summary>
    void StateObjActive(GameObject go)
    {
        UnknowObj.SetActive(UnknowObj == go);
        QuestObj.SetActive(QuestObj == go);
        KnowObj.SetActive(KnowObj == go);
    }

    void OnUnKnow()
    {
        StateObjActive(UnknowObj);
        UnknowTxt.text = DisplayedData.Clue;
        // The text holds literal backslash-n pairs, which are turned into real line breaks here
        // and in the other two panels.
        UnknowTxt.text = UnknowTxt.text.Replace("\\n", "\n");
    }

    void OnQuest()
    {
        StateObjActive(QuestObj);
        // The portrait is set inside a callback, so it may appear after the rest of the panel.
        ResHelper.GetHeadIcon(DisplayedData.HeadIcon, (o) => { HeadIcon.sprite = o; });
        RoleNameTxt.text = DisplayedData.RoleName;
        QuestDesc.text = DisplayedData.Title + "\n" + DisplayedData.GetQuestObject().Desc;
        QuestDesc.text = QuestDesc.text.Replace("\\n", "\n");
    }

    void OnKnow()
    {
        StateObjActive(KnowObj);
        DoneDesc.text = DisplayedData.Desc;
        DoneDesc.text = DoneDesc.text.Replace("\\n", "\n");
    }

    void OnClickFinish()
    {
        // Only sends the request and a state log; this method does not refresh the item itself.
        Get<DataManager>().SendGetQuestReward(DisplayedData.Quest);

        SendMsgHelper.SendServerStateLog(ServerStateLogType.SectTianshuAccept, DisplayedData.Quest);
    }
}
