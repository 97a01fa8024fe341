/*
 * Displays one dating-character card showing the name, subordinate, portrait and the percentage of
 * info categories the player has unlocked. UpdateDisplay falls back to ClearDisplay when either
 * the player item or its info lacks the dating extension data. After filling the card it restarts
 * a coroutine that ticks once per second, showing the cooldown countdown and hiding the enter
 * button until the cooldown ends. The info and enter buttons open their panels with the character
 * currently displayed.
 */
using System;
using System.Collections;
using UnityEngine;
using Melvitor.UnityRex;
using System.Collections.Generic;
using ZalreRen;
using Melvitor.Rex;
using UnityEngine.UI;
using ZalreRen.Models.CoreModels;
using ZalreRenPanel;
using ZalreRen.ClientHelper;
using ZalreRen.Models.ViewModels;
using ZalreRen.Helpers;
using ZalreRenPanel.RoleInfoPage;
using EnumsNET;

public class FlowerMeetingItem: ViewBehaviour<PlayerCharacterItem>
{
    public GameObject ShowObj;
    public GameObject UnShowObj;
    public Text TitleTxt;
    public Text UnLockTxt;

    public Text NameTxt;
    public Text SubTxt;

    public GameObject CdObj;
    public Text CdTxt;
    

    public Button InfoBtn;
    public Button EnterBtn;

    public Image RoleIcon;

    private Coroutine timerCoroutine;

    protected override void Awake()
    {
        base.Awake();
        Listeners += InfoBtn.AsRexListener().Subscribe(o => {
            UIManager.Instance.Show(FlowerMeetingInfoPanel.Name, new OpenParam{characterItem = DisplayedData});
        });
        Listeners += EnterBtn.AsRexListener().Subscribe(o => {
            // The meet dialog comes from the character's current favorability level; if that level
            // info is missing, dialogBase is passed as null.
            var dialogBase = DisplayedData.GetDateCharacterFavorabilityLvInfo()?.GetMeetDialogObject();
            UIManager.Instance.Show(FlowerMeetingTalkPanel.Name, new OpenParam{characterItem = DisplayedData,dialogBase = dialogBase});
        });
    }

    public override void UpdateDisplay()
    {
        base.UpdateDisplay();
        // Both pattern matches must succeed, because exInfo and info are used below without
        // further null checks.
        if(!(DisplayedData.ExInfo is PlayerDateCharacterItem exInfo)||!( DisplayedData.GetInfoObject()?.ExInfo is DateCharacterExInfo info))
        {
            ClearDisplay();
            return;
        }
        //设置样式
        ShowObj.SetActive(true);
        UnShowObj.SetActive(false);
        var targetNum = 0;
        var showNum = 0;
        //设置显示
        foreach (DateCharacterInfoType key in Enums.GetValues<DateCharacterInfoType>())
        {
            targetNum++;
            if(exInfo.UnLockInfo.Contains(key)){
                showNum++;
            }
            switch(key){
                case DateCharacterInfoType.Name:
                    // Locked categories fall back to general data: the base name, the subordinate
                    // from DataManager's dynamic attributes, and the LS01 shape icon for the
                    // portrait.
                    NameTxt.text = exInfo.UnLockInfo.Contains(key)?info.Info.Name:DisplayedData.GetInfoObject().BaseInfo.Name;
                    break;
                case DateCharacterInfoType.Subordinate:
                    SubTxt.text = exInfo.UnLockInfo.Contains(key)?info.Info.Subordinate:Get<DataManager>().GetDynamicAttr(DisplayedData)?.Subordinate;
                    break;
                case DateCharacterInfoType.Appearance:
                    var str = exInfo.UnLockInfo.Contains(key)?info.Info.Appearance:Get<DataManager>().GetDynamicAttr(DisplayedData)?.GetRoleShapeObject()?.GetIconName(RoleShapeLocationType.LS01);
                    TextureLoadHelper.SetSprite(RoleIcon, str);
                    break;
                case DateCharacterInfoType.Story:
                    break;
                case DateCharacterInfoType.Like:
                    break;
                case DateCharacterInfoType.Gift:
                    break;
            }
        }
        // Integer division truncates: with six values and two of them unlocked, 200/6 shows 33%.
        UnLockTxt.text = $"解锁 : {showNum*100/targetNum}%";

        // Stopping the old coroutine keeps a single countdown per card when the display is
        // refreshed.
        if (timerCoroutine != null) StopCoroutine(timerCoroutine);
        timerCoroutine = StartCoroutine(SetTimer());
    }

    public override void ClearDisplay()
    {
        base.ClearDisplay();
        ShowObj.SetActive(false);
        UnShowObj.SetActive(true);
    }

    IEnumerator SetTimer()
    {
        var exItem = DisplayedData.ExInfo as PlayerDateCharacterItem;
        var exInfo = DisplayedData.GetInfoObject()?.ExInfo as DateCharacterExInfo;
        var timeStamp = Get<DataManager>().ServerTimeStamp;
        // The cooldown is active while CDstart plus CDTime is later than the server time stamp.
        // The server time is read again after each one-second wait, so the loop exits once it
        // catches up.
        var isTime = exItem.CDstart + exInfo.CDTime > timeStamp;
        CdObj.SetActive(isTime);
        EnterBtn.gameObject.SetActive(isTime == false);
        while(isTime){
            CdTxt.text = "休息中:<color=#56FC6A>" + TimeHelper.TimeStampToDateTime(exItem.CDstart + exInfo.CDTime - timeStamp).ToLongTimeString() + "</color>";
            yield return new WaitForSeconds(1);
            timeStamp = Get<DataManager>().ServerTimeStamp;
            isTime = exItem.CDstart + exInfo.CDTime > timeStamp;
        }
        // These run again after the loop so the card switches back to the enter button when the
        // cooldown ends.
        CdObj.SetActive(isTime);
        EnterBtn.gameObject.SetActive(isTime == false);
    }
}
