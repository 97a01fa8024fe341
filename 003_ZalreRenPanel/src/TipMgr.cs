/*
 * Static entry points for showing tips: each opens a panel through UIManager. For plain messages,
 * it also pushes the text to the tips panel by dispatching a handler object through
 * RexMapper.Global. Message text comes from literals, from GameStatusCodeInfo entries looked up by
 * status code, or from MsgTipLogInfo entries in DataStorage keyed by a prefixed string.
 * ConfirmParams carries the texts, callbacks and visibility flags for a confirm dialog.
 */
using Melvitor;
using Melvitor.Rex;
using Melvitor.Rex.Mapping;
using LanneVik.LoginModel;
using System.Collections.Generic;
using UnityEngine;
using ZalreRen;
using ZalreRen.Helpers;
using ZalreRen.Models.BattleModels;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.ViewModels;
using ZalreRen.System;
using ZalreRen.ClientHelper;
using UnityEngine.SceneManagement;
using ZalreRen.Models.EquipModels;

public class TipMgr
{
    public static void ShowItem(PlayerInventoryItem item,bool isLook=false, int index=0, bool isTaskBag = false)
    {
        // Equipment positions from Cuirass up to, but not including, Max open the equipment tip.
        // Every other position, including ones below Cuirass, opens the general item tip, which is
        // the only one that receives index.
        var type = item.GetEquipPos();
        //如果背包是装备
        if (type >= EquipLocation.Cuirass && type < EquipLocation.Max)
        {
            UIManager.Instance.Show(ZalreRenPanel.EquipItemTipPanel.Name, new OpenParam() { itemData = item,isLook=isLook ,isTaskBag= isTaskBag });
        }
        else
        {
            UIManager.Instance.Show(ZalreRenPanel.ItemTipPanel.Name, new OpenParam() { index=index,itemData = item, isLook = isLook , isTaskBag = isTaskBag });
        }
        
    }
    public static void ShowMsg(string msg)
    {
        //只有UI场景下带参数或显示协议信息返回才能显示
        UIManager.Instance.Show("Panel_MsgTips", null);
        // The panel is opened first, and then the text is delivered by handling a MsgTipsHandler
        // through the global mapper.
        RexMapper.Global.Handle<MsgTipsHandler>(new MsgTipsHandler{strMsg=msg });
    }
    public static void ShowMsg(List<string> msgList)
    {
        //只有UI场景下带参数或显示协议信息返回才能显示
        UIManager.Instance.Show("Panel_MsgTips", null);
        // Sends one handler per entry, in list order; an empty list only opens the panel.
        for (int i = 0; i < msgList.Count; i++)
        {
            string t = msgList[i];
            RexMapper.Global.Handle<MsgTipsHandler>(new MsgTipsHandler { strMsg = t });
        }
        
    }

    public static void ShowErrorCode(GameStatusCode code)
    {
        UIManager.Instance.Show("Panel_MsgTips", null);

        var msg = EnumDataHelper.GetDataByEnumValue<GameStatusCodeInfo>(code);
        string errormsg = code.ToString();
        // The text falls back in the order Desc, then Name, then the code name. For example, a
        // code with an empty Desc and Name "X" shows "X", and a code with no info entry shows
        // code.ToString().
        if (msg != null)
        {
            if (!string.IsNullOrEmpty(msg.Desc) || !string.IsNullOrEmpty(msg.Name))
            {
                if (!string.IsNullOrEmpty(msg.Desc))
                {
                    errormsg = msg.Desc;
                }
                else
                {
                    errormsg = msg.Name;
                }
            }
        }
        // The null-conditional reads let a missing info entry log an empty name and description
        // instead of throwing.
        LogHelperClient.Log("ErrorMs StatusCode:"+ code.ToString()+ "   Name:"+msg?.Name + "    Desc:" + msg?.Desc);
        RexMapper.Global.Handle<MsgTipsHandler>(new MsgTipsHandler { strMsg = errormsg });
    }
    

    public static void ShowMsg(PlayerInventoryItem item, int Count)
    {
        //只有UI场景下带参数或显示协议信息返回才能显示
        UIManager.Instance.Show("Panel_MsgTips", null);
        RexMapper.Global.Handle<ItemTipsHandler>(new ItemTipsHandler { item = item, Count = Count });
    }

    public static void ShowLogMsg(string msg)
    {
        var dataMgr = RexMapper.Global.Get<DataManager>();
        // If no DataManager is registered, the message is dropped without any notice.
        dataMgr?.AddMsg(msg);
    }
    public static void ShowMsgByMsgInfo(string key, string ConfigTitle = "MsgConfig.")
    {
        // The key is prefixed, so key "A" with the default prefix is looked up as "MsgConfig.A".
        // An unknown key returns before the panel is opened, so nothing appears.
        var tempObj = DataStorage.GetObject<MsgTipLogInfo>(ConfigTitle + key);
        if (tempObj == null)
        {
            return;
        }

        UIManager.Instance.Show("Panel_MsgTips", null);
        RexMapper.Global.Handle<MsgTipsHandler>(new MsgTipsHandler { strMsg = tempObj.Desc });
    }

    public static string GetMsgInfoTxt(string key, string ConfigTitle = "MsgConfig.")
    {
        var tempObj = DataStorage.GetObject<MsgTipLogInfo>(ConfigTitle + key);
        if(tempObj == null)
        {
            // A missing entry gives an empty string rather than null.
            return "";
        }
        return tempObj.Desc;
    }

    public static void ShowBagNotEnoughtMsg()
    {
        ShowMsg("背包已满 ~任务无法交接任务");
        ShowLogMsg("请留出4格背包格空间");
    }

     /// <summary>
     /// 技能tip
     /// </summary>
    public static void ShowSkillTip(SkillInfo info)
    {
        if (info == null)
        {
            ShowMsg("技能错误");
            return;
        }

        UIManager.Instance.Show(ZalreRenPanel.SkillTip.Name, new OpenParam() { skillInfo = info });
    }

    /// <summary>
    /// 技能tip
    /// </summary>
    public static void ShowSkillTip(string SkillId)
    {
        // A missing SkillInfo arrives as null and is reported through the SkillInfo overload's
        // error message.
        var info = DataStorage.GetObject<SkillInfo>(SkillId);
        ShowSkillTip(info);
    }
    /// <summary>
    /// 技能tip 技能道具
    /// </summary>
    public static void ShowSkillTip(PlayerInventoryItem skillItem)
    {
        if (skillItem == null)
        {
            ShowMsg("技能道具错误");
            return;
        }

        UIManager.Instance.Show(ZalreRenPanel.SkillTip.Name, new OpenParam() {item= skillItem });
    }

    /// <summary>
    /// 技能tip 角色
    /// </summary>
    public static void ShowSkillTip(PlayerInventoryItem skillItem, PlayerCharacterItem character)
    {
        if (skillItem == null)
        {
            ShowMsg("技能道具错误");
            return;
        }
        if(character == null)
        {
            ShowMsg("角色信息错误");
            return;
        }

        UIManager.Instance.Show(ZalreRenPanel.SkillTip.Name, new OpenParam() { item = skillItem ,characterItem=character});
    }

    public static void ShowConfirmTip(ConfirmParams tipParams)
    {
        UIManager.Instance.Show(ConfirmTips2Panel.Name,new OpenParam() { ConfirmParams = tipParams });
    }
}

/// <summary>
/// Settings for the confirm dialog opened by ShowConfirmTip; both visibility flags default to true.
/// </summary>
public class ConfirmParams
{
    public string Title;
    public string MsgStr;
    public string SmallMsgStr;
    public string ConfirmText;
    public string CancelText;
    public UnityEngine.Events.UnityAction OkCall;
    public UnityEngine.Events.UnityAction CancelCall;
    public UnityEngine.Events.UnityAction CloseCall;
    public bool isShowCancel = true;
    public bool isShowClose = true;
}
