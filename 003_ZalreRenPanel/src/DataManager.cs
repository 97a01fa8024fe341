/*
 * Holds the logged-in player's cached server data and turns it into values the game reads:
 * currencies, stamina, party HP, game time, fog of war, feedback answers and unlock or help
 * prompts. SetPlayerData installs a new dataCache and rebuilds the bag, warehouse, mailbox, talent
 * and recipe state from it. Most getters read dataCache directly, so they need SetPlayerData to
 * have run first. A queue of scenes to load is also kept here: OnSystemAwake and the first
 * GetLoadSceneMode call make sure the login scene is queued once. The queue is filled by
 * AddLoadScene and drained by GetLoadSceneMode, and loaded scene instances are kept by name.
 */
using Melvitor.Collections;
using Melvitor.UnityRex;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.ResourceManagement.AsyncOperations;
using UnityEngine.ResourceManagement.ResourceProviders;
using UnityEngine.SceneManagement;
using ZalreRen.Helpers;
using ZalreRen.Models.AnimaWineModels;
using ZalreRen.Models.BattleModels;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.MapModels;
using ZalreRen.Models.ViewModels;
using ZalreRen.Models.RecipeModel;

public partial class DataManager : RexSubSystem
{
    public bool IsOnStatisticSdk = false;
    public int ServerItemIndex = 0;
    public int LoginServerIndexs = 0;

    bool m_isGetTalentAllData = false;
    ZalreRen.FightData _fight;
    NewBagData _newBag;
    MailBagData _mailBag;
    bool m_isGetMailAllData = false;

    public bool isHasNew;

    public bool _isAuto = false;
    /// <summary>
    /// Created on first access, and OnFightEndCall is attached at that moment, so every caller
    /// shares one fight object that already has its end callback.
    /// </summary>
    public ZalreRen.FightData Fight
    {
        get
        {
            if (_fight == null)
            {
                _fight = new ZalreRen.FightData();
                _fight.FightEndCall = OnFightEndCall;
            }
            return _fight;
        }
    }
    public NewBagData NewBag
    {
        get
        {
            return _newBag;
        }
    }
    public MailBagData MailBag
    {
        get
        {
            return _mailBag;
        }
    }
    public bool IsAuto
    {
        get { return _isAuto; }
        set { _isAuto = value; }
    }
    public int curTalkSpeedIndex;
    /// <summary>
    /// Write-only; the value is read back through curTalkSpeedIndex.
    /// </summary>
    public int SpeedIndex
    {
        set { curTalkSpeedIndex = value; }
    }
    BagWarehouse _bagWarehouse;
    public BagWarehouse BagWh
    {
        get
        {
            return _bagWarehouse;
        }
    }
    public EleAttrInfoSkillItem eleAttrInfoSkillItem;
    public DialogBase nextCacheDialog;
    public bool isHandBookTestOpen = false;
    public ShopData Shop
    {
        get
        {
            return _shopData;
        }
    }
    public GlobalData Global
    {
        get
        {
            return m_globalData;
        }
    }
    private int _sceneIndex;
    public string currMap;
    public int talkRecordTime;
    /// <summary>
    /// Queues the id first and then raises FuncOpendAct with true, so any handler of that event can
    /// already find the new id in the queue.
    /// </summary>
    public void PushFuncOpenIdQuest(string funcOpenId)
    {
        funcOpenQuestList.Enqueue(funcOpenId);
        Rexes.FuncOpendAct.Invoke(true);
    }

    /// <summary>
    /// Each pair is read as U = FunctionOpenType and V = value. EleJieSuoUpdate fires only when the
    /// matching FuncOpenInfo has IsShowTips and V is exactly 1, while PushHelpIDQuest accepts any V
    /// of 1 or more.
    /// </summary>
    void PushLingGentips(List<Int2> funcPoints)
    {
        for (int i = 0; i < funcPoints.Count; ++i)
        {
            Int2 funcPoint = funcPoints[i];
            var item = (FunctionOpenType)funcPoint.U;
            int value = funcPoint.V;
            // Takes the first FuncOpenInfo whose OpenPoints list contains this type.
            FuncOpenInfo func = Melvitor.DataStorage.GetObjects<FuncOpenInfo>().Where(o => o.OpenPoints.Contains(item)).FirstOrDefault();
            if (func.IsShowTips && value == 1)
            {
                Rexes.EleJieSuoUpdate.Invoke(Rexes.emptyResult);
            }
        }
    }
    /// <summary>
    /// For each opened point whose config has IsShowHelp, finds a help group and queues it. Groups
    /// whose HelpManualConfigInfo has a non-empty BtnIcon go to SpecialHelpQuestList, and all
    /// others go to HelpQuestList.
    /// </summary>
    void PushHelpIDQuest(List<Int2> funcPoints)
    {
        for (int i = 0; i < funcPoints.Count; ++i)
        {
            Int2 funcPoint = funcPoints[i];
            var item = (FunctionOpenType)funcPoint.U;
            int value = funcPoint.V;
            FuncOpenInfo func = Melvitor.DataStorage.GetObjects<FuncOpenInfo>().Where(o => o.OpenPoints.Contains(item)).FirstOrDefault();
            if (func.IsShowHelp && value >= 1)
            {
                // The queued index comes from the config's first open point rather than from the
                // pair's own type. For example, if that point's value is 83, idx is 2 and the
                // config with GroupIDs 3 is looked up.
                int idx = (int)func.OpenPoints[0] - 81;
                if (Melvitor.DataStorage.GetObjects<HelpManualConfigInfo>().Where(o => o.GroupIDs == idx + 1).FirstOrDefault().BtnIcon.Length > 0)
                {
                    SpecialHelpQuestList.Enqueue(idx);
                }
                else
                {
                    HelpQuestList.Enqueue(idx);
                    // For the two types HelpManualGroupID_6 and HelpManualGroupID_11, the item is
                    // still queued but IsShowSpecialHelpManual is not raised with false.
                    if (item != FunctionOpenType.HelpManualGroupID_6 && item != FunctionOpenType.HelpManualGroupID_11)
                    {
                        Rexes.IsShowSpecialHelpManual.Invoke(false);
                    }
                }
            }
        }
    }

    public int SceneIndex
    {
        set { _sceneIndex = value; }
        get { return _sceneIndex; }
    }
    /// <summary>
    /// Each assignment first moves the current name into LastSceneName, so after setting "A" and
    /// then "B", LastSceneName is "A".
    /// </summary>
    public string SceneName
    {
        set {
            _lastSceneName = _sceneName;
            _sceneName = value; }
        get { return _sceneName; }
    }
    public string LastSceneName
    {
        get { return _lastSceneName; }
    }

    public void AddLoadScene(string Name, LoadSceneMode sceneMode)
    {
        LoadSceneObj obj = new LoadSceneObj();
        obj.Name = Name;
        obj.SceneMode = sceneMode;
        LoadSceneQue.Enqueue(obj);
    }

    /// <summary>
    /// Adds the scene or replaces the instance already stored under that name, so saving the same
    /// name twice keeps only the newer instance.
    /// </summary>
    public void SaveLoadedScene(string SceneName, SceneInstance scene)
    {
        if (loadScene.ContainsKey(SceneName))
        {
            loadScene[SceneName] = scene;
        }
        else
        {
            loadScene.Add(SceneName, scene);
        }
    }

    /// <summary>
    /// Uses the dictionary indexer, so the name must have been passed to SaveLoadedScene first, or
    /// a KeyNotFoundException is thrown.
    /// </summary>
    public SceneInstance GetLoadedScene(string SceneName)
    {
        return loadScene[SceneName];
    }

    /// <summary>
    /// Calls AddLoginScene before dequeuing. That call enqueues the login scene only if it was
    /// never queued before, and otherwise it does nothing.
    /// </summary>
    public LoadSceneObj GetLoadSceneMode()
    {
        AddLoginScene();
        return LoadSceneQue.Dequeue();
    }

    public long PlayerUid
    {
        get
        {
            return dataCache.PlayerId;
        }
    }
    public string PlayerName
    {
        get
        {
            return dataCache.Data.PlayerName;
        }
    }
    public TimeSpan DayRefreshSpan
    {
        get
        {
            // The reset is taken as today's UTC midnight plus the configured time, moved to
            // tomorrow once that time has passed, so with a 05:00:00 refresh at 03:00 UTC the
            // result is 2 hours.
            DateTime now = DateTime.UtcNow;
            ApTimeInfo nextTime = GameConfigInfo.Default.CommonRefreshTime;
            DateTime refreshTime = now.Date;
            refreshTime = refreshTime.AddHours(nextTime.Hour);
            refreshTime = refreshTime.AddMinutes(nextTime.Min);
            refreshTime = refreshTime.AddSeconds(nextTime.Sec);
            if (refreshTime <= now)
            {
                refreshTime = refreshTime.AddDays(1);
            }
            return refreshTime - now;
        }
    }
    /// <summary>
    /// Each write also sets Rexes.MoneyUpdate to 1. Gold does the same, so both currencies raise
    /// the same signal.
    /// </summary>
    public int Diamond
    {
        get
        {
            return dataCache.Data.CurrencyValues.Diamond;
        }
        set
        {
            dataCache.Data.CurrencyValues.Diamond = value;
            Rexes.MoneyUpdate.Value = 1;
        }
    }
    public int Gold
    {
        get
        {
            return dataCache.Data.CurrencyValues.Gold;
        }
        set
        {
            dataCache.Data.CurrencyValues.Gold = value;
            Rexes.MoneyUpdate.Value = 1;
        }
    }
    /// <summary>
    /// The result is the stored base maximum plus PsMax from every owned character, whether or not
    /// it is in the battle party. Characters GetPlayerCharacter cannot resolve are skipped. The
    /// setter writes only the base, so reading back after a set returns the set value plus these
    /// bonuses.
    /// </summary>
    public int MaxStamina
    {
        get
        {
            int addStamina = 0;
            for (int i = 0; i < dataCache.Data.PlayerCharacters.Count; i++)
            {
                PlayerCharacterItem playerCharacter = GetPlayerCharacter(dataCache.Data.PlayerCharacters[i]);
                if (playerCharacter != null)
                {
                    addStamina += playerCharacter.AllAttr.PsMax;
                }
            }
            return dataCache.Data.Stamina.MaxValue + addStamina;
        }
        set
        {
            dataCache.Data.Stamina.MaxValue = value;
        }
    }
    public int Stamina
    {
        get
        {
            return dataCache.Data.Stamina.Value;
        }
        set
        {
            dataCache.Data.Stamina.Value = value;
        }
    }
    /// <summary>
    /// Adds AllAttr.Hp for each resolvable character whose Info is in OnBattleRoles. If that total
    /// is 0, it returns NewPlayersHP, which sums the current HP of the same characters.
    /// </summary>
    public int MaxPlayersHP
    {
        get
        {
            int addHp = 0;
            for (int i = 0; i < dataCache.Data.PlayerCharacters.Count; i++)
            {
                PlayerCharacterItem playerCharacter = GetPlayerCharacter(dataCache.Data.PlayerCharacters[i]);
                if (playerCharacter != null && dataCache.Data.OnBattleRoles.Contains(playerCharacter.Info))
                {
                    addHp += playerCharacter.AllAttr.Hp;
                }
            }
            if (addHp == 0)
            {
                addHp = NewPlayersHP;
            }
            return addHp;
        }
    }

    /// <summary>
    /// 获取上阵人物血量总和
    /// </summary>
    public int NewPlayersHP
    {
        get
        {
            int addHp = 0;
            for (int i = 0; i < dataCache.Data.PlayerCharacters.Count; i++)
            {
                PlayerCharacterItem playerCharacter = GetPlayerCharacter(dataCache.Data.PlayerCharacters[i]);
                if (playerCharacter != null && dataCache.Data.OnBattleRoles.Contains(playerCharacter.Info))
                {
                    addHp += playerCharacter.CurHp;
                }
            }
            return addHp;
        }
    }

    private int _areaId;
    public int AreaId
    {
        get { return _areaId; }
        set { _areaId = value; }
    }
    private bool _night;
    /// <summary>
    /// Returns 0 when dataCache or its Data is null, so it can be read before SetPlayerData has
    /// run.
    /// </summary>
    public int GameTime
    {
        get
        {
            int gameTime = 0;
            if (dataCache?.Data?.CurrentAP != null) {
                gameTime = dataCache.Data.CurrentAP;
            }
            return gameTime;
        }
    }
    /// <summary>
    /// Derived on every read from GameTime through ActionPointHelper.IsNight, so it follows the
    /// cached action-point value.
    /// </summary>
    public bool isNight
    {
        get
        {
            return ActionPointHelper.IsNight(GameTime);
        }
    }
    public PlayerValueFloat AnimaValue
    {
        get
        {
            return dataCache.Data.AnimaWine;
        }
        set
        {
            dataCache.Data.AnimaWine = value;
        }
    }
    public bool HasLightItemBeEndShow = false;
    public List<AnimaWineEffectInfo> AnimaWineEffects
    {
        get
        {
            return dataCache.Data.AnimaWineSlots;
        }
        set
        {
            dataCache.Data.AnimaWineSlots = value;
        }
    }

    /// <summary>
    /// Must run before the getters that read dataCache, because they use the cache without a null
    /// check.
    /// </summary>
    public void SetPlayerData(ZalreRen.ClientPlayerDataCache data)
    {
        // The bag, the warehouse and the mailbox are cleared before the cache is replaced so items
        // and mails from a previous player do not stay mixed in.
        NewBag.ResetItemList();
        _bagWarehouse = new BagWarehouse();
        _mailBag = new MailBagData();
        m_isGetMailAllData = false;
        dataCache = data;
        NewBag.MaxInventorySlot = data.Data.MaxInventorySlot;
        NewBag.InventoryExtensionMax = data.Data.InventoryExtensionMax;
        NewBag.AddItems(data.Data.InventoryItems, false);
        ResetLimitItemUpdateCd(getServerTime().RemoteNow);
        int i = 0;
        // Extension ids are written by position into the bag's existing InventoryExtensionItemIds.
        // That collection must already have at least as many slots as the incoming list, or the
        // indexer throws.
        foreach (string ext in data.Data.InventoryExtensionItemIds)
        {
            NewBag.InventoryExtensionItemIds[i] = ext;
            i++;
        }

        _talents.Clear();
        _talents.AddRange(dataCache.Data.Talents);
        m_isGetTalentAllData = false;
        // Runs only after dataCache has been replaced, so the task data is initialized with the
        // new player's data and not the old one.
        Task.Init(this);

        _recipes.Clear();
        // Only each recipe's RecipeId is kept in _recipes.
        for (int j = 0; j < dataCache.Data.Recipes.Count; j++)
        {
            _recipes.Add(dataCache.Data.Recipes[j].RecipeId);
        }
    }


    bool _isInit = false;
    private bool isAddLoginScene = false;
    private const int QuestTraceMax = 3;

    public ZalreRen.ClientPlayerDataCache dataCache;
    bool berunCheckSkillLvUp = false;

    public TaskData Task
    {
        get
        {
            return _task;
        }
    }

    /// <summary>
    /// Returns null when no manager has been registered for the scene name.
    /// </summary>
    public UIManager GetCurSceneUIManager(string SceneName)
    {
        if (_uiManager.ContainsKey(SceneName))
        {
            return _uiManager[SceneName];
        }

        return null;
    }

    /// <summary>
    /// Registers a manager the first time a scene name is seen. Later calls replace the stored
    /// value only when the stored one is null and the new one is not, so a non-null manager is
    /// never overwritten.
    /// </summary>
    public void AddSceneUIManager(UIManager uIManager, string SceneName)
    {
        if(!_uiManager.ContainsKey(SceneName))
        {
            _uiManager.Add(SceneName, uIManager);
        }

        if (_uiManager[SceneName] == null && uIManager != null)
            _uiManager[SceneName] = uIManager;
    }

    public bool IsTouchRefineObj;
    public bool IsTouchHold;
    public MapData Map
    {
        get
        {
            return _mapData;
        }
    }
    public GuideData Guide
    {
        get
        {
            return _guideData;
        }
    }
    public HelpManualData HelpManualData
    {
        get
        {
            return _helpManualData;
        }
    }
    public OnHookDispatchData onHookDispatchData
    {
        get
        {
            return _onHookDispatchData;
        }
    }
    public ActivityValendarData activityValendarData
    {
        get
        {
            return _activityValendarData;
        }
    }
    public ProsperousData prosperousData
    {
        get
        {
            return _prosperousData;
        }
    }
    public RefineItemInfo RefineItem;
    public ZalreRen.RecipeCellData RecipeTempData;

    public RefineItemInfo AdvanceItem;
    public bool isLastCompound;
    public bool isPutItem;
    int _maxPutIn;

    bool _refineSendCd;
    public bool isAllSelected;
    float _fRefineSendCd;
    public bool GetbackCd;


    public MoveToEvent PlayerMoveEvent;
    public AutoPathMoveInfo PlayerAutoPathMove;

    /// <summary>
    /// 寻路步数缓存
    /// </summary>
    public int StepsCache;
    public bool IsUpdatePosData;

    private Dictionary<string, MapRandomNpcPoolInfo> RandomWalkNpcInfoDic = new Dictionary<string, MapRandomNpcPoolInfo>();

    int SendTodayStamina = 0;

    private bool _isOnAss;
    private bool m_isGetAllData;
    public bool isShowedPlayGameFirstLogMsg;
    private Dictionary<string, List<SkillInfo>> _SkillsToSkillid;

    /// <summary>
    /// Encodes each answered question as one int, in feedBackDic key order. A single-choice
    /// question stores its first selected index. A multi-choice question sums 1 &lt;&lt; choice, so
    /// choices 0 and 2 give 1 + 4 = 5. The question id is used as a position in the FeedBackInfo
    /// list.
    /// </summary>
    public List<int> GetFeedBackList()
    {
        List<int> iml = new List<int>();
        var feedItems = Melvitor.DataStorage.GetObjects<FeedBackInfo>().ToList();
        foreach (int questionId in feedBackDic.Keys)
        {
            int index = 0;
            ChoiceType choiceType = feedItems[questionId].ChoiceType;
            List<int> snl = new List<int>();
            feedBackDic.TryGetValue(questionId, out snl);
            if (choiceType == ChoiceType.Only)
            {
                index = snl[0];
            }
            else
            {
                for (int k = 0; k < snl.Count; k++)
                {
                    int choice = snl[k];
                    index = index + (1 << choice);
                }
            }
            iml.Add(index);
        }
        return iml;
    }


    /// <summary>
    /// Builds a grid sized to the current MapManager and copies each known cell of the current map
    /// into it by x and y. The z of each key is ignored, and cells without an entry keep the
    /// BitArray2 default.
    /// </summary>
    public BitArray2 GetFogData()
    {
        MapManager mapManager = Get<MapManager>();

        BitArray2 da = new BitArray2(mapManager.MapSize.x, mapManager.MapSize.y);
        PlayerData playerData = dataCache.Data;
        // If the current map has no known-fog entry an empty fog map is returned, as the method
        // below returns an empty list.
        if (!mapKnowData.ContainsKey(playerData.CurrentMap))
        {
            return da;
        }
        Dictionary<Vector3Int, bool> dic = mapKnowData[playerData.CurrentMap];
        foreach (KeyValuePair<Vector3Int, bool> kv in dic)
        {
            da[kv.Key.x, kv.Key.y] = kv.Value;
        }
        return da;
    }
    /// <summary>
    /// Shifts each cell in the current map manager's MapKnowChangeList by (px, py). For example, a
    /// change at (1, 2) with px 10 and py 5 becomes (11, 7). Nothing is returned until the current
    /// map has a known-fog entry.
    /// </summary>
    public List<Int2> GetCurrentFogData(int px, int py)
    {
        List<Int2> DarK = new List<Int2>();
        PlayerData playerData = dataCache.Data;
        if(!mapKnowData.ContainsKey(playerData.CurrentMap))
        {
            return DarK;
        }
        foreach (var i in Map.currMapManager.MapKnowChangeList)
        {
            Int2 item = new Int2();
            item.U = i.x + px;
            item.V = i.y + py;
            DarK.Add(item);
        }
        return DarK;
    }

    public ZalreRen.Models.ViewModels.ItemViewInfo GetItemInfo(string itemId)
    {
        return Melvitor.DataStorage.GetObject<ItemViewInfo>(itemId);
    }

    /// <summary>
    /// Queues the login scene as soon as the subsystem wakes, so the first GetLoadSceneMode call
    /// can return it.
    /// </summary>
    protected override void OnSystemAwake()
    {
        base.OnSystemAwake();
        AddLoginScene();
    }

    /// <summary>
    /// The flag makes the login scene queued at most once per instance, however many times this is
    /// called.
    /// </summary>
    void AddLoginScene()
    {
        if(!isAddLoginScene)
        {
            // Queued in Single mode, which in Unity replaces the scenes that are currently loaded
            // rather than adding to them.
            AddLoadScene("SampleScene", LoadSceneMode.Single);
        }
        isAddLoginScene = true;
    }
}
