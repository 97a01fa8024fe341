/*
 * One node of the talent tree: SetData loads its sprites from a TalentInfo, and UpdateView decides
 * whether the node is shown, lit or gray, what point cost and preview tip it carries, and tells
 * the server when it becomes newly unlockable. Clicks pass the node's local position and talent id
 * to clickCell. init hides the node until UpdateView decides.
 */
using Melvitor.Rex;
using Melvitor.UnityRex;
using Melvitor;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using ZalreRen;
using ZalreRen.ClientHelper;
using ZalreRen.Models;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.TalentModels;
using Object = UnityEngine.Object;

public class TalentItem : ViewBehaviour<TalentInfo>
{
  
    /// <summary>
    /// Falls back to the GameObject name in init and is only used in the error log.
    /// </summary>
    [Header("天赋Id (不填默认取组件名字)")]
    public string talentName;

    [Header("下面策划不用理")]
    public Image bgImg;
    public Image icon;
    public Image iconGray;
    public Image unlock;
    public Image lockImg;
    public Button btn;
    public Image SpBg;
    public Text SpTx;
    public Image SpIcon;
    public Image SelectImg;

    public Material Gray;
    public Image TipBg;
    public Text TipTx;
    public Text TalentName;
    bool isInit;
    EventTrigger  eventTigger;

    private DataManager _data;
    /// <summary>
    /// Fetches the DataManager on first access and caches it.
    /// </summary>
    private DataManager Data
    {
        get
        {
            if (this._data == null)
            {
                this._data = this.Get<DataManager>();
            }
            return this._data;
        }
    }
    public OnClickTalentCell clickCell;
    void Start()
    {
        init();
    }

    /// <summary>
    /// The isInit guard keeps the click handler from being subscribed twice.
    /// </summary>
    public void init()
    {
        if (isInit)
        {
            return;
        }
        

        if (string.IsNullOrEmpty(talentName))
        {
            talentName = this.name;
        }

        gameObject.SetActive(false);
        iconGray.gameObject.SetActive(false);
        unlock.gameObject.SetActive(false);

        InventoryItemInfo talentPoint = Melvitor.DataStorage.GetObject<InventoryItemInfo>("ItemConfig.talentPoint");
        TextureLoadHelper.SetSprite(SpIcon, talentPoint.ResourcePath);
        
        TalentName.text = "";
        AddEventTigger();
        isInit = true;
    }
    public override void SetData(TalentInfo displayedData)
    {
        if (displayedData != null)
        {
            TextureLoadHelper.SetSprite(bgImg,displayedData.BgImg,true) ;
            TextureLoadHelper.SetSprite(unlock,displayedData.ActivateImg, true);
            TextureLoadHelper.SetSprite(icon, displayedData.Icon, true);
            // Gray icon uses the same path with "_gray" appended; the selection frame is "tf_29"
            // when the background is "tf_06", else "tf_28".
            TextureLoadHelper.SetSprite(iconGray, displayedData.Icon+"_gray", true);
            TextureLoadHelper.SetSprite(SelectImg, displayedData.BgImg=="tf_06"? "tf_29":"tf_28", true);

        }
        // Selection is hidden on every SetData, null included.
        SetSelectImgShow(false);
        base.SetData(displayedData);
    }

    /// <summary>
    /// Returns whether the node ends up visible; a null info logs and returns false.
    /// </summary>
    public bool UpdateView()
    {
        bool isShow = false;
        bool isLight = Data.ContainsTalent(DisplayedData.Id);
        gameObject.SetActive(isLight);
        TalentInfo info = GetInfo();
        SpBg.gameObject.SetActive(!isLight);
        unlock.gameObject.SetActive(isLight);
        lockImg.gameObject.SetActive(false);
        TipBg.gameObject.SetActive(false);
        if (info == null)
        {
            LogHelperClient.LogError(talentName + "Error");
            return false;
        }
       int current =  Data.NewBag.GetBagItemCountByItemId("ItemConfig.talentPoint");
        string needStr = "";
        // Cost turns red when held talent points fall short: CostSp 3 with 2 held gives the color
        // tag, with 3 held plain 3.
        if (current>=info.CostSp)
        {
            needStr= info.CostSp.ToString();
        }
        else
        {
            needStr = string.Format("<color=#FF7875>{0}</color>", info.CostSp);
        }
        TalentName.text = info.TalentName;
        SpTx.text = needStr;
        lockImg.gameObject.SetActive(!isLight);
        isShow = isLight;
        // Owned nodes are lit and visible; others are gray and visible only when info.Display is
        // set.
        if (isLight)
        {
            ChangeIcon(1);
        }
        else
        {
            ChangeIcon(0);
            gameObject.SetActive(info.Display);
            isShow =info.Display;
        }

        bool isPreviewShow = false;
        int mainRoleRealm = Data.GetMainRoleRealm();
        string funId = info.FunId;
        string tipDesc = "";
        // The first matching reason wins: realm below RealmLimit, then function not open, then
        // unowned precondition with a non-empty PreviewDesc; isPreviewShow marks that a tip
        // applies.
        if (mainRoleRealm < info.RealmLimit)
        {
            tipDesc = info.RealmLimitDesc;
            isPreviewShow = true;
        }
        else if (!string.IsNullOrEmpty(funId) && !Data.functionOpenMgr.GetFuncOpenPointState(funId))
        {
            tipDesc = info.FunDesc;
            isPreviewShow = true;
        }
        else if (!Data.ContainsTalent(Data.dataCache.GetPrecondition(info.Id)) && !string.IsNullOrEmpty(info.PreviewDesc))
        {
            tipDesc = info.PreviewDesc;
            isPreviewShow = true;
        }
        
        TipTx.text = StringHelper.GetRyanTextLine(tipDesc);

        // A still-hidden node appears once its precondition is owned, showing either the cost or
        // the preview tip, not both.
        if (!isShow)
        {
            isLight = Data.ContainsTalent(Data.dataCache.GetPrecondition(info.Id));
            gameObject.SetActive(isLight);
            isShow = isLight;
            SpBg.gameObject.SetActive(isLight && !isPreviewShow);
            TipBg.gameObject.SetActive(isPreviewShow);
        }

       bool isUnlock   = Data.IsUnlockTalent(DisplayedData.Id);
       bool preIsLight = Data.ContainsTalent(Data.dataCache.GetPrecondition(info.Id));
       bool idIsLight  = Data.ContainsTalent(DisplayedData.Id);
        // Precondition owned, this talent not owned, not yet recorded and no preview blocker:
        // records and sends the unlock; the isUnlock check skips talents already recorded.
        if (preIsLight && !idIsLight && !isUnlock&& !isPreviewShow)
        {
            Data.AddUnlockTalent(DisplayedData.Id);
            SendMsgHelper.UnlockTalent2(DisplayedData.Id);
        }
       
        return isShow;
    }

    public TalentInfo GetInfo()
    {
        return DisplayedData;
    }

    public int GetPreviewDepth()
    {
        return GetInfo().PreviewDepth;
    }


    /// <summary>
    /// Unlocks are always listed; Unlocks1 is added only when this talent is owned.
    /// </summary>
    public List<string> GetUnlocks()
    {
        List<string> unlocks = new List<string>();
        TalentInfo info = GetInfo();
        unlocks.AddRange ( info.Unlocks);

        if (Data.ContainsTalent(GetInfo().Id))
        {
            unlocks.AddRange(info.Unlocks1);
        }
        return unlocks;
    }

    /// <summary>
    /// 添加点击事件
    /// </summary>
    private void AddEventTigger()
    {
        Listeners += btn.AsRexListener().Subscribe(_ =>
        {
            Vector3 pos = this.transform.localPosition;
            clickCell.Invoke(pos , DisplayedData.Id);
        });
       
    }

    void ChangeIcon(int index)
    {
        // Index 1 shows the colored icon; any other value shows the gray one.
        icon.gameObject.SetActive(index == 1);
        iconGray.gameObject.SetActive(index != 1);
    }

    public void SetSelectImgShow(bool b)
    {
        SelectImg.gameObject.SetActive(b);
    }

    public override void UpdateDisplay()
    {
        this.UpdateView();
    }
}
