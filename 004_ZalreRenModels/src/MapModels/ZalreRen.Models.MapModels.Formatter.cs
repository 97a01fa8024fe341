/*
 * Registers the map model classes and enums with the Melvitor type system and keeps the descriptor
 * that each registration returns in a public static field. Initialize builds one TypeFamily and
 * adds each class together with that class's own static Read, Write, Clone, ObjectEquals and
 * Exchange methods. It adds each enum with only its type. It then hands the filled family to
 * ObjectType and registers the MapModel type last. Either constructing a MapModelFormatter or
 * calling Initialize directly starts this work, and a static flag makes every later call return at
 * once. The descriptor fields stay null until the first call reaches their registration, so code
 * that reads them has to trigger Initialize beforehand.
 */
using Melvitor;
using Melvitor.Rex;


namespace ZalreRen.Models.MapModels
{
    /// <summary>
    /// The registration code lives entirely in static members. An instance carries no state of its
    /// own, so its only effect is to run Initialize from the constructor. The class implements
    /// Melvitor.IInitialize, but no instance member in this class is tied to that interface; the
    /// public entry point is the static Initialize. Every class type registered below must expose
    /// static Read, Write, Clone, ObjectEquals and Exchange methods whose names end with the type
    /// name. Renaming or removing one of those methods on a model type stops this class from
    /// compiling.
    /// </summary>
    public class MapModelFormatter : Melvitor.IInitialize
    {
        /// <summary>
        /// Receives the result of the first RegisterClassType call in Initialize. Like every field
        /// in this list, it is null until Initialize has run and keeps the same object afterwards,
        /// because the early return stops any second assignment. The field order matches the order
        /// of the registration calls, which helps when you add a type: declare the field and its
        /// registration in the same position.
        /// </summary>
        public static Melvitor.ClassTypeInfo MapConfigInfoTypeInfo;
        /// <summary>
        /// Assigned by the second RegisterClassType call, straight after MapConfigInfo. As with the
        /// other class entries, the registration passes null, then (PacketFormats)0, then the five
        /// static methods of MapRandomNpcPoolInfo, then two trailing nulls.
        /// </summary>
        public static Melvitor.ClassTypeInfo MapRandomNpcPoolInfoTypeInfo;
        /// <summary>
        /// An enum descriptor, so this field's type is EnumTypeInfo rather than ClassTypeInfo. It
        /// is filled by RegisterEnumType, which receives only the type, its identifier string, null
        /// and (PacketFormats)0, and no read, write, clone, equality or exchange methods. The other
        /// enum-backed fields follow the same pattern: MapCollectionPointTypes,
        /// DemonizationLevelType, MonsterAiState and MapLocationType.
        /// </summary>
        public static Melvitor.EnumTypeInfo MapAreaTypeTypeInfo;
        /// <summary>
        /// Filled from MapAreaInfo's registration, which is the first class registration after the
        /// MapAreaType enum. Declaring the enum before the classes that sit next to it in the list
        /// is a matter of ordering only. The code shown does not require one registration to come
        /// before another, apart from all of them coming before RegisterFamily.
        /// </summary>
        public static Melvitor.ClassTypeInfo MapAreaInfoTypeInfo;
        /// <summary>
        /// Holds the CityAreaInfo descriptor. Like the other class descriptors it comes from the
        /// TypeFamily created in Initialize, so it belongs to the family named
        /// ZalreRen.Models.MapModels.MapModel.
        /// </summary>
        public static Melvitor.ClassTypeInfo CityAreaInfoTypeInfo;
        public static Melvitor.ClassTypeInfo MapKeyPosInfoTypeInfo;
        /// <summary>
        /// The field name doubles the suffix because the registered type itself is called
        /// MapLocationTypeInfo. The descriptor suffix is then appended to that name. It is a
        /// different descriptor from MapLocationTypeTypeInfo, which is registered much further down
        /// from the MapLocationType enum.
        /// </summary>
        public static Melvitor.ClassTypeInfo MapLocationTypeInfoTypeInfo;
        public static Melvitor.ClassTypeInfo MapRandomNpcInfoTypeInfo;
        /// <summary>
        /// This field and the Location and Info fields that follow are each filled by their own
        /// RegisterClassType call, all with the same argument layout. Each call passes a different
        /// identifier string, so no two entries share an identifier within the family.
        /// </summary>
        public static Melvitor.ClassTypeInfo MapNormalLocationTypeInfo;
        public static Melvitor.ClassTypeInfo MapNormalInfoTypeInfo;
        public static Melvitor.ClassTypeInfo MapMaterialLocationTypeInfo;
        public static Melvitor.ClassTypeInfo MapNpcLocationTypeInfo;
        public static Melvitor.ClassTypeInfo MapRandomNpcLocationTypeInfo;
        public static Melvitor.ClassTypeInfo MapKeyLocationTypeInfo;
        public static Melvitor.ClassTypeInfo MapNextMapPointLocationTypeInfo;
        /// <summary>
        /// Filled by RegisterEnumType for MapCollectionPointTypes. It is placed between the
        /// location classes and the monster classes in both the declarations and the registration
        /// calls.
        /// </summary>
        public static Melvitor.EnumTypeInfo MapCollectionPointTypesTypeInfo;
        /// <summary>
        /// MapMonsterInfo and MapMonsterItem are registered back to back, and so are
        /// MapTreasureInfo and MapTreasureItem further down. Each Item type still gets its own
        /// descriptor and its own static methods; nothing here links an Item to its Info type.
        /// </summary>
        public static Melvitor.ClassTypeInfo MapMonsterInfoTypeInfo;
        public static Melvitor.ClassTypeInfo MapMonsterItemTypeInfo;
        public static Melvitor.ClassTypeInfo MapTreasureInfoTypeInfo;
        public static Melvitor.ClassTypeInfo MapTreasureItemTypeInfo;
        /// <summary>
        /// Descriptors for the obstacle, building and limit types. They are registered
        /// consecutively with the usual class argument layout.
        /// </summary>
        public static Melvitor.ClassTypeInfo MapObstacleInfoTypeInfo;
        public static Melvitor.ClassTypeInfo MapBuildingInfoTypeInfo;
        public static Melvitor.ClassTypeInfo MapLimitInfoTypeInfo;
        /// <summary>
        /// The two event-related class types are registered one after the other. Their static Read,
        /// Write, Clone, ObjectEquals and Exchange methods are passed as method groups and bound
        /// when Initialize runs.
        /// </summary>
        public static Melvitor.ClassTypeInfo MapNormalEventInfoTypeInfo;
        public static Melvitor.ClassTypeInfo MapPosEventInfoTypeInfo;
        /// <summary>
        /// PlayerMapData and the three AreaData types that follow are registered in declaration
        /// order. Each one is independent, and no descriptor refers to another in the code shown.
        /// </summary>
        public static Melvitor.ClassTypeInfo PlayerMapDataTypeInfo;
        public static Melvitor.ClassTypeInfo MapAreaDataTypeInfo;
        public static Melvitor.ClassTypeInfo CityAreaDataTypeInfo;
        public static Melvitor.ClassTypeInfo MaterialAreaDataTypeInfo;
        /// <summary>
        /// Filled by DevItemInfo's registration, which uses the same argument layout as the rest:
        /// null, a zero PacketFormats value, five static methods, and two nulls.
        /// </summary>
        public static Melvitor.ClassTypeInfo DevItemInfoTypeInfo;
        /// <summary>
        /// This field starts the run of Demonization descriptors. They are registered
        /// consecutively, except that the DemonizationLevelType entry between them is an enum and
        /// goes through RegisterEnumType.
        /// </summary>
        public static Melvitor.ClassTypeInfo DemonizationInfoTypeInfo;
        public static Melvitor.ClassTypeInfo DemonizationMsgLogInfoTypeInfo;
        /// <summary>
        /// The enum descriptor for DemonizationLevelType. It is set by RegisterEnumType with no
        /// delegates, in the same way as the other enum-backed fields.
        /// </summary>
        public static Melvitor.EnumTypeInfo DemonizationLevelTypeTypeInfo;
        public static Melvitor.ClassTypeInfo DemonizationAfterInfoTypeInfo;
        public static Melvitor.ClassTypeInfo DemonizationAfterInfoItemTypeInfo;
        public static Melvitor.ClassTypeInfo DemonizationSkillInfoTypeInfo;
        /// <summary>
        /// The enum descriptor for MonsterAiState, filled by RegisterEnumType. It is the last enum
        /// registered before the MapBlock class types.
        /// </summary>
        public static Melvitor.EnumTypeInfo MonsterAiStateTypeInfo;
        /// <summary>
        /// Holds the MapBlockInfo descriptor. The ExInfo descriptors that follow each come from a
        /// separate RegisterClassType call, so adding another ExInfo type means adding both a field
        /// here and a registration line before RegisterFamily.
        /// </summary>
        public static Melvitor.ClassTypeInfo MapBlockInfoTypeInfo;
        public static Melvitor.ClassTypeInfo MapBlockObstacleExInfoTypeInfo;
        public static Melvitor.ClassTypeInfo MapBlockBuildingExInfoTypeInfo;
        public static Melvitor.ClassTypeInfo MapBlockNpcExInfoTypeInfo;
        public static Melvitor.ClassTypeInfo MapBlockTreasureExInfoTypeInfo;
        public static Melvitor.ClassTypeInfo MapBlockRewardItemExInfoTypeInfo;
        public static Melvitor.ClassTypeInfo MapBlockMaterialExInfoTypeInfo;
        public static Melvitor.ClassTypeInfo MapBlockMonsterExInfoTypeInfo;
        public static Melvitor.ClassTypeInfo MapBlockNormalExInfoTypeInfo;
        public static Melvitor.ClassTypeInfo MapBlockKeyExInfoTypeInfo;
        /// <summary>
        /// Assigned from the MapBlockDemExInfo registration. The name is used exactly as the type
        /// declares it.
        /// </summary>
        public static Melvitor.ClassTypeInfo MapBlockDemExInfoTypeInfo;
        public static Melvitor.ClassTypeInfo MapBlockNextMapPointExInfoTypeInfo;
        /// <summary>
        /// Enum descriptor for MapLocationType. It is separate from MapLocationTypeInfoTypeInfo,
        /// which belongs to the class named MapLocationTypeInfo.
        /// </summary>
        public static Melvitor.EnumTypeInfo MapLocationTypeTypeInfo;
        /// <summary>
        /// This field and the ones below it come in pairs: a type and a matching Result type, each
        /// with its own descriptor and its own registration line. The pairs are UpdateMapPosition,
        /// GenMap, EnterPoisonCloud, PickMapReward, MakeMapRewardBlocks and CollectMapMaterial.
        /// </summary>
        public static Melvitor.ClassTypeInfo UpdateMapPositionTypeInfo;
        public static Melvitor.ClassTypeInfo UpdateMapPositionResultTypeInfo;
        public static Melvitor.ClassTypeInfo GenMapTypeInfo;
        public static Melvitor.ClassTypeInfo GenMapResultTypeInfo;
        public static Melvitor.ClassTypeInfo EnterPoisonCloudTypeInfo;
        public static Melvitor.ClassTypeInfo EnterPoisonCloudResultTypeInfo;
        public static Melvitor.ClassTypeInfo PickMapRewardTypeInfo;
        public static Melvitor.ClassTypeInfo PickMapRewardResultTypeInfo;
        public static Melvitor.ClassTypeInfo MakeMapRewardBlocksTypeInfo;
        public static Melvitor.ClassTypeInfo MakeMapRewardBlocksResultTypeInfo;
        public static Melvitor.ClassTypeInfo CollectMapMaterialTypeInfo;
        public static Melvitor.ClassTypeInfo CollectMapMaterialResultTypeInfo;
        /// <summary>
        /// The Notify descriptors are the last ones filled before the family is handed to
        /// ObjectType. They therefore get their values at the very end of the sequence, just before
        /// RegisterFamily.
        /// </summary>
        public static Melvitor.ClassTypeInfo MapBlockNotifyTypeInfo;
        public static Melvitor.ClassTypeInfo MapDemNotifyTypeInfo;
        public static Melvitor.ClassTypeInfo MapBlocksNotifyTypeInfo;
        public static Melvitor.ClassTypeInfo MapBlocksUpsertNotifyTypeInfo;
        /// <summary>
        /// The final descriptor assigned. Once Initialize returns normally, every field in this
        /// list holds the object returned by its registration call.
        /// </summary>
        public static Melvitor.ClassTypeInfo MapBlocksRemoveNotifyTypeInfo;


        /// <summary>
        /// The flag is static, so it is shared by every MapModelFormatter instance and by direct
        /// callers of Initialize. It starts false. After the first call sets it, all later calls
        /// skip the registrations.
        /// </summary>
        private static bool _init = false;
        /// <summary>
        /// Constructing an instance is one way to make sure the descriptors are filled. For
        /// example, constructing two formatters runs the registrations once: the first constructor
        /// does the work and the second stops at the flag check.
        /// </summary>
        public MapModelFormatter()
        {
            // The constructor delegates everything to the static method. Initialize decides
            // through the shared flag whether any registration actually takes place.
            Initialize();
        }
        /// <summary>
        /// Initialize builds the family, fills it, and hands it to ObjectType. The descriptor
        /// fields are assigned one at a time as each registration returns, in declaration order,
        /// before the family itself is passed to RegisterFamily.
        /// </summary>
        public static void Initialize()
        {
            // This check is the reason repeated construction is cheap. Calls after the first
            // return here without touching the family, ObjectType or any descriptor field. The
            // fields therefore keep the objects from the first run.
            if (_init)
                return;

            // The flag is set before any registration starts. Any call to Initialize made while
            // the registrations below are still running therefore returns at once instead of
            // starting a second family.
            _init = true;


            // A single TypeFamily collects every type registered below. It is built from an
            // identifier string and the name ZalreRen.Models.MapModels.MapModel, which is also the
            // full name of the MapModel type registered at the end.
            TypeFamily family = new TypeFamily("9b315ee6-f7b4-4fa6-86b3-3746220f711a", "ZalreRen.Models.MapModels.MapModel");


            //MapConfigInfo
            MapConfigInfoTypeInfo = family.RegisterClassType(typeof(MapConfigInfo), "818e2384-7c4f-4944-abb7-9a96a31b7e8d", null, (PacketFormats)0, MapConfigInfo.ReadMapConfigInfo, MapConfigInfo.WriteMapConfigInfo, MapConfigInfo.CloneMapConfigInfo, MapConfigInfo.ObjectEqualsMapConfigInfo, MapConfigInfo.ExchangeMapConfigInfo, null, null);
            //MapRandomNpcPoolInfo
            MapRandomNpcPoolInfoTypeInfo = family.RegisterClassType(typeof(MapRandomNpcPoolInfo), "40401b9a-9b4d-4c6c-b3bb-b19cecde0d2c", null, (PacketFormats)0, MapRandomNpcPoolInfo.ReadMapRandomNpcPoolInfo, MapRandomNpcPoolInfo.WriteMapRandomNpcPoolInfo, MapRandomNpcPoolInfo.CloneMapRandomNpcPoolInfo, MapRandomNpcPoolInfo.ObjectEqualsMapRandomNpcPoolInfo, MapRandomNpcPoolInfo.ExchangeMapRandomNpcPoolInfo, null, null);
            //MapAreaType
            MapAreaTypeTypeInfo = family.RegisterEnumType(typeof(MapAreaType), "bceab09c-14a3-432c-bcb3-794eaf2953ee", null, (PacketFormats)0);
            //MapAreaInfo
            MapAreaInfoTypeInfo = family.RegisterClassType(typeof(MapAreaInfo), "9b462a1e-cb9f-4bdb-aac4-9c38ab1aa8ea", null, (PacketFormats)0, MapAreaInfo.ReadMapAreaInfo, MapAreaInfo.WriteMapAreaInfo, MapAreaInfo.CloneMapAreaInfo, MapAreaInfo.ObjectEqualsMapAreaInfo, MapAreaInfo.ExchangeMapAreaInfo, null, null);
            //CityAreaInfo
            CityAreaInfoTypeInfo = family.RegisterClassType(typeof(CityAreaInfo), "cac3a3c7-c1c0-41a6-8071-c7b4fbd2ef8b", null, (PacketFormats)0, CityAreaInfo.ReadCityAreaInfo, CityAreaInfo.WriteCityAreaInfo, CityAreaInfo.CloneCityAreaInfo, CityAreaInfo.ObjectEqualsCityAreaInfo, CityAreaInfo.ExchangeCityAreaInfo, null, null);
            //MapKeyPosInfo
            MapKeyPosInfoTypeInfo = family.RegisterClassType(typeof(MapKeyPosInfo), "1c56a333-ea82-44f1-8348-16e48c517740", null, (PacketFormats)0, MapKeyPosInfo.ReadMapKeyPosInfo, MapKeyPosInfo.WriteMapKeyPosInfo, MapKeyPosInfo.CloneMapKeyPosInfo, MapKeyPosInfo.ObjectEqualsMapKeyPosInfo, MapKeyPosInfo.ExchangeMapKeyPosInfo, null, null);
            //MapLocationTypeInfo
            MapLocationTypeInfoTypeInfo = family.RegisterClassType(typeof(MapLocationTypeInfo), "613c30e0-b472-43e1-ad2a-a8b40f1479e6", null, (PacketFormats)0, MapLocationTypeInfo.ReadMapLocationTypeInfo, MapLocationTypeInfo.WriteMapLocationTypeInfo, MapLocationTypeInfo.CloneMapLocationTypeInfo, MapLocationTypeInfo.ObjectEqualsMapLocationTypeInfo, MapLocationTypeInfo.ExchangeMapLocationTypeInfo, null, null);
            //MapRandomNpcInfo
            MapRandomNpcInfoTypeInfo = family.RegisterClassType(typeof(MapRandomNpcInfo), "9e91c823-7f38-4205-a9fd-f39acb6dc928", null, (PacketFormats)0, MapRandomNpcInfo.ReadMapRandomNpcInfo, MapRandomNpcInfo.WriteMapRandomNpcInfo, MapRandomNpcInfo.CloneMapRandomNpcInfo, MapRandomNpcInfo.ObjectEqualsMapRandomNpcInfo, MapRandomNpcInfo.ExchangeMapRandomNpcInfo, null, null);
            //MapNormalLocation
            MapNormalLocationTypeInfo = family.RegisterClassType(typeof(MapNormalLocation), "9dfb5b8f-ae33-4229-86ba-9dc429b2e95e", null, (PacketFormats)0, MapNormalLocation.ReadMapNormalLocation, MapNormalLocation.WriteMapNormalLocation, MapNormalLocation.CloneMapNormalLocation, MapNormalLocation.ObjectEqualsMapNormalLocation, MapNormalLocation.ExchangeMapNormalLocation, null, null);
            //MapNormalInfo
            MapNormalInfoTypeInfo = family.RegisterClassType(typeof(MapNormalInfo), "2eeef173-179c-4e2c-a5f2-94a483ccea35", null, (PacketFormats)0, MapNormalInfo.ReadMapNormalInfo, MapNormalInfo.WriteMapNormalInfo, MapNormalInfo.CloneMapNormalInfo, MapNormalInfo.ObjectEqualsMapNormalInfo, MapNormalInfo.ExchangeMapNormalInfo, null, null);
            //MapMaterialLocation
            MapMaterialLocationTypeInfo = family.RegisterClassType(typeof(MapMaterialLocation), "2719ea8b-9073-4dff-8a56-ea3ce1d9d548", null, (PacketFormats)0, MapMaterialLocation.ReadMapMaterialLocation, MapMaterialLocation.WriteMapMaterialLocation, MapMaterialLocation.CloneMapMaterialLocation, MapMaterialLocation.ObjectEqualsMapMaterialLocation, MapMaterialLocation.ExchangeMapMaterialLocation, null, null);
            //MapNpcLocation
            MapNpcLocationTypeInfo = family.RegisterClassType(typeof(MapNpcLocation), "f9dcd18a-2507-4f1f-b75c-60711b3075d9", null, (PacketFormats)0, MapNpcLocation.ReadMapNpcLocation, MapNpcLocation.WriteMapNpcLocation, MapNpcLocation.CloneMapNpcLocation, MapNpcLocation.ObjectEqualsMapNpcLocation, MapNpcLocation.ExchangeMapNpcLocation, null, null);
            //MapRandomNpcLocation
            MapRandomNpcLocationTypeInfo = family.RegisterClassType(typeof(MapRandomNpcLocation), "3c0acdb8-62f0-47d3-a0e0-c2849f028eb6", null, (PacketFormats)0, MapRandomNpcLocation.ReadMapRandomNpcLocation, MapRandomNpcLocation.WriteMapRandomNpcLocation, MapRandomNpcLocation.CloneMapRandomNpcLocation, MapRandomNpcLocation.ObjectEqualsMapRandomNpcLocation, MapRandomNpcLocation.ExchangeMapRandomNpcLocation, null, null);
            //MapKeyLocation
            MapKeyLocationTypeInfo = family.RegisterClassType(typeof(MapKeyLocation), "63fed410-655c-48b1-a7d1-f27274a1f78c", null, (PacketFormats)0, MapKeyLocation.ReadMapKeyLocation, MapKeyLocation.WriteMapKeyLocation, MapKeyLocation.CloneMapKeyLocation, MapKeyLocation.ObjectEqualsMapKeyLocation, MapKeyLocation.ExchangeMapKeyLocation, null, null);
            //MapNextMapPointLocation
            MapNextMapPointLocationTypeInfo = family.RegisterClassType(typeof(MapNextMapPointLocation), "93436de5-ea47-4f77-8591-82b6bb2f8ff9", null, (PacketFormats)0, MapNextMapPointLocation.ReadMapNextMapPointLocation, MapNextMapPointLocation.WriteMapNextMapPointLocation, MapNextMapPointLocation.CloneMapNextMapPointLocation, MapNextMapPointLocation.ObjectEqualsMapNextMapPointLocation, MapNextMapPointLocation.ExchangeMapNextMapPointLocation, null, null);
            //MapCollectionPointTypes
            MapCollectionPointTypesTypeInfo = family.RegisterEnumType(typeof(MapCollectionPointTypes), "805509b0-1893-46ff-beee-bbf6e559aaa1", null, (PacketFormats)0);
            //MapMonsterInfo
            MapMonsterInfoTypeInfo = family.RegisterClassType(typeof(MapMonsterInfo), "85ac8b1d-7139-41e2-96ba-b565c9e7d831", null, (PacketFormats)0, MapMonsterInfo.ReadMapMonsterInfo, MapMonsterInfo.WriteMapMonsterInfo, MapMonsterInfo.CloneMapMonsterInfo, MapMonsterInfo.ObjectEqualsMapMonsterInfo, MapMonsterInfo.ExchangeMapMonsterInfo, null, null);
            //MapMonsterItem
            MapMonsterItemTypeInfo = family.RegisterClassType(typeof(MapMonsterItem), "0702a349-f89d-4a7f-b5cc-a1d5d3a7e02b", null, (PacketFormats)0, MapMonsterItem.ReadMapMonsterItem, MapMonsterItem.WriteMapMonsterItem, MapMonsterItem.CloneMapMonsterItem, MapMonsterItem.ObjectEqualsMapMonsterItem, MapMonsterItem.ExchangeMapMonsterItem, null, null);
            //MapTreasureInfo
            MapTreasureInfoTypeInfo = family.RegisterClassType(typeof(MapTreasureInfo), "65f1af91-640c-4e20-b43c-d96b1d6c7635", null, (PacketFormats)0, MapTreasureInfo.ReadMapTreasureInfo, MapTreasureInfo.WriteMapTreasureInfo, MapTreasureInfo.CloneMapTreasureInfo, MapTreasureInfo.ObjectEqualsMapTreasureInfo, MapTreasureInfo.ExchangeMapTreasureInfo, null, null);
            //MapTreasureItem
            MapTreasureItemTypeInfo = family.RegisterClassType(typeof(MapTreasureItem), "910d12f7-f1da-49a0-b7da-44788bb31828", null, (PacketFormats)0, MapTreasureItem.ReadMapTreasureItem, MapTreasureItem.WriteMapTreasureItem, MapTreasureItem.CloneMapTreasureItem, MapTreasureItem.ObjectEqualsMapTreasureItem, MapTreasureItem.ExchangeMapTreasureItem, null, null);
            //MapObstacleInfo
            MapObstacleInfoTypeInfo = family.RegisterClassType(typeof(MapObstacleInfo), "863e4121-8c88-4f81-bf72-4f360a6eeb88", null, (PacketFormats)0, MapObstacleInfo.ReadMapObstacleInfo, MapObstacleInfo.WriteMapObstacleInfo, MapObstacleInfo.CloneMapObstacleInfo, MapObstacleInfo.ObjectEqualsMapObstacleInfo, MapObstacleInfo.ExchangeMapObstacleInfo, null, null);
            //MapBuildingInfo
            MapBuildingInfoTypeInfo = family.RegisterClassType(typeof(MapBuildingInfo), "4b99a0c2-cb58-4d13-8913-6e7923adfb9e", null, (PacketFormats)0, MapBuildingInfo.ReadMapBuildingInfo, MapBuildingInfo.WriteMapBuildingInfo, MapBuildingInfo.CloneMapBuildingInfo, MapBuildingInfo.ObjectEqualsMapBuildingInfo, MapBuildingInfo.ExchangeMapBuildingInfo, null, null);
            //MapLimitInfo
            MapLimitInfoTypeInfo = family.RegisterClassType(typeof(MapLimitInfo), "5f8af566-a1c7-4e85-bc1d-d8e8329528e1", null, (PacketFormats)0, MapLimitInfo.ReadMapLimitInfo, MapLimitInfo.WriteMapLimitInfo, MapLimitInfo.CloneMapLimitInfo, MapLimitInfo.ObjectEqualsMapLimitInfo, MapLimitInfo.ExchangeMapLimitInfo, null, null);
            //MapNormalEventInfo
            MapNormalEventInfoTypeInfo = family.RegisterClassType(typeof(MapNormalEventInfo), "57399a6b-2b4e-417f-bb5a-df406e9faa50", null, (PacketFormats)0, MapNormalEventInfo.ReadMapNormalEventInfo, MapNormalEventInfo.WriteMapNormalEventInfo, MapNormalEventInfo.CloneMapNormalEventInfo, MapNormalEventInfo.ObjectEqualsMapNormalEventInfo, MapNormalEventInfo.ExchangeMapNormalEventInfo, null, null);
            //MapPosEventInfo
            MapPosEventInfoTypeInfo = family.RegisterClassType(typeof(MapPosEventInfo), "14ac2fbd-34a4-4538-b49e-0c62ee5ad438", null, (PacketFormats)0, MapPosEventInfo.ReadMapPosEventInfo, MapPosEventInfo.WriteMapPosEventInfo, MapPosEventInfo.CloneMapPosEventInfo, MapPosEventInfo.ObjectEqualsMapPosEventInfo, MapPosEventInfo.ExchangeMapPosEventInfo, null, null);
            //PlayerMapData
            PlayerMapDataTypeInfo = family.RegisterClassType(typeof(PlayerMapData), "c327f542-4d6e-4b38-8f05-7009299e224e", null, (PacketFormats)0, PlayerMapData.ReadPlayerMapData, PlayerMapData.WritePlayerMapData, PlayerMapData.ClonePlayerMapData, PlayerMapData.ObjectEqualsPlayerMapData, PlayerMapData.ExchangePlayerMapData, null, null);
            //MapAreaData
            MapAreaDataTypeInfo = family.RegisterClassType(typeof(MapAreaData), "b4f0c28e-d0fd-414a-842d-1460c9bb8890", null, (PacketFormats)0, MapAreaData.ReadMapAreaData, MapAreaData.WriteMapAreaData, MapAreaData.CloneMapAreaData, MapAreaData.ObjectEqualsMapAreaData, MapAreaData.ExchangeMapAreaData, null, null);
            //CityAreaData
            CityAreaDataTypeInfo = family.RegisterClassType(typeof(CityAreaData), "06849eab-6e37-47e6-bcd3-95e981630bf1", null, (PacketFormats)0, CityAreaData.ReadCityAreaData, CityAreaData.WriteCityAreaData, CityAreaData.CloneCityAreaData, CityAreaData.ObjectEqualsCityAreaData, CityAreaData.ExchangeCityAreaData, null, null);
            //MaterialAreaData
            MaterialAreaDataTypeInfo = family.RegisterClassType(typeof(MaterialAreaData), "9c7d7b37-848e-48a5-b948-4c737450992d", null, (PacketFormats)0, MaterialAreaData.ReadMaterialAreaData, MaterialAreaData.WriteMaterialAreaData, MaterialAreaData.CloneMaterialAreaData, MaterialAreaData.ObjectEqualsMaterialAreaData, MaterialAreaData.ExchangeMaterialAreaData, null, null);
            //DevItemInfo
            DevItemInfoTypeInfo = family.RegisterClassType(typeof(DevItemInfo), "88a3d13d-ff96-4489-b333-40718bddc714", null, (PacketFormats)0, DevItemInfo.ReadDevItemInfo, DevItemInfo.WriteDevItemInfo, DevItemInfo.CloneDevItemInfo, DevItemInfo.ObjectEqualsDevItemInfo, DevItemInfo.ExchangeDevItemInfo, null, null);
            //DemonizationInfo
            DemonizationInfoTypeInfo = family.RegisterClassType(typeof(DemonizationInfo), "6de14e07-c291-4225-b832-0c4a576800e7", null, (PacketFormats)0, DemonizationInfo.ReadDemonizationInfo, DemonizationInfo.WriteDemonizationInfo, DemonizationInfo.CloneDemonizationInfo, DemonizationInfo.ObjectEqualsDemonizationInfo, DemonizationInfo.ExchangeDemonizationInfo, null, null);
            //DemonizationMsgLogInfo
            DemonizationMsgLogInfoTypeInfo = family.RegisterClassType(typeof(DemonizationMsgLogInfo), "3e390760-3bed-41e4-823f-6c33ef7dd4f4", null, (PacketFormats)0, DemonizationMsgLogInfo.ReadDemonizationMsgLogInfo, DemonizationMsgLogInfo.WriteDemonizationMsgLogInfo, DemonizationMsgLogInfo.CloneDemonizationMsgLogInfo, DemonizationMsgLogInfo.ObjectEqualsDemonizationMsgLogInfo, DemonizationMsgLogInfo.ExchangeDemonizationMsgLogInfo, null, null);
            //DemonizationLevelType
            DemonizationLevelTypeTypeInfo = family.RegisterEnumType(typeof(DemonizationLevelType), "ed017519-be9c-499e-9a29-47e754d79960", null, (PacketFormats)0);
            //DemonizationAfterInfo
            DemonizationAfterInfoTypeInfo = family.RegisterClassType(typeof(DemonizationAfterInfo), "325c6db3-008c-4d51-88c0-e7e6d3c598e7", null, (PacketFormats)0, DemonizationAfterInfo.ReadDemonizationAfterInfo, DemonizationAfterInfo.WriteDemonizationAfterInfo, DemonizationAfterInfo.CloneDemonizationAfterInfo, DemonizationAfterInfo.ObjectEqualsDemonizationAfterInfo, DemonizationAfterInfo.ExchangeDemonizationAfterInfo, null, null);
            //DemonizationAfterInfoItem
            DemonizationAfterInfoItemTypeInfo = family.RegisterClassType(typeof(DemonizationAfterInfoItem), "f272881f-5137-43bb-a7ff-e3d0c5e4ac43", null, (PacketFormats)0, DemonizationAfterInfoItem.ReadDemonizationAfterInfoItem, DemonizationAfterInfoItem.WriteDemonizationAfterInfoItem, DemonizationAfterInfoItem.CloneDemonizationAfterInfoItem, DemonizationAfterInfoItem.ObjectEqualsDemonizationAfterInfoItem, DemonizationAfterInfoItem.ExchangeDemonizationAfterInfoItem, null, null);
            //DemonizationSkillInfo
            DemonizationSkillInfoTypeInfo = family.RegisterClassType(typeof(DemonizationSkillInfo), "a08910ca-112d-4f9d-8dc7-bc9b79aacde0", null, (PacketFormats)0, DemonizationSkillInfo.ReadDemonizationSkillInfo, DemonizationSkillInfo.WriteDemonizationSkillInfo, DemonizationSkillInfo.CloneDemonizationSkillInfo, DemonizationSkillInfo.ObjectEqualsDemonizationSkillInfo, DemonizationSkillInfo.ExchangeDemonizationSkillInfo, null, null);
            //MonsterAiState
            MonsterAiStateTypeInfo = family.RegisterEnumType(typeof(MonsterAiState), "fe428308-7698-4839-b33e-f1b3e7b75ed8", null, (PacketFormats)0);
            //MapBlockInfo
            MapBlockInfoTypeInfo = family.RegisterClassType(typeof(MapBlockInfo), "572cb640-3835-4ce0-b80b-99d17df46052", null, (PacketFormats)0, MapBlockInfo.ReadMapBlockInfo, MapBlockInfo.WriteMapBlockInfo, MapBlockInfo.CloneMapBlockInfo, MapBlockInfo.ObjectEqualsMapBlockInfo, MapBlockInfo.ExchangeMapBlockInfo, null, null);
            //MapBlockObstacleExInfo
            MapBlockObstacleExInfoTypeInfo = family.RegisterClassType(typeof(MapBlockObstacleExInfo), "c02e4b24-b298-47b2-aad4-25701f7b5163", null, (PacketFormats)0, MapBlockObstacleExInfo.ReadMapBlockObstacleExInfo, MapBlockObstacleExInfo.WriteMapBlockObstacleExInfo, MapBlockObstacleExInfo.CloneMapBlockObstacleExInfo, MapBlockObstacleExInfo.ObjectEqualsMapBlockObstacleExInfo, MapBlockObstacleExInfo.ExchangeMapBlockObstacleExInfo, null, null);
            //MapBlockBuildingExInfo
            MapBlockBuildingExInfoTypeInfo = family.RegisterClassType(typeof(MapBlockBuildingExInfo), "5f72b40f-82d8-4f30-9d8b-9d7a5b4f4da0", null, (PacketFormats)0, MapBlockBuildingExInfo.ReadMapBlockBuildingExInfo, MapBlockBuildingExInfo.WriteMapBlockBuildingExInfo, MapBlockBuildingExInfo.CloneMapBlockBuildingExInfo, MapBlockBuildingExInfo.ObjectEqualsMapBlockBuildingExInfo, MapBlockBuildingExInfo.ExchangeMapBlockBuildingExInfo, null, null);
            //MapBlockNpcExInfo
            MapBlockNpcExInfoTypeInfo = family.RegisterClassType(typeof(MapBlockNpcExInfo), "d15942d2-9205-43fa-ba83-885e484eac50", null, (PacketFormats)0, MapBlockNpcExInfo.ReadMapBlockNpcExInfo, MapBlockNpcExInfo.WriteMapBlockNpcExInfo, MapBlockNpcExInfo.CloneMapBlockNpcExInfo, MapBlockNpcExInfo.ObjectEqualsMapBlockNpcExInfo, MapBlockNpcExInfo.ExchangeMapBlockNpcExInfo, null, null);
            //MapBlockTreasureExInfo
            MapBlockTreasureExInfoTypeInfo = family.RegisterClassType(typeof(MapBlockTreasureExInfo), "67e730b8-39ac-47fe-87ea-750d7117c491", null, (PacketFormats)0, MapBlockTreasureExInfo.ReadMapBlockTreasureExInfo, MapBlockTreasureExInfo.WriteMapBlockTreasureExInfo, MapBlockTreasureExInfo.CloneMapBlockTreasureExInfo, MapBlockTreasureExInfo.ObjectEqualsMapBlockTreasureExInfo, MapBlockTreasureExInfo.ExchangeMapBlockTreasureExInfo, null, null);
            //MapBlockRewardItemExInfo
            MapBlockRewardItemExInfoTypeInfo = family.RegisterClassType(typeof(MapBlockRewardItemExInfo), "8dff1e8a-62f6-4798-b7cb-2037b8830bf7", null, (PacketFormats)0, MapBlockRewardItemExInfo.ReadMapBlockRewardItemExInfo, MapBlockRewardItemExInfo.WriteMapBlockRewardItemExInfo, MapBlockRewardItemExInfo.CloneMapBlockRewardItemExInfo, MapBlockRewardItemExInfo.ObjectEqualsMapBlockRewardItemExInfo, MapBlockRewardItemExInfo.ExchangeMapBlockRewardItemExInfo, null, null);
            //MapBlockMaterialExInfo
            MapBlockMaterialExInfoTypeInfo = family.RegisterClassType(typeof(MapBlockMaterialExInfo), "f35ef652-753f-4f1f-a25f-da7bd226ef76", null, (PacketFormats)0, MapBlockMaterialExInfo.ReadMapBlockMaterialExInfo, MapBlockMaterialExInfo.WriteMapBlockMaterialExInfo, MapBlockMaterialExInfo.CloneMapBlockMaterialExInfo, MapBlockMaterialExInfo.ObjectEqualsMapBlockMaterialExInfo, MapBlockMaterialExInfo.ExchangeMapBlockMaterialExInfo, null, null);
            //MapBlockMonsterExInfo
            MapBlockMonsterExInfoTypeInfo = family.RegisterClassType(typeof(MapBlockMonsterExInfo), "4e0a8df9-68b4-462b-946c-3f015a5aa9d7", null, (PacketFormats)0, MapBlockMonsterExInfo.ReadMapBlockMonsterExInfo, MapBlockMonsterExInfo.WriteMapBlockMonsterExInfo, MapBlockMonsterExInfo.CloneMapBlockMonsterExInfo, MapBlockMonsterExInfo.ObjectEqualsMapBlockMonsterExInfo, MapBlockMonsterExInfo.ExchangeMapBlockMonsterExInfo, null, null);
            //MapBlockNormalExInfo
            MapBlockNormalExInfoTypeInfo = family.RegisterClassType(typeof(MapBlockNormalExInfo), "383fd856-fb1f-4a52-b0de-5d71ca8671ee", null, (PacketFormats)0, MapBlockNormalExInfo.ReadMapBlockNormalExInfo, MapBlockNormalExInfo.WriteMapBlockNormalExInfo, MapBlockNormalExInfo.CloneMapBlockNormalExInfo, MapBlockNormalExInfo.ObjectEqualsMapBlockNormalExInfo, MapBlockNormalExInfo.ExchangeMapBlockNormalExInfo, null, null);
            //MapBlockKeyExInfo
            MapBlockKeyExInfoTypeInfo = family.RegisterClassType(typeof(MapBlockKeyExInfo), "6e17c68f-948c-4c49-936c-1d152d479a72", null, (PacketFormats)0, MapBlockKeyExInfo.ReadMapBlockKeyExInfo, MapBlockKeyExInfo.WriteMapBlockKeyExInfo, MapBlockKeyExInfo.CloneMapBlockKeyExInfo, MapBlockKeyExInfo.ObjectEqualsMapBlockKeyExInfo, MapBlockKeyExInfo.ExchangeMapBlockKeyExInfo, null, null);
            //MapBlockDemExInfo
            MapBlockDemExInfoTypeInfo = family.RegisterClassType(typeof(MapBlockDemExInfo), "c3f913bd-1029-4a7a-87cb-32803c7ce72b", null, (PacketFormats)0, MapBlockDemExInfo.ReadMapBlockDemExInfo, MapBlockDemExInfo.WriteMapBlockDemExInfo, MapBlockDemExInfo.CloneMapBlockDemExInfo, MapBlockDemExInfo.ObjectEqualsMapBlockDemExInfo, MapBlockDemExInfo.ExchangeMapBlockDemExInfo, null, null);
            //MapBlockNextMapPointExInfo
            MapBlockNextMapPointExInfoTypeInfo = family.RegisterClassType(typeof(MapBlockNextMapPointExInfo), "2b82a5d3-4df9-400c-8cfc-78eee9c45a59", null, (PacketFormats)0, MapBlockNextMapPointExInfo.ReadMapBlockNextMapPointExInfo, MapBlockNextMapPointExInfo.WriteMapBlockNextMapPointExInfo, MapBlockNextMapPointExInfo.CloneMapBlockNextMapPointExInfo, MapBlockNextMapPointExInfo.ObjectEqualsMapBlockNextMapPointExInfo, MapBlockNextMapPointExInfo.ExchangeMapBlockNextMapPointExInfo, null, null);
            //MapLocationType
            MapLocationTypeTypeInfo = family.RegisterEnumType(typeof(MapLocationType), "cf6ec34b-828f-4964-a909-bd10534ec17f", null, (PacketFormats)0);
            //UpdateMapPosition
            UpdateMapPositionTypeInfo = family.RegisterClassType(typeof(UpdateMapPosition), "47618f8e-d8dc-40eb-9c41-7aa65bbc61bf", null, (PacketFormats)0, UpdateMapPosition.ReadUpdateMapPosition, UpdateMapPosition.WriteUpdateMapPosition, UpdateMapPosition.CloneUpdateMapPosition, UpdateMapPosition.ObjectEqualsUpdateMapPosition, UpdateMapPosition.ExchangeUpdateMapPosition, null, null);
            //UpdateMapPositionResult
            UpdateMapPositionResultTypeInfo = family.RegisterClassType(typeof(UpdateMapPositionResult), "9e11b7e2-e4cf-411d-85a5-0869599120ae", null, (PacketFormats)0, UpdateMapPositionResult.ReadUpdateMapPositionResult, UpdateMapPositionResult.WriteUpdateMapPositionResult, UpdateMapPositionResult.CloneUpdateMapPositionResult, UpdateMapPositionResult.ObjectEqualsUpdateMapPositionResult, UpdateMapPositionResult.ExchangeUpdateMapPositionResult, null, null);
            //GenMap
            GenMapTypeInfo = family.RegisterClassType(typeof(GenMap), "311e84d6-46fb-496f-91d0-f3db46494db2", null, (PacketFormats)0, GenMap.ReadGenMap, GenMap.WriteGenMap, GenMap.CloneGenMap, GenMap.ObjectEqualsGenMap, GenMap.ExchangeGenMap, null, null);
            //GenMapResult
            GenMapResultTypeInfo = family.RegisterClassType(typeof(GenMapResult), "89795153-8537-4945-ba67-ab79be2a7642", null, (PacketFormats)0, GenMapResult.ReadGenMapResult, GenMapResult.WriteGenMapResult, GenMapResult.CloneGenMapResult, GenMapResult.ObjectEqualsGenMapResult, GenMapResult.ExchangeGenMapResult, null, null);
            //EnterPoisonCloud
            EnterPoisonCloudTypeInfo = family.RegisterClassType(typeof(EnterPoisonCloud), "41e2e732-4954-45b4-bc15-a3bbc029e1d3", null, (PacketFormats)0, EnterPoisonCloud.ReadEnterPoisonCloud, EnterPoisonCloud.WriteEnterPoisonCloud, EnterPoisonCloud.CloneEnterPoisonCloud, EnterPoisonCloud.ObjectEqualsEnterPoisonCloud, EnterPoisonCloud.ExchangeEnterPoisonCloud, null, null);
            //EnterPoisonCloudResult
            EnterPoisonCloudResultTypeInfo = family.RegisterClassType(typeof(EnterPoisonCloudResult), "e18f9678-1161-41dd-82a1-df42196ac98a", null, (PacketFormats)0, EnterPoisonCloudResult.ReadEnterPoisonCloudResult, EnterPoisonCloudResult.WriteEnterPoisonCloudResult, EnterPoisonCloudResult.CloneEnterPoisonCloudResult, EnterPoisonCloudResult.ObjectEqualsEnterPoisonCloudResult, EnterPoisonCloudResult.ExchangeEnterPoisonCloudResult, null, null);
            //PickMapReward
            PickMapRewardTypeInfo = family.RegisterClassType(typeof(PickMapReward), "e4dae59c-b653-43f0-9969-181d4e29c5fb", null, (PacketFormats)0, PickMapReward.ReadPickMapReward, PickMapReward.WritePickMapReward, PickMapReward.ClonePickMapReward, PickMapReward.ObjectEqualsPickMapReward, PickMapReward.ExchangePickMapReward, null, null);
            //PickMapRewardResult
            PickMapRewardResultTypeInfo = family.RegisterClassType(typeof(PickMapRewardResult), "43c831a5-5015-4ced-a692-1a853609ba09", null, (PacketFormats)0, PickMapRewardResult.ReadPickMapRewardResult, PickMapRewardResult.WritePickMapRewardResult, PickMapRewardResult.ClonePickMapRewardResult, PickMapRewardResult.ObjectEqualsPickMapRewardResult, PickMapRewardResult.ExchangePickMapRewardResult, null, null);
            //MakeMapRewardBlocks
            MakeMapRewardBlocksTypeInfo = family.RegisterClassType(typeof(MakeMapRewardBlocks), "3d9b3234-fbc6-4dfe-8aab-2b712177e83c", null, (PacketFormats)0, MakeMapRewardBlocks.ReadMakeMapRewardBlocks, MakeMapRewardBlocks.WriteMakeMapRewardBlocks, MakeMapRewardBlocks.CloneMakeMapRewardBlocks, MakeMapRewardBlocks.ObjectEqualsMakeMapRewardBlocks, MakeMapRewardBlocks.ExchangeMakeMapRewardBlocks, null, null);
            //MakeMapRewardBlocksResult
            MakeMapRewardBlocksResultTypeInfo = family.RegisterClassType(typeof(MakeMapRewardBlocksResult), "7e85e72a-bc33-4633-86e1-739153f648db", null, (PacketFormats)0, MakeMapRewardBlocksResult.ReadMakeMapRewardBlocksResult, MakeMapRewardBlocksResult.WriteMakeMapRewardBlocksResult, MakeMapRewardBlocksResult.CloneMakeMapRewardBlocksResult, MakeMapRewardBlocksResult.ObjectEqualsMakeMapRewardBlocksResult, MakeMapRewardBlocksResult.ExchangeMakeMapRewardBlocksResult, null, null);
            //CollectMapMaterial
            CollectMapMaterialTypeInfo = family.RegisterClassType(typeof(CollectMapMaterial), "253b7325-0365-45d8-aa02-32bd0b97f353", null, (PacketFormats)0, CollectMapMaterial.ReadCollectMapMaterial, CollectMapMaterial.WriteCollectMapMaterial, CollectMapMaterial.CloneCollectMapMaterial, CollectMapMaterial.ObjectEqualsCollectMapMaterial, CollectMapMaterial.ExchangeCollectMapMaterial, null, null);
            //CollectMapMaterialResult
            CollectMapMaterialResultTypeInfo = family.RegisterClassType(typeof(CollectMapMaterialResult), "ae26d010-f374-48e3-b6df-8bd27b963722", null, (PacketFormats)0, CollectMapMaterialResult.ReadCollectMapMaterialResult, CollectMapMaterialResult.WriteCollectMapMaterialResult, CollectMapMaterialResult.CloneCollectMapMaterialResult, CollectMapMaterialResult.ObjectEqualsCollectMapMaterialResult, CollectMapMaterialResult.ExchangeCollectMapMaterialResult, null, null);
            //MapBlockNotify
            MapBlockNotifyTypeInfo = family.RegisterClassType(typeof(MapBlockNotify), "aa3ddfa2-2bd3-432e-a115-c8973a186ef4", null, (PacketFormats)0, MapBlockNotify.ReadMapBlockNotify, MapBlockNotify.WriteMapBlockNotify, MapBlockNotify.CloneMapBlockNotify, MapBlockNotify.ObjectEqualsMapBlockNotify, MapBlockNotify.ExchangeMapBlockNotify, null, null);
            //MapDemNotify
            MapDemNotifyTypeInfo = family.RegisterClassType(typeof(MapDemNotify), "920739dd-643b-46d4-8052-ebe295e4fd30", null, (PacketFormats)0, MapDemNotify.ReadMapDemNotify, MapDemNotify.WriteMapDemNotify, MapDemNotify.CloneMapDemNotify, MapDemNotify.ObjectEqualsMapDemNotify, MapDemNotify.ExchangeMapDemNotify, null, null);
            //MapBlocksNotify
            MapBlocksNotifyTypeInfo = family.RegisterClassType(typeof(MapBlocksNotify), "15f5d83d-24c3-44a1-8abe-1dc60ee97429", null, (PacketFormats)0, MapBlocksNotify.ReadMapBlocksNotify, MapBlocksNotify.WriteMapBlocksNotify, MapBlocksNotify.CloneMapBlocksNotify, MapBlocksNotify.ObjectEqualsMapBlocksNotify, MapBlocksNotify.ExchangeMapBlocksNotify, null, null);
            //MapBlocksUpsertNotify
            MapBlocksUpsertNotifyTypeInfo = family.RegisterClassType(typeof(MapBlocksUpsertNotify), "36ae907c-bfd8-4300-957e-6c49226ee8de", null, (PacketFormats)0, MapBlocksUpsertNotify.ReadMapBlocksUpsertNotify, MapBlocksUpsertNotify.WriteMapBlocksUpsertNotify, MapBlocksUpsertNotify.CloneMapBlocksUpsertNotify, MapBlocksUpsertNotify.ObjectEqualsMapBlocksUpsertNotify, MapBlocksUpsertNotify.ExchangeMapBlocksUpsertNotify, null, null);
            //MapBlocksRemoveNotify
            MapBlocksRemoveNotifyTypeInfo = family.RegisterClassType(typeof(MapBlocksRemoveNotify), "a917adf4-08bf-4c3a-b510-665538233003", null, (PacketFormats)0, MapBlocksRemoveNotify.ReadMapBlocksRemoveNotify, MapBlocksRemoveNotify.WriteMapBlocksRemoveNotify, MapBlocksRemoveNotify.CloneMapBlocksRemoveNotify, MapBlocksRemoveNotify.ObjectEqualsMapBlocksRemoveNotify, MapBlocksRemoveNotify.ExchangeMapBlocksRemoveNotify, null, null);





            // The family is passed to ObjectType only after all the RegisterClassType and
            // RegisterEnumType calls above have added their types. New registrations must
            // therefore go above this line to be part of the family when it is handed over.
            ObjectType.RegisterFamily(family);
            // MapModel is registered directly on ObjectType with just its Type. Unlike the family
            // entries, it gets no identifier string, no delegates and no stored descriptor field,
            // and it is the last step of Initialize.
            ObjectType.RegisterClassType(typeof(MapModel));
        }
    }
}
