/*
 * Keeps a client-side cache around one player's PlayerData. It lays the saved inventory out on a
 * 2-D grid, mirrors talents, skills, recipes, game systems and challenged trial zones in hash sets
 * for fast lookup, and holds the player's map and fog data. SetData has to run before most other
 * members, because they read Data, and SetMapData has to run before the map helpers, because they
 * read MapData. Server notifies enter through the public Update methods, which call protected
 * virtual hooks; each hook raises its matching RexEventHandle and then passes the notify to
 * OnNotify. ReCheckKeyData re-evaluates the key/value switch groups from Melvitor.DataStorage
 * against the player's key table.
 */
using Melvitor.Collections;
using Melvitor.Rex;
using Melvitor.Synchonizing;
using System;
using System.Collections.Generic;
using System.Linq;
using ZalreRen.Helpers;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.MapModels;
using ZalreRen.Models.EquipModels;
using ZalreRen.Models.TalentModels;
using ZalreRen.Models.GameSystemModel;
using ZalreRen.Models.BattleModels;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.SectModels;
using ZalreRen.Models.AnimaWineModels;
using ZalreRen.Models.QuestModels;
using ZalreRen.Models.RecipeModel;
using ZalreRen.Models.RefineEffectModel;
using ZalreRen.Models.CityModel;
using ZalreRen.Models.MailModel;

namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// Derived caches extend this class through its virtual members: GetBag, OnLogin, OnLogout,
    /// OnDataSet, OnPlayerMapDataSet, OnNotify and every On...Updated hook. Apart from Data and
    /// MapData, the state lives in private sets and in InventoryGridState, which OnDataSet builds
    /// from Data.
    /// </summary>
    public class PlayerDataCache
    {
        /// <summary>
        /// Maps a talent id to the id of the talent whose Unlocks or Unlocks1 list contains it.
        /// SetTalentPrecondition fills it and GetPrecondition reads it. Entries are overwritten and
        /// never cleared, so when two talents both unlock the same id, the one visited last wins.
        /// </summary>
        private readonly Dictionary<string, string> _preconditionTalent = new Dictionary<string, string>();
        /// <summary>
        /// Set view of Data.Talents. OnDataSet seeds it and AddTalent grows it together with the
        /// list, so ContainsTalent answers without scanning the list.
        /// </summary>
        private readonly HashSet<string> _talents = new HashSet<string>();
        /// <summary>
        /// Set view of opened game systems. OpenSystem adds to it and to Data.GameSystems together,
        /// and a duplicate add changes neither.
        /// </summary>
        private readonly HashSet<GameSystemType> _gameSystems = new HashSet<GameSystemType>();
        /// <summary>
        /// Known skill ids. AddSkill grows this set together with Data.Skills, and ContainsSkill
        /// answers only from this set.
        /// </summary>
        private readonly HashSet<string> _skill = new HashSet<string>();
        /// <summary>
        /// Recipe ids known to the player, seeded from Data.Recipes in OnDataSet and grown by
        /// AddRecipes. The RecipData entries, with their experience, stay in Data.Recipes.
        /// </summary>
        private readonly HashSet<string> _recipes = new HashSet<string>();
        /// <summary>
        /// Ids of challenged trial zones. AddTrialZone grows this set together with Data.TrialZone,
        /// and ContainsTrialZone reads it.
        /// </summary>
        private readonly HashSet<string> _trialZone = new HashSet<string>();

        /// <summary>
        /// Stays null until SetMapData. MapData returns it as is, and OnPlayerMapDataSet,
        /// GetMapData and EnsureMapData all dereference it.
        /// </summary>
        private PlayerMapStorageData _mapData = null;
        /// <summary>
        /// Leaves Data null, so SetData must be called before the inventory, talent, recipe or
        /// key-data members are used; PlayerId is the only member here that tolerates a null Data.
        /// </summary>
        public PlayerDataCache()
        {

        }

        /// <summary>
        /// Calls SetData, so OnDataSet runs during construction. If a derived class overrides
        /// OnDataSet, the override runs before that derived class's constructor body has executed.
        /// </summary>
        public PlayerDataCache(PlayerData data) : this()
        {
            SetData(data);
        }

        /// <summary>
        /// 获取背包存储数据
        /// </summary>
        /// <returns></returns>
        public virtual BagStorageData GetBag()
        {
            // The base class has no bag storage and returns null; a derived cache can override
            // this to supply one.
            return null;
        }

        /// <summary>
        /// 登录
        /// </summary>
        /// <param name="relogin"></param>
        public virtual void OnLogin(bool relogin)
        {
        }

        /// <summary>
        /// 登出
        /// </summary>
        public virtual void OnLogout()
        {
        }

        /// <summary>
        /// 玩家角色数据
        /// </summary>
        public PlayerData Data { get; private set; }

        /// <summary>
        /// 设置玩家角色数据
        /// </summary>
        /// <param name="data"></param>
        /// <exception cref="ArgumentNullException"></exception>
        public void SetData(PlayerData data)
        {
            // A null argument throws before Data is touched, so a failed call leaves the previous
            // data and grid in place.
            if (data == null)
                throw new ArgumentNullException(nameof(data));

            // Data is assigned before OnDataSet because the hook, and everything it calls, reads
            // the player through this property.
            Data = data;

            // OnDataSet is virtual; an override that does not call base skips the grid layout and
            // set seeding done in this class.
            OnDataSet();
        }

        /// <summary>
        /// 玩家角色数据已设置
        /// </summary>
        protected virtual void OnDataSet()
        {
            // FixData is called on the data before anything below reads the inventory, talents or
            // recipes.
            Data.FixData();

            // Each call rebuilds InventoryGridState from scratch, so a second SetData drops the
            // previous layout rather than merging into it.
            var gameConfigInfo = GameConfigInfo.Default;
            // The backing array is sized from the last entry of InventoryGrids, the same entry
            // GetCurInventorySize falls back to when no entry exceeds MaxInventorySlot. The
            // constructor takes rows (Height) before columns (Width).
            var lastInventorySize = gameConfigInfo.InventoryGrids[gameConfigInfo.InventoryGrids.Count - 1];
            InventoryGridState = new BagArray2<PlayerInventoryItem>(lastInventorySize.Height, lastInventorySize.Width);

            // The current size is then applied through Width, Height and SlotsEnabled, while the
            // array keeps the last entry's dimensions. Example: with grids 4x4, 6x6 and 8x8 and
            // MaxInventorySlot 20, the array is 8 rows by 8 columns, and Width and Height become 6
            // and 6.
            var inventorySize = GetCurInventorySize();
            InventoryGridState.Width = inventorySize.Width;
            InventoryGridState.Height = inventorySize.Height;
            InventoryGridState.SlotsEnabled = Data.MaxInventorySlot;

            var time = DateTime.UtcNow;
            // Iterates a ToList snapshot because the loop removes items from Data.InventoryItems;
            // removing from the list being enumerated would throw InvalidOperationException.
            foreach (var item in Data.InventoryItems.ToList())
            {
                // GetItemObject resolves the item's definition. A null result means there is no
                // definition, and the item is removed below.
                var itemInfo = item.GetItemObject();

                // A LimtTimeS of 0 means no time limit. A timed item whose Validtime still has
                // zero ticks has never been stamped, so its expiry becomes now plus LimtTimeS
                // seconds; for example, LimtTimeS 3600 expires one hour after the first load that
                // sees it.
                if(itemInfo != null && itemInfo.LimtTimeS != 0)
                {
                    if(item.Validtime.Ticks == 0)
                    {
                        item.Validtime = time;
                        item.Validtime = time.AddSeconds(itemInfo.LimtTimeS);
                    }
                }

                if (itemInfo == null)
                {
                    Data.InventoryItems.Remove(item);
                }
                else
                {
                    /// 时间超了删除
                    var days = time - item.Validtime;
                    // days is now minus Validtime, a TimeSpan. A zero or positive value means the
                    // expiry has been reached, so the timed item is removed. An item stamped just
                    // above survives this pass, since its Validtime lies LimtTimeS seconds ahead.
                    if (itemInfo.LimtTimeS != 0 && days.TotalSeconds >= 0)
                    {
                        Data.InventoryItems.Remove(item);
                    }
                    else
                    {
                        // The default rectangle is 1x1 at (-1, -1). An item without a Rid gets the
                        // first free area from FindEmptyInventoryGrid. An item with a Rid keeps
                        // its saved U and V and takes its width and height from the definition's
                        // SlotW and SlotH.
                        var newRect = new InventoryGridRect { H = 1, U = -1, V = -1, W = 1 };
                        if (string.IsNullOrEmpty(item.Rid))
                        {
                            newRect = FindEmptyInventoryGrid(itemInfo.SlotW, itemInfo.SlotH);
                        }
                        else
                        {
                            newRect.U = item.U;
                            newRect.V = item.V;
                            newRect.W = itemInfo.SlotW;
                            newRect.H = itemInfo.SlotH;
                        }
                        // Only displayed items take grid cells and get a Rid here. Hidden items
                        // are set to U = V = -1 and stay in Data.InventoryItems without occupying
                        // any cell.
                        if (itemInfo.Display)
                        {
                            // CreatItemRid also writes item.NumRid through its out parameter and
                            // uses the item id as the Rid prefix.
                            if (string.IsNullOrEmpty(item.Rid))
                                item.Rid = CreatItemRid(out item.NumRid, item.Item);

                            item.U = newRect.U;
                            item.V = newRect.V;

                            // Every cell of the SlotW by SlotH block points to the same item
                            // object, indexed [row, column] = [V + y, U + x]. Example: U = 2, V =
                            // 1, SlotW = 2 and SlotH = 3 fill rows 1 to 3 in columns 2 and 3, six
                            // cells in all.
                            for (int y = 0; y < itemInfo.SlotH; y++)
                            {
                                for (int x = 0; x < itemInfo.SlotW; x++)
                                {
                                    InventoryGridState[item.V + y, item.U + x] = item;
                                }
                            }
                        }
                        else
                        {
                            item.U = -1;
                            item.V = -1;
                        }
                    }
                }
            }

            // Seeds the talent set from Data.Talents; duplicates in the list collapse to one set
            // entry.
            _talents.AddRange(Data.Talents);

            // Seeds only the recipe ids; the RecipData objects themselves stay in Data.Recipes,
            // where AddRecipesExp finds them.
            for (int i = 0; i < Data.Recipes.Count; i++)
                _recipes.Add(Data.Recipes[i].RecipeId);
            // Rebuilds the talent prerequisite map from every Talent definition. The return value
            // is not needed here, because the map is kept in _preconditionTalent for
            // GetPrecondition.
            GetTalentPrecondition();

            var skill = Melvitor.DataStorage.GetObjects<SkillInfo>();
            var SkillEffect = Melvitor.DataStorage.GetObjects<SkillEffectInfo>();
            var buff = Melvitor.DataStorage.GetObjects<BuffInfo>(); 
        }

        /// <summary>
        /// Generic hook called by every On...Updated method in this class, after its typed event
        /// has been invoked, with the notify passed as object. The base does nothing, so a derived
        /// cache can react to all notify types in one override.
        /// </summary>
        protected virtual void OnNotify(object notify)
        {
        }

        /// <summary>
        /// 背包items 增加
        /// </summary>
        /// <param name="notify"></param>
        public void UpdateInventoryItemAddNotify(InventoryItemAddNotify notify)
        {
            // Every public Update method has this shape. It calls the matching protected virtual
            // On...Updated hook, which invokes the event field and then calls OnNotify; none of
            // these paths changes the cached data in this base class. A derived override that does
            // not call base stops the event for that notify type.
            OnInventoryItemAddNotifyUpdated(notify);
        }

        /// <summary>
        /// 背包items 减少
        /// </summary>
        /// <param name="notify"></param>
        public void UpdateInventoryItemRemoveNotify(InventoryItemRemoveNotify notify)
        {
            OnInventoryItemRemoveNotifyUpdated(notify);
        }

        /// <summary>
        /// 背包子物品 数量
        /// </summary>
        /// <param name="notify"></param>
        public void UpdateInventoryItemNotify(InventoryItemNotify notify)
        {
            OnInventoryItemNotifyUpdated(notify);
        }

        /// <summary>
        /// 新物品
        /// </summary>
        /// <param name="notify"></param>
        public void UpdateInventoryItemNewNotify(InventoryItemNewNotify notify)
        {
            OnInventoryItemNewNotifyUpdated(notify);
        }

        /// <summary>
        /// 临时背包
        /// </summary>
        /// <param name="notify"></param>
        public void UpdateInventoryTempItemNotify(InventoryTempItemNotify notify)
        {
            // The temporary bag has its own notify and event; nothing here touches
            // InventoryGridState or Data.InventoryItems.
            OnInventoryTempItemNotifyUpdated(notify);
        }

        /// <summary>
        /// 仓库物品 增加
        /// </summary>
        /// <param name="notify"></param>
        public void UpdateInventoryItemAddWhNotify(InventoryItemAddWhNotify notify)
        {
            // Warehouse notifies, marked Wh, have three events of their own, separate from the
            // three bag add, remove and count events above.
            OnInventoryItemAddWhNotifyUpdated(notify);
        }

        /// <summary>
        /// 仓库物品 减少
        /// </summary>
        /// <param name="notify"></param>
        public void UpdateInventoryItemRemoveWhNotify(InventoryItemRemoveWhNotify notify)
        {
            OnInventoryItemRemoveWhNotifyUpdated(notify);
        }
        /// <summary>
        /// 仓库物品 数量改变
        /// </summary>
        /// <param name="notify"></param>
        public void UpdateInventoryItemWhNotify(InventoryItemWhNotify notify)
        {
            OnInventoryItemWhNotifyUpdated(notify);
        }


        /// <summary>
        /// 地块的状态改变
        /// </summary>
        /// <param name="notify"></param>
        public void UpdateMapBlockNotify(MapBlockNotify notify)
        {
            // Map notifies are only forwarded; MapData, CurrentMapData and MapFog are not changed
            // on this path in this class.
            OnMapBlockNotifyUpdated(notify);
        }

        /// <summary>
        /// 矿山块的类容改变
        /// </summary>
        /// <param name="notify"></param>
        public void UpdateMapDemNotify(MapDemNotify notify)
        {
            OnMapDemNotifyUpdated(notify);
        }

        /// <summary>
        /// 地块的大小改变
        /// </summary>
        /// <param name="notify"></param>
        public void UpdateMapBlocksNotify(MapBlocksNotify notify)
        {
            OnMapBlocksNotifyUpdated(notify);
        }

        /// <summary>
        /// 资源更新，制作更新
        /// </summary>
        /// <param name="notify"></param>
        public void UpdateMapBlocksUpsertNotify(MapBlocksUpsertNotify notify)
        {
            OnMapBlocksUpsertNotifyUpdated(notify);
        }

        /// <summary>
        /// 资源耗尽，制作结束
        /// </summary>
        /// <param name="notify"></param>
        public void UpdateMapBlocksRemoveNotify(MapBlocksRemoveNotify notify)
        {
            OnMapBlocksRemoveNotifyUpdated(notify);
        }

        /// <summary>
        /// 角色列表全插入更新
        /// </summary>
        /// <param name="notify"></param>
        public void UpdateCharactersUpsertInfoNotify(CharactersUpsertInfoNotify notify)
        {
            // CharactersUpsertInfoNotify and CharactersUpsertNotify, the latter handled by
            // UpdateCharactersUpsertNotify, share a summary but are different types, each with its
            // own event field.
            OnCharactersUpsertInfoNotifyUpdated(notify);
        }

        /// <summary>
        /// 属性改变
        /// </summary>
        /// <param name="notify"></param>
        public void UpdateCharacterAttrChangedNotify(CharacterAttrChangedNotify notify)
        {
            OnCharacterAttrChangedNotifyUpdated(notify);
        }

        /// <summary>
        /// 属性全刷新
        /// </summary>
        /// <param name="notify"></param>
        public void UpdateCharacterAttrAllNotify(CharacterAttrAllNotify notify)
        {
            OnCharacterAttrAllNotifyUpdated(notify);
        }

        /// <summary>
        /// 属性全刷新
        /// </summary>
        /// <param name="notify"></param>
        public void UpdateCharacterSkillNotify(CharacterSkillNotify notify)
        {
            // Carries a CharacterSkillNotify and raises CharacterSkillNotifyUpdated, separate from
            // UpdateCharacterAttrAllNotify.
            OnCharacterSkillNotifyUpdated(notify);
        }

        /// <summary>
        /// 奇遇功能解锁
        /// </summary>
        /// <param name="notify"></param>
        public void UpdateFuncOpenPointsNotify(FuncOpenPointsNotify notify)
        {
            OnFuncOpenPointsNotifyUpdated(notify);
        }

        /// <summary>
        /// 小红点状态
        /// </summary>
        /// <param name="notify"></param>
        public void UpdateRedPointsNotify(RedPointsNotify notify)
        {
            OnRedPointsNotifyUpdated(notify);
        }

        /// <summary>
        /// 增加BUFF
        /// </summary>
        /// <param name="notify"></param>
        public void UpdateAddNormalBuffNotify(AddNormalBuffNotify notify)
        {
            OnAddNormalBuffNotifyUpdated(notify);
        }

        /// <summary>
        /// 删除BUFF
        /// </summary>
        /// <param name="notify"></param>
        public void UpdateRemoveNormalBuffNotify(RemoveNormalBuffNotify notify)
        {
            OnRemoveNormalBuffNotifyUpdated(notify);
        }

        /// <summary>
        /// 技能栏改变
        /// </summary>
        /// <param name="notify"></param>
        public void UpdateUpdateSkillLoadItemNotify(UpdateSkillLoadItemNotify notify)
        {
            OnUpdateSkillLoadItemNotifyUpdated(notify);
        }

        /// <summary>
        /// 技能改变
        /// </summary>
        /// <param name="notify"></param>
        public void UpdateUpdateCharacterSkillNotify(UpdateCharacterSkillNotify notify)
        {
            OnUpdateCharacterSkillNotifyUpdated(notify);
        }

        /// <summary>
        /// 行动力信息
        /// </summary>
        /// <param name="notify"></param>
        public void UpdateActionPointNotify(ActionPointNotify notify)
        {
            // ActionPointNotify and ActionPointStaminaNotify, the latter handled by
            // UpdateActionPointStaminaNotify, are separate types with separate events.
            OnActionPointNotifyUpdated(notify);
        }

        /// <summary>
        /// 角色经验
        /// </summary>
        /// <param name="notify"></param>
        public void UpdateCharactersUpsertExpNotify(CharactersUpsertExpNotify notify)
        {
            OnCharactersUpsertExpNotifyUpdated(notify);
        }

        /// <summary>
        /// 功法经验
        /// </summary>
        /// <param name="notify"></param>
        public void UpdateSkillsExpChangedNotify(SkillsExpChangedNotify notify)
        {
            OnSkillsExpChangedNotifyUpdated(notify);
        }

        /// <summary>
        /// 玩家或怪物扣除HP
        /// </summary>
        /// <param name="notify"></param>
        public void UpdateHpChangedNotify(HpChangedNotify notify)
        {
            OnHpChangedNotifyUpdated(notify);
        }

        /// <summary>
        /// 日可获得的数据初始化
        /// </summary>
        /// <param name="notify"></param>
        public void UpdateCommonDayInitNotify(CommonDayInitNotify notify)
        {
            OnCommonDayInitNotifyUpdated(notify);
        }

        /// <summary>
        /// 货币更改
        /// </summary>
        /// <param name="notify"></param>
        public void UpdateCurrencyNotify(CurrencyNotify notify)
        {
            OnCurrencyNotifyUpdated(notify);
        }

        /// <summary>
        /// 所有行动力信息
        /// </summary>
        /// <param name="notify"></param>
        public void UpdateActionPointStaminaNotify(ActionPointStaminaNotify notify)
        {
            OnActionPointStaminaNotifyUpdated(notify);
        }

        /// <summary>
        /// 角色插入更新
        /// </summary>
        /// <param name="notify"></param>
        public void UpdateCharacterUpsertNotify(CharacterUpsertNotify notify)
        {
            OnCharacterUpsertNotifyUpdated(notify);
        }

        /// <summary>
        /// 图鉴更新
        /// </summary>
        /// <param name="notify"></param>
        public void UpdateHandBookUpsertNotify(HandBookUpsertNotify notify)
        {
            OnHandBookUpsertNotifyUpdated(notify);
        }

        /// <summary>
        /// 挂机派遣更新
        /// </summary>
        /// <param name="notify"></param>
        public void UpdateOnHookDispatchUpsertNotify(OnHookDispatchUpsertNotify notify)
        {
            OnOnHookDispatchUpsertNotifyUpdated(notify);
        }

        /// <summary>
        /// 角色列表全插入更新
        /// </summary>
        /// <param name="notify"></param>
        public void UpdateCharactersUpsertNotify(CharactersUpsertNotify notify)
        {
            OnCharactersUpsertNotifyUpdated(notify);
        }

        /// <summary>
        /// 游戏结束（清档）
        /// </summary>
        /// <param name="notify"></param>
        public void UpdateGameOverNotify(GameOverNotify notify)
        {
            // Forwarded like the other notifies; Data, the cached sets and the grid are left as
            // they are.
            OnGameOverNotifyUpdated(notify);
        }

        /// <summary>
        /// 主节点更新
        /// </summary>
        /// <param name="notify"></param>
        public void UpdateMainNodeUpdate(MainNodeUpdate notify)
        {
            OnMainNodeUpdateUpdated(notify);
        }

        /// <summary>
        /// 通知Json state状态数据更新广播
        /// </summary>
        /// <param name="notify"></param>
        public void UpdateGameStatusCodeNotify(GameStatusCodeNotify notify)
        {
            OnGameStatusCodeNotifyUpdated(notify);
        }

        /// <summary>
        /// 重建资源小山包
        /// </summary>
        /// <param name="notify"></param>
        public void UpdatePutupWarehouseNotify(PutupWarehouseNotify notify)
        {
            OnPutupWarehouseNotifyUpdated(notify);
        }

        /// <summary>
        /// 生命源液 效果Buff 
        /// </summary>
        /// <param name="notify"></param>
        public void UpdateAddAnimaWineEffectNotify(AddAnimaWineEffectNotify notify)
        {
            OnAddAnimaWineEffectNotifyUpdated(notify);
        }

        /// <summary>
        /// 生命源液 效果Buff 
        /// </summary>
        /// <param name="notify"></param>
        public void UpdateRemoveAnimaWineEffectNotify(RemoveAnimaWineEffectNotify notify)
        {
            OnRemoveAnimaWineEffectNotifyUpdated(notify);
        }

        /// <summary>
        /// 天赋解锁
        /// </summary>
        /// <param name="notify"></param>
        public void UpdateTalentUnlockNotify(TalentUnlockNotify notify)
        {
            // AddTalent also calls this method after it records a new talent, so subscribers see
            // locally added talents through the same event as server unlocks.
            OnTalentUnlockNotifyUpdated(notify);
        }

        /// <summary>
        /// 天赋解锁
        /// </summary>
        /// <param name="notify"></param>
        public void UpdateTalentUnlockNotifyCollectLv(TalentUnlockNotifyCollectLv notify)
        {
            // A second talent-unlock path with its own notify type and event,
            // TalentUnlockNotifyCollectLvUpdated; AddTalent does not use it.
            OnTalentUnlockNotifyCollectLvUpdated(notify);
        }

        /// <summary>
        /// 解锁游戏系统
        /// </summary>
        /// <param name="notify"></param>
        public void UpdateUnlockGameSystemNotify(UnlockGameSystemNotify notify)
        {
            OnUnlockGameSystemNotifyUpdated(notify);
        }

        /// <summary>
        /// 解锁任务
        /// </summary>
        /// <param name="notify"></param>
        public void UpdateUnlockQuestNotify(UnlockQuestNotify notify)
        {
            OnUnlockQuestNotifyUpdated(notify);
        }

        /// <summary>
        /// 任务获取成功
        /// </summary>
        /// <param name="notify"></param>
        public void UpdateQuestGetNotify(QuestGetNotify notify)
        {
            OnQuestGetNotifyUpdated(notify);
        }

        /// <summary>
        /// 完成任务
        /// </summary>
        /// <param name="notify"></param>
        public void UpdateQuestFinishNotify(QuestFinishNotify notify)
        {
            OnQuestFinishNotifyUpdated(notify);
        }

        /// <summary>
        /// 任务数据全替换(职业)
        /// </summary>
        /// <param name="notify"></param>
        public void UpdateQuestUpsertNotify(QuestUpsertNotify notify)
        {
            OnQuestUpsertNotifyUpdated(notify);
        }

        /// <summary>
        /// 任务数据全替换
        /// </summary>
        /// <param name="notify"></param>
        public void UpdateQuestsUpsertNotify(QuestsUpsertNotify notify)
        {
            OnQuestsUpsertNotifyUpdated(notify);
        }

        /// <summary>
        /// 任务更新
        /// </summary>
        /// <param name="notify"></param>
        public void UpdateQuestsUpdateNotify(QuestsUpdateNotify notify)
        {
            OnQuestsUpdateNotifyUpdated(notify);
        }

        /// <summary>
        /// 任务更新标记
        /// </summary>
        /// <param name="notify"></param>
        public void UpdateQuestsCanUpdateNotify(QuestsCanUpdateNotify notify)
        {
            OnQuestsCanUpdateNotifyUpdated(notify);
        }

        /// <summary>
        /// 奇遇事件更新
        /// </summary>
        /// <param name="notify"></param>
        public void UpdateAdventureEventsUpdateNotify(AdventureEventsUpdateNotify notify)
        {
            OnAdventureEventsUpdateNotifyUpdated(notify);
        }

        /// <summary>
        /// 解锁技能
        /// </summary>
        /// <param name="notify"></param>
        public void UpdateUnlockSkillNotify(UnlockSkillNotify notify)
        {
            OnUnlockSkillNotifyUpdated(notify);
        }

        /// <summary>
        /// 技能仪式 脚本顺序
        /// </summary>
        /// <param name="notify"></param>
        public void UpdateUpdateSkillRoutineNotify(UpdateSkillRoutineNotify notify)
        {
            OnUpdateSkillRoutineNotifyUpdated(notify);
        }

        /// <summary>
        /// 挑战
        /// </summary>
        /// <param name="notify"></param>
        public void UpdateonChallengeNotify(onChallengeNotify notify)
        {
            // SetChallengeZone does not go through this wrapper and calls
            // OnonChallengeNotifyUpdated directly, so onChallengeNotifyUpdated subscribers receive
            // notifies from both paths.
            OnonChallengeNotifyUpdated(notify);
        }

        /// <summary>
        /// 挑战结果
        /// </summary>
        /// <param name="notify"></param>
        public void UpdateOnChallengeResultNotify(OnChallengeResultNotify notify)
        {
            OnOnChallengeResultNotifyUpdated(notify);
        }

        /// <summary>
        /// 解锁资源
        /// </summary>
        /// <param name="notify"></param>
        public void UpdateUnlockNotifyRefineValue(UnlockNotifyRefineValue notify)
        {
            OnUnlockNotifyRefineValueUpdated(notify);
        }

        /// <summary>
        /// 供需循环 解锁
        /// </summary>
        /// <param name="notify"></param>
        public void UpdateUnlockMaterialLoopNotify(UnlockMaterialLoopNotify notify)
        {
            OnUnlockMaterialLoopNotifyUpdated(notify);
        }

        /// <summary>
        /// 配方 解锁
        /// </summary>
        /// <param name="notify"></param>
        public void UpdateDiscoverRecipeNotify(DiscoverRecipeNotify notify)
        {
            OnDiscoverRecipeNotifyUpdated(notify);
        }

        /// <summary>
        /// 炼化经验
        /// </summary>
        /// <param name="notify"></param>
        public void UpdateUpdateRefineRewardNotify(UpdateRefineRewardNotify notify)
        {
            OnUpdateRefineRewardNotifyUpdated(notify);
        }

        /// <summary>
        /// 炼化 解锁
        /// </summary>
        /// <param name="notify"></param>
        public void UpdateUnlockNotifyRecipe(UnlockNotifyRecipe notify)
        {
            OnUnlockNotifyRecipeUpdated(notify);
        }

        /// <summary>
        /// 装备道具更新
        /// </summary>
        /// <param name="notify"></param>
        public void UpdateEquipmentItemNotify(EquipmentItemNotify notify)
        {
            OnEquipmentItemNotifyUpdated(notify);
        }

        public void UpdateSectStatusRewardRefreshNotify(SectStatusRewardRefreshNotify notify)
        {
            OnSectStatusRewardRefreshNotifyUpdated(notify);
        }

        public void UpdateSectHasQuestsRefreshNotify(SectHasQuestsRefreshNotify notify)
        {
            OnSectHasQuestsRefreshNotifyUpdated(notify);
        }

        /// <summary>
        /// 城市更新
        /// </summary>
        /// <param name="notify"></param>
        public void UpdateCityUpsertNotify(CityUpsertNotify notify)
        {
            OnCityUpsertNotifyUpdated(notify);
        }

        /// <summary>
        /// 城市更新全部
        /// </summary>
        /// <param name="notify"></param>
        public void UpdateCitysUpsertNotify(CitysUpsertNotify notify)
        {
            OnCitysUpsertNotifyUpdated(notify);
        }

        /// <summary>
        /// 新邮件通知
        /// </summary>
        /// <param name="notify"></param>
        public void UpdateHasNewMailNotify(HasNewMailNotify notify)
        {
            OnHasNewMailNotifyUpdated(notify);
        }


        /// <summary>
        /// 背包items 增加
        /// </summary>
        public readonly RexEventHandle<InventoryItemAddNotify> InventoryItemAddNotifyUpdated = new RexEventHandle<InventoryItemAddNotify>();
        /// <summary>
        /// 背包items 减少
        /// </summary>
        public readonly RexEventHandle<InventoryItemRemoveNotify> InventoryItemRemoveNotifyUpdated = new RexEventHandle<InventoryItemRemoveNotify>();
        /// <summary>
        /// 背包子物品 数量
        /// </summary>
        public readonly RexEventHandle<InventoryItemNotify> InventoryItemNotifyUpdated = new RexEventHandle<InventoryItemNotify>();
        /// <summary>
        /// 新物品
        /// </summary>
        public readonly RexEventHandle<InventoryItemNewNotify> InventoryItemNewNotifyUpdated = new RexEventHandle<InventoryItemNewNotify>();
        /// <summary>
        /// 临时背包
        /// </summary>
        public readonly RexEventHandle<InventoryTempItemNotify> InventoryTempItemNotifyUpdated = new RexEventHandle<InventoryTempItemNotify>();
        /// <summary>
        /// 仓库物品 增加
        /// </summary>
        public readonly RexEventHandle<InventoryItemAddWhNotify> InventoryItemAddWhNotifyUpdated = new RexEventHandle<InventoryItemAddWhNotify>();
        /// <summary>
        /// 仓库物品 减少
        /// </summary>
        public readonly RexEventHandle<InventoryItemRemoveWhNotify> InventoryItemRemoveWhNotifyUpdated = new RexEventHandle<InventoryItemRemoveWhNotify>();
        /// <summary>
        /// 仓库物品 数量改变
        /// </summary>
        public readonly RexEventHandle<InventoryItemWhNotify> InventoryItemWhNotifyUpdated = new RexEventHandle<InventoryItemWhNotify>();
        /// <summary>
        /// 地块的状态改变
        /// </summary>
        public readonly RexEventHandle<MapBlockNotify> MapBlockNotifyUpdated = new RexEventHandle<MapBlockNotify>();
        /// <summary>
        /// 矿山块的类容改变
        /// </summary>
        public readonly RexEventHandle<MapDemNotify> MapDemNotifyUpdated = new RexEventHandle<MapDemNotify>();
        /// <summary>
        /// 地块的大小改变
        /// </summary>
        public readonly RexEventHandle<MapBlocksNotify> MapBlocksNotifyUpdated = new RexEventHandle<MapBlocksNotify>();
        /// <summary>
        /// 资源更新，制作更新
        /// </summary>
        public readonly RexEventHandle<MapBlocksUpsertNotify> MapBlocksUpsertNotifyUpdated = new RexEventHandle<MapBlocksUpsertNotify>();
        /// <summary>
        /// 资源耗尽，制作结束
        /// </summary>
        public readonly RexEventHandle<MapBlocksRemoveNotify> MapBlocksRemoveNotifyUpdated = new RexEventHandle<MapBlocksRemoveNotify>();
        /// <summary>
        /// 角色列表全插入更新
        /// </summary>
        public readonly RexEventHandle<CharactersUpsertInfoNotify> CharactersUpsertInfoNotifyUpdated = new RexEventHandle<CharactersUpsertInfoNotify>();
        /// <summary>
        /// 属性改变
        /// </summary>
        public readonly RexEventHandle<CharacterAttrChangedNotify> CharacterAttrChangedNotifyUpdated = new RexEventHandle<CharacterAttrChangedNotify>();
        /// <summary>
        /// 属性全刷新
        /// </summary>
        public readonly RexEventHandle<CharacterAttrAllNotify> CharacterAttrAllNotifyUpdated = new RexEventHandle<CharacterAttrAllNotify>();
        /// <summary>
        /// 属性全刷新
        /// </summary>
        public readonly RexEventHandle<CharacterSkillNotify> CharacterSkillNotifyUpdated = new RexEventHandle<CharacterSkillNotify>();
        /// <summary>
        /// 奇遇功能解锁
        /// </summary>
        public readonly RexEventHandle<FuncOpenPointsNotify> FuncOpenPointsNotifyUpdated = new RexEventHandle<FuncOpenPointsNotify>();
        /// <summary>
        /// 小红点状态
        /// </summary>
        public readonly RexEventHandle<RedPointsNotify> RedPointsNotifyUpdated = new RexEventHandle<RedPointsNotify>();
        /// <summary>
        /// 增加BUFF
        /// </summary>
        public readonly RexEventHandle<AddNormalBuffNotify> AddNormalBuffNotifyUpdated = new RexEventHandle<AddNormalBuffNotify>();
        /// <summary>
        /// 删除BUFF
        /// </summary>
        public readonly RexEventHandle<RemoveNormalBuffNotify> RemoveNormalBuffNotifyUpdated = new RexEventHandle<RemoveNormalBuffNotify>();
        /// <summary>
        /// 技能栏改变
        /// </summary>
        public readonly RexEventHandle<UpdateSkillLoadItemNotify> UpdateSkillLoadItemNotifyUpdated = new RexEventHandle<UpdateSkillLoadItemNotify>();
        /// <summary>
        /// 技能改变
        /// </summary>
        public readonly RexEventHandle<UpdateCharacterSkillNotify> UpdateCharacterSkillNotifyUpdated = new RexEventHandle<UpdateCharacterSkillNotify>();
        /// <summary>
        /// 行动力信息
        /// </summary>
        public readonly RexEventHandle<ActionPointNotify> ActionPointNotifyUpdated = new RexEventHandle<ActionPointNotify>();
        /// <summary>
        /// 角色经验
        /// </summary>
        public readonly RexEventHandle<CharactersUpsertExpNotify> CharactersUpsertExpNotifyUpdated = new RexEventHandle<CharactersUpsertExpNotify>();
        /// <summary>
        /// 功法经验
        /// </summary>
        public readonly RexEventHandle<SkillsExpChangedNotify> SkillsExpChangedNotifyUpdated = new RexEventHandle<SkillsExpChangedNotify>();
        /// <summary>
        /// 玩家或怪物扣除HP
        /// </summary>
        public readonly RexEventHandle<HpChangedNotify> HpChangedNotifyUpdated = new RexEventHandle<HpChangedNotify>();
        /// <summary>
        /// 日可获得的数据初始化
        /// </summary>
        public readonly RexEventHandle<CommonDayInitNotify> CommonDayInitNotifyUpdated = new RexEventHandle<CommonDayInitNotify>();
        /// <summary>
        /// 货币更改
        /// </summary>
        public readonly RexEventHandle<CurrencyNotify> CurrencyNotifyUpdated = new RexEventHandle<CurrencyNotify>();
        /// <summary>
        /// 所有行动力信息
        /// </summary>
        public readonly RexEventHandle<ActionPointStaminaNotify> ActionPointStaminaNotifyUpdated = new RexEventHandle<ActionPointStaminaNotify>();
        /// <summary>
        /// 角色插入更新
        /// </summary>
        public readonly RexEventHandle<CharacterUpsertNotify> CharacterUpsertNotifyUpdated = new RexEventHandle<CharacterUpsertNotify>();
        /// <summary>
        /// 图鉴更新
        /// </summary>
        public readonly RexEventHandle<HandBookUpsertNotify> HandBookUpsertNotifyUpdated = new RexEventHandle<HandBookUpsertNotify>();
        /// <summary>
        /// 挂机派遣更新
        /// </summary>
        public readonly RexEventHandle<OnHookDispatchUpsertNotify> OnHookDispatchUpsertNotifyUpdated = new RexEventHandle<OnHookDispatchUpsertNotify>();
        /// <summary>
        /// 角色列表全插入更新
        /// </summary>
        public readonly RexEventHandle<CharactersUpsertNotify> CharactersUpsertNotifyUpdated = new RexEventHandle<CharactersUpsertNotify>();
        /// <summary>
        /// 游戏结束（清档）
        /// </summary>
        public readonly RexEventHandle<GameOverNotify> GameOverNotifyUpdated = new RexEventHandle<GameOverNotify>();
        /// <summary>
        /// 主节点更新
        /// </summary>
        public readonly RexEventHandle<MainNodeUpdate> MainNodeUpdateUpdated = new RexEventHandle<MainNodeUpdate>();
        /// <summary>
        /// 通知Json state状态数据更新广播
        /// </summary>
        public readonly RexEventHandle<GameStatusCodeNotify> GameStatusCodeNotifyUpdated = new RexEventHandle<GameStatusCodeNotify>();
        /// <summary>
        /// 重建资源小山包
        /// </summary>
        public readonly RexEventHandle<PutupWarehouseNotify> PutupWarehouseNotifyUpdated = new RexEventHandle<PutupWarehouseNotify>();
        /// <summary>
        /// 生命源液 效果Buff 
        /// </summary>
        public readonly RexEventHandle<AddAnimaWineEffectNotify> AddAnimaWineEffectNotifyUpdated = new RexEventHandle<AddAnimaWineEffectNotify>();
        /// <summary>
        /// 生命源液 效果Buff 
        /// </summary>
        public readonly RexEventHandle<RemoveAnimaWineEffectNotify> RemoveAnimaWineEffectNotifyUpdated = new RexEventHandle<RemoveAnimaWineEffectNotify>();
        /// <summary>
        /// 天赋解锁
        /// </summary>
        public readonly RexEventHandle<TalentUnlockNotify> TalentUnlockNotifyUpdated = new RexEventHandle<TalentUnlockNotify>();
        /// <summary>
        /// 天赋解锁
        /// </summary>
        public readonly RexEventHandle<TalentUnlockNotifyCollectLv> TalentUnlockNotifyCollectLvUpdated = new RexEventHandle<TalentUnlockNotifyCollectLv>();
        /// <summary>
        /// 解锁游戏系统
        /// </summary>
        public readonly RexEventHandle<UnlockGameSystemNotify> UnlockGameSystemNotifyUpdated = new RexEventHandle<UnlockGameSystemNotify>();
        /// <summary>
        /// 解锁任务
        /// </summary>
        public readonly RexEventHandle<UnlockQuestNotify> UnlockQuestNotifyUpdated = new RexEventHandle<UnlockQuestNotify>();
        /// <summary>
        /// 任务获取成功
        /// </summary>
        public readonly RexEventHandle<QuestGetNotify> QuestGetNotifyUpdated = new RexEventHandle<QuestGetNotify>();
        /// <summary>
        /// 完成任务
        /// </summary>
        public readonly RexEventHandle<QuestFinishNotify> QuestFinishNotifyUpdated = new RexEventHandle<QuestFinishNotify>();
        /// <summary>
        /// 任务数据全替换(职业)
        /// </summary>
        public readonly RexEventHandle<QuestUpsertNotify> QuestUpsertNotifyUpdated = new RexEventHandle<QuestUpsertNotify>();
        /// <summary>
        /// 任务数据全替换
        /// </summary>
        public readonly RexEventHandle<QuestsUpsertNotify> QuestsUpsertNotifyUpdated = new RexEventHandle<QuestsUpsertNotify>();
        /// <summary>
        /// 任务更新
        /// </summary>
        public readonly RexEventHandle<QuestsUpdateNotify> QuestsUpdateNotifyUpdated = new RexEventHandle<QuestsUpdateNotify>();
        /// <summary>
        /// 任务更新标记
        /// </summary>
        public readonly RexEventHandle<QuestsCanUpdateNotify> QuestsCanUpdateNotifyUpdated = new RexEventHandle<QuestsCanUpdateNotify>();
        /// <summary>
        /// 奇遇事件更新
        /// </summary>
        public readonly RexEventHandle<AdventureEventsUpdateNotify> AdventureEventsUpdateNotifyUpdated = new RexEventHandle<AdventureEventsUpdateNotify>();
        /// <summary>
        /// 解锁技能
        /// </summary>
        public readonly RexEventHandle<UnlockSkillNotify> UnlockSkillNotifyUpdated = new RexEventHandle<UnlockSkillNotify>();
        /// <summary>
        /// 技能仪式 脚本顺序
        /// </summary>
        public readonly RexEventHandle<UpdateSkillRoutineNotify> UpdateSkillRoutineNotifyUpdated = new RexEventHandle<UpdateSkillRoutineNotify>();
        /// <summary>
        /// 挑战
        /// </summary>
        public readonly RexEventHandle<onChallengeNotify> onChallengeNotifyUpdated = new RexEventHandle<onChallengeNotify>();
        /// <summary>
        /// 挑战结果
        /// </summary>
        public readonly RexEventHandle<OnChallengeResultNotify> OnChallengeResultNotifyUpdated = new RexEventHandle<OnChallengeResultNotify>();
        /// <summary>
        /// 解锁资源
        /// </summary>
        public readonly RexEventHandle<UnlockNotifyRefineValue> UnlockNotifyRefineValueUpdated = new RexEventHandle<UnlockNotifyRefineValue>();
        /// <summary>
        /// 供需循环 解锁
        /// </summary>
        public readonly RexEventHandle<UnlockMaterialLoopNotify> UnlockMaterialLoopNotifyUpdated = new RexEventHandle<UnlockMaterialLoopNotify>();
        /// <summary>
        /// 配方 解锁
        /// </summary>
        public readonly RexEventHandle<DiscoverRecipeNotify> DiscoverRecipeNotifyUpdated = new RexEventHandle<DiscoverRecipeNotify>();
        /// <summary>
        /// 炼化经验
        /// </summary>
        public readonly RexEventHandle<UpdateRefineRewardNotify> UpdateRefineRewardNotifyUpdated = new RexEventHandle<UpdateRefineRewardNotify>();
        /// <summary>
        /// 炼化 解锁
        /// </summary>
        public readonly RexEventHandle<UnlockNotifyRecipe> UnlockNotifyRecipeUpdated = new RexEventHandle<UnlockNotifyRecipe>();
        /// <summary>
        /// 装备道具更新
        /// </summary>
        public readonly RexEventHandle<EquipmentItemNotify> EquipmentItemNotifyUpdated = new RexEventHandle<EquipmentItemNotify>();
        /// <summary>
        /// 右下角势力界面推送的 奖励
        /// </summary>
        public readonly RexEventHandle<SectStatusRewardRefreshNotify> SectStatusRewardRefreshNotifyUpdated = new RexEventHandle<SectStatusRewardRefreshNotify>();
        /// <summary>
        /// 右下角势力界面推送的 可接任务
        /// </summary>
        public readonly RexEventHandle<SectHasQuestsRefreshNotify> SectHasQuestsRefreshNotifyUpdated = new RexEventHandle<SectHasQuestsRefreshNotify>();
        /// <summary>
        /// 城市更新
        /// </summary>
        public readonly RexEventHandle<CityUpsertNotify> CityUpsertNotifyUpdated = new RexEventHandle<CityUpsertNotify>();
        /// <summary>
        /// 城市更新 全部
        /// </summary>
        public readonly RexEventHandle<CitysUpsertNotify> CitysUpsertNotifyUpdated = new RexEventHandle<CitysUpsertNotify>();
        /// <summary>
        /// 新邮件通知
        /// </summary>
        public readonly RexEventHandle<HasNewMailNotify> HasNewMailNotifyUpdated = new RexEventHandle<HasNewMailNotify>();


        /// <summary>
        /// 奖励触发
        /// </summary>
        public RexEventHandle<RewardInfo> AddFuncOpenRewardHandler { get; } = new RexEventHandle<RewardInfo>();

        /// <summary>
        /// 背包items 增加
        /// </summary>
        /// <param name="notify"></param>
        protected virtual void OnInventoryItemAddNotifyUpdated(InventoryItemAddNotify notify)
        {
            // In every hook the typed event is invoked before OnNotify. A derived override that
            // calls base keeps that order for its subscribers.
            InventoryItemAddNotifyUpdated.Invoke(notify);
            OnNotify(notify);
        }
        /// <summary>
        /// 背包items 减少
        /// </summary>
        /// <param name="notify"></param>
        protected virtual void OnInventoryItemRemoveNotifyUpdated(InventoryItemRemoveNotify notify)
        {
            InventoryItemRemoveNotifyUpdated.Invoke(notify);
            OnNotify(notify);
        }
        /// <summary>
        /// 背包子物品 数量
        /// </summary>
        /// <param name="notify"></param>
        protected virtual void OnInventoryItemNotifyUpdated(InventoryItemNotify notify)
        {
            InventoryItemNotifyUpdated.Invoke(notify);
            OnNotify(notify);
        }
        /// <summary>
        /// 新物品
        /// </summary>
        /// <param name="notify"></param>
        protected virtual void OnInventoryItemNewNotifyUpdated(InventoryItemNewNotify notify)
        {
            InventoryItemNewNotifyUpdated.Invoke(notify);
            OnNotify(notify);
        }
        /// <summary>
        /// 临时背包
        /// </summary>
        /// <param name="notify"></param>
        protected virtual void OnInventoryTempItemNotifyUpdated(InventoryTempItemNotify notify)
        {
            InventoryTempItemNotifyUpdated.Invoke(notify);
            OnNotify(notify);
        }
        /// <summary>
        /// 仓库物品 增加
        /// </summary>
        /// <param name="notify"></param>
        protected virtual void OnInventoryItemAddWhNotifyUpdated(InventoryItemAddWhNotify notify)
        {
            InventoryItemAddWhNotifyUpdated.Invoke(notify);
            OnNotify(notify);
        }
        /// <summary>
        /// 仓库物品 减少
        /// </summary>
        /// <param name="notify"></param>
        protected virtual void OnInventoryItemRemoveWhNotifyUpdated(InventoryItemRemoveWhNotify notify)
        {
            InventoryItemRemoveWhNotifyUpdated.Invoke(notify);
            OnNotify(notify);
        }
        /// <summary>
        /// 仓库物品 数量改变
        /// </summary>
        /// <param name="notify"></param>
        protected virtual void OnInventoryItemWhNotifyUpdated(InventoryItemWhNotify notify)
        {
            InventoryItemWhNotifyUpdated.Invoke(notify);
            OnNotify(notify);
        }
        /// <summary>
        /// 地块的状态改变
        /// </summary>
        /// <param name="notify"></param>
        protected virtual void OnMapBlockNotifyUpdated(MapBlockNotify notify)
        {
            MapBlockNotifyUpdated.Invoke(notify);
            OnNotify(notify);
        }
        /// <summary>
        /// 矿山块的类容改变
        /// </summary>
        /// <param name="notify"></param>
        protected virtual void OnMapDemNotifyUpdated(MapDemNotify notify)
        {
            MapDemNotifyUpdated.Invoke(notify);
            OnNotify(notify);
        }
        /// <summary>
        /// 地块的大小改变
        /// </summary>
        /// <param name="notify"></param>
        protected virtual void OnMapBlocksNotifyUpdated(MapBlocksNotify notify)
        {
            MapBlocksNotifyUpdated.Invoke(notify);
            OnNotify(notify);
        }
        /// <summary>
        /// 资源更新，制作更新
        /// </summary>
        /// <param name="notify"></param>
        protected virtual void OnMapBlocksUpsertNotifyUpdated(MapBlocksUpsertNotify notify)
        {
            MapBlocksUpsertNotifyUpdated.Invoke(notify);
            OnNotify(notify);
        }
        /// <summary>
        /// 资源耗尽，制作结束
        /// </summary>
        /// <param name="notify"></param>
        protected virtual void OnMapBlocksRemoveNotifyUpdated(MapBlocksRemoveNotify notify)
        {
            MapBlocksRemoveNotifyUpdated.Invoke(notify);
            OnNotify(notify);
        }
        /// <summary>
        /// 角色列表全插入更新
        /// </summary>
        /// <param name="notify"></param>
        protected virtual void OnCharactersUpsertInfoNotifyUpdated(CharactersUpsertInfoNotify notify)
        {
            CharactersUpsertInfoNotifyUpdated.Invoke(notify);
            OnNotify(notify);
        }
        /// <summary>
        /// 属性改变
        /// </summary>
        /// <param name="notify"></param>
        protected virtual void OnCharacterAttrChangedNotifyUpdated(CharacterAttrChangedNotify notify)
        {
            CharacterAttrChangedNotifyUpdated.Invoke(notify);
            OnNotify(notify);
        }
        /// <summary>
        /// 属性全刷新
        /// </summary>
        /// <param name="notify"></param>
        protected virtual void OnCharacterAttrAllNotifyUpdated(CharacterAttrAllNotify notify)
        {
            CharacterAttrAllNotifyUpdated.Invoke(notify);
            OnNotify(notify);
        }
        /// <summary>
        /// 属性全刷新
        /// </summary>
        /// <param name="notify"></param>
        protected virtual void OnCharacterSkillNotifyUpdated(CharacterSkillNotify notify)
        {
            CharacterSkillNotifyUpdated.Invoke(notify);
            OnNotify(notify);
        }
        /// <summary>
        /// 奇遇功能解锁
        /// </summary>
        /// <param name="notify"></param>
        protected virtual void OnFuncOpenPointsNotifyUpdated(FuncOpenPointsNotify notify)
        {
            FuncOpenPointsNotifyUpdated.Invoke(notify);
            OnNotify(notify);
        }
        /// <summary>
        /// 小红点状态
        /// </summary>
        /// <param name="notify"></param>
        protected virtual void OnRedPointsNotifyUpdated(RedPointsNotify notify)
        {
            RedPointsNotifyUpdated.Invoke(notify);
            OnNotify(notify);
        }
        /// <summary>
        /// 增加BUFF
        /// </summary>
        /// <param name="notify"></param>
        protected virtual void OnAddNormalBuffNotifyUpdated(AddNormalBuffNotify notify)
        {
            AddNormalBuffNotifyUpdated.Invoke(notify);
            OnNotify(notify);
        }
        /// <summary>
        /// 删除BUFF
        /// </summary>
        /// <param name="notify"></param>
        protected virtual void OnRemoveNormalBuffNotifyUpdated(RemoveNormalBuffNotify notify)
        {
            RemoveNormalBuffNotifyUpdated.Invoke(notify);
            OnNotify(notify);
        }
        /// <summary>
        /// 技能栏改变
        /// </summary>
        /// <param name="notify"></param>
        protected virtual void OnUpdateSkillLoadItemNotifyUpdated(UpdateSkillLoadItemNotify notify)
        {
            UpdateSkillLoadItemNotifyUpdated.Invoke(notify);
            OnNotify(notify);
        }
        /// <summary>
        /// 技能改变
        /// </summary>
        /// <param name="notify"></param>
        protected virtual void OnUpdateCharacterSkillNotifyUpdated(UpdateCharacterSkillNotify notify)
        {
            UpdateCharacterSkillNotifyUpdated.Invoke(notify);
            OnNotify(notify);
        }
        /// <summary>
        /// 行动力信息
        /// </summary>
        /// <param name="notify"></param>
        protected virtual void OnActionPointNotifyUpdated(ActionPointNotify notify)
        {
            ActionPointNotifyUpdated.Invoke(notify);
            OnNotify(notify);
        }
        /// <summary>
        /// 角色经验
        /// </summary>
        /// <param name="notify"></param>
        protected virtual void OnCharactersUpsertExpNotifyUpdated(CharactersUpsertExpNotify notify)
        {
            CharactersUpsertExpNotifyUpdated.Invoke(notify);
            OnNotify(notify);
        }
        /// <summary>
        /// 功法经验
        /// </summary>
        /// <param name="notify"></param>
        protected virtual void OnSkillsExpChangedNotifyUpdated(SkillsExpChangedNotify notify)
        {
            SkillsExpChangedNotifyUpdated.Invoke(notify);
            OnNotify(notify);
        }
        /// <summary>
        /// 玩家或怪物扣除HP
        /// </summary>
        /// <param name="notify"></param>
        protected virtual void OnHpChangedNotifyUpdated(HpChangedNotify notify)
        {
            HpChangedNotifyUpdated.Invoke(notify);
            OnNotify(notify);
        }
        /// <summary>
        /// 日可获得的数据初始化
        /// </summary>
        /// <param name="notify"></param>
        protected virtual void OnCommonDayInitNotifyUpdated(CommonDayInitNotify notify)
        {
            CommonDayInitNotifyUpdated.Invoke(notify);
            OnNotify(notify);
        }
        /// <summary>
        /// 货币更改
        /// </summary>
        /// <param name="notify"></param>
        protected virtual void OnCurrencyNotifyUpdated(CurrencyNotify notify)
        {
            CurrencyNotifyUpdated.Invoke(notify);
            OnNotify(notify);
        }
        /// <summary>
        /// 所有行动力信息
        /// </summary>
        /// <param name="notify"></param>
        protected virtual void OnActionPointStaminaNotifyUpdated(ActionPointStaminaNotify notify)
        {
            ActionPointStaminaNotifyUpdated.Invoke(notify);
            OnNotify(notify);
        }
        /// <summary>
        /// 角色插入更新
        /// </summary>
        /// <param name="notify"></param>
        protected virtual void OnCharacterUpsertNotifyUpdated(CharacterUpsertNotify notify)
        {
            CharacterUpsertNotifyUpdated.Invoke(notify);
            OnNotify(notify);
        }
        /// <summary>
        /// 图鉴更新
        /// </summary>
        /// <param name="notify"></param>
        protected virtual void OnHandBookUpsertNotifyUpdated(HandBookUpsertNotify notify)
        {
            HandBookUpsertNotifyUpdated.Invoke(notify);
            OnNotify(notify);
        }
        /// <summary>
        /// 挂机派遣更新
        /// </summary>
        /// <param name="notify"></param>
        protected virtual void OnOnHookDispatchUpsertNotifyUpdated(OnHookDispatchUpsertNotify notify)
        {
            OnHookDispatchUpsertNotifyUpdated.Invoke(notify);
            OnNotify(notify);
        }
        /// <summary>
        /// 角色列表全插入更新
        /// </summary>
        /// <param name="notify"></param>
        protected virtual void OnCharactersUpsertNotifyUpdated(CharactersUpsertNotify notify)
        {
            CharactersUpsertNotifyUpdated.Invoke(notify);
            OnNotify(notify);
        }
        /// <summary>
        /// 游戏结束（清档）
        /// </summary>
        /// <param name="notify"></param>
        protected virtual void OnGameOverNotifyUpdated(GameOverNotify notify)
        {
            GameOverNotifyUpdated.Invoke(notify);
            OnNotify(notify);
        }
        /// <summary>
        /// 主节点更新
        /// </summary>
        /// <param name="notify"></param>
        protected virtual void OnMainNodeUpdateUpdated(MainNodeUpdate notify)
        {
            MainNodeUpdateUpdated.Invoke(notify);
            OnNotify(notify);
        }
        /// <summary>
        /// 通知Json state状态数据更新广播
        /// </summary>
        /// <param name="notify"></param>
        protected virtual void OnGameStatusCodeNotifyUpdated(GameStatusCodeNotify notify)
        {
            GameStatusCodeNotifyUpdated.Invoke(notify);
            OnNotify(notify);
        }
        /// <summary>
        /// 重建资源小山包
        /// </summary>
        /// <param name="notify"></param>
        protected virtual void OnPutupWarehouseNotifyUpdated(PutupWarehouseNotify notify)
        {
            PutupWarehouseNotifyUpdated.Invoke(notify);
            OnNotify(notify);
        }
        /// <summary>
        /// 生命源液 效果Buff 
        /// </summary>
        /// <param name="notify"></param>
        protected virtual void OnAddAnimaWineEffectNotifyUpdated(AddAnimaWineEffectNotify notify)
        {
            AddAnimaWineEffectNotifyUpdated.Invoke(notify);
            OnNotify(notify);
        }
        /// <summary>
        /// 生命源液 效果Buff 
        /// </summary>
        /// <param name="notify"></param>
        protected virtual void OnRemoveAnimaWineEffectNotifyUpdated(RemoveAnimaWineEffectNotify notify)
        {
            RemoveAnimaWineEffectNotifyUpdated.Invoke(notify);
            OnNotify(notify);
        }
        /// <summary>
        /// 天赋解锁
        /// </summary>
        /// <param name="notify"></param>
        protected virtual void OnTalentUnlockNotifyUpdated(TalentUnlockNotify notify)
        {
            // AddTalent's locally built notify arrives here through UpdateTalentUnlockNotify, just
            // like a server notify.
            TalentUnlockNotifyUpdated.Invoke(notify);
            OnNotify(notify);
        }
        /// <summary>
        /// 天赋解锁
        /// </summary>
        /// <param name="notify"></param>
        protected virtual void OnTalentUnlockNotifyCollectLvUpdated(TalentUnlockNotifyCollectLv notify)
        {
            TalentUnlockNotifyCollectLvUpdated.Invoke(notify);
            OnNotify(notify);
        }
        /// <summary>
        /// 解锁游戏系统
        /// </summary>
        /// <param name="notify"></param>
        protected virtual void OnUnlockGameSystemNotifyUpdated(UnlockGameSystemNotify notify)
        {
            UnlockGameSystemNotifyUpdated.Invoke(notify);
            OnNotify(notify);
        }
        /// <summary>
        /// 解锁任务
        /// </summary>
        /// <param name="notify"></param>
        protected virtual void OnUnlockQuestNotifyUpdated(UnlockQuestNotify notify)
        {
            UnlockQuestNotifyUpdated.Invoke(notify);
            OnNotify(notify);
        }
        /// <summary>
        /// 任务获取成功
        /// </summary>
        /// <param name="notify"></param>
        protected virtual void OnQuestGetNotifyUpdated(QuestGetNotify notify)
        {
            QuestGetNotifyUpdated.Invoke(notify);
            OnNotify(notify);
        }
        /// <summary>
        /// 完成任务
        /// </summary>
        /// <param name="notify"></param>
        protected virtual void OnQuestFinishNotifyUpdated(QuestFinishNotify notify)
        {
            QuestFinishNotifyUpdated.Invoke(notify);
            OnNotify(notify);
        }
        /// <summary>
        /// 任务数据全替换(职业)
        /// </summary>
        /// <param name="notify"></param>
        protected virtual void OnQuestUpsertNotifyUpdated(QuestUpsertNotify notify)
        {
            QuestUpsertNotifyUpdated.Invoke(notify);
            OnNotify(notify);
        }
        /// <summary>
        /// 任务数据全替换
        /// </summary>
        /// <param name="notify"></param>
        protected virtual void OnQuestsUpsertNotifyUpdated(QuestsUpsertNotify notify)
        {
            QuestsUpsertNotifyUpdated.Invoke(notify);
            OnNotify(notify);
        }
        /// <summary>
        /// 任务更新
        /// </summary>
        /// <param name="notify"></param>
        protected virtual void OnQuestsUpdateNotifyUpdated(QuestsUpdateNotify notify)
        {
            QuestsUpdateNotifyUpdated.Invoke(notify);
            OnNotify(notify);
        }
        /// <summary>
        /// 任务更新标记
        /// </summary>
        /// <param name="notify"></param>
        protected virtual void OnQuestsCanUpdateNotifyUpdated(QuestsCanUpdateNotify notify)
        {
            QuestsCanUpdateNotifyUpdated.Invoke(notify);
            OnNotify(notify);
        }
        /// <summary>
        /// 奇遇事件更新
        /// </summary>
        /// <param name="notify"></param>
        protected virtual void OnAdventureEventsUpdateNotifyUpdated(AdventureEventsUpdateNotify notify)
        {
            AdventureEventsUpdateNotifyUpdated.Invoke(notify);
            OnNotify(notify);
        }
        /// <summary>
        /// 解锁技能
        /// </summary>
        /// <param name="notify"></param>
        protected virtual void OnUnlockSkillNotifyUpdated(UnlockSkillNotify notify)
        {
            UnlockSkillNotifyUpdated.Invoke(notify);
            OnNotify(notify);
        }
        /// <summary>
        /// 技能仪式 脚本顺序
        /// </summary>
        /// <param name="notify"></param>
        protected virtual void OnUpdateSkillRoutineNotifyUpdated(UpdateSkillRoutineNotify notify)
        {
            UpdateSkillRoutineNotifyUpdated.Invoke(notify);
            OnNotify(notify);
        }
        /// <summary>
        /// 挑战
        /// </summary>
        /// <param name="notify"></param>
        protected virtual void OnonChallengeNotifyUpdated(onChallengeNotify notify)
        {
            // Reached both from UpdateonChallengeNotify and from SetChallengeZone, which builds
            // the notify itself once its six-second throttle lets a request through.
            onChallengeNotifyUpdated.Invoke(notify);
            OnNotify(notify);
        }
        /// <summary>
        /// 挑战结果
        /// </summary>
        /// <param name="notify"></param>
        protected virtual void OnOnChallengeResultNotifyUpdated(OnChallengeResultNotify notify)
        {
            OnChallengeResultNotifyUpdated.Invoke(notify);
            OnNotify(notify);
        }
        /// <summary>
        /// 解锁资源
        /// </summary>
        /// <param name="notify"></param>
        protected virtual void OnUnlockNotifyRefineValueUpdated(UnlockNotifyRefineValue notify)
        {
            UnlockNotifyRefineValueUpdated.Invoke(notify);
            OnNotify(notify);
        }
        /// <summary>
        /// 供需循环 解锁
        /// </summary>
        /// <param name="notify"></param>
        protected virtual void OnUnlockMaterialLoopNotifyUpdated(UnlockMaterialLoopNotify notify)
        {
            UnlockMaterialLoopNotifyUpdated.Invoke(notify);
            OnNotify(notify);
        }
        /// <summary>
        /// 配方 解锁
        /// </summary>
        /// <param name="notify"></param>
        protected virtual void OnDiscoverRecipeNotifyUpdated(DiscoverRecipeNotify notify)
        {
            DiscoverRecipeNotifyUpdated.Invoke(notify);
            OnNotify(notify);
        }
        /// <summary>
        /// 炼化经验
        /// </summary>
        /// <param name="notify"></param>
        protected virtual void OnUpdateRefineRewardNotifyUpdated(UpdateRefineRewardNotify notify)
        {
            UpdateRefineRewardNotifyUpdated.Invoke(notify);
            OnNotify(notify);
        }
        /// <summary>
        /// 炼化 解锁
        /// </summary>
        /// <param name="notify"></param>
        protected virtual void OnUnlockNotifyRecipeUpdated(UnlockNotifyRecipe notify)
        {
            UnlockNotifyRecipeUpdated.Invoke(notify);
            OnNotify(notify);
        }
        /// <summary>
        /// 装备道具更新
        /// </summary>
        /// <param name="notify"></param>
        protected virtual void OnEquipmentItemNotifyUpdated(EquipmentItemNotify notify)
        {
            EquipmentItemNotifyUpdated.Invoke(notify);
            OnNotify(notify);
        }
        /// <summary>
        /// 右下角势力界面推送的 奖励
        /// </summary>
        /// <param name="notify"></param>
        protected virtual void OnSectStatusRewardRefreshNotifyUpdated(SectStatusRewardRefreshNotify notify)
        {
            SectStatusRewardRefreshNotifyUpdated.Invoke(notify);
            OnNotify(notify);
        }
        /// <summary>
        /// 右下角势力界面推送的 可接任务
        /// </summary>
        /// <param name="notify"></param>
        protected virtual void OnSectHasQuestsRefreshNotifyUpdated(SectHasQuestsRefreshNotify notify)
        {
            SectHasQuestsRefreshNotifyUpdated.Invoke(notify);
            OnNotify(notify);
        }
        /// <summary>
        /// 城市更新
        /// </summary>
        /// <param name="notify"></param>
        protected virtual void OnCityUpsertNotifyUpdated(CityUpsertNotify notify)
        {
            CityUpsertNotifyUpdated.Invoke(notify);
            OnNotify(notify);
        }
        /// <summary>
        /// 城市更新 全部
        /// </summary>
        /// <param name="notify"></param>
        protected virtual void OnCitysUpsertNotifyUpdated(CitysUpsertNotify notify)
        {
            CitysUpsertNotifyUpdated.Invoke(notify);
            OnNotify(notify);
        }
        /// <summary>
        /// 新邮件通知
        /// </summary>
        /// <param name="notify"></param>
        protected virtual void OnHasNewMailNotifyUpdated(HasNewMailNotify notify)
        {
            HasNewMailNotifyUpdated.Invoke(notify);
            OnNotify(notify);
        }







        #region 地图相关（暂时放这儿）
        /// <summary>
        /// 地块数据
        /// </summary>
        public PlayerMapStorageData MapData
        {
            // Read-only view of _mapData; it stays null until SetMapData is called.
            get => _mapData;
        }

        /// <summary>
        /// 设置玩家地图数据
        /// </summary>
        /// <param name="mapData"></param>
        /// <exception cref="ArgumentNullException"></exception>
        public void SetMapData(PlayerMapStorageData mapData)
        {
            // A null argument throws before the field changes, so OnPlayerMapDataSet always
            // receives a non-null value.
            _mapData = mapData ?? throw new ArgumentNullException(nameof(mapData));
            // The hook runs after the assignment because OnPlayerMapDataSet reads the MapData
            // property, not just its parameter.
            OnPlayerMapDataSet(_mapData);
        }

        /// <summary>
        /// Unlike most members, this tolerates a null Data and returns 0 before SetData has been
        /// called.
        /// </summary>
        public long PlayerId => Data?.Id ?? 0;

        /// <summary>
        /// 判断是否有指定权限
        /// </summary>
        /// <param name="auth"></param>
        /// <returns></returns>
        public bool HasAuthority(DevAuthority auth)
        {
            // Needs Data to be set; returns true when Data.Auth contains auth at least once.
            return Data.Auth.Any(o => o == auth);
        }

        /// <summary>
        /// 玩家地图数据已设置
        /// </summary>
        protected virtual void OnPlayerMapDataSet(PlayerMapStorageData mapData)
        {
            // Looks up the entry for Data.CurrentMap. If several entries share a key, the first
            // one wins.
            CurrentMapData = MapData.Maps.Where(o => o.Map == Data.CurrentMap).FirstOrDefault();
            if (CurrentMapData == null)
            {
                // With no saved entry for the current map, a new one is created with the current
                // map definition's width and height and appended to MapData.Maps, so later lookups
                // find it.
                var newMapData = new PlayerMapData
                {
                    Map = Data.CurrentMap,
                    Width = Data.GetCurrentMapObject().Width,
                    Height = Data.GetCurrentMapObject().Height,
                };
                CurrentMapData = newMapData;
                MapData.Maps.Add(newMapData);
            }
            // Fog is read from the current map entry. The branch above always leaves
            // CurrentMapData non-null, so the null-conditional does not short-circuit on this
            // path.
            MapFog = CurrentMapData?.ReadFogData();
        }

        /// <summary>
        /// 当前角色所处的地图数据
        /// </summary>
        public PlayerMapData CurrentMapData { get; set; }

        /// <summary>
        /// 当前角色所处的位置迷雾数据
        /// </summary>
        public BitArray2 MapFog { get; private set; }

        /// <summary>
        /// 获取指定 选择秘境上的打卡图 地图的数据
        /// </summary>
        /// <param name="mapKey"></param>
        /// <returns></returns>
        public PlayerMapData GetMapData(string mapKey)
        {
            // Returns null when the player has no entry for mapKey and, unlike EnsureMapData,
            // never adds one.
            return MapData.Maps.Where(o => o.Map == mapKey).FirstOrDefault();
        }

        /// <summary>
        /// 获取指定秘境号上的打卡图 地图的数据
        /// </summary>
        /// <param name="mapKey"></param>
        /// <returns></returns>
        public PlayerMapData EnsureMapData(string mapKey)
        {
            // When no entry exists, one is created and stored with only Map set, so the result is
            // never null. Width and Height keep their defaults, whereas OnPlayerMapDataSet fills
            // them from the map definition.
            var data = MapData.Maps.Where(o => o.Map == mapKey).FirstOrDefault();
            if (data == null)
            {
                data = new PlayerMapData { Map = mapKey };
                MapData.Maps.Add(data);
            }
            return data;
        }

        #endregion

        #region 背包相关
        /// <summary>
        /// 当前背包网格状态
        /// </summary>
        public BagArray2<PlayerInventoryItem> InventoryGridState;

        /// <summary>
        /// 获取当前背包尺寸
        /// </summary>
        /// <returns></returns>
        public InventoryGridConfigInfo GetCurInventorySize()
        {
            // Scans InventoryGrids in list order and returns the first grid whose cell count is
            // strictly greater than MaxInventorySlot, or else the last entry.
            var gameConfigInfo = GameConfigInfo.Default;

            var maxSlot = Data.MaxInventorySlot;
            for (int i = 0; i < gameConfigInfo.InventoryGrids.Count; i++)
            {
                var gridInfo = gameConfigInfo.InventoryGrids[i];
                // Example with grids 4x4 (16), 6x6 (36) and 8x8 (64): MaxInventorySlot 16 gives
                // 6x6, because 16 is not greater than 16; 20 also gives 6x6; 64 or more reaches
                // the fallback below and gives 8x8.
                var slot = gridInfo.Height * gridInfo.Width;
                if (slot > maxSlot)
                {
                    return gridInfo;
                }
            }
            return gameConfigInfo.InventoryGrids[gameConfigInfo.InventoryGrids.Count - 1];
        }

        /// <summary>
        /// 查询空的背包格子   w,h 是要查找的尺寸
        /// </summary>
        public InventoryGridRect FindEmptyInventoryGrid(int w, int h)
        {
            // Searches only inside the current size, rows top to bottom and columns left to right,
            // so the first fit found has the top-most, then left-most, top-left corner.
            var inventorySize = GetCurInventorySize();

            var find = false;
            for (int y = 0; y < inventorySize.Height; y++)
            {
                for (int x = 0; x < inventorySize.Width; x++)
                {
                    // IsInRange takes (x, y) while the indexer takes [y, x]. An out-of-range
                    // column ends the scan of that row.
                    if (!InventoryGridState.IsInRange(x, y))
                    {
                        break;
                    }

                    PlayerInventoryItem item = InventoryGridState[y, x];
                    // An empty cell is a candidate top-left corner. Every cell of the w by h block
                    // starting there must be in range and empty for the candidate to be accepted.
                    if (item == null)
                    {
                        find = true;
                        for (int ny = 0; ny < h; ny++)
                        {
                            for (int nx = 0; nx < w; nx++)
                            {
                                item = InventoryGridState[y + ny, x + nx];
                                if (!InventoryGridState.IsInRange(x + nx, y + ny))
                                {
                                    find = false;
                                    break;
                                }

                                if (item != null)
                                {
                                    find = false;
                                    break;
                                }
                            }
                            if (!find)
                            {
                                break;
                            }
                        }

                        // Example: in a 4-wide row 0 whose columns 0 and 1 are filled, a 2x1
                        // search skips x = 0 and 1, then at x = 2 finds (2,0) and (3,0) empty and
                        // returns U = 2, V = 0, W = 2, H = 1.
                        if (find)
                        {
                            var rect = new InventoryGridRect();
                            rect.U = x;
                            rect.V = y;
                            rect.W = w;
                            rect.H = h;

                            return rect;
                        }
                    }
                }

                if (find)
                {
                    break;
                }
            }

            // Null means no free block of the requested size exists inside the current grid.
            return null;
        }

        /// <summary>
        /// 设置背包网格状态, true表示增加物品，false表示移除物品;  width，height 为item节点占据的地方
        /// </summary>
        public bool SetInventoryGridState(PlayerInventoryItem item, int u, int v, int w, int h,bool Display = true)
        {
            // A non-null item is added. A missing Rid is generated first, U and V are stored, and
            // the item is appended to Data.InventoryItems without a duplicate check, so adding the
            // same item twice lists it twice.
            if(item != null)
            {
                if (string.IsNullOrEmpty(item.Rid))
                    item.Rid = CreatItemRid(out item.NumRid,item.Item);

                item.V = v;
                item.U = u;
                Data.InventoryItems.Add(item);
                // Items with Display false are recorded with their u and v but take no grid cells.
                if (Display)
                {
                    for (int y = 0; y < h; y++)
                    {
                        for (int x = 0; x < w; x++)
                        {
                            InventoryGridState[v + y, u + x] = item;
                        }
                    }
                }
                // The return value tells which branch ran, true for an add and false for a
                // removal; it does not report success.
                return true;
            }
            else
            {
                // A null item clears the w by h block starting at (u, v), then removes every
                // listed item whose U and V equal u and v, that is, whose top-left corner is that
                // cell.
                for (int y = 0; y < h; y++)
                {
                    for (int x = 0; x < w; x++)
                    {
                        InventoryGridState[v + y, u + x] = item;
                    }
                }
                Data.InventoryItems.RemoveAll(o => o.U == u && o.V == v);
                return false;
            }
        }

        /// <summary>
        /// 检查指定道具的合并场所，  输入item是传进来的道具
        /// <returns>返回与item 相等的道具，没有返回 null</returns>
        /// </summary>
        public PlayerInventoryItem CheckInventoryItemsEqual(PlayerInventoryItem item)
        {
            // Only items with the same Item id are candidates. The first one that
            // CheckInventoryItemEqual accepts is returned; otherwise, including when none share
            // the id, the result is null.
            var ffdList = Data.InventoryItems.FindAll(o => o.Item == item.Item);
            foreach (var list in ffdList)
            {
                if (CheckInventoryItemEqual(list, item))
                {
                    return list;
                }
            }
            return null;
        }

        /// <summary>
        /// 检查Item相等（若传 InventoryItem 未初始化时数据异常）
        /// </summary>
        public bool CheckInventoryItemEqual(PlayerInventoryItem a, PlayerInventoryItem b)
        {
            // If either side is null, the two items do not compare as equal.
            if (a == null || b == null)
                return false;
            var a1 = false;
            if (a.ElementValue != null || b.ElementValue != null)
            {
                a1 = a.ElementValue == b.ElementValue;
            }

            var a2 = a.Type == b.Type;

            var a3 = false;
            if (a.GetProperties() != null || b.GetProperties() != null)
            {
                a3 = a.GetProperties() == b.GetProperties();
            }

            // a4 is the difference between the two expiry times; the method can return true only
            // when it is exactly zero seconds.
            var a4 = a.Validtime - b.Validtime;

            if (!a1 && !a2 && !a3 && a4.TotalSeconds == 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// 分离物品, 移出真实数量并且采用新的Rid生成
        /// </summary>
        /// <param name="item"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public PlayerInventoryItem SplitItem(PlayerInventoryItem item, int count)
        {
            // Returns null for a null item or when count exceeds item.Count. A count equal to
            // item.Count is allowed and yields a copy of the whole stack.
            if (item == null || item.Count < count)
                return null;

            var inventoryItem = new PlayerInventoryItem();
            // The new item is filled from item by ClonePlayerInventoryItem and then given count;
            // this method leaves item.Count unchanged.
            PlayerInventoryItem.ClonePlayerInventoryItem(item, inventoryItem, true);
            inventoryItem.Count = count;
            return inventoryItem;
        }
        
        /// <summary>
        /// 获取天赋的前置关系表
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, string> GetTalentPrecondition()
        {
            // Walks every Talent definition and recursively records which talent unlocks which.
            // Example: if A unlocks B and C, and B unlocks D, the map holds B to A, C to A and D
            // to B.
            var Talent = Melvitor.DataStorage.GetObjects<Talent>();
            foreach(var talent in Talent)
            {
                SetTalentPrecondition(talent.talent);
            }
            return _preconditionTalent;
        }

        private void SetTalentPrecondition(string talentId)
        {
            // A null or empty id, or an id with no TalentInfo, ends that branch of the recursion.
            if (string.IsNullOrEmpty(talentId))
                return;

            var info = Melvitor.DataStorage.GetObject<TalentInfo>(talentId);

            if (info == null)
                return;

            // Both unlock lists are merged, so a talent reached through either one gets this
            // talent as its prerequisite.
            var unlock = new List<string>();
            unlock.AddRange(info.Unlocks);
            unlock.AddRange(info.Unlocks1);

            foreach (var t in unlock)
            {
                // Recursion descends into each unlocked talent, so a talent reachable from several
                // roots is visited again and its entry rewritten each time.
                _preconditionTalent[t] = info.Id;
                SetTalentPrecondition(t);
            }
        }

        /// <summary>
        /// 得到前置ID
        /// </summary>
        /// <param name="talentId">点击天赋ID</param>
        /// <returns>前置ID</returns>
        public string GetPrecondition(string talentId)
        {
            // Returns the prerequisite id, or an empty string when none is recorded, as for a root
            // talent. A null talentId throws, because Dictionary does not accept null keys.
            if (_preconditionTalent.ContainsKey(talentId))
                return _preconditionTalent[talentId];
            return "";
         }
        /// <summary>
        /// 增加天赋，如果已经存在
        /// </summary>
        /// <param name="talent">天赋ID</param>
        /// <returns>是否增加成功</returns>
        public bool AddTalent(string talent)
        {
            // HashSet.Add returns false for a talent already known, which skips the list write and
            // the notify, so this method never adds a duplicate to Data.Talents.
            if (_talents.Add(talent))
            {
                Data.Talents.Add(talent);
                // Raises TalentUnlockNotifyUpdated and OnNotify through the normal update path.
                UpdateTalentUnlockNotify(new TalentUnlockNotify { Talent = talent });
                return true;
            }
            return false;
        }

        /// <summary>
        /// 角色是否包含指定天赋
        /// </summary>
        public bool ContainsTalent(string talent)
        {
            // An empty requirement counts as met, so a caller can pass an unset prerequisite and
            // get true.
            if (string.IsNullOrEmpty(talent))
                return true;

            return _talents.Contains(talent);
        }

        /// <summary>
        /// 列出天赋
        /// </summary>
        public IEnumerable<string> Talents => Data.Talents;

        /// <summary>
        /// 开启系统
        /// </summary>
        public bool OpenSystem(GameSystemType systemType)
        {
            // Only a first add writes Data.GameSystems; a repeated system returns false.
            if (_gameSystems.Add(systemType))
            {
                Data.GameSystems.Add(systemType);
                return true;
            }
            return false;
        }

        /// <summary>
        /// 系统是否已开启
        /// </summary>
        public bool ContainsSystem(GameSystemType systemType)
        {
            // GameSystemType.None is never reported as open, even after it has been added with
            // OpenSystem.
            if (systemType == GameSystemType.None)
                return false;

            return _gameSystems.Contains(systemType);
        }

        /// <summary>
        /// 系统列表
        /// </summary>
        public IEnumerable<GameSystemType> GameSystems => Data.GameSystems;

        /// <summary>
        /// 增加已知的功法，如果已经存在
        /// </summary>
        /// <param name="skill">功法ID</param>
        /// <returns>是否增加成功</returns>
        public bool AddSkill(string skill)
        {
            // Writes Data.Skills only the first time a skill is seen; a known skill returns false.
            if (_skill.Add(skill))
            {
                Data.Skills.Add(skill);
                return true;
            }
            return false;
        }

        /// <summary>
        /// 角色是否包含指定功法
        /// </summary>
        public bool ContainsSkill(string skill)
        {
            // Unlike ContainsTalent, an empty skill id is reported as not known.
            if (string.IsNullOrEmpty(skill))
                return false;

            return _skill.Contains(skill);
        }

        /// <summary>
        /// 列出功法
        /// </summary>
        public IEnumerable<string> Skill => Data.Skills;

        /// <summary>
        /// 增加已知的配方，如果已经存在
        /// </summary>
        /// <param name="recipes">配方ID</param>
        /// <returns>是否增加成功</returns>
        public bool AddRecipes(string recipes)
        {
            // A new recipe is stored as a RecipData holding just its id; AddRecipesExp adds
            // experience to it later.
            if (_recipes.Add(recipes))
            {
                Data.Recipes.Add(new RecipData(recipes) {});
                return true;
            }
            return false;
        }

        /// <summary>
        /// 增加已知的配方，如果已经存在在Data增加经验
        /// </summary>
        /// <param name="recipes">配方ID</param>
        /// <param name="exp">经验</param>
        public void AddRecipesExp(string recipes,int exp)
        {
            // Finds the first RecipData with this id. An unknown recipe is ignored and no entry is
            // created, so AddRecipes must run first for the experience to count.
            var a = Data.Recipes.FindIndex(o => o.RecipeId == recipes);
            if (a >= 0)
            {
                Data.Recipes[a].AddExp(exp);
            }
        }

        /// <summary>
        /// 角色是否包含指定配方
        /// </summary>
        public bool ContainsRecipes(string recipes)
        {
            // An empty id answers false, as for skills.
            if (string.IsNullOrEmpty(recipes))
                return false;

            return _recipes.Contains(recipes);
        }

        /// <summary>
        /// 得到指定位置的道具
        /// </summary>
        public PlayerInventoryItem GetToolItem(EquipLocation pos)
        {
            // Maps the five equip locations Pos_0 to Pos_4 to the matching ToolItems slot; any
            // other location returns null.
            if (pos == EquipLocation.Pos_0)
            {
                return Data.ToolItems.ToolItem0;
            }
            else if (pos == EquipLocation.Pos_1)
            {
                return Data.ToolItems.ToolItem1;
            }
            else if (pos == EquipLocation.Pos_2)
            {
                return Data.ToolItems.ToolItem2;
            }
            else if (pos == EquipLocation.Pos_3)
            {
                return Data.ToolItems.ToolItem3;
            }
            else if (pos == EquipLocation.Pos_4)
            {
                return Data.ToolItems.ToolItem4;
            }
            return null;
        }

        /// <summary>
        /// 设置指定位置的道具，若道具为null将卸载
        /// </summary>
        public void SetToolItem(EquipLocation pos, PlayerInventoryItem item)
        {
            // Same mapping as GetToolItem. A null item empties the slot, and any other location is
            // ignored without an error.
            if (pos == EquipLocation.Pos_0)
            {
                Data.ToolItems.ToolItem0 = item;
            }
            else if (pos == EquipLocation.Pos_1)
            {
                Data.ToolItems.ToolItem1 = item;
            }
            else if (pos == EquipLocation.Pos_2)
            {
                Data.ToolItems.ToolItem2 = item;
            }
            else if (pos == EquipLocation.Pos_3)
            {
                Data.ToolItems.ToolItem3 = item;
            }
            else if (pos == EquipLocation.Pos_4)
            {
                Data.ToolItems.ToolItem4 = item;
            }
        }

        /// <summary>
        /// 得到指定的商品桶
        /// </summary>
        public List<ShopItem> GetShopItemsByGroup(int groupId)
        {
            // Filters every ShopItem definition by GroupId on each call; an unknown group gives an
            // empty list.
            return Melvitor.DataStorage.GetObjects<ShopItem>().Where(o => o.GroupId == groupId).ToList();
        }
        /// <summary>
        /// 挑战间隔
        /// </summary>
        DateTime ChallengeTime;
        /// <summary>
        /// Allows one challenge request per six seconds, tracked in the ChallengeTime field above.
        /// An accepted request raises onChallengeNotifyUpdated with the zone id, tactics level and
        /// skills.
        /// </summary>
        public bool SetChallengeZone(string FbId, int tactics = 0, List<string> Skills = null)
        {
            bool Send = true;
            var times = DateTime.UtcNow;
            // ChallengeTime starts as default(DateTime), whose Ticks are 0, so the first call
            // always sends and records the time.
            if (ChallengeTime.Ticks == 0)
            {
                ChallengeTime = times;
            }
            else
            {
                // Later calls send only when at least six seconds have passed since the last
                // accepted call, and refused calls do not move the timestamp. Example: after a
                // call accepted at t = 0, a call at t = 4 is refused and one at t = 6.5 is sent,
                // restarting the window there.
                Send = (times - ChallengeTime).TotalSeconds >= 6;
                if (Send)
                    ChallengeTime = times;
            }
            if (Send)
            {
                // Skills may be null; the notify carries the arguments as given.
                OnonChallengeNotifyUpdated(new onChallengeNotify { FbId = FbId, DemonizingSkills = Skills, TacticsLv = tactics });
            }
            // False tells the caller the throttle dropped the request.
            return Send;
        }
        /// <summary>
        /// 增加已经挑战了的秘境，如果已经存在
        /// </summary>
        public bool AddTrialZone(string FbId)
        {
            // Writes Data.TrialZone only on a first add; a zone already known returns false.
            if (_trialZone.Add(FbId))
            {
                Data.TrialZone.Add(FbId);
                return true;
            }
            return false;
        }

        /// <summary>
        /// 角色是否包含已挑战秘境
        /// </summary>
        public bool ContainsTrialZone(string FbId)
        {
            // An empty id counts as already challenged and returns true.
            if (string.IsNullOrEmpty(FbId))
                return true;

            return _trialZone.Contains(FbId);
        }

        /// <summary>
        /// 创建唯一的RID
        /// </summary>
        /// <returns></returns>
        public string CreatItemRid(out int numRid,string param = "item")
        {
            // UidSort is incremented before use, so the counter moves on every call, even if the
            // returned Rid is never stored.
            Data.UidSort++;
            // numRid receives the same counter value, cast to int.
            numRid = (int)Data.UidSort;
            // The format is prefix, then timestamp, then T, then counter; for example, prefix
            // sword, timestamp N and counter 7 give swordNT7. The callers in this class pass the
            // item id as the prefix.
            return param + TimeHelper.DateTimeToLongTimeStamp().ToString() + "T"+ Data.UidSort.ToString();
        }

        /// <summary>
        /// 获取所以KetValue数据
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public int GetKeyData(string key)
        {
            // A missing key is inserted with value 0 before 0 is returned, so reading a key also
            // creates it in Data.KeyNum.
            var a = Data.KeyNum.Where(o => o.Key.Equals(key)).FirstOrDefault();
            if (a == null)
            {
                Data.KeyNum.Add(new KeyValue { Key = key, Value = 0 });
                return 0;
            }
            return a.Value;
        }
        /// <summary>
        /// 更新KetValue数据
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public void SetKeyData(string key ,int value)
        {
            // Upsert: an absent key is added with 0, then the value is written to the found or new
            // entry.
            var a = Data.KeyNum.Where(o => o.Key.Equals(key)).FirstOrDefault();
            if(a == null)
            {
                a = (new KeyValue { Key = key, Value = 0 });
                Data.KeyNum.Add(a);
            }
            a.Value = value;
        }

        /// <summary>
        /// 检查更新KeyValue的数据
        /// </summary>
        public List<KeyValue> ReCheckKeyData()
        {
            /// 需要返回的修改数据
            var ffdList = new List<KeyValue>();

            // Evaluates the switch groups in list order. A group passes when every listener key
            // currently equals its expected value, and a group with no listeners passes.
            var kvList = Melvitor.DataStorage.GetObjects<KeyValueSwitchGroupInfo>().ToList();
            // Because the groups run in order, a later group's listeners see the values an earlier
            // group just wrote, and the same KeyValue object can appear more than once in the
            // result.
            for (int i = 0; i < kvList.Count;i++)
            {
                var kv = kvList[i];
                bool isOk = true;
                for (int j = 0; j < kv.Listeners.Count;j++)
                {
                    // GetKeyData inserts unknown listener keys as 0, so checking a group can add
                    // keys to Data.KeyNum.
                    if (GetKeyData(kv.Listeners[j].Key) != kv.Listeners[j].Value)
                    {
                        isOk = false;
                        break;
                    }
                }
                if (isOk)
                {
                    // For a passing group, the Conform values are written and only entries whose
                    // value actually changed are returned. Example: with listener A = 1 and
                    // conform B = 2, when A is 1 and B is 0, B becomes 2 and is returned.
                    for (int k = 0;k< kv.Conform.Count;k++)
                    {
                        var ff = kv.Conform[k];

                        var bb = Data.KeyNum.Where(o => o.Key.Equals(ff.Key)).FirstOrDefault();
                        if (bb == null)
                        {
                            bb = (new KeyValue { Key = ff.Key, Value = 0 });
                            Data.KeyNum.Add(bb);
                        }
                        if (bb.Value != ff.Value)
                        {
                            bb.Value = ff.Value;
                            ffdList.Add(bb);
                        }
                    }
                }
                /// 检测不成功 设置为不符合时的数据
                else
                {
                    // For a failing group, the UnConform values are written and every entry is
                    // returned, even one that already held that value. With unconform B = 0 and B
                    // already 0, B is still returned.
                    for (int k = 0; k < kv.UnConform.Count; k++)
                    {
                        var ff = kv.UnConform[k];

                        var bb = Data.KeyNum.Where(o => o.Key.Equals(ff.Key)).FirstOrDefault();
                        if (bb == null)
                        {
                            bb = (new KeyValue { Key = ff.Key, Value = 0 });
                            Data.KeyNum.Add(bb);
                        }
                        bb.Value = ff.Value;
                        ffdList.Add(bb);
                    }
                }
            }

            // Builds a key:value, list of the returned entries for the debug log; an empty result
            // logs an empty string.
            string strVa = "";
            for (int m = 0; m < ffdList.Count; m++)
            {
                var str = ffdList[m];
                strVa += string.Format("{0}:{1},", str.Key, str.Value);
            }

            Melvitor.Logs.LogDebug(strVa);

            // Returns the KeyValue objects held in Data.KeyNum, so changing them changes the
            // player's data.
            return ffdList;
        }
        #endregion

    }
}
