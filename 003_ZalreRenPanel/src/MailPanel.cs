/*
 * Drives a mail panel: it fills a grid with pooled list entries from the mail bag, shows the
 * selected mail's title, date, text and attachments, and sends read, claim and delete requests
 * through the mail sender. Open clears the selection, rebuilds the list through a coroutine that
 * adds one entry per frame, then selects the first entry or shows the empty view. Server replies
 * update the mail bag first, then refresh the list entries from it and redraw the mail held in
 * mailObj. The MailRequest stream either asks the server for mails after the last fetched id or,
 * on false, refreshes the entries and reselects a mail.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;
using Melvitor.UnityRex;
using Melvitor;
using Melvitor.Networking;
using System.Collections;
using ZalreRen.Models;
using ZalreRen.Models.MailModel;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;
using DG.Tweening;
using MailModel = ZalreRen.Models.MailModel;

public class MailPanel : BasePanel
{
    public GameObject mailItem;

    public Transform itemGrid;

    /// <summary>
    /// Entries currently in the grid, in the order they were added; the list is created on first
    /// use in ClearTagItemList.
    /// </summary>
    private List<MailItem> mailItemList;


    public Text addressee;
    public Text date;
    public Text content;

    public Button oneKeyReceive;
    public Button oneKeyDel;
    public Button btnDel;
    public Button btnReceive;
    public RewardListView mailRewardList;

    /// <summary>
    /// The selected mail; null means nothing is selected, and UpdateDisplay then shows nonePanel
    /// instead of infoPanel.
    /// </summary>
    private MailModel.MailObj mailObj;

    public GameObject infoPanel;
    public GameObject nonePanel;

    public Transform MailPool;

    public override void AddListeners()
    {
        base.AddListeners();

        Listeners += oneKeyReceive.AsRexListener().Subscribe((_) => { OnClickOneKeyReceive(); });
        Listeners += oneKeyDel.AsRexListener().Subscribe((_) => { OnClickOneKeyDel(); });
        Listeners += btnDel.AsRexListener().Subscribe((_) => { OnClickDel(); });
        Listeners += btnReceive.AsRexListener().Subscribe((_) => { OnClickReceive(); });

        Listeners += Rexes.MailRequest.AsRexListener().Subscribe((a) =>
        {
            // A true value only fetches mails and adds them to the bag; the reply does not redraw
            // the list.
            if (a)
            {
                this.Get<MailModel.MailModelSender>().SendGetMails(new MailModel.GetMails()
                {
                    lastGetMailId = Data.MailBag.lastGetMailId,
                }).OnResult(o => { Data.MailBag.AddMails(o.mails); })
                .OnError((err) => { });
            }
            else
            {
                SetMailItemData();
                // GetItemData compares its argument with each entry's mailId, so this value is
                // used as a mail id.
                GetItemData(Data.mailSelectedIndex);
            }
        });
    }

    public override void Open(OpenParam openParam = null)
    {
        base.Open(openParam);

        mailObj = null;

        CreateTagItem();

        // StartCoroutine runs SetTagItem up to its first yield at once, so at most one entry
        // exists here when mails are present.
        if (mailItemList.Count > 0)
        {
            mailItemList[0].OnClickItem();
        }
        else
        {
            UpdateDisplay();
        }
    }



    public override void UpdateDisplay()
    {
        base.UpdateDisplay();

        infoPanel.SetActive(mailObj != null);
        nonePanel.SetActive(mailObj == null);
        if (mailObj == null) return;

        // The reward list is shown only when the mail has attachments.
        mailRewardList.gameObject.SetActive(mailObj.mailRewards.Count > 0);
        if (mailObj.mailRewards.Count > 0)
        {
            RewardInfo rewardInfo = new RewardInfo();
            foreach (ItemOperatorAgr itemInfo in mailObj.mailRewards)
            {
                PlayerInventoryItem item = new PlayerInventoryItem()
                {
                    Item = itemInfo.Item,
                    Count = itemInfo.Count,
                };
                rewardInfo.AddInventoryItem(new RewardInfoItem()
                {
                    InventoryItem = item,
                });
            }
            mailRewardList.SetData(rewardInfo);
            mailRewardList.SetCheckAct(mailObj.mailRewardState); //已领取
        }

        addressee.text = mailObj.mailName;
        content.text = mailObj.mailDesc;
        // Turns literal backslash-n sequences in the text into real line breaks.
        content.text = content.text.Replace("\\n", "\n");

        // The DateTime(long) constructor reads mailStartTime as ticks; SpecifyKind only marks the
        // value as local without converting it, and ToString formats it in the current culture.
        DateTime serverDate = new DateTime(mailObj.mailStartTime);
        date.text = DateTime.SpecifyKind(serverDate, DateTimeKind.Local).ToString();
        // Receive shows only when attachments exist and mailRewardState is 0; Delete shows when
        // the state is 1 or there are no attachments, so any other state with attachments shows
        // neither button.
        btnReceive.gameObject.SetActive(mailObj.mailRewards.Count > 0 && mailObj.mailRewardState == 0);//没领取附件
        btnDel.gameObject.SetActive(mailObj.mailRewardState == 1 || mailObj.mailRewards.Count<=0);//已领取附件
    }

    private void CreateTagItem()
    {
        // The list is cleared only when nothing is selected; otherwise new entries are appended
        // after the existing ones.
        if (mailObj == null)
        {
            ClearTagItemList();
        }

        // Stopping by name first keeps two builds from adding entries at the same time.
        StopCoroutine("SetTagItem");
        StartCoroutine("SetTagItem");
    }


    IEnumerator SetTagItem()
    {
        Dictionary<int, MailModel.MailObj> mailsDic = Data.MailBag.allMails;
        // Iterating over a copy lets the bag's dictionary change between frames, and the
        // ContainsKey check skips mails removed in the meantime.
        foreach (KeyValuePair<int, MailModel.MailObj> item in new List<KeyValuePair<int, MailModel.MailObj>>(mailsDic))
        {
            if (!mailsDic.ContainsKey(item.Key)) continue;
         GameObject items = ObjectPool.GetInstance().GetObj("MailItem", mailItem);
         MailModel.MailObj mailObj = item.Value;
            items.transform.SetParent(itemGrid, false);
            MailItem mItem = items.GetComponent<MailItem>();

            mItem.SetData(mailObj);
            mailItemList.Add(mItem);

            // Adds one entry per frame.
            yield return null;
        }
    }
    /// <summary>
    /// Every entry with a matching id becomes the selection, is marked read and is redrawn; with no
    /// match nothing changes.
    /// </summary>
    private void GetItemData(int mailId)
    {
        if (mailItemList.Count > 0)
        {
            for (int i = 0; i < mailItemList.Count; i++)
            {
                if (mailId == mailItemList[i].GetData().mailId)
                {
                    mailObj = mailItemList[i].GetData();
                    SetMailItemState();
                    UpdateDisplay();
                }
            }
        }
    }

    private void SetMailItemState()
    {
        // A mailState of 1 is treated as already read, so no request is sent.
        if (mailObj == null || mailObj.mailState == 1)
            return;
        this.Get<MailModel.MailModelSender>().SendSetMailsState(new MailModel.SetMailsState()
        {
            mailId = mailObj.mailId
        }).OnResult(o => { Data.MailBag.SetMailStatesFlag(o.mailIds); SetMailItemData(); })
                 .OnError((err) => { });
    }

    private void SetMailItemData()
    {
        for (int i = 0; i < mailItemList.Count; i++)
        {
            int mailId = mailItemList[i].GetData().mailId;
            // Entries whose id the bag does not return keep their old data.
            MailModel.MailObj mailObj = Data.MailBag.GetNewMailData(mailId);
            if (mailObj != null)
            {
                mailItemList[i].SetData(mailObj);
            }
        }
    }
    private void ClearTagItemList()
    {
        StopCoroutine("SetTagItem");
        if (mailItemList == null)
        {
            mailItemList = new List<MailItem>();
        }

        // Walking backwards keeps the remaining indexes valid while entries are removed.
        for (int i = mailItemList.Count - 1; i >= 0; i--)
        {
            MailItem mItem = mailItemList[i];
            ObjectPool.GetInstance().RecycleObj(mItem.gameObject, "MailItem");
            mailItemList.Remove(mItem);
        }
        // Detaches every child of the grid, including any not tracked in the list.
        itemGrid.DetachChildren();
        mailItemList.Clear();
    }

    private void ClearTagItemByMailId(List<int> mailIds)
    {
        if (mailItemList == null)
        {
            return;
        }

        for (int i = mailItemList.Count - 1; i >= 0; i--)
        {
            foreach (int mailId in mailIds)
            {
                if (mailItemList[i].GetData().mailId == mailId)
                {
                    MailItem mItem = mailItemList[i];
                    ObjectPool.GetInstance().RecycleObj(mItem.gameObject, "MailItem");
                    mailItemList.Remove(mItem);
                    // The recycled entry is moved under MailPool.
                    mItem.transform.SetParent(MailPool, false);
                }
            }
        }

        // Selects the first remaining entry; if none remain, the empty view set by OnClickDel
        // stays.
        if (mailItemList.Count > 0)
        {
            mailItemList[0].OnClickItem();
        }
    }

    private void OnClickOneKeyReceive()
    {
        // Sends -1 instead of a single mail id; the reply's mailIds lists the mails to mark as
        // claimed, and the open mail is then redrawn if there is one.
        this.Get<MailModel.MailModelSender>().SendGetMailsReward(new MailModel.GetMailsReward()
        {
            mailId = -1,
        }).OnResult(o => { Data.MailBag.SetMailsRewardFlag(o.mailIds); SetMailItemData(); if (mailObj != null) GetItemData(mailObj.mailId); })
        .OnError((err) => { });
    }

    private void OnClickOneKeyDel()
    {
        // Refuses the bulk delete if any listed mail has unclaimed attachments; only entries
        // already in the list are checked.
        for (int i = 0; i < mailItemList.Count; i++)
        {
            MailModel.MailObj mObj = mailItemList[i].GetData();
            if (mObj.mailRewards.Count > 0 && mObj.mailRewardState == 0)
            {
                string displayTxt = "你有附件未收取，无法一键删除";
                UIManager.Instance.Show("Panel_ConfirmTips", new OpenParam() { msgStr = displayTxt, isShowCancel = false });
                return;
            }
        }
        this.Get<MailModel.MailModelSender>().SendDelMails(new MailModel.DelMails()
        {
            mailId = -1,
        }).OnResult(o => { Data.MailBag.DelMails(o.mailIds);mailObj = null; ClearTagItemList(); UpdateDisplay(); })
        .OnError((err) => { });
    }

    private void OnClickDel()
    {
        // A single mail with unclaimed attachments cannot be deleted.
        if (mailObj.mailRewards.Count > 0 && mailObj.mailRewardState == 0)
        {
            string displayTxt = "附件未收取，无法删除";
            UIManager.Instance.Show("Panel_ConfirmTips", new OpenParam() { msgStr = displayTxt, isShowCancel = false });
            return;
        }
        this.Get<MailModel.MailModelSender>().SendDelMails(new MailModel.DelMails()
        {
            mailId = mailObj.mailId,
        }).OnResult(o => { Data.MailBag.DelMails(o.mailIds); mailObj = null; UpdateDisplay(); ClearTagItemByMailId(o.mailIds); })
        .OnError((err) => { });
    }

    private void OnClickReceive()
    {
        if (mailObj == null)
            return;
        // Only an unclaimed mail sends a claim request.
        if(mailObj.mailRewardState == 0)
        {
            this.Get<MailModel.MailModelSender>().SendGetMailsReward(new MailModel.GetMailsReward()
            {
                mailId = mailObj.mailId,
            }).OnResult(o => { Data.MailBag.SetMailsRewardFlag(o.mailIds); SetMailItemData(); GetItemData(mailObj.mailId); })
            .OnError((err) => { });
        }
    }
}
