/*
 * Builds one serialization type family for the refine-effect model types and publishes each
 * registration result in a static field. Initialize is guarded by a static flag so the
 * registrations run once per process, whether they are triggered by constructing the class or by
 * calling Initialize directly. Inside Initialize a single TypeFamily is created, and 39 class
 * types and one enum type are registered into it. Each class registration hands over that type's
 * own static read, write, clone, equals and exchange methods. The filled family is then passed to
 * ObjectType, and RefineEffectModel is registered with ObjectType on its own.
 */
using Melvitor;

namespace ZalreRen.Models.RefineEffectModel
{
    /// <summary>
    /// Holds only static state, so every instance shares the same registration results. An instance
    /// exists only to run the one-time setup through the constructor or through the IInitialize
    /// contract.
    /// </summary>
    public class RefineEffectModelFormatter : IInitialize
    {
        /// <summary>
        /// Each of the following fields holds the ClassTypeInfo that RegisterClassType returned for
        /// the type in its name. Every field stays null until Initialize has run, so code that
        /// reads one of them before registration gets null.
        /// </summary>
        public static ClassTypeInfo EffectInfoTypeInfo;
        public static ClassTypeInfo RefineEffectExInfoQualityTypeInfo;
        public static ClassTypeInfo RefineEffectExInfoExQualityTypeInfo;
        public static ClassTypeInfo RefineEffectExInfoTypeTypeInfo;
        public static ClassTypeInfo RefineEffectExInfoElementValueTypeInfo;
        public static ClassTypeInfo AnimaWineEffectExInfoOutputTypeInfo;
        public static ClassTypeInfo AnimaWineEffectExInfoOutputAddTypeInfo;
        public static ClassTypeInfo AnimaWineEffectExInfoTimeTypeInfo;
        public static ClassTypeInfo AnimaWineEffectExInfoTimeAddTypeInfo;
        public static ClassTypeInfo CollectEffectExInfoMaxProficiencyTypeInfo;
        public static ClassTypeInfo CollectEffectExInfoCollectLvTypeInfo;
        /// <summary>
        /// The field names match the registered types one to one, and each assignment in Initialize
        /// targets the field of its own type. When a type is added, its field and its registration
        /// line have to be added together.
        /// </summary>
        public static ClassTypeInfo PotionEffectExInfoTypeInfo;
        public static ClassTypeInfo AttrPotionEffectExInfoTypeInfo;
        public static ClassTypeInfo EquipEffectExInfoTypeInfo;
        public static ClassTypeInfo EquipAttrEffectExInfoTypeInfo;
        public static ClassTypeInfo ElementEffectExInfoTypeInfo;
        public static ClassTypeInfo SkillEquipEffectExInfoTypeInfo;
        public static ClassTypeInfo SkillEquipInventoryExInfoTypeInfo;
        public static ClassTypeInfo SkillRoutineInventoryExInfoTypeInfo;
        /// <summary>
        /// The inventory-related fields in this run are filled by the run of consecutive
        /// registrations in Initialize that begins with SkillEquipInventoryExInfo.
        /// </summary>
        public static ClassTypeInfo EquipmentInventoryExInfoTypeInfo;
        public static ClassTypeInfo CommonInventoryRewardExInfoTypeInfo;
        public static ClassTypeInfo GridInventoryExInfoTypeInfo;
        public static ClassTypeInfo AnimaWineInventoryExInfoTypeInfo;
        public static ClassTypeInfo FlowerDrinkInventoryExInfoTypeInfo;
        public static ClassTypeInfo SkillScopeEffectExInfoTypeInfo;
        public static ClassTypeInfo SkillActPointEffectExInfoTypeInfo;
        public static ClassTypeInfo SkillEffectGroupExInfoTypeInfo;
        public static ClassTypeInfo ActionEffectGroupExInfoTypeInfo;
        public static ClassTypeInfo LearnRecipeExInfoTypeInfo;
        public static ClassTypeInfo ToolCollectCountExInfoTypeInfo;
        public static ClassTypeInfo RefineItemEffectExInfoOutputTypeInfo;
        public static ClassTypeInfo LightItemEffectExInfoTypeInfo;
        public static ClassTypeInfo NormalBuffEffectExInfoTypeInfo;
        public static ClassTypeInfo EffectPropertiesTypeInfo;
        public static ClassTypeInfo SkillSlotPropertiesTypeInfo;
        public static ClassTypeInfo AssassinateToolEffectExInfoTypeInfo;
        /// <summary>
        /// This is the only field of type EnumTypeInfo, because ItemUseActionType is registered
        /// with RegisterEnumType instead of RegisterClassType. Code that expects a ClassTypeInfo
        /// for every field here must treat this one separately.
        /// </summary>
        public static EnumTypeInfo ItemUseActionTypeTypeInfo;
        public static ClassTypeInfo AddMatrixTypeInfo;
        public static ClassTypeInfo AddAnimWineTypeInfo;
        /// <summary>
        /// SkillSlot is declared last to match the order of the registrations in Initialize, where
        /// it is the final class added to the family.
        /// </summary>
        public static ClassTypeInfo SkillSlotTypeInfo;


		/// <summary>
		/// Construction itself does no work beyond Initialize. Only the first constructor call or
		/// direct Initialize call performs the registrations, and later constructions return at
		/// once from the guard.
		/// </summary>
		public RefineEffectModelFormatter()
		{
			Initialize();
		}

		/// <summary>
		/// Once-only flag shared by the constructor and every direct caller of Initialize. It is
		/// set before any registration happens, so a second call returns early even if the first
		/// call has not finished. If a registration throws, later calls also return without
		/// retrying, and the fields after the failing line stay null.
		/// </summary>
		private static bool _init = false;
		/// <summary>
		/// Builds the family by calling RegisterClassType for each model class, or RegisterEnumType
		/// for the enum, and stores each returned info object. After that it registers the family
		/// with ObjectType, and last it registers RefineEffectModel itself. Every step runs inside
		/// the one guarded call, in the order written.
		/// </summary>
		public static void Initialize()
		{
			// The early return makes repeated calls free and keeps the family from being created
			// and registered with ObjectType more than once.
			if (_init)
			{
				return;
			}
			// The flag flips before the first registration, not after the last one. Any call that
			// enters while this method is still working therefore sees true and skips the work.
			_init = true;

			// The local stays in scope for the whole method, because every registration below
			// writes into the same family and the same object is handed to
			// ObjectType.RegisterFamily at the end.
			TypeFamily typeFamily;

			// The family gets its own identifier string plus a name string. The name string is
			// this namespace joined with the RefineEffectModel class name.
			typeFamily = new TypeFamily("032047d9-0d8f-43a4-a461-2d4c13338597", "ZalreRen.Models.RefineEffectModel.RefineEffectModel");

			// Argument order used by every class registration here: the Type, a distinct
			// identifier string, null, default(PacketFormats), then the read, write, clone, equals
			// and exchange delegates, and finally two nulls. All five delegates point to static
			// methods on the type being registered, so renaming or changing the signature of one
			// of them stops this line from compiling.
			EffectInfoTypeInfo = typeFamily.RegisterClassType(typeof(EffectInfo), "aef2d388-1882-4039-894e-60a720d1adb6", null, default(PacketFormats), new ObjectType.ReadDelegate(EffectInfo.ReadEffectInfo), new ObjectType.WriteDelegate(EffectInfo.WriteEffectInfo), new ObjectType.CloneDelegate(EffectInfo.CloneEffectInfo), new ObjectType.EqualsDelegate(EffectInfo.ObjectEqualsEffectInfo), new ObjectType.ExchangeDelegate(EffectInfo.ExchangeEffectInfo), null, null);
			// The quality, extra-quality, type and element-value variants follow the same pattern
			// as EffectInfo. Each passes its own static methods and receives its own info object
			// in the field of the same name.
			RefineEffectExInfoQualityTypeInfo = typeFamily.RegisterClassType(typeof(RefineEffectExInfoQuality), "ee63166f-af7a-40d4-905a-9e28a2b2590d", null, default(PacketFormats), new ObjectType.ReadDelegate(RefineEffectExInfoQuality.ReadRefineEffectExInfoQuality), new ObjectType.WriteDelegate(RefineEffectExInfoQuality.WriteRefineEffectExInfoQuality), new ObjectType.CloneDelegate(RefineEffectExInfoQuality.CloneRefineEffectExInfoQuality), new ObjectType.EqualsDelegate(RefineEffectExInfoQuality.ObjectEqualsRefineEffectExInfoQuality), new ObjectType.ExchangeDelegate(RefineEffectExInfoQuality.ExchangeRefineEffectExInfoQuality), null, null);
			RefineEffectExInfoExQualityTypeInfo = typeFamily.RegisterClassType(typeof(RefineEffectExInfoExQuality), "6031f8eb-32d8-456d-840f-3c6419fd7d78", null, default(PacketFormats), new ObjectType.ReadDelegate(RefineEffectExInfoExQuality.ReadRefineEffectExInfoExQuality), new ObjectType.WriteDelegate(RefineEffectExInfoExQuality.WriteRefineEffectExInfoExQuality), new ObjectType.CloneDelegate(RefineEffectExInfoExQuality.CloneRefineEffectExInfoExQuality), new ObjectType.EqualsDelegate(RefineEffectExInfoExQuality.ObjectEqualsRefineEffectExInfoExQuality), new ObjectType.ExchangeDelegate(RefineEffectExInfoExQuality.ExchangeRefineEffectExInfoExQuality), null, null);
			RefineEffectExInfoTypeTypeInfo = typeFamily.RegisterClassType(typeof(RefineEffectExInfoType), "45a34c87-f5fe-4343-b0e7-1abb42a6772d", null, default(PacketFormats), new ObjectType.ReadDelegate(RefineEffectExInfoType.ReadRefineEffectExInfoType), new ObjectType.WriteDelegate(RefineEffectExInfoType.WriteRefineEffectExInfoType), new ObjectType.CloneDelegate(RefineEffectExInfoType.CloneRefineEffectExInfoType), new ObjectType.EqualsDelegate(RefineEffectExInfoType.ObjectEqualsRefineEffectExInfoType), new ObjectType.ExchangeDelegate(RefineEffectExInfoType.ExchangeRefineEffectExInfoType), null, null);
			RefineEffectExInfoElementValueTypeInfo = typeFamily.RegisterClassType(typeof(RefineEffectExInfoElementValue), "a6b9cbea-b18e-4aaf-a945-72c8b3665e2c", null, default(PacketFormats), new ObjectType.ReadDelegate(RefineEffectExInfoElementValue.ReadRefineEffectExInfoElementValue), new ObjectType.WriteDelegate(RefineEffectExInfoElementValue.WriteRefineEffectExInfoElementValue), new ObjectType.CloneDelegate(RefineEffectExInfoElementValue.CloneRefineEffectExInfoElementValue), new ObjectType.EqualsDelegate(RefineEffectExInfoElementValue.ObjectEqualsRefineEffectExInfoElementValue), new ObjectType.ExchangeDelegate(RefineEffectExInfoElementValue.ExchangeRefineEffectExInfoElementValue), null, null);
			// Four AnimaWine variants are registered one after another, each with its own
			// identifier string. If two of these lines assigned the same field, one result would
			// be overwritten and the other field would stay null.
			AnimaWineEffectExInfoOutputTypeInfo = typeFamily.RegisterClassType(typeof(AnimaWineEffectExInfoOutput), "72f74a0c-ca80-482c-89f1-78670c7067e1", null, default(PacketFormats), new ObjectType.ReadDelegate(AnimaWineEffectExInfoOutput.ReadAnimaWineEffectExInfoOutput), new ObjectType.WriteDelegate(AnimaWineEffectExInfoOutput.WriteAnimaWineEffectExInfoOutput), new ObjectType.CloneDelegate(AnimaWineEffectExInfoOutput.CloneAnimaWineEffectExInfoOutput), new ObjectType.EqualsDelegate(AnimaWineEffectExInfoOutput.ObjectEqualsAnimaWineEffectExInfoOutput), new ObjectType.ExchangeDelegate(AnimaWineEffectExInfoOutput.ExchangeAnimaWineEffectExInfoOutput), null, null);
			AnimaWineEffectExInfoOutputAddTypeInfo = typeFamily.RegisterClassType(typeof(AnimaWineEffectExInfoOutputAdd), "01db89f8-a09b-4fc4-84b5-2fb7205f4d46", null, default(PacketFormats), new ObjectType.ReadDelegate(AnimaWineEffectExInfoOutputAdd.ReadAnimaWineEffectExInfoOutputAdd), new ObjectType.WriteDelegate(AnimaWineEffectExInfoOutputAdd.WriteAnimaWineEffectExInfoOutputAdd), new ObjectType.CloneDelegate(AnimaWineEffectExInfoOutputAdd.CloneAnimaWineEffectExInfoOutputAdd), new ObjectType.EqualsDelegate(AnimaWineEffectExInfoOutputAdd.ObjectEqualsAnimaWineEffectExInfoOutputAdd), new ObjectType.ExchangeDelegate(AnimaWineEffectExInfoOutputAdd.ExchangeAnimaWineEffectExInfoOutputAdd), null, null);
			AnimaWineEffectExInfoTimeTypeInfo = typeFamily.RegisterClassType(typeof(AnimaWineEffectExInfoTime), "08d20d24-47d4-42f4-a0b3-7500a27f7899", null, default(PacketFormats), new ObjectType.ReadDelegate(AnimaWineEffectExInfoTime.ReadAnimaWineEffectExInfoTime), new ObjectType.WriteDelegate(AnimaWineEffectExInfoTime.WriteAnimaWineEffectExInfoTime), new ObjectType.CloneDelegate(AnimaWineEffectExInfoTime.CloneAnimaWineEffectExInfoTime), new ObjectType.EqualsDelegate(AnimaWineEffectExInfoTime.ObjectEqualsAnimaWineEffectExInfoTime), new ObjectType.ExchangeDelegate(AnimaWineEffectExInfoTime.ExchangeAnimaWineEffectExInfoTime), null, null);
			AnimaWineEffectExInfoTimeAddTypeInfo = typeFamily.RegisterClassType(typeof(AnimaWineEffectExInfoTimeAdd), "247492e0-ec34-420d-8ad7-c32882b5daae", null, default(PacketFormats), new ObjectType.ReadDelegate(AnimaWineEffectExInfoTimeAdd.ReadAnimaWineEffectExInfoTimeAdd), new ObjectType.WriteDelegate(AnimaWineEffectExInfoTimeAdd.WriteAnimaWineEffectExInfoTimeAdd), new ObjectType.CloneDelegate(AnimaWineEffectExInfoTimeAdd.CloneAnimaWineEffectExInfoTimeAdd), new ObjectType.EqualsDelegate(AnimaWineEffectExInfoTimeAdd.ObjectEqualsAnimaWineEffectExInfoTimeAdd), new ObjectType.ExchangeDelegate(AnimaWineEffectExInfoTimeAdd.ExchangeAnimaWineEffectExInfoTimeAdd), null, null);
			// The two Collect variants use the same argument layout. Their info objects are stored
			// separately, even though both belong to the same family.
			CollectEffectExInfoMaxProficiencyTypeInfo = typeFamily.RegisterClassType(typeof(CollectEffectExInfoMaxProficiency), "d5141d28-dea3-438c-b196-4a9a301d5e17", null, default(PacketFormats), new ObjectType.ReadDelegate(CollectEffectExInfoMaxProficiency.ReadCollectEffectExInfoMaxProficiency), new ObjectType.WriteDelegate(CollectEffectExInfoMaxProficiency.WriteCollectEffectExInfoMaxProficiency), new ObjectType.CloneDelegate(CollectEffectExInfoMaxProficiency.CloneCollectEffectExInfoMaxProficiency), new ObjectType.EqualsDelegate(CollectEffectExInfoMaxProficiency.ObjectEqualsCollectEffectExInfoMaxProficiency), new ObjectType.ExchangeDelegate(CollectEffectExInfoMaxProficiency.ExchangeCollectEffectExInfoMaxProficiency), null, null);
			CollectEffectExInfoCollectLvTypeInfo = typeFamily.RegisterClassType(typeof(CollectEffectExInfoCollectLv), "40a112b4-d9e6-4511-a331-6d87cbbce8de", null, default(PacketFormats), new ObjectType.ReadDelegate(CollectEffectExInfoCollectLv.ReadCollectEffectExInfoCollectLv), new ObjectType.WriteDelegate(CollectEffectExInfoCollectLv.WriteCollectEffectExInfoCollectLv), new ObjectType.CloneDelegate(CollectEffectExInfoCollectLv.CloneCollectEffectExInfoCollectLv), new ObjectType.EqualsDelegate(CollectEffectExInfoCollectLv.ObjectEqualsCollectEffectExInfoCollectLv), new ObjectType.ExchangeDelegate(CollectEffectExInfoCollectLv.ExchangeCollectEffectExInfoCollectLv), null, null);
			// The potion and attribute-potion types are registered as independent classes. Nothing
			// in the arguments links one to the other; each passes only its own delegates.
			PotionEffectExInfoTypeInfo = typeFamily.RegisterClassType(typeof(PotionEffectExInfo), "45e0fc36-b35a-48f8-819e-3f1974e138ab", null, default(PacketFormats), new ObjectType.ReadDelegate(PotionEffectExInfo.ReadPotionEffectExInfo), new ObjectType.WriteDelegate(PotionEffectExInfo.WritePotionEffectExInfo), new ObjectType.CloneDelegate(PotionEffectExInfo.ClonePotionEffectExInfo), new ObjectType.EqualsDelegate(PotionEffectExInfo.ObjectEqualsPotionEffectExInfo), new ObjectType.ExchangeDelegate(PotionEffectExInfo.ExchangePotionEffectExInfo), null, null);
			AttrPotionEffectExInfoTypeInfo = typeFamily.RegisterClassType(typeof(AttrPotionEffectExInfo), "e4ec27b2-34a4-4cd7-859f-05a5f16ea878", null, default(PacketFormats), new ObjectType.ReadDelegate(AttrPotionEffectExInfo.ReadAttrPotionEffectExInfo), new ObjectType.WriteDelegate(AttrPotionEffectExInfo.WriteAttrPotionEffectExInfo), new ObjectType.CloneDelegate(AttrPotionEffectExInfo.CloneAttrPotionEffectExInfo), new ObjectType.EqualsDelegate(AttrPotionEffectExInfo.ObjectEqualsAttrPotionEffectExInfo), new ObjectType.ExchangeDelegate(AttrPotionEffectExInfo.ExchangeAttrPotionEffectExInfo), null, null);
			// Equip, equip-attribute, element and skill-equip effect types follow. As with every
			// class registration here, the PacketFormats argument is the default value of that
			// type, not a per-type setting.
			EquipEffectExInfoTypeInfo = typeFamily.RegisterClassType(typeof(EquipEffectExInfo), "07ec1cb7-0514-4147-958f-e5a1e876e8d4", null, default(PacketFormats), new ObjectType.ReadDelegate(EquipEffectExInfo.ReadEquipEffectExInfo), new ObjectType.WriteDelegate(EquipEffectExInfo.WriteEquipEffectExInfo), new ObjectType.CloneDelegate(EquipEffectExInfo.CloneEquipEffectExInfo), new ObjectType.EqualsDelegate(EquipEffectExInfo.ObjectEqualsEquipEffectExInfo), new ObjectType.ExchangeDelegate(EquipEffectExInfo.ExchangeEquipEffectExInfo), null, null);
			EquipAttrEffectExInfoTypeInfo = typeFamily.RegisterClassType(typeof(EquipAttrEffectExInfo), "56c83f0d-bf36-4362-82f7-a996c2d4e03d", null, default(PacketFormats), new ObjectType.ReadDelegate(EquipAttrEffectExInfo.ReadEquipAttrEffectExInfo), new ObjectType.WriteDelegate(EquipAttrEffectExInfo.WriteEquipAttrEffectExInfo), new ObjectType.CloneDelegate(EquipAttrEffectExInfo.CloneEquipAttrEffectExInfo), new ObjectType.EqualsDelegate(EquipAttrEffectExInfo.ObjectEqualsEquipAttrEffectExInfo), new ObjectType.ExchangeDelegate(EquipAttrEffectExInfo.ExchangeEquipAttrEffectExInfo), null, null);
			ElementEffectExInfoTypeInfo = typeFamily.RegisterClassType(typeof(ElementEffectExInfo), "efd042c3-cfe4-4eb6-90c0-31bba5f35a88", null, default(PacketFormats), new ObjectType.ReadDelegate(ElementEffectExInfo.ReadElementEffectExInfo), new ObjectType.WriteDelegate(ElementEffectExInfo.WriteElementEffectExInfo), new ObjectType.CloneDelegate(ElementEffectExInfo.CloneElementEffectExInfo), new ObjectType.EqualsDelegate(ElementEffectExInfo.ObjectEqualsElementEffectExInfo), new ObjectType.ExchangeDelegate(ElementEffectExInfo.ExchangeElementEffectExInfo), null, null);
			SkillEquipEffectExInfoTypeInfo = typeFamily.RegisterClassType(typeof(SkillEquipEffectExInfo), "2dd94580-7ae2-4c98-99f0-b1fdb87f6672", null, default(PacketFormats), new ObjectType.ReadDelegate(SkillEquipEffectExInfo.ReadSkillEquipEffectExInfo), new ObjectType.WriteDelegate(SkillEquipEffectExInfo.WriteSkillEquipEffectExInfo), new ObjectType.CloneDelegate(SkillEquipEffectExInfo.CloneSkillEquipEffectExInfo), new ObjectType.EqualsDelegate(SkillEquipEffectExInfo.ObjectEqualsSkillEquipEffectExInfo), new ObjectType.ExchangeDelegate(SkillEquipEffectExInfo.ExchangeSkillEquipEffectExInfo), null, null);
			// These seven inventory-related types are registered together. Each hands over its own
			// exchange method alongside read, write, clone and equals, so all five operations are
			// available for each of them once the family is registered.
			SkillEquipInventoryExInfoTypeInfo = typeFamily.RegisterClassType(typeof(SkillEquipInventoryExInfo), "459a539d-f32a-4947-b34a-e8adfcb94dc4", null, default(PacketFormats), new ObjectType.ReadDelegate(SkillEquipInventoryExInfo.ReadSkillEquipInventoryExInfo), new ObjectType.WriteDelegate(SkillEquipInventoryExInfo.WriteSkillEquipInventoryExInfo), new ObjectType.CloneDelegate(SkillEquipInventoryExInfo.CloneSkillEquipInventoryExInfo), new ObjectType.EqualsDelegate(SkillEquipInventoryExInfo.ObjectEqualsSkillEquipInventoryExInfo), new ObjectType.ExchangeDelegate(SkillEquipInventoryExInfo.ExchangeSkillEquipInventoryExInfo), null, null);
			SkillRoutineInventoryExInfoTypeInfo = typeFamily.RegisterClassType(typeof(SkillRoutineInventoryExInfo), "d2c8be96-19e1-419a-b5d1-1e14462949e4", null, default(PacketFormats), new ObjectType.ReadDelegate(SkillRoutineInventoryExInfo.ReadSkillRoutineInventoryExInfo), new ObjectType.WriteDelegate(SkillRoutineInventoryExInfo.WriteSkillRoutineInventoryExInfo), new ObjectType.CloneDelegate(SkillRoutineInventoryExInfo.CloneSkillRoutineInventoryExInfo), new ObjectType.EqualsDelegate(SkillRoutineInventoryExInfo.ObjectEqualsSkillRoutineInventoryExInfo), new ObjectType.ExchangeDelegate(SkillRoutineInventoryExInfo.ExchangeSkillRoutineInventoryExInfo), null, null);
			EquipmentInventoryExInfoTypeInfo = typeFamily.RegisterClassType(typeof(EquipmentInventoryExInfo), "3afb1b80-f29b-4e0e-ba71-ec87812c1faf", null, default(PacketFormats), new ObjectType.ReadDelegate(EquipmentInventoryExInfo.ReadEquipmentInventoryExInfo), new ObjectType.WriteDelegate(EquipmentInventoryExInfo.WriteEquipmentInventoryExInfo), new ObjectType.CloneDelegate(EquipmentInventoryExInfo.CloneEquipmentInventoryExInfo), new ObjectType.EqualsDelegate(EquipmentInventoryExInfo.ObjectEqualsEquipmentInventoryExInfo), new ObjectType.ExchangeDelegate(EquipmentInventoryExInfo.ExchangeEquipmentInventoryExInfo), null, null);
			CommonInventoryRewardExInfoTypeInfo = typeFamily.RegisterClassType(typeof(CommonInventoryRewardExInfo), "0d762d5f-3d9b-4064-8709-5305a78a6053", null, default(PacketFormats), new ObjectType.ReadDelegate(CommonInventoryRewardExInfo.ReadCommonInventoryRewardExInfo), new ObjectType.WriteDelegate(CommonInventoryRewardExInfo.WriteCommonInventoryRewardExInfo), new ObjectType.CloneDelegate(CommonInventoryRewardExInfo.CloneCommonInventoryRewardExInfo), new ObjectType.EqualsDelegate(CommonInventoryRewardExInfo.ObjectEqualsCommonInventoryRewardExInfo), new ObjectType.ExchangeDelegate(CommonInventoryRewardExInfo.ExchangeCommonInventoryRewardExInfo), null, null);
			GridInventoryExInfoTypeInfo = typeFamily.RegisterClassType(typeof(GridInventoryExInfo), "09e1da3e-00a4-4ab8-b411-535a5c27b2a7", null, default(PacketFormats), new ObjectType.ReadDelegate(GridInventoryExInfo.ReadGridInventoryExInfo), new ObjectType.WriteDelegate(GridInventoryExInfo.WriteGridInventoryExInfo), new ObjectType.CloneDelegate(GridInventoryExInfo.CloneGridInventoryExInfo), new ObjectType.EqualsDelegate(GridInventoryExInfo.ObjectEqualsGridInventoryExInfo), new ObjectType.ExchangeDelegate(GridInventoryExInfo.ExchangeGridInventoryExInfo), null, null);
			AnimaWineInventoryExInfoTypeInfo = typeFamily.RegisterClassType(typeof(AnimaWineInventoryExInfo), "351a7b1a-b2ba-4521-803c-6d5dac12de63", null, default(PacketFormats), new ObjectType.ReadDelegate(AnimaWineInventoryExInfo.ReadAnimaWineInventoryExInfo), new ObjectType.WriteDelegate(AnimaWineInventoryExInfo.WriteAnimaWineInventoryExInfo), new ObjectType.CloneDelegate(AnimaWineInventoryExInfo.CloneAnimaWineInventoryExInfo), new ObjectType.EqualsDelegate(AnimaWineInventoryExInfo.ObjectEqualsAnimaWineInventoryExInfo), new ObjectType.ExchangeDelegate(AnimaWineInventoryExInfo.ExchangeAnimaWineInventoryExInfo), null, null);
			FlowerDrinkInventoryExInfoTypeInfo = typeFamily.RegisterClassType(typeof(FlowerDrinkInventoryExInfo), "45af9a3b-0905-4405-8fbf-d7859cc0fd07", null, default(PacketFormats), new ObjectType.ReadDelegate(FlowerDrinkInventoryExInfo.ReadFlowerDrinkInventoryExInfo), new ObjectType.WriteDelegate(FlowerDrinkInventoryExInfo.WriteFlowerDrinkInventoryExInfo), new ObjectType.CloneDelegate(FlowerDrinkInventoryExInfo.CloneFlowerDrinkInventoryExInfo), new ObjectType.EqualsDelegate(FlowerDrinkInventoryExInfo.ObjectEqualsFlowerDrinkInventoryExInfo), new ObjectType.ExchangeDelegate(FlowerDrinkInventoryExInfo.ExchangeFlowerDrinkInventoryExInfo), null, null);
			// Skill scope, action-point, skill-group and action-group types come next. Each of
			// their registrations returns an info object that is kept in the matching static field
			// for later lookup.
			SkillScopeEffectExInfoTypeInfo = typeFamily.RegisterClassType(typeof(SkillScopeEffectExInfo), "2a8345d6-eb73-4755-937c-da2d5cea55b6", null, default(PacketFormats), new ObjectType.ReadDelegate(SkillScopeEffectExInfo.ReadSkillScopeEffectExInfo), new ObjectType.WriteDelegate(SkillScopeEffectExInfo.WriteSkillScopeEffectExInfo), new ObjectType.CloneDelegate(SkillScopeEffectExInfo.CloneSkillScopeEffectExInfo), new ObjectType.EqualsDelegate(SkillScopeEffectExInfo.ObjectEqualsSkillScopeEffectExInfo), new ObjectType.ExchangeDelegate(SkillScopeEffectExInfo.ExchangeSkillScopeEffectExInfo), null, null);
			SkillActPointEffectExInfoTypeInfo = typeFamily.RegisterClassType(typeof(SkillActPointEffectExInfo), "d689fc3e-fb6e-480f-9a67-99ab68576e26", null, default(PacketFormats), new ObjectType.ReadDelegate(SkillActPointEffectExInfo.ReadSkillActPointEffectExInfo), new ObjectType.WriteDelegate(SkillActPointEffectExInfo.WriteSkillActPointEffectExInfo), new ObjectType.CloneDelegate(SkillActPointEffectExInfo.CloneSkillActPointEffectExInfo), new ObjectType.EqualsDelegate(SkillActPointEffectExInfo.ObjectEqualsSkillActPointEffectExInfo), new ObjectType.ExchangeDelegate(SkillActPointEffectExInfo.ExchangeSkillActPointEffectExInfo), null, null);
			SkillEffectGroupExInfoTypeInfo = typeFamily.RegisterClassType(typeof(SkillEffectGroupExInfo), "c111d006-3202-40c4-9527-8426a14e16fa", null, default(PacketFormats), new ObjectType.ReadDelegate(SkillEffectGroupExInfo.ReadSkillEffectGroupExInfo), new ObjectType.WriteDelegate(SkillEffectGroupExInfo.WriteSkillEffectGroupExInfo), new ObjectType.CloneDelegate(SkillEffectGroupExInfo.CloneSkillEffectGroupExInfo), new ObjectType.EqualsDelegate(SkillEffectGroupExInfo.ObjectEqualsSkillEffectGroupExInfo), new ObjectType.ExchangeDelegate(SkillEffectGroupExInfo.ExchangeSkillEffectGroupExInfo), null, null);
			ActionEffectGroupExInfoTypeInfo = typeFamily.RegisterClassType(typeof(ActionEffectGroupExInfo), "9546b5c6-239f-44bd-9819-bd4e04172766", null, default(PacketFormats), new ObjectType.ReadDelegate(ActionEffectGroupExInfo.ReadActionEffectGroupExInfo), new ObjectType.WriteDelegate(ActionEffectGroupExInfo.WriteActionEffectGroupExInfo), new ObjectType.CloneDelegate(ActionEffectGroupExInfo.CloneActionEffectGroupExInfo), new ObjectType.EqualsDelegate(ActionEffectGroupExInfo.ObjectEqualsActionEffectGroupExInfo), new ObjectType.ExchangeDelegate(ActionEffectGroupExInfo.ExchangeActionEffectGroupExInfo), null, null);
			// The recipe, tool-count, refine-output, light-item and normal-buff types continue the
			// same pattern. A new effect type can be added by copying one of these lines and
			// pointing every argument at the new type.
			LearnRecipeExInfoTypeInfo = typeFamily.RegisterClassType(typeof(LearnRecipeExInfo), "057ee2e9-a0a4-4fd9-85d3-3d04e7725f1d", null, default(PacketFormats), new ObjectType.ReadDelegate(LearnRecipeExInfo.ReadLearnRecipeExInfo), new ObjectType.WriteDelegate(LearnRecipeExInfo.WriteLearnRecipeExInfo), new ObjectType.CloneDelegate(LearnRecipeExInfo.CloneLearnRecipeExInfo), new ObjectType.EqualsDelegate(LearnRecipeExInfo.ObjectEqualsLearnRecipeExInfo), new ObjectType.ExchangeDelegate(LearnRecipeExInfo.ExchangeLearnRecipeExInfo), null, null);
			ToolCollectCountExInfoTypeInfo = typeFamily.RegisterClassType(typeof(ToolCollectCountExInfo), "9dd7c1a2-5154-4cb0-a5e8-b08c6a8bd6fc", null, default(PacketFormats), new ObjectType.ReadDelegate(ToolCollectCountExInfo.ReadToolCollectCountExInfo), new ObjectType.WriteDelegate(ToolCollectCountExInfo.WriteToolCollectCountExInfo), new ObjectType.CloneDelegate(ToolCollectCountExInfo.CloneToolCollectCountExInfo), new ObjectType.EqualsDelegate(ToolCollectCountExInfo.ObjectEqualsToolCollectCountExInfo), new ObjectType.ExchangeDelegate(ToolCollectCountExInfo.ExchangeToolCollectCountExInfo), null, null);
			RefineItemEffectExInfoOutputTypeInfo = typeFamily.RegisterClassType(typeof(RefineItemEffectExInfoOutput), "709b14f7-2162-446e-b466-fbc3aa630443", null, default(PacketFormats), new ObjectType.ReadDelegate(RefineItemEffectExInfoOutput.ReadRefineItemEffectExInfoOutput), new ObjectType.WriteDelegate(RefineItemEffectExInfoOutput.WriteRefineItemEffectExInfoOutput), new ObjectType.CloneDelegate(RefineItemEffectExInfoOutput.CloneRefineItemEffectExInfoOutput), new ObjectType.EqualsDelegate(RefineItemEffectExInfoOutput.ObjectEqualsRefineItemEffectExInfoOutput), new ObjectType.ExchangeDelegate(RefineItemEffectExInfoOutput.ExchangeRefineItemEffectExInfoOutput), null, null);
			LightItemEffectExInfoTypeInfo = typeFamily.RegisterClassType(typeof(LightItemEffectExInfo), "2fc38362-d311-462f-a574-06956dc9340f", null, default(PacketFormats), new ObjectType.ReadDelegate(LightItemEffectExInfo.ReadLightItemEffectExInfo), new ObjectType.WriteDelegate(LightItemEffectExInfo.WriteLightItemEffectExInfo), new ObjectType.CloneDelegate(LightItemEffectExInfo.CloneLightItemEffectExInfo), new ObjectType.EqualsDelegate(LightItemEffectExInfo.ObjectEqualsLightItemEffectExInfo), new ObjectType.ExchangeDelegate(LightItemEffectExInfo.ExchangeLightItemEffectExInfo), null, null);
			NormalBuffEffectExInfoTypeInfo = typeFamily.RegisterClassType(typeof(NormalBuffEffectExInfo), "6d17e142-821a-4df0-b4a3-e868664113a9", null, default(PacketFormats), new ObjectType.ReadDelegate(NormalBuffEffectExInfo.ReadNormalBuffEffectExInfo), new ObjectType.WriteDelegate(NormalBuffEffectExInfo.WriteNormalBuffEffectExInfo), new ObjectType.CloneDelegate(NormalBuffEffectExInfo.CloneNormalBuffEffectExInfo), new ObjectType.EqualsDelegate(NormalBuffEffectExInfo.ObjectEqualsNormalBuffEffectExInfo), new ObjectType.ExchangeDelegate(NormalBuffEffectExInfo.ExchangeNormalBuffEffectExInfo), null, null);
			// EffectProperties and SkillSlotProperties are registered as ordinary class types with
			// the same five delegates. They are not given any separate or special treatment by
			// this method.
			EffectPropertiesTypeInfo = typeFamily.RegisterClassType(typeof(EffectProperties), "dd088b69-2e42-412b-893d-8e041738c418", null, default(PacketFormats), new ObjectType.ReadDelegate(EffectProperties.ReadEffectProperties), new ObjectType.WriteDelegate(EffectProperties.WriteEffectProperties), new ObjectType.CloneDelegate(EffectProperties.CloneEffectProperties), new ObjectType.EqualsDelegate(EffectProperties.ObjectEqualsEffectProperties), new ObjectType.ExchangeDelegate(EffectProperties.ExchangeEffectProperties), null, null);
			SkillSlotPropertiesTypeInfo = typeFamily.RegisterClassType(typeof(SkillSlotProperties), "1841c06f-a05d-46c8-b8e6-5ef7ef7af944", null, default(PacketFormats), new ObjectType.ReadDelegate(SkillSlotProperties.ReadSkillSlotProperties), new ObjectType.WriteDelegate(SkillSlotProperties.WriteSkillSlotProperties), new ObjectType.CloneDelegate(SkillSlotProperties.CloneSkillSlotProperties), new ObjectType.EqualsDelegate(SkillSlotProperties.ObjectEqualsSkillSlotProperties), new ObjectType.ExchangeDelegate(SkillSlotProperties.ExchangeSkillSlotProperties), null, null);
			// AssassinateToolEffectExInfo is the last class registered before the enum.
			AssassinateToolEffectExInfoTypeInfo = typeFamily.RegisterClassType(typeof(AssassinateToolEffectExInfo), "a5b66727-492a-45f8-b3d1-387b95714dcb", null, default(PacketFormats), new ObjectType.ReadDelegate(AssassinateToolEffectExInfo.ReadAssassinateToolEffectExInfo), new ObjectType.WriteDelegate(AssassinateToolEffectExInfo.WriteAssassinateToolEffectExInfo), new ObjectType.CloneDelegate(AssassinateToolEffectExInfo.CloneAssassinateToolEffectExInfo), new ObjectType.EqualsDelegate(AssassinateToolEffectExInfo.ObjectEqualsAssassinateToolEffectExInfo), new ObjectType.ExchangeDelegate(AssassinateToolEffectExInfo.ExchangeAssassinateToolEffectExInfo), null, null);
			// The enum registration takes only the Type, an identifier string, null and
			// default(PacketFormats). No read, write, clone, equals or exchange delegates are
			// passed, unlike every class registration here, and the call returns an EnumTypeInfo.
			ItemUseActionTypeTypeInfo = typeFamily.RegisterEnumType(typeof(ItemUseActionType), "cacecf41-e0a0-4058-b132-fc1dbf5fd8bd", null, default(PacketFormats));
			// The last three class registrations, AddMatrix, AddAnimWine and SkillSlot, use the
			// same layout as those before the enum. Their results fill the final three fields.
			AddMatrixTypeInfo = typeFamily.RegisterClassType(typeof(AddMatrix), "52a2b273-5bfe-4ee3-a773-076bdc8720fa", null, default(PacketFormats), new ObjectType.ReadDelegate(AddMatrix.ReadAddMatrix), new ObjectType.WriteDelegate(AddMatrix.WriteAddMatrix), new ObjectType.CloneDelegate(AddMatrix.CloneAddMatrix), new ObjectType.EqualsDelegate(AddMatrix.ObjectEqualsAddMatrix), new ObjectType.ExchangeDelegate(AddMatrix.ExchangeAddMatrix), null, null);
			AddAnimWineTypeInfo = typeFamily.RegisterClassType(typeof(AddAnimWine), "82d7f126-b1e0-491f-981c-78d33d0dc3d2", null, default(PacketFormats), new ObjectType.ReadDelegate(AddAnimWine.ReadAddAnimWine), new ObjectType.WriteDelegate(AddAnimWine.WriteAddAnimWine), new ObjectType.CloneDelegate(AddAnimWine.CloneAddAnimWine), new ObjectType.EqualsDelegate(AddAnimWine.ObjectEqualsAddAnimWine), new ObjectType.ExchangeDelegate(AddAnimWine.ExchangeAddAnimWine), null, null);
			SkillSlotTypeInfo = typeFamily.RegisterClassType(typeof(SkillSlot), "582f84e1-b6a3-49ca-b4a6-a9836fb37841", null, default(PacketFormats), new ObjectType.ReadDelegate(SkillSlot.ReadSkillSlot), new ObjectType.WriteDelegate(SkillSlot.WriteSkillSlot), new ObjectType.CloneDelegate(SkillSlot.CloneSkillSlot), new ObjectType.EqualsDelegate(SkillSlot.ObjectEqualsSkillSlot), new ObjectType.ExchangeDelegate(SkillSlot.ExchangeSkillSlot), null, null);
			// The family is handed to ObjectType only after all 40 registrations have been added
			// to it, so it holds every type listed in this method by the time it is registered.
			ObjectType.RegisterFamily(typeFamily);
			// RefineEffectModel is registered directly with ObjectType, outside the family. This
			// call passes only its Type, with no identifier string and no delegates, and its
			// result is not stored in a field.
			ObjectType.RegisterClassType(typeof(RefineEffectModel));
		}
	}
}
