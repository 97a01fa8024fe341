/*
 * Holds DataManager state for the client session and shows the first-log messages once per
 * session. ShowPlayGameFirstLogMsg reads the server time, then walks the NPC roles and the cached
 * study achievement items. Each message is shown at once if its end time has passed; otherwise a
 * timer shows it after the time that remains. Most of the fields are containers filled and read by
 * other methods of the class. The class also groups skill configs by SkillId, sends guide-group
 * completion to the server, maps item element kinds to attribute kinds, and reports login or
 * logout to statistics when the app pauses, resumes or quits.
 */
using Newtonsoft.Json;
using Melvitor;
using Melvitor.UnityRex;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.ResourceManagement.ResourceProviders;
using ZalreRen;
using ZalreRen.ClientHelper;
using ZalreRen.Helpers;
using ZalreRen.Models.BattleModels;
using ZalreRen.Models.CityModel;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.MapModels;
using ZalreRen.Models.QuestModels;
using ZalreRen.Models.ViewModels;
using ZalreRen.System;
using AttributeMode = ZalreRen.Models.AttributeModel;
using InventoryModels = ZalreRen.Models.InventoryModels;
using ItemType = ZalreRen.Models.InventoryModels.ItemType;

public partial class DataManager : RexSubSystem
{
    /// <summary>
    /// Builds two kinds of message from the configured MsgTipLogInfo templates, each sent to both
    /// the log and the on-screen tip. A kind is skipped when its template config is missing.
    /// </summary>
    public void ShowPlayGameFirstLogMsg()
    {
        // The flag is set at the end of the first call, so later calls return here. Timers
        // scheduled by the first call still fire.
        if (isShowedPlayGameFirstLogMsg)
        {
            return;
        }

        // One server time value is used for every comparison and delay below, so all timers are
        // measured from the same moment.
        var now = getServerTime().RemoteNow;
        var msgObj = DataStorage.GetObject<MsgTipLogInfo>("MsgConfig.Canwu_PlayGameFirstLog");
        if (msgObj != null)
        {
            foreach (var role in roleData.Values)
            {
                // Only roles whose ExInfo is a PlayerNpcItem with a CanwuResult produce a message.
                if (role.ExInfo is PlayerNpcItem npc)
                {
                    if (npc.CanwuResult != null)
                    {
                        // The test is strict, so a result that ends exactly now goes to the timer
                        // branch with a delay of zero.
                        if (now > npc.CanwuResult.EndTime)
                        {
                            var npcInfo = role.GetInfoObject().ExInfo as NpcCharacterExInfo;
                            // Only the first selected item is used, and at least one selected item
                            // is required. If that item lists no types, the fixed fallback type is
                            // used for the type name.
                            var itemType = npc.CanwuResult.SelectItems[0].Type.Count > 0 ? npc.CanwuResult.SelectItems[0].Type[0] : ItemType.lzlx_03;
                            var npcName = npcInfo?.GetShopObject()?.Title;
                            // Looks for the first config whose ItemId equals the selected item's
                            // Item. If none matches, cityName ends up null, and string.Format
                            // prints a null argument as empty text.
                            var cityCanwuInfo = DataStorage.GetObjects<CanwuItemInfo>().Where(o => o.ItemId != null && o.ItemId.Equals(npc.CanwuResult.SelectItems[0].Item)).FirstOrDefault();
                            var cityName = cityCanwuInfo?.GetCityObject()?.Name;
                            var msg = string.Format(msgObj.Desc, itemType.GetDataByEnumValue<InventoryItemTypeInfo>().Name, npcName, cityName);
                            TipMgr.ShowLogMsg(msg);
                            TipMgr.ShowMsg(msg);
                        }
                        else
                        {
                            // The closure captures role, npc and msgObj and reads their names when
                            // it fires, so it sees the state at that moment. For example, an
                            // EndTime 30 seconds after now gives a delay of 30000 ms.
                            TimerHelper.CallLater(o =>
                            {
                                var npcInfo = role.GetInfoObject().ExInfo as NpcCharacterExInfo;
                                var itemType = npc.CanwuResult.SelectItems[0].Type.Count > 0 ? npc.CanwuResult.SelectItems[0].Type[0] : ItemType.lzlx_03;
                                var npcName = npcInfo?.GetShopObject()?.Title;
                                var cityCanwuInfo = DataStorage.GetObjects<CanwuItemInfo>().Where(info => info.ItemId != null && info.ItemId.Equals(npc.CanwuResult.SelectItems[0].Item)).FirstOrDefault();
                                var cityName = cityCanwuInfo?.GetCityObject()?.Name;
                                var msg = string.Format(msgObj.Desc, itemType.GetDataByEnumValue<InventoryItemTypeInfo>().Name, npcName, cityName);
                                TipMgr.ShowLogMsg(msg);
                                TipMgr.ShowMsg(msg);
                            }, (float)(npc.CanwuResult.EndTime - now).TotalMilliseconds, 1, null);
                        }
                    }
                }
            }
        }

        msgObj = DataStorage.GetObject<MsgTipLogInfo>("MsgConfig.StudyAchievement_PlayGameFirstLog");
        if (msgObj != null)
        {
            foreach (var item in dataCache.Data.StudyAchievementItems)
            {
                // An item is ready once StartTime plus WaitTime seconds has passed. For example,
                // with WaitTime 90 and now 60 seconds after StartTime, the item is not ready and
                // the timer waits 30000 ms.
                if (now >= item.StartTime.AddSeconds(item.WaitTime))
                {
                    // A StudyAchievementPlaceInfo with the item's GroupId must exist, because
                    // PlaceName is read from FirstOrDefault without a null check.
                    var placeName = DataStorage.GetObjects<StudyAchievementPlaceInfo>().Where(o => o.GroupId == item.GroupId).FirstOrDefault().PlaceName;
                    var msg = string.Format(msgObj.Desc, placeName);
                    TipMgr.ShowLogMsg(msg);
                    TipMgr.ShowMsg(msg);
                }
                else
                {
                    // The place name is looked up again when the timer fires, not taken from this
                    // call.
                    TimerHelper.CallLater(o =>
                    {
                        var placeName = DataStorage.GetObjects<StudyAchievementPlaceInfo>().Where(place => place.GroupId == item.GroupId).FirstOrDefault().PlaceName;
                        var msg = string.Format(msgObj.Desc, placeName);
                        TipMgr.ShowLogMsg(msg);
                        TipMgr.ShowMsg(msg);
                    }, (float)((item.StartTime.AddSeconds(item.WaitTime) - now).TotalMilliseconds), 1, null);
                }
            }
        }
        // The flag is set even when both template configs are missing, so the method does nothing
        // for the rest of the session.
        isShowedPlayGameFirstLogMsg = true;
    }

    HelpManualData _helpManualData = new HelpManualData();


    public List<string> serverCacheIds = new List<string>();
    public List<LanneVik.LoginModel.ServerInfo> serverInfos = new List<LanneVik.LoginModel.ServerInfo>();
    public List<LanneVik.LoginModel.GonggaoInfo> GonggaoInfos = new List<LanneVik.LoginModel.GonggaoInfo>();
    public string LastLoginServerId = "";
    public string ServerId = "";
    TaskData _task = new TaskData();
    MapData _mapData = new MapData();
    OnHookDispatchData _onHookDispatchData = new OnHookDispatchData();
    ActivityValendarData _activityValendarData = new ActivityValendarData();
    ProsperousData _prosperousData = new ProsperousData();
    ShopData _shopData = new ShopData();
    public string UserId = "";
    private GlobalData m_globalData = GlobalData.Inst;
    Dictionary<string, UIManager> _uiManager = new Dictionary<string, UIManager>();
    GuideData _guideData = new GuideData();


    public Queue<string> funcOpenQuestList = new Queue<string>();

    public Queue<int> HelpQuestList = new Queue<int>();
    public Queue<int> SpecialHelpQuestList = new Queue<int>();
    public List<int> HelpDieList = new List<int>();

    public List<RewardExInfo> rewardExInfoList = new List<RewardExInfo>();
    private string _lastSceneName = "";
    private string _sceneName = "SampleScene";

    public FunctionOpenMgr functionOpenMgr = new FunctionOpenMgr();
    public RedPointMgr redPointMgr = new RedPointMgr();
    public List<DialogInfo> talkRecordDataList = new List<DialogInfo>();
    public List<DialogInfo> oldTalkRecordDataList = new List<DialogInfo>();
    //场景列表
    Queue<LoadSceneObj> LoadSceneQue = new Queue<LoadSceneObj>();//加载队列
    Dictionary<string, SceneInstance> loadScene = new Dictionary<string, SceneInstance>();//已经加载过的场景

    public List<MapAreaType> taxiingAreasDic = new List<MapAreaType>();
    public List<MapAreaType> noTaxiingAreasDic = new List<MapAreaType>();
    /// <summary>
    /// ShowPlayGameFirstLogMsg iterates over these values to find NPC roles with results.
    /// </summary>
    Dictionary<string, PlayerCharacterItem> roleData = new Dictionary<string, PlayerCharacterItem>();
    public Dictionary<string, Dictionary<UnityEngine.Vector3Int, bool>> mapKnowData = new Dictionary<string, Dictionary<UnityEngine.Vector3Int, bool>>();//map已知坐标
    public Dictionary<int, List<int>> feedBackDic = new Dictionary<int, List<int>>();
    List<string> msgList = new List<string>();
    readonly HashSet<string> _talents = new HashSet<string>();
    readonly HashSet<GameSystemType> _gameSystems = new HashSet<GameSystemType>();
    List<PlayerQuest> QuestTraceList = new List<PlayerQuest>();
    Dictionary<string, Dictionary<string, List<string>>> SubmissionMoveToDic = new Dictionary<string, Dictionary<string, List<string>>>();
    Dictionary<string, Dictionary<string, List<string>>> SubmissionNpcDic = new Dictionary<string, Dictionary<string, List<string>>>();
    readonly HashSet<string> _skill = new HashSet<string>();
    List<PlayerInventoryItem> skillClockItems = new List<PlayerInventoryItem>();
    Dictionary<PlayerInventoryItem, string> skillItemPlayerDic = new Dictionary<PlayerInventoryItem, string>();

    readonly HashSet<string> _recipes = new HashSet<string>();
    readonly HashSet<string> _newRecipes = new HashSet<string>();
    public string SelectedRecipe = "";

    Dictionary<string, List<PlayerInventoryItem>> _refinePutMaterialItemList = new Dictionary<string, List<PlayerInventoryItem>>();
    Dictionary<string, int> LoopPutNum = new Dictionary<string, int>();
    HashSet<string> _unlockLoop = new HashSet<string>();
    public ZalreRen.Refine.ClientRefineFeatures RefineData = ZalreRen.Refine.ClientRefineFeatures.Intance;
    private string selectLoop = "";
    private List<string> _materialSort = new List<string>();
    Dictionary<string, string> _actLoops = new Dictionary<string, string>();

    public Dictionary<string, Dictionary<string, Queue<Action>>> TargetNpcAction = new Dictionary<string, Dictionary<string, Queue<Action>>>();//CityId,NpcGroupId

    readonly HashSet<string> _itemCache = new HashSet<string>();
    readonly HashSet<string> _newItem = new HashSet<string>();

    public int SelectedIndex = -1;
    public int mailSelectedIndex = -1;

    public int SelectedHandbookIndex = 1;

    public readonly List<CollectPlace> CollectPlaceCache = new List<CollectPlace>();

    readonly HashSet<string> _tjCache = new HashSet<string>();
    readonly HashSet<string> _newTJ = new HashSet<string>();

    Dictionary<string, Dictionary<UnityEngine.Vector3Int, Queue<Func<bool>>>> mapPosEvent = new Dictionary<string, Dictionary<UnityEngine.Vector3Int, Queue<Func<bool>>>>();

    float LimitItemUpdateCd = 10;
    float LimitStaminaCostCd = 600;

    /// <summary>
    /// Builds the SkillId lookup only once, when it is first needed. Rows are grouped in the order
    /// DataStorage returns them. For example, rows with SkillId a, a, b give a with two entries and
    /// b with one.
    /// </summary>
    private void InitSkillConfig()
    {
        if (_SkillsToSkillid == null)
        {
            _SkillsToSkillid = new Dictionary<string, List<SkillInfo>>();
            foreach (var item in DataStorage.GetObjects<SkillInfo>())
            {
                if (!_SkillsToSkillid.ContainsKey(item.SkillId))
                {
                    _SkillsToSkillid.Add(item.SkillId, new List<SkillInfo>());
                }
                _SkillsToSkillid[item.SkillId].Add(item);
            }
        }
    }
    /// <summary>
    /// Throws KeyNotFoundException when no SkillInfo row has this SkillId. The cached list itself
    /// is returned, so changes the caller makes to it change the lookup too.
    /// </summary>
    public List<SkillInfo> GetSkillsByGSkillId(string SkillId)
    {
        InitSkillConfig();
        return _SkillsToSkillid[SkillId];
    }
    Dictionary<int, TaxiingInfo> taxiingItemsDict = new Dictionary<int, TaxiingInfo>();

    /// <summary>
    /// Wraps a single (U, V) pair in a one-element list and sends the same message that
    /// ChangeOpenPointsToServer sends.
    /// </summary>
    public void ChangeOpenPointToServer(int U, int V)
    {
        var vs = new List<Int2> { new Int2 { U = U, V = V } };
        Get<CoreModelSender>().SendSetCompleteGuideGroup(new SetCompleteGuideGroup
        {
            GroupId = vs
        });
    }
    /// <summary>
    /// Sends the caller's list as it is, in one message.
    /// </summary>
    public void ChangeOpenPointsToServer(List<Int2> int2s)
    {
        Get<CoreModelSender>().SendSetCompleteGuideGroup(new SetCompleteGuideGroup
        {
            GroupId = int2s
        });
    }

    #region(物品COS=》atr)
    /// <summary>
    /// Maps the five element kinds one to one. Any other value gives default(AttrTypes), the enum's
    /// zero value, not the EleGold set at the start.
    /// </summary>
    public static AttributeMode.AttrTypes ItemElementTypeChangeAttrEle(InventoryModels.ItemElementTypes type)
    {
        // 默认除法
        AttributeMode.AttrTypes result = AttributeMode.AttrTypes.EleGold;
        switch (type)
        {
            case InventoryModels.ItemElementTypes.Gold:
                result = AttributeMode.AttrTypes.EleGold;
                break;
            case InventoryModels.ItemElementTypes.Wood:
                result = AttributeMode.AttrTypes.EleWood;
                break;
            case InventoryModels.ItemElementTypes.Water:
                result = AttributeMode.AttrTypes.EleWater;
                break;
            case InventoryModels.ItemElementTypes.Fire:
                result = AttributeMode.AttrTypes.EleFire;
                break;
            case InventoryModels.ItemElementTypes.Soil:
                result = AttributeMode.AttrTypes.EleSoil;
                break;
            default:
                result = default(AttributeMode.AttrTypes);
                break;
        }
        return result;
    }
    #endregion

    /// <summary>
    /// Reports a logout on quit without checking the user id, unlike the pause handler.
    /// </summary>
    private void OnApplicationQuit()
    {
        GSdk.Statistic.OnLoginOut();
    }

    /// <summary>
    /// On pause, a logout is reported only when the network user id is not empty. On resume, a
    /// login is reported with that user id and the AppSubSystem Notice. Both branches read
    /// userId.Length, so userId must not be null.
    /// </summary>
    private void OnApplicationPause(bool pause)
    {
        var networkSystem = Get<NetworkSubSystem>();
        if (pause)
        {
            if (networkSystem.userId.Length > 0)
            {
                GSdk.Statistic.OnLoginOut();
            }
        }
        else
        {
            if (networkSystem.userId.Length > 0)
            {
                AppSubSystem system = Get<AppSubSystem>();
                GSdk.Statistic.OnLogin(networkSystem.userId, system.Notice);
            }
        }
    }
}
