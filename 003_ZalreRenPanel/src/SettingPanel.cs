/*
 * Drives a settings window with two tabbed pages. The general page shows the player id, name,
 * portrait, auto-play and speed state. The fight page holds two toggle groups, one for combo and
 * one for target selection. Awake gathers one toggle and one highlight object per child of the tab
 * group, and Open selects the first tab and fills the general page. A tab toggle switching on
 * calls ShowPage, which swaps the pages and refreshes the one now shown.
 */
using System.Collections.Generic;
using Melvitor;
using Melvitor.Rex;
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen.ClientHelper;
using ZalreRen.Models.BattleModels;
using ZalreRen.Models.CoreModels;
using ZalreRen.SDK;
using static ZalreRen.SDK.SdkParams;
using ZalreRen.System;

public class SettingPanel : BasePanel
{
    public Button SpeedBtn1, SpeedBtn2;
    public GameObject Speed1, Speed2;
    public Button bugBtn;
    public Button feedBackBtn;
    public Button AutoBtn;
    public GameObject AutoBtn1;
    public Button Cscbtn;
    public Text SpeedBtnTxt;

    public Text nameTxt;
    public Text accountTxt;
    public RoleShapeIconView RoleIcon;

    public int[] Speeds = new int[] { 1 };


    public List<Toggle> ComboToggleList;
    public List<Toggle> SelectToggleList;
    public Text SelectTitle;
    public Text ComboTitle;


    public Transform ToggleBtnsGp;
    List<Toggle> ToggleBtnList;
    List<GameObject> ToggleBtnTextList;
    public GameObject settingObj;
    public GameObject fightSettinObj;
    /// <summary>
    /// Cleared by Open and set by UpdateFightSetting. It keeps Close from sending anything when the
    /// fight toggles were not filled from the cache during this opening.
    /// </summary>
    bool fightPageShown;

    protected override void Awake()
    {
        NAME = "Panel_Setting";
        base.Awake();
        ToggleBtnList = new List<Toggle>();
        ToggleBtnTextList = new List<GameObject>();
        for (int i = 0; i < ToggleBtnsGp.childCount; i++)
        {
            // Each tab child must have its highlight object as the first child of its second
            // child. A child without that shape makes GetChild throw here.
            ToggleBtnTextList.Add(ToggleBtnsGp.GetChild(i).GetChild(1).GetChild(0).gameObject);
            ToggleBtnList.Add(ToggleBtnsGp.GetChild(i).GetComponent<Toggle>());
        }
    }

    /// <summary>
    /// The fight choice is read back from the toggles and sent to the server on close, once the
    /// fight page has been shown since the panel opened.
    /// </summary>
    public override void Close()
    {
        base.Close();
        if (!fightPageShown)
            return;
        var model = Get<BattleModelSender>();
        FightSetting setting = new FightSetting();
        int count = 0;
        // Each group stores the index of the first toggle that is on. With combo toggles off, on,
        // off, Combo becomes 1.
        for (int i = 0; i < ComboToggleList.Count; i++)
        {
            if (ComboToggleList[i].isOn)
            {
                count = i;
                break;
            }
        }
        setting.Combo = count;
        for (int i = 0; i < SelectToggleList.Count; i++)
        {
            if (SelectToggleList[i].isOn)
            {
                count = i;
                break;
            }
        }
        setting.Select = count;
        model.SendOnFightSetting(new OnFightSetting { setting = setting });
        // The cache is written at once, without waiting for a reply, so the next
        // UpdateFightSetting shows this choice.
        Data.dataCache.Data.FightSetting = setting;
    }

    public override void AddListeners()
    {
        base.AddListeners();

        Listeners += SpeedBtn1.AsRexListener().Subscribe(_ =>
        {
            Data.SpeedIndex = 0;
            Speed2.SetActive(false);
            Speed1.SetActive(true);
        });
        Listeners += SpeedBtn2.AsRexListener().Subscribe(_ =>
        {
            Data.SpeedIndex = 1;
            Speed2.SetActive(true);
            Speed1.SetActive(false);
        });

        // Flips the shared auto flag and mirrors it on the marker object, which UpdateSettingView
        // also sets from the same flag.
        Listeners = Listeners + AutoBtn.AsRexListener().Subscribe(_ =>
        {
            Data.IsAuto = !Data.IsAuto;
            AutoBtn1.SetActive(Data.IsAuto);
        });
        Listeners = Listeners + bugBtn.AsRexListener().Subscribe(_ =>
        {
            // Both buttons open the same feedback panel: this one passes toggleIndex 1 and the
            // feedback button passes 0.
            UIManager.Instance.Show("Panel_FeedBack", new OpenParam { toggleIndex = 1 });
        });
        Listeners = Listeners + feedBackBtn.AsRexListener().Subscribe(_ =>
        {
            UIManager.Instance.Show("Panel_FeedBack", new OpenParam { toggleIndex = 0 });
        });

        Listeners = Listeners + Cscbtn.AsRexListener().Subscribe(_ =>
        {
            GSdk.Ins.StartCsc(new StartCscParams { gameName = "", zoneName = "", roleName = "" });
        });

        for (int i = 0; i < ToggleBtnList.Count; i++)
        {
            Toggle toggle = ToggleBtnList[i];
            // A per-iteration copy is needed because a C# for loop shares one variable across
            // iterations, so capturing i would give every listener the final value.
            int index = i;
            Listeners += toggle.AsRexListener().Subscribe(isOn =>
            {
                // The tab being switched off also raises an event; only the toggle turning on
                // picks the page.
                if (isOn)
                    ShowPage(index);
            });
        }
    }

    private void ShowPage(int pageIndex)
    {
        for (int i = 0; i < ToggleBtnTextList.Count; i++)
        {
            if (i == pageIndex)
                ToggleBtnTextList[i].SetActive(true);
            else
                ToggleBtnTextList[i].SetActive(false);
        }
        settingObj.SetActive(pageIndex == 0);
        fightSettinObj.SetActive(pageIndex != 0);

        // Index 0 is the general page, and every other index shows the fight page.
        if (pageIndex == 0)
            UpdateSettingView();
        else
            UpdateFightSetting();
    }

    public override void Open(OpenParam openParam = null)
    {
        base.Open(openParam);
        fightPageShown = false;

        // If the first toggle is already on, setting it raises no change event, so the general
        // page is refreshed directly below.
        ToggleBtnList[0].isOn = true;
        ToggleBtnTextList[0].SetActive(true);

        UpdateSettingView();
    }

    void UpdateSettingView()
    {
        PlayerData data = Data.dataCache.Data;
        NetworkSubSystem net = Get<NetworkSubSystem>();

        accountTxt.text = "用户ID:" + net.playerId;
        nameTxt.text = data.PlayerName;

        // The second argument is whether the first entry of GetMyPlayerList has the same Info as
        // the cached character.
        RoleIcon.SetMode(ShapeIconViewType.Half, Data.GetMyPlayerList()[0].Info == Data.dataCache.Data.Charater.Info);
        RoleIcon.SetData(Data.GetMyPlayerList()[0].RoleShape);
        AutoBtn1.SetActive(Data.IsAuto);

        Speed2.SetActive(Data.curTalkSpeedIndex == 1);
        Speed1.SetActive(Data.curTalkSpeedIndex == 0);
    }

    void UpdateFightSetting()
    {
        ComboTitle.text = "连击操作设置";
        SelectTitle.text = "选取目标智能开关";

        FightSetting fightSetting = Data.dataCache.Data.FightSetting;
        // Set before the toggles are written, which marks that Close may read them back.
        fightPageShown = true;
        for (int i = 0; i < ComboToggleList.Count; i++)
        {
            // Only the toggle whose index equals the stored value turns on. A stored value outside
            // the list leaves all of them off.
            ComboToggleList[i].isOn = fightSetting.Combo == i;
        }
        for (int i = 0; i < SelectToggleList.Count; i++)
        {
            SelectToggleList[i].isOn = fightSetting.Select == i;
        }
    }

}
