/*
 * Holds the game's global settings in one object and supplies the hooks a data framework uses to
 * handle it: reading from and writing to named data nodes, deep-copying into another instance,
 * comparing two instances field by field, and exchanging each field by name through an IExchange.
 * The static Default property loads the first stored instance from DataStorage on first use and
 * caches it, so game code reads shared settings from one place. All five formatter methods visit
 * the same fields in the same order. Lists are handled element by element, and nested settings are
 * handed to their own formatter type infos. Two helpers turn stored id strings into the objects
 * they name.
 */
using System.Collections.Generic;
using System.Linq;
using Melvitor;
using ZalreRen.Models.AttributeModel;
using ZalreRen.Models.BattleModels;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.QuestModels;
using ZalreRen.Models.SectModels;
using ZalreRen.Models.ViewModels;

namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// Settings are plain public fields rather than properties, so each formatter below reads and
    /// assigns them directly. Every list field starts as an empty list from its initializer, so
    /// ReadGameConfigInfo and CloneGameConfigInfo can Add to it at once. A new field must be added
    /// to all five formatter methods, or that path will drop it: Write would not persist it, Clone
    /// would leave the target's old value, Equals would ignore differences, and Exchange would skip
    /// it.
    /// </summary>
    public class GameConfigInfo
    {
        /// <summary>
        /// Backing cache for Default. It is null before the first successful load, after Default is
        /// set to null, and while DataStorage holds no instance of this type.
        /// </summary>
        private static GameConfigInfo _default;

        /// <summary>
        /// 获取默认游戏配置
        /// </summary>
        public static GameConfigInfo Default
        {
            // The getter loads lazily. The first call pulls every stored GameConfigInfo, keeps
            // only the first and caches it, and later calls return the cached object without
            // touching DataStorage again.
            get
            {
                // When storage holds no instance, FirstOrDefault yields null and nothing is
                // cached, so each later get queries DataStorage again until an instance exists. If
                // several instances are stored, the order that GetObjects returns decides which
                // one wins.
                return _default ?? (_default = DataStorage.GetObjects<GameConfigInfo>().FirstOrDefault());
            }
            // The setter replaces the cached instance for every later reader without writing
            // anything to DataStorage.
            set
            {
                // Assigning null clears the cache, so the next get loads from DataStorage again.
                _default = value;
            }
        }

        /// <summary>
        /// 游戏信息队列存储
        /// </summary>
        public int GameMsgLimit;

        /// <summary>
        /// 行动力增减
        /// </summary>
        public ActionPointUnits ActionPointUnils;

        /// <summary>
        /// 行动力自动回复
        /// </summary>
        public ActPointMoveRefresh ActPointMoveRefresh;

        /// <summary>
        /// 体力消耗配置
        /// </summary>
        public List<StaminaCostConfigInfo> StaminaCostInfo = new List<StaminaCostConfigInfo>();

        /// <summary>
        /// 食谱
        /// </summary>
        public List<string> recipe = new List<string>();

        /// <summary>
        /// 可用的丹药背包的堆叠数量
        /// </summary>
        public int ToolItemMax;

        /// <summary>
        /// 中有诗型任务
        /// </summary>
        public QuestTypeConst QusetConstConfig;

        /// <summary>
        /// 浪荡之心等级
        /// </summary>
        public PL_LvInfo PL_Lv;

        /// <summary>
        /// 升级经验需求
        /// </summary>
        public PL_CostValue PL_Cost;

        /// <summary>
        /// 浪荡描述
        /// </summary>
        public PL_Desc PL_Desc;

        /// <summary>
        /// 免书籍遗忘新技能上限
        /// </summary>
        public int WordSkillFreeCount;

        /// <summary>
        /// 学习的新技能所需
        /// </summary>
        public List<PlayerInventoryItem> WordSkillLockCost = new List<PlayerInventoryItem>();

        /// <summary>
        /// 超出数量需要覆盖遗忘
        /// </summary>
        public List<int> WordSkillLockLimit = new List<int>();

        /// <summary>
        /// 怪物图鉴最大数量
        /// </summary>
        public int MonsterLogbookMax;

        /// <summary>
        /// 解锁图鉴(填写物品id)
        /// </summary>
        public string MonsterLogbookSpecitem;

        /// <summary>
        /// 基础攻击技能Id
        /// </summary>
        public SkillTypeIdInfo SkillId;

        /// <summary>
        /// 伤害参数配置
        /// </summary>
        public SkillDamageParam SkillParam;

        /// <summary>
        /// 普通攻击的配置
        /// </summary>
        public BattleSetting BattleSetting;

        /// <summary>
        /// 战术等级与查看消耗限制
        /// </summary>
        public List<TacticsInfo> TacticsLv = new List<TacticsInfo>();

        /// <summary>
        /// 投入战斗的拳招
        /// </summary>
        public SkillComboViewConfig ComboView;

        /// <summary>
        /// 境界提升
        /// </summary>
        public LvConstInfo LvNameInfo;

        /// <summary>
        /// 等阶名称
        /// </summary>
        public List<string> QualityNameInfo = new List<string>();

        /// <summary>
        /// 野外睡觉行动力消耗
        /// </summary>
        public int HotelSleepApCost;

        /// <summary>
        /// 毒雾伤害百分比
        /// </summary>
        public int PoisonCloudHpDownPercent;

        /// <summary>
        /// 毒雾提示信息
        /// </summary>
        public string PoisonCloudMsg;

        /// <summary>
        /// 奇遇出现配置
        /// </summary>
        public List<AdventureEventProbInfo> AdventureEventProb = new List<AdventureEventProbInfo>();

        /// <summary>
        /// 泡泡分类设置
        /// </summary>
        public MeditationPaopaoInfo MeditationPaopao;

        /// <summary>
        /// 每天最多刷泡泡次数
        /// </summary>
        public int MeditationMaxCount;

        /// <summary>
        /// 宗门任务的经验得到基础值
        /// </summary>
        public int SectQuestExp;

        /// <summary>
        /// Like MeditationPaopao, this nested setting is read, written, cloned and compared through
        /// SectModelFormatter's type info. Most other nested settings here go through
        /// CoreModelFormatter.
        /// </summary>
        public SectQuestSubTypeConst SectQuestSubTypeConst;

        /// <summary>
        /// 请求公告板刷新时间点
        /// </summary>
        public List<ApTimeInfo> CommunityBoardRefreshTimes = new List<ApTimeInfo>();

        /// <summary>
        /// 公告板可见总数量
        /// </summary>
        public int CommunityBoardMaxNum;

        /// <summary>
        /// 角色初始刷新数量
        /// </summary>
        public int CommunityBoardRefreshInitCount;

        /// <summary>
        /// 与角色等阶的任务等阶匹配
        /// </summary>
        public List<int> CommunityBoardLvList = new List<int>();

        /// <summary>
        /// 游戏全局环境难度
        /// </summary>
        public CommonGameDifficulty CommonGameDifficulty;

        /// <summary>
        /// 任务难度等级最大值
        /// </summary>
        public int QuestLvMaxLimit;

        /// <summary>
        /// 任务难度等级最小值
        /// </summary>
        public int QuestLvMinLimit1;

        /// <summary>
        /// 检索难度等于当前的数量
        /// </summary>
        public int CityQuestCheckCount;

        /// <summary>
        /// 最小偏转概率
        /// </summary>
        public float CityQuestRotateMin;

        /// <summary>
        /// 最大偏转概率
        /// </summary>
        public float CityQuestRotateMax;

        /// <summary>
        /// 木植最大数量
        /// </summary>
        public int TimberPileCountMax;

        /// <summary>
        /// 宗门仓库木植一个可转换为换货值
        /// </summary>
        public WarehouseInfo Warehouse;

        /// <summary>
        /// 酒宴的设置
        /// </summary>
        public AnimaWineConfigInfo AnimaWine;

        /// <summary>
        /// 击败技能组合的酒是哪种
        /// </summary>
        public AnimeWineType AnimaWineType;

        /// <summary>
        /// 修改格式提示性描述
        /// </summary>
        public string FightComboTipDesc;

        /// <summary>
        /// 组合消耗描述
        /// </summary>
        public string FightSelectTipDesc;

        /// <summary>
        /// 每天新出奇遇上限
        /// </summary>
        public int AdventureEventMaxLimitCount;

        /// <summary>
        /// 每天新出奇遇上限增加值
        /// </summary>
        public int AdventureEventAddCountDay;

        /// <summary>
        /// 每次使用道具奇遇上限增加值
        /// </summary>
        public int AdventureEventAddCount;

        /// <summary>
        /// 碰撞获取的属性
        /// </summary>
        public List<AttrItem> RoleCollideAttrs = new List<AttrItem>();

        /// <summary>
        /// 碰撞之后的功能描述
        /// </summary>
        public string RoleCollideDesc;

        /// <summary>
        /// 参宿获得等级收益
        /// </summary>
        public List<int> CanwuPerLv = new List<int>();

        /// <summary>
        /// 修悟等级之间的单位修悟时间段，5，
        /// 10：08    10：13
        /// </summary>
        public int CanwuUnitTime;

        /// <summary>
        /// 修悟开始时候的消息
        /// </summary>
        public List<string> CanwuStartMsg = new List<string>();

        /// <summary>
        /// 修悟中的消息
        /// </summary>
        public List<string> CanwuIngMsg = new List<string>();

        /// <summary>
        /// 修悟完成后的消息
        /// </summary>
        public List<string> CanwuEndMsg = new List<string>();

        /// <summary>
        /// MonsterLogbookSpecitem holds an id string, and this method resolves it to the stored
        /// InventoryItemInfo on each call, with no caching.
        /// </summary>
        public InventoryItemInfo GetMonsterLogbookSpecitemObject()
        {
            // The as cast yields null when the stored object has another type, and a null lookup
            // result also passes through as null. Callers must therefore check the result before
            // using it.
            return DataStorage.GetObject(MonsterLogbookSpecitem, typeof(InventoryItemInfo)) as InventoryItemInfo;
        }

        /// <summary>
        /// PoisonCloudMsg is handled as a key into DataStorage, not as the text shown to the
        /// player. This method looks up the MsgTipLogInfo it names on each call.
        /// </summary>
        public MsgTipLogInfo GetPoisonCloudMsgObject()
        {
            // As in the logbook helper, the as cast turns an object of the wrong type into null
            // rather than throwing, so a bad key and a missing entry look the same to the caller.
            return DataStorage.GetObject(PoisonCloudMsg, typeof(MsgTipLogInfo)) as MsgTipLogInfo;
        }

        /// <summary>
        /// 背包格子解锁需要的浪荡之心等级
        /// </summary>
        public List<InventoryGridConfigInfo> InventoryGrids = new List<InventoryGridConfigInfo>();

        /// <summary>
        /// 精研等级解锁背包格子所需要的消耗，索引0为升级到一品所需消耗
        /// </summary>
        public List<int> InventoryGridUnlockCosts = new List<int>();

        /// <summary>
        /// 通用游戏刷新时间
        /// </summary>
        public ApTimeInfo CommonRefreshTime;

        #region Formatter

        /// <summary>
        /// Builds a fresh instance and fills each field from the child node of the same name. These
        /// node names must match the ones WriteGameConfigInfo uses, or stored values will not come
        /// back. Scalars go through ObjectType readers. Nested settings go through the matching
        /// formatter's type info, with a cast to the field type. Lists are filled by walking every
        /// child reader of the named array node. The method returns object so it fits a generic
        /// read callback.
        /// </summary>
        public static object ReadGameConfigInfo(IDataReader reader)
        {
            // The new instance already holds empty lists from the field initializers, so each loop
            // below only appends. An array node with no items leaves its list empty rather than
            // null.
            GameConfigInfo gameConfigInfo = new GameConfigInfo();
            // CommonRefreshTime is declared after the helper methods but is read first. Write,
            // Clone, Equals and Exchange use this same field order, so a new field is easiest to
            // keep in step by adding it at the same point in all five.
            gameConfigInfo.CommonRefreshTime = (ApTimeInfo)CoreModelFormatter.ApTimeInfoTypeInfo.Read(reader.Node("CommonRefreshTime"));
            // Plain ints are read straight from their node with no range check, so a zero or
            // negative limit in the data is kept as it is.
            gameConfigInfo.GameMsgLimit = ObjectType.ReadInt32(reader.Node("GameMsgLimit"));
            // Each child of the InventoryGrids array is decoded by the grid formatter and
            // appended, so the list keeps the stored order. For example, a stored array of three
            // grids yields InventoryGrids with Count 3, indexed 0 to 2 in file order.
            foreach (IDataReader itemReader in reader.Nodes("InventoryGrids"))
            {
                gameConfigInfo.InventoryGrids.Add((InventoryGridConfigInfo)CoreModelFormatter.InventoryGridConfigInfoTypeInfo.Read(itemReader));
            }
            // Unlock costs are stored as a plain int array. Position matters because the list is
            // kept in file order, and ObjectEqualsGameConfigInfo compares it index by index.
            foreach (IDataReader itemReader in reader.Nodes("InventoryGridUnlockCosts"))
            {
                gameConfigInfo.InventoryGridUnlockCosts.Add(ObjectType.ReadInt32(itemReader));
            }
            // The node key here must stay spelled exactly like the field name used by
            // WriteGameConfigInfo and ExchangeGameConfigInfo. If the spellings diverge, previously
            // stored values no longer load into this field.
            gameConfigInfo.ActionPointUnils = (ActionPointUnits)CoreModelFormatter.ActionPointUnitsTypeInfo.Read(reader.Node("ActionPointUnils"));
            // The result of each type info Read is cast to the field's type. If the formatter
            // returns a different type, the cast throws InvalidCastException and the whole load
            // fails.
            gameConfigInfo.ActPointMoveRefresh = (ActPointMoveRefresh)CoreModelFormatter.ActPointMoveRefreshTypeInfo.Read(reader.Node("ActPointMoveRefresh"));
            // Stamina cost entries are appended one per child reader, so duplicates in the data
            // are kept as separate entries.
            foreach (IDataReader itemReader in reader.Nodes("StaminaCostInfo"))
            {
                gameConfigInfo.StaminaCostInfo.Add((StaminaCostConfigInfo)CoreModelFormatter.StaminaCostConfigInfoTypeInfo.Read(itemReader));
            }
            // Recipe entries are plain strings, kept in stored order. An empty string in the data
            // stays as an entry.
            foreach (IDataReader itemReader in reader.Nodes("recipe"))
            {
                gameConfigInfo.recipe.Add(ObjectType.ReadString(itemReader));
            }
            // ToolItemMax is read like the other ints. Any meaning as a stack limit is applied
            // elsewhere, not here.
            gameConfigInfo.ToolItemMax = ObjectType.ReadInt32(reader.Node("ToolItemMax"));
            // QusetConstConfig is decoded by the quest model formatter rather than the core one.
            // Read and write must keep using the same pair of type infos.
            gameConfigInfo.QusetConstConfig = (QuestTypeConst)QuestModelFormatter.QuestTypeConstTypeInfo.Read(reader.Node("QusetConstConfig"));
            // The three PL_ settings are separate nested objects, each read by its own type info,
            // in the same order that Write uses.
            gameConfigInfo.PL_Lv = (PL_LvInfo)CoreModelFormatter.PL_LvInfoTypeInfo.Read(reader.Node("PL_Lv"));
            gameConfigInfo.PL_Cost = (PL_CostValue)CoreModelFormatter.PL_CostValueTypeInfo.Read(reader.Node("PL_Cost"));
            gameConfigInfo.PL_Desc = (PL_Desc)CoreModelFormatter.PL_DescTypeInfo.Read(reader.Node("PL_Desc"));
            // This count is read as a single int. The related cost and limit lists follow as
            // separate arrays.
            gameConfigInfo.WordSkillFreeCount = ObjectType.ReadInt32(reader.Node("WordSkillFreeCount"));
            // WordSkillLockCost items are player inventory items, decoded by the inventory model
            // formatter and appended in stored order.
            foreach (IDataReader itemReader in reader.Nodes("WordSkillLockCost"))
            {
                gameConfigInfo.WordSkillLockCost.Add((PlayerInventoryItem)InventoryModelFormatter.PlayerInventoryItemTypeInfo.Read(itemReader));
            }
            // WordSkillLockLimit is a plain int list. Each element is read with ReadInt32 from its
            // own item reader.
            foreach (IDataReader itemReader in reader.Nodes("WordSkillLockLimit"))
            {
                gameConfigInfo.WordSkillLockLimit.Add(ObjectType.ReadInt32(itemReader));
            }
            // The logbook maximum is read as an int with no bounds applied.
            gameConfigInfo.MonsterLogbookMax = ObjectType.ReadInt32(reader.Node("MonsterLogbookMax"));
            // The raw id string is stored unchanged. It is resolved into an item only when
            // GetMonsterLogbookSpecitemObject is called.
            gameConfigInfo.MonsterLogbookSpecitem = ObjectType.ReadString(reader.Node("MonsterLogbookSpecitem"));
            // SkillId is decoded by the battle model formatter. The damage parameters and battle
            // settings that follow use CoreModelFormatter.
            gameConfigInfo.SkillId = (SkillTypeIdInfo)BattleModelFormatter.SkillTypeIdInfoTypeInfo.Read(reader.Node("SkillId"));
            gameConfigInfo.SkillParam = (SkillDamageParam)CoreModelFormatter.SkillDamageParamTypeInfo.Read(reader.Node("SkillParam"));
            gameConfigInfo.BattleSetting = (BattleSetting)CoreModelFormatter.BattleSettingTypeInfo.Read(reader.Node("BattleSetting"));
            // Tactics entries are appended in stored order, so any per-level lookup by index
            // depends on the data's ordering.
            foreach (IDataReader itemReader in reader.Nodes("TacticsLv"))
            {
                gameConfigInfo.TacticsLv.Add((TacticsInfo)CoreModelFormatter.TacticsInfoTypeInfo.Read(itemReader));
            }
            // ComboView and LvNameInfo are single nested objects rather than lists.
            gameConfigInfo.ComboView = (SkillComboViewConfig)CoreModelFormatter.SkillComboViewConfigTypeInfo.Read(reader.Node("ComboView"));
            gameConfigInfo.LvNameInfo = (LvConstInfo)CoreModelFormatter.LvConstInfoTypeInfo.Read(reader.Node("LvNameInfo"));
            // Quality names are read as strings in order. Index position is the only link between
            // a name and a rank in this list.
            foreach (IDataReader itemReader in reader.Nodes("QualityNameInfo"))
            {
                gameConfigInfo.QualityNameInfo.Add(ObjectType.ReadString(itemReader));
            }
            // The sleep cost and the poison percentage are plain ints read without scaling. A
            // percentage of 25 is stored as 25, not 0.25.
            gameConfigInfo.HotelSleepApCost = ObjectType.ReadInt32(reader.Node("HotelSleepApCost"));
            gameConfigInfo.PoisonCloudHpDownPercent = ObjectType.ReadInt32(reader.Node("PoisonCloudHpDownPercent"));
            // The poison message is kept as an id string and resolved later by
            // GetPoisonCloudMsgObject.
            gameConfigInfo.PoisonCloudMsg = ObjectType.ReadString(reader.Node("PoisonCloudMsg"));
            // Each AdventureEventProb entry is a nested object read by its own type info. The list
            // length comes only from the data.
            foreach (IDataReader itemReader in reader.Nodes("AdventureEventProb"))
            {
                gameConfigInfo.AdventureEventProb.Add((AdventureEventProbInfo)CoreModelFormatter.AdventureEventProbInfoTypeInfo.Read(itemReader));
            }
            // MeditationPaopao is read through SectModelFormatter, as is SectQuestSubTypeConst a
            // few lines below.
            gameConfigInfo.MeditationPaopao = (MeditationPaopaoInfo)SectModelFormatter.MeditationPaopaoInfoTypeInfo.Read(reader.Node("MeditationPaopao"));
            gameConfigInfo.MeditationMaxCount = ObjectType.ReadInt32(reader.Node("MeditationMaxCount"));
            gameConfigInfo.SectQuestExp = ObjectType.ReadInt32(reader.Node("SectQuestExp"));
            gameConfigInfo.SectQuestSubTypeConst = (SectQuestSubTypeConst)SectModelFormatter.SectQuestSubTypeConstTypeInfo.Read(reader.Node("SectQuestSubTypeConst"));
            // Community board refresh times reuse the same ApTimeInfo type info as
            // CommonRefreshTime, once per array element.
            foreach (IDataReader itemReader in reader.Nodes("CommunityBoardRefreshTimes"))
            {
                gameConfigInfo.CommunityBoardRefreshTimes.Add((ApTimeInfo)CoreModelFormatter.ApTimeInfoTypeInfo.Read(itemReader));
            }
            // The board's visible total and initial refresh count are independent ints. Nothing
            // here checks that one fits within the other.
            gameConfigInfo.CommunityBoardMaxNum = ObjectType.ReadInt32(reader.Node("CommunityBoardMaxNum"));
            gameConfigInfo.CommunityBoardRefreshInitCount = ObjectType.ReadInt32(reader.Node("CommunityBoardRefreshInitCount"));
            // The board level list is read as ints in stored order.
            foreach (IDataReader itemReader in reader.Nodes("CommunityBoardLvList"))
            {
                gameConfigInfo.CommunityBoardLvList.Add(ObjectType.ReadInt32(itemReader));
            }
            // CommonGameDifficulty is a single nested setting read through CoreModelFormatter.
            gameConfigInfo.CommonGameDifficulty = (CommonGameDifficulty)CoreModelFormatter.CommonGameDifficultyTypeInfo.Read(reader.Node("CommonGameDifficulty"));
            // The max and min quest level limits are read separately, and nothing here checks that
            // the min is not above the max.
            gameConfigInfo.QuestLvMaxLimit = ObjectType.ReadInt32(reader.Node("QuestLvMaxLimit"));
            // The node name carries the same trailing 1 as the field. Write and Exchange use that
            // exact key too.
            gameConfigInfo.QuestLvMinLimit1 = ObjectType.ReadInt32(reader.Node("QuestLvMinLimit1"));
            gameConfigInfo.CityQuestCheckCount = ObjectType.ReadInt32(reader.Node("CityQuestCheckCount"));
            // The two city quest values are floats, read with ReadSingle to match their type.
            gameConfigInfo.CityQuestRotateMin = ObjectType.ReadSingle(reader.Node("CityQuestRotateMin"));
            gameConfigInfo.CityQuestRotateMax = ObjectType.ReadSingle(reader.Node("CityQuestRotateMax"));
            // The timber cap is a plain int. Warehouse conversion data follows as a nested object.
            gameConfigInfo.TimberPileCountMax = ObjectType.ReadInt32(reader.Node("TimberPileCountMax"));
            gameConfigInfo.Warehouse = (WarehouseInfo)CoreModelFormatter.WarehouseInfoTypeInfo.Read(reader.Node("Warehouse"));
            gameConfigInfo.AnimaWine = (AnimaWineConfigInfo)CoreModelFormatter.AnimaWineConfigInfoTypeInfo.Read(reader.Node("AnimaWine"));
            // The AnimaWineType field is read through AnimeWineTypeTypeInfo and cast to
            // AnimeWineType. Write, Clone and Equals use that same type info.
            gameConfigInfo.AnimaWineType = (AnimeWineType)CoreModelFormatter.AnimeWineTypeTypeInfo.Read(reader.Node("AnimaWineType"));
            // The two tip description strings are stored as given, with no lookup, unlike
            // PoisonCloudMsg and MonsterLogbookSpecitem.
            gameConfigInfo.FightComboTipDesc = ObjectType.ReadString(reader.Node("FightComboTipDesc"));
            gameConfigInfo.FightSelectTipDesc = ObjectType.ReadString(reader.Node("FightSelectTipDesc"));
            // These three adventure event counts are separate ints. How they combine into a daily
            // limit is decided by the code that uses them.
            gameConfigInfo.AdventureEventMaxLimitCount = ObjectType.ReadInt32(reader.Node("AdventureEventMaxLimitCount"));
            gameConfigInfo.AdventureEventAddCountDay = ObjectType.ReadInt32(reader.Node("AdventureEventAddCountDay"));
            gameConfigInfo.AdventureEventAddCount = ObjectType.ReadInt32(reader.Node("AdventureEventAddCount"));
            // Collision attributes are decoded by the attribute model formatter and kept in order.
            foreach (IDataReader itemReader in reader.Nodes("RoleCollideAttrs"))
            {
                gameConfigInfo.RoleCollideAttrs.Add((AttrItem)AttributeModelFormatter.AttrItemTypeInfo.Read(itemReader));
            }
            gameConfigInfo.RoleCollideDesc = ObjectType.ReadString(reader.Node("RoleCollideDesc"));
            // CanwuPerLv is an int list in stored order. It is followed by the unit time int and
            // three message lists.
            foreach (IDataReader itemReader in reader.Nodes("CanwuPerLv"))
            {
                gameConfigInfo.CanwuPerLv.Add(ObjectType.ReadInt32(itemReader));
            }
            gameConfigInfo.CanwuUnitTime = ObjectType.ReadInt32(reader.Node("CanwuUnitTime"));
            // The three message lists are read the same way, each as strings in stored order. Any
            // of them may come back empty.
            foreach (IDataReader itemReader in reader.Nodes("CanwuStartMsg"))
            {
                gameConfigInfo.CanwuStartMsg.Add(ObjectType.ReadString(itemReader));
            }
            foreach (IDataReader itemReader in reader.Nodes("CanwuIngMsg"))
            {
                gameConfigInfo.CanwuIngMsg.Add(ObjectType.ReadString(itemReader));
            }
            foreach (IDataReader itemReader in reader.Nodes("CanwuEndMsg"))
            {
                gameConfigInfo.CanwuEndMsg.Add(ObjectType.ReadString(itemReader));
            }
            // The filled instance is returned as object. Nothing here assigns it to Default; the
            // cache is set only through the Default property.
            return gameConfigInfo;
        }

        /// <summary>
        /// Mirrors ReadGameConfigInfo by writing each field to a child node of the same name, in
        /// the same order. The cast at the top throws InvalidCastException for a non-null value of
        /// another type.
        /// </summary>
        public static void WriteGameConfigInfo(IDataWriter writer, object value)
        {
            GameConfigInfo gameConfigInfo = (GameConfigInfo)value;
            // A null value writes nothing, not even empty nodes, so whatever reads the output
            // finds no fields for it.
            if (gameConfigInfo == null)
            {
                return;
            }
            // Nested settings are handed to their formatter even when the field is null. How a
            // null nested object is written is up to that formatter.
            CoreModelFormatter.ApTimeInfoTypeInfo.Write(writer.Node("CommonRefreshTime"), gameConfigInfo.CommonRefreshTime);
            // Scalars go through ObjectType writers, which pair with the ObjectType readers used
            // in ReadGameConfigInfo.
            ObjectType.WriteInt32(writer.Node("GameMsgLimit"), gameConfigInfo.GameMsgLimit);
            // Each list becomes an array node that is opened with its element count. Items are
            // written one by one, and Finish closes the node.
            if (gameConfigInfo.InventoryGrids != null)
            {
                // The count passed here is taken before the loop, so the list must not change
                // while it is written. Changing a List<T> during foreach makes its enumerator
                // throw InvalidOperationException.
                IDataArrayWriter arrayWriter = writer.Nodes("InventoryGrids", gameConfigInfo.InventoryGrids.Count);
                foreach (InventoryGridConfigInfo item in gameConfigInfo.InventoryGrids)
                {
                    // arrayWriter.Item() is called once per element to get that element's slot, so
                    // the number of slots used equals the Count declared above.
                    CoreModelFormatter.InventoryGridConfigInfoTypeInfo.Write(arrayWriter.Item(), item);
                }
                // Finish closes the array node. Each branch, null or not, ends with a Finish so
                // every array node is closed.
                arrayWriter.Finish();
            }
            else
            {
                // A null list is written as an array of zero items, so the node is still present.
                // Reading it back yields an empty list, not null.
                writer.Nodes("InventoryGrids", 0).Finish();
            }
            // Unlock costs follow the same pattern. For example, costs [10, 20] are written as an
            // array of two ints, in that order.
            if (gameConfigInfo.InventoryGridUnlockCosts != null)
            {
                IDataArrayWriter arrayWriter = writer.Nodes("InventoryGridUnlockCosts", gameConfigInfo.InventoryGridUnlockCosts.Count);
                foreach (int item in gameConfigInfo.InventoryGridUnlockCosts)
                {
                    ObjectType.WriteInt32(arrayWriter.Item(), item);
                }
                arrayWriter.Finish();
            }
            else
            {
                writer.Nodes("InventoryGridUnlockCosts", 0).Finish();
            }
            // The node key must match the one ReadGameConfigInfo reads, spelled as the field is.
            CoreModelFormatter.ActionPointUnitsTypeInfo.Write(writer.Node("ActionPointUnils"), gameConfigInfo.ActionPointUnils);
            CoreModelFormatter.ActPointMoveRefreshTypeInfo.Write(writer.Node("ActPointMoveRefresh"), gameConfigInfo.ActPointMoveRefresh);
            // Stamina entries go through the stamina type info, one slot each.
            if (gameConfigInfo.StaminaCostInfo != null)
            {
                IDataArrayWriter arrayWriter = writer.Nodes("StaminaCostInfo", gameConfigInfo.StaminaCostInfo.Count);
                foreach (StaminaCostConfigInfo item in gameConfigInfo.StaminaCostInfo)
                {
                    CoreModelFormatter.StaminaCostConfigInfoTypeInfo.Write(arrayWriter.Item(), item);
                }
                arrayWriter.Finish();
            }
            else
            {
                writer.Nodes("StaminaCostInfo", 0).Finish();
            }
            // Recipe strings are written in list order. A null entry is passed to WriteString as
            // is.
            if (gameConfigInfo.recipe != null)
            {
                IDataArrayWriter arrayWriter = writer.Nodes("recipe", gameConfigInfo.recipe.Count);
                foreach (string item in gameConfigInfo.recipe)
                {
                    ObjectType.WriteString(arrayWriter.Item(), item);
                }
                arrayWriter.Finish();
            }
            else
            {
                writer.Nodes("recipe", 0).Finish();
            }
            // ToolItemMax and the quest constants that follow are written in the same order
            // ReadGameConfigInfo reads them.
            ObjectType.WriteInt32(writer.Node("ToolItemMax"), gameConfigInfo.ToolItemMax);
            QuestModelFormatter.QuestTypeConstTypeInfo.Write(writer.Node("QusetConstConfig"), gameConfigInfo.QusetConstConfig);
            // The three PL_ settings are written as separate nested nodes.
            CoreModelFormatter.PL_LvInfoTypeInfo.Write(writer.Node("PL_Lv"), gameConfigInfo.PL_Lv);
            CoreModelFormatter.PL_CostValueTypeInfo.Write(writer.Node("PL_Cost"), gameConfigInfo.PL_Cost);
            CoreModelFormatter.PL_DescTypeInfo.Write(writer.Node("PL_Desc"), gameConfigInfo.PL_Desc);
            // The free count is written before its two related lists, matching the read order.
            ObjectType.WriteInt32(writer.Node("WordSkillFreeCount"), gameConfigInfo.WordSkillFreeCount);
            // Lock cost items are written with the inventory model formatter, the same one used to
            // read them.
            if (gameConfigInfo.WordSkillLockCost != null)
            {
                IDataArrayWriter arrayWriter = writer.Nodes("WordSkillLockCost", gameConfigInfo.WordSkillLockCost.Count);
                foreach (PlayerInventoryItem item in gameConfigInfo.WordSkillLockCost)
                {
                    InventoryModelFormatter.PlayerInventoryItemTypeInfo.Write(arrayWriter.Item(), item);
                }
                arrayWriter.Finish();
            }
            else
            {
                writer.Nodes("WordSkillLockCost", 0).Finish();
            }
            // A null WordSkillLockLimit list is written as an empty array.
            if (gameConfigInfo.WordSkillLockLimit != null)
            {
                IDataArrayWriter arrayWriter = writer.Nodes("WordSkillLockLimit", gameConfigInfo.WordSkillLockLimit.Count);
                foreach (int item in gameConfigInfo.WordSkillLockLimit)
                {
                    ObjectType.WriteInt32(arrayWriter.Item(), item);
                }
                arrayWriter.Finish();
            }
            else
            {
                writer.Nodes("WordSkillLockLimit", 0).Finish();
            }
            // The logbook id string is written raw. No lookup is made while saving.
            ObjectType.WriteInt32(writer.Node("MonsterLogbookMax"), gameConfigInfo.MonsterLogbookMax);
            ObjectType.WriteString(writer.Node("MonsterLogbookSpecitem"), gameConfigInfo.MonsterLogbookSpecitem);
            // Skill, damage and battle settings are written through their own type infos, in the
            // same sequence as the read.
            BattleModelFormatter.SkillTypeIdInfoTypeInfo.Write(writer.Node("SkillId"), gameConfigInfo.SkillId);
            CoreModelFormatter.SkillDamageParamTypeInfo.Write(writer.Node("SkillParam"), gameConfigInfo.SkillParam);
            CoreModelFormatter.BattleSettingTypeInfo.Write(writer.Node("BattleSetting"), gameConfigInfo.BattleSetting);
            // Each tactics entry is written in list order, so order in memory becomes order in
            // storage.
            if (gameConfigInfo.TacticsLv != null)
            {
                IDataArrayWriter arrayWriter = writer.Nodes("TacticsLv", gameConfigInfo.TacticsLv.Count);
                foreach (TacticsInfo item in gameConfigInfo.TacticsLv)
                {
                    CoreModelFormatter.TacticsInfoTypeInfo.Write(arrayWriter.Item(), item);
                }
                arrayWriter.Finish();
            }
            else
            {
                writer.Nodes("TacticsLv", 0).Finish();
            }
            // ComboView and LvNameInfo are single nested nodes.
            CoreModelFormatter.SkillComboViewConfigTypeInfo.Write(writer.Node("ComboView"), gameConfigInfo.ComboView);
            CoreModelFormatter.LvConstInfoTypeInfo.Write(writer.Node("LvNameInfo"), gameConfigInfo.LvNameInfo);
            // Quality names are written as strings. Their index is kept only by position in the
            // array.
            if (gameConfigInfo.QualityNameInfo != null)
            {
                IDataArrayWriter arrayWriter = writer.Nodes("QualityNameInfo", gameConfigInfo.QualityNameInfo.Count);
                foreach (string item in gameConfigInfo.QualityNameInfo)
                {
                    ObjectType.WriteString(arrayWriter.Item(), item);
                }
                arrayWriter.Finish();
            }
            else
            {
                writer.Nodes("QualityNameInfo", 0).Finish();
            }
            // The sleep cost and the poison percentage are written as ints, exactly as held.
            ObjectType.WriteInt32(writer.Node("HotelSleepApCost"), gameConfigInfo.HotelSleepApCost);
            ObjectType.WriteInt32(writer.Node("PoisonCloudHpDownPercent"), gameConfigInfo.PoisonCloudHpDownPercent);
            // The poison message id string is written raw.
            ObjectType.WriteString(writer.Node("PoisonCloudMsg"), gameConfigInfo.PoisonCloudMsg);
            // Adventure event probability entries are written in order, each through its type
            // info.
            if (gameConfigInfo.AdventureEventProb != null)
            {
                IDataArrayWriter arrayWriter = writer.Nodes("AdventureEventProb", gameConfigInfo.AdventureEventProb.Count);
                foreach (AdventureEventProbInfo item in gameConfigInfo.AdventureEventProb)
                {
                    CoreModelFormatter.AdventureEventProbInfoTypeInfo.Write(arrayWriter.Item(), item);
                }
                arrayWriter.Finish();
            }
            else
            {
                writer.Nodes("AdventureEventProb", 0).Finish();
            }
            // The meditation settings are written through SectModelFormatter, which is also used
            // to read them.
            SectModelFormatter.MeditationPaopaoInfoTypeInfo.Write(writer.Node("MeditationPaopao"), gameConfigInfo.MeditationPaopao);
            ObjectType.WriteInt32(writer.Node("MeditationMaxCount"), gameConfigInfo.MeditationMaxCount);
            // The sect quest values are written before the community board data, matching
            // ReadGameConfigInfo.
            ObjectType.WriteInt32(writer.Node("SectQuestExp"), gameConfigInfo.SectQuestExp);
            SectModelFormatter.SectQuestSubTypeConstTypeInfo.Write(writer.Node("SectQuestSubTypeConst"), gameConfigInfo.SectQuestSubTypeConst);
            // Refresh times reuse the ApTimeInfo type info, once per element.
            if (gameConfigInfo.CommunityBoardRefreshTimes != null)
            {
                IDataArrayWriter arrayWriter = writer.Nodes("CommunityBoardRefreshTimes", gameConfigInfo.CommunityBoardRefreshTimes.Count);
                foreach (ApTimeInfo item in gameConfigInfo.CommunityBoardRefreshTimes)
                {
                    CoreModelFormatter.ApTimeInfoTypeInfo.Write(arrayWriter.Item(), item);
                }
                arrayWriter.Finish();
            }
            else
            {
                writer.Nodes("CommunityBoardRefreshTimes", 0).Finish();
            }
            // Board counts are plain ints.
            ObjectType.WriteInt32(writer.Node("CommunityBoardMaxNum"), gameConfigInfo.CommunityBoardMaxNum);
            ObjectType.WriteInt32(writer.Node("CommunityBoardRefreshInitCount"), gameConfigInfo.CommunityBoardRefreshInitCount);
            // The board level list is written as ints in order, or as an empty array when null.
            if (gameConfigInfo.CommunityBoardLvList != null)
            {
                IDataArrayWriter arrayWriter = writer.Nodes("CommunityBoardLvList", gameConfigInfo.CommunityBoardLvList.Count);
                foreach (int item in gameConfigInfo.CommunityBoardLvList)
                {
                    ObjectType.WriteInt32(arrayWriter.Item(), item);
                }
                arrayWriter.Finish();
            }
            else
            {
                writer.Nodes("CommunityBoardLvList", 0).Finish();
            }
            // Difficulty and the quest limits follow, in read order.
            CoreModelFormatter.CommonGameDifficultyTypeInfo.Write(writer.Node("CommonGameDifficulty"), gameConfigInfo.CommonGameDifficulty);
            ObjectType.WriteInt32(writer.Node("QuestLvMaxLimit"), gameConfigInfo.QuestLvMaxLimit);
            ObjectType.WriteInt32(writer.Node("QuestLvMinLimit1"), gameConfigInfo.QuestLvMinLimit1);
            ObjectType.WriteInt32(writer.Node("CityQuestCheckCount"), gameConfigInfo.CityQuestCheckCount);
            // The float fields use WriteSingle, pairing with ReadSingle on load.
            ObjectType.WriteSingle(writer.Node("CityQuestRotateMin"), gameConfigInfo.CityQuestRotateMin);
            ObjectType.WriteSingle(writer.Node("CityQuestRotateMax"), gameConfigInfo.CityQuestRotateMax);
            ObjectType.WriteInt32(writer.Node("TimberPileCountMax"), gameConfigInfo.TimberPileCountMax);
            // Warehouse, wine config and wine type are separate nested nodes. The wine type goes
            // through AnimeWineTypeTypeInfo.
            CoreModelFormatter.WarehouseInfoTypeInfo.Write(writer.Node("Warehouse"), gameConfigInfo.Warehouse);
            CoreModelFormatter.AnimaWineConfigInfoTypeInfo.Write(writer.Node("AnimaWine"), gameConfigInfo.AnimaWine);
            CoreModelFormatter.AnimeWineTypeTypeInfo.Write(writer.Node("AnimaWineType"), gameConfigInfo.AnimaWineType);
            // Tip descriptions are written as plain strings.
            ObjectType.WriteString(writer.Node("FightComboTipDesc"), gameConfigInfo.FightComboTipDesc);
            ObjectType.WriteString(writer.Node("FightSelectTipDesc"), gameConfigInfo.FightSelectTipDesc);
            // The three adventure event counts are written as separate ints.
            ObjectType.WriteInt32(writer.Node("AdventureEventMaxLimitCount"), gameConfigInfo.AdventureEventMaxLimitCount);
            ObjectType.WriteInt32(writer.Node("AdventureEventAddCountDay"), gameConfigInfo.AdventureEventAddCountDay);
            ObjectType.WriteInt32(writer.Node("AdventureEventAddCount"), gameConfigInfo.AdventureEventAddCount);
            // Collision attributes are written with the attribute model formatter.
            if (gameConfigInfo.RoleCollideAttrs != null)
            {
                IDataArrayWriter arrayWriter = writer.Nodes("RoleCollideAttrs", gameConfigInfo.RoleCollideAttrs.Count);
                foreach (AttrItem item in gameConfigInfo.RoleCollideAttrs)
                {
                    AttributeModelFormatter.AttrItemTypeInfo.Write(arrayWriter.Item(), item);
                }
                arrayWriter.Finish();
            }
            else
            {
                writer.Nodes("RoleCollideAttrs", 0).Finish();
            }
            ObjectType.WriteString(writer.Node("RoleCollideDesc"), gameConfigInfo.RoleCollideDesc);
            // CanwuPerLv is written as an int array, and the unit time follows as a single int.
            if (gameConfigInfo.CanwuPerLv != null)
            {
                IDataArrayWriter arrayWriter = writer.Nodes("CanwuPerLv", gameConfigInfo.CanwuPerLv.Count);
                foreach (int item in gameConfigInfo.CanwuPerLv)
                {
                    ObjectType.WriteInt32(arrayWriter.Item(), item);
                }
                arrayWriter.Finish();
            }
            else
            {
                writer.Nodes("CanwuPerLv", 0).Finish();
            }
            ObjectType.WriteInt32(writer.Node("CanwuUnitTime"), gameConfigInfo.CanwuUnitTime);
            // The three message lists are written last, each as a string array, in the same order
            // ReadGameConfigInfo reads them.
            if (gameConfigInfo.CanwuStartMsg != null)
            {
                IDataArrayWriter arrayWriter = writer.Nodes("CanwuStartMsg", gameConfigInfo.CanwuStartMsg.Count);
                foreach (string item in gameConfigInfo.CanwuStartMsg)
                {
                    ObjectType.WriteString(arrayWriter.Item(), item);
                }
                arrayWriter.Finish();
            }
            else
            {
                writer.Nodes("CanwuStartMsg", 0).Finish();
            }
            // CanwuIngMsg uses the same array pattern, with an empty array when the list is null.
            if (gameConfigInfo.CanwuIngMsg != null)
            {
                IDataArrayWriter arrayWriter = writer.Nodes("CanwuIngMsg", gameConfigInfo.CanwuIngMsg.Count);
                foreach (string item in gameConfigInfo.CanwuIngMsg)
                {
                    ObjectType.WriteString(arrayWriter.Item(), item);
                }
                arrayWriter.Finish();
            }
            else
            {
                writer.Nodes("CanwuIngMsg", 0).Finish();
            }
            // CanwuEndMsg is the last node written, matching the last field read.
            if (gameConfigInfo.CanwuEndMsg != null)
            {
                IDataArrayWriter arrayWriter = writer.Nodes("CanwuEndMsg", gameConfigInfo.CanwuEndMsg.Count);
                foreach (string item in gameConfigInfo.CanwuEndMsg)
                {
                    ObjectType.WriteString(arrayWriter.Item(), item);
                }
                arrayWriter.Finish();
            }
            else
            {
                writer.Nodes("CanwuEndMsg", 0).Finish();
            }
        }

        /// <summary>
        /// Deep-copies source into target and returns target. When target is null, a new instance
        /// is created and filled. autoNew is passed down to every nested clone.
        /// </summary>
        public static object CloneGameConfigInfo(object source, object target, bool autoNew)
        {
            // With a null source, autoNew decides the result: null when false, and a new instance
            // with default fields and empty lists when true. Target is ignored and left untouched
            // in both cases.
            if (source == null)
            {
                if (!autoNew)
                {
                    return null;
                }
                return new GameConfigInfo();
            }

            // Both casts throw InvalidCastException when given a non-null object of another type.
            GameConfigInfo sourceInfo = (GameConfigInfo)source;
            // A supplied target is filled in place, so anyone holding that reference sees the
            // copied values afterward.
            GameConfigInfo targetInfo = (target != null) ? ((GameConfigInfo)target) : new GameConfigInfo();
            // Nested settings are always cloned with a null target. The target's existing nested
            // objects are therefore replaced by new copies, not updated in place.
            targetInfo.CommonRefreshTime = (ApTimeInfo)CoreModelFormatter.ApTimeInfoTypeInfo.Clone(sourceInfo.CommonRefreshTime, null, autoNew);
            // Ints, floats and strings are assigned directly. Strings are immutable, so sharing
            // the reference has the same effect as copying the text.
            targetInfo.GameMsgLimit = sourceInfo.GameMsgLimit;
            // Lists are cleared and refilled rather than replaced, so target keeps its own list
            // instances. Both lists must be non-null here, because Clear or foreach on a null list
            // throws NullReferenceException.
            targetInfo.InventoryGrids.Clear();
            // For example, if target held five grids and source holds two, target ends with
            // exactly two grids, cloned from source's in the same order.
            foreach (InventoryGridConfigInfo item in sourceInfo.InventoryGrids)
            {
                // Each element is cloned on its own with a null target, so the two lists share no
                // grid objects.
                targetInfo.InventoryGrids.Add((InventoryGridConfigInfo)CoreModelFormatter.InventoryGridConfigInfoTypeInfo.Clone(item, null, autoNew));
            }
            // Int lists copy the values themselves, so later edits to either list do not affect
            // the other.
            targetInfo.InventoryGridUnlockCosts.Clear();
            foreach (int item in sourceInfo.InventoryGridUnlockCosts)
            {
                targetInfo.InventoryGridUnlockCosts.Add(item);
            }
            // The action point settings are replaced by fresh clones, as with the other nested
            // fields.
            targetInfo.ActionPointUnils = (ActionPointUnits)CoreModelFormatter.ActionPointUnitsTypeInfo.Clone(sourceInfo.ActionPointUnils, null, autoNew);
            targetInfo.ActPointMoveRefresh = (ActPointMoveRefresh)CoreModelFormatter.ActPointMoveRefreshTypeInfo.Clone(sourceInfo.ActPointMoveRefresh, null, autoNew);
            // Stamina entries are cloned one by one after the target list is cleared.
            targetInfo.StaminaCostInfo.Clear();
            foreach (StaminaCostConfigInfo item in sourceInfo.StaminaCostInfo)
            {
                targetInfo.StaminaCostInfo.Add((StaminaCostConfigInfo)CoreModelFormatter.StaminaCostConfigInfoTypeInfo.Clone(item, null, autoNew));
            }
            // Recipe strings are added by reference, which is enough for immutable strings.
            targetInfo.recipe.Clear();
            foreach (string item in sourceInfo.recipe)
            {
                targetInfo.recipe.Add(item);
            }
            targetInfo.ToolItemMax = sourceInfo.ToolItemMax;
            // Quest constants and the three PL_ settings are cloned through the same type infos
            // used to read them.
            targetInfo.QusetConstConfig = (QuestTypeConst)QuestModelFormatter.QuestTypeConstTypeInfo.Clone(sourceInfo.QusetConstConfig, null, autoNew);
            targetInfo.PL_Lv = (PL_LvInfo)CoreModelFormatter.PL_LvInfoTypeInfo.Clone(sourceInfo.PL_Lv, null, autoNew);
            targetInfo.PL_Cost = (PL_CostValue)CoreModelFormatter.PL_CostValueTypeInfo.Clone(sourceInfo.PL_Cost, null, autoNew);
            targetInfo.PL_Desc = (PL_Desc)CoreModelFormatter.PL_DescTypeInfo.Clone(sourceInfo.PL_Desc, null, autoNew);
            targetInfo.WordSkillFreeCount = sourceInfo.WordSkillFreeCount;
            // Lock cost items are deep-cloned with the inventory model formatter.
            targetInfo.WordSkillLockCost.Clear();
            foreach (PlayerInventoryItem item in sourceInfo.WordSkillLockCost)
            {
                targetInfo.WordSkillLockCost.Add((PlayerInventoryItem)InventoryModelFormatter.PlayerInventoryItemTypeInfo.Clone(item, null, autoNew));
            }
            // Lock limits are copied as ints.
            targetInfo.WordSkillLockLimit.Clear();
            foreach (int item in sourceInfo.WordSkillLockLimit)
            {
                targetInfo.WordSkillLockLimit.Add(item);
            }
            targetInfo.MonsterLogbookMax = sourceInfo.MonsterLogbookMax;
            // The logbook id string is copied as is. The item it names is not cloned.
            targetInfo.MonsterLogbookSpecitem = sourceInfo.MonsterLogbookSpecitem;
            // Skill, damage and battle settings get fresh copies.
            targetInfo.SkillId = (SkillTypeIdInfo)BattleModelFormatter.SkillTypeIdInfoTypeInfo.Clone(sourceInfo.SkillId, null, autoNew);
            targetInfo.SkillParam = (SkillDamageParam)CoreModelFormatter.SkillDamageParamTypeInfo.Clone(sourceInfo.SkillParam, null, autoNew);
            targetInfo.BattleSetting = (BattleSetting)CoreModelFormatter.BattleSettingTypeInfo.Clone(sourceInfo.BattleSetting, null, autoNew);
            // Tactics entries are cloned in order, so index positions match source.
            targetInfo.TacticsLv.Clear();
            foreach (TacticsInfo item in sourceInfo.TacticsLv)
            {
                targetInfo.TacticsLv.Add((TacticsInfo)CoreModelFormatter.TacticsInfoTypeInfo.Clone(item, null, autoNew));
            }
            targetInfo.ComboView = (SkillComboViewConfig)CoreModelFormatter.SkillComboViewConfigTypeInfo.Clone(sourceInfo.ComboView, null, autoNew);
            targetInfo.LvNameInfo = (LvConstInfo)CoreModelFormatter.LvConstInfoTypeInfo.Clone(sourceInfo.LvNameInfo, null, autoNew);
            // Quality names are copied in order.
            targetInfo.QualityNameInfo.Clear();
            foreach (string item in sourceInfo.QualityNameInfo)
            {
                targetInfo.QualityNameInfo.Add(item);
            }
            targetInfo.HotelSleepApCost = sourceInfo.HotelSleepApCost;
            targetInfo.PoisonCloudHpDownPercent = sourceInfo.PoisonCloudHpDownPercent;
            // The poison message id string is copied. The message object it names is not touched.
            targetInfo.PoisonCloudMsg = sourceInfo.PoisonCloudMsg;
            // Adventure event probability entries are deep-cloned one by one.
            targetInfo.AdventureEventProb.Clear();
            foreach (AdventureEventProbInfo item in sourceInfo.AdventureEventProb)
            {
                targetInfo.AdventureEventProb.Add((AdventureEventProbInfo)CoreModelFormatter.AdventureEventProbInfoTypeInfo.Clone(item, null, autoNew));
            }
            // Meditation and sect quest settings are cloned through SectModelFormatter.
            targetInfo.MeditationPaopao = (MeditationPaopaoInfo)SectModelFormatter.MeditationPaopaoInfoTypeInfo.Clone(sourceInfo.MeditationPaopao, null, autoNew);
            targetInfo.MeditationMaxCount = sourceInfo.MeditationMaxCount;
            targetInfo.SectQuestExp = sourceInfo.SectQuestExp;
            targetInfo.SectQuestSubTypeConst = (SectQuestSubTypeConst)SectModelFormatter.SectQuestSubTypeConstTypeInfo.Clone(sourceInfo.SectQuestSubTypeConst, null, autoNew);
            // Refresh times are cloned into the cleared target list with the ApTimeInfo type info.
            targetInfo.CommunityBoardRefreshTimes.Clear();
            foreach (ApTimeInfo item in sourceInfo.CommunityBoardRefreshTimes)
            {
                targetInfo.CommunityBoardRefreshTimes.Add((ApTimeInfo)CoreModelFormatter.ApTimeInfoTypeInfo.Clone(item, null, autoNew));
            }
            targetInfo.CommunityBoardMaxNum = sourceInfo.CommunityBoardMaxNum;
            targetInfo.CommunityBoardRefreshInitCount = sourceInfo.CommunityBoardRefreshInitCount;
            // Board levels are copied as ints.
            targetInfo.CommunityBoardLvList.Clear();
            foreach (int item in sourceInfo.CommunityBoardLvList)
            {
                targetInfo.CommunityBoardLvList.Add(item);
            }
            targetInfo.CommonGameDifficulty = (CommonGameDifficulty)CoreModelFormatter.CommonGameDifficultyTypeInfo.Clone(sourceInfo.CommonGameDifficulty, null, autoNew);
            targetInfo.QuestLvMaxLimit = sourceInfo.QuestLvMaxLimit;
            targetInfo.QuestLvMinLimit1 = sourceInfo.QuestLvMinLimit1;
            targetInfo.CityQuestCheckCount = sourceInfo.CityQuestCheckCount;
            // Floats are copied bit for bit, so ObjectEqualsGameConfigInfo sees them as equal
            // afterward.
            targetInfo.CityQuestRotateMin = sourceInfo.CityQuestRotateMin;
            targetInfo.CityQuestRotateMax = sourceInfo.CityQuestRotateMax;
            targetInfo.TimberPileCountMax = sourceInfo.TimberPileCountMax;
            // Warehouse, wine config and wine type get fresh clones.
            targetInfo.Warehouse = (WarehouseInfo)CoreModelFormatter.WarehouseInfoTypeInfo.Clone(sourceInfo.Warehouse, null, autoNew);
            targetInfo.AnimaWine = (AnimaWineConfigInfo)CoreModelFormatter.AnimaWineConfigInfoTypeInfo.Clone(sourceInfo.AnimaWine, null, autoNew);
            targetInfo.AnimaWineType = (AnimeWineType)CoreModelFormatter.AnimeWineTypeTypeInfo.Clone(sourceInfo.AnimaWineType, null, autoNew);
            targetInfo.FightComboTipDesc = sourceInfo.FightComboTipDesc;
            targetInfo.FightSelectTipDesc = sourceInfo.FightSelectTipDesc;
            targetInfo.AdventureEventMaxLimitCount = sourceInfo.AdventureEventMaxLimitCount;
            targetInfo.AdventureEventAddCountDay = sourceInfo.AdventureEventAddCountDay;
            targetInfo.AdventureEventAddCount = sourceInfo.AdventureEventAddCount;
            // Collision attributes are deep-cloned with the attribute model formatter.
            targetInfo.RoleCollideAttrs.Clear();
            foreach (AttrItem item in sourceInfo.RoleCollideAttrs)
            {
                targetInfo.RoleCollideAttrs.Add((AttrItem)AttributeModelFormatter.AttrItemTypeInfo.Clone(item, null, autoNew));
            }
            targetInfo.RoleCollideDesc = sourceInfo.RoleCollideDesc;
            // CanwuPerLv values are copied as ints.
            targetInfo.CanwuPerLv.Clear();
            foreach (int item in sourceInfo.CanwuPerLv)
            {
                targetInfo.CanwuPerLv.Add(item);
            }
            targetInfo.CanwuUnitTime = sourceInfo.CanwuUnitTime;
            // The three message lists are cleared and refilled in order.
            targetInfo.CanwuStartMsg.Clear();
            foreach (string item in sourceInfo.CanwuStartMsg)
            {
                targetInfo.CanwuStartMsg.Add(item);
            }
            targetInfo.CanwuIngMsg.Clear();
            foreach (string item in sourceInfo.CanwuIngMsg)
            {
                targetInfo.CanwuIngMsg.Add(item);
            }
            targetInfo.CanwuEndMsg.Clear();
            foreach (string item in sourceInfo.CanwuEndMsg)
            {
                targetInfo.CanwuEndMsg.Add(item);
            }
            // Target is returned even when the caller supplied it, so callers can chain on the
            // result either way.
            return targetInfo;
        }

        /// <summary>
        /// Returns true only when every field matches, checked in the same field order as the other
        /// formatters, and returns false at the first difference.
        /// </summary>
        public static bool ObjectEqualsGameConfigInfo(object obj1, object obj2)
        {
            // Both arguments are cast first, so a non-null argument of another type throws
            // InvalidCastException before any comparison.
            GameConfigInfo info1 = (GameConfigInfo)obj1;
            GameConfigInfo info2 = (GameConfigInfo)obj2;
            // Two nulls count as equal.
            if (info1 == null && info2 == null)
            {
                return true;
            }
            // A null against an instance is never equal.
            if (info1 == null || info2 == null)
            {
                return false;
            }
            // Nested settings are compared by their formatter's ObjectEquals, so what counts as
            // equal for them is decided there.
            if (!CoreModelFormatter.ApTimeInfoTypeInfo.ObjectEquals(info1.CommonRefreshTime, info2.CommonRefreshTime))
            {
                return false;
            }
            // Ints are compared by value.
            if (info1.GameMsgLimit != info2.GameMsgLimit)
            {
                return false;
            }
            // A list length mismatch returns false before any element is checked. Both lists must
            // be non-null, since Count on a null list throws NullReferenceException.
            if (info1.InventoryGrids.Count != info2.InventoryGrids.Count)
            {
                return false;
            }
            // Elements are compared index by index, so the same items in another order are
            // unequal.
            for (int i = 0; i < info1.InventoryGrids.Count; i++)
            {
                if (!CoreModelFormatter.InventoryGridConfigInfoTypeInfo.ObjectEquals(info1.InventoryGrids[i], info2.InventoryGrids[i]))
                {
                    return false;
                }
            }
            if (info1.InventoryGridUnlockCosts.Count != info2.InventoryGridUnlockCosts.Count)
            {
                return false;
            }
            for (int i = 0; i < info1.InventoryGridUnlockCosts.Count; i++)
            {
                // For example, unlock costs [10, 20] against [20, 10] fail at index 0 and return
                // false.
                if (info1.InventoryGridUnlockCosts[i] != info2.InventoryGridUnlockCosts[i])
                {
                    return false;
                }
            }
            if (!CoreModelFormatter.ActionPointUnitsTypeInfo.ObjectEquals(info1.ActionPointUnils, info2.ActionPointUnils))
            {
                return false;
            }
            if (!CoreModelFormatter.ActPointMoveRefreshTypeInfo.ObjectEquals(info1.ActPointMoveRefresh, info2.ActPointMoveRefresh))
            {
                return false;
            }
            if (info1.StaminaCostInfo.Count != info2.StaminaCostInfo.Count)
            {
                return false;
            }
            for (int i = 0; i < info1.StaminaCostInfo.Count; i++)
            {
                if (!CoreModelFormatter.StaminaCostConfigInfoTypeInfo.ObjectEquals(info1.StaminaCostInfo[i], info2.StaminaCostInfo[i]))
                {
                    return false;
                }
            }
            if (info1.recipe.Count != info2.recipe.Count)
            {
                return false;
            }
            for (int i = 0; i < info1.recipe.Count; i++)
            {
                // For strings, != compares contents, so two separately read copies of the same
                // text are equal. Two null entries are also equal.
                if (info1.recipe[i] != info2.recipe[i])
                {
                    return false;
                }
            }
            if (info1.ToolItemMax != info2.ToolItemMax)
            {
                return false;
            }
            if (!QuestModelFormatter.QuestTypeConstTypeInfo.ObjectEquals(info1.QusetConstConfig, info2.QusetConstConfig))
            {
                return false;
            }
            if (!CoreModelFormatter.PL_LvInfoTypeInfo.ObjectEquals(info1.PL_Lv, info2.PL_Lv))
            {
                return false;
            }
            if (!CoreModelFormatter.PL_CostValueTypeInfo.ObjectEquals(info1.PL_Cost, info2.PL_Cost))
            {
                return false;
            }
            if (!CoreModelFormatter.PL_DescTypeInfo.ObjectEquals(info1.PL_Desc, info2.PL_Desc))
            {
                return false;
            }
            if (info1.WordSkillFreeCount != info2.WordSkillFreeCount)
            {
                return false;
            }
            // Lock cost items are compared by the inventory formatter, pairwise by index.
            if (info1.WordSkillLockCost.Count != info2.WordSkillLockCost.Count)
            {
                return false;
            }
            for (int i = 0; i < info1.WordSkillLockCost.Count; i++)
            {
                if (!InventoryModelFormatter.PlayerInventoryItemTypeInfo.ObjectEquals(info1.WordSkillLockCost[i], info2.WordSkillLockCost[i]))
                {
                    return false;
                }
            }
            if (info1.WordSkillLockLimit.Count != info2.WordSkillLockLimit.Count)
            {
                return false;
            }
            for (int i = 0; i < info1.WordSkillLockLimit.Count; i++)
            {
                if (info1.WordSkillLockLimit[i] != info2.WordSkillLockLimit[i])
                {
                    return false;
                }
            }
            if (info1.MonsterLogbookMax != info2.MonsterLogbookMax)
            {
                return false;
            }
            // The logbook id is compared as a string. The referenced item is not looked up.
            if (info1.MonsterLogbookSpecitem != info2.MonsterLogbookSpecitem)
            {
                return false;
            }
            if (!BattleModelFormatter.SkillTypeIdInfoTypeInfo.ObjectEquals(info1.SkillId, info2.SkillId))
            {
                return false;
            }
            if (!CoreModelFormatter.SkillDamageParamTypeInfo.ObjectEquals(info1.SkillParam, info2.SkillParam))
            {
                return false;
            }
            if (!CoreModelFormatter.BattleSettingTypeInfo.ObjectEquals(info1.BattleSetting, info2.BattleSetting))
            {
                return false;
            }
            if (info1.TacticsLv.Count != info2.TacticsLv.Count)
            {
                return false;
            }
            // Tactics entries are compared by their own type info, in order.
            for (int i = 0; i < info1.TacticsLv.Count; i++)
            {
                if (!CoreModelFormatter.TacticsInfoTypeInfo.ObjectEquals(info1.TacticsLv[i], info2.TacticsLv[i]))
                {
                    return false;
                }
            }
            if (!CoreModelFormatter.SkillComboViewConfigTypeInfo.ObjectEquals(info1.ComboView, info2.ComboView))
            {
                return false;
            }
            if (!CoreModelFormatter.LvConstInfoTypeInfo.ObjectEquals(info1.LvNameInfo, info2.LvNameInfo))
            {
                return false;
            }
            if (info1.QualityNameInfo.Count != info2.QualityNameInfo.Count)
            {
                return false;
            }
            for (int i = 0; i < info1.QualityNameInfo.Count; i++)
            {
                // Quality names are compared position by position.
                if (info1.QualityNameInfo[i] != info2.QualityNameInfo[i])
                {
                    return false;
                }
            }
            if (info1.HotelSleepApCost != info2.HotelSleepApCost)
            {
                return false;
            }
            if (info1.PoisonCloudHpDownPercent != info2.PoisonCloudHpDownPercent)
            {
                return false;
            }
            // The poison message id is compared as text.
            if (info1.PoisonCloudMsg != info2.PoisonCloudMsg)
            {
                return false;
            }
            if (info1.AdventureEventProb.Count != info2.AdventureEventProb.Count)
            {
                return false;
            }
            // Adventure event entries are compared pairwise.
            for (int i = 0; i < info1.AdventureEventProb.Count; i++)
            {
                if (!CoreModelFormatter.AdventureEventProbInfoTypeInfo.ObjectEquals(info1.AdventureEventProb[i], info2.AdventureEventProb[i]))
                {
                    return false;
                }
            }
            if (!SectModelFormatter.MeditationPaopaoInfoTypeInfo.ObjectEquals(info1.MeditationPaopao, info2.MeditationPaopao))
            {
                return false;
            }
            if (info1.MeditationMaxCount != info2.MeditationMaxCount)
            {
                return false;
            }
            if (info1.SectQuestExp != info2.SectQuestExp)
            {
                return false;
            }
            if (!SectModelFormatter.SectQuestSubTypeConstTypeInfo.ObjectEquals(info1.SectQuestSubTypeConst, info2.SectQuestSubTypeConst))
            {
                return false;
            }
            if (info1.CommunityBoardRefreshTimes.Count != info2.CommunityBoardRefreshTimes.Count)
            {
                return false;
            }
            // Refresh times use the same ApTimeInfo comparison as CommonRefreshTime.
            for (int i = 0; i < info1.CommunityBoardRefreshTimes.Count; i++)
            {
                if (!CoreModelFormatter.ApTimeInfoTypeInfo.ObjectEquals(info1.CommunityBoardRefreshTimes[i], info2.CommunityBoardRefreshTimes[i]))
                {
                    return false;
                }
            }
            if (info1.CommunityBoardMaxNum != info2.CommunityBoardMaxNum)
            {
                return false;
            }
            if (info1.CommunityBoardRefreshInitCount != info2.CommunityBoardRefreshInitCount)
            {
                return false;
            }
            if (info1.CommunityBoardLvList.Count != info2.CommunityBoardLvList.Count)
            {
                return false;
            }
            for (int i = 0; i < info1.CommunityBoardLvList.Count; i++)
            {
                // Board levels are compared as ints, index by index.
                if (info1.CommunityBoardLvList[i] != info2.CommunityBoardLvList[i])
                {
                    return false;
                }
            }
            if (!CoreModelFormatter.CommonGameDifficultyTypeInfo.ObjectEquals(info1.CommonGameDifficulty, info2.CommonGameDifficulty))
            {
                return false;
            }
            if (info1.QuestLvMaxLimit != info2.QuestLvMaxLimit)
            {
                return false;
            }
            if (info1.QuestLvMinLimit1 != info2.QuestLvMinLimit1)
            {
                return false;
            }
            if (info1.CityQuestCheckCount != info2.CityQuestCheckCount)
            {
                return false;
            }
            // Floats are compared exactly. 0.5f equals 0.5f, but values that differ in the last
            // bit are unequal, and NaN never equals NaN under !=.
            if (info1.CityQuestRotateMin != info2.CityQuestRotateMin)
            {
                return false;
            }
            if (info1.CityQuestRotateMax != info2.CityQuestRotateMax)
            {
                return false;
            }
            if (info1.TimberPileCountMax != info2.TimberPileCountMax)
            {
                return false;
            }
            // Warehouse and the two wine settings are compared through their type infos.
            if (!CoreModelFormatter.WarehouseInfoTypeInfo.ObjectEquals(info1.Warehouse, info2.Warehouse))
            {
                return false;
            }
            if (!CoreModelFormatter.AnimaWineConfigInfoTypeInfo.ObjectEquals(info1.AnimaWine, info2.AnimaWine))
            {
                return false;
            }
            if (!CoreModelFormatter.AnimeWineTypeTypeInfo.ObjectEquals(info1.AnimaWineType, info2.AnimaWineType))
            {
                return false;
            }
            // Tip descriptions are compared as strings.
            if (info1.FightComboTipDesc != info2.FightComboTipDesc)
            {
                return false;
            }
            if (info1.FightSelectTipDesc != info2.FightSelectTipDesc)
            {
                return false;
            }
            if (info1.AdventureEventMaxLimitCount != info2.AdventureEventMaxLimitCount)
            {
                return false;
            }
            if (info1.AdventureEventAddCountDay != info2.AdventureEventAddCountDay)
            {
                return false;
            }
            if (info1.AdventureEventAddCount != info2.AdventureEventAddCount)
            {
                return false;
            }
            if (info1.RoleCollideAttrs.Count != info2.RoleCollideAttrs.Count)
            {
                return false;
            }
            // Collision attributes are compared by the attribute model formatter, in order.
            for (int i = 0; i < info1.RoleCollideAttrs.Count; i++)
            {
                if (!AttributeModelFormatter.AttrItemTypeInfo.ObjectEquals(info1.RoleCollideAttrs[i], info2.RoleCollideAttrs[i]))
                {
                    return false;
                }
            }
            if (info1.RoleCollideDesc != info2.RoleCollideDesc)
            {
                return false;
            }
            if (info1.CanwuPerLv.Count != info2.CanwuPerLv.Count)
            {
                return false;
            }
            for (int i = 0; i < info1.CanwuPerLv.Count; i++)
            {
                if (info1.CanwuPerLv[i] != info2.CanwuPerLv[i])
                {
                    return false;
                }
            }
            // The unit time is a plain int comparison between the CanwuPerLv check and the three
            // message list checks.
            if (info1.CanwuUnitTime != info2.CanwuUnitTime)
            {
                return false;
            }
            if (info1.CanwuStartMsg.Count != info2.CanwuStartMsg.Count)
            {
                return false;
            }
            // The message lists are compared by count and then string by string.
            for (int i = 0; i < info1.CanwuStartMsg.Count; i++)
            {
                if (info1.CanwuStartMsg[i] != info2.CanwuStartMsg[i])
                {
                    return false;
                }
            }
            if (info1.CanwuIngMsg.Count != info2.CanwuIngMsg.Count)
            {
                return false;
            }
            for (int i = 0; i < info1.CanwuIngMsg.Count; i++)
            {
                if (info1.CanwuIngMsg[i] != info2.CanwuIngMsg[i])
                {
                    return false;
                }
            }
            if (info1.CanwuEndMsg.Count != info2.CanwuEndMsg.Count)
            {
                return false;
            }
            for (int i = 0; i < info1.CanwuEndMsg.Count; i++)
            {
                if (info1.CanwuEndMsg[i] != info2.CanwuEndMsg[i])
                {
                    return false;
                }
            }
            // Reaching here means every field matched.
            return true;
        }

        /// <summary>
        /// Hands each field to ex.Exchange under its node name, boxed as object, and stores
        /// whatever comes back after casting it to the field's type. Fields are visited in the same
        /// order as the other formatters.
        /// </summary>
        public static void ExchangeGameConfigInfo(object obj, IExchange ex)
        {
            GameConfigInfo gameConfigInfo = (GameConfigInfo)obj;
            // A null object is skipped, and ex is never called for it.
            if (gameConfigInfo == null)
            {
                return;
            }
            // Reference-type results are cast directly. A null result is stored as null, and a
            // result of another type throws InvalidCastException.
            gameConfigInfo.CommonRefreshTime = (ApTimeInfo)ex.Exchange("CommonRefreshTime", (object)gameConfigInfo.CommonRefreshTime);
            // Int results are unboxed with a direct cast, which needs a boxed int exactly. A boxed
            // long throws InvalidCastException, and a null result throws NullReferenceException.
            gameConfigInfo.GameMsgLimit = (int)ex.Exchange("GameMsgLimit", (object)gameConfigInfo.GameMsgLimit);
            // Unlike Clone, list fields take whatever instance Exchange returns, so the object may
            // hold different list instances afterward.
            gameConfigInfo.InventoryGrids = (List<InventoryGridConfigInfo>)ex.Exchange("InventoryGrids", (object)gameConfigInfo.InventoryGrids);
            gameConfigInfo.InventoryGridUnlockCosts = (List<int>)ex.Exchange("InventoryGridUnlockCosts", (object)gameConfigInfo.InventoryGridUnlockCosts);
            gameConfigInfo.ActionPointUnils = (ActionPointUnits)ex.Exchange("ActionPointUnils", (object)gameConfigInfo.ActionPointUnils);
            gameConfigInfo.ActPointMoveRefresh = (ActPointMoveRefresh)ex.Exchange("ActPointMoveRefresh", (object)gameConfigInfo.ActPointMoveRefresh);
            gameConfigInfo.StaminaCostInfo = (List<StaminaCostConfigInfo>)ex.Exchange("StaminaCostInfo", (object)gameConfigInfo.StaminaCostInfo);
            gameConfigInfo.recipe = (List<string>)ex.Exchange("recipe", (object)gameConfigInfo.recipe);
            gameConfigInfo.ToolItemMax = (int)ex.Exchange("ToolItemMax", (object)gameConfigInfo.ToolItemMax);
            gameConfigInfo.QusetConstConfig = (QuestTypeConst)ex.Exchange("QusetConstConfig", (object)gameConfigInfo.QusetConstConfig);
            gameConfigInfo.PL_Lv = (PL_LvInfo)ex.Exchange("PL_Lv", (object)gameConfigInfo.PL_Lv);
            gameConfigInfo.PL_Cost = (PL_CostValue)ex.Exchange("PL_Cost", (object)gameConfigInfo.PL_Cost);
            gameConfigInfo.PL_Desc = (PL_Desc)ex.Exchange("PL_Desc", (object)gameConfigInfo.PL_Desc);
            gameConfigInfo.WordSkillFreeCount = (int)ex.Exchange("WordSkillFreeCount", (object)gameConfigInfo.WordSkillFreeCount);
            gameConfigInfo.WordSkillLockCost = (List<PlayerInventoryItem>)ex.Exchange("WordSkillLockCost", (object)gameConfigInfo.WordSkillLockCost);
            gameConfigInfo.WordSkillLockLimit = (List<int>)ex.Exchange("WordSkillLockLimit", (object)gameConfigInfo.WordSkillLockLimit);
            gameConfigInfo.MonsterLogbookMax = (int)ex.Exchange("MonsterLogbookMax", (object)gameConfigInfo.MonsterLogbookMax);
            // String fields accept null from Exchange, since the cast to string allows it.
            gameConfigInfo.MonsterLogbookSpecitem = (string)ex.Exchange("MonsterLogbookSpecitem", (object)gameConfigInfo.MonsterLogbookSpecitem);
            gameConfigInfo.SkillId = (SkillTypeIdInfo)ex.Exchange("SkillId", (object)gameConfigInfo.SkillId);
            gameConfigInfo.SkillParam = (SkillDamageParam)ex.Exchange("SkillParam", (object)gameConfigInfo.SkillParam);
            gameConfigInfo.BattleSetting = (BattleSetting)ex.Exchange("BattleSetting", (object)gameConfigInfo.BattleSetting);
            gameConfigInfo.TacticsLv = (List<TacticsInfo>)ex.Exchange("TacticsLv", (object)gameConfigInfo.TacticsLv);
            gameConfigInfo.ComboView = (SkillComboViewConfig)ex.Exchange("ComboView", (object)gameConfigInfo.ComboView);
            gameConfigInfo.LvNameInfo = (LvConstInfo)ex.Exchange("LvNameInfo", (object)gameConfigInfo.LvNameInfo);
            gameConfigInfo.QualityNameInfo = (List<string>)ex.Exchange("QualityNameInfo", (object)gameConfigInfo.QualityNameInfo);
            gameConfigInfo.HotelSleepApCost = (int)ex.Exchange("HotelSleepApCost", (object)gameConfigInfo.HotelSleepApCost);
            gameConfigInfo.PoisonCloudHpDownPercent = (int)ex.Exchange("PoisonCloudHpDownPercent", (object)gameConfigInfo.PoisonCloudHpDownPercent);
            gameConfigInfo.PoisonCloudMsg = (string)ex.Exchange("PoisonCloudMsg", (object)gameConfigInfo.PoisonCloudMsg);
            gameConfigInfo.AdventureEventProb = (List<AdventureEventProbInfo>)ex.Exchange("AdventureEventProb", (object)gameConfigInfo.AdventureEventProb);
            gameConfigInfo.MeditationPaopao = (MeditationPaopaoInfo)ex.Exchange("MeditationPaopao", (object)gameConfigInfo.MeditationPaopao);
            gameConfigInfo.MeditationMaxCount = (int)ex.Exchange("MeditationMaxCount", (object)gameConfigInfo.MeditationMaxCount);
            gameConfigInfo.SectQuestExp = (int)ex.Exchange("SectQuestExp", (object)gameConfigInfo.SectQuestExp);
            gameConfigInfo.SectQuestSubTypeConst = (SectQuestSubTypeConst)ex.Exchange("SectQuestSubTypeConst", (object)gameConfigInfo.SectQuestSubTypeConst);
            gameConfigInfo.CommunityBoardRefreshTimes = (List<ApTimeInfo>)ex.Exchange("CommunityBoardRefreshTimes", (object)gameConfigInfo.CommunityBoardRefreshTimes);
            gameConfigInfo.CommunityBoardMaxNum = (int)ex.Exchange("CommunityBoardMaxNum", (object)gameConfigInfo.CommunityBoardMaxNum);
            gameConfigInfo.CommunityBoardRefreshInitCount = (int)ex.Exchange("CommunityBoardRefreshInitCount", (object)gameConfigInfo.CommunityBoardRefreshInitCount);
            gameConfigInfo.CommunityBoardLvList = (List<int>)ex.Exchange("CommunityBoardLvList", (object)gameConfigInfo.CommunityBoardLvList);
            gameConfigInfo.CommonGameDifficulty = (CommonGameDifficulty)ex.Exchange("CommonGameDifficulty", (object)gameConfigInfo.CommonGameDifficulty);
            gameConfigInfo.QuestLvMaxLimit = (int)ex.Exchange("QuestLvMaxLimit", (object)gameConfigInfo.QuestLvMaxLimit);
            gameConfigInfo.QuestLvMinLimit1 = (int)ex.Exchange("QuestLvMinLimit1", (object)gameConfigInfo.QuestLvMinLimit1);
            gameConfigInfo.CityQuestCheckCount = (int)ex.Exchange("CityQuestCheckCount", (object)gameConfigInfo.CityQuestCheckCount);
            // The float fields need a boxed float back. A boxed double would fail the unboxing
            // cast.
            gameConfigInfo.CityQuestRotateMin = (float)ex.Exchange("CityQuestRotateMin", (object)gameConfigInfo.CityQuestRotateMin);
            gameConfigInfo.CityQuestRotateMax = (float)ex.Exchange("CityQuestRotateMax", (object)gameConfigInfo.CityQuestRotateMax);
            gameConfigInfo.TimberPileCountMax = (int)ex.Exchange("TimberPileCountMax", (object)gameConfigInfo.TimberPileCountMax);
            gameConfigInfo.Warehouse = (WarehouseInfo)ex.Exchange("Warehouse", (object)gameConfigInfo.Warehouse);
            gameConfigInfo.AnimaWine = (AnimaWineConfigInfo)ex.Exchange("AnimaWine", (object)gameConfigInfo.AnimaWine);
            gameConfigInfo.AnimaWineType = (AnimeWineType)ex.Exchange("AnimaWineType", (object)gameConfigInfo.AnimaWineType);
            gameConfigInfo.FightComboTipDesc = (string)ex.Exchange("FightComboTipDesc", (object)gameConfigInfo.FightComboTipDesc);
            gameConfigInfo.FightSelectTipDesc = (string)ex.Exchange("FightSelectTipDesc", (object)gameConfigInfo.FightSelectTipDesc);
            gameConfigInfo.AdventureEventMaxLimitCount = (int)ex.Exchange("AdventureEventMaxLimitCount", (object)gameConfigInfo.AdventureEventMaxLimitCount);
            gameConfigInfo.AdventureEventAddCountDay = (int)ex.Exchange("AdventureEventAddCountDay", (object)gameConfigInfo.AdventureEventAddCountDay);
            gameConfigInfo.AdventureEventAddCount = (int)ex.Exchange("AdventureEventAddCount", (object)gameConfigInfo.AdventureEventAddCount);
            gameConfigInfo.RoleCollideAttrs = (List<AttrItem>)ex.Exchange("RoleCollideAttrs", (object)gameConfigInfo.RoleCollideAttrs);
            gameConfigInfo.RoleCollideDesc = (string)ex.Exchange("RoleCollideDesc", (object)gameConfigInfo.RoleCollideDesc);
            gameConfigInfo.CanwuPerLv = (List<int>)ex.Exchange("CanwuPerLv", (object)gameConfigInfo.CanwuPerLv);
            gameConfigInfo.CanwuUnitTime = (int)ex.Exchange("CanwuUnitTime", (object)gameConfigInfo.CanwuUnitTime);
            gameConfigInfo.CanwuStartMsg = (List<string>)ex.Exchange("CanwuStartMsg", (object)gameConfigInfo.CanwuStartMsg);
            gameConfigInfo.CanwuIngMsg = (List<string>)ex.Exchange("CanwuIngMsg", (object)gameConfigInfo.CanwuIngMsg);
            // CanwuEndMsg is the last field exchanged, matching the last field read, written,
            // cloned and compared.
            gameConfigInfo.CanwuEndMsg = (List<string>)ex.Exchange("CanwuEndMsg", (object)gameConfigInfo.CanwuEndMsg);
        }

        #endregion
    }
}
