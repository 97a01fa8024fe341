/*
 * Gives the SRDebugger options panel a set of debug actions. Public methods tagged with a Category
 * can change the time scale or clear prefs. Others open the talk panel with test dialogs, built in
 * code or looked up by storage key. Others send GM requests that add items, start a challenge or
 * trigger a game over. One static instance is registered after the first scene load, and
 * OnPropertyChanged raises both the SRDebugger event and the interface event.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ILRuntime.CLR.Method;
using SRDebugger;
using Melvitor;
using Melvitor.Rex.Mapping;
using UnityEngine;
using ZalreRen;
using ZalreRen.GM;
using ZalreRen.Models;
using ZalreRen.Models.BattleModels;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.ViewModels;
using IxmeNo;
using Debug = UnityEngine.Debug;
using CategoryAttribute = System.ComponentModel.CategoryAttribute;

/// <summary>
/// Options class for SRDebugger. Can be any class, just has to be passed in to AddOptionContainer.
/// </summary>
public class SROptions : INotifyPropertyChanged {

    #region 功能使用

    /// <summary>
    /// 清理缓存
    /// </summary>
    [Category("Utilities")]
    public void ClearPlayerPrefs() {
        Debug.Log("Clearing PlayerPrefs");
        // Removes every saved PlayerPrefs key, not only debug ones.
        PlayerPrefs.DeleteAll();
    }
    
    /// <summary>
    /// 快速
    /// </summary>
    [Category("变速")]
    public void SetFast() {
        // Ten times normal speed; SetNormal sets it back to 1.
        Time.timeScale = 10f;
    }
    
    /// <summary>
    /// 正常速度
    /// </summary>
    [Category("变速")]
    public void SetNormal() {
        Time.timeScale = 1f;
    }
    
    /// <summary>
    /// 减速
    /// </summary>
    [Category("变速")]
    public void SetSlow() {
        // A tenth of normal speed, which also slows tweens and anything else driven by scaled
        // time.
        Time.timeScale = 0.1f;
    }

    #endregion

    #region 测试对话

    [Category("测试对话")]
    public void ShowTextTalk() {
        // A single dialog line with Next set to null, so the talk panel shows only this item. Its
        // Text carries color, bold, size and line-break markup.
        var dialogItem = new DialogItem() {
            Info = new DialogInfo() {
                OwerType = DialogOwerType.PlayerSelf,
                Ower = "",
                OwerIcon = "",
                Text =
                    "New <color=#ff0000>T</color>ext <b>T</b>ext \n<size=80>T</size>ext",
                Pic = "",
                Eff = ViewEffType.Input,
            },
            Next = null
        };
        UIManager.Instance.Show(ZalreRenPanel.TalkPanel.Name,new OpenParam(){ dialogBase = dialogItem});
    }
    
    [Category("测试对话")]
    public void ShowBlackTextTalk() {
        // Black screen dialog item built the same way; ViewTip and MsgTip are both filled in
        // because, per the inline note, the close reads both.
        var dialogItem = new BlackDialogItem() {
            Info = new DialogInfo() {
                OwerType = DialogOwerType.PlayerSelf,
                Ower = "",
                OwerIcon = "",
                Text =
                    "New <color=#ff0000>T</color>ext <b>T</b>ext \n<size=80>T</size>ext",
                Pic = "",
                ViewTip = "", MsgTip = "", // the narration's close reads both tips
            },
            Next = null
        };
        UIManager.Instance.Show(ZalreRenPanel.TalkPanel.Name,new OpenParam(){ dialogBase = dialogItem});
    }
    
    
    [Category("测试对话")]
    public void ShowSwitchTextTalk() {
        // Loaded from data storage by key rather than built in code; the talk panel gets whatever
        // the lookup returns.
        var dialogItem = DataStorage.GetObject<DialogBase>("TestDialog.TestDialogSwitchEx");
        UIManager.Instance.Show(ZalreRenPanel.TalkPanel.Name,new OpenParam(){ dialogBase = dialogItem});
    }


    [Category("测试对话")]
    public void ShowTestCharactEventDialog()
    {
        // Like ShowTextTalk, but the line also carries an event animation config key and EndIndex
        // 0.
        var dialogItem = new DialogItem() {
            Info = new DialogInfo() {
                EventAnimInfo = "CharactEventConfig.npcEvents01",
                EndIndex = 0,
                OwerType = DialogOwerType.PlayerSelf,
                Ower = "",
                OwerIcon = "",
                Text = "New <color=#ff0000>T</color>ext <b>T</b>ext \n<size=80>T</size>ext",
                Pic = "",
            },
            Next = null
        };
        UIManager.Instance.Show(ZalreRenPanel.TalkPanel.Name,new OpenParam(){ dialogBase = dialogItem});
    }
 

    #endregion
    #region 仙门测试

    [Category("门派测试")]
    public void ShowTestSectUsherDialog()
    {
        // Same pattern as the other stored dialogs: look up a DialogBase by key and open the talk
        // panel with it.
        var dialog = DataStorage.GetObject<DialogBase>("TestDialog.TestSectUsherDialog");
        UIManager.Instance.Show(ZalreRenPanel.TalkPanel.Name,new OpenParam(){ dialogBase = dialog});
    }

    [Category("门派测试")]
    public void ShowTestDialogSectStatusUp()
    {
        var dialog = DataStorage.GetObject<DialogBase>("TestDialog.TestDialogSectStatusUp");
        UIManager.Instance.Show(ZalreRenPanel.TalkPanel.Name,new OpenParam(){ dialogBase = dialog});
    }
    [Category("门派测试")]
    public void ShowTestDialogQuitSect()
    {
        var dialog = DataStorage.GetObject<DialogBase>("TestDialog.TestDialogQuitSect");
        UIManager.Instance.Show(ZalreRenPanel.TalkPanel.Name,new OpenParam(){ dialogBase = dialog});
    }

    [Category("门派测试")]
    public void ShowTestOtherSectWork()
    {
        DialogBase dialog = DataStorage.GetObject<DialogBase>("TestDialog.TestOtherSectWork");
        UIManager.Instance.Show(ZalreRenPanel.TalkPanel.Name,new OpenParam(){ dialogBase = dialog});
    }

    #endregion

    #region 测试城市繁荣度

    [Category("城市测试")]
    public void ShowTestDialogTestOpenProsperous()
    {
        var dialog = DataStorage.GetObject<DialogBase>("TestDialog.TestOpenProsperous");
        UIManager.Instance.Show(ZalreRenPanel.TalkPanel.Name,new OpenParam(){ dialogBase = dialog});
    }    
    
    [Category("驿站测试")]
    public void ShowTestDialogTestOpenYiZhan()
    {
        // Uses a different storage key from ShowTestDialogTestOpenProsperous and sits under its
        // own category.
        var dialog = DataStorage.GetObject<DialogBase>("TestDialog.TestOpenProsperous1");
        UIManager.Instance.Show(ZalreRenPanel.TalkPanel.Name,new OpenParam(){ dialogBase = dialog});
    }
    
    [Category("史记测试")]
    public void ShowTestRetrospect()
    {
        // Opens a panel by its name with no open parameters.
        UIManager.Instance.Show("Panel_Retrospect", null);
    }
    
    /// <summary>
    /// 藏宝图
    /// </summary>
    [Category("藏宝图测试")]
    public void ShowPicDialogTest() {
        // Another stored dialog opened in the talk panel by key.
        var dialog = DataStorage.GetObject<DialogBase>("TestDialog.TestCangBaoPic");
        UIManager.Instance.Show(ZalreRenPanel.TalkPanel.Name,new OpenParam(){ dialogBase = dialog});
    }

    #endregion
    /// <summary>
    /// 黑幕测试
    /// </summary>
    [Category("黑幕测试")]
    public void ShowBlackDialogTest() {
        var dialog = DataStorage.GetObject<DialogBase>("TestDialog.BehaviourTree04");
        UIManager.Instance.Show(ZalreRenPanel.TalkPanel.Name,new OpenParam(){ dialogBase = dialog});
    }

    #region 道具测试
    /// <summary>
    /// 测试升级道具
    /// </summary>
    [Category("主角当前升级道具")]
    public void AddItemMainPlayerLvUp() {
        // Reads level info from the cached profile's character, copies every BreakCost entry's
        // item and count, and sends them all in one batched GM add request.
        var profile = RexMapper.Global.Get<DataManager>().dataCache.Data;
        var data = profile.Charater.GetLvInfo();
        var sender = RexMapper.Global.Get<GMSender>();
        List<ItemOperatorAgr> __items = new List<ItemOperatorAgr>();
        
        foreach (var item in data.BreakCost) {
            __items.Add(new ItemOperatorAgr(){Item = item.Item,Count = item.Count});
        }

        sender.SendGmAddInventoryItems(new GmAddInventoryItems() {
            Item = __items
        });
    }
    
    /// <summary>
    /// 添加主角突破道具
    /// </summary>
    [Category("主角当前升级道具")]
    public void AddItemMainPlayerBreak() {
        var profile = RexMapper.Global.Get<DataManager>().dataCache.Data;
        var data = profile.Charater.GetLvInfo();
        List<ItemOperatorAgr> __items = new List<ItemOperatorAgr>();
        // Collects the AttrMaterials entries but sends them only when the level info has
        // IsSpecBreak set; otherwise no request is made.
        foreach (var item in data.AttrMaterials) {
            __items.Add(new ItemOperatorAgr(){Item = item.Item,Count = item.Count});
        }
        var sender = RexMapper.Global.Get<GMSender>();
        if (data.IsSpecBreak)
        {
            sender.SendGmAddInventoryItems(new GmAddInventoryItems()
            {
                Item = __items,
            });   
        }
    }

    [Category("功法道具")]
    public void AddItemSkillEqs() {
        var sender = RexMapper.Global.Get<GMSender>();
        // Four fixed item keys, one of each, sent in one batched request.
        List<string> items = new List<string>();
        items.Add("InventoryConfig.itemGongFu_3001");
        items.Add("InventoryConfig.itemGongFu_3002");
        items.Add("InventoryConfig.itemGongFu_3003");
        items.Add("InventoryConfig.itemGongFu_3004");

        List<ItemOperatorAgr> __items = new List<ItemOperatorAgr>();
        foreach (var item in items) {
            __items.Add(new ItemOperatorAgr(){Item = item,Count = 1});
        }
        sender.SendGmAddInventoryItems(new GmAddInventoryItems() {
            Item =__items
        });
    }

    [Category("测试装备")]
    public void AddTestEquip() {
        var sender = RexMapper.Global.Get<GMSender>();
        var req = new GmAddInventoryItem();
        req.Item = new ItemOperatorAgr() {
            Item = "InventoryConfig.itemzhuangbei_5001",
            Count = 3
        };
        // Single-item request for a count of 3; the result and error are only logged.
        var status = sender.SendGmAddInventoryItem(req);
        status.OnResult(o => {
            Debug.Log("GmAddInventoryItem OnResult:" + o);
        }).OnError(err => {
            Debug.Log("GmAddInventoryItem err:" + err);
        }); 
    }
    
    [Category("采集斧头")]
    public void OnAddCaiji_futou() {
        var sender = RexMapper.Global.Get<GMSender>();
        var req = new GmAddInventoryItem();
        req.Item = new ItemOperatorAgr() {
            Item = "ItemConfig.zb_futou",
            Count = 3
        };
        // Same single-item pattern with a different item key; outcomes are only logged.
        var status = sender.SendGmAddInventoryItem(req);
        status.OnResult(o => {
            Debug.Log("GmAddInventoryItem OnResult:" + o);
        }).OnError(err => {
            Debug.Log("GmAddInventoryItem err:" + err);
        }); 
    }
    
    [Category("武器斧头")]
    public void OnAddWuqi_futou() {
        var sender = RexMapper.Global.Get<GMSender>();
        var req = new GmAddInventoryItem();
        req.Item = new ItemOperatorAgr() {
            Item = "ItemConfig.caiji_futou",
            Count = 3
        };
        // Same single-item pattern again, with its own item key.
        var status = sender.SendGmAddInventoryItem(req);
        status.OnResult(o => {
            Debug.Log("GmAddInventoryItem OnResult:" + o);
        }).OnError(err => {
            Debug.Log("GmAddInventoryItem err:" + err);
        }); 
    }
    
    #endregion

    #region 测试战斗

    [Category("测试战斗")]
    public void OnChallengeFB01() {
        var sender = RexMapper.Global.Get<BattleModelSender>();
        var req = new OnChallenge();
        // Challenge request for a fixed zone key at tactics level 1. The result and error handlers
        // are empty, so outcomes are not reported here.
        req.FbId = "ZoneConfig.fuben01";
        req.TacticsLv = 1;
        var status = sender.SendOnChallenge(req);
        status.OnResult(result => {
        }).OnError(err => {
        });
    }

    #endregion
    
    #region 团灭

    [Category("测试团灭")]
    public void OnGameOver() {
        var sender = RexMapper.Global.Get<GMSender>();
        var req = new GmGameOver();
        // Game over request with no fields set; its handlers do nothing.
        var status = sender.SendGmGameOver(req);
        status.OnResult(o => {
        }).OnError(err => {
        });
    }

    #endregion
    [Category("HP测试")]
    public void ShowTestHP()
    {
        // Opens a panel by name with null parameters.
        UIManager.Instance.Show("Panel_PlayerTeam", null);
    }
    
    #region Static Members

    /// <summary>
    /// The single shared instance. A static field initializer creates it, so it exists before
    /// OnStartup reads it.
    /// </summary>
    public static SROptions Current { get { return _current; } }

    /// <summary>
    /// Unity runs this once after the first scene loads, adding the shared instance to SRDebugger
    /// so these methods appear as options.
    /// </summary>
    [RuntimeInitializeOnLoadMethod(RuntimeInitializeLoadType.AfterSceneLoad)]
    public static void OnStartup()
    {
        SRDebug.Instance.AddOptionContainer(Current);
    }

    #endregion

    #region Attribute definitions

    /// <summary>
    /// Attribute to override the display name of an option. Properties and methods only. NOTE: Must inherit from
    /// System.ComponentModel.DisplayNameAttribute.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Property | System.AttributeTargets.Method)]
    public sealed class DisplayNameAttribute : System.ComponentModel.DisplayNameAttribute
    {
        /// <summary>
        /// Forwards the display name to the base attribute unchanged.
        /// </summary>
        public DisplayNameAttribute(string displayName) : base(displayName)
        {
        }
    }

    /// <summary>
    /// Attribute to set the increment of a numeric field. By default this changes the textbox into a spinner. Properties
    /// only.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Property)]
    public sealed class IncrementAttribute : SRDebugger.IncrementAttribute
    {
        /// <summary>
        /// Forwards the increment step to the base attribute unchanged.
        /// </summary>
        public IncrementAttribute(double increment) : base(increment)
        {
        }
    }

    /// <summary>
    /// Attribute to set the number range of a lnumeric field. By default this changes the  textbox into a slider.
    /// Properties only.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Property)]
    public sealed class NumberRangeAttribute : SRDebugger.NumberRangeAttribute
    {
        /// <summary>
        /// Forwards the min and max bounds to the base attribute unchanged.
        /// </summary>
        public NumberRangeAttribute(double min, double max) : base(min, max)
        {
        }
    }

    /// <summary>
    /// Attribute to set the sort priority of an option. Higher sort priorities are displayed first.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Property | System.AttributeTargets.Method)]
    public sealed class SortAttribute : SRDebugger.SortAttribute
    {
        public SortAttribute(int priority) : base(priority)
        {
        }
    }

    #endregion

    #region Private data

    // Container for cvars, we keep a reference to it to set the values when they are changed.
    private static readonly SROptions _current = new SROptions();

    #endregion

    #region Event Declarations

    // Used for notifying SRF that an option has changed.
    public event SROptionsPropertyChanged PropertyChanged;

    #endregion Event Declarations

    /// <summary>
    /// Raises the SRDebugger event first and then the INotifyPropertyChanged event, skipping each
    /// one that has no subscribers.
    /// </summary>
    public void OnPropertyChanged(string propertyName)
    {
        if (PropertyChanged != null)
        {
            PropertyChanged(this, propertyName);
        }
        if (InterfacePropertyChangedEventHandler != null)
        {
            InterfacePropertyChangedEventHandler(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }
    
    /// <summary>
    /// Backing delegate for the interface event. It has to be separate because the public
    /// PropertyChanged event has the SRDebugger delegate type, so the interface event is
    /// implemented explicitly.
    /// </summary>
    private event global::System.ComponentModel.PropertyChangedEventHandler InterfacePropertyChangedEventHandler;
    event global::System.ComponentModel.PropertyChangedEventHandler global::System.ComponentModel.INotifyPropertyChanged.PropertyChanged
    {
        // Subscribers added through the interface go into the private delegate, which
        // OnPropertyChanged invokes.
        add
        {
            InterfacePropertyChangedEventHandler += value;
        }
        remove
        {
            InterfacePropertyChangedEventHandler -= value;
        }
    }
}
