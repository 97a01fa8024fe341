/*
 * Holds one player's saved state as public fields and provides the routines that load, save, copy,
 * compare and exchange it field by field under string keys. ReadPlayerData builds a new instance
 * from a reader, WritePlayerData emits the same keys, ClonePlayerData and ObjectEqualsPlayerData
 * walk the fields with the nested types' formatters, and ExchangePlayerData passes each value
 * through an IExchange by name. FixData replaces null lists, null entries and null nested objects
 * with new ones, numbers inventory items that have no id from the UidSort counter, and fills in a
 * default time and talent. Clone and ObjectEquals read list fields without null checks, so they
 * expect the lists to be non-null, as the field initializers and FixData leave them.
 */
namespace ZalreRen.Models.CoreModels
{
    using Melvitor;
    using System;
    using System.Collections.Generic;
    using ZalreRen.Helpers;
    using ZalreRen.Models.AnimaWineModels;
    using ZalreRen.Models.BattleModels;
    using ZalreRen.Models.CityModel;
    using ZalreRen.Models.EquipModels;
    using ZalreRen.Models.InventoryModels;
    using ZalreRen.Models.MapModels;
    using ZalreRen.Models.MonsterModel;
    using ZalreRen.Models.QuestModels;
    using ZalreRen.Models.RefineEffectModel;
    using ZalreRen.Models.ViewModels;

    /// <summary>
    /// Each persisted field appears under the same literal key string in ReadPlayerData,
    /// WritePlayerData and ExchangePlayerData, and by name in ClonePlayerData and
    /// ObjectEqualsPlayerData. A new field is carried by none of these routines until it is added
    /// to each of them by hand. List fields start as empty lists through their initializers, so
    /// ReadPlayerData can append to them without creating them first, and ClonePlayerData can clear
    /// a fresh target's lists.
    /// </summary>
    public class PlayerData
    {
        /// <summary>
        /// Read and written as a 64-bit integer under the key "Id". ObjectEqualsPlayerData compares
        /// it first, so two records with different ids stop at the first test.
        /// </summary>
        public long Id;
        /// <summary>
        /// Running counter behind item ids. NewCreatItemRid raises it by one before using it, so a
        /// counter at 0 hands out 1 first. It is saved and loaded with the player, so numbering
        /// resumes where it stopped. FixData can advance it while numbering inventory items that
        /// have NumRid 0. ClonePlayerData copies the value, so an original and its copy continue
        /// from the same number.
        /// </summary>
        public long UidSort;        //道具UID起始流水相

        /// <summary>
        /// GM权限
        /// </summary>
        public bool IsGM;
        /// <summary>
        /// List of DevAuthority enum values, read and written through the ObjectType enum helpers.
        /// Equality compares it by position, so the same authorities in another order count as
        /// different. A null list is written as an empty array and loads back as an empty list.
        /// </summary>
        public List<DevAuthority> Auth = new List<DevAuthority>();
        public string PlayerName;
        public int CurrentAP;       //当前体力值, 20301201版修改为活力值流水
        public int LastRefreshCheckAP;  //上一次刷新的每小时活力检查时间
        public int RefreshCheckNum;     //每小时体力刷新激活
        public int TempSteps;           //未间断的步行数
        public int StaminaSteps;        //步行换取体力的累计值
        public AllCurrencyValue CurrencyValues;     //货币类型
        public int TodayStamina;    //今天已消耗的战斗体力
        public int TodayFreeRemakeWordSkill;        //每日免费重置技能次数
        /// <summary>
        /// FixData only swaps null entries here for a new KeyValue and calls no repair on the
        /// entries themselves. ClonePlayerData copies each entry through the KeyValue formatter
        /// instead of sharing it.
        /// </summary>
        public List<KeyValue> KeyNum = new List<KeyValue>();   //通用流水记录
        /// <summary>
        /// The only list whose entries receive ids in FixData: an entry whose NumRid is 0 after its
        /// own FixData gets a new Rid and NumRid from NewCreatItemRid. Entries are read, cloned and
        /// compared through the PlayerInventoryItem formatter, which also handles SectStatusReward,
        /// WarehouseItems and WarehouseMoney.
        /// </summary>
        public List<ZalreRen.Models.InventoryModels.PlayerInventoryItem> InventoryItems = new List<ZalreRen.Models.InventoryModels.PlayerInventoryItem>();       //背包中道具
        public int MaxInventorySlot;    //背包最大格子数
        public int InventoryExtensionMax;  //背包扩展次数上限
        public List<string> InventoryExtensionItemIds = new List<string>();     //背包扩展记录

        /// <summary>
        /// Holds a DataStorage key that GetCurrentMapObject resolves to a MapConfigInfo. FixData
        /// does not check it, so it can still be null after repair.
        /// </summary>
        public string CurrentMap;   //当前位置为
        /// <summary>
        /// Key resolved by GetDeadBackPosObject as a HotelInfo. Like the other key strings, FixData
        /// leaves it as loaded.
        /// </summary>
        public string DeadBackPos;      //死掉后返回记录点
        public MapAreaType CurrentMapArea;  //当前所处地图区块
        public List<ZalreRen.Models.MonsterModel.PlayerMonsterLogbookItem> MonsterLogbook = new List<ZalreRen.Models.MonsterModel.PlayerMonsterLogbookItem>();       //怪物图鉴
        public PlayerValue Stamina;     //体力 (剧情行为消耗)
        public bool IsCharacterActive = false;      //角色是否设置为活跃状态
        public PlayerCharacterItem Charater;       //当前角色
        public List<string> SectTestTickets = new List<string>();       //派系测试技能门票
        public List<ZalreRen.Models.BattleModels.PlayerRoutineInfo> RoutineBag = new List<ZalreRen.Models.BattleModels.PlayerRoutineInfo>();      //剑招背包
        /// <summary>
        /// FixData treats a default DateTime (zero ticks) as unset and replaces it with the current
        /// UTC time. Equality compares ticks only, so two values with the same ticks but a
        /// different DateTimeKind count as equal.
        /// </summary>
        public DateTime LastFetchTime;     //上一次提取的基准时间总和
        /// <summary>
        /// FixData creates it when it is null and then always runs its FixData, so it is non-null
        /// after repair.
        /// </summary>
        public PlayerValueFloat AnimaWine;     //灵酒(ps:只有当酒壶类型的时候才设置)

        public List<ZalreRen.Models.AnimaWineModels.AnimaWineEffectInfo> AnimaWineSlots = new List<ZalreRen.Models.AnimaWineModels.AnimaWineEffectInfo>();    //服用的灵酒列表
        public List<string> Talents = new List<string>();      //已激活的天赋列表
        /// <summary>
        /// FixData seeds this list with the single id "Talent.Talent01" when it is empty, so it
        /// holds at least one entry after repair. A loaded list that already has entries is left
        /// alone, even when that id is not among them.
        /// </summary>
        public List<string> UnlockTalents = new List<string>();      //已解锁的天赋列表
        public List<RecipData> Recipes = new List<RecipData>();       //配方
        public List<string> RecipesNew = new List<string>();    //新品
        public List<string> RecipesCollect = new List<string>();    //配方收藏   
        public CollectActionValue CollectLv;    //采集值
        public AllRefineValue RefineValue;      //精练值

        public List<ZalreRen.Models.QuestModels.PlayerQuest> Quests = new List<ZalreRen.Models.QuestModels.PlayerQuest>();       //已接取的教派任务
        public List<ZalreRen.Models.QuestModels.PlayerBountyQuest> CommunityBoardQuest = new List<ZalreRen.Models.QuestModels.PlayerBountyQuest>();   //公会悬赏任务栏
        public List<string> SectHasQuests = new List<string>();       //派系曾经有的任务记录
        public int SectQuestExp;    //派系任务获得的经验
        public int CommunityBoradWeekFinishCount;   //公会任务栏每周完成数量
        public List<string> CommunityBoradWeekFinishReward = new List<string>();
        public int CommunityBoradQuestNum;      //公会任务栏今日已接取
        public int CommunityBoradQuestRefreshCount;     //公会任务栏今日已放弃刷新
        /// <summary>
        /// Enum list, read and written through ObjectType.ReadEnum and WriteEnum. It is compared by
        /// position, like the string lists.
        /// </summary>
        public List<GameSystemType> GameSystems = new List<GameSystemType>();       //开放的系统列表
        public List<string> Skills = new List<string>();       //已学会的技能列表   可以保存技能ID //20301201版改成神话剑术集
        public ToolItems ToolItems;         //大工具

        public LightPlusInfo LightPlus;       //神灯信息
        /// <summary>
        /// Key resolved by GetLightPlusEndLogObject as an InventoryItemInfo. It is stored
        /// separately from the LightPlus object and is not touched by FixData.
        /// </summary>
        public string LightPlusEndLog;  //神灯结束记录

        public int BattleSpeed;     //战斗倍数

        public List<string> PlayerCharacters = new List<string>();      //玩家当前可用的角色集合
        public List<string> AssistPlayerCharacters = new List<string>();    //当前支援角色集合

        public List<string> OnBattleRoles = new List<string>();    //上阵角色集合  //20301201版改成角色配置集合

        /// <summary>
        /// Key resolved by GetLastMainNodeObject. Only the key string is stored on the player; the
        /// MainNode object itself is looked up on every call.
        /// </summary>
        public string LastMainNode;     //前一个主线节点
        public string CurrMainNode;     //当前主线节点

        public List<PlayerAdventureEventItem> AdventureEvents = new List<PlayerAdventureEventItem>();    //奇遇记录
        public int AdventureEventStaminaLog = 0; //奇遇恢复体力记录
        public List<string> CurrAdventureEvent = new List<string>();    //当前奇遇

        public List<string> TrialZone = new List<string>();      //历练区域

        /// <summary>
        /// During repair, entries are run through PlayerInventoryItem.FixData. Unlike
        /// InventoryItems, they are not checked for NumRid 0 and get no new Rid.
        /// </summary>
        public List<PlayerInventoryItem> SectStatusReward = new List<PlayerInventoryItem>();    //派系声望奖励

        /// <summary>
        /// FixData replaces null city entries with new PlayerCityItem objects but calls no repair
        /// on their contents.
        /// </summary>
        public List<PlayerCityItem> Citys = new List<PlayerCityItem>();      //城市记录集合
        public int TimberPileCount;     //城市木材建设点

        public PlayerHandBook HandBook;      //个人图鉴集合

        public PlayerTraffic Traffics;   //个人交通信息

        /// <summary>
        /// 仓库是否激活
        /// </summary>
        public int WarehouseActivated;

        /// <summary>
        /// 仓库已用格子
        /// </summary>
        public int WarehouseGrid;

        /// <summary>
        /// 仓库中的道具
        /// </summary>
        public List<ZalreRen.Models.InventoryModels.PlayerInventoryItem> WarehouseItems = new List<ZalreRen.Models.InventoryModels.PlayerInventoryItem>();

        /// <summary>
        /// 仓库中存储的铜钱
        /// </summary>
        public PlayerInventoryItem WarehouseMoney;

        /// <summary>
        /// 战斗设置
        /// </summary>
        public FightSetting FightSetting;

        /// <summary>
        /// Saved, loaded and exchanged under the literal key "m_functionOpenMgr", prefix included.
        /// Because the key is a literal, the field can be renamed without touching stored data as
        /// long as the literal strings stay unchanged. FixData creates it when it is null and then
        /// runs its own FixData.
        /// </summary>
        public FunctionOpenManager m_functionOpenMgr;

        /// <summary>
        /// Handled like m_functionOpenMgr: it is stored under its own literal key, created by
        /// FixData when null and then repaired through its own FixData. Clone and equality go
        /// through the RedPointManager formatter.
        /// </summary>
        public RedPointManager m_redPointMgr;

        /// <summary>
        /// FixData replaces null entries here with new items but does not repair their contents.
        /// </summary>
        public List<PlayerStudyAchievementItem> StudyAchievementItems = new List<PlayerStudyAchievementItem>();      //进修成就百科项集合

        /// <summary>
        /// 一天进修不能超过的次数 == 可进修的法门的最大值
        /// </summary>
        public List<string> MeditationDaliyLog = new List<string>();

        /// <summary>
        /// 离线数据
        /// </summary>
        public PlayerOnHookDispatch OnHookDispatch;

        /// <summary>
        /// 数据内容修正
        /// </summary>
        public void FixData()
        {
            // Repairs the object in place: each null list or nested object checked here becomes a
            // new, empty one, null list entries become new default entries, and several nested
            // types get their own FixData call. Containers are made non-null before their contents
            // are walked, since the loops below index into them. Clone and ObjectEquals
            // dereference list fields without null checks, so running this first keeps them from
            // failing on a record whose lists are missing.
            if (Auth == null)
            {
                Auth = new List<DevAuthority>();
            }

            // The currency container only gets created here; no nested repair is called on it.
            if (CurrencyValues == null)
            {
                CurrencyValues = new AllCurrencyValue();
            }

            if (KeyNum == null)
            {
                KeyNum = new List<KeyValue>();
            }

            // An index loop is used because a foreach variable cannot be assigned. Replacing the
            // null slot in place keeps every other entry at its position, which matters because
            // ObjectEqualsPlayerData compares lists index by index.
            for (int i = 0; i < KeyNum.Count; i++)
            {
                if (KeyNum[i] == null)
                {
                    KeyNum[i] = new KeyValue();
                }
            }

            // This must run before the loop below, which reads Count and indexes into the list.
            if (InventoryItems == null)
            {
                InventoryItems = new List<PlayerInventoryItem>();
            }

            for (int i = 0; i < InventoryItems.Count; i++)
            {
                if (InventoryItems[i] == null)
                {
                    InventoryItems[i] = new PlayerInventoryItem();
                }

                // The entry's own repair runs before the id check, so NumRid is tested on the
                // repaired object, including one just created for a null slot.
                InventoryItems[i].FixData();

                // NumRid 0 marks an item that has never received an id. NewCreatItemRid raises
                // UidSort and writes the new number straight into NumRid through the out argument,
                // while its return value becomes Rid. Example: with UidSort at 10 and two such
                // items, they receive 11 and 12 in list order, and UidSort ends at 12.
                if (InventoryItems[i].NumRid == 0)
                {
                    InventoryItems[i].Rid = NewCreatItemRid(out InventoryItems[i].NumRid);
                }
            }

            if (InventoryExtensionItemIds == null)
            {
                InventoryExtensionItemIds = new List<string>();
            }

            // The monster logbook entries below are only swapped for new ones when null; their
            // contents are not repaired here.
            if (MonsterLogbook == null)
            {
                MonsterLogbook = new List<PlayerMonsterLogbookItem>();
            }

            for (int i = 0; i < MonsterLogbook.Count; i++)
            {
                if (MonsterLogbook[i] == null)
                {
                    MonsterLogbook[i] = new PlayerMonsterLogbookItem();
                }
            }

            if(Stamina == null)
            {
                Stamina = new PlayerValue();
            }

            // This runs on a loaded PlayerValue and on one just created, so the nested repair also
            // applies to a default instance.
            Stamina.FixData();

            // The character item is only created when missing; no nested repair runs on it here.
            if(Charater == null)
            {
                Charater = new PlayerCharacterItem();
            }

            if (SectTestTickets == null)
            {
                SectTestTickets = new List<string>();
            }

            // As with the other object lists, a null routine entry is replaced in place, so list
            // positions are kept.
            if (RoutineBag == null)
            {
                RoutineBag = new List<PlayerRoutineInfo>();
            }

            for (int i = 0; i < RoutineBag.Count; i++)
            {
                if (RoutineBag[i] == null)
                {
                    RoutineBag[i] = new PlayerRoutineInfo();
                }
            }

            // The float value is created when missing and then repaired by the FixData call below.
            if (AnimaWine == null)
            {
                AnimaWine = new PlayerValueFloat();
            }

            AnimaWine.FixData();

            if (AnimaWineSlots == null)
            {
                AnimaWineSlots = new List<AnimaWineEffectInfo>();
            }

            for (int i = 0; i < AnimaWineSlots.Count; i++)
            {
                if (AnimaWineSlots[i] == null)
                {
                    AnimaWineSlots[i] = new AnimaWineEffectInfo();
                }

                // Each wine slot, including one just created for a null entry, goes through
                // AnimaWineEffectInfo.FixData.
                AnimaWineSlots[i].FixData();
            }

            if (Talents == null)
            {
                Talents = new List<string>();
            }

            if (UnlockTalents == null)
            {
                UnlockTalents = new List<string>();
            }

            // Recipe entries below are only replaced when null, with no nested repair.
            if (Recipes == null)
            {
                Recipes = new List<RecipData>();
            }

            for (int i = 0; i < Recipes.Count; i++)
            {
                if (Recipes[i] == null)
                {
                    Recipes[i] = new RecipData();
                }
            }

            if (RecipesNew == null)
            {
                RecipesNew = new List<string>();
            }

            if (RecipesCollect == null)
            {
                RecipesCollect = new List<string>();
            }

            // CollectLv and RefineValue are only created when missing; neither gets a nested
            // FixData call here.
            if (CollectLv == null)
            {
                CollectLv = new CollectActionValue();
            }

            if (RefineValue == null)
            {
                RefineValue = new AllRefineValue();
            }

            if (Quests == null)
            {
                Quests = new List<PlayerQuest>();
            }

            // Quest and bounty entries are only swapped for new ones when null; their inner state
            // is left as loaded.
            for (int i = 0; i < Quests.Count; i++)
            {
                if(Quests[i] == null)
                {
                    Quests[i] = new PlayerQuest();
                }
            }

            if (CommunityBoardQuest == null)
            {
                CommunityBoardQuest = new List<PlayerBountyQuest>();
            }

            for (int i = 0; i < CommunityBoardQuest.Count; i++)
            {
                if (CommunityBoardQuest[i] == null)
                {
                    CommunityBoardQuest[i] = new PlayerBountyQuest();
                }
            }

            if (SectHasQuests == null)
            {
                SectHasQuests = new List<string>();
            }

            if (CommunityBoradWeekFinishReward == null)
            {
                CommunityBoradWeekFinishReward = new List<string>();
            }

            // An empty GameSystems list is left empty; no default system is added, unlike the
            // talent list below.
            if (GameSystems == null)
            {
                GameSystems = new List<GameSystemType>();
            }

            if (Skills == null)
            {
                Skills = new List<string>();
            }

            // ToolItems and LightPlus are only created when missing, with no nested repair.
            if (ToolItems == null)
            {
                ToolItems = new ToolItems();
            }

            if (LightPlus == null)
            {
                LightPlus = new LightPlusInfo();
            }

            // The character lists are not cross-checked against each other or against Charater;
            // only null lists are replaced.
            if (PlayerCharacters == null)
            {
                PlayerCharacters = new List<string>();
            }

            if (AssistPlayerCharacters == null)
            {
                AssistPlayerCharacters = new List<string>();
            }

            if (OnBattleRoles == null)
            {
                OnBattleRoles = new List<string>();
            }

            // Adventure entries get the same null-slot replacement as the other object lists, with
            // no nested repair.
            if (AdventureEvents == null)
            {
                AdventureEvents = new List<PlayerAdventureEventItem>();
            }

            for(int i = 0; i < AdventureEvents.Count; i++)
            {
                if(AdventureEvents[i] == null)
                {
                    AdventureEvents[i] = new PlayerAdventureEventItem();
                }
            }

            if (CurrAdventureEvent == null)
            {
                CurrAdventureEvent = new List<string>();
            }

            if (TrialZone == null)
            {
                TrialZone = new List<string>();
            }

            if (SectStatusReward == null)
            {
                SectStatusReward = new List<PlayerInventoryItem>();
            }

            // Rewards are repaired per item like bag entries, but without the NumRid check that
            // InventoryItems receives.
            for (int i = 0; i < SectStatusReward.Count; i++)
            {
                if (SectStatusReward[i] == null)
                {
                    SectStatusReward[i] = new PlayerInventoryItem();
                }

                SectStatusReward[i].FixData();
            }

            // The city list and the StudyAchievementItems list further down follow the same
            // pattern: a new list when null and a new entry for each null slot.
            if (Citys == null)
            {
                Citys = new List<PlayerCityItem>();
            }

            for (int i = 0; i < Citys.Count; i++)
            {
                if (Citys[i] == null)
                {
                    Citys[i] = new PlayerCityItem();
                }
            }

            // HandBook and Traffics are only created when missing; no nested FixData is called on
            // them.
            if (HandBook == null)
            {
                HandBook = new PlayerHandBook();
            }

            if (Traffics == null)
            {
                Traffics = new PlayerTraffic();
            }

            if (WarehouseItems == null)
            {
                WarehouseItems = new List<PlayerInventoryItem>();
            }

            for (int i = 0; i < WarehouseItems.Count; i++)
            {
                if (WarehouseItems[i] == null)
                {
                    WarehouseItems[i] = new PlayerInventoryItem();
                }

                // Warehouse items get the same per-item repair as the bag but no Rid step, so an
                // item stored here with NumRid 0 keeps it.
                WarehouseItems[i].FixData();
            }

            if(WarehouseMoney == null)
            {
                WarehouseMoney = new PlayerInventoryItem();
            }

            // The warehouse money record is a single PlayerInventoryItem, repaired like a bag
            // entry and also left without a new id.
            WarehouseMoney.FixData();

            // FightSetting is only created when missing; no nested repair is called on it.
            if(FightSetting == null)
            {
                FightSetting = new FightSetting();
            }

            if(m_functionOpenMgr == null)
            {
                m_functionOpenMgr = new FunctionOpenManager();
            }

            // This is called after the null check, so the manager's repair also runs on a freshly
            // created instance.
            m_functionOpenMgr.FixData();

            if(m_redPointMgr == null)
            {
                m_redPointMgr = new RedPointManager();
            }

            // The red point manager is repaired the same way, after it has been made non-null.
            m_redPointMgr.FixData();

            // The dispatch record is created when missing but gets no nested repair call.
            if (OnHookDispatch == null)
            {
                OnHookDispatch = new PlayerOnHookDispatch();
            }

            if (StudyAchievementItems == null)
            {
                StudyAchievementItems = new List<PlayerStudyAchievementItem>();
            }

            for (int i = 0; i < StudyAchievementItems.Count; i++)
            {
                if (StudyAchievementItems[i] == null)
                {
                    StudyAchievementItems[i] = new PlayerStudyAchievementItem();
                }
            }

            if (MeditationDaliyLog == null)
            {
                MeditationDaliyLog = new List<string>();
            }

            // A DateTime field that was never set holds zero ticks. That value is taken as unset
            // and becomes the current UTC time, so the field holds a real time instead of the
            // year-1 minimum.
            if(LastFetchTime.Ticks == 0)
            {
                LastFetchTime = DateTime.UtcNow;
            }

            // This comes after the UnlockTalents null check above, so Count cannot throw. An empty
            // list, whether it was loaded empty or just created, gets the single default talent
            // id.
            if(UnlockTalents.Count <= 0)
            {
                UnlockTalents.Add("Talent.Talent01");
            }
        }

        /// <summary>
        /// 获得新的道具流水UID
        /// </summary>
        /// <param name="numRid"></param>
        /// <returns></returns>
        public string NewCreatItemRid(out int numRid,string param = "item")
        {
            // The counter is incremented before it is used, so it holds the last number this
            // method handed out. Example: UidSort 41 becomes 42, numRid is 42, and the result is
            // "item", then the timestamp, then "T42". The long counter is narrowed to int for
            // numRid, so numRid matches UidSort only while the value fits in an int.
            UidSort++;
            numRid = (int)UidSort;
            // param defaults to "item", so callers choose only the prefix. The "T" keeps the
            // timestamp digits apart from the counter digits: a timestamp of 5 with counter 12
            // gives "item5T12", and a timestamp of 51 with counter 2 gives "item51T2", so the two
            // strings still differ.
            return param + TimeHelper.DateTimeToLongTimeStamp().ToString() + "T" + UidSort.ToString();
        }

        /// <summary>
        /// 获得当前地图对象
        /// </summary>
        /// <returns></returns>
        public MapConfigInfo GetCurrentMapObject()
        {
            // Looks up the stored map key in DataStorage. The as cast gives null instead of
            // throwing when the lookup returns nothing or an object of another type, so callers
            // must test the result.
            return DataStorage.GetObject(CurrentMap, typeof(MapConfigInfo)) as MapConfigInfo;
        }

        /// <summary>
        /// 获得死掉后返回记录点对象
        /// </summary>
        /// <returns></returns>
        public HotelInfo GetDeadBackPosObject()
        {
            // Uses the same lookup pattern keyed by DeadBackPos and typed as HotelInfo. A null
            // result covers both a missing entry and a type mismatch.
            return  DataStorage.GetObject(DeadBackPos, typeof(HotelInfo)) as HotelInfo;
        }
        /// <summary>
        /// Resolves the LightPlusEndLog key as an inventory item definition and returns null when
        /// the stored object is absent or is not an InventoryItemInfo.
        /// </summary>
        public InventoryItemInfo GetLightPlusEndLogObject()
        {
            return DataStorage.GetObject(LightPlusEndLog, typeof(InventoryItemInfo)) as InventoryItemInfo;
        }
        /// <summary>
        /// 获得上一个主线节点
        /// </summary>
        /// <returns></returns>
        public ZalreRen.Models.ViewModels.MainNode GetLastMainNodeObject()
        {
            // Resolves LastMainNode through the same DataStorage lookup as the current node, so
            // both return a MainNode and give null on a mismatch.
            return DataStorage.GetObject(LastMainNode, typeof(ZalreRen.Models.ViewModels.MainNode)) as ZalreRen.Models.ViewModels.MainNode;
        }

        /// <summary>
        /// 获得当前主线节点
        /// </summary>
        /// <returns></returns>
        public ZalreRen.Models.ViewModels.MainNode GetCurrMainNodeObject()
        {
            // The MainNode is fetched on each call rather than cached on the player, so a change
            // to CurrMainNode shows up on the next call.
            return DataStorage.GetObject(CurrMainNode, typeof(ZalreRen.Models.ViewModels.MainNode)) as ZalreRen.Models.ViewModels.MainNode;
        }

        /// <summary>
        /// Builds a new PlayerData from a reader by key. Scalar fields come from ObjectType
        /// readers, nested objects and list entries come from the matching formatter, and lists are
        /// filled by appending each child node. FixData is not called here, so nested objects hold
        /// whatever the formatters returned and inventory items keep the ids they were stored with.
        /// </summary>
        public static object ReadPlayerData(IDataReader reader)
        {
            // The field initializers give each list a fresh, empty instance, and the loops below
            // append to it without creating it.
            PlayerData data = new PlayerData();
            data.Id = ObjectType.ReadInt64(reader.Node("Id"));
            data.UidSort = ObjectType.ReadInt64(reader.Node("UidSort"));
            data.IsGM = ObjectType.ReadBoolean(reader.Node("IsGM"));
            data.PlayerName = ObjectType.ReadString(reader.Node("PlayerName"));
            // Enum entries are read one child node at a time and appended, so the list keeps the
            // stored order. The formatter's object result is cast back to DevAuthority.
            foreach (IDataReader node in reader.Nodes("Auth"))
            {
                data.Auth.Add((DevAuthority)ObjectType.ReadEnum(node, typeof(DevAuthority)));
            }
            data.CurrentAP = ObjectType.ReadInt32(reader.Node("CurrentAP"));
            data.LastRefreshCheckAP = ObjectType.ReadInt32(reader.Node("LastRefreshCheckAP"));
            data.RefreshCheckNum = ObjectType.ReadInt32(reader.Node("RefreshCheckNum"));
            data.TempSteps = ObjectType.ReadInt32(reader.Node("TempSteps"));
            data.StaminaSteps = ObjectType.ReadInt32(reader.Node("StaminaSteps"));
            // The formatter returns object, and the explicit cast throws InvalidCastException if
            // the result is not an AllCurrencyValue. A null result passes the cast and leaves the
            // field null until FixData runs.
            data.CurrencyValues = (AllCurrencyValue)CoreModelFormatter.AllCurrencyValueTypeInfo.Read(reader.Node("CurrencyValues"));
            data.TodayStamina = ObjectType.ReadInt32(reader.Node("TodayStamina"));
            data.TodayFreeRemakeWordSkill = ObjectType.ReadInt32(reader.Node("TodayFreeRemakeWordSkill"));
            // Each KeyValue node goes through its formatter, and the results are appended in
            // stored order, which equality later depends on.
            foreach (IDataReader node in reader.Nodes("KeyNum"))
            {
                data.KeyNum.Add((KeyValue)CoreModelFormatter.KeyValueTypeInfo.Read(node));
            }
            foreach (IDataReader node in reader.Nodes("InventoryItems"))
            {
                // Items come back with the Rid and NumRid they were saved with; items with NumRid
                // 0 are numbered only in FixData.
                data.InventoryItems.Add((PlayerInventoryItem)InventoryModelFormatter.PlayerInventoryItemTypeInfo.Read(node));
            }
            data.MaxInventorySlot = ObjectType.ReadInt32(reader.Node("MaxInventorySlot"));
            data.InventoryExtensionMax = ObjectType.ReadInt32(reader.Node("InventoryExtensionMax"));
            foreach (IDataReader node in reader.Nodes("InventoryExtensionItemIds"))
            {
                data.InventoryExtensionItemIds.Add(ObjectType.ReadString(node));
            }
            data.CurrentMap = ObjectType.ReadString(reader.Node("CurrentMap"));
            data.DeadBackPos = ObjectType.ReadString(reader.Node("DeadBackPos"));
            // The enum is read through ObjectType.ReadEnum with its target type and then cast from
            // object to MapAreaType.
            data.CurrentMapArea = (MapAreaType)ObjectType.ReadEnum(reader.Node("CurrentMapArea"), typeof(MapAreaType));
            foreach (IDataReader node in reader.Nodes("MonsterLogbook"))
            {
                data.MonsterLogbook.Add((PlayerMonsterLogbookItem)MonsterModelFormatter.PlayerMonsterLogbookItemTypeInfo.Read(node));
            }
            // Stamina and Charater are single nested nodes, not arrays, read through the core
            // formatter.
            data.Stamina = (PlayerValue)CoreModelFormatter.PlayerValueTypeInfo.Read(reader.Node("Stamina"));
            data.IsCharacterActive = ObjectType.ReadBoolean(reader.Node("IsCharacterActive"));
            data.Charater = (PlayerCharacterItem)CoreModelFormatter.PlayerCharacterItemTypeInfo.Read(reader.Node("Charater"));
            foreach (IDataReader node in reader.Nodes("SectTestTickets"))
            {
                data.SectTestTickets.Add(ObjectType.ReadString(node));
            }
            foreach (IDataReader node in reader.Nodes("RoutineBag"))
            {
                data.RoutineBag.Add((PlayerRoutineInfo)BattleModelFormatter.PlayerRoutineInfoTypeInfo.Read(node));
            }
            // A saved default value comes back as zero ticks, which FixData later replaces with
            // the current UTC time.
            data.LastFetchTime = ObjectType.ReadDateTime(reader.Node("LastFetchTime"));
            data.AnimaWine = (PlayerValueFloat)CoreModelFormatter.PlayerValueFloatTypeInfo.Read(reader.Node("AnimaWine"));
            foreach (IDataReader node in reader.Nodes("AnimaWineSlots"))
            {
                data.AnimaWineSlots.Add((AnimaWineEffectInfo)AnimaWineModelFormatter.AnimaWineEffectInfoTypeInfo.Read(node));
            }
            foreach (IDataReader node in reader.Nodes("Talents"))
            {
                data.Talents.Add(ObjectType.ReadString(node));
            }
            foreach (IDataReader node in reader.Nodes("UnlockTalents"))
            {
                data.UnlockTalents.Add(ObjectType.ReadString(node));
            }
            foreach (IDataReader node in reader.Nodes("Recipes"))
            {
                data.Recipes.Add((RecipData)CoreModelFormatter.RecipDataTypeInfo.Read(node));
            }
            foreach (IDataReader node in reader.Nodes("RecipesNew"))
            {
                data.RecipesNew.Add(ObjectType.ReadString(node));
            }
            foreach (IDataReader node in reader.Nodes("RecipesCollect"))
            {
                data.RecipesCollect.Add(ObjectType.ReadString(node));
            }
            data.CollectLv = (CollectActionValue)CoreModelFormatter.CollectActionValueTypeInfo.Read(reader.Node("CollectLv"));
            // RefineValue is read with RefineValueModelFormatter, not the core formatter; Write,
            // Clone and Equals use the same one.
            data.RefineValue = (AllRefineValue)RefineValueModelFormatter.AllRefineValueTypeInfo.Read(reader.Node("RefineValue"));
            foreach (IDataReader node in reader.Nodes("Quests"))
            {
                data.Quests.Add((PlayerQuest)QuestModelFormatter.PlayerQuestTypeInfo.Read(node));
            }
            foreach (IDataReader node in reader.Nodes("CommunityBoardQuest"))
            {
                data.CommunityBoardQuest.Add((PlayerBountyQuest)QuestModelFormatter.PlayerBountyQuestTypeInfo.Read(node));
            }
            foreach (IDataReader node in reader.Nodes("SectHasQuests"))
            {
                data.SectHasQuests.Add(ObjectType.ReadString(node));
            }
            data.SectQuestExp = ObjectType.ReadInt32(reader.Node("SectQuestExp"));
            data.CommunityBoradWeekFinishCount = ObjectType.ReadInt32(reader.Node("CommunityBoradWeekFinishCount"));
            foreach (IDataReader node in reader.Nodes("CommunityBoradWeekFinishReward"))
            {
                data.CommunityBoradWeekFinishReward.Add(ObjectType.ReadString(node));
            }
            data.CommunityBoradQuestNum = ObjectType.ReadInt32(reader.Node("CommunityBoradQuestNum"));
            data.CommunityBoradQuestRefreshCount = ObjectType.ReadInt32(reader.Node("CommunityBoradQuestRefreshCount"));
            foreach (IDataReader node in reader.Nodes("GameSystems"))
            {
                data.GameSystems.Add((GameSystemType)ObjectType.ReadEnum(node, typeof(GameSystemType)));
            }
            foreach (IDataReader node in reader.Nodes("Skills"))
            {
                data.Skills.Add(ObjectType.ReadString(node));
            }
            // ToolItems and LightPlus come from the equip and view formatters, matching the
            // formatters used for them in Write, Clone and Equals.
            data.ToolItems = (ToolItems)EquipModelFormatter.ToolItemsTypeInfo.Read(reader.Node("ToolItems"));
            data.LightPlus = (LightPlusInfo)ViewModelFormatter.LightPlusInfoTypeInfo.Read(reader.Node("LightPlus"));
            data.LightPlusEndLog = ObjectType.ReadString(reader.Node("LightPlusEndLog"));
            data.BattleSpeed = ObjectType.ReadInt32(reader.Node("BattleSpeed"));
            foreach (IDataReader node in reader.Nodes("PlayerCharacters"))
            {
                data.PlayerCharacters.Add(ObjectType.ReadString(node));
            }
            foreach (IDataReader node in reader.Nodes("AssistPlayerCharacters"))
            {
                data.AssistPlayerCharacters.Add(ObjectType.ReadString(node));
            }
            foreach (IDataReader node in reader.Nodes("OnBattleRoles"))
            {
                data.OnBattleRoles.Add(ObjectType.ReadString(node));
            }
            data.LastMainNode = ObjectType.ReadString(reader.Node("LastMainNode"));
            data.CurrMainNode = ObjectType.ReadString(reader.Node("CurrMainNode"));
            foreach (IDataReader node in reader.Nodes("AdventureEvents"))
            {
                data.AdventureEvents.Add((PlayerAdventureEventItem)QuestModelFormatter.PlayerAdventureEventItemTypeInfo.Read(node));
            }
            // This is a scalar between two adventure lists; its key must match the one in
            // WritePlayerData for the value to survive a save and load.
            data.AdventureEventStaminaLog = ObjectType.ReadInt32(reader.Node("AdventureEventStaminaLog"));
            foreach (IDataReader node in reader.Nodes("CurrAdventureEvent"))
            {
                data.CurrAdventureEvent.Add(ObjectType.ReadString(node));
            }
            foreach (IDataReader node in reader.Nodes("TrialZone"))
            {
                data.TrialZone.Add(ObjectType.ReadString(node));
            }
            foreach (IDataReader node in reader.Nodes("SectStatusReward"))
            {
                data.SectStatusReward.Add((PlayerInventoryItem)InventoryModelFormatter.PlayerInventoryItemTypeInfo.Read(node));
            }
            foreach (IDataReader node in reader.Nodes("Citys"))
            {
                data.Citys.Add((PlayerCityItem)CityModelFormatter.PlayerCityItemTypeInfo.Read(node));
            }
            data.TimberPileCount = ObjectType.ReadInt32(reader.Node("TimberPileCount"));
            data.HandBook = (PlayerHandBook)CoreModelFormatter.PlayerHandBookTypeInfo.Read(reader.Node("HandBook"));
            data.Traffics = (PlayerTraffic)CoreModelFormatter.PlayerTrafficTypeInfo.Read(reader.Node("Traffics"));
            data.WarehouseActivated = ObjectType.ReadInt32(reader.Node("WarehouseActivated"));
            data.WarehouseGrid = ObjectType.ReadInt32(reader.Node("WarehouseGrid"));
            foreach (IDataReader node in reader.Nodes("WarehouseItems"))
            {
                data.WarehouseItems.Add((PlayerInventoryItem)InventoryModelFormatter.PlayerInventoryItemTypeInfo.Read(node));
            }
            // WarehouseMoney is read from a single node with the item formatter, not from an
            // array.
            data.WarehouseMoney = (PlayerInventoryItem)InventoryModelFormatter.PlayerInventoryItemTypeInfo.Read(reader.Node("WarehouseMoney"));
            data.FightSetting = (FightSetting)BattleModelFormatter.FightSettingTypeInfo.Read(reader.Node("FightSetting"));
            // The keys for the two managers keep the m_ prefix of the field names; Write and
            // Exchange use the same literals.
            data.m_functionOpenMgr = (FunctionOpenManager)CoreModelFormatter.FunctionOpenManagerTypeInfo.Read(reader.Node("m_functionOpenMgr"));
            data.m_redPointMgr = (RedPointManager)CoreModelFormatter.RedPointManagerTypeInfo.Read(reader.Node("m_redPointMgr"));
            data.OnHookDispatch = (PlayerOnHookDispatch)CoreModelFormatter.PlayerOnHookDispatchTypeInfo.Read(reader.Node("OnHookDispatch"));
            foreach (IDataReader node in reader.Nodes("StudyAchievementItems"))
            {
                data.StudyAchievementItems.Add((PlayerStudyAchievementItem)CoreModelFormatter.PlayerStudyAchievementItemTypeInfo.Read(node));
            }
            foreach (IDataReader node in reader.Nodes("MeditationDaliyLog"))
            {
                data.MeditationDaliyLog.Add(ObjectType.ReadString(node));
            }
            // Returned as object, so a caller needs a cast to reach the fields, and FixData has
            // not run yet.
            return data;
        }

        /// <summary>
        /// Emits the keys that ReadPlayerData consumes: scalars through ObjectType writers, nested
        /// objects through their formatters, and lists as counted arrays.
        /// </summary>
        public static void WritePlayerData(IDataWriter writer, object value)
        {
            PlayerData data = (PlayerData)value;
            // value is cast before the null test. A null passes the cast and nothing is written,
            // while an object of another type throws InvalidCastException.
            if (data == null)
            {
                return;
            }

            ObjectType.WriteInt64(writer.Node("Id"), data.Id);
            ObjectType.WriteInt64(writer.Node("UidSort"), data.UidSort);
            ObjectType.WriteBoolean(writer.Node("IsGM"), data.IsGM);
            ObjectType.WriteString(writer.Node("PlayerName"), data.PlayerName);
            // A null list is written as an empty array with Nodes(name, 0).Finish(), so a null
            // list and an empty list produce the same output and both load back as an empty list.
            // The count given to Nodes is taken before the loop, so the list must not change while
            // it is written.
            if (data.Auth != null)
            {
                IDataArrayWriter arrayWriter = writer.Nodes("Auth", data.Auth.Count);
                foreach (DevAuthority item in data.Auth)
                {
                    // Item() is called once per element, so the number of items matches the count
                    // given to Nodes.
                    ObjectType.WriteEnum(arrayWriter.Item(), item);
                }
                // Finish closes the array; both branches, including the empty one, end with it.
                arrayWriter.Finish();
            }
            else
            {
                writer.Nodes("Auth", 0).Finish();
            }
            ObjectType.WriteInt32(writer.Node("CurrentAP"), data.CurrentAP);
            ObjectType.WriteInt32(writer.Node("LastRefreshCheckAP"), data.LastRefreshCheckAP);
            ObjectType.WriteInt32(writer.Node("RefreshCheckNum"), data.RefreshCheckNum);
            ObjectType.WriteInt32(writer.Node("TempSteps"), data.TempSteps);
            ObjectType.WriteInt32(writer.Node("StaminaSteps"), data.StaminaSteps);
            // Nested objects have no null guard here, so a null CurrencyValues is passed to the
            // formatter as it is.
            CoreModelFormatter.AllCurrencyValueTypeInfo.Write(writer.Node("CurrencyValues"), data.CurrencyValues);
            ObjectType.WriteInt32(writer.Node("TodayStamina"), data.TodayStamina);
            ObjectType.WriteInt32(writer.Node("TodayFreeRemakeWordSkill"), data.TodayFreeRemakeWordSkill);
            if (data.KeyNum != null)
            {
                IDataArrayWriter arrayWriter = writer.Nodes("KeyNum", data.KeyNum.Count);
                foreach (KeyValue item in data.KeyNum)
                {
                    CoreModelFormatter.KeyValueTypeInfo.Write(arrayWriter.Item(), item);
                }
                arrayWriter.Finish();
            }
            else
            {
                writer.Nodes("KeyNum", 0).Finish();
            }
            if (data.InventoryItems != null)
            {
                IDataArrayWriter arrayWriter = writer.Nodes("InventoryItems", data.InventoryItems.Count);
                foreach (PlayerInventoryItem item in data.InventoryItems)
                {
                    InventoryModelFormatter.PlayerInventoryItemTypeInfo.Write(arrayWriter.Item(), item);
                }
                arrayWriter.Finish();
            }
            else
            {
                writer.Nodes("InventoryItems", 0).Finish();
            }
            ObjectType.WriteInt32(writer.Node("MaxInventorySlot"), data.MaxInventorySlot);
            ObjectType.WriteInt32(writer.Node("InventoryExtensionMax"), data.InventoryExtensionMax);
            if (data.InventoryExtensionItemIds != null)
            {
                IDataArrayWriter arrayWriter = writer.Nodes("InventoryExtensionItemIds", data.InventoryExtensionItemIds.Count);
                foreach (string item in data.InventoryExtensionItemIds)
                {
                    ObjectType.WriteString(arrayWriter.Item(), item);
                }
                arrayWriter.Finish();
            }
            else
            {
                writer.Nodes("InventoryExtensionItemIds", 0).Finish();
            }
            ObjectType.WriteString(writer.Node("CurrentMap"), data.CurrentMap);
            ObjectType.WriteString(writer.Node("DeadBackPos"), data.DeadBackPos);
            // The enum is written through WriteEnum, the counterpart of the ReadEnum call used
            // when loading.
            ObjectType.WriteEnum(writer.Node("CurrentMapArea"), data.CurrentMapArea);
            if (data.MonsterLogbook != null)
            {
                IDataArrayWriter arrayWriter = writer.Nodes("MonsterLogbook", data.MonsterLogbook.Count);
                foreach (PlayerMonsterLogbookItem item in data.MonsterLogbook)
                {
                    MonsterModelFormatter.PlayerMonsterLogbookItemTypeInfo.Write(arrayWriter.Item(), item);
                }
                arrayWriter.Finish();
            }
            else
            {
                writer.Nodes("MonsterLogbook", 0).Finish();
            }
            // Stamina and Charater are written as single nested nodes under their own keys, not as
            // arrays.
            CoreModelFormatter.PlayerValueTypeInfo.Write(writer.Node("Stamina"), data.Stamina);
            ObjectType.WriteBoolean(writer.Node("IsCharacterActive"), data.IsCharacterActive);
            CoreModelFormatter.PlayerCharacterItemTypeInfo.Write(writer.Node("Charater"), data.Charater);
            if (data.SectTestTickets != null)
            {
                IDataArrayWriter arrayWriter = writer.Nodes("SectTestTickets", data.SectTestTickets.Count);
                foreach (string item in data.SectTestTickets)
                {
                    ObjectType.WriteString(arrayWriter.Item(), item);
                }
                arrayWriter.Finish();
            }
            else
            {
                writer.Nodes("SectTestTickets", 0).Finish();
            }
            if (data.RoutineBag != null)
            {
                IDataArrayWriter arrayWriter = writer.Nodes("RoutineBag", data.RoutineBag.Count);
                foreach (PlayerRoutineInfo item in data.RoutineBag)
                {
                    BattleModelFormatter.PlayerRoutineInfoTypeInfo.Write(arrayWriter.Item(), item);
                }
                arrayWriter.Finish();
            }
            else
            {
                writer.Nodes("RoutineBag", 0).Finish();
            }
            // The DateTime is written as held. A default value written here loads as zero ticks
            // and is then reset by FixData.
            ObjectType.WriteDateTime(writer.Node("LastFetchTime"), data.LastFetchTime);
            CoreModelFormatter.PlayerValueFloatTypeInfo.Write(writer.Node("AnimaWine"), data.AnimaWine);
            if (data.AnimaWineSlots != null)
            {
                IDataArrayWriter arrayWriter = writer.Nodes("AnimaWineSlots", data.AnimaWineSlots.Count);
                foreach (AnimaWineEffectInfo item in data.AnimaWineSlots)
                {
                    AnimaWineModelFormatter.AnimaWineEffectInfoTypeInfo.Write(arrayWriter.Item(), item);
                }
                arrayWriter.Finish();
            }
            else
            {
                writer.Nodes("AnimaWineSlots", 0).Finish();
            }
            if (data.Talents != null)
            {
                IDataArrayWriter arrayWriter = writer.Nodes("Talents", data.Talents.Count);
                foreach (string item in data.Talents)
                {
                    ObjectType.WriteString(arrayWriter.Item(), item);
                }
                arrayWriter.Finish();
            }
            else
            {
                writer.Nodes("Talents", 0).Finish();
            }
            if (data.UnlockTalents != null)
            {
                IDataArrayWriter arrayWriter = writer.Nodes("UnlockTalents", data.UnlockTalents.Count);
                foreach (string item in data.UnlockTalents)
                {
                    ObjectType.WriteString(arrayWriter.Item(), item);
                }
                arrayWriter.Finish();
            }
            else
            {
                writer.Nodes("UnlockTalents", 0).Finish();
            }
            if (data.Recipes != null)
            {
                IDataArrayWriter arrayWriter = writer.Nodes("Recipes", data.Recipes.Count);
                foreach (RecipData item in data.Recipes)
                {
                    CoreModelFormatter.RecipDataTypeInfo.Write(arrayWriter.Item(), item);
                }
                arrayWriter.Finish();
            }
            else
            {
                writer.Nodes("Recipes", 0).Finish();
            }
            if (data.RecipesNew != null)
            {
                IDataArrayWriter arrayWriter = writer.Nodes("RecipesNew", data.RecipesNew.Count);
                foreach (string item in data.RecipesNew)
                {
                    ObjectType.WriteString(arrayWriter.Item(), item);
                }
                arrayWriter.Finish();
            }
            else
            {
                writer.Nodes("RecipesNew", 0).Finish();
            }
            if (data.RecipesCollect != null)
            {
                IDataArrayWriter arrayWriter = writer.Nodes("RecipesCollect", data.RecipesCollect.Count);
                foreach (string item in data.RecipesCollect)
                {
                    ObjectType.WriteString(arrayWriter.Item(), item);
                }
                arrayWriter.Finish();
            }
            else
            {
                writer.Nodes("RecipesCollect", 0).Finish();
            }
            CoreModelFormatter.CollectActionValueTypeInfo.Write(writer.Node("CollectLv"), data.CollectLv);
            // This uses RefineValueModelFormatter, the same formatter that ReadPlayerData uses for
            // this key.
            RefineValueModelFormatter.AllRefineValueTypeInfo.Write(writer.Node("RefineValue"), data.RefineValue);
            if (data.Quests != null)
            {
                IDataArrayWriter arrayWriter = writer.Nodes("Quests", data.Quests.Count);
                foreach (PlayerQuest item in data.Quests)
                {
                    QuestModelFormatter.PlayerQuestTypeInfo.Write(arrayWriter.Item(), item);
                }
                arrayWriter.Finish();
            }
            else
            {
                writer.Nodes("Quests", 0).Finish();
            }
            if (data.CommunityBoardQuest != null)
            {
                IDataArrayWriter arrayWriter = writer.Nodes("CommunityBoardQuest", data.CommunityBoardQuest.Count);
                foreach (PlayerBountyQuest item in data.CommunityBoardQuest)
                {
                    QuestModelFormatter.PlayerBountyQuestTypeInfo.Write(arrayWriter.Item(), item);
                }
                arrayWriter.Finish();
            }
            else
            {
                writer.Nodes("CommunityBoardQuest", 0).Finish();
            }
            if (data.SectHasQuests != null)
            {
                IDataArrayWriter arrayWriter = writer.Nodes("SectHasQuests", data.SectHasQuests.Count);
                foreach (string item in data.SectHasQuests)
                {
                    ObjectType.WriteString(arrayWriter.Item(), item);
                }
                arrayWriter.Finish();
            }
            else
            {
                writer.Nodes("SectHasQuests", 0).Finish();
            }
            ObjectType.WriteInt32(writer.Node("SectQuestExp"), data.SectQuestExp);
            ObjectType.WriteInt32(writer.Node("CommunityBoradWeekFinishCount"), data.CommunityBoradWeekFinishCount);
            if (data.CommunityBoradWeekFinishReward != null)
            {
                IDataArrayWriter arrayWriter = writer.Nodes("CommunityBoradWeekFinishReward", data.CommunityBoradWeekFinishReward.Count);
                foreach (string item in data.CommunityBoradWeekFinishReward)
                {
                    ObjectType.WriteString(arrayWriter.Item(), item);
                }
                arrayWriter.Finish();
            }
            else
            {
                writer.Nodes("CommunityBoradWeekFinishReward", 0).Finish();
            }
            ObjectType.WriteInt32(writer.Node("CommunityBoradQuestNum"), data.CommunityBoradQuestNum);
            ObjectType.WriteInt32(writer.Node("CommunityBoradQuestRefreshCount"), data.CommunityBoradQuestRefreshCount);
            if (data.GameSystems != null)
            {
                IDataArrayWriter arrayWriter = writer.Nodes("GameSystems", data.GameSystems.Count);
                foreach (GameSystemType item in data.GameSystems)
                {
                    ObjectType.WriteEnum(arrayWriter.Item(), item);
                }
                arrayWriter.Finish();
            }
            else
            {
                writer.Nodes("GameSystems", 0).Finish();
            }
            if (data.Skills != null)
            {
                IDataArrayWriter arrayWriter = writer.Nodes("Skills", data.Skills.Count);
                foreach (string item in data.Skills)
                {
                    ObjectType.WriteString(arrayWriter.Item(), item);
                }
                arrayWriter.Finish();
            }
            else
            {
                writer.Nodes("Skills", 0).Finish();
            }
            // ToolItems and LightPlus go through the equip and view formatters, in step with
            // ReadPlayerData.
            EquipModelFormatter.ToolItemsTypeInfo.Write(writer.Node("ToolItems"), data.ToolItems);
            ViewModelFormatter.LightPlusInfoTypeInfo.Write(writer.Node("LightPlus"), data.LightPlus);
            ObjectType.WriteString(writer.Node("LightPlusEndLog"), data.LightPlusEndLog);
            ObjectType.WriteInt32(writer.Node("BattleSpeed"), data.BattleSpeed);
            if (data.PlayerCharacters != null)
            {
                IDataArrayWriter arrayWriter = writer.Nodes("PlayerCharacters", data.PlayerCharacters.Count);
                foreach (string item in data.PlayerCharacters)
                {
                    ObjectType.WriteString(arrayWriter.Item(), item);
                }
                arrayWriter.Finish();
            }
            else
            {
                writer.Nodes("PlayerCharacters", 0).Finish();
            }
            if (data.AssistPlayerCharacters != null)
            {
                IDataArrayWriter arrayWriter = writer.Nodes("AssistPlayerCharacters", data.AssistPlayerCharacters.Count);
                foreach (string item in data.AssistPlayerCharacters)
                {
                    ObjectType.WriteString(arrayWriter.Item(), item);
                }
                arrayWriter.Finish();
            }
            else
            {
                writer.Nodes("AssistPlayerCharacters", 0).Finish();
            }
            if (data.OnBattleRoles != null)
            {
                IDataArrayWriter arrayWriter = writer.Nodes("OnBattleRoles", data.OnBattleRoles.Count);
                foreach (string item in data.OnBattleRoles)
                {
                    ObjectType.WriteString(arrayWriter.Item(), item);
                }
                arrayWriter.Finish();
            }
            else
            {
                writer.Nodes("OnBattleRoles", 0).Finish();
            }
            ObjectType.WriteString(writer.Node("LastMainNode"), data.LastMainNode);
            ObjectType.WriteString(writer.Node("CurrMainNode"), data.CurrMainNode);
            if (data.AdventureEvents != null)
            {
                IDataArrayWriter arrayWriter = writer.Nodes("AdventureEvents", data.AdventureEvents.Count);
                foreach (PlayerAdventureEventItem item in data.AdventureEvents)
                {
                    QuestModelFormatter.PlayerAdventureEventItemTypeInfo.Write(arrayWriter.Item(), item);
                }
                arrayWriter.Finish();
            }
            else
            {
                writer.Nodes("AdventureEvents", 0).Finish();
            }
            ObjectType.WriteInt32(writer.Node("AdventureEventStaminaLog"), data.AdventureEventStaminaLog);
            if (data.CurrAdventureEvent != null)
            {
                IDataArrayWriter arrayWriter = writer.Nodes("CurrAdventureEvent", data.CurrAdventureEvent.Count);
                foreach (string item in data.CurrAdventureEvent)
                {
                    ObjectType.WriteString(arrayWriter.Item(), item);
                }
                arrayWriter.Finish();
            }
            else
            {
                writer.Nodes("CurrAdventureEvent", 0).Finish();
            }
            if (data.TrialZone != null)
            {
                IDataArrayWriter arrayWriter = writer.Nodes("TrialZone", data.TrialZone.Count);
                foreach (string item in data.TrialZone)
                {
                    ObjectType.WriteString(arrayWriter.Item(), item);
                }
                arrayWriter.Finish();
            }
            else
            {
                writer.Nodes("TrialZone", 0).Finish();
            }
            if (data.SectStatusReward != null)
            {
                IDataArrayWriter arrayWriter = writer.Nodes("SectStatusReward", data.SectStatusReward.Count);
                foreach (PlayerInventoryItem item in data.SectStatusReward)
                {
                    InventoryModelFormatter.PlayerInventoryItemTypeInfo.Write(arrayWriter.Item(), item);
                }
                arrayWriter.Finish();
            }
            else
            {
                writer.Nodes("SectStatusReward", 0).Finish();
            }
            if (data.Citys != null)
            {
                IDataArrayWriter arrayWriter = writer.Nodes("Citys", data.Citys.Count);
                foreach (PlayerCityItem item in data.Citys)
                {
                    CityModelFormatter.PlayerCityItemTypeInfo.Write(arrayWriter.Item(), item);
                }
                arrayWriter.Finish();
            }
            else
            {
                writer.Nodes("Citys", 0).Finish();
            }
            ObjectType.WriteInt32(writer.Node("TimberPileCount"), data.TimberPileCount);
            CoreModelFormatter.PlayerHandBookTypeInfo.Write(writer.Node("HandBook"), data.HandBook);
            CoreModelFormatter.PlayerTrafficTypeInfo.Write(writer.Node("Traffics"), data.Traffics);
            ObjectType.WriteInt32(writer.Node("WarehouseActivated"), data.WarehouseActivated);
            ObjectType.WriteInt32(writer.Node("WarehouseGrid"), data.WarehouseGrid);
            if (data.WarehouseItems != null)
            {
                IDataArrayWriter arrayWriter = writer.Nodes("WarehouseItems", data.WarehouseItems.Count);
                foreach (PlayerInventoryItem item in data.WarehouseItems)
                {
                    InventoryModelFormatter.PlayerInventoryItemTypeInfo.Write(arrayWriter.Item(), item);
                }
                arrayWriter.Finish();
            }
            else
            {
                writer.Nodes("WarehouseItems", 0).Finish();
            }
            // WarehouseMoney is a single item node, written with the same formatter as the item
            // lists.
            InventoryModelFormatter.PlayerInventoryItemTypeInfo.Write(writer.Node("WarehouseMoney"), data.WarehouseMoney);
            BattleModelFormatter.FightSettingTypeInfo.Write(writer.Node("FightSetting"), data.FightSetting);
            // The manager keys keep their m_ prefix so that they match the literals in
            // ReadPlayerData.
            CoreModelFormatter.FunctionOpenManagerTypeInfo.Write(writer.Node("m_functionOpenMgr"), data.m_functionOpenMgr);
            CoreModelFormatter.RedPointManagerTypeInfo.Write(writer.Node("m_redPointMgr"), data.m_redPointMgr);
            CoreModelFormatter.PlayerOnHookDispatchTypeInfo.Write(writer.Node("OnHookDispatch"), data.OnHookDispatch);
            if (data.StudyAchievementItems != null)
            {
                IDataArrayWriter arrayWriter = writer.Nodes("StudyAchievementItems", data.StudyAchievementItems.Count);
                foreach (PlayerStudyAchievementItem item in data.StudyAchievementItems)
                {
                    CoreModelFormatter.PlayerStudyAchievementItemTypeInfo.Write(arrayWriter.Item(), item);
                }
                arrayWriter.Finish();
            }
            else
            {
                writer.Nodes("StudyAchievementItems", 0).Finish();
            }
            // This is the last key written here, and MeditationDaliyLog is also the last field
            // handled in the read, clone, equality and exchange routines.
            if (data.MeditationDaliyLog != null)
            {
                IDataArrayWriter arrayWriter = writer.Nodes("MeditationDaliyLog", data.MeditationDaliyLog.Count);
                foreach (string item in data.MeditationDaliyLog)
                {
                    ObjectType.WriteString(arrayWriter.Item(), item);
                }
                arrayWriter.Finish();
            }
            else
            {
                writer.Nodes("MeditationDaliyLog", 0).Finish();
            }
        }

        /// <summary>
        /// Copies source into target, or into a new PlayerData when target is null, and returns the
        /// copy. Scalars and strings are assigned, string and enum lists are refilled item by item,
        /// and nested objects and object lists go through their formatter's Clone with a null
        /// target instead of being assigned directly. The lists on both source and target must be
        /// non-null, since both are used without checks.
        /// </summary>
        public static object ClonePlayerData(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                // A null source gives a fresh default PlayerData only when autoNew is true, and
                // null otherwise. The target is ignored in this case, so a passed target keeps its
                // old contents.
                return autoNew ? new PlayerData() : null;
            }

            PlayerData original = (PlayerData)source;
            // A reused target keeps its list instances: they are cleared and refilled, not
            // replaced, so references to the target's lists stay valid. Source and target must be
            // different objects, because clearing a shared list before its loop would leave it
            // empty.
            PlayerData copy = target != null ? (PlayerData)target : new PlayerData();
            copy.Id = original.Id;
            copy.UidSort = original.UidSort;
            copy.IsGM = original.IsGM;
            copy.PlayerName = original.PlayerName;
            copy.Auth.Clear();
            foreach (DevAuthority item in original.Auth)
            {
                copy.Auth.Add(item);
            }
            copy.CurrentAP = original.CurrentAP;
            copy.LastRefreshCheckAP = original.LastRefreshCheckAP;
            copy.RefreshCheckNum = original.RefreshCheckNum;
            copy.TempSteps = original.TempSteps;
            copy.StaminaSteps = original.StaminaSteps;
            // The target's existing CurrencyValues is not reused: the formatter receives null as
            // the target, and autoNew is passed on unchanged.
            copy.CurrencyValues = (AllCurrencyValue)CoreModelFormatter.AllCurrencyValueTypeInfo.Clone(original.CurrencyValues, null, autoNew);
            copy.TodayStamina = original.TodayStamina;
            copy.TodayFreeRemakeWordSkill = original.TodayFreeRemakeWordSkill;
            copy.KeyNum.Clear();
            foreach (KeyValue item in original.KeyNum)
            {
                // Each KeyValue is cloned on its own. The string lists in this method copy
                // references instead, which is enough because strings are immutable.
                copy.KeyNum.Add((KeyValue)CoreModelFormatter.KeyValueTypeInfo.Clone(item, null, autoNew));
            }
            copy.InventoryItems.Clear();
            foreach (PlayerInventoryItem item in original.InventoryItems)
            {
                // Items are cloned with their Rid and NumRid, and UidSort is copied too, so ids
                // generated later on either object follow the same sequence.
                copy.InventoryItems.Add((PlayerInventoryItem)InventoryModelFormatter.PlayerInventoryItemTypeInfo.Clone(item, null, autoNew));
            }
            copy.MaxInventorySlot = original.MaxInventorySlot;
            copy.InventoryExtensionMax = original.InventoryExtensionMax;
            copy.InventoryExtensionItemIds.Clear();
            foreach (string item in original.InventoryExtensionItemIds)
            {
                copy.InventoryExtensionItemIds.Add(item);
            }
            copy.CurrentMap = original.CurrentMap;
            copy.DeadBackPos = original.DeadBackPos;
            copy.CurrentMapArea = original.CurrentMapArea;
            copy.MonsterLogbook.Clear();
            foreach (PlayerMonsterLogbookItem item in original.MonsterLogbook)
            {
                copy.MonsterLogbook.Add((PlayerMonsterLogbookItem)MonsterModelFormatter.PlayerMonsterLogbookItemTypeInfo.Clone(item, null, autoNew));
            }
            // Nested single objects such as Stamina and Charater are cloned with a null target, so
            // the copy's references come from the formatter and not from the source.
            copy.Stamina = (PlayerValue)CoreModelFormatter.PlayerValueTypeInfo.Clone(original.Stamina, null, autoNew);
            copy.IsCharacterActive = original.IsCharacterActive;
            copy.Charater = (PlayerCharacterItem)CoreModelFormatter.PlayerCharacterItemTypeInfo.Clone(original.Charater, null, autoNew);
            copy.SectTestTickets.Clear();
            foreach (string item in original.SectTestTickets)
            {
                copy.SectTestTickets.Add(item);
            }
            copy.RoutineBag.Clear();
            foreach (PlayerRoutineInfo item in original.RoutineBag)
            {
                copy.RoutineBag.Add((PlayerRoutineInfo)BattleModelFormatter.PlayerRoutineInfoTypeInfo.Clone(item, null, autoNew));
            }
            // DateTime is a value type, so plain assignment already copies it.
            copy.LastFetchTime = original.LastFetchTime;
            copy.AnimaWine = (PlayerValueFloat)CoreModelFormatter.PlayerValueFloatTypeInfo.Clone(original.AnimaWine, null, autoNew);
            copy.AnimaWineSlots.Clear();
            foreach (AnimaWineEffectInfo item in original.AnimaWineSlots)
            {
                copy.AnimaWineSlots.Add((AnimaWineEffectInfo)AnimaWineModelFormatter.AnimaWineEffectInfoTypeInfo.Clone(item, null, autoNew));
            }
            copy.Talents.Clear();
            foreach (string item in original.Talents)
            {
                copy.Talents.Add(item);
            }
            copy.UnlockTalents.Clear();
            foreach (string item in original.UnlockTalents)
            {
                copy.UnlockTalents.Add(item);
            }
            copy.Recipes.Clear();
            foreach (RecipData item in original.Recipes)
            {
                copy.Recipes.Add((RecipData)CoreModelFormatter.RecipDataTypeInfo.Clone(item, null, autoNew));
            }
            copy.RecipesNew.Clear();
            foreach (string item in original.RecipesNew)
            {
                copy.RecipesNew.Add(item);
            }
            copy.RecipesCollect.Clear();
            foreach (string item in original.RecipesCollect)
            {
                copy.RecipesCollect.Add(item);
            }
            copy.CollectLv = (CollectActionValue)CoreModelFormatter.CollectActionValueTypeInfo.Clone(original.CollectLv, null, autoNew);
            // RefineValue is cloned through its own formatter, as in Read and Write.
            copy.RefineValue = (AllRefineValue)RefineValueModelFormatter.AllRefineValueTypeInfo.Clone(original.RefineValue, null, autoNew);
            copy.Quests.Clear();
            foreach (PlayerQuest item in original.Quests)
            {
                copy.Quests.Add((PlayerQuest)QuestModelFormatter.PlayerQuestTypeInfo.Clone(item, null, autoNew));
            }
            copy.CommunityBoardQuest.Clear();
            foreach (PlayerBountyQuest item in original.CommunityBoardQuest)
            {
                copy.CommunityBoardQuest.Add((PlayerBountyQuest)QuestModelFormatter.PlayerBountyQuestTypeInfo.Clone(item, null, autoNew));
            }
            copy.SectHasQuests.Clear();
            foreach (string item in original.SectHasQuests)
            {
                copy.SectHasQuests.Add(item);
            }
            copy.SectQuestExp = original.SectQuestExp;
            copy.CommunityBoradWeekFinishCount = original.CommunityBoradWeekFinishCount;
            copy.CommunityBoradWeekFinishReward.Clear();
            foreach (string item in original.CommunityBoradWeekFinishReward)
            {
                copy.CommunityBoradWeekFinishReward.Add(item);
            }
            copy.CommunityBoradQuestNum = original.CommunityBoradQuestNum;
            copy.CommunityBoradQuestRefreshCount = original.CommunityBoradQuestRefreshCount;
            copy.GameSystems.Clear();
            foreach (GameSystemType item in original.GameSystems)
            {
                copy.GameSystems.Add(item);
            }
            copy.Skills.Clear();
            foreach (string item in original.Skills)
            {
                copy.Skills.Add(item);
            }
            // ToolItems and LightPlus are cloned through the equip and view formatters with a null
            // target, like the other nested objects.
            copy.ToolItems = (ToolItems)EquipModelFormatter.ToolItemsTypeInfo.Clone(original.ToolItems, null, autoNew);
            copy.LightPlus = (LightPlusInfo)ViewModelFormatter.LightPlusInfoTypeInfo.Clone(original.LightPlus, null, autoNew);
            copy.LightPlusEndLog = original.LightPlusEndLog;
            copy.BattleSpeed = original.BattleSpeed;
            copy.PlayerCharacters.Clear();
            foreach (string item in original.PlayerCharacters)
            {
                copy.PlayerCharacters.Add(item);
            }
            copy.AssistPlayerCharacters.Clear();
            foreach (string item in original.AssistPlayerCharacters)
            {
                copy.AssistPlayerCharacters.Add(item);
            }
            copy.OnBattleRoles.Clear();
            foreach (string item in original.OnBattleRoles)
            {
                copy.OnBattleRoles.Add(item);
            }
            copy.LastMainNode = original.LastMainNode;
            copy.CurrMainNode = original.CurrMainNode;
            copy.AdventureEvents.Clear();
            foreach (PlayerAdventureEventItem item in original.AdventureEvents)
            {
                copy.AdventureEvents.Add((PlayerAdventureEventItem)QuestModelFormatter.PlayerAdventureEventItemTypeInfo.Clone(item, null, autoNew));
            }
            copy.AdventureEventStaminaLog = original.AdventureEventStaminaLog;
            copy.CurrAdventureEvent.Clear();
            foreach (string item in original.CurrAdventureEvent)
            {
                copy.CurrAdventureEvent.Add(item);
            }
            copy.TrialZone.Clear();
            foreach (string item in original.TrialZone)
            {
                copy.TrialZone.Add(item);
            }
            copy.SectStatusReward.Clear();
            foreach (PlayerInventoryItem item in original.SectStatusReward)
            {
                copy.SectStatusReward.Add((PlayerInventoryItem)InventoryModelFormatter.PlayerInventoryItemTypeInfo.Clone(item, null, autoNew));
            }
            copy.Citys.Clear();
            foreach (PlayerCityItem item in original.Citys)
            {
                copy.Citys.Add((PlayerCityItem)CityModelFormatter.PlayerCityItemTypeInfo.Clone(item, null, autoNew));
            }
            copy.TimberPileCount = original.TimberPileCount;
            copy.HandBook = (PlayerHandBook)CoreModelFormatter.PlayerHandBookTypeInfo.Clone(original.HandBook, null, autoNew);
            copy.Traffics = (PlayerTraffic)CoreModelFormatter.PlayerTrafficTypeInfo.Clone(original.Traffics, null, autoNew);
            copy.WarehouseActivated = original.WarehouseActivated;
            copy.WarehouseGrid = original.WarehouseGrid;
            copy.WarehouseItems.Clear();
            foreach (PlayerInventoryItem item in original.WarehouseItems)
            {
                copy.WarehouseItems.Add((PlayerInventoryItem)InventoryModelFormatter.PlayerInventoryItemTypeInfo.Clone(item, null, autoNew));
            }
            // WarehouseMoney is cloned as a single item, separately from the WarehouseItems list
            // above.
            copy.WarehouseMoney = (PlayerInventoryItem)InventoryModelFormatter.PlayerInventoryItemTypeInfo.Clone(original.WarehouseMoney, null, autoNew);
            copy.FightSetting = (FightSetting)BattleModelFormatter.FightSettingTypeInfo.Clone(original.FightSetting, null, autoNew);
            copy.m_functionOpenMgr = (FunctionOpenManager)CoreModelFormatter.FunctionOpenManagerTypeInfo.Clone(original.m_functionOpenMgr, null, autoNew);
            copy.m_redPointMgr = (RedPointManager)CoreModelFormatter.RedPointManagerTypeInfo.Clone(original.m_redPointMgr, null, autoNew);
            copy.OnHookDispatch = (PlayerOnHookDispatch)CoreModelFormatter.PlayerOnHookDispatchTypeInfo.Clone(original.OnHookDispatch, null, autoNew);
            copy.StudyAchievementItems.Clear();
            foreach (PlayerStudyAchievementItem item in original.StudyAchievementItems)
            {
                copy.StudyAchievementItems.Add((PlayerStudyAchievementItem)CoreModelFormatter.PlayerStudyAchievementItemTypeInfo.Clone(item, null, autoNew));
            }
            copy.MeditationDaliyLog.Clear();
            foreach (string item in original.MeditationDaliyLog)
            {
                copy.MeditationDaliyLog.Add(item);
            }
            // When a target was passed, this is that same instance, so the caller's reference and
            // the return value are one object.
            return copy;
        }

        /// <summary>
        /// Compares two records field by field and returns false at the first difference; two nulls
        /// are equal, and one null is not. Lists are compared by count and then element by element
        /// at the same index, so order matters. Nested objects and object entries go through their
        /// formatter's ObjectEquals. Arguments of another type throw on the casts, and a null list
        /// on a non-null record throws on Count.
        /// </summary>
        public static bool ObjectEqualsPlayerData(object obj1, object obj2)
        {
            PlayerData left = (PlayerData)obj1;
            PlayerData right = (PlayerData)obj2;
            if (left == null && right == null) return true;
            if (left == null || right == null) return false;

            if (left.Id != right.Id) return false;
            if (left.UidSort != right.UidSort) return false;
            if (left.IsGM != right.IsGM) return false;
            // String != compares contents, not references, so equal names held in separate string
            // objects still match. A null name equals only another null name.
            if (left.PlayerName != right.PlayerName) return false;
            // The count is checked first, then each index: Auth [A, B] and [B, A] have equal
            // counts but differ at index 0, so the result is false.
            if (left.Auth.Count != right.Auth.Count) return false;
            for (int i = 0; i < left.Auth.Count; i++)
            {
                if (left.Auth[i] != right.Auth[i]) return false;
            }
            if (left.CurrentAP != right.CurrentAP) return false;
            if (left.LastRefreshCheckAP != right.LastRefreshCheckAP) return false;
            if (left.RefreshCheckNum != right.RefreshCheckNum) return false;
            if (left.TempSteps != right.TempSteps) return false;
            if (left.StaminaSteps != right.StaminaSteps) return false;
            // Nested objects are compared by their formatter, not by reference, so separate but
            // matching instances can count as equal.
            if (!CoreModelFormatter.AllCurrencyValueTypeInfo.ObjectEquals(left.CurrencyValues, right.CurrencyValues)) return false;
            if (left.TodayStamina != right.TodayStamina) return false;
            if (left.TodayFreeRemakeWordSkill != right.TodayFreeRemakeWordSkill) return false;
            if (left.KeyNum.Count != right.KeyNum.Count) return false;
            for (int i = 0; i < left.KeyNum.Count; i++)
            {
                if (!CoreModelFormatter.KeyValueTypeInfo.ObjectEquals(left.KeyNum[i], right.KeyNum[i])) return false;
            }
            if (left.InventoryItems.Count != right.InventoryItems.Count) return false;
            for (int i = 0; i < left.InventoryItems.Count; i++)
            {
                // Items are compared in list order, so the same items in a different bag order
                // make the records unequal.
                if (!InventoryModelFormatter.PlayerInventoryItemTypeInfo.ObjectEquals(left.InventoryItems[i], right.InventoryItems[i])) return false;
            }
            if (left.MaxInventorySlot != right.MaxInventorySlot) return false;
            if (left.InventoryExtensionMax != right.InventoryExtensionMax) return false;
            if (left.InventoryExtensionItemIds.Count != right.InventoryExtensionItemIds.Count) return false;
            for (int i = 0; i < left.InventoryExtensionItemIds.Count; i++)
            {
                if (left.InventoryExtensionItemIds[i] != right.InventoryExtensionItemIds[i]) return false;
            }
            if (left.CurrentMap != right.CurrentMap) return false;
            if (left.DeadBackPos != right.DeadBackPos) return false;
            if (left.CurrentMapArea != right.CurrentMapArea) return false;
            if (left.MonsterLogbook.Count != right.MonsterLogbook.Count) return false;
            for (int i = 0; i < left.MonsterLogbook.Count; i++)
            {
                if (!MonsterModelFormatter.PlayerMonsterLogbookItemTypeInfo.ObjectEquals(left.MonsterLogbook[i], right.MonsterLogbook[i])) return false;
            }
            if (!CoreModelFormatter.PlayerValueTypeInfo.ObjectEquals(left.Stamina, right.Stamina)) return false;
            if (left.IsCharacterActive != right.IsCharacterActive) return false;
            if (!CoreModelFormatter.PlayerCharacterItemTypeInfo.ObjectEquals(left.Charater, right.Charater)) return false;
            if (left.SectTestTickets.Count != right.SectTestTickets.Count) return false;
            for (int i = 0; i < left.SectTestTickets.Count; i++)
            {
                if (left.SectTestTickets[i] != right.SectTestTickets[i]) return false;
            }
            if (left.RoutineBag.Count != right.RoutineBag.Count) return false;
            for (int i = 0; i < left.RoutineBag.Count; i++)
            {
                if (!BattleModelFormatter.PlayerRoutineInfoTypeInfo.ObjectEquals(left.RoutineBag[i], right.RoutineBag[i])) return false;
            }
            // DateTime inequality looks only at ticks; the DateTimeKind is not compared.
            if (left.LastFetchTime != right.LastFetchTime) return false;
            if (!CoreModelFormatter.PlayerValueFloatTypeInfo.ObjectEquals(left.AnimaWine, right.AnimaWine)) return false;
            if (left.AnimaWineSlots.Count != right.AnimaWineSlots.Count) return false;
            for (int i = 0; i < left.AnimaWineSlots.Count; i++)
            {
                if (!AnimaWineModelFormatter.AnimaWineEffectInfoTypeInfo.ObjectEquals(left.AnimaWineSlots[i], right.AnimaWineSlots[i])) return false;
            }
            if (left.Talents.Count != right.Talents.Count) return false;
            for (int i = 0; i < left.Talents.Count; i++)
            {
                if (left.Talents[i] != right.Talents[i]) return false;
            }
            if (left.UnlockTalents.Count != right.UnlockTalents.Count) return false;
            for (int i = 0; i < left.UnlockTalents.Count; i++)
            {
                if (left.UnlockTalents[i] != right.UnlockTalents[i]) return false;
            }
            if (left.Recipes.Count != right.Recipes.Count) return false;
            for (int i = 0; i < left.Recipes.Count; i++)
            {
                if (!CoreModelFormatter.RecipDataTypeInfo.ObjectEquals(left.Recipes[i], right.Recipes[i])) return false;
            }
            if (left.RecipesNew.Count != right.RecipesNew.Count) return false;
            for (int i = 0; i < left.RecipesNew.Count; i++)
            {
                if (left.RecipesNew[i] != right.RecipesNew[i]) return false;
            }
            if (left.RecipesCollect.Count != right.RecipesCollect.Count) return false;
            for (int i = 0; i < left.RecipesCollect.Count; i++)
            {
                if (left.RecipesCollect[i] != right.RecipesCollect[i]) return false;
            }
            if (!CoreModelFormatter.CollectActionValueTypeInfo.ObjectEquals(left.CollectLv, right.CollectLv)) return false;
            if (!RefineValueModelFormatter.AllRefineValueTypeInfo.ObjectEquals(left.RefineValue, right.RefineValue)) return false;
            if (left.Quests.Count != right.Quests.Count) return false;
            for (int i = 0; i < left.Quests.Count; i++)
            {
                if (!QuestModelFormatter.PlayerQuestTypeInfo.ObjectEquals(left.Quests[i], right.Quests[i])) return false;
            }
            if (left.CommunityBoardQuest.Count != right.CommunityBoardQuest.Count) return false;
            for (int i = 0; i < left.CommunityBoardQuest.Count; i++)
            {
                if (!QuestModelFormatter.PlayerBountyQuestTypeInfo.ObjectEquals(left.CommunityBoardQuest[i], right.CommunityBoardQuest[i])) return false;
            }
            if (left.SectHasQuests.Count != right.SectHasQuests.Count) return false;
            for (int i = 0; i < left.SectHasQuests.Count; i++)
            {
                if (left.SectHasQuests[i] != right.SectHasQuests[i]) return false;
            }
            if (left.SectQuestExp != right.SectQuestExp) return false;
            if (left.CommunityBoradWeekFinishCount != right.CommunityBoradWeekFinishCount) return false;
            if (left.CommunityBoradWeekFinishReward.Count != right.CommunityBoradWeekFinishReward.Count) return false;
            for (int i = 0; i < left.CommunityBoradWeekFinishReward.Count; i++)
            {
                if (left.CommunityBoradWeekFinishReward[i] != right.CommunityBoradWeekFinishReward[i]) return false;
            }
            if (left.CommunityBoradQuestNum != right.CommunityBoradQuestNum) return false;
            if (left.CommunityBoradQuestRefreshCount != right.CommunityBoradQuestRefreshCount) return false;
            if (left.GameSystems.Count != right.GameSystems.Count) return false;
            for (int i = 0; i < left.GameSystems.Count; i++)
            {
                if (left.GameSystems[i] != right.GameSystems[i]) return false;
            }
            if (left.Skills.Count != right.Skills.Count) return false;
            for (int i = 0; i < left.Skills.Count; i++)
            {
                if (left.Skills[i] != right.Skills[i]) return false;
            }
            // ToolItems and LightPlus are compared through the same equip and view formatters used
            // to read and write them.
            if (!EquipModelFormatter.ToolItemsTypeInfo.ObjectEquals(left.ToolItems, right.ToolItems)) return false;
            if (!ViewModelFormatter.LightPlusInfoTypeInfo.ObjectEquals(left.LightPlus, right.LightPlus)) return false;
            if (left.LightPlusEndLog != right.LightPlusEndLog) return false;
            if (left.BattleSpeed != right.BattleSpeed) return false;
            if (left.PlayerCharacters.Count != right.PlayerCharacters.Count) return false;
            for (int i = 0; i < left.PlayerCharacters.Count; i++)
            {
                if (left.PlayerCharacters[i] != right.PlayerCharacters[i]) return false;
            }
            if (left.AssistPlayerCharacters.Count != right.AssistPlayerCharacters.Count) return false;
            for (int i = 0; i < left.AssistPlayerCharacters.Count; i++)
            {
                if (left.AssistPlayerCharacters[i] != right.AssistPlayerCharacters[i]) return false;
            }
            if (left.OnBattleRoles.Count != right.OnBattleRoles.Count) return false;
            for (int i = 0; i < left.OnBattleRoles.Count; i++)
            {
                if (left.OnBattleRoles[i] != right.OnBattleRoles[i]) return false;
            }
            if (left.LastMainNode != right.LastMainNode) return false;
            if (left.CurrMainNode != right.CurrMainNode) return false;
            if (left.AdventureEvents.Count != right.AdventureEvents.Count) return false;
            for (int i = 0; i < left.AdventureEvents.Count; i++)
            {
                if (!QuestModelFormatter.PlayerAdventureEventItemTypeInfo.ObjectEquals(left.AdventureEvents[i], right.AdventureEvents[i])) return false;
            }
            if (left.AdventureEventStaminaLog != right.AdventureEventStaminaLog) return false;
            if (left.CurrAdventureEvent.Count != right.CurrAdventureEvent.Count) return false;
            for (int i = 0; i < left.CurrAdventureEvent.Count; i++)
            {
                if (left.CurrAdventureEvent[i] != right.CurrAdventureEvent[i]) return false;
            }
            if (left.TrialZone.Count != right.TrialZone.Count) return false;
            for (int i = 0; i < left.TrialZone.Count; i++)
            {
                if (left.TrialZone[i] != right.TrialZone[i]) return false;
            }
            if (left.SectStatusReward.Count != right.SectStatusReward.Count) return false;
            for (int i = 0; i < left.SectStatusReward.Count; i++)
            {
                if (!InventoryModelFormatter.PlayerInventoryItemTypeInfo.ObjectEquals(left.SectStatusReward[i], right.SectStatusReward[i])) return false;
            }
            if (left.Citys.Count != right.Citys.Count) return false;
            for (int i = 0; i < left.Citys.Count; i++)
            {
                if (!CityModelFormatter.PlayerCityItemTypeInfo.ObjectEquals(left.Citys[i], right.Citys[i])) return false;
            }
            if (left.TimberPileCount != right.TimberPileCount) return false;
            if (!CoreModelFormatter.PlayerHandBookTypeInfo.ObjectEquals(left.HandBook, right.HandBook)) return false;
            if (!CoreModelFormatter.PlayerTrafficTypeInfo.ObjectEquals(left.Traffics, right.Traffics)) return false;
            if (left.WarehouseActivated != right.WarehouseActivated) return false;
            if (left.WarehouseGrid != right.WarehouseGrid) return false;
            if (left.WarehouseItems.Count != right.WarehouseItems.Count) return false;
            for (int i = 0; i < left.WarehouseItems.Count; i++)
            {
                if (!InventoryModelFormatter.PlayerInventoryItemTypeInfo.ObjectEquals(left.WarehouseItems[i], right.WarehouseItems[i])) return false;
            }
            // WarehouseMoney is compared as one item with the item formatter, after the warehouse
            // list.
            if (!InventoryModelFormatter.PlayerInventoryItemTypeInfo.ObjectEquals(left.WarehouseMoney, right.WarehouseMoney)) return false;
            if (!BattleModelFormatter.FightSettingTypeInfo.ObjectEquals(left.FightSetting, right.FightSetting)) return false;
            if (!CoreModelFormatter.FunctionOpenManagerTypeInfo.ObjectEquals(left.m_functionOpenMgr, right.m_functionOpenMgr)) return false;
            if (!CoreModelFormatter.RedPointManagerTypeInfo.ObjectEquals(left.m_redPointMgr, right.m_redPointMgr)) return false;
            if (!CoreModelFormatter.PlayerOnHookDispatchTypeInfo.ObjectEquals(left.OnHookDispatch, right.OnHookDispatch)) return false;
            if (left.StudyAchievementItems.Count != right.StudyAchievementItems.Count) return false;
            for (int i = 0; i < left.StudyAchievementItems.Count; i++)
            {
                if (!CoreModelFormatter.PlayerStudyAchievementItemTypeInfo.ObjectEquals(left.StudyAchievementItems[i], right.StudyAchievementItems[i])) return false;
            }
            if (left.MeditationDaliyLog.Count != right.MeditationDaliyLog.Count) return false;
            for (int i = 0; i < left.MeditationDaliyLog.Count; i++)
            {
                if (left.MeditationDaliyLog[i] != right.MeditationDaliyLog[i]) return false;
            }
            // This is reached only when no compared field differed.
            return true;
        }

        /// <summary>
        /// Hands each field to the IExchange by key together with its current value and stores
        /// whatever comes back, so the exchange can read, replace or keep each value. The result is
        /// cast back to the field type: value fields use unboxing casts, which throw if the box
        /// holds another type. List fields are replaced by the returned reference, which may be a
        /// different list object than before.
        /// </summary>
        public static void ExchangePlayerData(object obj, IExchange ex)
        {
            PlayerData data = (PlayerData)obj;
            // Null data is skipped without touching the exchange; an object of another type throws
            // on the cast above.
            if (data == null)
            {
                return;
            }

            // Unboxing to long needs a boxed long; a boxed int of the same value would throw
            // InvalidCastException.
            data.Id = (long)ex.Exchange("Id", data.Id);
            data.UidSort = (long)ex.Exchange("UidSort", data.UidSort);
            data.IsGM = (bool)ex.Exchange("IsGM", data.IsGM);
            data.PlayerName = (string)ex.Exchange("PlayerName", data.PlayerName);
            // If the exchange returns null for a list, the field becomes null. WritePlayerData and
            // FixData handle that, but ClonePlayerData and ObjectEqualsPlayerData need FixData to
            // run first.
            data.Auth = (List<DevAuthority>)ex.Exchange("Auth", data.Auth);
            data.CurrentAP = (int)ex.Exchange("CurrentAP", data.CurrentAP);
            data.LastRefreshCheckAP = (int)ex.Exchange("LastRefreshCheckAP", data.LastRefreshCheckAP);
            data.RefreshCheckNum = (int)ex.Exchange("RefreshCheckNum", data.RefreshCheckNum);
            data.TempSteps = (int)ex.Exchange("TempSteps", data.TempSteps);
            data.StaminaSteps = (int)ex.Exchange("StaminaSteps", data.StaminaSteps);
            // Nested objects are swapped by reference, so what the exchange returns replaces the
            // previous object rather than being merged into it.
            data.CurrencyValues = (AllCurrencyValue)ex.Exchange("CurrencyValues", data.CurrencyValues);
            data.TodayStamina = (int)ex.Exchange("TodayStamina", data.TodayStamina);
            data.TodayFreeRemakeWordSkill = (int)ex.Exchange("TodayFreeRemakeWordSkill", data.TodayFreeRemakeWordSkill);
            data.KeyNum = (List<KeyValue>)ex.Exchange("KeyNum", data.KeyNum);
            data.InventoryItems = (List<PlayerInventoryItem>)ex.Exchange("InventoryItems", data.InventoryItems);
            data.MaxInventorySlot = (int)ex.Exchange("MaxInventorySlot", data.MaxInventorySlot);
            data.InventoryExtensionMax = (int)ex.Exchange("InventoryExtensionMax", data.InventoryExtensionMax);
            data.InventoryExtensionItemIds = (List<string>)ex.Exchange("InventoryExtensionItemIds", data.InventoryExtensionItemIds);
            data.CurrentMap = (string)ex.Exchange("CurrentMap", data.CurrentMap);
            data.DeadBackPos = (string)ex.Exchange("DeadBackPos", data.DeadBackPos);
            // The enum field is unboxed from the returned object; a box of a different enum or
            // integer type throws.
            data.CurrentMapArea = (MapAreaType)ex.Exchange("CurrentMapArea", data.CurrentMapArea);
            data.MonsterLogbook = (List<PlayerMonsterLogbookItem>)ex.Exchange("MonsterLogbook", data.MonsterLogbook);
            data.Stamina = (PlayerValue)ex.Exchange("Stamina", data.Stamina);
            data.IsCharacterActive = (bool)ex.Exchange("IsCharacterActive", data.IsCharacterActive);
            data.Charater = (PlayerCharacterItem)ex.Exchange("Charater", data.Charater);
            data.SectTestTickets = (List<string>)ex.Exchange("SectTestTickets", data.SectTestTickets);
            data.RoutineBag = (List<PlayerRoutineInfo>)ex.Exchange("RoutineBag", data.RoutineBag);
            // DateTime is unboxed the same way; a default value that comes back is reset by
            // FixData.
            data.LastFetchTime = (DateTime)ex.Exchange("LastFetchTime", data.LastFetchTime);
            data.AnimaWine = (PlayerValueFloat)ex.Exchange("AnimaWine", data.AnimaWine);
            data.AnimaWineSlots = (List<AnimaWineEffectInfo>)ex.Exchange("AnimaWineSlots", data.AnimaWineSlots);
            data.Talents = (List<string>)ex.Exchange("Talents", data.Talents);
            data.UnlockTalents = (List<string>)ex.Exchange("UnlockTalents", data.UnlockTalents);
            data.Recipes = (List<RecipData>)ex.Exchange("Recipes", data.Recipes);
            data.RecipesNew = (List<string>)ex.Exchange("RecipesNew", data.RecipesNew);
            data.RecipesCollect = (List<string>)ex.Exchange("RecipesCollect", data.RecipesCollect);
            data.CollectLv = (CollectActionValue)ex.Exchange("CollectLv", data.CollectLv);
            data.RefineValue = (AllRefineValue)ex.Exchange("RefineValue", data.RefineValue);
            data.Quests = (List<PlayerQuest>)ex.Exchange("Quests", data.Quests);
            data.CommunityBoardQuest = (List<PlayerBountyQuest>)ex.Exchange("CommunityBoardQuest", data.CommunityBoardQuest);
            data.SectHasQuests = (List<string>)ex.Exchange("SectHasQuests", data.SectHasQuests);
            data.SectQuestExp = (int)ex.Exchange("SectQuestExp", data.SectQuestExp);
            data.CommunityBoradWeekFinishCount = (int)ex.Exchange("CommunityBoradWeekFinishCount", data.CommunityBoradWeekFinishCount);
            data.CommunityBoradWeekFinishReward = (List<string>)ex.Exchange("CommunityBoradWeekFinishReward", data.CommunityBoradWeekFinishReward);
            data.CommunityBoradQuestNum = (int)ex.Exchange("CommunityBoradQuestNum", data.CommunityBoradQuestNum);
            data.CommunityBoradQuestRefreshCount = (int)ex.Exchange("CommunityBoradQuestRefreshCount", data.CommunityBoradQuestRefreshCount);
            data.GameSystems = (List<GameSystemType>)ex.Exchange("GameSystems", data.GameSystems);
            data.Skills = (List<string>)ex.Exchange("Skills", data.Skills);
            data.ToolItems = (ToolItems)ex.Exchange("ToolItems", data.ToolItems);
            data.LightPlus = (LightPlusInfo)ex.Exchange("LightPlus", data.LightPlus);
            data.LightPlusEndLog = (string)ex.Exchange("LightPlusEndLog", data.LightPlusEndLog);
            data.BattleSpeed = (int)ex.Exchange("BattleSpeed", data.BattleSpeed);
            data.PlayerCharacters = (List<string>)ex.Exchange("PlayerCharacters", data.PlayerCharacters);
            data.AssistPlayerCharacters = (List<string>)ex.Exchange("AssistPlayerCharacters", data.AssistPlayerCharacters);
            data.OnBattleRoles = (List<string>)ex.Exchange("OnBattleRoles", data.OnBattleRoles);
            data.LastMainNode = (string)ex.Exchange("LastMainNode", data.LastMainNode);
            data.CurrMainNode = (string)ex.Exchange("CurrMainNode", data.CurrMainNode);
            data.AdventureEvents = (List<PlayerAdventureEventItem>)ex.Exchange("AdventureEvents", data.AdventureEvents);
            data.AdventureEventStaminaLog = (int)ex.Exchange("AdventureEventStaminaLog", data.AdventureEventStaminaLog);
            data.CurrAdventureEvent = (List<string>)ex.Exchange("CurrAdventureEvent", data.CurrAdventureEvent);
            data.TrialZone = (List<string>)ex.Exchange("TrialZone", data.TrialZone);
            data.SectStatusReward = (List<PlayerInventoryItem>)ex.Exchange("SectStatusReward", data.SectStatusReward);
            data.Citys = (List<PlayerCityItem>)ex.Exchange("Citys", data.Citys);
            data.TimberPileCount = (int)ex.Exchange("TimberPileCount", data.TimberPileCount);
            data.HandBook = (PlayerHandBook)ex.Exchange("HandBook", data.HandBook);
            data.Traffics = (PlayerTraffic)ex.Exchange("Traffics", data.Traffics);
            data.WarehouseActivated = (int)ex.Exchange("WarehouseActivated", data.WarehouseActivated);
            data.WarehouseGrid = (int)ex.Exchange("WarehouseGrid", data.WarehouseGrid);
            data.WarehouseItems = (List<PlayerInventoryItem>)ex.Exchange("WarehouseItems", data.WarehouseItems);
            // WarehouseMoney can come back null here, and FixData recreates and repairs it in that
            // case.
            data.WarehouseMoney = (PlayerInventoryItem)ex.Exchange("WarehouseMoney", data.WarehouseMoney);
            data.FightSetting = (FightSetting)ex.Exchange("FightSetting", data.FightSetting);
            // These keys keep the m_ prefix, matching the literals used in Read and Write.
            data.m_functionOpenMgr = (FunctionOpenManager)ex.Exchange("m_functionOpenMgr", data.m_functionOpenMgr);
            data.m_redPointMgr = (RedPointManager)ex.Exchange("m_redPointMgr", data.m_redPointMgr);
            data.OnHookDispatch = (PlayerOnHookDispatch)ex.Exchange("OnHookDispatch", data.OnHookDispatch);
            data.StudyAchievementItems = (List<PlayerStudyAchievementItem>)ex.Exchange("StudyAchievementItems", data.StudyAchievementItems);
            data.MeditationDaliyLog = (List<string>)ex.Exchange("MeditationDaliyLog", data.MeditationDaliyLog);
        }
    }
}
