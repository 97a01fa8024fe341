/*
 * Feedback questionnaire panel. On open it rebuilds one pooled FeedBackItem per FeedBackInfo
 * record, resets all their toggles, and shows a red dot from the QuestPoint state. Sending runs as
 * a coroutine that first checks the answers and text. It then requires at least as many answers as
 * records and non-empty text, and screens the text for sensitive words. Only then does it send the
 * answers and the message. The reward button reads the same QuestPoint state: 0 means unfinished,
 * 2 means already claimed, and anything else requests the reward.
 */
using Melvitor;
using Melvitor.Rex;
using Melvitor.UnityRex;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using ZalreRen.ClientHelper;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;
using Debug = UnityEngine.Debug;
using Cinemachine;
using ZalreRen.Models;

public class SendSuggestPanel : BasePanel
{
    public Button SendBtn;
    public Button rewardBtn;
    public InputField inputName;
    public Transform ItemGrids;
    public GameObject FeedBackItem;
    public GameObject redPo;
    public GameObject alreadBtn;
    /// <summary>
    /// Tracks the pooled items so the next rebuild can recycle them.
    /// </summary>
    List<FeedBackItem> feedBackItems = new List<FeedBackItem>();

    /// <summary>
    /// Written by StrSearchAsync and read by OnClickSend after waiting on it.
    /// </summary>
    private bool hasBan;
    protected override void Awake()
    {
        base.Awake();
    }
    public override void AddListeners()
    {
        base.AddListeners();
        Listeners += SendBtn.AsRexListener().Subscribe(_ =>
            {
                StartCoroutine(OnClickSend());
            });
        Listeners += rewardBtn.AsRexListener().Subscribe(_ =>
         {
             OnClickGetReward();
         });
        // Keeps the red dot current when red-point state changes while the panel is open.
        Listeners += Rexes.RedPointChanged.AsRexListener().Subscribe(o =>
        {
            redPo.SetActive(Data.redPointMgr.GetOpenPointStateInt(RedPointType.QuestPoint) == 1);
        });
    }
    public override void Open(OpenParam openParam = null)
    {
        base.Open(openParam);
        inputName.placeholder.GetComponent<Text>().text = "输入您的建议";
        // Rebuilds first, so the toggle reset below applies to the fresh items.
        CreatFeedBackItem();
        for (int i = 0; i < feedBackItems.Count; i++)
        {
            for (int j = 0; j < feedBackItems[i].ToggleBtnList.Count; j++)
            {
                feedBackItems[i].ToggleBtnList[j].isOn = false;
            }
        }
    }
    void CreatFeedBackItem()
    {
        ClearFeedBackList();
        var allFeedBackDatas = Melvitor.DataStorage.GetObjects<FeedBackInfo>();
        int index = 0;
        foreach (FeedBackInfo info in allFeedBackDatas)
        {

            GameObject obj = ObjectPool.GetInstance().GetObj("FeedBackItem", FeedBackItem);
            obj.transform.SetParent(ItemGrids, false);
            FeedBackItem feedBackItem = obj.GetComponent<FeedBackItem>();
            feedBackItem.SetData(info);
            feedBackItem.SetIndex(index);
            feedBackItems.Add(feedBackItem);
            index++;
        }
        //红点
        redPo.SetActive(Data.redPointMgr.GetOpenPointStateInt(RedPointType.QuestPoint) == 1);
    }

    void ClearFeedBackList()
    {
        if (feedBackItems == null) feedBackItems = new List<FeedBackItem>();
        for (int i = feedBackItems.Count - 1; i >= 0; --i)
        {
            var info = feedBackItems[i];
            ObjectPool.GetInstance().RecycleObj(info.gameObject, "FeedBackItem");
            feedBackItems.Remove(info);
        }
        // Also detaches any children of ItemGrids that the list did not track.
        ItemGrids.DetachChildren();
    }
    async Task StrSearchAsync()
    {
        hasBan = false;
        FilterSensitiveWords.Initialize();
        string qestStr = inputName.text;
        string _content = "";
        // The check runs synchronously and FromResult wraps its finished result, so this method
        // completes when it is called. Only the local copy can be altered through ref;
        // inputName.text is untouched.
        hasBan = await Task.FromResult(FilterSensitiveWords.IsContainSensitiveWords(ref qestStr, out _content));
    }
    private IEnumerator OnClickSend()
    {
        string sendString = inputName.text;
        var feedBackId = Data.GetFeedBackList();

        // Null records are excluded from the count that the answer list must reach.
        int allProNumber = Melvitor.DataStorage.GetObjects<FeedBackInfo>().Where(o => o != null).ToList().Count; //反馈总数
        if (feedBackId.Count < allProNumber)
        {
            TipMgr.ShowMsg("请您填完选项！");
            yield break;
        }
        if (sendString.Length <= 0)
        {
            TipMgr.ShowMsg("请输入您的建议！");
            yield break;
        }
        // Since StrSearchAsync has already completed, hasBan holds the check result before it is
        // read below.
        yield return StrSearchAsync();
        if (hasBan)
        {
            TipMgr.ShowMsg("文本存在敏感字！");
            yield break;
        }
        // Shorter answer lists returned above, so IsSucc is true here.
        var r = Get<CoreModelSender>().SendSendAnswerQuest(new SendAnswerQuest()
        {
            answers = feedBackId,
            IsSucc = feedBackId.Count < allProNumber ? false : true,
            msg = sendString
        }).OnResult(o =>
        {
            TipMgr.ShowMsg("提交成功");
            // The input is cleared only after a successful send.
            inputName.text = "";
        });
        r.OnError(err => { });
    }
    void OnClickGetReward()
    {
        if (Data.redPointMgr.GetOpenPointStateInt(RedPointType.QuestPoint) == 0)
        {
            TipMgr.ShowMsg("你还未填完问卷，不能领取奖励");
            return;
        }
        if (Data.redPointMgr.GetOpenPointStateInt(RedPointType.QuestPoint) == 2)
        {
            TipMgr.ShowMsg("你已领取问卷奖励");
            return;
        }
        // The request carries no fields. The success message says the reward is delivered by mail.
        var r = Get<CoreModelSender>().SendGetAnswerReward(new GetAnswerReward()
        {
        }).OnResult(o =>
        {
            TipMgr.ShowMsg("成功提交问卷，奖励已发放至邮件");
        }).OnError(err => { });
    }
}
