/*
 * Builds the type table that maps each CoreModel class and enum to a fixed id and to its read,
 * write, clone, equality and exchange delegates. The resulting infos are kept in static fields for
 * direct use. Initialize must run before any of these fields is read: until then they are null.
 * The delegate bodies later in this class call ShopItemTypeInfo,
 * InventoryModelFormatter.PlayerInventoryItemTypeInfo and others through such fields. Every one of
 * those bodies reads and writes fields by fixed node names, copies lists element by element and
 * compares lists by count and then by position.
 */
using System.Collections.Generic;
using Melvitor;
using ZalreRen.Models.InventoryModels;

namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// The CoreModel type family: every class of this namespace that carries its own Read, Write,
    /// Clone, ObjectEquals and Exchange methods, the classes marked
    /// [FormatterOverride(typeof(CoreModelFormatter))] whose methods are kept here, and the enums
    /// of the namespace. The family id and name are the ones CoreModelUpdaterFamily (002) listens
    /// on. Each type id is fixed (derived once from the type's full name), so client and server
    /// stand-in, which both run this registration, agree on it.
    /// </summary>
    public class CoreModelFormatter : IInitialize
    {
        /// <summary>
        /// Like every field below, this is assigned once by Initialize and is null before that, so
        /// code that dereferences it earlier throws a NullReferenceException.
        /// </summary>
        public static ClassTypeInfo ActPointMoveRefreshTypeInfo;
        public static ClassTypeInfo ActionPointNotifyTypeInfo;
        public static ClassTypeInfo ActionPointStaminaNotifyTypeInfo;
        public static ClassTypeInfo ActionPointUnitsTypeInfo;
        public static ClassTypeInfo ActivateGridInfoTypeInfo;
        public static ClassTypeInfo ActivateWarehouseGridTypeInfo;
        public static ClassTypeInfo ActivateWarehouseGridResultTypeInfo;
        public static ClassTypeInfo ActiveCharacterFightTypeInfo;
        public static ClassTypeInfo ActiveCharacterFightResultTypeInfo;
        public static ClassTypeInfo ActivityValendarCellDataTypeInfo;
        public static ClassTypeInfo ActivityValendarInfoTypeInfo;
        public static ClassTypeInfo AddItemsTypeInfo;
        public static ClassTypeInfo AddItemsResultTypeInfo;
        public static ClassTypeInfo AddNormalBuffNotifyTypeInfo;
        public static ClassTypeInfo AddServerStateLogTypeInfo;
        public static ClassTypeInfo AddServerStateLogsTypeInfo;
        public static ClassTypeInfo AdventureEventProbInfoTypeInfo;
        public static ClassTypeInfo AiPosCellTypeInfo;
        public static ClassTypeInfo AllCurrencyValueTypeInfo;
        public static ClassTypeInfo AnimaWineConfigInfoTypeInfo;
        public static ClassTypeInfo AnimeWineTypeTypeInfo;
        public static ClassTypeInfo ApTimeInfoTypeInfo;
        public static ClassTypeInfo BagStorageDataTypeInfo;
        public static ClassTypeInfo BanWordsInfoTypeInfo;
        public static ClassTypeInfo BattleSettingTypeInfo;
        public static ClassTypeInfo BindBackPosTypeInfo;
        public static ClassTypeInfo BindBackPosResultTypeInfo;
        public static ClassTypeInfo BreakSkillCellInfoTypeInfo;
        public static ClassTypeInfo BreakSkillEventInfoTypeInfo;
        public static ClassTypeInfo BuildingInfoTypeInfo;
        public static ClassTypeInfo BuyOutShopItemTypeInfo;
        public static ClassTypeInfo BuyShopItemTypeInfo;
        public static ClassTypeInfo BuyShopItemResultTypeInfo;
        public static ClassTypeInfo BuySoldItemTypeInfo;
        public static ClassTypeInfo BuySoldItemResultTypeInfo;
        public static ClassTypeInfo CharacterAttrAllNotifyTypeInfo;
        public static ClassTypeInfo CharacterAttrChangedTypeInfo;
        public static ClassTypeInfo CharacterAttrChangedNotifyTypeInfo;
        public static ClassTypeInfo CharacterBaseInfoTypeInfo;
        public static ClassTypeInfo CharacterDynamicAttrTypeInfo;
        public static ClassTypeInfo CharacterEleAttrLockLimitInfoTypeInfo;
        public static ClassTypeInfo CharacterEleAttrSkillInfoTypeInfo;
        public static ClassTypeInfo CharacterInfoTypeInfo;
        public static ClassTypeInfo CharacterLvInfoTypeInfo;
        public static ClassTypeInfo CharacterSkillTypeInfo;
        public static ClassTypeInfo CharacterSkillNotifyTypeInfo;
        public static ClassTypeInfo CharacterTemplateInfoTypeInfo;
        public static ClassTypeInfo CharacterUpsertNotifyTypeInfo;
        public static ClassTypeInfo CharactersUpsertExpNotifyTypeInfo;
        public static ClassTypeInfo CharactersUpsertInfoNotifyTypeInfo;
        public static ClassTypeInfo CharactersUpsertNotifyTypeInfo;
        public static ClassTypeInfo CityShopBuyoutItemDataTypeInfo;
        public static ClassTypeInfo CityShopItemDataTypeInfo;
        public static ClassTypeInfo ClearRedPointTypeInfo;
        public static ClassTypeInfo ClearRedPointResultTypeInfo;
        public static ClassTypeInfo CollectActInfoTypeInfo;
        public static ClassTypeInfo CollectActionValueTypeInfo;
        public static ClassTypeInfo CollectLvRewardsInfoTypeInfo;
        public static ClassTypeInfo CollectPlaceTypeInfo;
        public static ClassTypeInfo CollectPlaceInfoTypeInfo;
        public static ClassTypeInfo CollectToolLvValuesTypeInfo;
        public static ClassTypeInfo CommonCountInfoTypeInfo;
        public static ClassTypeInfo CommonDayInitNotifyTypeInfo;
        public static ClassTypeInfo CommonGameDifficultyTypeInfo;
        public static ClassTypeInfo CommonGameDifficultyInfoTypeInfo;
        public static ClassTypeInfo CreateCharacterTypeInfo;
        public static ClassTypeInfo CreateCharacterResultTypeInfo;
        public static ClassTypeInfo CreateRoleRandTypeInfo;
        public static ClassTypeInfo CreateRoleRandResultTypeInfo;
        public static ClassTypeInfo CurrencyItemTypeInfo;
        public static ClassTypeInfo CurrencyNotifyTypeInfo;
        public static ClassTypeInfo DateCharacterDialogInfoTypeInfo;
        public static ClassTypeInfo DateCharacterDrinkActionInfoTypeInfo;
        public static ClassTypeInfo DateCharacterExInfoTypeInfo;
        public static ClassTypeInfo DateCharacterFavorabilityLvInfoTypeInfo;
        public static ClassTypeInfo DateCharacterInfoTypeInfo;
        public static ClassTypeInfo DrinkDescInfoTypeInfo;
        public static ClassTypeInfo DrinkNumInfoTypeInfo;
        public static ClassTypeInfo DuringApTimeTypeInfo;
        public static ClassTypeInfo DuringApTime1TypeInfo;
        public static ClassTypeInfo EquipmentLevelUpTypeInfo;
        public static ClassTypeInfo ExpChangedTypeInfo;
        public static ClassTypeInfo FavorabilityDialogTypeInfo;
        public static ClassTypeInfo FavorabilityGiftInfoTypeInfo;
        public static ClassTypeInfo FavorabilityInfoTypeInfo;
        public static ClassTypeInfo FavorabilityRewardTypeInfo;
        public static ClassTypeInfo FavorabilityValueTypeInfo;
        public static ClassTypeInfo FeedBackDescTypeInfo;
        public static ClassTypeInfo FeedBackInfoTypeInfo;
        public static ClassTypeInfo FlowerDrinkActionAddNumInfoTypeInfo;
        public static ClassTypeInfo FlowerDrinkActionInfoTypeInfo;
        public static ClassTypeInfo FuncOpenInfoTypeInfo;
        public static ClassTypeInfo FuncOpenPointsNotifyTypeInfo;
        public static ClassTypeInfo FunctionOpenManagerTypeInfo;
        public static ClassTypeInfo GameConfigInfoTypeInfo;
        public static ClassTypeInfo GameOverNotifyTypeInfo;
        public static ClassTypeInfo GameStatusCodeInfoTypeInfo;
        public static ClassTypeInfo GameStatusCodeNotifyTypeInfo;
        public static ClassTypeInfo GenCharactersTypeInfo;
        public static ClassTypeInfo GenCharactersInfoTypeInfo;
        public static ClassTypeInfo GenCharactersInfoResultTypeInfo;
        public static ClassTypeInfo GenCharactersResultTypeInfo;
        public static ClassTypeInfo GenHandBooksTypeInfo;
        public static ClassTypeInfo GenHandBooksResultTypeInfo;
        public static ClassTypeInfo GenMonsterLogbookTypeInfo;
        public static ClassTypeInfo GenMonsterLogbookResultTypeInfo;
        public static ClassTypeInfo GetActivityValendarResultTypeInfo;
        public static ClassTypeInfo GetAllItemsTypeInfo;
        public static ClassTypeInfo GetAllItemsResultTypeInfo;
        public static ClassTypeInfo GetAllItemsWhTypeInfo;
        public static ClassTypeInfo GetAllItemsWhResultTypeInfo;
        public static ClassTypeInfo GetAnswerRewardTypeInfo;
        public static ClassTypeInfo GetAnswerRewardResultTypeInfo;
        public static ClassTypeInfo GetCharactersAllAttrTypeInfo;
        public static ClassTypeInfo GetCharactersAllAttrResultTypeInfo;
        public static ClassTypeInfo GetCharactersAllDataTypeInfo;
        public static ClassTypeInfo GetCharactersAllDataResultTypeInfo;
        public static ClassTypeInfo GetLimitRewardTypeInfo;
        public static ClassTypeInfo GetLimitRewardResultTypeInfo;
        public static ClassTypeInfo GetOnHookDispatchResultTypeInfo;
        public static ClassTypeInfo GetOnHookDispatchRewardResultTypeInfo;
        public static ClassTypeInfo GetOnHookRefreshResultTypeInfo;
        public static ClassTypeInfo GetOnHookWorkerResultTypeInfo;
        public static ClassTypeInfo GetShopDataTypeInfo;
        public static ClassTypeInfo GetShopDataResultTypeInfo;
        public static ClassTypeInfo GetStudyAchievementDataTypeInfo;
        public static ClassTypeInfo GetStudyAchievementDataResultTypeInfo;
        public static ClassTypeInfo GetStudyAchievementRewardTypeInfo;
        public static ClassTypeInfo GetStudyAchievementRewardResultTypeInfo;
        public static ClassTypeInfo GetTalentAllDataTypeInfo;
        public static ClassTypeInfo GetTalentAllDataResultTypeInfo;
        public static ClassTypeInfo GetTrafficPosTypeInfo;
        public static ClassTypeInfo GetTrafficPosResultTypeInfo;
        public static ClassTypeInfo HandBookBigInfoTypeInfo;
        public static ClassTypeInfo HandBookCellDataTypeInfo;
        public static ClassTypeInfo HandBookInfoTypeInfo;
        public static ClassTypeInfo HandBookRewarTypeInfo;
        public static ClassTypeInfo HandBookRewardResultTypeInfo;
        public static ClassTypeInfo HandBookUpsertNotifyTypeInfo;
        public static ClassTypeInfo HelpManualConfigInfoTypeInfo;
        public static ClassTypeInfo HelpManualStepTypeInfo;
        public static ClassTypeInfo HotelInfoTypeInfo;
        public static ClassTypeInfo HpChangedTypeInfo;
        public static ClassTypeInfo HpChangedNotifyTypeInfo;
        public static ClassTypeInfo Int2TypeInfo;
        public static ClassTypeInfo InventoryGridConfigInfoTypeInfo;
        public static ClassTypeInfo ItemOperatorAgrTypeInfo;
        public static ClassTypeInfo JoinInApcCharactersTypeInfo;
        public static ClassTypeInfo JoinInApcCharactersResultTypeInfo;
        public static ClassTypeInfo JoinInCharactersTypeInfo;
        public static ClassTypeInfo JoinInCharactersResultTypeInfo;
        public static ClassTypeInfo KeyValueTypeInfo;
        public static ClassTypeInfo LimitRewardItemTypeInfo;
        public static ClassTypeInfo LoginBaseAttrTypeInfo;
        public static ClassTypeInfo LoginBaseMapTypeInfo;
        public static ClassTypeInfo LoginRoleBaseInfoTypeInfo;
        public static ClassTypeInfo LoginRoleOtherInfoTypeInfo;
        public static ClassTypeInfo LvConstInfoTypeInfo;
        public static ClassTypeInfo MainNodeUpdateTypeInfo;
        public static ClassTypeInfo MainPlayerExInfoTypeInfo;
        public static ClassTypeInfo MainStoryToNextTypeInfo;
        public static ClassTypeInfo MaterialAccumulatedTypeInfo;
        public static ClassTypeInfo MaterialAreaInfoTypeInfo;
        public static ClassTypeInfo MaterialInfoTypeInfo;
        public static ClassTypeInfo MaterialRewardPoolConfigTypeInfo;
        public static ClassTypeInfo MonsterIconInfoTypeInfo;
        public static ClassTypeInfo NameFirstWordInfoTypeInfo;
        public static ClassTypeInfo NameSecondWordInfoTypeInfo;
        public static ClassTypeInfo NameWordInfoTypeInfo;
        public static ClassTypeInfo NameWordsInfoTypeInfo;
        public static ClassTypeInfo NewPlayerCharacterItemTypeInfo;
        public static ClassTypeInfo NormalBuffTypeInfo;
        public static ClassTypeInfo NormalBuffManagerTypeInfo;
        public static ClassTypeInfo NpcAiInfoTypeInfo;
        public static ClassTypeInfo NpcCharacterExInfoTypeInfo;
        public static ClassTypeInfo NpcDynamicInfoTypeInfo;
        public static ClassTypeInfo NpcPoolInfoTypeInfo;
        public static ClassTypeInfo NpcPoolItemInfoTypeInfo;
        public static ClassTypeInfo NpcPoolLvConditionTypeInfo;
        public static ClassTypeInfo NpcQuestInfoTypeInfo;
        public static ClassTypeInfo NpcQuestsExInfoTypeInfo;
        public static ClassTypeInfo NpcShopExInfoTypeInfo;
        public static ClassTypeInfo NumRangeInfoTypeInfo;
        public static ClassTypeInfo ObstacleInfoTypeInfo;
        public static ClassTypeInfo OnHookDispatchInfoTypeInfo;
        public static ClassTypeInfo OnHookDispatchOrderInfoTypeInfo;
        public static ClassTypeInfo OnHookDispatchUpsertNotifyTypeInfo;
        public static ClassTypeInfo OrderCellDataTypeInfo;
        public static ClassTypeInfo PL_CostValueTypeInfo;
        public static ClassTypeInfo PL_DescTypeInfo;
        public static ClassTypeInfo PL_LvInfoTypeInfo;
        public static ClassTypeInfo PartnerCharacterExInfoTypeInfo;
        public static ClassTypeInfo PartnerDynamicInfoTypeInfo;
        public static ClassTypeInfo PlayerActivityValendarTypeInfo;
        public static ClassTypeInfo PlayerBagStorageDataTypeInfo;
        public static ClassTypeInfo PlayerBreakSkillEventTypeInfo;
        public static ClassTypeInfo PlayerCharacterDataTypeInfo;
        public static ClassTypeInfo PlayerCharacterItemTypeInfo;
        public static ClassTypeInfo PlayerCharacterItemInfoTypeInfo;
        public static ClassTypeInfo PlayerCharacterLvItemTypeInfo;
        public static ClassTypeInfo PlayerCityShopDataCellTypeInfo;
        public static ClassTypeInfo PlayerConfigTypeInfo;
        public static ClassTypeInfo PlayerDataTypeInfo;
        public static ClassTypeInfo PlayerDateCharacterItemTypeInfo;
        public static ClassTypeInfo PlayerHandBookTypeInfo;
        public static ClassTypeInfo PlayerInternalDataTypeInfo;
        public static ClassTypeInfo PlayerLevelUpTypeInfo;
        public static ClassTypeInfo PlayerLimitRewardDataItemTypeInfo;
        public static ClassTypeInfo PlayerMapStorageDataTypeInfo;
        public static ClassTypeInfo PlayerNpcItemTypeInfo;
        public static ClassTypeInfo PlayerOnHookDispatchTypeInfo;
        public static ClassTypeInfo PlayerPartnerItemTypeInfo;
        public static ClassTypeInfo PlayerShopDataCellTypeInfo;
        public static ClassTypeInfo PlayerStudyAchievementItemTypeInfo;
        public static ClassTypeInfo PlayerTrafficTypeInfo;
        public static ClassTypeInfo PlayerValueTypeInfo;
        public static ClassTypeInfo PlayerValueFloatTypeInfo;
        public static ClassTypeInfo PutUpWarehouseTypeInfo;
        public static ClassTypeInfo PutinWarehouseTypeInfo;
        public static ClassTypeInfo PutinWarehouseResultTypeInfo;
        public static ClassTypeInfo PutupWarehouseNotifyTypeInfo;
        public static ClassTypeInfo PutupWarehouseResultTypeInfo;
        public static ClassTypeInfo RandomWeightCellInfoTypeInfo;
        public static ClassTypeInfo RecipDataTypeInfo;
        public static ClassTypeInfo RedPointInfoTypeInfo;
        public static ClassTypeInfo RedPointManagerTypeInfo;
        public static ClassTypeInfo RedPointsNotifyTypeInfo;
        public static ClassTypeInfo RefineRewardInfoTypeInfo;
        public static ClassTypeInfo RemoveCharactersTypeInfo;
        public static ClassTypeInfo RemoveCharactersResultTypeInfo;
        public static ClassTypeInfo RemoveNormalBuffNotifyTypeInfo;
        public static ClassTypeInfo RetrospectInfoTypeInfo;
        public static ClassTypeInfo RewardInfoTypeInfo;
        public static ClassTypeInfo RewardPoolTypeInfo;
        public static ClassTypeInfo RewardInfoItemTypeInfo;
        public static ClassTypeInfo RewardInfoCurrencyItemTypeInfo;
        public static ClassTypeInfo RewardStrategyCommonTypeInfo;
        public static ClassTypeInfo RewardPoolBaseTypeInfo;
        public static ClassTypeInfo RewardPoolItemTypeInfo;
        public static ClassTypeInfo RewardStrategYonHookInfoTypeInfo;
        public static ClassTypeInfo RewardStrategyCommonCountInfoWeightTypeInfo;
        public static ClassTypeInfo RewardStrategyCommonInfoTypeInfo;
        public static ClassTypeInfo RewardStrategyFavorabilityTypeInfo;
        public static ClassTypeInfo RewardStrategyFixedTypeInfo;
        public static ClassTypeInfo RewardStrategyInfoTypeInfo;
        public static ClassTypeInfo RewardStrategyRefineTypeInfo;
        public static ClassTypeInfo RoleCreateDestinySkillInfoTypeInfo;
        public static ClassTypeInfo RoleFlowerAddTypeInfo;
        public static ClassTypeInfo RoleFlowerAddResultTypeInfo;
        public static ClassTypeInfo RoleFlowerDrinkAddTypeInfo;
        public static ClassTypeInfo RoleFlowerDrinkAddResultTypeInfo;
        public static ClassTypeInfo RoleFlowerMeetStartTypeInfo;
        public static ClassTypeInfo RoleFlowerMeetStartResultTypeInfo;
        public static ClassTypeInfo RoleFlowerSetDrinkTypeInfo;
        public static ClassTypeInfo RoleFlowerSetDrinkResultTypeInfo;
        public static ClassTypeInfo RoleLvUpTypeInfo;
        public static ClassTypeInfo RoleLvUpResultTypeInfo;
        public static ClassTypeInfo RoleShapeAvatarInfoTypeInfo;
        public static ClassTypeInfo RoleShapeBmAvatarInfoTypeInfo;
        public static ClassTypeInfo RoleShapeIconInfoTypeInfo;
        public static ClassTypeInfo RoleShapeInfoTypeInfo;
        public static ClassTypeInfo RoleShapeTempInfoTypeInfo;
        public static ClassTypeInfo RoleSkillsExpChangedTypeInfo;
        public static ClassTypeInfo SelectRoleDestinyTypeInfo;
        public static ClassTypeInfo SelectRoleDestinyResultTypeInfo;
        public static ClassTypeInfo SendActivityValendarTypeInfo;
        public static ClassTypeInfo SendAnswerQuestTypeInfo;
        public static ClassTypeInfo SendAnswerQuestResultTypeInfo;
        public static ClassTypeInfo SendBugTypeInfo;
        public static ClassTypeInfo SendBugResultTypeInfo;
        public static ClassTypeInfo SendOnHookDispatchTypeInfo;
        public static ClassTypeInfo SendOnHookDispatchRewardTypeInfo;
        public static ClassTypeInfo SendOnHookWorkerTypeInfo;
        public static ClassTypeInfo SendOnHookrRefreshTypeInfo;
        public static ClassTypeInfo ServerStateInfoTypeInfo;
        public static ClassTypeInfo SetCompleteGuideGroupTypeInfo;
        public static ClassTypeInfo SetCompleteGuideGroupResultTypeInfo;
        public static ClassTypeInfo SetKeyValueTypeInfo;
        public static ClassTypeInfo SetKeyValueResultTypeInfo;
        public static ClassTypeInfo SetMonsterLogbookActiveTypeInfo;
        public static ClassTypeInfo SetMonsterLogbookActiveResultTypeInfo;
        public static ClassTypeInfo SetRoleLoadItemSkillsTypeInfo;
        public static ClassTypeInfo SetRoleLoadItemSkillsResultTypeInfo;
        public static ClassTypeInfo SetTrafficPosTypeInfo;
        public static ClassTypeInfo SetTrafficPosResultTypeInfo;
        public static ClassTypeInfo ShopInfoTypeInfo;
        public static ClassTypeInfo SkillComboViewConfigTypeInfo;
        public static ClassTypeInfo SkillDamageParamTypeInfo;
        public static ClassTypeInfo SkillExpChangedTypeInfo;
        public static ClassTypeInfo SkillItemTypeInfo;
        public static ClassTypeInfo SkillsExpChangedNotifyTypeInfo;
        public static ClassTypeInfo SleepDescInfoTypeInfo;
        public static ClassTypeInfo SleepDescPoolCellTypeInfo;
        public static ClassTypeInfo SleepInHotelTypeInfo;
        public static ClassTypeInfo SleepInHotelResultTypeInfo;
        public static ClassTypeInfo SoldBagItemTypeInfo;
        public static ClassTypeInfo SoldBagItemResultTypeInfo;
        public static ClassTypeInfo StaminaCostConfigInfoTypeInfo;
        public static ClassTypeInfo StartStudyAchievementTypeInfo;
        public static ClassTypeInfo StartStudyAchievementResultTypeInfo;
        public static ClassTypeInfo StudyAchievementPlaceInfoTypeInfo;
        public static ClassTypeInfo StudyAchievementPointInfoTypeInfo;
        public static ClassTypeInfo TacticsInfoTypeInfo;
        public static ClassTypeInfo TakingDrugsTypeInfo;
        public static ClassTypeInfo TakingDrugsInfoTypeInfo;
        public static ClassTypeInfo TakingDrugsResultTypeInfo;
        public static ClassTypeInfo TargetNpcInfoTypeInfo;
        public static ClassTypeInfo TaxiingInfoTypeInfo;
        public static ClassTypeInfo TempAttrTypeInfo;
        public static ClassTypeInfo TreasureInfoTypeInfo;
        public static ClassTypeInfo UnActiveCharacterFightTypeInfo;
        public static ClassTypeInfo UnActiveCharacterFightResultTypeInfo;
        public static ClassTypeInfo UpdateCharacterSkillNotifyTypeInfo;
        public static ClassTypeInfo UpdateSkillLoadItemNotifyTypeInfo;
        public static ClassTypeInfo WarehouseInfoTypeInfo;
        public static ClassTypeInfo WarehouseStorageDataTypeInfo;
        /// <summary>
        /// These five infos are the ones whose delegate bodies live in this class rather than in
        /// the model classes.
        /// </summary>
        public static ClassTypeInfo ShopItemTypeInfo;
        public static ClassTypeInfo ShopItemDataTypeInfo;
        public static ClassTypeInfo ShopItemAccessLevelInfoTypeInfo;
        public static ClassTypeInfo ShopItemCityLvLimitInfoTypeInfo;
        public static ClassTypeInfo SkillComboFrameConfigTypeInfo;
        /// <summary>
        /// Enum infos carry only an id and a format; values of these types are read and written
        /// through ObjectType.ReadEnum and WriteEnum with the enum's Type.
        /// </summary>
        public static EnumTypeInfo AnimationTypeTypeInfo;
        public static EnumTypeInfo AppendAttrTypeTypeInfo;
        public static EnumTypeInfo CharacterBreakLvTypeTypeInfo;
        public static EnumTypeInfo CharacterElementTypeTypeInfo;
        public static EnumTypeInfo CharacterProfessionTypeTypeInfo;
        public static EnumTypeInfo ChoiceTypeTypeInfo;
        public static EnumTypeInfo CollectActionTypeTypeInfo;
        public static EnumTypeInfo CollectToolLvTypeInfo;
        public static EnumTypeInfo CurrencyTypesTypeInfo;
        public static EnumTypeInfo DateCharacterInfoTypeTypeInfo;
        public static EnumTypeInfo DateTypeTypeInfo;
        public static EnumTypeInfo DateType2TypeInfo;
        public static EnumTypeInfo DevAuthorityTypeInfo;
        public static EnumTypeInfo FavorabilityTypeTypeInfo;
        public static EnumTypeInfo FlowerDrinkActionTypeTypeInfo;
        public static EnumTypeInfo FlowerDrinkTypeTypeInfo;
        public static EnumTypeInfo FunctionOpenTypeTypeInfo;
        public static EnumTypeInfo GameDifficultyTypeTypeInfo;
        public static EnumTypeInfo GameOverTypeTypeInfo;
        public static EnumTypeInfo GameStatusCodeTypeInfo;
        public static EnumTypeInfo GameSystemTypeTypeInfo;
        public static EnumTypeInfo HandBookTypeTypeInfo;
        public static EnumTypeInfo KickedReasonsTypeInfo;
        public static EnumTypeInfo MaterialTypeTypeInfo;
        public static EnumTypeInfo NpcAiTypeTypeInfo;
        public static EnumTypeInfo PL_LvTypeTypeInfo;
        public static EnumTypeInfo RedPointTypeTypeInfo;
        public static EnumTypeInfo RoleShapeAvatarLocationTypeTypeInfo;
        public static EnumTypeInfo RoleShapeBmAvatarLocationTypeTypeInfo;
        public static EnumTypeInfo RoleShapeLocationTypeTypeInfo;
        public static EnumTypeInfo RoleShapeSubTypeTypeInfo;
        public static EnumTypeInfo ServerStateLogTypeTypeInfo;
        public static EnumTypeInfo SexTypeTypeInfo;
        public static EnumTypeInfo ShopItemAccessLevelTypeTypeInfo;
        public static EnumTypeInfo ShopRefreshTypeTypeInfo;
        public static EnumTypeInfo StaminaCostTypeTypeInfo;
        public static EnumTypeInfo TrafficTypeTypeInfo;

        /// <summary>
        /// Process-wide flag; once set, every later Initialize returns at once.
        /// </summary>
        static bool _init = false;

        /// <summary>
        /// Creating an instance only triggers the one-time registration.
        /// </summary>
        public CoreModelFormatter()
        {
            // Any instance creation performs the registration, so constructing one is enough to
            // prepare the family.
            Initialize();
        }

        /// <summary>
        /// Registers every type of the family once, then hands the family to ObjectType. Later
        /// calls return at once.
        /// </summary>
        public static void Initialize()
        {
            if (_init)
                return;
            // The flag is set before any work, so a call that reaches Initialize again during
            // registration returns instead of registering twice. If an exception stops
            // registration midway, the flag stays set and later calls skip the rest.
            _init = true;

            // The family name is the full name of the CoreModel class that is registered on its
            // own at the end.
            TypeFamily typeFamily = new TypeFamily("458c0c2e-7448-41f7-a37a-2b8124fde65c", "ZalreRen.Models.CoreModels.CoreModel");
            // Every class entry has the same shape: the type, its fixed id, null,
            // PacketFormats.Default, the class's own five static delegates and two trailing nulls.
            // The returned info goes into the field of the same name.
            ActPointMoveRefreshTypeInfo = typeFamily.RegisterClassType(typeof(ActPointMoveRefresh), "768c559a-934a-5387-a94d-b2081c6fc583", null, PacketFormats.Default, ActPointMoveRefresh.ReadActPointMoveRefresh, ActPointMoveRefresh.WriteActPointMoveRefresh, ActPointMoveRefresh.CloneActPointMoveRefresh, ActPointMoveRefresh.ObjectEqualsActPointMoveRefresh, ActPointMoveRefresh.ExchangeActPointMoveRefresh, null, null);
            ActionPointNotifyTypeInfo = typeFamily.RegisterClassType(typeof(ActionPointNotify), "9731841e-011b-5894-a690-cc243fd01cdb", null, PacketFormats.Default, ActionPointNotify.ReadActionPointNotify, ActionPointNotify.WriteActionPointNotify, ActionPointNotify.CloneActionPointNotify, ActionPointNotify.ObjectEqualsActionPointNotify, ActionPointNotify.ExchangeActionPointNotify, null, null);
            ActionPointStaminaNotifyTypeInfo = typeFamily.RegisterClassType(typeof(ActionPointStaminaNotify), "3c0cbdbb-933c-5af9-87c8-5ae6556a98f9", null, PacketFormats.Default, ActionPointStaminaNotify.ReadActionPointStaminaNotify, ActionPointStaminaNotify.WriteActionPointStaminaNotify, ActionPointStaminaNotify.CloneActionPointStaminaNotify, ActionPointStaminaNotify.ObjectEqualsActionPointStaminaNotify, ActionPointStaminaNotify.ExchangeActionPointStaminaNotify, null, null);
            ActionPointUnitsTypeInfo = typeFamily.RegisterClassType(typeof(ActionPointUnits), "bef25d30-c37c-5173-ad6e-ae9533c85e32", null, PacketFormats.Default, ActionPointUnits.ReadActionPointUnits, ActionPointUnits.WriteActionPointUnits, ActionPointUnits.CloneActionPointUnits, ActionPointUnits.ObjectEqualsActionPointUnits, ActionPointUnits.ExchangeActionPointUnits, null, null);
            ActivateGridInfoTypeInfo = typeFamily.RegisterClassType(typeof(ActivateGridInfo), "663e2de9-00fa-56fb-b023-0c607311aba2", null, PacketFormats.Default, ActivateGridInfo.ReadActivateGridInfo, ActivateGridInfo.WriteActivateGridInfo, ActivateGridInfo.CloneActivateGridInfo, ActivateGridInfo.ObjectEqualsActivateGridInfo, ActivateGridInfo.ExchangeActivateGridInfo, null, null);
            ActivateWarehouseGridTypeInfo = typeFamily.RegisterClassType(typeof(ActivateWarehouseGrid), "f1a05735-64c4-5271-b7a5-21c18bfa475e", null, PacketFormats.Default, ActivateWarehouseGrid.ReadActivateWarehouseGrid, ActivateWarehouseGrid.WriteActivateWarehouseGrid, ActivateWarehouseGrid.CloneActivateWarehouseGrid, ActivateWarehouseGrid.ObjectEqualsActivateWarehouseGrid, ActivateWarehouseGrid.ExchangeActivateWarehouseGrid, null, null);
            ActivateWarehouseGridResultTypeInfo = typeFamily.RegisterClassType(typeof(ActivateWarehouseGridResult), "37f6f383-dad0-558a-900e-ffbede2df464", null, PacketFormats.Default, ActivateWarehouseGridResult.ReadActivateWarehouseGridResult, ActivateWarehouseGridResult.WriteActivateWarehouseGridResult, ActivateWarehouseGridResult.CloneActivateWarehouseGridResult, ActivateWarehouseGridResult.ObjectEqualsActivateWarehouseGridResult, ActivateWarehouseGridResult.ExchangeActivateWarehouseGridResult, null, null);
            ActiveCharacterFightTypeInfo = typeFamily.RegisterClassType(typeof(ActiveCharacterFight), "1b51be22-fffa-50cd-9ab3-f8c2e5e1400b", null, PacketFormats.Default, ActiveCharacterFight.ReadActiveCharacterFight, ActiveCharacterFight.WriteActiveCharacterFight, ActiveCharacterFight.CloneActiveCharacterFight, ActiveCharacterFight.ObjectEqualsActiveCharacterFight, ActiveCharacterFight.ExchangeActiveCharacterFight, null, null);
            ActiveCharacterFightResultTypeInfo = typeFamily.RegisterClassType(typeof(ActiveCharacterFightResult), "7b69130a-3dc2-5c45-bce9-0eef1fc169c0", null, PacketFormats.Default, ActiveCharacterFightResult.ReadActiveCharacterFightResult, ActiveCharacterFightResult.WriteActiveCharacterFightResult, ActiveCharacterFightResult.CloneActiveCharacterFightResult, ActiveCharacterFightResult.ObjectEqualsActiveCharacterFightResult, ActiveCharacterFightResult.ExchangeActiveCharacterFightResult, null, null);
            ActivityValendarCellDataTypeInfo = typeFamily.RegisterClassType(typeof(ActivityValendarCellData), "efd75036-75b6-5e27-9bcf-2389b93025a0", null, PacketFormats.Default, ActivityValendarCellData.ReadActivityValendarCellData, ActivityValendarCellData.WriteActivityValendarCellData, ActivityValendarCellData.CloneActivityValendarCellData, ActivityValendarCellData.ObjectEqualsActivityValendarCellData, ActivityValendarCellData.ExchangeActivityValendarCellData, null, null);
            ActivityValendarInfoTypeInfo = typeFamily.RegisterClassType(typeof(ActivityValendarInfo), "1aafcaa6-56ec-55a4-bc5a-b9cdd89e7ccc", null, PacketFormats.Default, ActivityValendarInfo.ReadActivityValendarInfo, ActivityValendarInfo.WriteActivityValendarInfo, ActivityValendarInfo.CloneActivityValendarInfo, ActivityValendarInfo.ObjectEqualsActivityValendarInfo, ActivityValendarInfo.ExchangeActivityValendarInfo, null, null);
            AddItemsTypeInfo = typeFamily.RegisterClassType(typeof(AddItems), "d2fa2fda-aed4-5f5f-847e-4d3432860511", null, PacketFormats.Default, AddItems.ReadAddItems, AddItems.WriteAddItems, AddItems.CloneAddItems, AddItems.ObjectEqualsAddItems, AddItems.ExchangeAddItems, null, null);
            AddItemsResultTypeInfo = typeFamily.RegisterClassType(typeof(AddItemsResult), "966af1bf-7a23-5088-bf32-8cc687b0686d", null, PacketFormats.Default, AddItemsResult.ReadAddItemsResult, AddItemsResult.WriteAddItemsResult, AddItemsResult.CloneAddItemsResult, AddItemsResult.ObjectEqualsAddItemsResult, AddItemsResult.ExchangeAddItemsResult, null, null);
            AddNormalBuffNotifyTypeInfo = typeFamily.RegisterClassType(typeof(AddNormalBuffNotify), "cab28a80-e80c-5a9b-a3d3-821b95cc2ef9", null, PacketFormats.Default, AddNormalBuffNotify.ReadAddNormalBuffNotify, AddNormalBuffNotify.WriteAddNormalBuffNotify, AddNormalBuffNotify.CloneAddNormalBuffNotify, AddNormalBuffNotify.ObjectEqualsAddNormalBuffNotify, AddNormalBuffNotify.ExchangeAddNormalBuffNotify, null, null);
            AddServerStateLogTypeInfo = typeFamily.RegisterClassType(typeof(AddServerStateLog), "7fc21617-9ee7-5fde-ad14-561f695d1aca", null, PacketFormats.Default, AddServerStateLog.ReadAddServerStateLog, AddServerStateLog.WriteAddServerStateLog, AddServerStateLog.CloneAddServerStateLog, AddServerStateLog.ObjectEqualsAddServerStateLog, AddServerStateLog.ExchangeAddServerStateLog, null, null);
            AddServerStateLogsTypeInfo = typeFamily.RegisterClassType(typeof(AddServerStateLogs), "bb2d54b3-edc9-51bb-89dc-2faa6281ec85", null, PacketFormats.Default, AddServerStateLogs.ReadAddServerStateLogs, AddServerStateLogs.WriteAddServerStateLogs, AddServerStateLogs.CloneAddServerStateLogs, AddServerStateLogs.ObjectEqualsAddServerStateLogs, AddServerStateLogs.ExchangeAddServerStateLogs, null, null);
            AdventureEventProbInfoTypeInfo = typeFamily.RegisterClassType(typeof(AdventureEventProbInfo), "882e808b-f4f7-5696-8aa3-a12192729a48", null, PacketFormats.Default, AdventureEventProbInfo.ReadAdventureEventProbInfo, AdventureEventProbInfo.WriteAdventureEventProbInfo, AdventureEventProbInfo.CloneAdventureEventProbInfo, AdventureEventProbInfo.ObjectEqualsAdventureEventProbInfo, AdventureEventProbInfo.ExchangeAdventureEventProbInfo, null, null);
            AiPosCellTypeInfo = typeFamily.RegisterClassType(typeof(AiPosCell), "ce9de3ab-cb28-5135-9f12-189896b3aa7e", null, PacketFormats.Default, AiPosCell.ReadAiPosCell, AiPosCell.WriteAiPosCell, AiPosCell.CloneAiPosCell, AiPosCell.ObjectEqualsAiPosCell, AiPosCell.ExchangeAiPosCell, null, null);
            AllCurrencyValueTypeInfo = typeFamily.RegisterClassType(typeof(AllCurrencyValue), "b7957db4-da81-5b5e-bb20-2976dc7f81ef", null, PacketFormats.Default, AllCurrencyValue.ReadAllCurrencyValue, AllCurrencyValue.WriteAllCurrencyValue, AllCurrencyValue.CloneAllCurrencyValue, AllCurrencyValue.ObjectEqualsAllCurrencyValue, AllCurrencyValue.ExchangeAllCurrencyValue, null, null);
            AnimaWineConfigInfoTypeInfo = typeFamily.RegisterClassType(typeof(AnimaWineConfigInfo), "ab8a4bbc-c743-5ea9-95f7-8ca5f474d5a8", null, PacketFormats.Default, AnimaWineConfigInfo.ReadAnimaWineConfigInfo, AnimaWineConfigInfo.WriteAnimaWineConfigInfo, AnimaWineConfigInfo.CloneAnimaWineConfigInfo, AnimaWineConfigInfo.ObjectEqualsAnimaWineConfigInfo, AnimaWineConfigInfo.ExchangeAnimaWineConfigInfo, null, null);
            AnimeWineTypeTypeInfo = typeFamily.RegisterClassType(typeof(AnimeWineType), "2660cf3d-c436-51b6-b948-ba4300de4f84", null, PacketFormats.Default, AnimeWineType.ReadAnimeWineType, AnimeWineType.WriteAnimeWineType, AnimeWineType.CloneAnimeWineType, AnimeWineType.ObjectEqualsAnimeWineType, AnimeWineType.ExchangeAnimeWineType, null, null);
            ApTimeInfoTypeInfo = typeFamily.RegisterClassType(typeof(ApTimeInfo), "764e44d7-9446-5f65-953c-31fc322bfc09", null, PacketFormats.Default, ApTimeInfo.ReadApTimeInfo, ApTimeInfo.WriteApTimeInfo, ApTimeInfo.CloneApTimeInfo, ApTimeInfo.ObjectEqualsApTimeInfo, ApTimeInfo.ExchangeApTimeInfo, null, null);
            BagStorageDataTypeInfo = typeFamily.RegisterClassType(typeof(BagStorageData), "d951c69d-525d-5362-8ae8-697ae0e84abd", null, PacketFormats.Default, BagStorageData.ReadBagStorageData, BagStorageData.WriteBagStorageData, BagStorageData.CloneBagStorageData, BagStorageData.ObjectEqualsBagStorageData, BagStorageData.ExchangeBagStorageData, null, null);
            BanWordsInfoTypeInfo = typeFamily.RegisterClassType(typeof(BanWordsInfo), "20b8dbec-5eaf-58fe-bbaf-8e986fb3ea68", null, PacketFormats.Default, BanWordsInfo.ReadBanWordsInfo, BanWordsInfo.WriteBanWordsInfo, BanWordsInfo.CloneBanWordsInfo, BanWordsInfo.ObjectEqualsBanWordsInfo, BanWordsInfo.ExchangeBanWordsInfo, null, null);
            BattleSettingTypeInfo = typeFamily.RegisterClassType(typeof(BattleSetting), "4c77443e-889b-5e74-a698-c93f87750a3d", null, PacketFormats.Default, BattleSetting.ReadBattleSetting, BattleSetting.WriteBattleSetting, BattleSetting.CloneBattleSetting, BattleSetting.ObjectEqualsBattleSetting, BattleSetting.ExchangeBattleSetting, null, null);
            BindBackPosTypeInfo = typeFamily.RegisterClassType(typeof(BindBackPos), "e5b6a2a9-eff7-5a78-8bd1-7a663985afc9", null, PacketFormats.Default, BindBackPos.ReadBindBackPos, BindBackPos.WriteBindBackPos, BindBackPos.CloneBindBackPos, BindBackPos.ObjectEqualsBindBackPos, BindBackPos.ExchangeBindBackPos, null, null);
            BindBackPosResultTypeInfo = typeFamily.RegisterClassType(typeof(BindBackPosResult), "a3719d3e-a734-53bc-a7e8-b5a0daa43cb1", null, PacketFormats.Default, BindBackPosResult.ReadBindBackPosResult, BindBackPosResult.WriteBindBackPosResult, BindBackPosResult.CloneBindBackPosResult, BindBackPosResult.ObjectEqualsBindBackPosResult, BindBackPosResult.ExchangeBindBackPosResult, null, null);
            BreakSkillCellInfoTypeInfo = typeFamily.RegisterClassType(typeof(BreakSkillCellInfo), "96071f73-39d0-562a-b690-2c9500ff4838", null, PacketFormats.Default, BreakSkillCellInfo.ReadBreakSkillCellInfo, BreakSkillCellInfo.WriteBreakSkillCellInfo, BreakSkillCellInfo.CloneBreakSkillCellInfo, BreakSkillCellInfo.ObjectEqualsBreakSkillCellInfo, BreakSkillCellInfo.ExchangeBreakSkillCellInfo, null, null);
            BreakSkillEventInfoTypeInfo = typeFamily.RegisterClassType(typeof(BreakSkillEventInfo), "21c2140d-2d73-53c3-83be-8447f1d11b6a", null, PacketFormats.Default, BreakSkillEventInfo.ReadBreakSkillEventInfo, BreakSkillEventInfo.WriteBreakSkillEventInfo, BreakSkillEventInfo.CloneBreakSkillEventInfo, BreakSkillEventInfo.ObjectEqualsBreakSkillEventInfo, BreakSkillEventInfo.ExchangeBreakSkillEventInfo, null, null);
            BuildingInfoTypeInfo = typeFamily.RegisterClassType(typeof(BuildingInfo), "7631e1d0-a602-5d78-8eda-05f14b44e762", null, PacketFormats.Default, BuildingInfo.ReadBuildingInfo, BuildingInfo.WriteBuildingInfo, BuildingInfo.CloneBuildingInfo, BuildingInfo.ObjectEqualsBuildingInfo, BuildingInfo.ExchangeBuildingInfo, null, null);
            BuyOutShopItemTypeInfo = typeFamily.RegisterClassType(typeof(BuyOutShopItem), "edd6db44-ecde-5d57-aa7a-73918505c3d7", null, PacketFormats.Default, BuyOutShopItem.ReadBuyOutShopItem, BuyOutShopItem.WriteBuyOutShopItem, BuyOutShopItem.CloneBuyOutShopItem, BuyOutShopItem.ObjectEqualsBuyOutShopItem, BuyOutShopItem.ExchangeBuyOutShopItem, null, null);
            BuyShopItemTypeInfo = typeFamily.RegisterClassType(typeof(BuyShopItem), "16492087-9882-5fd1-a0d6-736a6490cd65", null, PacketFormats.Default, BuyShopItem.ReadBuyShopItem, BuyShopItem.WriteBuyShopItem, BuyShopItem.CloneBuyShopItem, BuyShopItem.ObjectEqualsBuyShopItem, BuyShopItem.ExchangeBuyShopItem, null, null);
            BuyShopItemResultTypeInfo = typeFamily.RegisterClassType(typeof(BuyShopItemResult), "02f01742-e3aa-585c-9764-5a4a4d7a45f1", null, PacketFormats.Default, BuyShopItemResult.ReadBuyShopItemResult, BuyShopItemResult.WriteBuyShopItemResult, BuyShopItemResult.CloneBuyShopItemResult, BuyShopItemResult.ObjectEqualsBuyShopItemResult, BuyShopItemResult.ExchangeBuyShopItemResult, null, null);
            BuySoldItemTypeInfo = typeFamily.RegisterClassType(typeof(BuySoldItem), "83955416-fd9f-5093-87b3-866f1ba15974", null, PacketFormats.Default, BuySoldItem.ReadBuySoldItem, BuySoldItem.WriteBuySoldItem, BuySoldItem.CloneBuySoldItem, BuySoldItem.ObjectEqualsBuySoldItem, BuySoldItem.ExchangeBuySoldItem, null, null);
            BuySoldItemResultTypeInfo = typeFamily.RegisterClassType(typeof(BuySoldItemResult), "c7b921c8-02cf-5b16-9675-cb0e59f5abf5", null, PacketFormats.Default, BuySoldItemResult.ReadBuySoldItemResult, BuySoldItemResult.WriteBuySoldItemResult, BuySoldItemResult.CloneBuySoldItemResult, BuySoldItemResult.ObjectEqualsBuySoldItemResult, BuySoldItemResult.ExchangeBuySoldItemResult, null, null);
            CharacterAttrAllNotifyTypeInfo = typeFamily.RegisterClassType(typeof(CharacterAttrAllNotify), "946c4bdd-5bca-55dd-9a61-23bf09b21e8d", null, PacketFormats.Default, CharacterAttrAllNotify.ReadCharacterAttrAllNotify, CharacterAttrAllNotify.WriteCharacterAttrAllNotify, CharacterAttrAllNotify.CloneCharacterAttrAllNotify, CharacterAttrAllNotify.ObjectEqualsCharacterAttrAllNotify, CharacterAttrAllNotify.ExchangeCharacterAttrAllNotify, null, null);
            CharacterAttrChangedTypeInfo = typeFamily.RegisterClassType(typeof(CharacterAttrChanged), "47a5f01b-3823-5156-ad17-05d2974116d7", null, PacketFormats.Default, CharacterAttrChanged.ReadCharacterAttrChanged, CharacterAttrChanged.WriteCharacterAttrChanged, CharacterAttrChanged.CloneCharacterAttrChanged, CharacterAttrChanged.ObjectEqualsCharacterAttrChanged, CharacterAttrChanged.ExchangeCharacterAttrChanged, null, null);
            CharacterAttrChangedNotifyTypeInfo = typeFamily.RegisterClassType(typeof(CharacterAttrChangedNotify), "b666b460-94f5-5cd5-8806-cc6a07f9f4d9", null, PacketFormats.Default, CharacterAttrChangedNotify.ReadCharacterAttrChangedNotify, CharacterAttrChangedNotify.WriteCharacterAttrChangedNotify, CharacterAttrChangedNotify.CloneCharacterAttrChangedNotify, CharacterAttrChangedNotify.ObjectEqualsCharacterAttrChangedNotify, CharacterAttrChangedNotify.ExchangeCharacterAttrChangedNotify, null, null);
            CharacterBaseInfoTypeInfo = typeFamily.RegisterClassType(typeof(CharacterBaseInfo), "6e4579c3-c2be-5ec9-86dc-98967078f690", null, PacketFormats.Default, CharacterBaseInfo.ReadCharacterBaseInfo, CharacterBaseInfo.WriteCharacterBaseInfo, CharacterBaseInfo.CloneCharacterBaseInfo, CharacterBaseInfo.ObjectEqualsCharacterBaseInfo, CharacterBaseInfo.ExchangeCharacterBaseInfo, null, null);
            CharacterDynamicAttrTypeInfo = typeFamily.RegisterClassType(typeof(CharacterDynamicAttr), "af882750-c393-572c-9af5-8b02b60302d0", null, PacketFormats.Default, CharacterDynamicAttr.ReadCharacterDynamicAttr, CharacterDynamicAttr.WriteCharacterDynamicAttr, CharacterDynamicAttr.CloneCharacterDynamicAttr, CharacterDynamicAttr.ObjectEqualsCharacterDynamicAttr, CharacterDynamicAttr.ExchangeCharacterDynamicAttr, null, null);
            CharacterEleAttrLockLimitInfoTypeInfo = typeFamily.RegisterClassType(typeof(CharacterEleAttrLockLimitInfo), "976c548d-4133-5084-8e28-581d79ad9f46", null, PacketFormats.Default, CharacterEleAttrLockLimitInfo.ReadCharacterEleAttrLockLimitInfo, CharacterEleAttrLockLimitInfo.WriteCharacterEleAttrLockLimitInfo, CharacterEleAttrLockLimitInfo.CloneCharacterEleAttrLockLimitInfo, CharacterEleAttrLockLimitInfo.ObjectEqualsCharacterEleAttrLockLimitInfo, CharacterEleAttrLockLimitInfo.ExchangeCharacterEleAttrLockLimitInfo, null, null);
            CharacterEleAttrSkillInfoTypeInfo = typeFamily.RegisterClassType(typeof(CharacterEleAttrSkillInfo), "ab5d8237-9472-51c6-8f55-9f71c08994f6", null, PacketFormats.Default, CharacterEleAttrSkillInfo.ReadCharacterEleAttrSkillInfo, CharacterEleAttrSkillInfo.WriteCharacterEleAttrSkillInfo, CharacterEleAttrSkillInfo.CloneCharacterEleAttrSkillInfo, CharacterEleAttrSkillInfo.ObjectEqualsCharacterEleAttrSkillInfo, CharacterEleAttrSkillInfo.ExchangeCharacterEleAttrSkillInfo, null, null);
            CharacterInfoTypeInfo = typeFamily.RegisterClassType(typeof(CharacterInfo), "f939f458-b4b5-554d-a38a-443bae51d3f0", null, PacketFormats.Default, CharacterInfo.ReadCharacterInfo, CharacterInfo.WriteCharacterInfo, CharacterInfo.CloneCharacterInfo, CharacterInfo.ObjectEqualsCharacterInfo, CharacterInfo.ExchangeCharacterInfo, null, null);
            CharacterLvInfoTypeInfo = typeFamily.RegisterClassType(typeof(CharacterLvInfo), "0c6acc29-c5e3-513c-b8a9-562b4511f1c1", null, PacketFormats.Default, CharacterLvInfo.ReadCharacterLvInfo, CharacterLvInfo.WriteCharacterLvInfo, CharacterLvInfo.CloneCharacterLvInfo, CharacterLvInfo.ObjectEqualsCharacterLvInfo, CharacterLvInfo.ExchangeCharacterLvInfo, null, null);
            CharacterSkillTypeInfo = typeFamily.RegisterClassType(typeof(CharacterSkill), "a302046b-aa21-5eec-8794-62bcb0aa1a48", null, PacketFormats.Default, CharacterSkill.ReadCharacterSkill, CharacterSkill.WriteCharacterSkill, CharacterSkill.CloneCharacterSkill, CharacterSkill.ObjectEqualsCharacterSkill, CharacterSkill.ExchangeCharacterSkill, null, null);
            CharacterSkillNotifyTypeInfo = typeFamily.RegisterClassType(typeof(CharacterSkillNotify), "6678c5a4-e7ba-5e06-a776-592e3486d105", null, PacketFormats.Default, CharacterSkillNotify.ReadCharacterSkillNotify, CharacterSkillNotify.WriteCharacterSkillNotify, CharacterSkillNotify.CloneCharacterSkillNotify, CharacterSkillNotify.ObjectEqualsCharacterSkillNotify, CharacterSkillNotify.ExchangeCharacterSkillNotify, null, null);
            CharacterTemplateInfoTypeInfo = typeFamily.RegisterClassType(typeof(CharacterTemplateInfo), "4c5e8594-f1d4-5c97-9703-a5116429e142", null, PacketFormats.Default, CharacterTemplateInfo.ReadCharacterTemplateInfo, CharacterTemplateInfo.WriteCharacterTemplateInfo, CharacterTemplateInfo.CloneCharacterTemplateInfo, CharacterTemplateInfo.ObjectEqualsCharacterTemplateInfo, CharacterTemplateInfo.ExchangeCharacterTemplateInfo, null, null);
            CharacterUpsertNotifyTypeInfo = typeFamily.RegisterClassType(typeof(CharacterUpsertNotify), "febe7bd7-8b3c-5200-9124-86a71a3b2afc", null, PacketFormats.Default, CharacterUpsertNotify.ReadCharacterUpsertNotify, CharacterUpsertNotify.WriteCharacterUpsertNotify, CharacterUpsertNotify.CloneCharacterUpsertNotify, CharacterUpsertNotify.ObjectEqualsCharacterUpsertNotify, CharacterUpsertNotify.ExchangeCharacterUpsertNotify, null, null);
            CharactersUpsertExpNotifyTypeInfo = typeFamily.RegisterClassType(typeof(CharactersUpsertExpNotify), "f63d09f8-8506-554f-af49-f6581416b525", null, PacketFormats.Default, CharactersUpsertExpNotify.ReadCharactersUpsertExpNotify, CharactersUpsertExpNotify.WriteCharactersUpsertExpNotify, CharactersUpsertExpNotify.CloneCharactersUpsertExpNotify, CharactersUpsertExpNotify.ObjectEqualsCharactersUpsertExpNotify, CharactersUpsertExpNotify.ExchangeCharactersUpsertExpNotify, null, null);
            CharactersUpsertInfoNotifyTypeInfo = typeFamily.RegisterClassType(typeof(CharactersUpsertInfoNotify), "4127a5ea-c499-5e5a-b8bc-5b8e20ce79d8", null, PacketFormats.Default, CharactersUpsertInfoNotify.ReadCharactersUpsertInfoNotify, CharactersUpsertInfoNotify.WriteCharactersUpsertInfoNotify, CharactersUpsertInfoNotify.CloneCharactersUpsertInfoNotify, CharactersUpsertInfoNotify.ObjectEqualsCharactersUpsertInfoNotify, CharactersUpsertInfoNotify.ExchangeCharactersUpsertInfoNotify, null, null);
            CharactersUpsertNotifyTypeInfo = typeFamily.RegisterClassType(typeof(CharactersUpsertNotify), "36999223-d9ee-56db-9f72-0373f27806e5", null, PacketFormats.Default, CharactersUpsertNotify.ReadCharactersUpsertNotify, CharactersUpsertNotify.WriteCharactersUpsertNotify, CharactersUpsertNotify.CloneCharactersUpsertNotify, CharactersUpsertNotify.ObjectEqualsCharactersUpsertNotify, CharactersUpsertNotify.ExchangeCharactersUpsertNotify, null, null);
            CityShopBuyoutItemDataTypeInfo = typeFamily.RegisterClassType(typeof(CityShopBuyoutItemData), "eadceb97-d4a5-5d57-81b8-febeeaa5e90a", null, PacketFormats.Default, CityShopBuyoutItemData.ReadCityShopBuyoutItemData, CityShopBuyoutItemData.WriteCityShopBuyoutItemData, CityShopBuyoutItemData.CloneCityShopBuyoutItemData, CityShopBuyoutItemData.ObjectEqualsCityShopBuyoutItemData, CityShopBuyoutItemData.ExchangeCityShopBuyoutItemData, null, null);
            CityShopItemDataTypeInfo = typeFamily.RegisterClassType(typeof(CityShopItemData), "232eb258-4e19-54fc-bf18-63546fc24ac2", null, PacketFormats.Default, CityShopItemData.ReadCityShopItemData, CityShopItemData.WriteCityShopItemData, CityShopItemData.CloneCityShopItemData, CityShopItemData.ObjectEqualsCityShopItemData, CityShopItemData.ExchangeCityShopItemData, null, null);
            ClearRedPointTypeInfo = typeFamily.RegisterClassType(typeof(ClearRedPoint), "8bf59ba6-ba1e-595c-a695-3d3d596bfe48", null, PacketFormats.Default, ClearRedPoint.ReadClearRedPoint, ClearRedPoint.WriteClearRedPoint, ClearRedPoint.CloneClearRedPoint, ClearRedPoint.ObjectEqualsClearRedPoint, ClearRedPoint.ExchangeClearRedPoint, null, null);
            ClearRedPointResultTypeInfo = typeFamily.RegisterClassType(typeof(ClearRedPointResult), "bfbfbbb8-ae4a-5a08-a31f-8c8d813b25e0", null, PacketFormats.Default, ClearRedPointResult.ReadClearRedPointResult, ClearRedPointResult.WriteClearRedPointResult, ClearRedPointResult.CloneClearRedPointResult, ClearRedPointResult.ObjectEqualsClearRedPointResult, ClearRedPointResult.ExchangeClearRedPointResult, null, null);
            CollectActInfoTypeInfo = typeFamily.RegisterClassType(typeof(CollectActInfo), "168a647b-36e7-57a1-93ee-caa1bb0a6ef5", null, PacketFormats.Default, CollectActInfo.ReadCollectActInfo, CollectActInfo.WriteCollectActInfo, CollectActInfo.CloneCollectActInfo, CollectActInfo.ObjectEqualsCollectActInfo, CollectActInfo.ExchangeCollectActInfo, null, null);
            CollectActionValueTypeInfo = typeFamily.RegisterClassType(typeof(CollectActionValue), "aa50acca-6d47-5f85-8982-4076802343f3", null, PacketFormats.Default, CollectActionValue.ReadCollectActionValue, CollectActionValue.WriteCollectActionValue, CollectActionValue.CloneCollectActionValue, CollectActionValue.ObjectEqualsCollectActionValue, CollectActionValue.ExchangeCollectActionValue, null, null);
            CollectLvRewardsInfoTypeInfo = typeFamily.RegisterClassType(typeof(CollectLvRewardsInfo), "d3cacfd3-5efd-5a28-8f21-fd57fdf13903", null, PacketFormats.Default, CollectLvRewardsInfo.ReadCollectLvRewardsInfo, CollectLvRewardsInfo.WriteCollectLvRewardsInfo, CollectLvRewardsInfo.CloneCollectLvRewardsInfo, CollectLvRewardsInfo.ObjectEqualsCollectLvRewardsInfo, CollectLvRewardsInfo.ExchangeCollectLvRewardsInfo, null, null);
            CollectPlaceTypeInfo = typeFamily.RegisterClassType(typeof(CollectPlace), "14fe7288-dc10-5af8-a958-d15c9b983b8c", null, PacketFormats.Default, CollectPlace.ReadCollectPlace, CollectPlace.WriteCollectPlace, CollectPlace.CloneCollectPlace, CollectPlace.ObjectEqualsCollectPlace, CollectPlace.ExchangeCollectPlace, null, null);
            CollectPlaceInfoTypeInfo = typeFamily.RegisterClassType(typeof(CollectPlaceInfo), "46c12d8f-5bfe-54e7-b54c-be208a799082", null, PacketFormats.Default, CollectPlaceInfo.ReadCollectPlaceInfo, CollectPlaceInfo.WriteCollectPlaceInfo, CollectPlaceInfo.CloneCollectPlaceInfo, CollectPlaceInfo.ObjectEqualsCollectPlaceInfo, CollectPlaceInfo.ExchangeCollectPlaceInfo, null, null);
            CollectToolLvValuesTypeInfo = typeFamily.RegisterClassType(typeof(CollectToolLvValues), "9ed85272-a656-5f8a-bb79-cd3a2b858870", null, PacketFormats.Default, CollectToolLvValues.ReadCollectToolLvValues, CollectToolLvValues.WriteCollectToolLvValues, CollectToolLvValues.CloneCollectToolLvValues, CollectToolLvValues.ObjectEqualsCollectToolLvValues, CollectToolLvValues.ExchangeCollectToolLvValues, null, null);
            CommonCountInfoTypeInfo = typeFamily.RegisterClassType(typeof(CommonCountInfo), "f103d7f6-b0b7-5724-900e-7583ecf1fe61", null, PacketFormats.Default, CommonCountInfo.ReadCommonCountInfo, CommonCountInfo.WriteCommonCountInfo, CommonCountInfo.CloneCommonCountInfo, CommonCountInfo.ObjectEqualsCommonCountInfo, CommonCountInfo.ExchangeCommonCountInfo, null, null);
            CommonDayInitNotifyTypeInfo = typeFamily.RegisterClassType(typeof(CommonDayInitNotify), "5d327b95-c534-549e-92e7-69120345a348", null, PacketFormats.Default, CommonDayInitNotify.ReadCommonDayInitNotify, CommonDayInitNotify.WriteCommonDayInitNotify, CommonDayInitNotify.CloneCommonDayInitNotify, CommonDayInitNotify.ObjectEqualsCommonDayInitNotify, CommonDayInitNotify.ExchangeCommonDayInitNotify, null, null);
            CommonGameDifficultyTypeInfo = typeFamily.RegisterClassType(typeof(CommonGameDifficulty), "1f9bc7fd-369d-5aee-8e95-d02980b6ddcb", null, PacketFormats.Default, CommonGameDifficulty.ReadCommonGameDifficulty, CommonGameDifficulty.WriteCommonGameDifficulty, CommonGameDifficulty.CloneCommonGameDifficulty, CommonGameDifficulty.ObjectEqualsCommonGameDifficulty, CommonGameDifficulty.ExchangeCommonGameDifficulty, null, null);
            CommonGameDifficultyInfoTypeInfo = typeFamily.RegisterClassType(typeof(CommonGameDifficultyInfo), "2817338f-e218-5156-a2e4-5fed912521f5", null, PacketFormats.Default, CommonGameDifficultyInfo.ReadCommonGameDifficultyInfo, CommonGameDifficultyInfo.WriteCommonGameDifficultyInfo, CommonGameDifficultyInfo.CloneCommonGameDifficultyInfo, CommonGameDifficultyInfo.ObjectEqualsCommonGameDifficultyInfo, CommonGameDifficultyInfo.ExchangeCommonGameDifficultyInfo, null, null);
            CreateCharacterTypeInfo = typeFamily.RegisterClassType(typeof(CreateCharacter), "dcb30ce2-e0b2-5a00-9bb9-e684919a7003", null, PacketFormats.Default, CreateCharacter.ReadCreateCharacter, CreateCharacter.WriteCreateCharacter, CreateCharacter.CloneCreateCharacter, CreateCharacter.ObjectEqualsCreateCharacter, CreateCharacter.ExchangeCreateCharacter, null, null);
            CreateCharacterResultTypeInfo = typeFamily.RegisterClassType(typeof(CreateCharacterResult), "b4d0f406-f7c2-5dcc-8fa0-b3e9127e4908", null, PacketFormats.Default, CreateCharacterResult.ReadCreateCharacterResult, CreateCharacterResult.WriteCreateCharacterResult, CreateCharacterResult.CloneCreateCharacterResult, CreateCharacterResult.ObjectEqualsCreateCharacterResult, CreateCharacterResult.ExchangeCreateCharacterResult, null, null);
            CreateRoleRandTypeInfo = typeFamily.RegisterClassType(typeof(CreateRoleRand), "88238197-7431-5d2f-a813-094061f20696", null, PacketFormats.Default, CreateRoleRand.ReadCreateRoleRand, CreateRoleRand.WriteCreateRoleRand, CreateRoleRand.CloneCreateRoleRand, CreateRoleRand.ObjectEqualsCreateRoleRand, CreateRoleRand.ExchangeCreateRoleRand, null, null);
            CreateRoleRandResultTypeInfo = typeFamily.RegisterClassType(typeof(CreateRoleRandResult), "8f4979b2-b734-5a8c-9047-813822bd96cb", null, PacketFormats.Default, CreateRoleRandResult.ReadCreateRoleRandResult, CreateRoleRandResult.WriteCreateRoleRandResult, CreateRoleRandResult.CloneCreateRoleRandResult, CreateRoleRandResult.ObjectEqualsCreateRoleRandResult, CreateRoleRandResult.ExchangeCreateRoleRandResult, null, null);
            CurrencyItemTypeInfo = typeFamily.RegisterClassType(typeof(CurrencyItem), "92e309cc-69ff-5616-9190-13a4f01e7435", null, PacketFormats.Default, CurrencyItem.ReadCurrencyItem, CurrencyItem.WriteCurrencyItem, CurrencyItem.CloneCurrencyItem, CurrencyItem.ObjectEqualsCurrencyItem, CurrencyItem.ExchangeCurrencyItem, null, null);
            CurrencyNotifyTypeInfo = typeFamily.RegisterClassType(typeof(CurrencyNotify), "2cc1c1cc-624c-593f-b4c1-0e77810f154a", null, PacketFormats.Default, CurrencyNotify.ReadCurrencyNotify, CurrencyNotify.WriteCurrencyNotify, CurrencyNotify.CloneCurrencyNotify, CurrencyNotify.ObjectEqualsCurrencyNotify, CurrencyNotify.ExchangeCurrencyNotify, null, null);
            DateCharacterDialogInfoTypeInfo = typeFamily.RegisterClassType(typeof(DateCharacterDialogInfo), "44d39151-42be-5538-9c00-8bc3176dba8a", null, PacketFormats.Default, DateCharacterDialogInfo.ReadDateCharacterDialogInfo, DateCharacterDialogInfo.WriteDateCharacterDialogInfo, DateCharacterDialogInfo.CloneDateCharacterDialogInfo, DateCharacterDialogInfo.ObjectEqualsDateCharacterDialogInfo, DateCharacterDialogInfo.ExchangeDateCharacterDialogInfo, null, null);
            DateCharacterDrinkActionInfoTypeInfo = typeFamily.RegisterClassType(typeof(DateCharacterDrinkActionInfo), "a9dd1f1b-5083-5688-9b55-6f18da64f791", null, PacketFormats.Default, DateCharacterDrinkActionInfo.ReadDateCharacterDrinkActionInfo, DateCharacterDrinkActionInfo.WriteDateCharacterDrinkActionInfo, DateCharacterDrinkActionInfo.CloneDateCharacterDrinkActionInfo, DateCharacterDrinkActionInfo.ObjectEqualsDateCharacterDrinkActionInfo, DateCharacterDrinkActionInfo.ExchangeDateCharacterDrinkActionInfo, null, null);
            DateCharacterExInfoTypeInfo = typeFamily.RegisterClassType(typeof(DateCharacterExInfo), "073bd78c-5cc9-5577-b9e2-3e815cb6f250", null, PacketFormats.Default, DateCharacterExInfo.ReadDateCharacterExInfo, DateCharacterExInfo.WriteDateCharacterExInfo, DateCharacterExInfo.CloneDateCharacterExInfo, DateCharacterExInfo.ObjectEqualsDateCharacterExInfo, DateCharacterExInfo.ExchangeDateCharacterExInfo, null, null);
            DateCharacterFavorabilityLvInfoTypeInfo = typeFamily.RegisterClassType(typeof(DateCharacterFavorabilityLvInfo), "7acfc292-cb32-5972-85a3-dc7c4c2a0902", null, PacketFormats.Default, DateCharacterFavorabilityLvInfo.ReadDateCharacterFavorabilityLvInfo, DateCharacterFavorabilityLvInfo.WriteDateCharacterFavorabilityLvInfo, DateCharacterFavorabilityLvInfo.CloneDateCharacterFavorabilityLvInfo, DateCharacterFavorabilityLvInfo.ObjectEqualsDateCharacterFavorabilityLvInfo, DateCharacterFavorabilityLvInfo.ExchangeDateCharacterFavorabilityLvInfo, null, null);
            DateCharacterInfoTypeInfo = typeFamily.RegisterClassType(typeof(DateCharacterInfo), "8e8258ec-2f29-5e24-9158-2f76f2a3073c", null, PacketFormats.Default, DateCharacterInfo.ReadDateCharacterInfo, DateCharacterInfo.WriteDateCharacterInfo, DateCharacterInfo.CloneDateCharacterInfo, DateCharacterInfo.ObjectEqualsDateCharacterInfo, DateCharacterInfo.ExchangeDateCharacterInfo, null, null);
            DrinkDescInfoTypeInfo = typeFamily.RegisterClassType(typeof(DrinkDescInfo), "3a1485f5-acb1-5574-a08d-caa9fe9aac1f", null, PacketFormats.Default, DrinkDescInfo.ReadDrinkDescInfo, DrinkDescInfo.WriteDrinkDescInfo, DrinkDescInfo.CloneDrinkDescInfo, DrinkDescInfo.ObjectEqualsDrinkDescInfo, DrinkDescInfo.ExchangeDrinkDescInfo, null, null);
            DrinkNumInfoTypeInfo = typeFamily.RegisterClassType(typeof(DrinkNumInfo), "9888aabf-a11a-58cb-bd88-2cdb12df04d9", null, PacketFormats.Default, DrinkNumInfo.ReadDrinkNumInfo, DrinkNumInfo.WriteDrinkNumInfo, DrinkNumInfo.CloneDrinkNumInfo, DrinkNumInfo.ObjectEqualsDrinkNumInfo, DrinkNumInfo.ExchangeDrinkNumInfo, null, null);
            DuringApTimeTypeInfo = typeFamily.RegisterClassType(typeof(DuringApTime), "24a8630e-3235-572a-845f-a53421d9d301", null, PacketFormats.Default, DuringApTime.ReadDuringApTime, DuringApTime.WriteDuringApTime, DuringApTime.CloneDuringApTime, DuringApTime.ObjectEqualsDuringApTime, DuringApTime.ExchangeDuringApTime, null, null);
            DuringApTime1TypeInfo = typeFamily.RegisterClassType(typeof(DuringApTime1), "2a18bb07-18c2-5f86-a10a-5fa08c7b9ece", null, PacketFormats.Default, DuringApTime1.ReadDuringApTime1, DuringApTime1.WriteDuringApTime1, DuringApTime1.CloneDuringApTime1, DuringApTime1.ObjectEqualsDuringApTime1, DuringApTime1.ExchangeDuringApTime1, null, null);
            EquipmentLevelUpTypeInfo = typeFamily.RegisterClassType(typeof(EquipmentLevelUp), "b5aae36e-7b8a-54f9-a264-81aefa15b901", null, PacketFormats.Default, EquipmentLevelUp.ReadEquipmentLevelUp, EquipmentLevelUp.WriteEquipmentLevelUp, EquipmentLevelUp.CloneEquipmentLevelUp, EquipmentLevelUp.ObjectEqualsEquipmentLevelUp, EquipmentLevelUp.ExchangeEquipmentLevelUp, null, null);
            ExpChangedTypeInfo = typeFamily.RegisterClassType(typeof(ExpChanged), "b1e1721d-7144-51a9-8ba9-494e0fcc2c8f", null, PacketFormats.Default, ExpChanged.ReadExpChanged, ExpChanged.WriteExpChanged, ExpChanged.CloneExpChanged, ExpChanged.ObjectEqualsExpChanged, ExpChanged.ExchangeExpChanged, null, null);
            FavorabilityDialogTypeInfo = typeFamily.RegisterClassType(typeof(FavorabilityDialog), "82cba464-de3a-5344-863a-5b6c363b3d8d", null, PacketFormats.Default, FavorabilityDialog.ReadFavorabilityDialog, FavorabilityDialog.WriteFavorabilityDialog, FavorabilityDialog.CloneFavorabilityDialog, FavorabilityDialog.ObjectEqualsFavorabilityDialog, FavorabilityDialog.ExchangeFavorabilityDialog, null, null);
            FavorabilityGiftInfoTypeInfo = typeFamily.RegisterClassType(typeof(FavorabilityGiftInfo), "fa387e3a-12c9-5725-873f-353b36c22ef7", null, PacketFormats.Default, FavorabilityGiftInfo.ReadFavorabilityGiftInfo, FavorabilityGiftInfo.WriteFavorabilityGiftInfo, FavorabilityGiftInfo.CloneFavorabilityGiftInfo, FavorabilityGiftInfo.ObjectEqualsFavorabilityGiftInfo, FavorabilityGiftInfo.ExchangeFavorabilityGiftInfo, null, null);
            FavorabilityInfoTypeInfo = typeFamily.RegisterClassType(typeof(FavorabilityInfo), "09226069-ab5f-5e0c-a1ef-3f64812db7d5", null, PacketFormats.Default, FavorabilityInfo.ReadFavorabilityInfo, FavorabilityInfo.WriteFavorabilityInfo, FavorabilityInfo.CloneFavorabilityInfo, FavorabilityInfo.ObjectEqualsFavorabilityInfo, FavorabilityInfo.ExchangeFavorabilityInfo, null, null);
            FavorabilityRewardTypeInfo = typeFamily.RegisterClassType(typeof(FavorabilityReward), "b64810fe-4928-5ff4-a71a-d1725cb27ffd", null, PacketFormats.Default, FavorabilityReward.ReadFavorabilityReward, FavorabilityReward.WriteFavorabilityReward, FavorabilityReward.CloneFavorabilityReward, FavorabilityReward.ObjectEqualsFavorabilityReward, FavorabilityReward.ExchangeFavorabilityReward, null, null);
            FavorabilityValueTypeInfo = typeFamily.RegisterClassType(typeof(FavorabilityValue), "74137a62-7e58-5232-8c85-101543c7c7ae", null, PacketFormats.Default, FavorabilityValue.ReadFavorabilityValue, FavorabilityValue.WriteFavorabilityValue, FavorabilityValue.CloneFavorabilityValue, FavorabilityValue.ObjectEqualsFavorabilityValue, FavorabilityValue.ExchangeFavorabilityValue, null, null);
            FeedBackDescTypeInfo = typeFamily.RegisterClassType(typeof(FeedBackDesc), "55b37c2b-cc46-5bbe-8007-6f05c46310a4", null, PacketFormats.Default, FeedBackDesc.ReadFeedBackDesc, FeedBackDesc.WriteFeedBackDesc, FeedBackDesc.CloneFeedBackDesc, FeedBackDesc.ObjectEqualsFeedBackDesc, FeedBackDesc.ExchangeFeedBackDesc, null, null);
            FeedBackInfoTypeInfo = typeFamily.RegisterClassType(typeof(FeedBackInfo), "3e8b51e7-2b31-53de-a9ae-d84d21b227dc", null, PacketFormats.Default, FeedBackInfo.ReadFeedBackInfo, FeedBackInfo.WriteFeedBackInfo, FeedBackInfo.CloneFeedBackInfo, FeedBackInfo.ObjectEqualsFeedBackInfo, FeedBackInfo.ExchangeFeedBackInfo, null, null);
            FlowerDrinkActionAddNumInfoTypeInfo = typeFamily.RegisterClassType(typeof(FlowerDrinkActionAddNumInfo), "0b640969-5ac8-5bb0-b3ce-23b50a92f626", null, PacketFormats.Default, FlowerDrinkActionAddNumInfo.ReadFlowerDrinkActionAddNumInfo, FlowerDrinkActionAddNumInfo.WriteFlowerDrinkActionAddNumInfo, FlowerDrinkActionAddNumInfo.CloneFlowerDrinkActionAddNumInfo, FlowerDrinkActionAddNumInfo.ObjectEqualsFlowerDrinkActionAddNumInfo, FlowerDrinkActionAddNumInfo.ExchangeFlowerDrinkActionAddNumInfo, null, null);
            FlowerDrinkActionInfoTypeInfo = typeFamily.RegisterClassType(typeof(FlowerDrinkActionInfo), "a3068187-f034-57eb-b44b-0d1aa11366e4", null, PacketFormats.Default, FlowerDrinkActionInfo.ReadFlowerDrinkActionInfo, FlowerDrinkActionInfo.WriteFlowerDrinkActionInfo, FlowerDrinkActionInfo.CloneFlowerDrinkActionInfo, FlowerDrinkActionInfo.ObjectEqualsFlowerDrinkActionInfo, FlowerDrinkActionInfo.ExchangeFlowerDrinkActionInfo, null, null);
            FuncOpenInfoTypeInfo = typeFamily.RegisterClassType(typeof(FuncOpenInfo), "b872fbc6-be68-57e2-8362-3663eacf8912", null, PacketFormats.Default, FuncOpenInfo.ReadFuncOpenInfo, FuncOpenInfo.WriteFuncOpenInfo, FuncOpenInfo.CloneFuncOpenInfo, FuncOpenInfo.ObjectEqualsFuncOpenInfo, FuncOpenInfo.ExchangeFuncOpenInfo, null, null);
            FuncOpenPointsNotifyTypeInfo = typeFamily.RegisterClassType(typeof(FuncOpenPointsNotify), "4275619d-f5ae-5ef7-b4fd-6d3d388c5668", null, PacketFormats.Default, FuncOpenPointsNotify.ReadFuncOpenPointsNotify, FuncOpenPointsNotify.WriteFuncOpenPointsNotify, FuncOpenPointsNotify.CloneFuncOpenPointsNotify, FuncOpenPointsNotify.ObjectEqualsFuncOpenPointsNotify, FuncOpenPointsNotify.ExchangeFuncOpenPointsNotify, null, null);
            FunctionOpenManagerTypeInfo = typeFamily.RegisterClassType(typeof(FunctionOpenManager), "4e837df6-d74c-5ee6-911c-1e64d5affcf3", null, PacketFormats.Default, FunctionOpenManager.ReadFunctionOpenManager, FunctionOpenManager.WriteFunctionOpenManager, FunctionOpenManager.CloneFunctionOpenManager, FunctionOpenManager.ObjectEqualsFunctionOpenManager, FunctionOpenManager.ExchangeFunctionOpenManager, null, null);
            GameConfigInfoTypeInfo = typeFamily.RegisterClassType(typeof(GameConfigInfo), "90dc52b6-c0bf-57ef-83ed-997770a9482a", null, PacketFormats.Default, GameConfigInfo.ReadGameConfigInfo, GameConfigInfo.WriteGameConfigInfo, GameConfigInfo.CloneGameConfigInfo, GameConfigInfo.ObjectEqualsGameConfigInfo, GameConfigInfo.ExchangeGameConfigInfo, null, null);
            GameOverNotifyTypeInfo = typeFamily.RegisterClassType(typeof(GameOverNotify), "f5c02120-46cf-5e08-800f-7d747b0cc39a", null, PacketFormats.Default, GameOverNotify.ReadGameOverNotify, GameOverNotify.WriteGameOverNotify, GameOverNotify.CloneGameOverNotify, GameOverNotify.ObjectEqualsGameOverNotify, GameOverNotify.ExchangeGameOverNotify, null, null);
            GameStatusCodeInfoTypeInfo = typeFamily.RegisterClassType(typeof(GameStatusCodeInfo), "ff0f41ff-90cd-5cbb-96c4-050e44e6b392", null, PacketFormats.Default, GameStatusCodeInfo.ReadGameStatusCodeInfo, GameStatusCodeInfo.WriteGameStatusCodeInfo, GameStatusCodeInfo.CloneGameStatusCodeInfo, GameStatusCodeInfo.ObjectEqualsGameStatusCodeInfo, GameStatusCodeInfo.ExchangeGameStatusCodeInfo, null, null);
            GameStatusCodeNotifyTypeInfo = typeFamily.RegisterClassType(typeof(GameStatusCodeNotify), "421c7353-d36a-5336-a4bc-5e58c285ba0e", null, PacketFormats.Default, GameStatusCodeNotify.ReadGameStatusCodeNotify, GameStatusCodeNotify.WriteGameStatusCodeNotify, GameStatusCodeNotify.CloneGameStatusCodeNotify, GameStatusCodeNotify.ObjectEqualsGameStatusCodeNotify, GameStatusCodeNotify.ExchangeGameStatusCodeNotify, null, null);
            GenCharactersTypeInfo = typeFamily.RegisterClassType(typeof(GenCharacters), "5b37401d-19b5-546b-b19f-e3ba8a6a4649", null, PacketFormats.Default, GenCharacters.ReadGenCharacters, GenCharacters.WriteGenCharacters, GenCharacters.CloneGenCharacters, GenCharacters.ObjectEqualsGenCharacters, GenCharacters.ExchangeGenCharacters, null, null);
            GenCharactersInfoTypeInfo = typeFamily.RegisterClassType(typeof(GenCharactersInfo), "842adc3b-c7bc-53f0-bbfd-c682751630c5", null, PacketFormats.Default, GenCharactersInfo.ReadGenCharactersInfo, GenCharactersInfo.WriteGenCharactersInfo, GenCharactersInfo.CloneGenCharactersInfo, GenCharactersInfo.ObjectEqualsGenCharactersInfo, GenCharactersInfo.ExchangeGenCharactersInfo, null, null);
            GenCharactersInfoResultTypeInfo = typeFamily.RegisterClassType(typeof(GenCharactersInfoResult), "eb362e29-0be1-5a3d-9f1d-c1a04b8a7365", null, PacketFormats.Default, GenCharactersInfoResult.ReadGenCharactersInfoResult, GenCharactersInfoResult.WriteGenCharactersInfoResult, GenCharactersInfoResult.CloneGenCharactersInfoResult, GenCharactersInfoResult.ObjectEqualsGenCharactersInfoResult, GenCharactersInfoResult.ExchangeGenCharactersInfoResult, null, null);
            GenCharactersResultTypeInfo = typeFamily.RegisterClassType(typeof(GenCharactersResult), "c9c040b3-d355-5746-a7be-3785964d1310", null, PacketFormats.Default, GenCharactersResult.ReadGenCharactersResult, GenCharactersResult.WriteGenCharactersResult, GenCharactersResult.CloneGenCharactersResult, GenCharactersResult.ObjectEqualsGenCharactersResult, GenCharactersResult.ExchangeGenCharactersResult, null, null);
            GenHandBooksTypeInfo = typeFamily.RegisterClassType(typeof(GenHandBooks), "fd599224-19d6-5d8d-a95c-0c0e96ec730b", null, PacketFormats.Default, GenHandBooks.ReadGenHandBooks, GenHandBooks.WriteGenHandBooks, GenHandBooks.CloneGenHandBooks, GenHandBooks.ObjectEqualsGenHandBooks, GenHandBooks.ExchangeGenHandBooks, null, null);
            GenHandBooksResultTypeInfo = typeFamily.RegisterClassType(typeof(GenHandBooksResult), "1a52a0f2-1a74-50b9-9b55-1d476f1d66cb", null, PacketFormats.Default, GenHandBooksResult.ReadGenHandBooksResult, GenHandBooksResult.WriteGenHandBooksResult, GenHandBooksResult.CloneGenHandBooksResult, GenHandBooksResult.ObjectEqualsGenHandBooksResult, GenHandBooksResult.ExchangeGenHandBooksResult, null, null);
            GenMonsterLogbookTypeInfo = typeFamily.RegisterClassType(typeof(GenMonsterLogbook), "bf58de7f-b917-55b1-b824-6c4e19ec2f75", null, PacketFormats.Default, GenMonsterLogbook.ReadGenMonsterLogbook, GenMonsterLogbook.WriteGenMonsterLogbook, GenMonsterLogbook.CloneGenMonsterLogbook, GenMonsterLogbook.ObjectEqualsGenMonsterLogbook, GenMonsterLogbook.ExchangeGenMonsterLogbook, null, null);
            GenMonsterLogbookResultTypeInfo = typeFamily.RegisterClassType(typeof(GenMonsterLogbookResult), "37a99e94-988c-5992-aff9-4941338ae734", null, PacketFormats.Default, GenMonsterLogbookResult.ReadGenMonsterLogbookResult, GenMonsterLogbookResult.WriteGenMonsterLogbookResult, GenMonsterLogbookResult.CloneGenMonsterLogbookResult, GenMonsterLogbookResult.ObjectEqualsGenMonsterLogbookResult, GenMonsterLogbookResult.ExchangeGenMonsterLogbookResult, null, null);
            GetActivityValendarResultTypeInfo = typeFamily.RegisterClassType(typeof(GetActivityValendarResult), "bb63d30e-e3d1-5b0f-a421-73c4527da3c7", null, PacketFormats.Default, GetActivityValendarResult.ReadGetActivityValendarResult, GetActivityValendarResult.WriteGetActivityValendarResult, GetActivityValendarResult.CloneGetActivityValendarResult, GetActivityValendarResult.ObjectEqualsGetActivityValendarResult, GetActivityValendarResult.ExchangeGetActivityValendarResult, null, null);
            GetAllItemsTypeInfo = typeFamily.RegisterClassType(typeof(GetAllItems), "270b0f41-3584-5e94-bad9-bef2ed3c5b26", null, PacketFormats.Default, GetAllItems.ReadGetAllItems, GetAllItems.WriteGetAllItems, GetAllItems.CloneGetAllItems, GetAllItems.ObjectEqualsGetAllItems, GetAllItems.ExchangeGetAllItems, null, null);
            GetAllItemsResultTypeInfo = typeFamily.RegisterClassType(typeof(GetAllItemsResult), "ed30836a-eaae-5c0c-8701-0058b10430be", null, PacketFormats.Default, GetAllItemsResult.ReadGetAllItemsResult, GetAllItemsResult.WriteGetAllItemsResult, GetAllItemsResult.CloneGetAllItemsResult, GetAllItemsResult.ObjectEqualsGetAllItemsResult, GetAllItemsResult.ExchangeGetAllItemsResult, null, null);
            GetAllItemsWhTypeInfo = typeFamily.RegisterClassType(typeof(GetAllItemsWh), "e2b7b623-115d-548a-af2e-814552e4e378", null, PacketFormats.Default, GetAllItemsWh.ReadGetAllItemsWh, GetAllItemsWh.WriteGetAllItemsWh, GetAllItemsWh.CloneGetAllItemsWh, GetAllItemsWh.ObjectEqualsGetAllItemsWh, GetAllItemsWh.ExchangeGetAllItemsWh, null, null);
            GetAllItemsWhResultTypeInfo = typeFamily.RegisterClassType(typeof(GetAllItemsWhResult), "cea0ebc0-fb7d-571d-99c7-db138d897f0d", null, PacketFormats.Default, GetAllItemsWhResult.ReadGetAllItemsWhResult, GetAllItemsWhResult.WriteGetAllItemsWhResult, GetAllItemsWhResult.CloneGetAllItemsWhResult, GetAllItemsWhResult.ObjectEqualsGetAllItemsWhResult, GetAllItemsWhResult.ExchangeGetAllItemsWhResult, null, null);
            GetAnswerRewardTypeInfo = typeFamily.RegisterClassType(typeof(GetAnswerReward), "20f2631d-5e3b-55c7-86bf-ff0a36cc7186", null, PacketFormats.Default, GetAnswerReward.ReadGetAnswerReward, GetAnswerReward.WriteGetAnswerReward, GetAnswerReward.CloneGetAnswerReward, GetAnswerReward.ObjectEqualsGetAnswerReward, GetAnswerReward.ExchangeGetAnswerReward, null, null);
            GetAnswerRewardResultTypeInfo = typeFamily.RegisterClassType(typeof(GetAnswerRewardResult), "ad7bdd16-411d-5e61-8263-023272a0b251", null, PacketFormats.Default, GetAnswerRewardResult.ReadGetAnswerRewardResult, GetAnswerRewardResult.WriteGetAnswerRewardResult, GetAnswerRewardResult.CloneGetAnswerRewardResult, GetAnswerRewardResult.ObjectEqualsGetAnswerRewardResult, GetAnswerRewardResult.ExchangeGetAnswerRewardResult, null, null);
            GetCharactersAllAttrTypeInfo = typeFamily.RegisterClassType(typeof(GetCharactersAllAttr), "0662291e-f958-516d-8c92-20fbb7f19ba6", null, PacketFormats.Default, GetCharactersAllAttr.ReadGetCharactersAllAttr, GetCharactersAllAttr.WriteGetCharactersAllAttr, GetCharactersAllAttr.CloneGetCharactersAllAttr, GetCharactersAllAttr.ObjectEqualsGetCharactersAllAttr, GetCharactersAllAttr.ExchangeGetCharactersAllAttr, null, null);
            GetCharactersAllAttrResultTypeInfo = typeFamily.RegisterClassType(typeof(GetCharactersAllAttrResult), "c10a779c-51cd-5a5a-b84c-932333e32e2c", null, PacketFormats.Default, GetCharactersAllAttrResult.ReadGetCharactersAllAttrResult, GetCharactersAllAttrResult.WriteGetCharactersAllAttrResult, GetCharactersAllAttrResult.CloneGetCharactersAllAttrResult, GetCharactersAllAttrResult.ObjectEqualsGetCharactersAllAttrResult, GetCharactersAllAttrResult.ExchangeGetCharactersAllAttrResult, null, null);
            GetCharactersAllDataTypeInfo = typeFamily.RegisterClassType(typeof(GetCharactersAllData), "9775fba2-7c5e-5703-9ffc-98b86abb3336", null, PacketFormats.Default, GetCharactersAllData.ReadGetCharactersAllData, GetCharactersAllData.WriteGetCharactersAllData, GetCharactersAllData.CloneGetCharactersAllData, GetCharactersAllData.ObjectEqualsGetCharactersAllData, GetCharactersAllData.ExchangeGetCharactersAllData, null, null);
            GetCharactersAllDataResultTypeInfo = typeFamily.RegisterClassType(typeof(GetCharactersAllDataResult), "f53233ae-0a28-5f04-b36c-11a794f5f1f7", null, PacketFormats.Default, GetCharactersAllDataResult.ReadGetCharactersAllDataResult, GetCharactersAllDataResult.WriteGetCharactersAllDataResult, GetCharactersAllDataResult.CloneGetCharactersAllDataResult, GetCharactersAllDataResult.ObjectEqualsGetCharactersAllDataResult, GetCharactersAllDataResult.ExchangeGetCharactersAllDataResult, null, null);
            GetLimitRewardTypeInfo = typeFamily.RegisterClassType(typeof(GetLimitReward), "2ba5a740-df3e-5965-b838-7109c45927e1", null, PacketFormats.Default, GetLimitReward.ReadGetLimitReward, GetLimitReward.WriteGetLimitReward, GetLimitReward.CloneGetLimitReward, GetLimitReward.ObjectEqualsGetLimitReward, GetLimitReward.ExchangeGetLimitReward, null, null);
            GetLimitRewardResultTypeInfo = typeFamily.RegisterClassType(typeof(GetLimitRewardResult), "f1c1eb19-9dd1-5acc-a985-708d5203fb40", null, PacketFormats.Default, GetLimitRewardResult.ReadGetLimitRewardResult, GetLimitRewardResult.WriteGetLimitRewardResult, GetLimitRewardResult.CloneGetLimitRewardResult, GetLimitRewardResult.ObjectEqualsGetLimitRewardResult, GetLimitRewardResult.ExchangeGetLimitRewardResult, null, null);
            GetOnHookDispatchResultTypeInfo = typeFamily.RegisterClassType(typeof(GetOnHookDispatchResult), "23a56bea-bac2-5ac8-b65d-b62d92116614", null, PacketFormats.Default, GetOnHookDispatchResult.ReadGetOnHookDispatchResult, GetOnHookDispatchResult.WriteGetOnHookDispatchResult, GetOnHookDispatchResult.CloneGetOnHookDispatchResult, GetOnHookDispatchResult.ObjectEqualsGetOnHookDispatchResult, GetOnHookDispatchResult.ExchangeGetOnHookDispatchResult, null, null);
            GetOnHookDispatchRewardResultTypeInfo = typeFamily.RegisterClassType(typeof(GetOnHookDispatchRewardResult), "b04e9784-111f-5927-ba46-b08138fcc833", null, PacketFormats.Default, GetOnHookDispatchRewardResult.ReadGetOnHookDispatchRewardResult, GetOnHookDispatchRewardResult.WriteGetOnHookDispatchRewardResult, GetOnHookDispatchRewardResult.CloneGetOnHookDispatchRewardResult, GetOnHookDispatchRewardResult.ObjectEqualsGetOnHookDispatchRewardResult, GetOnHookDispatchRewardResult.ExchangeGetOnHookDispatchRewardResult, null, null);
            GetOnHookRefreshResultTypeInfo = typeFamily.RegisterClassType(typeof(GetOnHookRefreshResult), "0b46c6bb-fdbc-51ee-8fa8-c111d562c127", null, PacketFormats.Default, GetOnHookRefreshResult.ReadGetOnHookRefreshResult, GetOnHookRefreshResult.WriteGetOnHookRefreshResult, GetOnHookRefreshResult.CloneGetOnHookRefreshResult, GetOnHookRefreshResult.ObjectEqualsGetOnHookRefreshResult, GetOnHookRefreshResult.ExchangeGetOnHookRefreshResult, null, null);
            GetOnHookWorkerResultTypeInfo = typeFamily.RegisterClassType(typeof(GetOnHookWorkerResult), "228dd5ed-8d7d-5c58-be52-9349bb419974", null, PacketFormats.Default, GetOnHookWorkerResult.ReadGetOnHookWorkerResult, GetOnHookWorkerResult.WriteGetOnHookWorkerResult, GetOnHookWorkerResult.CloneGetOnHookWorkerResult, GetOnHookWorkerResult.ObjectEqualsGetOnHookWorkerResult, GetOnHookWorkerResult.ExchangeGetOnHookWorkerResult, null, null);
            GetShopDataTypeInfo = typeFamily.RegisterClassType(typeof(GetShopData), "9db4f790-3a09-5d37-95f5-27d9e4308939", null, PacketFormats.Default, GetShopData.ReadGetShopData, GetShopData.WriteGetShopData, GetShopData.CloneGetShopData, GetShopData.ObjectEqualsGetShopData, GetShopData.ExchangeGetShopData, null, null);
            GetShopDataResultTypeInfo = typeFamily.RegisterClassType(typeof(GetShopDataResult), "4acb86e7-93f1-5f2e-bdb1-240018704c83", null, PacketFormats.Default, GetShopDataResult.ReadGetShopDataResult, GetShopDataResult.WriteGetShopDataResult, GetShopDataResult.CloneGetShopDataResult, GetShopDataResult.ObjectEqualsGetShopDataResult, GetShopDataResult.ExchangeGetShopDataResult, null, null);
            GetStudyAchievementDataTypeInfo = typeFamily.RegisterClassType(typeof(GetStudyAchievementData), "39b87e7d-0027-5b69-90e0-f160677a60ef", null, PacketFormats.Default, GetStudyAchievementData.ReadGetStudyAchievementData, GetStudyAchievementData.WriteGetStudyAchievementData, GetStudyAchievementData.CloneGetStudyAchievementData, GetStudyAchievementData.ObjectEqualsGetStudyAchievementData, GetStudyAchievementData.ExchangeGetStudyAchievementData, null, null);
            GetStudyAchievementDataResultTypeInfo = typeFamily.RegisterClassType(typeof(GetStudyAchievementDataResult), "ae41d522-523d-5067-b78e-e8822d2807d6", null, PacketFormats.Default, GetStudyAchievementDataResult.ReadGetStudyAchievementDataResult, GetStudyAchievementDataResult.WriteGetStudyAchievementDataResult, GetStudyAchievementDataResult.CloneGetStudyAchievementDataResult, GetStudyAchievementDataResult.ObjectEqualsGetStudyAchievementDataResult, GetStudyAchievementDataResult.ExchangeGetStudyAchievementDataResult, null, null);
            GetStudyAchievementRewardTypeInfo = typeFamily.RegisterClassType(typeof(GetStudyAchievementReward), "1c5d98f8-9ad3-572d-ab56-38ab8f74fb26", null, PacketFormats.Default, GetStudyAchievementReward.ReadGetStudyAchievementReward, GetStudyAchievementReward.WriteGetStudyAchievementReward, GetStudyAchievementReward.CloneGetStudyAchievementReward, GetStudyAchievementReward.ObjectEqualsGetStudyAchievementReward, GetStudyAchievementReward.ExchangeGetStudyAchievementReward, null, null);
            GetStudyAchievementRewardResultTypeInfo = typeFamily.RegisterClassType(typeof(GetStudyAchievementRewardResult), "1bb6505a-bd08-5d69-a68d-848fad1185c9", null, PacketFormats.Default, GetStudyAchievementRewardResult.ReadGetStudyAchievementRewardResult, GetStudyAchievementRewardResult.WriteGetStudyAchievementRewardResult, GetStudyAchievementRewardResult.CloneGetStudyAchievementRewardResult, GetStudyAchievementRewardResult.ObjectEqualsGetStudyAchievementRewardResult, GetStudyAchievementRewardResult.ExchangeGetStudyAchievementRewardResult, null, null);
            GetTalentAllDataTypeInfo = typeFamily.RegisterClassType(typeof(GetTalentAllData), "e0343c56-e55b-5356-b821-874136217106", null, PacketFormats.Default, GetTalentAllData.ReadGetTalentAllData, GetTalentAllData.WriteGetTalentAllData, GetTalentAllData.CloneGetTalentAllData, GetTalentAllData.ObjectEqualsGetTalentAllData, GetTalentAllData.ExchangeGetTalentAllData, null, null);
            GetTalentAllDataResultTypeInfo = typeFamily.RegisterClassType(typeof(GetTalentAllDataResult), "a92a0f3d-12b7-5ab2-ba3c-2e74e8483f68", null, PacketFormats.Default, GetTalentAllDataResult.ReadGetTalentAllDataResult, GetTalentAllDataResult.WriteGetTalentAllDataResult, GetTalentAllDataResult.CloneGetTalentAllDataResult, GetTalentAllDataResult.ObjectEqualsGetTalentAllDataResult, GetTalentAllDataResult.ExchangeGetTalentAllDataResult, null, null);
            GetTrafficPosTypeInfo = typeFamily.RegisterClassType(typeof(GetTrafficPos), "10e0d895-1f22-5581-833b-39c8e0d7b4a6", null, PacketFormats.Default, GetTrafficPos.ReadGetTrafficPos, GetTrafficPos.WriteGetTrafficPos, GetTrafficPos.CloneGetTrafficPos, GetTrafficPos.ObjectEqualsGetTrafficPos, GetTrafficPos.ExchangeGetTrafficPos, null, null);
            GetTrafficPosResultTypeInfo = typeFamily.RegisterClassType(typeof(GetTrafficPosResult), "45c7ab3d-8bf3-5e58-bed5-5434fd939a24", null, PacketFormats.Default, GetTrafficPosResult.ReadGetTrafficPosResult, GetTrafficPosResult.WriteGetTrafficPosResult, GetTrafficPosResult.CloneGetTrafficPosResult, GetTrafficPosResult.ObjectEqualsGetTrafficPosResult, GetTrafficPosResult.ExchangeGetTrafficPosResult, null, null);
            HandBookBigInfoTypeInfo = typeFamily.RegisterClassType(typeof(HandBookBigInfo), "8fd421f0-e80a-5f13-a0ea-1523c09fa277", null, PacketFormats.Default, HandBookBigInfo.ReadHandBookBigInfo, HandBookBigInfo.WriteHandBookBigInfo, HandBookBigInfo.CloneHandBookBigInfo, HandBookBigInfo.ObjectEqualsHandBookBigInfo, HandBookBigInfo.ExchangeHandBookBigInfo, null, null);
            HandBookCellDataTypeInfo = typeFamily.RegisterClassType(typeof(HandBookCellData), "f905991e-9cf3-563c-929e-010ff9da53d8", null, PacketFormats.Default, HandBookCellData.ReadHandBookCellData, HandBookCellData.WriteHandBookCellData, HandBookCellData.CloneHandBookCellData, HandBookCellData.ObjectEqualsHandBookCellData, HandBookCellData.ExchangeHandBookCellData, null, null);
            HandBookInfoTypeInfo = typeFamily.RegisterClassType(typeof(HandBookInfo), "6ebdea20-2d05-5afe-8b4a-8bd4ef378c41", null, PacketFormats.Default, HandBookInfo.ReadHandBookInfo, HandBookInfo.WriteHandBookInfo, HandBookInfo.CloneHandBookInfo, HandBookInfo.ObjectEqualsHandBookInfo, HandBookInfo.ExchangeHandBookInfo, null, null);
            HandBookRewarTypeInfo = typeFamily.RegisterClassType(typeof(HandBookRewar), "036a6305-d263-51db-a3fb-02246e7053ff", null, PacketFormats.Default, HandBookRewar.ReadHandBookRewar, HandBookRewar.WriteHandBookRewar, HandBookRewar.CloneHandBookRewar, HandBookRewar.ObjectEqualsHandBookRewar, HandBookRewar.ExchangeHandBookRewar, null, null);
            HandBookRewardResultTypeInfo = typeFamily.RegisterClassType(typeof(HandBookRewardResult), "b4665274-bac7-5887-9d78-9c60f13e8745", null, PacketFormats.Default, HandBookRewardResult.ReadHandBookRewardResult, HandBookRewardResult.WriteHandBookRewardResult, HandBookRewardResult.CloneHandBookRewardResult, HandBookRewardResult.ObjectEqualsHandBookRewardResult, HandBookRewardResult.ExchangeHandBookRewardResult, null, null);
            HandBookUpsertNotifyTypeInfo = typeFamily.RegisterClassType(typeof(HandBookUpsertNotify), "aef87bf7-b9c3-5a17-8fb3-80ef058b1fbc", null, PacketFormats.Default, HandBookUpsertNotify.ReadHandBookUpsertNotify, HandBookUpsertNotify.WriteHandBookUpsertNotify, HandBookUpsertNotify.CloneHandBookUpsertNotify, HandBookUpsertNotify.ObjectEqualsHandBookUpsertNotify, HandBookUpsertNotify.ExchangeHandBookUpsertNotify, null, null);
            HelpManualConfigInfoTypeInfo = typeFamily.RegisterClassType(typeof(HelpManualConfigInfo), "ed412571-34ed-58c8-88ef-7901c9fd62a5", null, PacketFormats.Default, HelpManualConfigInfo.ReadHelpManualConfigInfo, HelpManualConfigInfo.WriteHelpManualConfigInfo, HelpManualConfigInfo.CloneHelpManualConfigInfo, HelpManualConfigInfo.ObjectEqualsHelpManualConfigInfo, HelpManualConfigInfo.ExchangeHelpManualConfigInfo, null, null);
            HelpManualStepTypeInfo = typeFamily.RegisterClassType(typeof(HelpManualStep), "655b02d6-00c2-562d-a5c9-37bbc1b6c2cb", null, PacketFormats.Default, HelpManualStep.ReadHelpManualStep, HelpManualStep.WriteHelpManualStep, HelpManualStep.CloneHelpManualStep, HelpManualStep.ObjectEqualsHelpManualStep, HelpManualStep.ExchangeHelpManualStep, null, null);
            HotelInfoTypeInfo = typeFamily.RegisterClassType(typeof(HotelInfo), "0bac95f5-3b7a-59f9-b374-e06ae07522c9", null, PacketFormats.Default, HotelInfo.ReadHotelInfo, HotelInfo.WriteHotelInfo, HotelInfo.CloneHotelInfo, HotelInfo.ObjectEqualsHotelInfo, HotelInfo.ExchangeHotelInfo, null, null);
            HpChangedTypeInfo = typeFamily.RegisterClassType(typeof(HpChanged), "bb4e8732-2ca0-577e-a25b-f26c43e5b94c", null, PacketFormats.Default, HpChanged.ReadHpChanged, HpChanged.WriteHpChanged, HpChanged.CloneHpChanged, HpChanged.ObjectEqualsHpChanged, HpChanged.ExchangeHpChanged, null, null);
            HpChangedNotifyTypeInfo = typeFamily.RegisterClassType(typeof(HpChangedNotify), "3b93882f-362e-5d02-a70a-4a9c0460110c", null, PacketFormats.Default, HpChangedNotify.ReadHpChangedNotify, HpChangedNotify.WriteHpChangedNotify, HpChangedNotify.CloneHpChangedNotify, HpChangedNotify.ObjectEqualsHpChangedNotify, HpChangedNotify.ExchangeHpChangedNotify, null, null);
            Int2TypeInfo = typeFamily.RegisterClassType(typeof(Int2), "07b9e2a1-6ee5-56b8-afc9-63b7755dc242", null, PacketFormats.Default, Int2.ReadInt2, Int2.WriteInt2, Int2.CloneInt2, Int2.ObjectEqualsInt2, Int2.ExchangeInt2, null, null);
            InventoryGridConfigInfoTypeInfo = typeFamily.RegisterClassType(typeof(InventoryGridConfigInfo), "d2e5e12f-9824-5d98-be2d-58ec2ee375a2", null, PacketFormats.Default, InventoryGridConfigInfo.ReadInventoryGridConfigInfo, InventoryGridConfigInfo.WriteInventoryGridConfigInfo, InventoryGridConfigInfo.CloneInventoryGridConfigInfo, InventoryGridConfigInfo.ObjectEqualsInventoryGridConfigInfo, InventoryGridConfigInfo.ExchangeInventoryGridConfigInfo, null, null);
            ItemOperatorAgrTypeInfo = typeFamily.RegisterClassType(typeof(ItemOperatorAgr), "53dff4b1-966f-5c10-9a4d-7178765f59f0", null, PacketFormats.Default, ItemOperatorAgr.ReadItemOperatorAgr, ItemOperatorAgr.WriteItemOperatorAgr, ItemOperatorAgr.CloneItemOperatorAgr, ItemOperatorAgr.ObjectEqualsItemOperatorAgr, ItemOperatorAgr.ExchangeItemOperatorAgr, null, null);
            JoinInApcCharactersTypeInfo = typeFamily.RegisterClassType(typeof(JoinInApcCharacters), "bc2436ca-8d2c-5458-8f12-53fb41d2720c", null, PacketFormats.Default, JoinInApcCharacters.ReadJoinInApcCharacters, JoinInApcCharacters.WriteJoinInApcCharacters, JoinInApcCharacters.CloneJoinInApcCharacters, JoinInApcCharacters.ObjectEqualsJoinInApcCharacters, JoinInApcCharacters.ExchangeJoinInApcCharacters, null, null);
            JoinInApcCharactersResultTypeInfo = typeFamily.RegisterClassType(typeof(JoinInApcCharactersResult), "770c74b7-23de-5bf8-b8f4-8825e5febb4d", null, PacketFormats.Default, JoinInApcCharactersResult.ReadJoinInApcCharactersResult, JoinInApcCharactersResult.WriteJoinInApcCharactersResult, JoinInApcCharactersResult.CloneJoinInApcCharactersResult, JoinInApcCharactersResult.ObjectEqualsJoinInApcCharactersResult, JoinInApcCharactersResult.ExchangeJoinInApcCharactersResult, null, null);
            JoinInCharactersTypeInfo = typeFamily.RegisterClassType(typeof(JoinInCharacters), "f11d9812-64e8-5e2a-8490-69b334de0188", null, PacketFormats.Default, JoinInCharacters.ReadJoinInCharacters, JoinInCharacters.WriteJoinInCharacters, JoinInCharacters.CloneJoinInCharacters, JoinInCharacters.ObjectEqualsJoinInCharacters, JoinInCharacters.ExchangeJoinInCharacters, null, null);
            JoinInCharactersResultTypeInfo = typeFamily.RegisterClassType(typeof(JoinInCharactersResult), "b513654c-af5b-5be4-a49c-910984cd3860", null, PacketFormats.Default, JoinInCharactersResult.ReadJoinInCharactersResult, JoinInCharactersResult.WriteJoinInCharactersResult, JoinInCharactersResult.CloneJoinInCharactersResult, JoinInCharactersResult.ObjectEqualsJoinInCharactersResult, JoinInCharactersResult.ExchangeJoinInCharactersResult, null, null);
            KeyValueTypeInfo = typeFamily.RegisterClassType(typeof(KeyValue), "de3e126f-858e-5505-89ea-7176ff7d060e", null, PacketFormats.Default, KeyValue.ReadKeyValue, KeyValue.WriteKeyValue, KeyValue.CloneKeyValue, KeyValue.ObjectEqualsKeyValue, KeyValue.ExchangeKeyValue, null, null);
            LimitRewardItemTypeInfo = typeFamily.RegisterClassType(typeof(LimitRewardItem), "856112c4-d8c8-5e45-9b86-667abaee24a1", null, PacketFormats.Default, LimitRewardItem.ReadLimitRewardItem, LimitRewardItem.WriteLimitRewardItem, LimitRewardItem.CloneLimitRewardItem, LimitRewardItem.ObjectEqualsLimitRewardItem, LimitRewardItem.ExchangeLimitRewardItem, null, null);
            LoginBaseAttrTypeInfo = typeFamily.RegisterClassType(typeof(LoginBaseAttr), "b2c9cae6-6c9a-535c-b89e-83d43869a187", null, PacketFormats.Default, LoginBaseAttr.ReadLoginBaseAttr, LoginBaseAttr.WriteLoginBaseAttr, LoginBaseAttr.CloneLoginBaseAttr, LoginBaseAttr.ObjectEqualsLoginBaseAttr, LoginBaseAttr.ExchangeLoginBaseAttr, null, null);
            LoginBaseMapTypeInfo = typeFamily.RegisterClassType(typeof(LoginBaseMap), "92221d72-0aec-5492-91a2-171bc6bbc7a5", null, PacketFormats.Default, LoginBaseMap.ReadLoginBaseMap, LoginBaseMap.WriteLoginBaseMap, LoginBaseMap.CloneLoginBaseMap, LoginBaseMap.ObjectEqualsLoginBaseMap, LoginBaseMap.ExchangeLoginBaseMap, null, null);
            LoginRoleBaseInfoTypeInfo = typeFamily.RegisterClassType(typeof(LoginRoleBaseInfo), "0fb77b41-c8a4-50ed-a10e-9e81887368af", null, PacketFormats.Default, LoginRoleBaseInfo.ReadLoginRoleBaseInfo, LoginRoleBaseInfo.WriteLoginRoleBaseInfo, LoginRoleBaseInfo.CloneLoginRoleBaseInfo, LoginRoleBaseInfo.ObjectEqualsLoginRoleBaseInfo, LoginRoleBaseInfo.ExchangeLoginRoleBaseInfo, null, null);
            LoginRoleOtherInfoTypeInfo = typeFamily.RegisterClassType(typeof(LoginRoleOtherInfo), "49540f19-ef79-5727-9afc-330b8fb77af7", null, PacketFormats.Default, LoginRoleOtherInfo.ReadLoginRoleOtherInfo, LoginRoleOtherInfo.WriteLoginRoleOtherInfo, LoginRoleOtherInfo.CloneLoginRoleOtherInfo, LoginRoleOtherInfo.ObjectEqualsLoginRoleOtherInfo, LoginRoleOtherInfo.ExchangeLoginRoleOtherInfo, null, null);
            LvConstInfoTypeInfo = typeFamily.RegisterClassType(typeof(LvConstInfo), "2d211e39-8d6c-5947-a208-9f25d09ab47a", null, PacketFormats.Default, LvConstInfo.ReadLvConstInfo, LvConstInfo.WriteLvConstInfo, LvConstInfo.CloneLvConstInfo, LvConstInfo.ObjectEqualsLvConstInfo, LvConstInfo.ExchangeLvConstInfo, null, null);
            MainNodeUpdateTypeInfo = typeFamily.RegisterClassType(typeof(MainNodeUpdate), "a09c4ca6-5914-5d3e-a093-c1a94c7b52be", null, PacketFormats.Default, MainNodeUpdate.ReadMainNodeUpdate, MainNodeUpdate.WriteMainNodeUpdate, MainNodeUpdate.CloneMainNodeUpdate, MainNodeUpdate.ObjectEqualsMainNodeUpdate, MainNodeUpdate.ExchangeMainNodeUpdate, null, null);
            MainPlayerExInfoTypeInfo = typeFamily.RegisterClassType(typeof(MainPlayerExInfo), "b4e65a47-cf78-5855-8d16-d2c63ee0352b", null, PacketFormats.Default, MainPlayerExInfo.ReadMainPlayerExInfo, MainPlayerExInfo.WriteMainPlayerExInfo, MainPlayerExInfo.CloneMainPlayerExInfo, MainPlayerExInfo.ObjectEqualsMainPlayerExInfo, MainPlayerExInfo.ExchangeMainPlayerExInfo, null, null);
            MainStoryToNextTypeInfo = typeFamily.RegisterClassType(typeof(MainStoryToNext), "fd54b0a8-ba38-575b-906d-21a36d9fc4a4", null, PacketFormats.Default, MainStoryToNext.ReadMainStoryToNext, MainStoryToNext.WriteMainStoryToNext, MainStoryToNext.CloneMainStoryToNext, MainStoryToNext.ObjectEqualsMainStoryToNext, MainStoryToNext.ExchangeMainStoryToNext, null, null);
            MaterialAccumulatedTypeInfo = typeFamily.RegisterClassType(typeof(MaterialAccumulated), "6f862fa1-ac7f-568b-956d-9681bed1c81f", null, PacketFormats.Default, MaterialAccumulated.ReadMaterialAccumulated, MaterialAccumulated.WriteMaterialAccumulated, MaterialAccumulated.CloneMaterialAccumulated, MaterialAccumulated.ObjectEqualsMaterialAccumulated, MaterialAccumulated.ExchangeMaterialAccumulated, null, null);
            MaterialAreaInfoTypeInfo = typeFamily.RegisterClassType(typeof(MaterialAreaInfo), "5fc83bb0-c9c8-56d4-a7e9-717da19c6728", null, PacketFormats.Default, MaterialAreaInfo.ReadMaterialAreaInfo, MaterialAreaInfo.WriteMaterialAreaInfo, MaterialAreaInfo.CloneMaterialAreaInfo, MaterialAreaInfo.ObjectEqualsMaterialAreaInfo, MaterialAreaInfo.ExchangeMaterialAreaInfo, null, null);
            MaterialInfoTypeInfo = typeFamily.RegisterClassType(typeof(MaterialInfo), "98421617-fb73-5eeb-8e55-19b89ba07015", null, PacketFormats.Default, MaterialInfo.ReadMaterialInfo, MaterialInfo.WriteMaterialInfo, MaterialInfo.CloneMaterialInfo, MaterialInfo.ObjectEqualsMaterialInfo, MaterialInfo.ExchangeMaterialInfo, null, null);
            MaterialRewardPoolConfigTypeInfo = typeFamily.RegisterClassType(typeof(MaterialRewardPoolConfig), "6e8824d5-bf39-5839-b3f1-b3b37dce6963", null, PacketFormats.Default, MaterialRewardPoolConfig.ReadMaterialRewardPoolConfig, MaterialRewardPoolConfig.WriteMaterialRewardPoolConfig, MaterialRewardPoolConfig.CloneMaterialRewardPoolConfig, MaterialRewardPoolConfig.ObjectEqualsMaterialRewardPoolConfig, MaterialRewardPoolConfig.ExchangeMaterialRewardPoolConfig, null, null);
            MonsterIconInfoTypeInfo = typeFamily.RegisterClassType(typeof(MonsterIconInfo), "6f27669f-9d97-5de5-bb3b-dde19ab72e65", null, PacketFormats.Default, MonsterIconInfo.ReadMonsterIconInfo, MonsterIconInfo.WriteMonsterIconInfo, MonsterIconInfo.CloneMonsterIconInfo, MonsterIconInfo.ObjectEqualsMonsterIconInfo, MonsterIconInfo.ExchangeMonsterIconInfo, null, null);
            NameFirstWordInfoTypeInfo = typeFamily.RegisterClassType(typeof(NameFirstWordInfo), "799710f5-54ef-5d7c-a21e-55b5bae965b2", null, PacketFormats.Default, NameFirstWordInfo.ReadNameFirstWordInfo, NameFirstWordInfo.WriteNameFirstWordInfo, NameFirstWordInfo.CloneNameFirstWordInfo, NameFirstWordInfo.ObjectEqualsNameFirstWordInfo, NameFirstWordInfo.ExchangeNameFirstWordInfo, null, null);
            NameSecondWordInfoTypeInfo = typeFamily.RegisterClassType(typeof(NameSecondWordInfo), "fce5d504-9630-5762-b041-6a7f382dcd15", null, PacketFormats.Default, NameSecondWordInfo.ReadNameSecondWordInfo, NameSecondWordInfo.WriteNameSecondWordInfo, NameSecondWordInfo.CloneNameSecondWordInfo, NameSecondWordInfo.ObjectEqualsNameSecondWordInfo, NameSecondWordInfo.ExchangeNameSecondWordInfo, null, null);
            NameWordInfoTypeInfo = typeFamily.RegisterClassType(typeof(NameWordInfo), "efce2db9-dfe5-5a82-a163-dc6590a23931", null, PacketFormats.Default, NameWordInfo.ReadNameWordInfo, NameWordInfo.WriteNameWordInfo, NameWordInfo.CloneNameWordInfo, NameWordInfo.ObjectEqualsNameWordInfo, NameWordInfo.ExchangeNameWordInfo, null, null);
            NameWordsInfoTypeInfo = typeFamily.RegisterClassType(typeof(NameWordsInfo), "7a8479a9-810c-5c57-b000-b988cd71f697", null, PacketFormats.Default, NameWordsInfo.ReadNameWordsInfo, NameWordsInfo.WriteNameWordsInfo, NameWordsInfo.CloneNameWordsInfo, NameWordsInfo.ObjectEqualsNameWordsInfo, NameWordsInfo.ExchangeNameWordsInfo, null, null);
            NewPlayerCharacterItemTypeInfo = typeFamily.RegisterClassType(typeof(NewPlayerCharacterItem), "d2313aac-b4c4-5b2a-a5da-217e11044c40", null, PacketFormats.Default, NewPlayerCharacterItem.ReadNewPlayerCharacterItem, NewPlayerCharacterItem.WriteNewPlayerCharacterItem, NewPlayerCharacterItem.CloneNewPlayerCharacterItem, NewPlayerCharacterItem.ObjectEqualsNewPlayerCharacterItem, NewPlayerCharacterItem.ExchangeNewPlayerCharacterItem, null, null);
            NormalBuffTypeInfo = typeFamily.RegisterClassType(typeof(NormalBuff), "bc7db6fc-3481-59f1-aaec-04aa7fc0f4c7", null, PacketFormats.Default, NormalBuff.ReadNormalBuff, NormalBuff.WriteNormalBuff, NormalBuff.CloneNormalBuff, NormalBuff.ObjectEqualsNormalBuff, NormalBuff.ExchangeNormalBuff, null, null);
            NormalBuffManagerTypeInfo = typeFamily.RegisterClassType(typeof(NormalBuffManager), "e1bdddee-bd0c-57d3-8781-70d34fa295e2", null, PacketFormats.Default, NormalBuffManager.ReadNormalBuffManager, NormalBuffManager.WriteNormalBuffManager, NormalBuffManager.CloneNormalBuffManager, NormalBuffManager.ObjectEqualsNormalBuffManager, NormalBuffManager.ExchangeNormalBuffManager, null, null);
            NpcAiInfoTypeInfo = typeFamily.RegisterClassType(typeof(NpcAiInfo), "b16cc3e2-3634-523d-b5c4-1fbe26359bb6", null, PacketFormats.Default, NpcAiInfo.ReadNpcAiInfo, NpcAiInfo.WriteNpcAiInfo, NpcAiInfo.CloneNpcAiInfo, NpcAiInfo.ObjectEqualsNpcAiInfo, NpcAiInfo.ExchangeNpcAiInfo, null, null);
            NpcCharacterExInfoTypeInfo = typeFamily.RegisterClassType(typeof(NpcCharacterExInfo), "9c24d255-aa8a-5b2b-9d73-e8f5241264e5", null, PacketFormats.Default, NpcCharacterExInfo.ReadNpcCharacterExInfo, NpcCharacterExInfo.WriteNpcCharacterExInfo, NpcCharacterExInfo.CloneNpcCharacterExInfo, NpcCharacterExInfo.ObjectEqualsNpcCharacterExInfo, NpcCharacterExInfo.ExchangeNpcCharacterExInfo, null, null);
            NpcDynamicInfoTypeInfo = typeFamily.RegisterClassType(typeof(NpcDynamicInfo), "764df297-5ca6-5a77-ac13-71a106ae4e14", null, PacketFormats.Default, NpcDynamicInfo.ReadNpcDynamicInfo, NpcDynamicInfo.WriteNpcDynamicInfo, NpcDynamicInfo.CloneNpcDynamicInfo, NpcDynamicInfo.ObjectEqualsNpcDynamicInfo, NpcDynamicInfo.ExchangeNpcDynamicInfo, null, null);
            NpcPoolInfoTypeInfo = typeFamily.RegisterClassType(typeof(NpcPoolInfo), "3c9207d2-0d2b-597d-8705-03e04078c695", null, PacketFormats.Default, NpcPoolInfo.ReadNpcPoolInfo, NpcPoolInfo.WriteNpcPoolInfo, NpcPoolInfo.CloneNpcPoolInfo, NpcPoolInfo.ObjectEqualsNpcPoolInfo, NpcPoolInfo.ExchangeNpcPoolInfo, null, null);
            NpcPoolItemInfoTypeInfo = typeFamily.RegisterClassType(typeof(NpcPoolItemInfo), "a601fd57-bd4e-5ccb-9638-cf5eb12cafdc", null, PacketFormats.Default, NpcPoolItemInfo.ReadNpcPoolItemInfo, NpcPoolItemInfo.WriteNpcPoolItemInfo, NpcPoolItemInfo.CloneNpcPoolItemInfo, NpcPoolItemInfo.ObjectEqualsNpcPoolItemInfo, NpcPoolItemInfo.ExchangeNpcPoolItemInfo, null, null);
            NpcPoolLvConditionTypeInfo = typeFamily.RegisterClassType(typeof(NpcPoolLvCondition), "fc4f3f6b-e4ca-588c-bf2a-6a2aa7213ee5", null, PacketFormats.Default, NpcPoolLvCondition.ReadNpcPoolLvCondition, NpcPoolLvCondition.WriteNpcPoolLvCondition, NpcPoolLvCondition.CloneNpcPoolLvCondition, NpcPoolLvCondition.ObjectEqualsNpcPoolLvCondition, NpcPoolLvCondition.ExchangeNpcPoolLvCondition, null, null);
            NpcQuestInfoTypeInfo = typeFamily.RegisterClassType(typeof(NpcQuestInfo), "55868ba2-66a8-56aa-a524-bd9792cc792e", null, PacketFormats.Default, NpcQuestInfo.ReadNpcQuestInfo, NpcQuestInfo.WriteNpcQuestInfo, NpcQuestInfo.CloneNpcQuestInfo, NpcQuestInfo.ObjectEqualsNpcQuestInfo, NpcQuestInfo.ExchangeNpcQuestInfo, null, null);
            NpcQuestsExInfoTypeInfo = typeFamily.RegisterClassType(typeof(NpcQuestsExInfo), "4b0895fe-7ba5-56d4-80a6-c819c92bd8f4", null, PacketFormats.Default, NpcQuestsExInfo.ReadNpcQuestsExInfo, NpcQuestsExInfo.WriteNpcQuestsExInfo, NpcQuestsExInfo.CloneNpcQuestsExInfo, NpcQuestsExInfo.ObjectEqualsNpcQuestsExInfo, NpcQuestsExInfo.ExchangeNpcQuestsExInfo, null, null);
            NpcShopExInfoTypeInfo = typeFamily.RegisterClassType(typeof(NpcShopExInfo), "73b73bc0-6595-585c-b84b-5741d3f75b2c", null, PacketFormats.Default, NpcShopExInfo.ReadNpcShopExInfo, NpcShopExInfo.WriteNpcShopExInfo, NpcShopExInfo.CloneNpcShopExInfo, NpcShopExInfo.ObjectEqualsNpcShopExInfo, NpcShopExInfo.ExchangeNpcShopExInfo, null, null);
            NumRangeInfoTypeInfo = typeFamily.RegisterClassType(typeof(NumRangeInfo), "6f8f42e1-0178-5e94-b6e1-298a0992850a", null, PacketFormats.Default, NumRangeInfo.ReadNumRangeInfo, NumRangeInfo.WriteNumRangeInfo, NumRangeInfo.CloneNumRangeInfo, NumRangeInfo.ObjectEqualsNumRangeInfo, NumRangeInfo.ExchangeNumRangeInfo, null, null);
            ObstacleInfoTypeInfo = typeFamily.RegisterClassType(typeof(ObstacleInfo), "0cdf4e8a-8c28-5fda-b8ad-297c0e540277", null, PacketFormats.Default, ObstacleInfo.ReadObstacleInfo, ObstacleInfo.WriteObstacleInfo, ObstacleInfo.CloneObstacleInfo, ObstacleInfo.ObjectEqualsObstacleInfo, ObstacleInfo.ExchangeObstacleInfo, null, null);
            OnHookDispatchInfoTypeInfo = typeFamily.RegisterClassType(typeof(OnHookDispatchInfo), "481ea592-b21f-5ecf-8c5b-49a781ab722f", null, PacketFormats.Default, OnHookDispatchInfo.ReadOnHookDispatchInfo, OnHookDispatchInfo.WriteOnHookDispatchInfo, OnHookDispatchInfo.CloneOnHookDispatchInfo, OnHookDispatchInfo.ObjectEqualsOnHookDispatchInfo, OnHookDispatchInfo.ExchangeOnHookDispatchInfo, null, null);
            OnHookDispatchOrderInfoTypeInfo = typeFamily.RegisterClassType(typeof(OnHookDispatchOrderInfo), "7da60195-40f9-58be-afe2-461a51c6704f", null, PacketFormats.Default, OnHookDispatchOrderInfo.ReadOnHookDispatchOrderInfo, OnHookDispatchOrderInfo.WriteOnHookDispatchOrderInfo, OnHookDispatchOrderInfo.CloneOnHookDispatchOrderInfo, OnHookDispatchOrderInfo.ObjectEqualsOnHookDispatchOrderInfo, OnHookDispatchOrderInfo.ExchangeOnHookDispatchOrderInfo, null, null);
            OnHookDispatchUpsertNotifyTypeInfo = typeFamily.RegisterClassType(typeof(OnHookDispatchUpsertNotify), "7edd32f2-eed4-587a-bca1-e1c4887a536b", null, PacketFormats.Default, OnHookDispatchUpsertNotify.ReadOnHookDispatchUpsertNotify, OnHookDispatchUpsertNotify.WriteOnHookDispatchUpsertNotify, OnHookDispatchUpsertNotify.CloneOnHookDispatchUpsertNotify, OnHookDispatchUpsertNotify.ObjectEqualsOnHookDispatchUpsertNotify, OnHookDispatchUpsertNotify.ExchangeOnHookDispatchUpsertNotify, null, null);
            OrderCellDataTypeInfo = typeFamily.RegisterClassType(typeof(OrderCellData), "da744e42-61fd-54d6-bf13-ccbc12e743a0", null, PacketFormats.Default, OrderCellData.ReadOrderCellData, OrderCellData.WriteOrderCellData, OrderCellData.CloneOrderCellData, OrderCellData.ObjectEqualsOrderCellData, OrderCellData.ExchangeOrderCellData, null, null);
            PL_CostValueTypeInfo = typeFamily.RegisterClassType(typeof(PL_CostValue), "51ea4555-3cf2-55a3-b517-03fe457b83ec", null, PacketFormats.Default, PL_CostValue.ReadPL_CostValue, PL_CostValue.WritePL_CostValue, PL_CostValue.ClonePL_CostValue, PL_CostValue.ObjectEqualsPL_CostValue, PL_CostValue.ExchangePL_CostValue, null, null);
            PL_DescTypeInfo = typeFamily.RegisterClassType(typeof(PL_Desc), "6a0014cf-ea8d-56c4-beef-2d22f69fb673", null, PacketFormats.Default, PL_Desc.ReadPL_Desc, PL_Desc.WritePL_Desc, PL_Desc.ClonePL_Desc, PL_Desc.ObjectEqualsPL_Desc, PL_Desc.ExchangePL_Desc, null, null);
            PL_LvInfoTypeInfo = typeFamily.RegisterClassType(typeof(PL_LvInfo), "f5fedfee-6f16-5238-a2d6-32851050371d", null, PacketFormats.Default, PL_LvInfo.ReadPL_LvInfo, PL_LvInfo.WritePL_LvInfo, PL_LvInfo.ClonePL_LvInfo, PL_LvInfo.ObjectEqualsPL_LvInfo, PL_LvInfo.ExchangePL_LvInfo, null, null);
            PartnerCharacterExInfoTypeInfo = typeFamily.RegisterClassType(typeof(PartnerCharacterExInfo), "8f5d930b-d347-59e4-8d13-80616b2f9356", null, PacketFormats.Default, PartnerCharacterExInfo.ReadPartnerCharacterExInfo, PartnerCharacterExInfo.WritePartnerCharacterExInfo, PartnerCharacterExInfo.ClonePartnerCharacterExInfo, PartnerCharacterExInfo.ObjectEqualsPartnerCharacterExInfo, PartnerCharacterExInfo.ExchangePartnerCharacterExInfo, null, null);
            PartnerDynamicInfoTypeInfo = typeFamily.RegisterClassType(typeof(PartnerDynamicInfo), "de827aaa-703c-5468-9ca3-5c60c0a26fb4", null, PacketFormats.Default, PartnerDynamicInfo.ReadPartnerDynamicInfo, PartnerDynamicInfo.WritePartnerDynamicInfo, PartnerDynamicInfo.ClonePartnerDynamicInfo, PartnerDynamicInfo.ObjectEqualsPartnerDynamicInfo, PartnerDynamicInfo.ExchangePartnerDynamicInfo, null, null);
            PlayerActivityValendarTypeInfo = typeFamily.RegisterClassType(typeof(PlayerActivityValendar), "96eb3e3f-1fff-5681-a9d8-fb82c6b22201", null, PacketFormats.Default, PlayerActivityValendar.ReadPlayerActivityValendar, PlayerActivityValendar.WritePlayerActivityValendar, PlayerActivityValendar.ClonePlayerActivityValendar, PlayerActivityValendar.ObjectEqualsPlayerActivityValendar, PlayerActivityValendar.ExchangePlayerActivityValendar, null, null);
            PlayerBagStorageDataTypeInfo = typeFamily.RegisterClassType(typeof(PlayerBagStorageData), "305b1faf-e829-5a2b-a42a-29dbc4da1b44", null, PacketFormats.Default, PlayerBagStorageData.ReadPlayerBagStorageData, PlayerBagStorageData.WritePlayerBagStorageData, PlayerBagStorageData.ClonePlayerBagStorageData, PlayerBagStorageData.ObjectEqualsPlayerBagStorageData, PlayerBagStorageData.ExchangePlayerBagStorageData, null, null);
            PlayerBreakSkillEventTypeInfo = typeFamily.RegisterClassType(typeof(PlayerBreakSkillEvent), "da886154-3791-5594-bbe4-59a3e8bff312", null, PacketFormats.Default, PlayerBreakSkillEvent.ReadPlayerBreakSkillEvent, PlayerBreakSkillEvent.WritePlayerBreakSkillEvent, PlayerBreakSkillEvent.ClonePlayerBreakSkillEvent, PlayerBreakSkillEvent.ObjectEqualsPlayerBreakSkillEvent, PlayerBreakSkillEvent.ExchangePlayerBreakSkillEvent, null, null);
            PlayerCharacterDataTypeInfo = typeFamily.RegisterClassType(typeof(PlayerCharacterData), "42f0a911-1b4a-5a02-b183-7dcf76e11ec1", null, PacketFormats.Default, PlayerCharacterData.ReadPlayerCharacterData, PlayerCharacterData.WritePlayerCharacterData, PlayerCharacterData.ClonePlayerCharacterData, PlayerCharacterData.ObjectEqualsPlayerCharacterData, PlayerCharacterData.ExchangePlayerCharacterData, null, null);
            PlayerCharacterItemTypeInfo = typeFamily.RegisterClassType(typeof(PlayerCharacterItem), "b3aa1b2d-a666-5e4c-9073-8b9ef1e94692", null, PacketFormats.Default, PlayerCharacterItem.ReadPlayerCharacterItem, PlayerCharacterItem.WritePlayerCharacterItem, PlayerCharacterItem.ClonePlayerCharacterItem, PlayerCharacterItem.ObjectEqualsPlayerCharacterItem, PlayerCharacterItem.ExchangePlayerCharacterItem, null, null);
            PlayerCharacterItemInfoTypeInfo = typeFamily.RegisterClassType(typeof(PlayerCharacterItemInfo), "126f7bb7-e51c-55ae-8334-62aecfbead21", null, PacketFormats.Default, PlayerCharacterItemInfo.ReadPlayerCharacterItemInfo, PlayerCharacterItemInfo.WritePlayerCharacterItemInfo, PlayerCharacterItemInfo.ClonePlayerCharacterItemInfo, PlayerCharacterItemInfo.ObjectEqualsPlayerCharacterItemInfo, PlayerCharacterItemInfo.ExchangePlayerCharacterItemInfo, null, null);
            PlayerCharacterLvItemTypeInfo = typeFamily.RegisterClassType(typeof(PlayerCharacterLvItem), "b3df15f4-6886-52c0-877a-e38f757704a5", null, PacketFormats.Default, PlayerCharacterLvItem.ReadPlayerCharacterLvItem, PlayerCharacterLvItem.WritePlayerCharacterLvItem, PlayerCharacterLvItem.ClonePlayerCharacterLvItem, PlayerCharacterLvItem.ObjectEqualsPlayerCharacterLvItem, PlayerCharacterLvItem.ExchangePlayerCharacterLvItem, null, null);
            PlayerCityShopDataCellTypeInfo = typeFamily.RegisterClassType(typeof(PlayerCityShopDataCell), "89276da1-29c6-50f7-a64c-be6b587147f0", null, PacketFormats.Default, PlayerCityShopDataCell.ReadPlayerCityShopDataCell, PlayerCityShopDataCell.WritePlayerCityShopDataCell, PlayerCityShopDataCell.ClonePlayerCityShopDataCell, PlayerCityShopDataCell.ObjectEqualsPlayerCityShopDataCell, PlayerCityShopDataCell.ExchangePlayerCityShopDataCell, null, null);
            PlayerConfigTypeInfo = typeFamily.RegisterClassType(typeof(PlayerConfig), "1c38f2bb-14fc-5099-a962-8f48e43fde93", null, PacketFormats.Default, PlayerConfig.ReadPlayerConfig, PlayerConfig.WritePlayerConfig, PlayerConfig.ClonePlayerConfig, PlayerConfig.ObjectEqualsPlayerConfig, PlayerConfig.ExchangePlayerConfig, null, null);
            PlayerDataTypeInfo = typeFamily.RegisterClassType(typeof(PlayerData), "cbb0fadd-0626-5601-8fdb-f89d139f62a1", null, PacketFormats.Default, PlayerData.ReadPlayerData, PlayerData.WritePlayerData, PlayerData.ClonePlayerData, PlayerData.ObjectEqualsPlayerData, PlayerData.ExchangePlayerData, null, null);
            PlayerDateCharacterItemTypeInfo = typeFamily.RegisterClassType(typeof(PlayerDateCharacterItem), "e39e0a9b-0623-516b-81d3-ddeb0e41df89", null, PacketFormats.Default, PlayerDateCharacterItem.ReadPlayerDateCharacterItem, PlayerDateCharacterItem.WritePlayerDateCharacterItem, PlayerDateCharacterItem.ClonePlayerDateCharacterItem, PlayerDateCharacterItem.ObjectEqualsPlayerDateCharacterItem, PlayerDateCharacterItem.ExchangePlayerDateCharacterItem, null, null);
            PlayerHandBookTypeInfo = typeFamily.RegisterClassType(typeof(PlayerHandBook), "ea227bad-7e95-535f-82fa-c0316e49344f", null, PacketFormats.Default, PlayerHandBook.ReadPlayerHandBook, PlayerHandBook.WritePlayerHandBook, PlayerHandBook.ClonePlayerHandBook, PlayerHandBook.ObjectEqualsPlayerHandBook, PlayerHandBook.ExchangePlayerHandBook, null, null);
            PlayerInternalDataTypeInfo = typeFamily.RegisterClassType(typeof(PlayerInternalData), "52739cac-8c3b-55d9-9818-37967bc00474", null, PacketFormats.Default, PlayerInternalData.ReadPlayerInternalData, PlayerInternalData.WritePlayerInternalData, PlayerInternalData.ClonePlayerInternalData, PlayerInternalData.ObjectEqualsPlayerInternalData, PlayerInternalData.ExchangePlayerInternalData, null, null);
            PlayerLevelUpTypeInfo = typeFamily.RegisterClassType(typeof(PlayerLevelUp), "75fb3ee9-dd92-507a-9361-d83a6b05a0c7", null, PacketFormats.Default, PlayerLevelUp.ReadPlayerLevelUp, PlayerLevelUp.WritePlayerLevelUp, PlayerLevelUp.ClonePlayerLevelUp, PlayerLevelUp.ObjectEqualsPlayerLevelUp, PlayerLevelUp.ExchangePlayerLevelUp, null, null);
            PlayerLimitRewardDataItemTypeInfo = typeFamily.RegisterClassType(typeof(PlayerLimitRewardDataItem), "63b0ae66-4d61-5e19-9e3d-61e2a7838764", null, PacketFormats.Default, PlayerLimitRewardDataItem.ReadPlayerLimitRewardDataItem, PlayerLimitRewardDataItem.WritePlayerLimitRewardDataItem, PlayerLimitRewardDataItem.ClonePlayerLimitRewardDataItem, PlayerLimitRewardDataItem.ObjectEqualsPlayerLimitRewardDataItem, PlayerLimitRewardDataItem.ExchangePlayerLimitRewardDataItem, null, null);
            PlayerMapStorageDataTypeInfo = typeFamily.RegisterClassType(typeof(PlayerMapStorageData), "1b12a1b9-f818-5096-a4e0-116f20a1b460", null, PacketFormats.Default, PlayerMapStorageData.ReadPlayerMapStorageData, PlayerMapStorageData.WritePlayerMapStorageData, PlayerMapStorageData.ClonePlayerMapStorageData, PlayerMapStorageData.ObjectEqualsPlayerMapStorageData, PlayerMapStorageData.ExchangePlayerMapStorageData, null, null);
            PlayerNpcItemTypeInfo = typeFamily.RegisterClassType(typeof(PlayerNpcItem), "bbe5d13d-500b-53dc-96c9-23d0dcb8485f", null, PacketFormats.Default, PlayerNpcItem.ReadPlayerNpcItem, PlayerNpcItem.WritePlayerNpcItem, PlayerNpcItem.ClonePlayerNpcItem, PlayerNpcItem.ObjectEqualsPlayerNpcItem, PlayerNpcItem.ExchangePlayerNpcItem, null, null);
            PlayerOnHookDispatchTypeInfo = typeFamily.RegisterClassType(typeof(PlayerOnHookDispatch), "c18f8af7-330a-586f-930a-21b898847016", null, PacketFormats.Default, PlayerOnHookDispatch.ReadPlayerOnHookDispatch, PlayerOnHookDispatch.WritePlayerOnHookDispatch, PlayerOnHookDispatch.ClonePlayerOnHookDispatch, PlayerOnHookDispatch.ObjectEqualsPlayerOnHookDispatch, PlayerOnHookDispatch.ExchangePlayerOnHookDispatch, null, null);
            PlayerPartnerItemTypeInfo = typeFamily.RegisterClassType(typeof(PlayerPartnerItem), "df0f76a6-c212-54fa-ab8f-3bdf5c77815c", null, PacketFormats.Default, PlayerPartnerItem.ReadPlayerPartnerItem, PlayerPartnerItem.WritePlayerPartnerItem, PlayerPartnerItem.ClonePlayerPartnerItem, PlayerPartnerItem.ObjectEqualsPlayerPartnerItem, PlayerPartnerItem.ExchangePlayerPartnerItem, null, null);
            PlayerShopDataCellTypeInfo = typeFamily.RegisterClassType(typeof(PlayerShopDataCell), "b8e2df33-80dd-55f6-a96f-c75a8295cf40", null, PacketFormats.Default, PlayerShopDataCell.ReadPlayerShopDataCell, PlayerShopDataCell.WritePlayerShopDataCell, PlayerShopDataCell.ClonePlayerShopDataCell, PlayerShopDataCell.ObjectEqualsPlayerShopDataCell, PlayerShopDataCell.ExchangePlayerShopDataCell, null, null);
            PlayerStudyAchievementItemTypeInfo = typeFamily.RegisterClassType(typeof(PlayerStudyAchievementItem), "3c985a63-1f95-5263-9bbb-9d5ad204916a", null, PacketFormats.Default, PlayerStudyAchievementItem.ReadPlayerStudyAchievementItem, PlayerStudyAchievementItem.WritePlayerStudyAchievementItem, PlayerStudyAchievementItem.ClonePlayerStudyAchievementItem, PlayerStudyAchievementItem.ObjectEqualsPlayerStudyAchievementItem, PlayerStudyAchievementItem.ExchangePlayerStudyAchievementItem, null, null);
            PlayerTrafficTypeInfo = typeFamily.RegisterClassType(typeof(PlayerTraffic), "ea44d0ff-f0c2-5f08-8a47-17eaa1a27c39", null, PacketFormats.Default, PlayerTraffic.ReadPlayerTraffic, PlayerTraffic.WritePlayerTraffic, PlayerTraffic.ClonePlayerTraffic, PlayerTraffic.ObjectEqualsPlayerTraffic, PlayerTraffic.ExchangePlayerTraffic, null, null);
            PlayerValueTypeInfo = typeFamily.RegisterClassType(typeof(PlayerValue), "9b66a151-9acb-5474-8c3e-cde0c6fc0d2b", null, PacketFormats.Default, PlayerValue.ReadPlayerValue, PlayerValue.WritePlayerValue, PlayerValue.ClonePlayerValue, PlayerValue.ObjectEqualsPlayerValue, PlayerValue.ExchangePlayerValue, null, null);
            PlayerValueFloatTypeInfo = typeFamily.RegisterClassType(typeof(PlayerValueFloat), "7cc486d0-e0e0-563a-8d29-e80d36fb2967", null, PacketFormats.Default, PlayerValueFloat.ReadPlayerValueFloat, PlayerValueFloat.WritePlayerValueFloat, PlayerValueFloat.ClonePlayerValueFloat, PlayerValueFloat.ObjectEqualsPlayerValueFloat, PlayerValueFloat.ExchangePlayerValueFloat, null, null);
            PutUpWarehouseTypeInfo = typeFamily.RegisterClassType(typeof(PutUpWarehouse), "4dc5a7a6-bdb1-5da0-9336-92125d6531d7", null, PacketFormats.Default, PutUpWarehouse.ReadPutUpWarehouse, PutUpWarehouse.WritePutUpWarehouse, PutUpWarehouse.ClonePutUpWarehouse, PutUpWarehouse.ObjectEqualsPutUpWarehouse, PutUpWarehouse.ExchangePutUpWarehouse, null, null);
            PutinWarehouseTypeInfo = typeFamily.RegisterClassType(typeof(PutinWarehouse), "2bb77ab6-a38a-59b0-8be9-424bcad89750", null, PacketFormats.Default, PutinWarehouse.ReadPutinWarehouse, PutinWarehouse.WritePutinWarehouse, PutinWarehouse.ClonePutinWarehouse, PutinWarehouse.ObjectEqualsPutinWarehouse, PutinWarehouse.ExchangePutinWarehouse, null, null);
            PutinWarehouseResultTypeInfo = typeFamily.RegisterClassType(typeof(PutinWarehouseResult), "504e4877-0a44-5a36-8c13-12b7c43744c1", null, PacketFormats.Default, PutinWarehouseResult.ReadPutinWarehouseResult, PutinWarehouseResult.WritePutinWarehouseResult, PutinWarehouseResult.ClonePutinWarehouseResult, PutinWarehouseResult.ObjectEqualsPutinWarehouseResult, PutinWarehouseResult.ExchangePutinWarehouseResult, null, null);
            PutupWarehouseNotifyTypeInfo = typeFamily.RegisterClassType(typeof(PutupWarehouseNotify), "a6cefa5c-2574-5728-8d03-b5bcc408e784", null, PacketFormats.Default, PutupWarehouseNotify.ReadPutupWarehouseNotify, PutupWarehouseNotify.WritePutupWarehouseNotify, PutupWarehouseNotify.ClonePutupWarehouseNotify, PutupWarehouseNotify.ObjectEqualsPutupWarehouseNotify, PutupWarehouseNotify.ExchangePutupWarehouseNotify, null, null);
            PutupWarehouseResultTypeInfo = typeFamily.RegisterClassType(typeof(PutupWarehouseResult), "2b5ef014-40ca-5e2f-8f61-96ad1aa14e1e", null, PacketFormats.Default, PutupWarehouseResult.ReadPutupWarehouseResult, PutupWarehouseResult.WritePutupWarehouseResult, PutupWarehouseResult.ClonePutupWarehouseResult, PutupWarehouseResult.ObjectEqualsPutupWarehouseResult, PutupWarehouseResult.ExchangePutupWarehouseResult, null, null);
            RandomWeightCellInfoTypeInfo = typeFamily.RegisterClassType(typeof(RandomWeightCellInfo), "6619cd2a-ff71-525f-9568-74643fd9c11a", null, PacketFormats.Default, RandomWeightCellInfo.ReadRandomWeightCellInfo, RandomWeightCellInfo.WriteRandomWeightCellInfo, RandomWeightCellInfo.CloneRandomWeightCellInfo, RandomWeightCellInfo.ObjectEqualsRandomWeightCellInfo, RandomWeightCellInfo.ExchangeRandomWeightCellInfo, null, null);
            RecipDataTypeInfo = typeFamily.RegisterClassType(typeof(RecipData), "3c277cb7-0993-5f90-8547-906e54726cfa", null, PacketFormats.Default, RecipData.ReadRecipData, RecipData.WriteRecipData, RecipData.CloneRecipData, RecipData.ObjectEqualsRecipData, RecipData.ExchangeRecipData, null, null);
            RedPointInfoTypeInfo = typeFamily.RegisterClassType(typeof(RedPointInfo), "09551f1c-7c3e-590c-b70e-cc7d9047e120", null, PacketFormats.Default, RedPointInfo.ReadRedPointInfo, RedPointInfo.WriteRedPointInfo, RedPointInfo.CloneRedPointInfo, RedPointInfo.ObjectEqualsRedPointInfo, RedPointInfo.ExchangeRedPointInfo, null, null);
            RedPointManagerTypeInfo = typeFamily.RegisterClassType(typeof(RedPointManager), "447a9c97-4849-5f3c-b170-87740c793634", null, PacketFormats.Default, RedPointManager.ReadRedPointManager, RedPointManager.WriteRedPointManager, RedPointManager.CloneRedPointManager, RedPointManager.ObjectEqualsRedPointManager, RedPointManager.ExchangeRedPointManager, null, null);
            RedPointsNotifyTypeInfo = typeFamily.RegisterClassType(typeof(RedPointsNotify), "91aeb6c2-0a5c-5c62-8de4-af931596e80c", null, PacketFormats.Default, RedPointsNotify.ReadRedPointsNotify, RedPointsNotify.WriteRedPointsNotify, RedPointsNotify.CloneRedPointsNotify, RedPointsNotify.ObjectEqualsRedPointsNotify, RedPointsNotify.ExchangeRedPointsNotify, null, null);
            RefineRewardInfoTypeInfo = typeFamily.RegisterClassType(typeof(RefineRewardInfo), "b585eacb-05ef-5cf3-b6da-8e8a001dc712", null, PacketFormats.Default, RefineRewardInfo.ReadRefineRewardInfo, RefineRewardInfo.WriteRefineRewardInfo, RefineRewardInfo.CloneRefineRewardInfo, RefineRewardInfo.ObjectEqualsRefineRewardInfo, RefineRewardInfo.ExchangeRefineRewardInfo, null, null);
            RemoveCharactersTypeInfo = typeFamily.RegisterClassType(typeof(RemoveCharacters), "884eb4f6-a06d-573c-8ae2-2d652723f351", null, PacketFormats.Default, RemoveCharacters.ReadRemoveCharacters, RemoveCharacters.WriteRemoveCharacters, RemoveCharacters.CloneRemoveCharacters, RemoveCharacters.ObjectEqualsRemoveCharacters, RemoveCharacters.ExchangeRemoveCharacters, null, null);
            RemoveCharactersResultTypeInfo = typeFamily.RegisterClassType(typeof(RemoveCharactersResult), "5143c5a3-d853-5118-b1db-620afa876b8d", null, PacketFormats.Default, RemoveCharactersResult.ReadRemoveCharactersResult, RemoveCharactersResult.WriteRemoveCharactersResult, RemoveCharactersResult.CloneRemoveCharactersResult, RemoveCharactersResult.ObjectEqualsRemoveCharactersResult, RemoveCharactersResult.ExchangeRemoveCharactersResult, null, null);
            RemoveNormalBuffNotifyTypeInfo = typeFamily.RegisterClassType(typeof(RemoveNormalBuffNotify), "6e0aff5d-27f0-561c-a70a-9272fba17109", null, PacketFormats.Default, RemoveNormalBuffNotify.ReadRemoveNormalBuffNotify, RemoveNormalBuffNotify.WriteRemoveNormalBuffNotify, RemoveNormalBuffNotify.CloneRemoveNormalBuffNotify, RemoveNormalBuffNotify.ObjectEqualsRemoveNormalBuffNotify, RemoveNormalBuffNotify.ExchangeRemoveNormalBuffNotify, null, null);
            RetrospectInfoTypeInfo = typeFamily.RegisterClassType(typeof(RetrospectInfo), "847d5b1b-1d19-5393-ac9a-af72add7e0dd", null, PacketFormats.Default, RetrospectInfo.ReadRetrospectInfo, RetrospectInfo.WriteRetrospectInfo, RetrospectInfo.CloneRetrospectInfo, RetrospectInfo.ObjectEqualsRetrospectInfo, RetrospectInfo.ExchangeRetrospectInfo, null, null);
            RewardInfoTypeInfo = typeFamily.RegisterClassType(typeof(RewardInfo), "a52fd488-7321-5bf7-99e1-efc03d51e3c6", null, PacketFormats.Default, RewardInfo.ReadRewardInfo, RewardInfo.WriteRewardInfo, RewardInfo.CloneRewardInfo, RewardInfo.ObjectEqualsRewardInfo, RewardInfo.ExchangeRewardInfo, null, null);
            RewardPoolTypeInfo = typeFamily.RegisterClassType(typeof(RewardPool), "97bb4ef5-add9-59e8-bec9-2e38e336ed6b", null, PacketFormats.Default, RewardPool.ReadRewardPool, RewardPool.WriteRewardPool, RewardPool.CloneRewardPool, RewardPool.ObjectEqualsRewardPool, RewardPool.ExchangeRewardPool, null, null);
            RewardPoolBaseTypeInfo = typeFamily.RegisterClassType(typeof(RewardPoolBase), "2f6281e3-0d95-58cc-9045-b0440dbb4791", null, PacketFormats.Default, RewardPoolBase.ReadRewardPoolBase, RewardPoolBase.WriteRewardPoolBase, RewardPoolBase.CloneRewardPoolBase, RewardPoolBase.ObjectEqualsRewardPoolBase, RewardPoolBase.ExchangeRewardPoolBase, null, null);
            RewardPoolItemTypeInfo = typeFamily.RegisterClassType(typeof(RewardPoolItem), "570d4fe8-5d64-5d51-b6df-2ba89d60f023", null, PacketFormats.Default, RewardPoolItem.ReadRewardPoolItem, RewardPoolItem.WriteRewardPoolItem, RewardPoolItem.CloneRewardPoolItem, RewardPoolItem.ObjectEqualsRewardPoolItem, RewardPoolItem.ExchangeRewardPoolItem, null, null);
            RewardStrategYonHookInfoTypeInfo = typeFamily.RegisterClassType(typeof(RewardStrategYonHookInfo), "f9cbf2bc-adb8-52e7-8b44-8b1b74c124b4", null, PacketFormats.Default, RewardStrategYonHookInfo.ReadRewardStrategYonHookInfo, RewardStrategYonHookInfo.WriteRewardStrategYonHookInfo, RewardStrategYonHookInfo.CloneRewardStrategYonHookInfo, RewardStrategYonHookInfo.ObjectEqualsRewardStrategYonHookInfo, RewardStrategYonHookInfo.ExchangeRewardStrategYonHookInfo, null, null);
            RewardStrategyCommonCountInfoWeightTypeInfo = typeFamily.RegisterClassType(typeof(RewardStrategyCommonCountInfoWeight), "140a691d-96e3-54c3-aa2e-81ec67b5be63", null, PacketFormats.Default, RewardStrategyCommonCountInfoWeight.ReadRewardStrategyCommonCountInfoWeight, RewardStrategyCommonCountInfoWeight.WriteRewardStrategyCommonCountInfoWeight, RewardStrategyCommonCountInfoWeight.CloneRewardStrategyCommonCountInfoWeight, RewardStrategyCommonCountInfoWeight.ObjectEqualsRewardStrategyCommonCountInfoWeight, RewardStrategyCommonCountInfoWeight.ExchangeRewardStrategyCommonCountInfoWeight, null, null);
            RewardStrategyCommonInfoTypeInfo = typeFamily.RegisterClassType(typeof(RewardStrategyCommonInfo), "4ea85f81-c246-5f44-8f2d-3432a424ed49", null, PacketFormats.Default, RewardStrategyCommonInfo.ReadRewardStrategyCommonInfo, RewardStrategyCommonInfo.WriteRewardStrategyCommonInfo, RewardStrategyCommonInfo.CloneRewardStrategyCommonInfo, RewardStrategyCommonInfo.ObjectEqualsRewardStrategyCommonInfo, RewardStrategyCommonInfo.ExchangeRewardStrategyCommonInfo, null, null);
            // Each result is assigned to its field by name, so an entry's position in this list
            // does not decide which field it fills.
            RewardInfoItemTypeInfo = typeFamily.RegisterClassType(typeof(RewardInfoItem), "b15cd7dc-cda2-5a4e-9a80-ebf5c0c2c598", null, PacketFormats.Default, RewardInfoItem.ReadRewardInfoItem, RewardInfoItem.WriteRewardInfoItem, RewardInfoItem.CloneRewardInfoItem, RewardInfoItem.ObjectEqualsRewardInfoItem, RewardInfoItem.ExchangeRewardInfoItem, null, null);
            RewardInfoCurrencyItemTypeInfo = typeFamily.RegisterClassType(typeof(RewardInfoCurrencyItem), "95dbf0fa-abc5-5a9e-83a8-4433555a669d", null, PacketFormats.Default, RewardInfoCurrencyItem.ReadRewardInfoCurrencyItem, RewardInfoCurrencyItem.WriteRewardInfoCurrencyItem, RewardInfoCurrencyItem.CloneRewardInfoCurrencyItem, RewardInfoCurrencyItem.ObjectEqualsRewardInfoCurrencyItem, RewardInfoCurrencyItem.ExchangeRewardInfoCurrencyItem, null, null);
            RewardStrategyCommonTypeInfo = typeFamily.RegisterClassType(typeof(RewardStrategyCommon), "03cf9247-23fc-5df1-8e69-3cef826b4c77", null, PacketFormats.Default, RewardStrategyCommon.ReadRewardStrategyCommon, RewardStrategyCommon.WriteRewardStrategyCommon, RewardStrategyCommon.CloneRewardStrategyCommon, RewardStrategyCommon.ObjectEqualsRewardStrategyCommon, RewardStrategyCommon.ExchangeRewardStrategyCommon, null, null);
            RewardStrategyFavorabilityTypeInfo = typeFamily.RegisterClassType(typeof(RewardStrategyFavorability), "fb04e77d-7eb3-566f-b939-8bea0d63bb80", null, PacketFormats.Default, RewardStrategyFavorability.ReadRewardStrategyFavorability, RewardStrategyFavorability.WriteRewardStrategyFavorability, RewardStrategyFavorability.CloneRewardStrategyFavorability, RewardStrategyFavorability.ObjectEqualsRewardStrategyFavorability, RewardStrategyFavorability.ExchangeRewardStrategyFavorability, null, null);
            RewardStrategyFixedTypeInfo = typeFamily.RegisterClassType(typeof(RewardStrategyFixed), "3cfc460d-9188-58ba-a135-d91cd504a77d", null, PacketFormats.Default, RewardStrategyFixed.ReadRewardStrategyFixed, RewardStrategyFixed.WriteRewardStrategyFixed, RewardStrategyFixed.CloneRewardStrategyFixed, RewardStrategyFixed.ObjectEqualsRewardStrategyFixed, RewardStrategyFixed.ExchangeRewardStrategyFixed, null, null);
            RewardStrategyInfoTypeInfo = typeFamily.RegisterClassType(typeof(RewardStrategyInfo), "5bcd00b2-b52b-5d6c-8a77-9939025750d5", null, PacketFormats.Default, RewardStrategyInfo.ReadRewardStrategyInfo, RewardStrategyInfo.WriteRewardStrategyInfo, RewardStrategyInfo.CloneRewardStrategyInfo, RewardStrategyInfo.ObjectEqualsRewardStrategyInfo, RewardStrategyInfo.ExchangeRewardStrategyInfo, null, null);
            RewardStrategyRefineTypeInfo = typeFamily.RegisterClassType(typeof(RewardStrategyRefine), "3a68325f-d1b1-5705-ac67-10fdc388f59b", null, PacketFormats.Default, RewardStrategyRefine.ReadRewardStrategyRefine, RewardStrategyRefine.WriteRewardStrategyRefine, RewardStrategyRefine.CloneRewardStrategyRefine, RewardStrategyRefine.ObjectEqualsRewardStrategyRefine, RewardStrategyRefine.ExchangeRewardStrategyRefine, null, null);
            RoleCreateDestinySkillInfoTypeInfo = typeFamily.RegisterClassType(typeof(RoleCreateDestinySkillInfo), "97f7c0cc-f9a7-54f0-b77e-537b35f82b1b", null, PacketFormats.Default, RoleCreateDestinySkillInfo.ReadRoleCreateDestinySkillInfo, RoleCreateDestinySkillInfo.WriteRoleCreateDestinySkillInfo, RoleCreateDestinySkillInfo.CloneRoleCreateDestinySkillInfo, RoleCreateDestinySkillInfo.ObjectEqualsRoleCreateDestinySkillInfo, RoleCreateDestinySkillInfo.ExchangeRoleCreateDestinySkillInfo, null, null);
            RoleFlowerAddTypeInfo = typeFamily.RegisterClassType(typeof(RoleFlowerAdd), "730e2cfa-30f2-53b6-bd31-49a13440ce22", null, PacketFormats.Default, RoleFlowerAdd.ReadRoleFlowerAdd, RoleFlowerAdd.WriteRoleFlowerAdd, RoleFlowerAdd.CloneRoleFlowerAdd, RoleFlowerAdd.ObjectEqualsRoleFlowerAdd, RoleFlowerAdd.ExchangeRoleFlowerAdd, null, null);
            RoleFlowerAddResultTypeInfo = typeFamily.RegisterClassType(typeof(RoleFlowerAddResult), "29bfeac4-5f6d-5b53-939b-8e1704b9951c", null, PacketFormats.Default, RoleFlowerAddResult.ReadRoleFlowerAddResult, RoleFlowerAddResult.WriteRoleFlowerAddResult, RoleFlowerAddResult.CloneRoleFlowerAddResult, RoleFlowerAddResult.ObjectEqualsRoleFlowerAddResult, RoleFlowerAddResult.ExchangeRoleFlowerAddResult, null, null);
            RoleFlowerDrinkAddTypeInfo = typeFamily.RegisterClassType(typeof(RoleFlowerDrinkAdd), "07ffe5a8-ba08-5d9e-a22c-44d296397385", null, PacketFormats.Default, RoleFlowerDrinkAdd.ReadRoleFlowerDrinkAdd, RoleFlowerDrinkAdd.WriteRoleFlowerDrinkAdd, RoleFlowerDrinkAdd.CloneRoleFlowerDrinkAdd, RoleFlowerDrinkAdd.ObjectEqualsRoleFlowerDrinkAdd, RoleFlowerDrinkAdd.ExchangeRoleFlowerDrinkAdd, null, null);
            RoleFlowerDrinkAddResultTypeInfo = typeFamily.RegisterClassType(typeof(RoleFlowerDrinkAddResult), "87355d7a-fad4-5560-9751-38c84be40cac", null, PacketFormats.Default, RoleFlowerDrinkAddResult.ReadRoleFlowerDrinkAddResult, RoleFlowerDrinkAddResult.WriteRoleFlowerDrinkAddResult, RoleFlowerDrinkAddResult.CloneRoleFlowerDrinkAddResult, RoleFlowerDrinkAddResult.ObjectEqualsRoleFlowerDrinkAddResult, RoleFlowerDrinkAddResult.ExchangeRoleFlowerDrinkAddResult, null, null);
            RoleFlowerMeetStartTypeInfo = typeFamily.RegisterClassType(typeof(RoleFlowerMeetStart), "f59fd309-27f6-57f9-b678-ec081b5ed7db", null, PacketFormats.Default, RoleFlowerMeetStart.ReadRoleFlowerMeetStart, RoleFlowerMeetStart.WriteRoleFlowerMeetStart, RoleFlowerMeetStart.CloneRoleFlowerMeetStart, RoleFlowerMeetStart.ObjectEqualsRoleFlowerMeetStart, RoleFlowerMeetStart.ExchangeRoleFlowerMeetStart, null, null);
            RoleFlowerMeetStartResultTypeInfo = typeFamily.RegisterClassType(typeof(RoleFlowerMeetStartResult), "ff9e12fa-782f-5798-bd26-b70a7b77180c", null, PacketFormats.Default, RoleFlowerMeetStartResult.ReadRoleFlowerMeetStartResult, RoleFlowerMeetStartResult.WriteRoleFlowerMeetStartResult, RoleFlowerMeetStartResult.CloneRoleFlowerMeetStartResult, RoleFlowerMeetStartResult.ObjectEqualsRoleFlowerMeetStartResult, RoleFlowerMeetStartResult.ExchangeRoleFlowerMeetStartResult, null, null);
            RoleFlowerSetDrinkTypeInfo = typeFamily.RegisterClassType(typeof(RoleFlowerSetDrink), "296bf882-ff83-5bfb-817d-9419d75dc8f6", null, PacketFormats.Default, RoleFlowerSetDrink.ReadRoleFlowerSetDrink, RoleFlowerSetDrink.WriteRoleFlowerSetDrink, RoleFlowerSetDrink.CloneRoleFlowerSetDrink, RoleFlowerSetDrink.ObjectEqualsRoleFlowerSetDrink, RoleFlowerSetDrink.ExchangeRoleFlowerSetDrink, null, null);
            RoleFlowerSetDrinkResultTypeInfo = typeFamily.RegisterClassType(typeof(RoleFlowerSetDrinkResult), "b061269d-b6f0-517e-9429-897c00ba16fb", null, PacketFormats.Default, RoleFlowerSetDrinkResult.ReadRoleFlowerSetDrinkResult, RoleFlowerSetDrinkResult.WriteRoleFlowerSetDrinkResult, RoleFlowerSetDrinkResult.CloneRoleFlowerSetDrinkResult, RoleFlowerSetDrinkResult.ObjectEqualsRoleFlowerSetDrinkResult, RoleFlowerSetDrinkResult.ExchangeRoleFlowerSetDrinkResult, null, null);
            RoleLvUpTypeInfo = typeFamily.RegisterClassType(typeof(RoleLvUp), "47a69c47-336d-546c-b864-fd3931852260", null, PacketFormats.Default, RoleLvUp.ReadRoleLvUp, RoleLvUp.WriteRoleLvUp, RoleLvUp.CloneRoleLvUp, RoleLvUp.ObjectEqualsRoleLvUp, RoleLvUp.ExchangeRoleLvUp, null, null);
            RoleLvUpResultTypeInfo = typeFamily.RegisterClassType(typeof(RoleLvUpResult), "672960ae-d41e-5bea-a139-d8b15dd0d787", null, PacketFormats.Default, RoleLvUpResult.ReadRoleLvUpResult, RoleLvUpResult.WriteRoleLvUpResult, RoleLvUpResult.CloneRoleLvUpResult, RoleLvUpResult.ObjectEqualsRoleLvUpResult, RoleLvUpResult.ExchangeRoleLvUpResult, null, null);
            RoleShapeAvatarInfoTypeInfo = typeFamily.RegisterClassType(typeof(RoleShapeAvatarInfo), "2c6919ef-f288-5000-a6ce-4e78bcc9e12a", null, PacketFormats.Default, RoleShapeAvatarInfo.ReadRoleShapeAvatarInfo, RoleShapeAvatarInfo.WriteRoleShapeAvatarInfo, RoleShapeAvatarInfo.CloneRoleShapeAvatarInfo, RoleShapeAvatarInfo.ObjectEqualsRoleShapeAvatarInfo, RoleShapeAvatarInfo.ExchangeRoleShapeAvatarInfo, null, null);
            RoleShapeBmAvatarInfoTypeInfo = typeFamily.RegisterClassType(typeof(RoleShapeBmAvatarInfo), "21b3b478-ae94-5a21-be2d-d4c50466f08f", null, PacketFormats.Default, RoleShapeBmAvatarInfo.ReadRoleShapeBmAvatarInfo, RoleShapeBmAvatarInfo.WriteRoleShapeBmAvatarInfo, RoleShapeBmAvatarInfo.CloneRoleShapeBmAvatarInfo, RoleShapeBmAvatarInfo.ObjectEqualsRoleShapeBmAvatarInfo, RoleShapeBmAvatarInfo.ExchangeRoleShapeBmAvatarInfo, null, null);
            RoleShapeIconInfoTypeInfo = typeFamily.RegisterClassType(typeof(RoleShapeIconInfo), "b5faf444-d06b-5ea1-812b-2c913eea3e2c", null, PacketFormats.Default, RoleShapeIconInfo.ReadRoleShapeIconInfo, RoleShapeIconInfo.WriteRoleShapeIconInfo, RoleShapeIconInfo.CloneRoleShapeIconInfo, RoleShapeIconInfo.ObjectEqualsRoleShapeIconInfo, RoleShapeIconInfo.ExchangeRoleShapeIconInfo, null, null);
            RoleShapeInfoTypeInfo = typeFamily.RegisterClassType(typeof(RoleShapeInfo), "33def7fa-5778-5f1b-881e-2444ec239a34", null, PacketFormats.Default, RoleShapeInfo.ReadRoleShapeInfo, RoleShapeInfo.WriteRoleShapeInfo, RoleShapeInfo.CloneRoleShapeInfo, RoleShapeInfo.ObjectEqualsRoleShapeInfo, RoleShapeInfo.ExchangeRoleShapeInfo, null, null);
            RoleShapeTempInfoTypeInfo = typeFamily.RegisterClassType(typeof(RoleShapeTempInfo), "8d6868ef-dcd6-5b11-a9bb-7dec812f629b", null, PacketFormats.Default, RoleShapeTempInfo.ReadRoleShapeTempInfo, RoleShapeTempInfo.WriteRoleShapeTempInfo, RoleShapeTempInfo.CloneRoleShapeTempInfo, RoleShapeTempInfo.ObjectEqualsRoleShapeTempInfo, RoleShapeTempInfo.ExchangeRoleShapeTempInfo, null, null);
            RoleSkillsExpChangedTypeInfo = typeFamily.RegisterClassType(typeof(RoleSkillsExpChanged), "d4d88151-7789-5f25-8945-e3ea48fdfdac", null, PacketFormats.Default, RoleSkillsExpChanged.ReadRoleSkillsExpChanged, RoleSkillsExpChanged.WriteRoleSkillsExpChanged, RoleSkillsExpChanged.CloneRoleSkillsExpChanged, RoleSkillsExpChanged.ObjectEqualsRoleSkillsExpChanged, RoleSkillsExpChanged.ExchangeRoleSkillsExpChanged, null, null);
            SelectRoleDestinyTypeInfo = typeFamily.RegisterClassType(typeof(SelectRoleDestiny), "16cd9ca4-193b-5f36-bbc3-7e0a98838034", null, PacketFormats.Default, SelectRoleDestiny.ReadSelectRoleDestiny, SelectRoleDestiny.WriteSelectRoleDestiny, SelectRoleDestiny.CloneSelectRoleDestiny, SelectRoleDestiny.ObjectEqualsSelectRoleDestiny, SelectRoleDestiny.ExchangeSelectRoleDestiny, null, null);
            SelectRoleDestinyResultTypeInfo = typeFamily.RegisterClassType(typeof(SelectRoleDestinyResult), "a0ed0a11-b617-5f43-8dbf-69d2255e5804", null, PacketFormats.Default, SelectRoleDestinyResult.ReadSelectRoleDestinyResult, SelectRoleDestinyResult.WriteSelectRoleDestinyResult, SelectRoleDestinyResult.CloneSelectRoleDestinyResult, SelectRoleDestinyResult.ObjectEqualsSelectRoleDestinyResult, SelectRoleDestinyResult.ExchangeSelectRoleDestinyResult, null, null);
            SendActivityValendarTypeInfo = typeFamily.RegisterClassType(typeof(SendActivityValendar), "96db2433-2240-53ba-9e4b-9a8e03f71136", null, PacketFormats.Default, SendActivityValendar.ReadSendActivityValendar, SendActivityValendar.WriteSendActivityValendar, SendActivityValendar.CloneSendActivityValendar, SendActivityValendar.ObjectEqualsSendActivityValendar, SendActivityValendar.ExchangeSendActivityValendar, null, null);
            SendAnswerQuestTypeInfo = typeFamily.RegisterClassType(typeof(SendAnswerQuest), "b7e95536-b08f-5fa0-bd80-a65074f071e2", null, PacketFormats.Default, SendAnswerQuest.ReadSendAnswerQuest, SendAnswerQuest.WriteSendAnswerQuest, SendAnswerQuest.CloneSendAnswerQuest, SendAnswerQuest.ObjectEqualsSendAnswerQuest, SendAnswerQuest.ExchangeSendAnswerQuest, null, null);
            SendAnswerQuestResultTypeInfo = typeFamily.RegisterClassType(typeof(SendAnswerQuestResult), "63204510-00de-54ab-a6ee-3b001a65bb89", null, PacketFormats.Default, SendAnswerQuestResult.ReadSendAnswerQuestResult, SendAnswerQuestResult.WriteSendAnswerQuestResult, SendAnswerQuestResult.CloneSendAnswerQuestResult, SendAnswerQuestResult.ObjectEqualsSendAnswerQuestResult, SendAnswerQuestResult.ExchangeSendAnswerQuestResult, null, null);
            SendBugTypeInfo = typeFamily.RegisterClassType(typeof(SendBug), "101f58d5-e5f4-515c-9f6e-4daa422ef140", null, PacketFormats.Default, SendBug.ReadSendBug, SendBug.WriteSendBug, SendBug.CloneSendBug, SendBug.ObjectEqualsSendBug, SendBug.ExchangeSendBug, null, null);
            SendBugResultTypeInfo = typeFamily.RegisterClassType(typeof(SendBugResult), "a88e43e8-6402-5d49-bd9a-940dfb6694c8", null, PacketFormats.Default, SendBugResult.ReadSendBugResult, SendBugResult.WriteSendBugResult, SendBugResult.CloneSendBugResult, SendBugResult.ObjectEqualsSendBugResult, SendBugResult.ExchangeSendBugResult, null, null);
            SendOnHookDispatchTypeInfo = typeFamily.RegisterClassType(typeof(SendOnHookDispatch), "c6e30be5-ab6c-5699-885d-c896521e9545", null, PacketFormats.Default, SendOnHookDispatch.ReadSendOnHookDispatch, SendOnHookDispatch.WriteSendOnHookDispatch, SendOnHookDispatch.CloneSendOnHookDispatch, SendOnHookDispatch.ObjectEqualsSendOnHookDispatch, SendOnHookDispatch.ExchangeSendOnHookDispatch, null, null);
            SendOnHookDispatchRewardTypeInfo = typeFamily.RegisterClassType(typeof(SendOnHookDispatchReward), "1e31f27e-ff0c-535c-bbb0-0f71493a5e1e", null, PacketFormats.Default, SendOnHookDispatchReward.ReadSendOnHookDispatchReward, SendOnHookDispatchReward.WriteSendOnHookDispatchReward, SendOnHookDispatchReward.CloneSendOnHookDispatchReward, SendOnHookDispatchReward.ObjectEqualsSendOnHookDispatchReward, SendOnHookDispatchReward.ExchangeSendOnHookDispatchReward, null, null);
            SendOnHookWorkerTypeInfo = typeFamily.RegisterClassType(typeof(SendOnHookWorker), "eed93cd1-ee24-5510-b8bf-1299371629a2", null, PacketFormats.Default, SendOnHookWorker.ReadSendOnHookWorker, SendOnHookWorker.WriteSendOnHookWorker, SendOnHookWorker.CloneSendOnHookWorker, SendOnHookWorker.ObjectEqualsSendOnHookWorker, SendOnHookWorker.ExchangeSendOnHookWorker, null, null);
            SendOnHookrRefreshTypeInfo = typeFamily.RegisterClassType(typeof(SendOnHookrRefresh), "3dca4173-af6e-59e5-a955-3a01c0157bcf", null, PacketFormats.Default, SendOnHookrRefresh.ReadSendOnHookrRefresh, SendOnHookrRefresh.WriteSendOnHookrRefresh, SendOnHookrRefresh.CloneSendOnHookrRefresh, SendOnHookrRefresh.ObjectEqualsSendOnHookrRefresh, SendOnHookrRefresh.ExchangeSendOnHookrRefresh, null, null);
            ServerStateInfoTypeInfo = typeFamily.RegisterClassType(typeof(ServerStateInfo), "b68e32f9-bce1-528d-b6a2-e6c6d450db46", null, PacketFormats.Default, ServerStateInfo.ReadServerStateInfo, ServerStateInfo.WriteServerStateInfo, ServerStateInfo.CloneServerStateInfo, ServerStateInfo.ObjectEqualsServerStateInfo, ServerStateInfo.ExchangeServerStateInfo, null, null);
            SetCompleteGuideGroupTypeInfo = typeFamily.RegisterClassType(typeof(SetCompleteGuideGroup), "9b0def83-da7f-5783-91af-7c2bd0b41959", null, PacketFormats.Default, SetCompleteGuideGroup.ReadSetCompleteGuideGroup, SetCompleteGuideGroup.WriteSetCompleteGuideGroup, SetCompleteGuideGroup.CloneSetCompleteGuideGroup, SetCompleteGuideGroup.ObjectEqualsSetCompleteGuideGroup, SetCompleteGuideGroup.ExchangeSetCompleteGuideGroup, null, null);
            SetCompleteGuideGroupResultTypeInfo = typeFamily.RegisterClassType(typeof(SetCompleteGuideGroupResult), "14ce2838-f85c-5a2f-8341-7d64f88b0d0b", null, PacketFormats.Default, SetCompleteGuideGroupResult.ReadSetCompleteGuideGroupResult, SetCompleteGuideGroupResult.WriteSetCompleteGuideGroupResult, SetCompleteGuideGroupResult.CloneSetCompleteGuideGroupResult, SetCompleteGuideGroupResult.ObjectEqualsSetCompleteGuideGroupResult, SetCompleteGuideGroupResult.ExchangeSetCompleteGuideGroupResult, null, null);
            SetKeyValueTypeInfo = typeFamily.RegisterClassType(typeof(SetKeyValue), "0d799ff9-887f-5f0b-8e03-0a1f40c5a140", null, PacketFormats.Default, SetKeyValue.ReadSetKeyValue, SetKeyValue.WriteSetKeyValue, SetKeyValue.CloneSetKeyValue, SetKeyValue.ObjectEqualsSetKeyValue, SetKeyValue.ExchangeSetKeyValue, null, null);
            SetKeyValueResultTypeInfo = typeFamily.RegisterClassType(typeof(SetKeyValueResult), "8b78a67d-0ef7-5568-abdd-43c3ef87ce5b", null, PacketFormats.Default, SetKeyValueResult.ReadSetKeyValueResult, SetKeyValueResult.WriteSetKeyValueResult, SetKeyValueResult.CloneSetKeyValueResult, SetKeyValueResult.ObjectEqualsSetKeyValueResult, SetKeyValueResult.ExchangeSetKeyValueResult, null, null);
            SetMonsterLogbookActiveTypeInfo = typeFamily.RegisterClassType(typeof(SetMonsterLogbookActive), "183c0efd-5881-53cd-b025-15e2789f040a", null, PacketFormats.Default, SetMonsterLogbookActive.ReadSetMonsterLogbookActive, SetMonsterLogbookActive.WriteSetMonsterLogbookActive, SetMonsterLogbookActive.CloneSetMonsterLogbookActive, SetMonsterLogbookActive.ObjectEqualsSetMonsterLogbookActive, SetMonsterLogbookActive.ExchangeSetMonsterLogbookActive, null, null);
            SetMonsterLogbookActiveResultTypeInfo = typeFamily.RegisterClassType(typeof(SetMonsterLogbookActiveResult), "4b75be65-b64f-5e56-ad65-99d77dd46133", null, PacketFormats.Default, SetMonsterLogbookActiveResult.ReadSetMonsterLogbookActiveResult, SetMonsterLogbookActiveResult.WriteSetMonsterLogbookActiveResult, SetMonsterLogbookActiveResult.CloneSetMonsterLogbookActiveResult, SetMonsterLogbookActiveResult.ObjectEqualsSetMonsterLogbookActiveResult, SetMonsterLogbookActiveResult.ExchangeSetMonsterLogbookActiveResult, null, null);
            SetRoleLoadItemSkillsTypeInfo = typeFamily.RegisterClassType(typeof(SetRoleLoadItemSkills), "69e9c6a6-171a-5cca-82ef-2c01448978fd", null, PacketFormats.Default, SetRoleLoadItemSkills.ReadSetRoleLoadItemSkills, SetRoleLoadItemSkills.WriteSetRoleLoadItemSkills, SetRoleLoadItemSkills.CloneSetRoleLoadItemSkills, SetRoleLoadItemSkills.ObjectEqualsSetRoleLoadItemSkills, SetRoleLoadItemSkills.ExchangeSetRoleLoadItemSkills, null, null);
            SetRoleLoadItemSkillsResultTypeInfo = typeFamily.RegisterClassType(typeof(SetRoleLoadItemSkillsResult), "2a3d6418-e7a0-5d7b-96d7-5bc8b684a3fc", null, PacketFormats.Default, SetRoleLoadItemSkillsResult.ReadSetRoleLoadItemSkillsResult, SetRoleLoadItemSkillsResult.WriteSetRoleLoadItemSkillsResult, SetRoleLoadItemSkillsResult.CloneSetRoleLoadItemSkillsResult, SetRoleLoadItemSkillsResult.ObjectEqualsSetRoleLoadItemSkillsResult, SetRoleLoadItemSkillsResult.ExchangeSetRoleLoadItemSkillsResult, null, null);
            SetTrafficPosTypeInfo = typeFamily.RegisterClassType(typeof(SetTrafficPos), "e916f33d-82d6-5867-87a1-7ae3bcd480b7", null, PacketFormats.Default, SetTrafficPos.ReadSetTrafficPos, SetTrafficPos.WriteSetTrafficPos, SetTrafficPos.CloneSetTrafficPos, SetTrafficPos.ObjectEqualsSetTrafficPos, SetTrafficPos.ExchangeSetTrafficPos, null, null);
            SetTrafficPosResultTypeInfo = typeFamily.RegisterClassType(typeof(SetTrafficPosResult), "2cf40206-f0df-5580-b227-b1b79aaa286c", null, PacketFormats.Default, SetTrafficPosResult.ReadSetTrafficPosResult, SetTrafficPosResult.WriteSetTrafficPosResult, SetTrafficPosResult.CloneSetTrafficPosResult, SetTrafficPosResult.ObjectEqualsSetTrafficPosResult, SetTrafficPosResult.ExchangeSetTrafficPosResult, null, null);
            ShopInfoTypeInfo = typeFamily.RegisterClassType(typeof(ShopInfo), "f855ca75-87a4-5920-b414-7e16d5840104", null, PacketFormats.Default, ShopInfo.ReadShopInfo, ShopInfo.WriteShopInfo, ShopInfo.CloneShopInfo, ShopInfo.ObjectEqualsShopInfo, ShopInfo.ExchangeShopInfo, null, null);
            SkillComboViewConfigTypeInfo = typeFamily.RegisterClassType(typeof(SkillComboViewConfig), "159d3ca3-74e7-5387-8a0c-05830befde1c", null, PacketFormats.Default, SkillComboViewConfig.ReadSkillComboViewConfig, SkillComboViewConfig.WriteSkillComboViewConfig, SkillComboViewConfig.CloneSkillComboViewConfig, SkillComboViewConfig.ObjectEqualsSkillComboViewConfig, SkillComboViewConfig.ExchangeSkillComboViewConfig, null, null);
            SkillDamageParamTypeInfo = typeFamily.RegisterClassType(typeof(SkillDamageParam), "41985a3f-ded9-59ff-baf4-c3e3a18a5bb5", null, PacketFormats.Default, SkillDamageParam.ReadSkillDamageParam, SkillDamageParam.WriteSkillDamageParam, SkillDamageParam.CloneSkillDamageParam, SkillDamageParam.ObjectEqualsSkillDamageParam, SkillDamageParam.ExchangeSkillDamageParam, null, null);
            SkillExpChangedTypeInfo = typeFamily.RegisterClassType(typeof(SkillExpChanged), "1dd974b7-edce-590f-baa3-c9a35e9ca63a", null, PacketFormats.Default, SkillExpChanged.ReadSkillExpChanged, SkillExpChanged.WriteSkillExpChanged, SkillExpChanged.CloneSkillExpChanged, SkillExpChanged.ObjectEqualsSkillExpChanged, SkillExpChanged.ExchangeSkillExpChanged, null, null);
            SkillItemTypeInfo = typeFamily.RegisterClassType(typeof(SkillItem), "1f62b22a-bd25-5ad8-8f98-c112bcab629a", null, PacketFormats.Default, SkillItem.ReadSkillItem, SkillItem.WriteSkillItem, SkillItem.CloneSkillItem, SkillItem.ObjectEqualsSkillItem, SkillItem.ExchangeSkillItem, null, null);
            SkillsExpChangedNotifyTypeInfo = typeFamily.RegisterClassType(typeof(SkillsExpChangedNotify), "7083c76d-49ae-5117-841d-14474dd58057", null, PacketFormats.Default, SkillsExpChangedNotify.ReadSkillsExpChangedNotify, SkillsExpChangedNotify.WriteSkillsExpChangedNotify, SkillsExpChangedNotify.CloneSkillsExpChangedNotify, SkillsExpChangedNotify.ObjectEqualsSkillsExpChangedNotify, SkillsExpChangedNotify.ExchangeSkillsExpChangedNotify, null, null);
            SleepDescInfoTypeInfo = typeFamily.RegisterClassType(typeof(SleepDescInfo), "2eb5b83c-3d23-5beb-9cd3-800440820abc", null, PacketFormats.Default, SleepDescInfo.ReadSleepDescInfo, SleepDescInfo.WriteSleepDescInfo, SleepDescInfo.CloneSleepDescInfo, SleepDescInfo.ObjectEqualsSleepDescInfo, SleepDescInfo.ExchangeSleepDescInfo, null, null);
            SleepDescPoolCellTypeInfo = typeFamily.RegisterClassType(typeof(SleepDescPoolCell), "94343a2f-f75a-547f-991f-c085c12c66b6", null, PacketFormats.Default, SleepDescPoolCell.ReadSleepDescPoolCell, SleepDescPoolCell.WriteSleepDescPoolCell, SleepDescPoolCell.CloneSleepDescPoolCell, SleepDescPoolCell.ObjectEqualsSleepDescPoolCell, SleepDescPoolCell.ExchangeSleepDescPoolCell, null, null);
            SleepInHotelTypeInfo = typeFamily.RegisterClassType(typeof(SleepInHotel), "af20c32e-5bac-58df-be7d-ee0f957f74e2", null, PacketFormats.Default, SleepInHotel.ReadSleepInHotel, SleepInHotel.WriteSleepInHotel, SleepInHotel.CloneSleepInHotel, SleepInHotel.ObjectEqualsSleepInHotel, SleepInHotel.ExchangeSleepInHotel, null, null);
            SleepInHotelResultTypeInfo = typeFamily.RegisterClassType(typeof(SleepInHotelResult), "669eb8b6-77b3-5bbe-8d07-035960d2799c", null, PacketFormats.Default, SleepInHotelResult.ReadSleepInHotelResult, SleepInHotelResult.WriteSleepInHotelResult, SleepInHotelResult.CloneSleepInHotelResult, SleepInHotelResult.ObjectEqualsSleepInHotelResult, SleepInHotelResult.ExchangeSleepInHotelResult, null, null);
            SoldBagItemTypeInfo = typeFamily.RegisterClassType(typeof(SoldBagItem), "292c5de7-85ce-5252-8235-7754dbff0cf7", null, PacketFormats.Default, SoldBagItem.ReadSoldBagItem, SoldBagItem.WriteSoldBagItem, SoldBagItem.CloneSoldBagItem, SoldBagItem.ObjectEqualsSoldBagItem, SoldBagItem.ExchangeSoldBagItem, null, null);
            SoldBagItemResultTypeInfo = typeFamily.RegisterClassType(typeof(SoldBagItemResult), "795ddc95-a77c-5ba7-8da5-751dc978e9ce", null, PacketFormats.Default, SoldBagItemResult.ReadSoldBagItemResult, SoldBagItemResult.WriteSoldBagItemResult, SoldBagItemResult.CloneSoldBagItemResult, SoldBagItemResult.ObjectEqualsSoldBagItemResult, SoldBagItemResult.ExchangeSoldBagItemResult, null, null);
            StaminaCostConfigInfoTypeInfo = typeFamily.RegisterClassType(typeof(StaminaCostConfigInfo), "c45f7fc1-c608-556c-ac69-da86e0b55624", null, PacketFormats.Default, StaminaCostConfigInfo.ReadStaminaCostConfigInfo, StaminaCostConfigInfo.WriteStaminaCostConfigInfo, StaminaCostConfigInfo.CloneStaminaCostConfigInfo, StaminaCostConfigInfo.ObjectEqualsStaminaCostConfigInfo, StaminaCostConfigInfo.ExchangeStaminaCostConfigInfo, null, null);
            StartStudyAchievementTypeInfo = typeFamily.RegisterClassType(typeof(StartStudyAchievement), "8b20125c-5b53-5945-af78-2fe0d10a66e9", null, PacketFormats.Default, StartStudyAchievement.ReadStartStudyAchievement, StartStudyAchievement.WriteStartStudyAchievement, StartStudyAchievement.CloneStartStudyAchievement, StartStudyAchievement.ObjectEqualsStartStudyAchievement, StartStudyAchievement.ExchangeStartStudyAchievement, null, null);
            StartStudyAchievementResultTypeInfo = typeFamily.RegisterClassType(typeof(StartStudyAchievementResult), "8318f620-4a92-547a-affa-023333658326", null, PacketFormats.Default, StartStudyAchievementResult.ReadStartStudyAchievementResult, StartStudyAchievementResult.WriteStartStudyAchievementResult, StartStudyAchievementResult.CloneStartStudyAchievementResult, StartStudyAchievementResult.ObjectEqualsStartStudyAchievementResult, StartStudyAchievementResult.ExchangeStartStudyAchievementResult, null, null);
            StudyAchievementPlaceInfoTypeInfo = typeFamily.RegisterClassType(typeof(StudyAchievementPlaceInfo), "42868d8b-8618-5a11-a4b3-f4e6fa1ae419", null, PacketFormats.Default, StudyAchievementPlaceInfo.ReadStudyAchievementPlaceInfo, StudyAchievementPlaceInfo.WriteStudyAchievementPlaceInfo, StudyAchievementPlaceInfo.CloneStudyAchievementPlaceInfo, StudyAchievementPlaceInfo.ObjectEqualsStudyAchievementPlaceInfo, StudyAchievementPlaceInfo.ExchangeStudyAchievementPlaceInfo, null, null);
            StudyAchievementPointInfoTypeInfo = typeFamily.RegisterClassType(typeof(StudyAchievementPointInfo), "51cc8e9a-cff3-5d05-83b2-3afde7f9e49e", null, PacketFormats.Default, StudyAchievementPointInfo.ReadStudyAchievementPointInfo, StudyAchievementPointInfo.WriteStudyAchievementPointInfo, StudyAchievementPointInfo.CloneStudyAchievementPointInfo, StudyAchievementPointInfo.ObjectEqualsStudyAchievementPointInfo, StudyAchievementPointInfo.ExchangeStudyAchievementPointInfo, null, null);
            TacticsInfoTypeInfo = typeFamily.RegisterClassType(typeof(TacticsInfo), "a1bb6df2-0de4-56ce-bfe0-d762490be0c5", null, PacketFormats.Default, TacticsInfo.ReadTacticsInfo, TacticsInfo.WriteTacticsInfo, TacticsInfo.CloneTacticsInfo, TacticsInfo.ObjectEqualsTacticsInfo, TacticsInfo.ExchangeTacticsInfo, null, null);
            TakingDrugsTypeInfo = typeFamily.RegisterClassType(typeof(TakingDrugs), "25987d29-0c63-5b0d-83bd-a8a5454a7bd1", null, PacketFormats.Default, TakingDrugs.ReadTakingDrugs, TakingDrugs.WriteTakingDrugs, TakingDrugs.CloneTakingDrugs, TakingDrugs.ObjectEqualsTakingDrugs, TakingDrugs.ExchangeTakingDrugs, null, null);
            TakingDrugsInfoTypeInfo = typeFamily.RegisterClassType(typeof(TakingDrugsInfo), "da6e4e2c-d8fc-5f38-937f-77f130fed016", null, PacketFormats.Default, TakingDrugsInfo.ReadTakingDrugsInfo, TakingDrugsInfo.WriteTakingDrugsInfo, TakingDrugsInfo.CloneTakingDrugsInfo, TakingDrugsInfo.ObjectEqualsTakingDrugsInfo, TakingDrugsInfo.ExchangeTakingDrugsInfo, null, null);
            TakingDrugsResultTypeInfo = typeFamily.RegisterClassType(typeof(TakingDrugsResult), "e831de2a-ae77-529e-b7f2-1b48c5326361", null, PacketFormats.Default, TakingDrugsResult.ReadTakingDrugsResult, TakingDrugsResult.WriteTakingDrugsResult, TakingDrugsResult.CloneTakingDrugsResult, TakingDrugsResult.ObjectEqualsTakingDrugsResult, TakingDrugsResult.ExchangeTakingDrugsResult, null, null);
            TargetNpcInfoTypeInfo = typeFamily.RegisterClassType(typeof(TargetNpcInfo), "2add7e33-95f3-507e-9e96-1cf19891fc49", null, PacketFormats.Default, TargetNpcInfo.ReadTargetNpcInfo, TargetNpcInfo.WriteTargetNpcInfo, TargetNpcInfo.CloneTargetNpcInfo, TargetNpcInfo.ObjectEqualsTargetNpcInfo, TargetNpcInfo.ExchangeTargetNpcInfo, null, null);
            TaxiingInfoTypeInfo = typeFamily.RegisterClassType(typeof(TaxiingInfo), "1b9c60f3-a0f0-5d5d-964c-bd1099ae6fcb", null, PacketFormats.Default, TaxiingInfo.ReadTaxiingInfo, TaxiingInfo.WriteTaxiingInfo, TaxiingInfo.CloneTaxiingInfo, TaxiingInfo.ObjectEqualsTaxiingInfo, TaxiingInfo.ExchangeTaxiingInfo, null, null);
            TempAttrTypeInfo = typeFamily.RegisterClassType(typeof(TempAttr), "f6188efb-ef58-5859-8511-6975a9ba4625", null, PacketFormats.Default, TempAttr.ReadTempAttr, TempAttr.WriteTempAttr, TempAttr.CloneTempAttr, TempAttr.ObjectEqualsTempAttr, TempAttr.ExchangeTempAttr, null, null);
            TreasureInfoTypeInfo = typeFamily.RegisterClassType(typeof(TreasureInfo), "504b565e-09df-5d97-a43c-3d648bb6f0d9", null, PacketFormats.Default, TreasureInfo.ReadTreasureInfo, TreasureInfo.WriteTreasureInfo, TreasureInfo.CloneTreasureInfo, TreasureInfo.ObjectEqualsTreasureInfo, TreasureInfo.ExchangeTreasureInfo, null, null);
            UnActiveCharacterFightTypeInfo = typeFamily.RegisterClassType(typeof(UnActiveCharacterFight), "c63815b9-f483-5169-8900-7f62c98136e6", null, PacketFormats.Default, UnActiveCharacterFight.ReadUnActiveCharacterFight, UnActiveCharacterFight.WriteUnActiveCharacterFight, UnActiveCharacterFight.CloneUnActiveCharacterFight, UnActiveCharacterFight.ObjectEqualsUnActiveCharacterFight, UnActiveCharacterFight.ExchangeUnActiveCharacterFight, null, null);
            UnActiveCharacterFightResultTypeInfo = typeFamily.RegisterClassType(typeof(UnActiveCharacterFightResult), "a9acf8bd-a1bb-522e-aac2-80d7f916c934", null, PacketFormats.Default, UnActiveCharacterFightResult.ReadUnActiveCharacterFightResult, UnActiveCharacterFightResult.WriteUnActiveCharacterFightResult, UnActiveCharacterFightResult.CloneUnActiveCharacterFightResult, UnActiveCharacterFightResult.ObjectEqualsUnActiveCharacterFightResult, UnActiveCharacterFightResult.ExchangeUnActiveCharacterFightResult, null, null);
            UpdateCharacterSkillNotifyTypeInfo = typeFamily.RegisterClassType(typeof(UpdateCharacterSkillNotify), "bdf00e9d-6d13-5b51-82e5-2d63875a41c1", null, PacketFormats.Default, UpdateCharacterSkillNotify.ReadUpdateCharacterSkillNotify, UpdateCharacterSkillNotify.WriteUpdateCharacterSkillNotify, UpdateCharacterSkillNotify.CloneUpdateCharacterSkillNotify, UpdateCharacterSkillNotify.ObjectEqualsUpdateCharacterSkillNotify, UpdateCharacterSkillNotify.ExchangeUpdateCharacterSkillNotify, null, null);
            UpdateSkillLoadItemNotifyTypeInfo = typeFamily.RegisterClassType(typeof(UpdateSkillLoadItemNotify), "0916c224-1bf6-5691-b614-477220b0c34e", null, PacketFormats.Default, UpdateSkillLoadItemNotify.ReadUpdateSkillLoadItemNotify, UpdateSkillLoadItemNotify.WriteUpdateSkillLoadItemNotify, UpdateSkillLoadItemNotify.CloneUpdateSkillLoadItemNotify, UpdateSkillLoadItemNotify.ObjectEqualsUpdateSkillLoadItemNotify, UpdateSkillLoadItemNotify.ExchangeUpdateSkillLoadItemNotify, null, null);
            WarehouseInfoTypeInfo = typeFamily.RegisterClassType(typeof(WarehouseInfo), "be3fc90a-d6e5-5f0a-8185-928d934c5e8b", null, PacketFormats.Default, WarehouseInfo.ReadWarehouseInfo, WarehouseInfo.WriteWarehouseInfo, WarehouseInfo.CloneWarehouseInfo, WarehouseInfo.ObjectEqualsWarehouseInfo, WarehouseInfo.ExchangeWarehouseInfo, null, null);
            WarehouseStorageDataTypeInfo = typeFamily.RegisterClassType(typeof(WarehouseStorageData), "2dceefa2-8179-5fff-a0c9-412d272005df", null, PacketFormats.Default, WarehouseStorageData.ReadWarehouseStorageData, WarehouseStorageData.WriteWarehouseStorageData, WarehouseStorageData.CloneWarehouseStorageData, WarehouseStorageData.ObjectEqualsWarehouseStorageData, WarehouseStorageData.ExchangeWarehouseStorageData, null, null);
            // These classes keep no serialization methods of their own; theirs are below.
            ShopItemTypeInfo = typeFamily.RegisterClassType(typeof(ShopItem), "1aedf2d8-e50e-53e6-8c45-4d1d1631ce1e", null, PacketFormats.Default, ReadShopItem, WriteShopItem, CloneShopItem, ObjectEqualsShopItem, ExchangeShopItem, null, null);
            // ShopItemData's delegates reach ShopItem through ShopItemTypeInfo at call time, so it
            // does not matter that both are registered in this same run.
            ShopItemDataTypeInfo = typeFamily.RegisterClassType(typeof(ShopItemData), "efbe046b-903d-53af-9d5c-e01f03daa1c2", null, PacketFormats.Default, ReadShopItemData, WriteShopItemData, CloneShopItemData, ObjectEqualsShopItemData, ExchangeShopItemData, null, null);
            ShopItemAccessLevelInfoTypeInfo = typeFamily.RegisterClassType(typeof(ShopItemAccessLevelInfo), "3ac3b714-8f2f-53b0-891e-54e85a91f9fd", null, PacketFormats.Default, ReadShopItemAccessLevelInfo, WriteShopItemAccessLevelInfo, CloneShopItemAccessLevelInfo, ObjectEqualsShopItemAccessLevelInfo, ExchangeShopItemAccessLevelInfo, null, null);
            ShopItemCityLvLimitInfoTypeInfo = typeFamily.RegisterClassType(typeof(ShopItemCityLvLimitInfo), "540b99f1-cb70-5bba-91f5-fc75ff4e3763", null, PacketFormats.Default, ReadShopItemCityLvLimitInfo, WriteShopItemCityLvLimitInfo, CloneShopItemCityLvLimitInfo, ObjectEqualsShopItemCityLvLimitInfo, ExchangeShopItemCityLvLimitInfo, null, null);
            SkillComboFrameConfigTypeInfo = typeFamily.RegisterClassType(typeof(SkillComboFrameConfig), "c20852f0-5eb2-55f2-a0a8-6e1ce3cb4db1", null, PacketFormats.Default, ReadSkillComboFrameConfig, WriteSkillComboFrameConfig, CloneSkillComboFrameConfig, ObjectEqualsSkillComboFrameConfig, ExchangeSkillComboFrameConfig, null, null);
            // Enums are registered without delegates, only with an id and the packet format.
            AnimationTypeTypeInfo = typeFamily.RegisterEnumType(typeof(AnimationType), "2eadf822-f754-5136-bb5b-aa5e836296d4", null, PacketFormats.Default);
            AppendAttrTypeTypeInfo = typeFamily.RegisterEnumType(typeof(AppendAttrType), "ae31a78f-982e-55b3-9042-c67fcf9ca84e", null, PacketFormats.Default);
            CharacterBreakLvTypeTypeInfo = typeFamily.RegisterEnumType(typeof(CharacterBreakLvType), "f88d340e-b451-5f2f-8fed-d2b33408d946", null, PacketFormats.Default);
            CharacterElementTypeTypeInfo = typeFamily.RegisterEnumType(typeof(CharacterElementType), "40b810f7-4fdb-5a28-b0e2-587ef5c9afbc", null, PacketFormats.Default);
            CharacterProfessionTypeTypeInfo = typeFamily.RegisterEnumType(typeof(CharacterProfessionType), "d55f720c-0167-55a5-a79f-b25cc619392c", null, PacketFormats.Default);
            ChoiceTypeTypeInfo = typeFamily.RegisterEnumType(typeof(ChoiceType), "a85bfbdd-66a5-5f1c-8036-37494ccb92bb", null, PacketFormats.Default);
            CollectActionTypeTypeInfo = typeFamily.RegisterEnumType(typeof(CollectActionType), "05963cbe-8dfb-590a-8578-5fc268477fe0", null, PacketFormats.Default);
            CollectToolLvTypeInfo = typeFamily.RegisterEnumType(typeof(CollectToolLv), "40571d53-162d-51ad-b4ff-d98b6b7bedbb", null, PacketFormats.Default);
            CurrencyTypesTypeInfo = typeFamily.RegisterEnumType(typeof(CurrencyTypes), "6b5f623b-43d3-527e-a630-e5699604ecb8", null, PacketFormats.Default);
            DateCharacterInfoTypeTypeInfo = typeFamily.RegisterEnumType(typeof(DateCharacterInfoType), "3e9ef311-6d5c-592f-9536-8ea02ebbc6ca", null, PacketFormats.Default);
            DateTypeTypeInfo = typeFamily.RegisterEnumType(typeof(DateType), "a7ff5443-12ba-549f-8e1c-d9d3712924e4", null, PacketFormats.Default);
            DateType2TypeInfo = typeFamily.RegisterEnumType(typeof(DateType2), "475e25f8-f741-5de2-8b24-711bc995840c", null, PacketFormats.Default);
            DevAuthorityTypeInfo = typeFamily.RegisterEnumType(typeof(DevAuthority), "7332fa4a-e1ab-5e4c-b3ac-5cff6359e6c5", null, PacketFormats.Default);
            FavorabilityTypeTypeInfo = typeFamily.RegisterEnumType(typeof(FavorabilityType), "e5d8a260-26ac-5fee-a68b-998b0e42b67a", null, PacketFormats.Default);
            FlowerDrinkActionTypeTypeInfo = typeFamily.RegisterEnumType(typeof(FlowerDrinkActionType), "96722a25-2fc3-54d8-88a7-f95755ce51cb", null, PacketFormats.Default);
            FlowerDrinkTypeTypeInfo = typeFamily.RegisterEnumType(typeof(FlowerDrinkType), "108927bf-a08a-5675-9d3e-1cc3b5bf3487", null, PacketFormats.Default);
            FunctionOpenTypeTypeInfo = typeFamily.RegisterEnumType(typeof(FunctionOpenType), "bffd5c61-0966-5319-a20a-59f4dd694600", null, PacketFormats.Default);
            GameDifficultyTypeTypeInfo = typeFamily.RegisterEnumType(typeof(GameDifficultyType), "13fe1dfd-6a8f-5185-80d1-f9607d7f6c88", null, PacketFormats.Default);
            GameOverTypeTypeInfo = typeFamily.RegisterEnumType(typeof(GameOverType), "0afab788-e131-5da1-81b0-4abe51b050b5", null, PacketFormats.Default);
            GameStatusCodeTypeInfo = typeFamily.RegisterEnumType(typeof(GameStatusCode), "b2026a92-c41e-5b1b-9acf-c40f6511cf7b", null, PacketFormats.Default);
            GameSystemTypeTypeInfo = typeFamily.RegisterEnumType(typeof(GameSystemType), "49e4c30e-5c67-55bf-91e5-f41c384170b9", null, PacketFormats.Default);
            HandBookTypeTypeInfo = typeFamily.RegisterEnumType(typeof(HandBookType), "9c318f00-6f17-55ce-b7ac-4b4706d3e816", null, PacketFormats.Default);
            KickedReasonsTypeInfo = typeFamily.RegisterEnumType(typeof(KickedReasons), "8d2b3b36-848c-5484-a57b-949fb46c2c09", null, PacketFormats.Default);
            MaterialTypeTypeInfo = typeFamily.RegisterEnumType(typeof(MaterialType), "185196ce-3751-5da7-81d7-d2fe92c6fbf5", null, PacketFormats.Default);
            NpcAiTypeTypeInfo = typeFamily.RegisterEnumType(typeof(NpcAiType), "06ad4cef-2409-534f-add8-ed602d5a35d9", null, PacketFormats.Default);
            PL_LvTypeTypeInfo = typeFamily.RegisterEnumType(typeof(PL_LvType), "85f89cce-9bbf-5c55-a5e8-e7aa96dd21a1", null, PacketFormats.Default);
            RedPointTypeTypeInfo = typeFamily.RegisterEnumType(typeof(RedPointType), "32563d3a-468e-547b-bcee-b875bd2a024c", null, PacketFormats.Default);
            RoleShapeAvatarLocationTypeTypeInfo = typeFamily.RegisterEnumType(typeof(RoleShapeAvatarLocationType), "167f2d12-fedd-5f57-a3ff-4c8e833914aa", null, PacketFormats.Default);
            RoleShapeBmAvatarLocationTypeTypeInfo = typeFamily.RegisterEnumType(typeof(RoleShapeBmAvatarLocationType), "fc4d8e06-0770-57d2-832d-dfa1b8860c2f", null, PacketFormats.Default);
            RoleShapeLocationTypeTypeInfo = typeFamily.RegisterEnumType(typeof(RoleShapeLocationType), "5a447576-d458-5b9b-ae0b-cbbf7209400a", null, PacketFormats.Default);
            RoleShapeSubTypeTypeInfo = typeFamily.RegisterEnumType(typeof(RoleShapeSubType), "9960a743-55b2-5a5b-a36a-52b0166cb0c2", null, PacketFormats.Default);
            ServerStateLogTypeTypeInfo = typeFamily.RegisterEnumType(typeof(ServerStateLogType), "4f9646d8-268d-55cc-80ca-34e27f394dcc", null, PacketFormats.Default);
            SexTypeTypeInfo = typeFamily.RegisterEnumType(typeof(SexType), "b322a865-cffa-578e-b27f-4c99667d0aed", null, PacketFormats.Default);
            ShopItemAccessLevelTypeTypeInfo = typeFamily.RegisterEnumType(typeof(ShopItemAccessLevelType), "dfc60eb7-9c8b-523b-9874-8e4d0c89f717", null, PacketFormats.Default);
            ShopRefreshTypeTypeInfo = typeFamily.RegisterEnumType(typeof(ShopRefreshType), "9774b114-2cfb-5145-8ba5-e4aee65dc5cf", null, PacketFormats.Default);
            StaminaCostTypeTypeInfo = typeFamily.RegisterEnumType(typeof(StaminaCostType), "e1abfca0-2d74-55a6-9c38-89fe5a9d9e51", null, PacketFormats.Default);
            TrafficTypeTypeInfo = typeFamily.RegisterEnumType(typeof(TrafficType), "864f26b6-1949-5cf0-a4f1-d117515b7f5d", null, PacketFormats.Default);
            // The family is handed to ObjectType only after every class and enum is in it, so it
            // is complete when it is handed over.
            ObjectType.RegisterFamily(typeFamily);

            // CoreModel itself is registered directly on ObjectType, outside the family, with no
            // id or delegates given here.
            ObjectType.RegisterClassType(typeof(CoreModel));
        }

        #region ShopItem

        /// <summary>
        /// Builds a ShopItem from named nodes; the names must match those used by WriteShopItem
        /// exactly. The list fields are filled with Add and never assigned, so this relies on a new
        /// ShopItem already holding empty, non-null lists.
        /// </summary>
        public static object ReadShopItem(IDataReader reader)
        {
            ShopItem value = new ShopItem();
            value.GroupId = ObjectType.ReadInt32(reader.Node("GroupId"));
            value.Weight = ObjectType.ReadInt32(reader.Node("Weight"));
            // Each child node of the list goes through the registered info, so every nested
            // element is read with ShopItemCityLvLimitInfo's own delegate.
            foreach (var child in reader.Nodes("WeightCityLimit"))
            {
                value.WeightCityLimit.Add((ShopItemCityLvLimitInfo)CoreModelFormatter.ShopItemCityLvLimitInfoTypeInfo.Read(child));
            }
            foreach (var child in reader.Nodes("WeightQuestFinishLimit"))
            {
                // Each child node holds one string.
                value.WeightQuestFinishLimit.Add(ObjectType.ReadString(child));
            }
            foreach (var child in reader.Nodes("WeightQuestdoingLimit"))
            {
                value.WeightQuestdoingLimit.Add(ObjectType.ReadString(child));
            }
            // The enum's Type is passed so that ReadEnum can map the stored value back to a
            // ShopRefreshType.
            value.RefreshType = (ShopRefreshType)ObjectType.ReadEnum(reader.Node("RefreshType"), typeof(ShopRefreshType));
            value.CycleUnits = (DateType2)ObjectType.ReadEnum(reader.Node("CycleUnits"), typeof(DateType2));
            value.Cycle = ObjectType.ReadInt32(reader.Node("Cycle"));
            // Item is read through the inventory family's info, so InventoryModelFormatter must be
            // initialized as well before a ShopItem is read.
            value.Item = (PlayerInventoryItem)InventoryModelFormatter.PlayerInventoryItemTypeInfo.Read(reader.Node("Item"));
            value.Limit = ObjectType.ReadInt32(reader.Node("Limit"));
            foreach (var child in reader.Nodes("AccessLevel"))
            {
                value.AccessLevel.Add((ShopItemAccessLevelInfo)CoreModelFormatter.ShopItemAccessLevelInfoTypeInfo.Read(child));
            }
            foreach (var child in reader.Nodes("BaseCost"))
            {
                value.BaseCost.Add((PlayerInventoryItem)InventoryModelFormatter.PlayerInventoryItemTypeInfo.Read(child));
            }
            return value;
        }

        public static void WriteShopItem(IDataWriter writer, object value)
        {
            // A null value, or one that is not a ShopItem, writes nothing at all, not even empty
            // nodes.
            ShopItem target = value as ShopItem;
            if (target == null)
            {
                return;
            }
            ObjectType.WriteInt32(writer.Node("GroupId"), target.GroupId);
            ObjectType.WriteInt32(writer.Node("Weight"), target.Weight);
            if (target.WeightCityLimit != null)
            {
                // Nodes opens a list whose length is given up front; Item() gives the next slot
                // and Finish closes the list. The count is taken before the loop, so the list must
                // not change while it is written.
                var items = writer.Nodes("WeightCityLimit", target.WeightCityLimit.Count);
                foreach (var item in target.WeightCityLimit)
                {
                    CoreModelFormatter.ShopItemCityLvLimitInfoTypeInfo.Write(items.Item(), item);
                }
                items.Finish();
            }
            else
            {
                // A null list is written as an empty list, so after a round trip through Write and
                // Read it comes back empty, not null.
                writer.Nodes("WeightCityLimit", 0).Finish();
            }
            if (target.WeightQuestFinishLimit != null)
            {
                var items = writer.Nodes("WeightQuestFinishLimit", target.WeightQuestFinishLimit.Count);
                foreach (var item in target.WeightQuestFinishLimit)
                {
                    ObjectType.WriteString(items.Item(), item);
                }
                items.Finish();
            }
            else
            {
                writer.Nodes("WeightQuestFinishLimit", 0).Finish();
            }
            if (target.WeightQuestdoingLimit != null)
            {
                var items = writer.Nodes("WeightQuestdoingLimit", target.WeightQuestdoingLimit.Count);
                foreach (var item in target.WeightQuestdoingLimit)
                {
                    ObjectType.WriteString(items.Item(), item);
                }
                items.Finish();
            }
            else
            {
                writer.Nodes("WeightQuestdoingLimit", 0).Finish();
            }
            ObjectType.WriteEnum(writer.Node("RefreshType"), target.RefreshType);
            ObjectType.WriteEnum(writer.Node("CycleUnits"), target.CycleUnits);
            ObjectType.WriteInt32(writer.Node("Cycle"), target.Cycle);
            // Item goes through its info even when it is null; what is written for null is up to
            // that info.
            InventoryModelFormatter.PlayerInventoryItemTypeInfo.Write(writer.Node("Item"), target.Item);
            ObjectType.WriteInt32(writer.Node("Limit"), target.Limit);
            if (target.AccessLevel != null)
            {
                var items = writer.Nodes("AccessLevel", target.AccessLevel.Count);
                foreach (var item in target.AccessLevel)
                {
                    CoreModelFormatter.ShopItemAccessLevelInfoTypeInfo.Write(items.Item(), item);
                }
                items.Finish();
            }
            else
            {
                writer.Nodes("AccessLevel", 0).Finish();
            }
            if (target.BaseCost != null)
            {
                var items = writer.Nodes("BaseCost", target.BaseCost.Count);
                foreach (var item in target.BaseCost)
                {
                    InventoryModelFormatter.PlayerInventoryItemTypeInfo.Write(items.Item(), item);
                }
                items.Finish();
            }
            else
            {
                writer.Nodes("BaseCost", 0).Finish();
            }
        }

        /// <summary>
        /// A null source gives a fresh ShopItem when autoNew is true and null otherwise; any target
        /// given is then ignored.
        /// </summary>
        public static object CloneShopItem(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new ShopItem() : null;
            }
            ShopItem src = (ShopItem)source;
            // A target that is given is filled in place and returned; otherwise a new ShopItem is
            // made.
            ShopItem tar = target != null ? (ShopItem)target : new ShopItem();
            tar.GroupId = src.GroupId;
            tar.Weight = src.Weight;
            // Clearing first makes sure a reused target keeps none of its old entries; it requires
            // the target's lists to be non-null.
            tar.WeightCityLimit.Clear();
            if (src.WeightCityLimit != null)
            {
                foreach (var item in src.WeightCityLimit)
                {
                    // Each element is cloned with a null target, so the copy holds new objects and
                    // shares none with the source.
                    tar.WeightCityLimit.Add((ShopItemCityLvLimitInfo)CoreModelFormatter.ShopItemCityLvLimitInfoTypeInfo.Clone(item, null, autoNew));
                }
            }
            tar.WeightQuestFinishLimit.Clear();
            if (src.WeightQuestFinishLimit != null)
            {
                foreach (var item in src.WeightQuestFinishLimit)
                {
                    // Strings are added as the same references, which is safe for copying because
                    // strings cannot change.
                    tar.WeightQuestFinishLimit.Add(item);
                }
            }
            tar.WeightQuestdoingLimit.Clear();
            if (src.WeightQuestdoingLimit != null)
            {
                foreach (var item in src.WeightQuestdoingLimit)
                {
                    tar.WeightQuestdoingLimit.Add(item);
                }
            }
            tar.RefreshType = src.RefreshType;
            tar.CycleUnits = src.CycleUnits;
            tar.Cycle = src.Cycle;
            // The target's Item is replaced by a new clone, not filled in place, so any other
            // reference to the old Item still sees the old values.
            tar.Item = (PlayerInventoryItem)InventoryModelFormatter.PlayerInventoryItemTypeInfo.Clone(src.Item, null, autoNew);
            tar.Limit = src.Limit;
            tar.AccessLevel.Clear();
            if (src.AccessLevel != null)
            {
                foreach (var item in src.AccessLevel)
                {
                    tar.AccessLevel.Add((ShopItemAccessLevelInfo)CoreModelFormatter.ShopItemAccessLevelInfoTypeInfo.Clone(item, null, autoNew));
                }
            }
            tar.BaseCost.Clear();
            if (src.BaseCost != null)
            {
                foreach (var item in src.BaseCost)
                {
                    tar.BaseCost.Add((PlayerInventoryItem)InventoryModelFormatter.PlayerInventoryItemTypeInfo.Clone(item, null, autoNew));
                }
            }
            return tar;
        }

        public static bool ObjectEqualsShopItem(object obj1, object obj2)
        {
            ShopItem v1 = obj1 as ShopItem;
            ShopItem v2 = obj2 as ShopItem;
            // Two nulls count as equal and exactly one null as unequal; a value of another type
            // counts as null because of the as cast.
            if (v1 == null && v2 == null)
            {
                return true;
            }
            if (v1 == null || v2 == null)
            {
                return false;
            }
            if (!(v1.GroupId == v2.GroupId)) return false;
            if (!(v1.Weight == v2.Weight)) return false;
            // A null list counts as zero items, so a null list equals an empty one, which matches
            // how Write treats null.
            int countWeightCityLimit1 = v1.WeightCityLimit != null ? v1.WeightCityLimit.Count : 0;
            int countWeightCityLimit2 = v2.WeightCityLimit != null ? v2.WeightCityLimit.Count : 0;
            if (countWeightCityLimit1 != countWeightCityLimit2) return false;
            // The comparison goes position by position, so the same elements in a different order
            // make the items unequal.
            for (int i = 0; i < countWeightCityLimit1; i++)
            {
                if (!(CoreModelFormatter.ShopItemCityLvLimitInfoTypeInfo.ObjectEquals(v1.WeightCityLimit[i], v2.WeightCityLimit[i]))) return false;
            }
            int countWeightQuestFinishLimit1 = v1.WeightQuestFinishLimit != null ? v1.WeightQuestFinishLimit.Count : 0;
            int countWeightQuestFinishLimit2 = v2.WeightQuestFinishLimit != null ? v2.WeightQuestFinishLimit.Count : 0;
            if (countWeightQuestFinishLimit1 != countWeightQuestFinishLimit2) return false;
            for (int i = 0; i < countWeightQuestFinishLimit1; i++)
            {
                // string.Equals compares ordinally and case-sensitively, and two null strings are
                // equal.
                if (!(string.Equals(v1.WeightQuestFinishLimit[i], v2.WeightQuestFinishLimit[i]))) return false;
            }
            int countWeightQuestdoingLimit1 = v1.WeightQuestdoingLimit != null ? v1.WeightQuestdoingLimit.Count : 0;
            int countWeightQuestdoingLimit2 = v2.WeightQuestdoingLimit != null ? v2.WeightQuestdoingLimit.Count : 0;
            if (countWeightQuestdoingLimit1 != countWeightQuestdoingLimit2) return false;
            for (int i = 0; i < countWeightQuestdoingLimit1; i++)
            {
                if (!(string.Equals(v1.WeightQuestdoingLimit[i], v2.WeightQuestdoingLimit[i]))) return false;
            }
            if (!(v1.RefreshType == v2.RefreshType)) return false;
            if (!(v1.CycleUnits == v2.CycleUnits)) return false;
            if (!(v1.Cycle == v2.Cycle)) return false;
            // Item is compared through the inventory info, so that info's rules decide whether two
            // items match.
            if (!(InventoryModelFormatter.PlayerInventoryItemTypeInfo.ObjectEquals(v1.Item, v2.Item))) return false;
            if (!(v1.Limit == v2.Limit)) return false;
            int countAccessLevel1 = v1.AccessLevel != null ? v1.AccessLevel.Count : 0;
            int countAccessLevel2 = v2.AccessLevel != null ? v2.AccessLevel.Count : 0;
            if (countAccessLevel1 != countAccessLevel2) return false;
            for (int i = 0; i < countAccessLevel1; i++)
            {
                if (!(CoreModelFormatter.ShopItemAccessLevelInfoTypeInfo.ObjectEquals(v1.AccessLevel[i], v2.AccessLevel[i]))) return false;
            }
            int countBaseCost1 = v1.BaseCost != null ? v1.BaseCost.Count : 0;
            int countBaseCost2 = v2.BaseCost != null ? v2.BaseCost.Count : 0;
            if (countBaseCost1 != countBaseCost2) return false;
            for (int i = 0; i < countBaseCost1; i++)
            {
                if (!(InventoryModelFormatter.PlayerInventoryItemTypeInfo.ObjectEquals(v1.BaseCost[i], v2.BaseCost[i]))) return false;
            }
            return true;
        }

        /// <summary>
        /// Each field is passed to the exchange under its node name and the returned value is
        /// stored back, so the exchange may read, replace or keep each field. The casts require it
        /// to return the field's own type, a boxed int for GroupId for example, or they throw
        /// InvalidCastException.
        /// </summary>
        public static void ExchangeShopItem(object obj, IExchange ex)
        {
            ShopItem value = obj as ShopItem;
            if (value == null)
            {
                return;
            }
            value.GroupId = (int)ex.Exchange("GroupId", value.GroupId);
            value.Weight = (int)ex.Exchange("Weight", value.Weight);
            // List fields are exchanged as whole list objects, not element by element.
            value.WeightCityLimit = (List<ShopItemCityLvLimitInfo>)ex.Exchange("WeightCityLimit", value.WeightCityLimit);
            value.WeightQuestFinishLimit = (List<string>)ex.Exchange("WeightQuestFinishLimit", value.WeightQuestFinishLimit);
            value.WeightQuestdoingLimit = (List<string>)ex.Exchange("WeightQuestdoingLimit", value.WeightQuestdoingLimit);
            value.RefreshType = (ShopRefreshType)ex.Exchange("RefreshType", value.RefreshType);
            value.CycleUnits = (DateType2)ex.Exchange("CycleUnits", value.CycleUnits);
            value.Cycle = (int)ex.Exchange("Cycle", value.Cycle);
            value.Item = (PlayerInventoryItem)ex.Exchange("Item", value.Item);
            value.Limit = (int)ex.Exchange("Limit", value.Limit);
            value.AccessLevel = (List<ShopItemAccessLevelInfo>)ex.Exchange("AccessLevel", value.AccessLevel);
            value.BaseCost = (List<PlayerInventoryItem>)ex.Exchange("BaseCost", value.BaseCost);
        }

        #endregion //ShopItem

        #region ShopItemData

        public static object ReadShopItemData(IDataReader reader)
        {
            ShopItemData value = new ShopItemData();
            // Info is read through ShopItemTypeInfo, and therefore by ReadShopItem above.
            value.Info = (ShopItem)CoreModelFormatter.ShopItemTypeInfo.Read(reader.Node("Info"));
            value.RefreshTime = ObjectType.ReadInt32(reader.Node("RefreshTime"));
            value.BuyNum = ObjectType.ReadInt32(reader.Node("BuyNum"));
            return value;
        }

        public static void WriteShopItemData(IDataWriter writer, object value)
        {
            ShopItemData target = value as ShopItemData;
            if (target == null)
            {
                return;
            }
            // Info is written as one nested node; a null Info is passed on to ShopItem's writer,
            // which writes nothing for it.
            CoreModelFormatter.ShopItemTypeInfo.Write(writer.Node("Info"), target.Info);
            ObjectType.WriteInt32(writer.Node("RefreshTime"), target.RefreshTime);
            ObjectType.WriteInt32(writer.Node("BuyNum"), target.BuyNum);
        }

        public static object CloneShopItemData(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new ShopItemData() : null;
            }
            ShopItemData src = (ShopItemData)source;
            ShopItemData tar = target != null ? (ShopItemData)target : new ShopItemData();
            // Info is always cloned with a null target, so the copy gets its own ShopItem even
            // when the target already had one.
            tar.Info = (ShopItem)CoreModelFormatter.ShopItemTypeInfo.Clone(src.Info, null, autoNew);
            tar.RefreshTime = src.RefreshTime;
            tar.BuyNum = src.BuyNum;
            return tar;
        }

        public static bool ObjectEqualsShopItemData(object obj1, object obj2)
        {
            ShopItemData v1 = obj1 as ShopItemData;
            ShopItemData v2 = obj2 as ShopItemData;
            if (v1 == null && v2 == null)
            {
                return true;
            }
            if (v1 == null || v2 == null)
            {
                return false;
            }
            // The nested ShopItem is compared by its full rules, including every list in it.
            if (!(CoreModelFormatter.ShopItemTypeInfo.ObjectEquals(v1.Info, v2.Info))) return false;
            if (!(v1.RefreshTime == v2.RefreshTime)) return false;
            if (!(v1.BuyNum == v2.BuyNum)) return false;
            return true;
        }

        public static void ExchangeShopItemData(object obj, IExchange ex)
        {
            ShopItemData value = obj as ShopItemData;
            if (value == null)
            {
                return;
            }
            // The whole Info object is exchanged as it is, without going into its fields.
            value.Info = (ShopItem)ex.Exchange("Info", value.Info);
            value.RefreshTime = (int)ex.Exchange("RefreshTime", value.RefreshTime);
            value.BuyNum = (int)ex.Exchange("BuyNum", value.BuyNum);
        }

        #endregion //ShopItemData

        #region ShopItemAccessLevelInfo

        public static object ReadShopItemAccessLevelInfo(IDataReader reader)
        {
            ShopItemAccessLevelInfo value = new ShopItemAccessLevelInfo();
            // The enum's Type is passed so that the stored value maps back to a
            // ShopItemAccessLevelType.
            value.Type = (ShopItemAccessLevelType)ObjectType.ReadEnum(reader.Node("Type"), typeof(ShopItemAccessLevelType));
            value.Level = ObjectType.ReadInt32(reader.Node("Level"));
            return value;
        }

        public static void WriteShopItemAccessLevelInfo(IDataWriter writer, object value)
        {
            ShopItemAccessLevelInfo target = value as ShopItemAccessLevelInfo;
            if (target == null)
            {
                return;
            }
            // Write must keep the same node names as Read, "Type" and "Level", or the values are
            // lost on the next read.
            ObjectType.WriteEnum(writer.Node("Type"), target.Type);
            ObjectType.WriteInt32(writer.Node("Level"), target.Level);
        }

        public static object CloneShopItemAccessLevelInfo(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new ShopItemAccessLevelInfo() : null;
            }
            ShopItemAccessLevelInfo src = (ShopItemAccessLevelInfo)source;
            // Both fields are value copies, so a clone shares nothing with its source.
            ShopItemAccessLevelInfo tar = target != null ? (ShopItemAccessLevelInfo)target : new ShopItemAccessLevelInfo();
            tar.Type = src.Type;
            tar.Level = src.Level;
            return tar;
        }

        public static bool ObjectEqualsShopItemAccessLevelInfo(object obj1, object obj2)
        {
            ShopItemAccessLevelInfo v1 = obj1 as ShopItemAccessLevelInfo;
            ShopItemAccessLevelInfo v2 = obj2 as ShopItemAccessLevelInfo;
            if (v1 == null && v2 == null)
            {
                return true;
            }
            if (v1 == null || v2 == null)
            {
                return false;
            }
            // Two infos are equal when the enum value and the level both match.
            if (!(v1.Type == v2.Type)) return false;
            if (!(v1.Level == v2.Level)) return false;
            return true;
        }

        public static void ExchangeShopItemAccessLevelInfo(object obj, IExchange ex)
        {
            ShopItemAccessLevelInfo value = obj as ShopItemAccessLevelInfo;
            if (value == null)
            {
                return;
            }
            // Every exchanged value must come back as the field's own type for the casts to hold.
            value.Type = (ShopItemAccessLevelType)ex.Exchange("Type", value.Type);
            value.Level = (int)ex.Exchange("Level", value.Level);
        }

        #endregion //ShopItemAccessLevelInfo

        #region ShopItemCityLvLimitInfo

        public static object ReadShopItemCityLvLimitInfo(IDataReader reader)
        {
            ShopItemCityLvLimitInfo value = new ShopItemCityLvLimitInfo();
            // City is a string node and may come back as whatever ReadString gives for a missing
            // or null value.
            value.City = ObjectType.ReadString(reader.Node("City"));
            value.LvMin = ObjectType.ReadInt32(reader.Node("LvMin"));
            value.LvMax = ObjectType.ReadInt32(reader.Node("LvMax"));
            return value;
        }

        public static void WriteShopItemCityLvLimitInfo(IDataWriter writer, object value)
        {
            ShopItemCityLvLimitInfo target = value as ShopItemCityLvLimitInfo;
            if (target == null)
            {
                return;
            }
            // The three node names must match those in ReadShopItemCityLvLimitInfo.
            ObjectType.WriteString(writer.Node("City"), target.City);
            ObjectType.WriteInt32(writer.Node("LvMin"), target.LvMin);
            ObjectType.WriteInt32(writer.Node("LvMax"), target.LvMax);
        }

        public static object CloneShopItemCityLvLimitInfo(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new ShopItemCityLvLimitInfo() : null;
            }
            ShopItemCityLvLimitInfo src = (ShopItemCityLvLimitInfo)source;
            ShopItemCityLvLimitInfo tar = target != null ? (ShopItemCityLvLimitInfo)target : new ShopItemCityLvLimitInfo();
            // City is copied by reference; the two ints are copied by value.
            tar.City = src.City;
            tar.LvMin = src.LvMin;
            tar.LvMax = src.LvMax;
            return tar;
        }

        public static bool ObjectEqualsShopItemCityLvLimitInfo(object obj1, object obj2)
        {
            ShopItemCityLvLimitInfo v1 = obj1 as ShopItemCityLvLimitInfo;
            ShopItemCityLvLimitInfo v2 = obj2 as ShopItemCityLvLimitInfo;
            if (v1 == null && v2 == null)
            {
                return true;
            }
            if (v1 == null || v2 == null)
            {
                return false;
            }
            // string.Equals counts two null cities as equal and is case-sensitive.
            if (!(string.Equals(v1.City, v2.City))) return false;
            if (!(v1.LvMin == v2.LvMin)) return false;
            if (!(v1.LvMax == v2.LvMax)) return false;
            return true;
        }

        public static void ExchangeShopItemCityLvLimitInfo(object obj, IExchange ex)
        {
            ShopItemCityLvLimitInfo value = obj as ShopItemCityLvLimitInfo;
            if (value == null)
            {
                return;
            }
            // The three fields are exchanged in the same order in which they are written.
            value.City = (string)ex.Exchange("City", value.City);
            value.LvMin = (int)ex.Exchange("LvMin", value.LvMin);
            value.LvMax = (int)ex.Exchange("LvMax", value.LvMax);
        }

        #endregion //ShopItemCityLvLimitInfo

        #region SkillComboFrameConfig

        public static object ReadSkillComboFrameConfig(IDataReader reader)
        {
            SkillComboFrameConfig value = new SkillComboFrameConfig();
            // Six int fields in a fixed order. The same six names appear in all five methods of
            // this type, so adding a field means updating all five.
            value.FrameTimem = ObjectType.ReadInt32(reader.Node("FrameTimem"));
            value.IconTimem = ObjectType.ReadInt32(reader.Node("IconTimem"));
            value.FlyFrameTimem = ObjectType.ReadInt32(reader.Node("FlyFrameTimem"));
            value.NameTimem = ObjectType.ReadInt32(reader.Node("NameTimem"));
            value.AlphaValue = ObjectType.ReadInt32(reader.Node("AlphaValue"));
            value.ClicksTimem = ObjectType.ReadInt32(reader.Node("ClicksTimem"));
            return value;
        }

        public static void WriteSkillComboFrameConfig(IDataWriter writer, object value)
        {
            SkillComboFrameConfig target = value as SkillComboFrameConfig;
            if (target == null)
            {
                return;
            }
            // Writes the same six node names that ReadSkillComboFrameConfig reads.
            ObjectType.WriteInt32(writer.Node("FrameTimem"), target.FrameTimem);
            ObjectType.WriteInt32(writer.Node("IconTimem"), target.IconTimem);
            ObjectType.WriteInt32(writer.Node("FlyFrameTimem"), target.FlyFrameTimem);
            ObjectType.WriteInt32(writer.Node("NameTimem"), target.NameTimem);
            ObjectType.WriteInt32(writer.Node("AlphaValue"), target.AlphaValue);
            ObjectType.WriteInt32(writer.Node("ClicksTimem"), target.ClicksTimem);
        }

        public static object CloneSkillComboFrameConfig(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new SkillComboFrameConfig() : null;
            }
            SkillComboFrameConfig src = (SkillComboFrameConfig)source;
            SkillComboFrameConfig tar = target != null ? (SkillComboFrameConfig)target : new SkillComboFrameConfig();
            // All six fields are ints, so the clone is a plain field-by-field copy.
            tar.FrameTimem = src.FrameTimem;
            tar.IconTimem = src.IconTimem;
            tar.FlyFrameTimem = src.FlyFrameTimem;
            tar.NameTimem = src.NameTimem;
            tar.AlphaValue = src.AlphaValue;
            tar.ClicksTimem = src.ClicksTimem;
            return tar;
        }

        public static bool ObjectEqualsSkillComboFrameConfig(object obj1, object obj2)
        {
            SkillComboFrameConfig v1 = obj1 as SkillComboFrameConfig;
            SkillComboFrameConfig v2 = obj2 as SkillComboFrameConfig;
            if (v1 == null && v2 == null)
            {
                return true;
            }
            if (v1 == null || v2 == null)
            {
                return false;
            }
            // Checks stop at the first field that differs.
            if (!(v1.FrameTimem == v2.FrameTimem)) return false;
            if (!(v1.IconTimem == v2.IconTimem)) return false;
            if (!(v1.FlyFrameTimem == v2.FlyFrameTimem)) return false;
            if (!(v1.NameTimem == v2.NameTimem)) return false;
            if (!(v1.AlphaValue == v2.AlphaValue)) return false;
            if (!(v1.ClicksTimem == v2.ClicksTimem)) return false;
            return true;
        }

        public static void ExchangeSkillComboFrameConfig(object obj, IExchange ex)
        {
            SkillComboFrameConfig value = obj as SkillComboFrameConfig;
            if (value == null)
            {
                return;
            }
            // Each value must come back from the exchange as a boxed int, or its cast throws.
            value.FrameTimem = (int)ex.Exchange("FrameTimem", value.FrameTimem);
            value.IconTimem = (int)ex.Exchange("IconTimem", value.IconTimem);
            value.FlyFrameTimem = (int)ex.Exchange("FlyFrameTimem", value.FlyFrameTimem);
            value.NameTimem = (int)ex.Exchange("NameTimem", value.NameTimem);
            value.AlphaValue = (int)ex.Exchange("AlphaValue", value.AlphaValue);
            value.ClicksTimem = (int)ex.Exchange("ClicksTimem", value.ClicksTimem);
        }

        #endregion //SkillComboFrameConfig

    }
}
