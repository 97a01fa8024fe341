using System;
using DG.Tweening;
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.MapModels;

/// <summary>
///采集界面
/// </summary>
public class PlayFishingPanel : BasePanel
{
    public Button fishBtn;
    public Button finishButton;
    public Text fishBtnText;
    public Text numText;
    public Animator water_anim;
    public Animator hooked_anim;
    private bool isSuccess;
    private bool isShowFinishButton;
    private MapLocationType LocationType;
    private int LocationIndex;
    private CollectActionType CollectAction;
    public override void AddListeners()
    {
        Listeners+= fishBtn.AsRexListener().Subscribe(_ =>
        {
            OnClickFish();
        });
        Listeners+= finishButton.AsRexListener().Subscribe(_ =>
        {
            OnClickFinish();
        });
        // A catch that spends the last stamina knocks the player out: the fishing ends with it, as
        // he is carried to the inn.
        Listeners += Rexes.GamerOverBroadcast.AsRexListener().Subscribe(_ =>
        {
            Close();
        });
    }

    public override void Open(OpenParam openParam = null)
    {
        base.Open(openParam);
        // openParam is read without a null check, so this panel needs a non-null OpenParam
        // carrying the location and collect action.
        LocationIndex = openParam.LocationIndex;
        LocationType = openParam.LocationType;
        CollectAction = openParam.CollectAction;
        // Both animations start frozen and are only run once a cast begins.
        water_anim.speed = 0;
        hooked_anim.speed = 0;
        isSuccess = false;
        isShowFinishButton = false;
        UpdateView();
    }

    public void UpdateView()
    {
        // Remaining collect count for this map block. At zero or below, the cast button reads as
        // exit and a click closes the panel.
        int CanCollect = Data.Map.currMapManager.GetMapBlock<CollectContrl, CollectInfo>(LocationType,LocationIndex).BlockInfo.CanCollect;
        numText.text = "次数：" + CanCollect.ToString();
        if (CanCollect <= 0)
        {
           fishBtnText.text = "退出";
        }
        finishButton.gameObject.SetActive(isShowFinishButton);
        fishBtn.gameObject.SetActive(!isShowFinishButton);
        water_anim.gameObject.SetActive(isShowFinishButton);
        if (isShowFinishButton)
        {
            water_anim.speed = 1;
            water_anim.Play("WaterIdle");
            // The int overload of Random.Range excludes the maximum, so time is always 2. The bite
            // comes at 2 s, and the timeout comes at 4 s unless the player has finished first.
            int time = UnityEngine.Random.Range(2, 3);
            DOVirtual.DelayedCall(time, () =>
            {
                water_anim.speed = 0;
                isSuccess = true;
                hooked_anim.speed = 1;
                hooked_anim.Play("HookedIdle");
            }).SetId(this);
            DOVirtual.DelayedCall(time + UnityEngine.Random.Range(2, 3), () =>
            {
                // A finish click kills this cast's timers (their id is the panel), so a timeout
                // only ends the cast it was started for.
                if (isShowFinishButton)
                {
                    hooked_anim.speed = 0;
                    finishButton.gameObject.SetActive(false);
                    fishBtn.gameObject.SetActive(true);
                    water_anim.gameObject.SetActive(false);
                    TipMgr.ShowMsg("钓鱼超时");
                    isSuccess = false;
                }
            }).SetId(this);
        }
    }

    /// <summary>
    /// Fishing holds the map's taps (CollectContrl.OnCollect sets IsOnCollect) until the panel
    /// closes.
    /// </summary>
    public override void Close()
    {
        base.Close();
        Data.Map.currMapManager.IsOnCollect = false;
    }

    /// <summary>
    /// 点击开始钓鱼
    /// </summary>
    void OnClickFish()
    {
        if (Data.Map.currMapManager.GetMapBlock<CollectContrl, CollectInfo>(LocationType,LocationIndex).BlockInfo.CanCollect <= 0)
        {
            Close();
            return;
        }
        isShowFinishButton = true;
        UpdateView();
    }

    /// <summary>
    /// 点击钓鱼成功
    /// </summary>
    void OnClickFinish()
    {
        // A click before the bite has no effect, because isSuccess becomes true only in the bite
        // callback (a catch or a timeout clears it).
        if (isSuccess)
        {
            hooked_anim.speed = 0;
            isShowFinishButton = false;
            isSuccess = false;
            DOTween.Kill(this);
            DOVirtual.DelayedCall(0.3f, () =>
            {
                // On server success, the demonization count and block state are replaced with the
                // reply, and the view is redrawn with the new collect count.
                Get<MapModelSender>().SendCollectMapMaterial(new CollectMapMaterial { LocationIndex = LocationIndex, LocationType = LocationType, CollectAction = CollectAction }).OnResult(a =>
                {
                    water_anim.SetBool("is_Get", true);
                    TipMgr.ShowMsg("钓鱼成功");
                    CollectContrl collect = Data.Map.currMapManager.GetMapBlock<CollectContrl, CollectInfo>(LocationType,LocationIndex);
                    Data.dataCache.CurrentMapData.DemonizationNum = a.DemonizationNum;
                    collect.SetMapBlock(a.MapBlock);
                    UpdateView();
                    
                }).OnError(a =>
                {
                    Handle(a);
                });
            });
        }
    }
}
