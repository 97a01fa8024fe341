/*
 * Registers the CityModel data types with the Melvitor type system and keeps the resulting type
 * descriptors in static fields for other code to read. The static Initialize method builds one
 * TypeFamily, adds forty class types and one enum type to it, and then registers the finished
 * family and the CityModel class with ObjectType. For each class type it passes that type's own
 * static Read, Write, Clone, ObjectEquals and Exchange methods. A static flag makes the work
 * happen once per process, whether it is started by calling Initialize directly or by constructing
 * a formatter instance. Until that first call completes, every descriptor field is null.
 */
using Melvitor;
using Melvitor.Collections;

namespace ZalreRen.Models.CityModel
{
    /// <summary>
    /// Holds no instance state: every field is static, so all instances and all static callers
    /// share the same descriptors and the same once-only flag.
    /// </summary>
    public class CityModelFormatter : IInitialize
    {
        /// <summary>
        /// Each field below is filled by Initialize with the ClassTypeInfo that the family returns
        /// when the matching type is registered, and stays null until then. Code that reads one of
        /// these fields before Initialize has run gets null, not a descriptor, so callers should
        /// make sure Initialize (or the constructor) has been invoked first.
        /// </summary>
        public static ClassTypeInfo CityInfoTypeInfo;
        public static ClassTypeInfo CityLvInfoTypeInfo;
        public static ClassTypeInfo PlayerCityItemTypeInfo;
        public static ClassTypeInfo DonateLimitTypeInfo;
        public static ClassTypeInfo BountyQuestInfoItemTypeInfo;
        public static ClassTypeInfo CourierStationTypeInfo;
        public static ClassTypeInfo CityMarketItemTypeInfo;
        public static ClassTypeInfo CityShopInfoTypeInfo;
        public static ClassTypeInfo CityShopItemGroupPoolCellTypeInfo;
        public static ClassTypeInfo CityShopPoolCellTypeInfo;
        public static ClassTypeInfo CityShopItemGroupInfoTypeInfo;
        public static ClassTypeInfo CityShopItemGroupLvCellTypeInfo;
        public static ClassTypeInfo BigMapInfoTypeInfo;
        public static ClassTypeInfo CityChallengeInfoTypeInfo;
        public static ClassTypeInfo CityShopKeyTypeInfo;
        public static ClassTypeInfo ProsperousInfoTypeInfo;
        public static ClassTypeInfo CityFiveElementsInfoTypeInfo;
        public static ClassTypeInfo CityMaterialNeedInfoTypeInfo;
        public static ClassTypeInfo CityMaterialNeedDescInfoTypeInfo;
        public static ClassTypeInfo EmergencyShowTypeInfo;
        /// <summary>
        /// This is the only EnumTypeInfo field, paired with the single RegisterEnumType call below;
        /// every other field holds a ClassTypeInfo.
        /// </summary>
        public static EnumTypeInfo MaterialNeedTypeTypeInfo;
        public static ClassTypeInfo CanwuItemInfoTypeInfo;
        public static ClassTypeInfo CanwuResultInfoTypeInfo;
        public static ClassTypeInfo CityUpsertNotifyTypeInfo;
        public static ClassTypeInfo CitysUpsertNotifyTypeInfo;
        public static ClassTypeInfo CityDonateTypeInfo;
        public static ClassTypeInfo CityDonateResultTypeInfo;
        public static ClassTypeInfo ChallengeChallengesTypeInfo;
        public static ClassTypeInfo ChallengeResultTypeInfo;
        public static ClassTypeInfo BuyCityShopItemTypeInfo;
        public static ClassTypeInfo BuyCityShopItemResultTypeInfo;
        public static ClassTypeInfo MapTransferTypeInfo;
        public static ClassTypeInfo MapTransferResultTypeInfo;
        public static ClassTypeInfo BuyOutCityShopItemTypeInfo;
        public static ClassTypeInfo BuyOutCityShopItemResultTypeInfo;
        public static ClassTypeInfo StartCanwuTypeInfo;
        public static ClassTypeInfo StartCanwuResultTypeInfo;
        public static ClassTypeInfo GetCanwuRewardTypeInfo;
        public static ClassTypeInfo GetCanwuRewardResultTypeInfo;
        public static ClassTypeInfo GetTimberPileCountTypeInfo;
        public static ClassTypeInfo GetTimberPileCountResultTypeInfo;

        /// <summary>
        /// Guard flag shared by every caller of Initialize. It starts false and is set to true on
        /// the first call, after which Initialize returns without doing anything.
        /// </summary>
        static bool _init = false;

        /// <summary>
        /// Constructing a formatter is one way to trigger registration. The first construction does
        /// the full work, and every later construction only hits the early return in Initialize, so
        /// creating many instances does not register anything twice.
        /// </summary>
        public CityModelFormatter()
        {
            Initialize();
        }

        /// <summary>
        /// Fills all the descriptor fields and registers the type family. It can be called any
        /// number of times. For example, a direct call followed by two constructions does the
        /// registration once, and the second and third invocations return at the guard.
        /// </summary>
        public static void Initialize()
        {
            // Returning here keeps the family and its types from being built and registered a
            // second time, which would also overwrite the static fields with new descriptor
            // objects.
            if (_init)
                return;
            // The flag is set before any registration step runs, not after. If a registration call
            // throws partway through, later calls still return early, and the fields assigned
            // after the failing step keep their null value. A nested call to Initialize made while
            // registration is in progress also returns at once, instead of starting over.
            _init = true;

            // A single family object gathers every registration in this method. It is handed to
            // ObjectType only after all of its members have been added.
            TypeFamily typeFamily;
            // The family is built from a fixed string literal and the fully qualified name of the
            // CityModel type. Both are passed unchanged, and the literal should be kept exactly as
            // written.
            typeFamily = new TypeFamily("9535eb35-b671-4257-a927-cf0dcb9e63b3", "ZalreRen.Models.CityModel.CityModel");
            // Every class registration follows this pattern: the CLR type, a fixed string literal
            // for that type, null, PacketFormats.Default, and then the type's Read, Write, Clone,
            // ObjectEquals and Exchange methods, in that order. The last two arguments are null.
            // When adding a new model type, copy this shape, give it its own literal, and add a
            // matching static field to receive the returned descriptor.
            CityInfoTypeInfo = typeFamily.RegisterClassType(typeof(CityInfo), "ef9a9b53-28a2-44f7-818c-4ae7d2242172", null, PacketFormats.Default, CityInfo.ReadCityInfo, CityInfo.WriteCityInfo, CityInfo.CloneCityInfo, CityInfo.ObjectEqualsCityInfo, CityInfo.ExchangeCityInfo, null, null);
            // The same pattern repeats for each data type. The method group names are built from
            // the type name (ReadCityLvInfo, WriteCityLvInfo and so on), so renaming a type also
            // means renaming these five static methods on it.
            CityLvInfoTypeInfo = typeFamily.RegisterClassType(typeof(CityLvInfo), "0582111d-73c8-4ee1-a99f-17c1d34ed8c7", null, PacketFormats.Default, CityLvInfo.ReadCityLvInfo, CityLvInfo.WriteCityLvInfo, CityLvInfo.CloneCityLvInfo, CityLvInfo.ObjectEqualsCityLvInfo, CityLvInfo.ExchangeCityLvInfo, null, null);
            PlayerCityItemTypeInfo = typeFamily.RegisterClassType(typeof(PlayerCityItem), "590e621b-0e58-4d2a-8b21-1a94c6a73ba4", null, PacketFormats.Default, PlayerCityItem.ReadPlayerCityItem, PlayerCityItem.WritePlayerCityItem, PlayerCityItem.ClonePlayerCityItem, PlayerCityItem.ObjectEqualsPlayerCityItem, PlayerCityItem.ExchangePlayerCityItem, null, null);
            DonateLimitTypeInfo = typeFamily.RegisterClassType(typeof(DonateLimit), "2a538951-0495-4a61-b484-d6ab247014f7", null, PacketFormats.Default, DonateLimit.ReadDonateLimit, DonateLimit.WriteDonateLimit, DonateLimit.CloneDonateLimit, DonateLimit.ObjectEqualsDonateLimit, DonateLimit.ExchangeDonateLimit, null, null);
            BountyQuestInfoItemTypeInfo = typeFamily.RegisterClassType(typeof(BountyQuestInfoItem), "fa87b8fb-329c-4803-950c-bdfec4cb0df0", null, PacketFormats.Default, BountyQuestInfoItem.ReadBountyQuestInfoItem, BountyQuestInfoItem.WriteBountyQuestInfoItem, BountyQuestInfoItem.CloneBountyQuestInfoItem, BountyQuestInfoItem.ObjectEqualsBountyQuestInfoItem, BountyQuestInfoItem.ExchangeBountyQuestInfoItem, null, null);
            CourierStationTypeInfo = typeFamily.RegisterClassType(typeof(CourierStation), "a457328c-eaa6-49d9-b0d9-25a58fb511e9", null, PacketFormats.Default, CourierStation.ReadCourierStation, CourierStation.WriteCourierStation, CourierStation.CloneCourierStation, CourierStation.ObjectEqualsCourierStation, CourierStation.ExchangeCourierStation, null, null);
            CityMarketItemTypeInfo = typeFamily.RegisterClassType(typeof(CityMarketItem), "022a8c95-ed06-4e6b-af0c-39f074252ee5", null, PacketFormats.Default, CityMarketItem.ReadCityMarketItem, CityMarketItem.WriteCityMarketItem, CityMarketItem.CloneCityMarketItem, CityMarketItem.ObjectEqualsCityMarketItem, CityMarketItem.ExchangeCityMarketItem, null, null);
            // The shop-related descriptors (shop info, pool cells, item groups, group level cells
            // and the shop key) are registered one after another here. Each call stands alone and
            // takes no other descriptor as an argument.
            CityShopInfoTypeInfo = typeFamily.RegisterClassType(typeof(CityShopInfo), "55129a28-5e5c-4b03-9ee8-1d10876f5a4a", null, PacketFormats.Default, CityShopInfo.ReadCityShopInfo, CityShopInfo.WriteCityShopInfo, CityShopInfo.CloneCityShopInfo, CityShopInfo.ObjectEqualsCityShopInfo, CityShopInfo.ExchangeCityShopInfo, null, null);
            CityShopItemGroupPoolCellTypeInfo = typeFamily.RegisterClassType(typeof(CityShopItemGroupPoolCell), "22dedcaa-5b70-49dd-a754-ce80b3b8b2fa", null, PacketFormats.Default, CityShopItemGroupPoolCell.ReadCityShopItemGroupPoolCell, CityShopItemGroupPoolCell.WriteCityShopItemGroupPoolCell, CityShopItemGroupPoolCell.CloneCityShopItemGroupPoolCell, CityShopItemGroupPoolCell.ObjectEqualsCityShopItemGroupPoolCell, CityShopItemGroupPoolCell.ExchangeCityShopItemGroupPoolCell, null, null);
            CityShopPoolCellTypeInfo = typeFamily.RegisterClassType(typeof(CityShopPoolCell), "a1dc0c01-ae74-42fe-89ec-e498344e7d75", null, PacketFormats.Default, CityShopPoolCell.ReadCityShopPoolCell, CityShopPoolCell.WriteCityShopPoolCell, CityShopPoolCell.CloneCityShopPoolCell, CityShopPoolCell.ObjectEqualsCityShopPoolCell, CityShopPoolCell.ExchangeCityShopPoolCell, null, null);
            CityShopItemGroupInfoTypeInfo = typeFamily.RegisterClassType(typeof(CityShopItemGroupInfo), "e38f1f02-3b4b-45b5-bb07-63ff9c6f0f82", null, PacketFormats.Default, CityShopItemGroupInfo.ReadCityShopItemGroupInfo, CityShopItemGroupInfo.WriteCityShopItemGroupInfo, CityShopItemGroupInfo.CloneCityShopItemGroupInfo, CityShopItemGroupInfo.ObjectEqualsCityShopItemGroupInfo, CityShopItemGroupInfo.ExchangeCityShopItemGroupInfo, null, null);
            CityShopItemGroupLvCellTypeInfo = typeFamily.RegisterClassType(typeof(CityShopItemGroupLvCell), "d90e7d05-2a25-4b46-861f-1a714eeba21b", null, PacketFormats.Default, CityShopItemGroupLvCell.ReadCityShopItemGroupLvCell, CityShopItemGroupLvCell.WriteCityShopItemGroupLvCell, CityShopItemGroupLvCell.CloneCityShopItemGroupLvCell, CityShopItemGroupLvCell.ObjectEqualsCityShopItemGroupLvCell, CityShopItemGroupLvCell.ExchangeCityShopItemGroupLvCell, null, null);
            BigMapInfoTypeInfo = typeFamily.RegisterClassType(typeof(BigMapInfo), "19991901-e5a8-47e7-92dc-55ba14dfe061", null, PacketFormats.Default, BigMapInfo.ReadBigMapInfo, BigMapInfo.WriteBigMapInfo, BigMapInfo.CloneBigMapInfo, BigMapInfo.ObjectEqualsBigMapInfo, BigMapInfo.ExchangeBigMapInfo, null, null);
            CityChallengeInfoTypeInfo = typeFamily.RegisterClassType(typeof(CityChallengeInfo), "9afc4e1b-a020-48ae-a4fb-611cefa87475", null, PacketFormats.Default, CityChallengeInfo.ReadCityChallengeInfo, CityChallengeInfo.WriteCityChallengeInfo, CityChallengeInfo.CloneCityChallengeInfo, CityChallengeInfo.ObjectEqualsCityChallengeInfo, CityChallengeInfo.ExchangeCityChallengeInfo, null, null);
            // The shop key gets its own descriptor in the same way as the value types around it,
            // with its own Read, Write, Clone, ObjectEquals and Exchange methods.
            CityShopKeyTypeInfo = typeFamily.RegisterClassType(typeof(CityShopKey), "d5cee52e-453c-4c06-8994-a47f56bea666", null, PacketFormats.Default, CityShopKey.ReadCityShopKey, CityShopKey.WriteCityShopKey, CityShopKey.CloneCityShopKey, CityShopKey.ObjectEqualsCityShopKey, CityShopKey.ExchangeCityShopKey, null, null);
            ProsperousInfoTypeInfo = typeFamily.RegisterClassType(typeof(ProsperousInfo), "e7b86825-6e17-47a5-b48d-d5cd978fb81d", null, PacketFormats.Default, ProsperousInfo.ReadProsperousInfo, ProsperousInfo.WriteProsperousInfo, ProsperousInfo.CloneProsperousInfo, ProsperousInfo.ObjectEqualsProsperousInfo, ProsperousInfo.ExchangeProsperousInfo, null, null);
            CityFiveElementsInfoTypeInfo = typeFamily.RegisterClassType(typeof(CityFiveElementsInfo), "ecde5ac2-4bb2-4250-a3c8-e4387da4c89a", null, PacketFormats.Default, CityFiveElementsInfo.ReadCityFiveElementsInfo, CityFiveElementsInfo.WriteCityFiveElementsInfo, CityFiveElementsInfo.CloneCityFiveElementsInfo, CityFiveElementsInfo.ObjectEqualsCityFiveElementsInfo, CityFiveElementsInfo.ExchangeCityFiveElementsInfo, null, null);
            CityMaterialNeedInfoTypeInfo = typeFamily.RegisterClassType(typeof(CityMaterialNeedInfo), "d064088e-7219-4066-9f6c-53a56bc112e1", null, PacketFormats.Default, CityMaterialNeedInfo.ReadCityMaterialNeedInfo, CityMaterialNeedInfo.WriteCityMaterialNeedInfo, CityMaterialNeedInfo.CloneCityMaterialNeedInfo, CityMaterialNeedInfo.ObjectEqualsCityMaterialNeedInfo, CityMaterialNeedInfo.ExchangeCityMaterialNeedInfo, null, null);
            CityMaterialNeedDescInfoTypeInfo = typeFamily.RegisterClassType(typeof(CityMaterialNeedDescInfo), "e50b34c0-fbe0-4620-84f6-2559a820c2d9", null, PacketFormats.Default, CityMaterialNeedDescInfo.ReadCityMaterialNeedDescInfo, CityMaterialNeedDescInfo.WriteCityMaterialNeedDescInfo, CityMaterialNeedDescInfo.CloneCityMaterialNeedDescInfo, CityMaterialNeedDescInfo.ObjectEqualsCityMaterialNeedDescInfo, CityMaterialNeedDescInfo.ExchangeCityMaterialNeedDescInfo, null, null);
            EmergencyShowTypeInfo = typeFamily.RegisterClassType(typeof(EmergencyShow), "ba65e0fe-a22b-436e-a560-5b49b8470024", null, PacketFormats.Default, EmergencyShow.ReadEmergencyShow, EmergencyShow.WriteEmergencyShow, EmergencyShow.CloneEmergencyShow, EmergencyShow.ObjectEqualsEmergencyShow, EmergencyShow.ExchangeEmergencyShow, null, null);
            // Enum types use a shorter call: no Read, Write, Clone, ObjectEquals or Exchange
            // methods are passed, only the type, its literal, null and PacketFormats.Default. The
            // result is stored in the one EnumTypeInfo field, not a ClassTypeInfo field.
            MaterialNeedTypeTypeInfo = typeFamily.RegisterEnumType(typeof(MaterialNeedType), "07e94f91-b5bb-4319-95db-e01468a17096", null, PacketFormats.Default);
            // Class registrations resume after the enum with the same argument shape as before.
            CanwuItemInfoTypeInfo = typeFamily.RegisterClassType(typeof(CanwuItemInfo), "87745737-d040-42e5-8be0-8283a40b3322", null, PacketFormats.Default, CanwuItemInfo.ReadCanwuItemInfo, CanwuItemInfo.WriteCanwuItemInfo, CanwuItemInfo.CloneCanwuItemInfo, CanwuItemInfo.ObjectEqualsCanwuItemInfo, CanwuItemInfo.ExchangeCanwuItemInfo, null, null);
            CanwuResultInfoTypeInfo = typeFamily.RegisterClassType(typeof(CanwuResultInfo), "933e4d97-3cd4-4b97-868b-c05e3af0631a", null, PacketFormats.Default, CanwuResultInfo.ReadCanwuResultInfo, CanwuResultInfo.WriteCanwuResultInfo, CanwuResultInfo.CloneCanwuResultInfo, CanwuResultInfo.ObjectEqualsCanwuResultInfo, CanwuResultInfo.ExchangeCanwuResultInfo, null, null);
            // The two upsert notify types are registered individually, the single-city form and
            // the plural form each with its own descriptor and literal.
            CityUpsertNotifyTypeInfo = typeFamily.RegisterClassType(typeof(CityUpsertNotify), "47572419-bd10-4ea8-8ddb-e70d490ce59f", null, PacketFormats.Default, CityUpsertNotify.ReadCityUpsertNotify, CityUpsertNotify.WriteCityUpsertNotify, CityUpsertNotify.CloneCityUpsertNotify, CityUpsertNotify.ObjectEqualsCityUpsertNotify, CityUpsertNotify.ExchangeCityUpsertNotify, null, null);
            CitysUpsertNotifyTypeInfo = typeFamily.RegisterClassType(typeof(CitysUpsertNotify), "f6082b92-1fd4-46d8-bf07-e60f146716f6", null, PacketFormats.Default, CitysUpsertNotify.ReadCitysUpsertNotify, CitysUpsertNotify.WriteCitysUpsertNotify, CitysUpsertNotify.CloneCitysUpsertNotify, CitysUpsertNotify.ObjectEqualsCitysUpsertNotify, CitysUpsertNotify.ExchangeCitysUpsertNotify, null, null);
            // From here to the end of the list, the types come in pairs: a request-shaped type
            // followed by its matching Result type (donate, challenge, shop purchase, map
            // transfer, buy-out, start and reward of Canwu, timber pile count). The two members of
            // each pair are registered separately, with separate literals and separate fields.
            CityDonateTypeInfo = typeFamily.RegisterClassType(typeof(CityDonate), "96cca45a-c17d-4471-b456-06163fafe96a", null, PacketFormats.Default, CityDonate.ReadCityDonate, CityDonate.WriteCityDonate, CityDonate.CloneCityDonate, CityDonate.ObjectEqualsCityDonate, CityDonate.ExchangeCityDonate, null, null);
            CityDonateResultTypeInfo = typeFamily.RegisterClassType(typeof(CityDonateResult), "7b19d551-ebde-46f8-9a21-46bfce1d40de", null, PacketFormats.Default, CityDonateResult.ReadCityDonateResult, CityDonateResult.WriteCityDonateResult, CityDonateResult.CloneCityDonateResult, CityDonateResult.ObjectEqualsCityDonateResult, CityDonateResult.ExchangeCityDonateResult, null, null);
            // ChallengeChallenges is paired with ChallengeResult, which is the only pair here
            // whose result type name does not repeat the full request type name.
            ChallengeChallengesTypeInfo = typeFamily.RegisterClassType(typeof(ChallengeChallenges), "55227d66-fa7d-42ed-9453-8581d0238d4a", null, PacketFormats.Default, ChallengeChallenges.ReadChallengeChallenges, ChallengeChallenges.WriteChallengeChallenges, ChallengeChallenges.CloneChallengeChallenges, ChallengeChallenges.ObjectEqualsChallengeChallenges, ChallengeChallenges.ExchangeChallengeChallenges, null, null);
            ChallengeResultTypeInfo = typeFamily.RegisterClassType(typeof(ChallengeResult), "80c88d17-4b89-4a63-bd54-bfa07e123c25", null, PacketFormats.Default, ChallengeResult.ReadChallengeResult, ChallengeResult.WriteChallengeResult, ChallengeResult.CloneChallengeResult, ChallengeResult.ObjectEqualsChallengeResult, ChallengeResult.ExchangeChallengeResult, null, null);
            // The buy and buy-out shop operations are different types with separate descriptors,
            // even though their names share most of their words.
            BuyCityShopItemTypeInfo = typeFamily.RegisterClassType(typeof(BuyCityShopItem), "f0402694-a515-42f5-8f3d-06d6452681a7", null, PacketFormats.Default, BuyCityShopItem.ReadBuyCityShopItem, BuyCityShopItem.WriteBuyCityShopItem, BuyCityShopItem.CloneBuyCityShopItem, BuyCityShopItem.ObjectEqualsBuyCityShopItem, BuyCityShopItem.ExchangeBuyCityShopItem, null, null);
            BuyCityShopItemResultTypeInfo = typeFamily.RegisterClassType(typeof(BuyCityShopItemResult), "9322dc73-cf7b-4b9f-9d42-63564cfa14ee", null, PacketFormats.Default, BuyCityShopItemResult.ReadBuyCityShopItemResult, BuyCityShopItemResult.WriteBuyCityShopItemResult, BuyCityShopItemResult.CloneBuyCityShopItemResult, BuyCityShopItemResult.ObjectEqualsBuyCityShopItemResult, BuyCityShopItemResult.ExchangeBuyCityShopItemResult, null, null);
            MapTransferTypeInfo = typeFamily.RegisterClassType(typeof(MapTransfer), "405910a6-2016-46ec-903b-a516f3bd614b", null, PacketFormats.Default, MapTransfer.ReadMapTransfer, MapTransfer.WriteMapTransfer, MapTransfer.CloneMapTransfer, MapTransfer.ObjectEqualsMapTransfer, MapTransfer.ExchangeMapTransfer, null, null);
            MapTransferResultTypeInfo = typeFamily.RegisterClassType(typeof(MapTransferResult), "2d801ef2-f561-476d-96a3-a1c247930ffd", null, PacketFormats.Default, MapTransferResult.ReadMapTransferResult, MapTransferResult.WriteMapTransferResult, MapTransferResult.CloneMapTransferResult, MapTransferResult.ObjectEqualsMapTransferResult, MapTransferResult.ExchangeMapTransferResult, null, null);
            BuyOutCityShopItemTypeInfo = typeFamily.RegisterClassType(typeof(BuyOutCityShopItem), "5c2499d9-d210-4fad-8911-e0e9f3d6f8ef", null, PacketFormats.Default, BuyOutCityShopItem.ReadBuyOutCityShopItem, BuyOutCityShopItem.WriteBuyOutCityShopItem, BuyOutCityShopItem.CloneBuyOutCityShopItem, BuyOutCityShopItem.ObjectEqualsBuyOutCityShopItem, BuyOutCityShopItem.ExchangeBuyOutCityShopItem, null, null);
            BuyOutCityShopItemResultTypeInfo = typeFamily.RegisterClassType(typeof(BuyOutCityShopItemResult), "86f5f29d-b9ac-453d-b1ea-a0a9ce3e0abc", null, PacketFormats.Default, BuyOutCityShopItemResult.ReadBuyOutCityShopItemResult, BuyOutCityShopItemResult.WriteBuyOutCityShopItemResult, BuyOutCityShopItemResult.CloneBuyOutCityShopItemResult, BuyOutCityShopItemResult.ObjectEqualsBuyOutCityShopItemResult, BuyOutCityShopItemResult.ExchangeBuyOutCityShopItemResult, null, null);
            // The Canwu start and reward operations each have their own request and result types,
            // registered separately from CanwuItemInfo and CanwuResultInfo above.
            StartCanwuTypeInfo = typeFamily.RegisterClassType(typeof(StartCanwu), "02385ff2-4bb3-4aa0-b436-0b090f2308ed", null, PacketFormats.Default, StartCanwu.ReadStartCanwu, StartCanwu.WriteStartCanwu, StartCanwu.CloneStartCanwu, StartCanwu.ObjectEqualsStartCanwu, StartCanwu.ExchangeStartCanwu, null, null);
            StartCanwuResultTypeInfo = typeFamily.RegisterClassType(typeof(StartCanwuResult), "10364a65-7dac-428e-8860-574d8fc38e90", null, PacketFormats.Default, StartCanwuResult.ReadStartCanwuResult, StartCanwuResult.WriteStartCanwuResult, StartCanwuResult.CloneStartCanwuResult, StartCanwuResult.ObjectEqualsStartCanwuResult, StartCanwuResult.ExchangeStartCanwuResult, null, null);
            GetCanwuRewardTypeInfo = typeFamily.RegisterClassType(typeof(GetCanwuReward), "0797c617-aade-499e-ab6a-737f2ae4b67a", null, PacketFormats.Default, GetCanwuReward.ReadGetCanwuReward, GetCanwuReward.WriteGetCanwuReward, GetCanwuReward.CloneGetCanwuReward, GetCanwuReward.ObjectEqualsGetCanwuReward, GetCanwuReward.ExchangeGetCanwuReward, null, null);
            GetCanwuRewardResultTypeInfo = typeFamily.RegisterClassType(typeof(GetCanwuRewardResult), "fc56f4b6-feed-496d-8c50-4e804c50c476", null, PacketFormats.Default, GetCanwuRewardResult.ReadGetCanwuRewardResult, GetCanwuRewardResult.WriteGetCanwuRewardResult, GetCanwuRewardResult.CloneGetCanwuRewardResult, GetCanwuRewardResult.ObjectEqualsGetCanwuRewardResult, GetCanwuRewardResult.ExchangeGetCanwuRewardResult, null, null);
            // The timber pile count pair is the last group in the family. Its result descriptor is
            // the final field assigned before the family is registered.
            GetTimberPileCountTypeInfo = typeFamily.RegisterClassType(typeof(GetTimberPileCount), "03a54297-831d-4d0d-9f86-977f40cd82d5", null, PacketFormats.Default, GetTimberPileCount.ReadGetTimberPileCount, GetTimberPileCount.WriteGetTimberPileCount, GetTimberPileCount.CloneGetTimberPileCount, GetTimberPileCount.ObjectEqualsGetTimberPileCount, GetTimberPileCount.ExchangeGetTimberPileCount, null, null);
            GetTimberPileCountResultTypeInfo = typeFamily.RegisterClassType(typeof(GetTimberPileCountResult), "53651232-af93-49cf-8567-ce78d5279e8e", null, PacketFormats.Default, GetTimberPileCountResult.ReadGetTimberPileCountResult, GetTimberPileCountResult.WriteGetTimberPileCountResult, GetTimberPileCountResult.CloneGetTimberPileCountResult, GetTimberPileCountResult.ObjectEqualsGetTimberPileCountResult, GetTimberPileCountResult.ExchangeGetTimberPileCountResult, null, null);
            // The family is registered with ObjectType only after all forty-one members have been
            // added to it, so the family object passed here already contains every type in this
            // method. Any new type must be registered above this line to be part of the family at
            // this point.
            ObjectType.RegisterFamily(typeFamily);

            // CityModel itself is registered through ObjectType directly, not through the family,
            // and without a descriptor being kept in a field. This call runs last, after the
            // family registration.
            ObjectType.RegisterClassType(typeof(CityModel));
        }
    }
}
