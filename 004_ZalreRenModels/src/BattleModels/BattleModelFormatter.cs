/*
 * Builds one Melvitor.TypeFamily for the battle models, registers 80 class types and 17 enum types
 * with it, and keeps each returned type info in a public static field. Control enters through the
 * static Initialize, either directly or through the parameterless constructor, and a static flag
 * turns every call after the first into an immediate return. Each class type is registered
 * together with five static methods taken from that type, while each enum is registered with the
 * type alone. The family is passed to Melvitor.ObjectType only after all of its registrations have
 * run, and BattleModel is registered with ObjectType after that. Code that reads the fields
 * depends on Initialize having returned first.
 */
using Melvitor;

namespace ZalreRen.Models.BattleModels
{
    /// <summary>
    /// Registers every battle model type with one Melvitor type family. The static fields below hold
    /// the resulting type infos for other code to use directly. Creating an instance through
    /// IInitialize and calling Initialize directly have the same effect, and registration runs at
    /// most once either way.
    /// </summary>
    public class BattleModelFormatter : IInitialize
    {
		/// <summary>
		/// Holds the ClassTypeInfo that RegisterClassType returned for UnitProps. Like every field
		/// in this block, it stays null until Initialize has assigned it, so code that reads it
		/// before the first call to Initialize or to the constructor gets null.
		/// </summary>
		public static ClassTypeInfo UnitPropsTypeInfo;
		public static ClassTypeInfo UnitStatsTypeInfo;
		public static ClassTypeInfo UnitBuffInfoTypeInfo;
		public static ClassTypeInfo UnitActInfoTypeInfo;
		public static ClassTypeInfo UnitActExInfoTypeInfo;
		/// <summary>
		/// Each field's name is the registered type's name with TypeInfo appended.
		/// UnitActInfoSortTypeInfo therefore holds UnitActInfoSort, not an ordering of the
		/// UnitActInfo entries.
		/// </summary>
		public static ClassTypeInfo UnitActInfoSortTypeInfo;
		/// <summary>
		/// The enum registrations return an EnumTypeInfo rather than a ClassTypeInfo, so enum
		/// fields such as this one, for UnitActType, have a different declared type from their
		/// neighbours. Of the 97 fields, 17 are of this kind.
		/// </summary>
		public static EnumTypeInfo UnitActTypeTypeInfo;
		public static EnumTypeInfo BuffActPointTypeTypeInfo;
		public static EnumTypeInfo BattleStatusTypeInfo;
		/// <summary>
		/// The fields are listed in the same order as the registration calls in Initialize, one for
		/// one. This makes it easy to match a field to the call that fills it when adding or
		/// removing a type.
		/// </summary>
		public static ClassTypeInfo PassiveSkillAttrInfoTypeInfo;
		public static ClassTypeInfo DomanialSceneInfoTypeInfo;
		public static ClassTypeInfo ShieldInfoTypeInfo;
		public static ClassTypeInfo BuffCondInfoTypeInfo;
		public static ClassTypeInfo SkillInfoTypeInfo;
		public static ClassTypeInfo SkillTipsDesInfoTypeInfo;
		public static ClassTypeInfo SkillComboTimeInfoTypeInfo;
		public static ClassTypeInfo ComboTimeInfoTypeInfo;
		public static EnumTypeInfo SkillEffectActTypeTypeInfo;
		public static ClassTypeInfo SkillEffectInfoTypeInfo;
		public static EnumTypeInfo ActPointTypeTypeInfo;
		public static EnumTypeInfo SkillEffectTypeTypeInfo;
		public static ClassTypeInfo SkillFormulaInfoTypeInfo;
		public static EnumTypeInfo SkillDamageTypeTypeInfo;
		public static EnumTypeInfo ConditionTypeTypeInfo;
		/// <summary>
		/// This field holds the enum TargetType. The class Target goes into TargetTypeInfo on the
		/// next line. The two names differ only by one repeated word, and they are declared with
		/// different info types.
		/// </summary>
		public static EnumTypeInfo TargetTypeTypeInfo;
		/// <summary>
		/// Holds the info for the class Target, not for the enum TargetType. The field above holds
		/// the enum.
		/// </summary>
		public static ClassTypeInfo TargetTypeInfo;
		public static ClassTypeInfo TargetWeightTypeInfo;
		public static ClassTypeInfo TargetScopeTypeInfo;
		public static EnumTypeInfo ImpactTargetEnemyMyTypeInfo;
		public static EnumTypeInfo ImpactTargetScopeTypeInfo;
		public static EnumTypeInfo ImpactTypeTypeInfo;
		public static ClassTypeInfo ImpactEffectInfoTypeInfo;
		public static ClassTypeInfo UpSkillCostTypeInfo;
		public static ClassTypeInfo SkillEquipLvInfoTypeInfo;
		public static ClassTypeInfo XinfaEquipLvInfoTypeInfo;
		public static ClassTypeInfo WordSkillPoolInfoTypeInfo;
		public static ClassTypeInfo WordSkillPoolWeightInfoTypeInfo;
		public static ClassTypeInfo ConditionInfoTypeInfo;
		public static EnumTypeInfo SkillTypeTypeInfo;
		public static ClassTypeInfo SkillTypeIdInfoTypeInfo;
		public static ClassTypeInfo DomanialInfoTypeInfo;
		public static ClassTypeInfo PlayerRoutineInfoTypeInfo;
		public static ClassTypeInfo ExtraSkillEffectTypeInfo;
		public static ClassTypeInfo SkillTypeDescTypeInfo;
		public static ClassTypeInfo SkillLvDescTypeInfo;
		public static ClassTypeInfo SkillNextDescTypeInfo;
		public static ClassTypeInfo XinFaChangeAttrInfoTypeInfo;
		public static ClassTypeInfo SkillStepItemTypeInfo;
		public static ClassTypeInfo MoveStepInfoTypeInfo;
		public static ClassTypeInfo AtkStepInfoTypeInfo;
		public static ClassTypeInfo BeInjuredInfoTypeInfo;
		public static EnumTypeInfo RefObjTypeTypeInfo;
		public static ClassTypeInfo UnlockSkillNotifyTypeInfo;
		public static ClassTypeInfo UpdateSkillRoutineNotifyTypeInfo;
		/// <summary>
		/// The lowercase first letter matches the type onChallengeNotify exactly as the
		/// registration call spells it. OnChallengeResultNotifyTypeInfo, just below, belongs to a
		/// separate type.
		/// </summary>
		public static ClassTypeInfo onChallengeNotifyTypeInfo;
		public static ClassTypeInfo OnChallengeResultNotifyTypeInfo;
		public static ClassTypeInfo OnChallengeTypeInfo;
		public static ClassTypeInfo OnChallengeResultTypeInfo;
		public static ClassTypeInfo OnGetChallengeRewardTypeInfo;
		public static ClassTypeInfo OnGetChallengeRewardResultTypeInfo;
		/// <summary>
		/// From here down to OnLoadSkillItemResultTypeInfo, the fields come in pairs. Each type is
		/// followed by the type of the same name with Result appended, and each pair is filled by
		/// two consecutive calls in Initialize.
		/// </summary>
		public static ClassTypeInfo WearSkillEquipTypeInfo;
		public static ClassTypeInfo WearSkillEquipResultTypeInfo;
		public static ClassTypeInfo WearRoutineSkillTypeInfo;
		public static ClassTypeInfo WearRoutineSkillResultTypeInfo;
		public static ClassTypeInfo UnwieldRoutineSkillTypeInfo;
		public static ClassTypeInfo UnwieldRoutineSkillResultTypeInfo;
		public static ClassTypeInfo LvUpSkillEquipTypeInfo;
		public static ClassTypeInfo LvUpSkillEquipResultTypeInfo;
		public static ClassTypeInfo LvUpXinFaEquipTypeInfo;
		public static ClassTypeInfo LvUpXinFaEquipResultTypeInfo;
		public static ClassTypeInfo ShowedSkillEquipLvUpTypeInfo;
		public static ClassTypeInfo ShowedSkillEquipLvUpResultTypeInfo;
		public static ClassTypeInfo ActiveSkillEquipTypeInfo;
		public static ClassTypeInfo ActiveSkillEquipResultTypeInfo;
		public static ClassTypeInfo RemakeWordSkillTypeInfo;
		public static ClassTypeInfo RemakeWordSkillResultTypeInfo;
		public static ClassTypeInfo UseSkillCostItemTypeInfo;
		public static ClassTypeInfo UseSkillCostItemResultTypeInfo;
		public static ClassTypeInfo OnFightSettingTypeInfo;
		public static ClassTypeInfo OnFightSettingResultTypeInfo;
		public static ClassTypeInfo OnLoadSkillItemTypeInfo;
		public static ClassTypeInfo OnLoadSkillItemResultTypeInfo;
		/// <summary>
		/// BattleResultInfoTypeInfo and the fields after it, up to OtValueTypeInfo, are single
		/// types without a Result partner.
		/// </summary>
		public static ClassTypeInfo BattleResultInfoTypeInfo;
		public static ClassTypeInfo UnitHpTypeInfo;
		public static ClassTypeInfo UnitUseSkillInfoTypeInfo;
		public static ClassTypeInfo FightSettingTypeInfo;
		public static ClassTypeInfo UseSkillDataTypeInfo;
		public static ClassTypeInfo UseSkillDrugDataTypeInfo;
		/// <summary>
		/// BuffInfoTypeInfo and NormalBuffInfoTypeInfo hold infos from two separate class
		/// registrations. Nothing in this file relates the two types to each other.
		/// </summary>
		public static ClassTypeInfo BuffInfoTypeInfo;
		public static ClassTypeInfo NormalBuffInfoTypeInfo;
		/// <summary>
		/// These three enum fields are the last EnumTypeInfo fields in the class. Every field after
		/// them is a ClassTypeInfo.
		/// </summary>
		public static EnumTypeInfo BuffTypeTypeInfo;
		public static EnumTypeInfo BuffFlagTypeTypeInfo;
		public static EnumTypeInfo BuffCleanCondTypeInfo;
		public static ClassTypeInfo CostItemInfoTypeInfo;
		public static ClassTypeInfo KillMonsterInfoTypeInfo;
		public static ClassTypeInfo SimpleMeterUnitTypeInfo;
		/// <summary>
		/// This is the last of the 97 type-info fields. OtValue is also the last type added to the
		/// family before the family is handed to ObjectType.
		/// </summary>
		public static ClassTypeInfo OtValueTypeInfo;

		/// <summary>
		/// Guard for Initialize. Because it is static, one flag covers every instance and every
		/// direct call. Nothing in this class sets it back to false once it has been raised.
		/// </summary>
		static bool _init = false;

        /// <summary>
        /// An instance has no fields of its own, so constructing one only runs Initialize. Any
        /// construction after the first registration does nothing beyond allocating the object.
        /// </summary>
        public BattleModelFormatter()
        {
            // Routing through the static method means every new instance passes the same _init
            // check. Only the first call does the registration, whether it comes from here or from
            // elsewhere.
            Initialize();
        }

        /// <summary>
        /// Runs the whole registration on its first call and returns at once on each later call.
        /// The steps run in this order: raise the guard, create the family, register every class
        /// and enum and store each result, hand the family to ObjectType, then register
        /// BattleModel.
        /// </summary>
        public static void Initialize()
		{
			// Checked before any other work, so after the first call no second TypeFamily is
			// created and no type is registered twice. For example, a first call at startup runs
			// all 97 registrations. A later new BattleModelFormatter() reads _init as true and
			// leaves every field as it is.
			if (_init)
				return;

			// The flag is raised before registration starts, not after it finishes. If a
			// registration call throws, the exception leaves Initialize with some fields assigned
			// and the rest still null, and any later call returns early without retrying. A call
			// made while registration is still under way also returns at once and sees only the
			// fields assigned so far.
			_init = true;

			// The family is built from two strings: a GUID-formatted first argument and the full
			// name of the BattleModel class as the second. Every RegisterClassType and
			// RegisterEnumType call below goes through this one local. After RegisterFamily, this
			// class keeps no reference to the family.
			var fam = new Melvitor.TypeFamily("1adcd863-c946-474e-8de9-9261591f408a", "ZalreRen.Models.BattleModels.BattleModel");

			// Each class registration passes eleven arguments: the type, its own GUID-formatted
			// string, null, PacketFormats.None, five static methods of the type, and two trailing
			// nulls. The five methods are named Read, Write, Clone, ObjectEquals and Exchange,
			// each followed by the type name. Because the methods are named here as method groups,
			// a type that lacks one of them fails to compile at this call rather than failing at
			// run time.
			UnitPropsTypeInfo = fam.RegisterClassType(typeof(UnitProps), "8705e833-c400-4cc6-9f24-f777827db098", null, Melvitor.PacketFormats.None, UnitProps.ReadUnitProps, UnitProps.WriteUnitProps, UnitProps.CloneUnitProps, UnitProps.ObjectEqualsUnitProps, UnitProps.ExchangeUnitProps, null, null);
			// Same shape as the line above. Adding a class to the family takes a field, a call in
			// this form with its own string, and the five static methods on the type.
			UnitStatsTypeInfo = fam.RegisterClassType(typeof(UnitStats), "2ca43704-e901-4fc6-9a33-163750addbb7", null, Melvitor.PacketFormats.None, UnitStats.ReadUnitStats, UnitStats.WriteUnitStats, UnitStats.CloneUnitStats, UnitStats.ObjectEqualsUnitStats, UnitStats.ExchangeUnitStats, null, null);
			UnitBuffInfoTypeInfo = fam.RegisterClassType(typeof(UnitBuffInfo), "0c9004f0-bc8f-4c7d-9c00-9f7d9b566e94", null, Melvitor.PacketFormats.None, UnitBuffInfo.ReadUnitBuffInfo, UnitBuffInfo.WriteUnitBuffInfo, UnitBuffInfo.CloneUnitBuffInfo, UnitBuffInfo.ObjectEqualsUnitBuffInfo, UnitBuffInfo.ExchangeUnitBuffInfo, null, null);
			UnitActInfoTypeInfo = fam.RegisterClassType(typeof(UnitActInfo), "a05e9d0e-6f73-4d8d-9d5e-b1dc3c0fb0dd", null, Melvitor.PacketFormats.None, UnitActInfo.ReadUnitActInfo, UnitActInfo.WriteUnitActInfo, UnitActInfo.CloneUnitActInfo, UnitActInfo.ObjectEqualsUnitActInfo, UnitActInfo.ExchangeUnitActInfo, null, null);
			UnitActExInfoTypeInfo = fam.RegisterClassType(typeof(UnitActExInfo), "65374bfb-4603-4d6a-9695-a4f4596b3330", null, Melvitor.PacketFormats.None, UnitActExInfo.ReadUnitActExInfo, UnitActExInfo.WriteUnitActExInfo, UnitActExInfo.CloneUnitActExInfo, UnitActExInfo.ObjectEqualsUnitActExInfo, UnitActExInfo.ExchangeUnitActExInfo, null, null);
			UnitActInfoSortTypeInfo = fam.RegisterClassType(typeof(UnitActInfoSort), "97d4f49b-df1b-43d2-a27d-fc660c0404db", null, Melvitor.PacketFormats.None, UnitActInfoSort.ReadUnitActInfoSort, UnitActInfoSort.WriteUnitActInfoSort, UnitActInfoSort.CloneUnitActInfoSort, UnitActInfoSort.ObjectEqualsUnitActInfoSort, UnitActInfoSort.ExchangeUnitActInfoSort, null, null);

			// Enums are registered with four arguments only: the type, its own GUID-formatted
			// string, null and PacketFormats.None. No read, write, clone, equality or exchange
			// methods are passed for them.
			UnitActTypeTypeInfo = fam.RegisterEnumType(typeof(UnitActType), "cf6ff991-4791-40a4-847a-b0d5dac2b6c6", null, Melvitor.PacketFormats.None);
			BuffActPointTypeTypeInfo = fam.RegisterEnumType(typeof(BuffActPointType), "60e4f908-7e1d-4bdf-bb41-b5676d65e595", null, Melvitor.PacketFormats.None);

			// The blank lines between groups of calls do not change behaviour. Registration runs
			// strictly top to bottom, so BattleStatus is registered after the two enums above and
			// before PassiveSkillAttrInfo.
			BattleStatusTypeInfo = fam.RegisterEnumType(typeof(BattleStatus), "8f80e6d4-217b-422f-a592-d9ebd1a33f14", null, Melvitor.PacketFormats.None);
			PassiveSkillAttrInfoTypeInfo = fam.RegisterClassType(typeof(PassiveSkillAttrInfo), "c6a18f50-3a63-4459-aa05-775d5a479839", null, Melvitor.PacketFormats.None, PassiveSkillAttrInfo.ReadPassiveSkillAttrInfo, PassiveSkillAttrInfo.WritePassiveSkillAttrInfo, PassiveSkillAttrInfo.ClonePassiveSkillAttrInfo, PassiveSkillAttrInfo.ObjectEqualsPassiveSkillAttrInfo, PassiveSkillAttrInfo.ExchangePassiveSkillAttrInfo, null, null);
			DomanialSceneInfoTypeInfo = fam.RegisterClassType(typeof(DomanialSceneInfo), "4b506458-a60c-4ab0-a432-c3e84e760635", null, Melvitor.PacketFormats.None, DomanialSceneInfo.ReadDomanialSceneInfo, DomanialSceneInfo.WriteDomanialSceneInfo, DomanialSceneInfo.CloneDomanialSceneInfo, DomanialSceneInfo.ObjectEqualsDomanialSceneInfo, DomanialSceneInfo.ExchangeDomanialSceneInfo, null, null);
			ShieldInfoTypeInfo = fam.RegisterClassType(typeof(ShieldInfo), "1b3bcf06-f72a-4517-97b9-6e231cde15a9", null, Melvitor.PacketFormats.None, ShieldInfo.ReadShieldInfo, ShieldInfo.WriteShieldInfo, ShieldInfo.CloneShieldInfo, ShieldInfo.ObjectEqualsShieldInfo, ShieldInfo.ExchangeShieldInfo, null, null);
			BuffCondInfoTypeInfo = fam.RegisterClassType(typeof(BuffCondInfo), "69eeabc2-de94-4624-a136-3ffff22c7888", null, Melvitor.PacketFormats.None, BuffCondInfo.ReadBuffCondInfo, BuffCondInfo.WriteBuffCondInfo, BuffCondInfo.CloneBuffCondInfo, BuffCondInfo.ObjectEqualsBuffCondInfo, BuffCondInfo.ExchangeBuffCondInfo, null, null);
			SkillInfoTypeInfo = fam.RegisterClassType(typeof(SkillInfo), "a0d0a052-b92b-4de1-8a16-c390afb22574", null, Melvitor.PacketFormats.None, SkillInfo.ReadSkillInfo, SkillInfo.WriteSkillInfo, SkillInfo.CloneSkillInfo, SkillInfo.ObjectEqualsSkillInfo, SkillInfo.ExchangeSkillInfo, null, null);
			SkillTipsDesInfoTypeInfo = fam.RegisterClassType(typeof(SkillTipsDesInfo), "3831cd3a-01fc-448b-8ccf-97b411e5e19b", null, Melvitor.PacketFormats.None, SkillTipsDesInfo.ReadSkillTipsDesInfo, SkillTipsDesInfo.WriteSkillTipsDesInfo, SkillTipsDesInfo.CloneSkillTipsDesInfo, SkillTipsDesInfo.ObjectEqualsSkillTipsDesInfo, SkillTipsDesInfo.ExchangeSkillTipsDesInfo, null, null);
			SkillComboTimeInfoTypeInfo = fam.RegisterClassType(typeof(SkillComboTimeInfo), "f8d15b53-0b59-48de-bc70-c1957ef22857", null, Melvitor.PacketFormats.None, SkillComboTimeInfo.ReadSkillComboTimeInfo, SkillComboTimeInfo.WriteSkillComboTimeInfo, SkillComboTimeInfo.CloneSkillComboTimeInfo, SkillComboTimeInfo.ObjectEqualsSkillComboTimeInfo, SkillComboTimeInfo.ExchangeSkillComboTimeInfo, null, null);
			ComboTimeInfoTypeInfo = fam.RegisterClassType(typeof(ComboTimeInfo), "d12887cd-19f3-4e57-9b65-051dd0b362e4", null, Melvitor.PacketFormats.None, ComboTimeInfo.ReadComboTimeInfo, ComboTimeInfo.WriteComboTimeInfo, ComboTimeInfo.CloneComboTimeInfo, ComboTimeInfo.ObjectEqualsComboTimeInfo, ComboTimeInfo.ExchangeComboTimeInfo, null, null);
			// The enum SkillEffectActType sits between the class ComboTimeInfo and the class
			// SkillEffectInfo. Its result goes into an EnumTypeInfo field, while its neighbours go
			// into ClassTypeInfo fields.
			SkillEffectActTypeTypeInfo = fam.RegisterEnumType(typeof(SkillEffectActType), "ae57cd07-bffe-40d9-a3b7-5a35ff789332", null, Melvitor.PacketFormats.None);

			SkillEffectInfoTypeInfo = fam.RegisterClassType(typeof(SkillEffectInfo), "7baa24f7-1411-4b59-875c-1023d86ddbfb", null, Melvitor.PacketFormats.None, SkillEffectInfo.ReadSkillEffectInfo, SkillEffectInfo.WriteSkillEffectInfo, SkillEffectInfo.CloneSkillEffectInfo, SkillEffectInfo.ObjectEqualsSkillEffectInfo, SkillEffectInfo.ExchangeSkillEffectInfo, null, null);
			ActPointTypeTypeInfo = fam.RegisterEnumType(typeof(ActPointType), "8fdb7dc7-95d6-4d39-9b0b-74b5f4966020", null, Melvitor.PacketFormats.None);
			SkillEffectTypeTypeInfo = fam.RegisterEnumType(typeof(SkillEffectType), "bdd34cf5-0317-4026-baef-588427befa22", null, Melvitor.PacketFormats.None);
			SkillFormulaInfoTypeInfo = fam.RegisterClassType(typeof(SkillFormulaInfo), "f99a1528-bf89-4d4e-a174-d183ad36c83e", null, Melvitor.PacketFormats.None, SkillFormulaInfo.ReadSkillFormulaInfo, SkillFormulaInfo.WriteSkillFormulaInfo, SkillFormulaInfo.CloneSkillFormulaInfo, SkillFormulaInfo.ObjectEqualsSkillFormulaInfo, SkillFormulaInfo.ExchangeSkillFormulaInfo, null, null);
			SkillDamageTypeTypeInfo = fam.RegisterEnumType(typeof(SkillDamageType), "72fde7dc-96ce-4499-9123-ed3d10be14ea", null, Melvitor.PacketFormats.None);
			ConditionTypeTypeInfo = fam.RegisterEnumType(typeof(ConditionType), "5f364dbf-a542-4edb-bf1f-87e46cb379c4", null, Melvitor.PacketFormats.None);
			// The enum TargetType is registered here into TargetTypeTypeInfo. The class Target is
			// registered on the next non-blank line into TargetTypeInfo.
			TargetTypeTypeInfo = fam.RegisterEnumType(typeof(TargetType), "da10bab0-4fde-49d8-a439-7ccf2ee108d2", null, Melvitor.PacketFormats.None);

			TargetTypeInfo = fam.RegisterClassType(typeof(Target), "1b681190-0f2d-42ca-84a0-bc10438f04c6", null, Melvitor.PacketFormats.None, Target.ReadTarget, Target.WriteTarget, Target.CloneTarget, Target.ObjectEqualsTarget, Target.ExchangeTarget, null, null);
			TargetWeightTypeInfo = fam.RegisterClassType(typeof(TargetWeight), "e6e92e60-4c1b-4548-b782-69743607fc9e", null, Melvitor.PacketFormats.None, TargetWeight.ReadTargetWeight, TargetWeight.WriteTargetWeight, TargetWeight.CloneTargetWeight, TargetWeight.ObjectEqualsTargetWeight, TargetWeight.ExchangeTargetWeight, null, null);
			TargetScopeTypeInfo = fam.RegisterClassType(typeof(TargetScope), "1cd5de2a-18dd-44b3-877a-cd0b2ae5295c", null, Melvitor.PacketFormats.None, TargetScope.ReadTargetScope, TargetScope.WriteTargetScope, TargetScope.CloneTargetScope, TargetScope.ObjectEqualsTargetScope, TargetScope.ExchangeTargetScope, null, null);
			// Three enums related to Impact are registered back to back, followed by the class
			// ImpactEffectInfo. Each one fills its own field.
			ImpactTargetEnemyMyTypeInfo = fam.RegisterEnumType(typeof(ImpactTargetEnemyMy), "fd580b35-03f0-4c98-8fa1-0c87088eb224", null, Melvitor.PacketFormats.None);
			ImpactTargetScopeTypeInfo = fam.RegisterEnumType(typeof(ImpactTargetScope), "504dcbc0-2eba-4858-bf26-01acf53c8cc8", null, Melvitor.PacketFormats.None);
			ImpactTypeTypeInfo = fam.RegisterEnumType(typeof(ImpactType), "87dd97d2-1356-4e99-82a2-aa336afb4e09", null, Melvitor.PacketFormats.None);
			ImpactEffectInfoTypeInfo = fam.RegisterClassType(typeof(ImpactEffectInfo), "4a8fe69b-0f5f-42a2-a660-b5da5f972e15", null, Melvitor.PacketFormats.None, ImpactEffectInfo.ReadImpactEffectInfo, ImpactEffectInfo.WriteImpactEffectInfo, ImpactEffectInfo.CloneImpactEffectInfo, ImpactEffectInfo.ObjectEqualsImpactEffectInfo, ImpactEffectInfo.ExchangeImpactEffectInfo, null, null);
			UpSkillCostTypeInfo = fam.RegisterClassType(typeof(UpSkillCost), "003b0e7d-fc54-474b-bb0a-7490ac38f058", null, Melvitor.PacketFormats.None, UpSkillCost.ReadUpSkillCost, UpSkillCost.WriteUpSkillCost, UpSkillCost.CloneUpSkillCost, UpSkillCost.ObjectEqualsUpSkillCost, UpSkillCost.ExchangeUpSkillCost, null, null);
			SkillEquipLvInfoTypeInfo = fam.RegisterClassType(typeof(SkillEquipLvInfo), "10ff7d6f-96fc-45b4-9f38-320402d2427e", null, Melvitor.PacketFormats.None, SkillEquipLvInfo.ReadSkillEquipLvInfo, SkillEquipLvInfo.WriteSkillEquipLvInfo, SkillEquipLvInfo.CloneSkillEquipLvInfo, SkillEquipLvInfo.ObjectEqualsSkillEquipLvInfo, SkillEquipLvInfo.ExchangeSkillEquipLvInfo, null, null);
			XinfaEquipLvInfoTypeInfo = fam.RegisterClassType(typeof(XinfaEquipLvInfo), "abf8eac8-8caa-4546-8c2a-f7f015c2a002", null, Melvitor.PacketFormats.None, XinfaEquipLvInfo.ReadXinfaEquipLvInfo, XinfaEquipLvInfo.WriteXinfaEquipLvInfo, XinfaEquipLvInfo.CloneXinfaEquipLvInfo, XinfaEquipLvInfo.ObjectEqualsXinfaEquipLvInfo, XinfaEquipLvInfo.ExchangeXinfaEquipLvInfo, null, null);
			WordSkillPoolInfoTypeInfo = fam.RegisterClassType(typeof(WordSkillPoolInfo), "bd30e085-5f99-4fe3-b72f-24e26135b8bd", null, Melvitor.PacketFormats.None, WordSkillPoolInfo.ReadWordSkillPoolInfo, WordSkillPoolInfo.WriteWordSkillPoolInfo, WordSkillPoolInfo.CloneWordSkillPoolInfo, WordSkillPoolInfo.ObjectEqualsWordSkillPoolInfo, WordSkillPoolInfo.ExchangeWordSkillPoolInfo, null, null);
			WordSkillPoolWeightInfoTypeInfo = fam.RegisterClassType(typeof(WordSkillPoolWeightInfo), "73ca322a-ab10-4c43-9ae5-52b10e710315", null, Melvitor.PacketFormats.None, WordSkillPoolWeightInfo.ReadWordSkillPoolWeightInfo, WordSkillPoolWeightInfo.WriteWordSkillPoolWeightInfo, WordSkillPoolWeightInfo.CloneWordSkillPoolWeightInfo, WordSkillPoolWeightInfo.ObjectEqualsWordSkillPoolWeightInfo, WordSkillPoolWeightInfo.ExchangeWordSkillPoolWeightInfo, null, null);
			ConditionInfoTypeInfo = fam.RegisterClassType(typeof(ConditionInfo), "0da45dee-1768-4cd3-a471-48029707148d", null, Melvitor.PacketFormats.None, ConditionInfo.ReadConditionInfo, ConditionInfo.WriteConditionInfo, ConditionInfo.CloneConditionInfo, ConditionInfo.ObjectEqualsConditionInfo, ConditionInfo.ExchangeConditionInfo, null, null);

			// The enum SkillType and the class SkillTypeIdInfo are registered back to back. Their
			// fields differ in declared info type: EnumTypeInfo for the first, ClassTypeInfo for
			// the second.
			SkillTypeTypeInfo = fam.RegisterEnumType(typeof(SkillType), "6f6d376e-1b04-4d1d-a74f-6bcb5e4f3bc5", null, Melvitor.PacketFormats.None);
			SkillTypeIdInfoTypeInfo = fam.RegisterClassType(typeof(SkillTypeIdInfo), "db56b140-87d0-49f6-9227-01f5cf270d91", null, Melvitor.PacketFormats.None, SkillTypeIdInfo.ReadSkillTypeIdInfo, SkillTypeIdInfo.WriteSkillTypeIdInfo, SkillTypeIdInfo.CloneSkillTypeIdInfo, SkillTypeIdInfo.ObjectEqualsSkillTypeIdInfo, SkillTypeIdInfo.ExchangeSkillTypeIdInfo, null, null);
			DomanialInfoTypeInfo = fam.RegisterClassType(typeof(DomanialInfo), "ea40f66b-0a23-4c82-865c-f59bae846697", null, Melvitor.PacketFormats.None, DomanialInfo.ReadDomanialInfo, DomanialInfo.WriteDomanialInfo, DomanialInfo.CloneDomanialInfo, DomanialInfo.ObjectEqualsDomanialInfo, DomanialInfo.ExchangeDomanialInfo, null, null);
			PlayerRoutineInfoTypeInfo = fam.RegisterClassType(typeof(PlayerRoutineInfo), "962f2eff-73fd-4ddc-9847-c82cfa8d493a", null, Melvitor.PacketFormats.None, PlayerRoutineInfo.ReadPlayerRoutineInfo, PlayerRoutineInfo.WritePlayerRoutineInfo, PlayerRoutineInfo.ClonePlayerRoutineInfo, PlayerRoutineInfo.ObjectEqualsPlayerRoutineInfo, PlayerRoutineInfo.ExchangePlayerRoutineInfo, null, null);
			ExtraSkillEffectTypeInfo = fam.RegisterClassType(typeof(ExtraSkillEffect), "a253299a-ffe7-47fa-9749-14f976947b20", null, Melvitor.PacketFormats.None, ExtraSkillEffect.ReadExtraSkillEffect, ExtraSkillEffect.WriteExtraSkillEffect, ExtraSkillEffect.CloneExtraSkillEffect, ExtraSkillEffect.ObjectEqualsExtraSkillEffect, ExtraSkillEffect.ExchangeExtraSkillEffect, null, null);
			SkillTypeDescTypeInfo = fam.RegisterClassType(typeof(SkillTypeDesc), "ceed21e4-7e2a-4e2e-9808-a408958248fc", null, Melvitor.PacketFormats.None, SkillTypeDesc.ReadSkillTypeDesc, SkillTypeDesc.WriteSkillTypeDesc, SkillTypeDesc.CloneSkillTypeDesc, SkillTypeDesc.ObjectEqualsSkillTypeDesc, SkillTypeDesc.ExchangeSkillTypeDesc, null, null);
			SkillLvDescTypeInfo = fam.RegisterClassType(typeof(SkillLvDesc), "06701c0b-2985-45c6-b801-741c8a5f131a", null, Melvitor.PacketFormats.None, SkillLvDesc.ReadSkillLvDesc, SkillLvDesc.WriteSkillLvDesc, SkillLvDesc.CloneSkillLvDesc, SkillLvDesc.ObjectEqualsSkillLvDesc, SkillLvDesc.ExchangeSkillLvDesc, null, null);
			SkillNextDescTypeInfo = fam.RegisterClassType(typeof(SkillNextDesc), "681b3298-f3ae-42bb-8413-92f66f9bdef8", null, Melvitor.PacketFormats.None, SkillNextDesc.ReadSkillNextDesc, SkillNextDesc.WriteSkillNextDesc, SkillNextDesc.CloneSkillNextDesc, SkillNextDesc.ObjectEqualsSkillNextDesc, SkillNextDesc.ExchangeSkillNextDesc, null, null);
			XinFaChangeAttrInfoTypeInfo = fam.RegisterClassType(typeof(XinFaChangeAttrInfo), "a41cf12f-8198-426b-ae4c-b47bfeb053a9", null, Melvitor.PacketFormats.None, XinFaChangeAttrInfo.ReadXinFaChangeAttrInfo, XinFaChangeAttrInfo.WriteXinFaChangeAttrInfo, XinFaChangeAttrInfo.CloneXinFaChangeAttrInfo, XinFaChangeAttrInfo.ObjectEqualsXinFaChangeAttrInfo, XinFaChangeAttrInfo.ExchangeXinFaChangeAttrInfo, null, null);
			SkillStepItemTypeInfo = fam.RegisterClassType(typeof(SkillStepItem), "435f20f1-0552-4c5b-8d65-2efc09eb6155", null, Melvitor.PacketFormats.None, SkillStepItem.ReadSkillStepItem, SkillStepItem.WriteSkillStepItem, SkillStepItem.CloneSkillStepItem, SkillStepItem.ObjectEqualsSkillStepItem, SkillStepItem.ExchangeSkillStepItem, null, null);
			MoveStepInfoTypeInfo = fam.RegisterClassType(typeof(MoveStepInfo), "20ef166a-dc9d-4a0c-9a20-d2953671fb78", null, Melvitor.PacketFormats.None, MoveStepInfo.ReadMoveStepInfo, MoveStepInfo.WriteMoveStepInfo, MoveStepInfo.CloneMoveStepInfo, MoveStepInfo.ObjectEqualsMoveStepInfo, MoveStepInfo.ExchangeMoveStepInfo, null, null);
			AtkStepInfoTypeInfo = fam.RegisterClassType(typeof(AtkStepInfo), "c2fc1266-ed35-4c28-9886-89cf6f524e20", null, Melvitor.PacketFormats.None, AtkStepInfo.ReadAtkStepInfo, AtkStepInfo.WriteAtkStepInfo, AtkStepInfo.CloneAtkStepInfo, AtkStepInfo.ObjectEqualsAtkStepInfo, AtkStepInfo.ExchangeAtkStepInfo, null, null);
			BeInjuredInfoTypeInfo = fam.RegisterClassType(typeof(BeInjuredInfo), "d3065f03-c2cf-4e3d-8624-9eb832423ddb", null, Melvitor.PacketFormats.None, BeInjuredInfo.ReadBeInjuredInfo, BeInjuredInfo.WriteBeInjuredInfo, BeInjuredInfo.CloneBeInjuredInfo, BeInjuredInfo.ObjectEqualsBeInjuredInfo, BeInjuredInfo.ExchangeBeInjuredInfo, null, null);
			// RefObjType is the only enum registered among the long run of class registrations
			// that follows the step and injury types.
			RefObjTypeTypeInfo = fam.RegisterEnumType(typeof(RefObjType), "3fa924af-f0f5-446c-aaf9-cefc3f8c26f4", null, Melvitor.PacketFormats.None);
			UnlockSkillNotifyTypeInfo = fam.RegisterClassType(typeof(UnlockSkillNotify), "2c188abc-a77f-495a-9085-91a27356e123", null, Melvitor.PacketFormats.None, UnlockSkillNotify.ReadUnlockSkillNotify, UnlockSkillNotify.WriteUnlockSkillNotify, UnlockSkillNotify.CloneUnlockSkillNotify, UnlockSkillNotify.ObjectEqualsUnlockSkillNotify, UnlockSkillNotify.ExchangeUnlockSkillNotify, null, null);
			UpdateSkillRoutineNotifyTypeInfo = fam.RegisterClassType(typeof(UpdateSkillRoutineNotify), "ec692b11-aa7e-4bb1-85bb-aac1b6d5d780", null, Melvitor.PacketFormats.None, UpdateSkillRoutineNotify.ReadUpdateSkillRoutineNotify, UpdateSkillRoutineNotify.WriteUpdateSkillRoutineNotify, UpdateSkillRoutineNotify.CloneUpdateSkillRoutineNotify, UpdateSkillRoutineNotify.ObjectEqualsUpdateSkillRoutineNotify, UpdateSkillRoutineNotify.ExchangeUpdateSkillRoutineNotify, null, null);
			// The type onChallengeNotify begins with a lowercase letter, and its five method names
			// keep that spelling after the prefix, for example ReadonChallengeNotify. Renaming the
			// type therefore means renaming all five methods, this call and the field.
			onChallengeNotifyTypeInfo = fam.RegisterClassType(typeof(onChallengeNotify), "d95edf79-4912-44fd-acce-9ccb887c37c7", null, Melvitor.PacketFormats.None, onChallengeNotify.ReadonChallengeNotify, onChallengeNotify.WriteonChallengeNotify, onChallengeNotify.CloneonChallengeNotify, onChallengeNotify.ObjectEqualsonChallengeNotify, onChallengeNotify.ExchangeonChallengeNotify, null, null);
			OnChallengeResultNotifyTypeInfo = fam.RegisterClassType(typeof(OnChallengeResultNotify), "216bd062-d723-46c2-a5cb-ef05ab3ebf17", null, Melvitor.PacketFormats.None, OnChallengeResultNotify.ReadOnChallengeResultNotify, OnChallengeResultNotify.WriteOnChallengeResultNotify, OnChallengeResultNotify.CloneOnChallengeResultNotify, OnChallengeResultNotify.ObjectEqualsOnChallengeResultNotify, OnChallengeResultNotify.ExchangeOnChallengeResultNotify, null, null);
			// OnChallenge and OnChallengeResult are two distinct types, each with its own string
			// and its own five methods, registered in that order.
			OnChallengeTypeInfo = fam.RegisterClassType(typeof(OnChallenge), "7490a93b-8ce5-459a-a3d2-f17cdce3f082", null, Melvitor.PacketFormats.None, OnChallenge.ReadOnChallenge, OnChallenge.WriteOnChallenge, OnChallenge.CloneOnChallenge, OnChallenge.ObjectEqualsOnChallenge, OnChallenge.ExchangeOnChallenge, null, null);
			OnChallengeResultTypeInfo = fam.RegisterClassType(typeof(OnChallengeResult), "22ceaae0-e9e1-490a-937d-91a950564548", null, Melvitor.PacketFormats.None, OnChallengeResult.ReadOnChallengeResult, OnChallengeResult.WriteOnChallengeResult, OnChallengeResult.CloneOnChallengeResult, OnChallengeResult.ObjectEqualsOnChallengeResult, OnChallengeResult.ExchangeOnChallengeResult, null, null);
			OnGetChallengeRewardTypeInfo = fam.RegisterClassType(typeof(OnGetChallengeReward), "31625e83-ac7c-424e-a85e-b3adfa2f994e", null, Melvitor.PacketFormats.None, OnGetChallengeReward.ReadOnGetChallengeReward, OnGetChallengeReward.WriteOnGetChallengeReward, OnGetChallengeReward.CloneOnGetChallengeReward, OnGetChallengeReward.ObjectEqualsOnGetChallengeReward, OnGetChallengeReward.ExchangeOnGetChallengeReward, null, null);
			OnGetChallengeRewardResultTypeInfo = fam.RegisterClassType(typeof(OnGetChallengeRewardResult), "31adb4c7-5ca2-4838-ab9d-9f70f45ba802", null, Melvitor.PacketFormats.None, OnGetChallengeRewardResult.ReadOnGetChallengeRewardResult, OnGetChallengeRewardResult.WriteOnGetChallengeRewardResult, OnGetChallengeRewardResult.CloneOnGetChallengeRewardResult, OnGetChallengeRewardResult.ObjectEqualsOnGetChallengeRewardResult, OnGetChallengeRewardResult.ExchangeOnGetChallengeRewardResult, null, null);
			// Each pair from here through OnLoadSkillItemResult is registered by two consecutive
			// calls: the base type first, then its Result type. This follows the order of the
			// fields.
			WearSkillEquipTypeInfo = fam.RegisterClassType(typeof(WearSkillEquip), "70c623c5-9b15-4e26-94b7-48a14c6e561b", null, Melvitor.PacketFormats.None, WearSkillEquip.ReadWearSkillEquip, WearSkillEquip.WriteWearSkillEquip, WearSkillEquip.CloneWearSkillEquip, WearSkillEquip.ObjectEqualsWearSkillEquip, WearSkillEquip.ExchangeWearSkillEquip, null, null);
			WearSkillEquipResultTypeInfo = fam.RegisterClassType(typeof(WearSkillEquipResult), "c8741641-252c-44d0-b9de-f690bc6b4fc5", null, Melvitor.PacketFormats.None, WearSkillEquipResult.ReadWearSkillEquipResult, WearSkillEquipResult.WriteWearSkillEquipResult, WearSkillEquipResult.CloneWearSkillEquipResult, WearSkillEquipResult.ObjectEqualsWearSkillEquipResult, WearSkillEquipResult.ExchangeWearSkillEquipResult, null, null);
			WearRoutineSkillTypeInfo = fam.RegisterClassType(typeof(WearRoutineSkill), "af67c13c-92e5-4d7c-b8b3-52ec285a5219", null, Melvitor.PacketFormats.None, WearRoutineSkill.ReadWearRoutineSkill, WearRoutineSkill.WriteWearRoutineSkill, WearRoutineSkill.CloneWearRoutineSkill, WearRoutineSkill.ObjectEqualsWearRoutineSkill, WearRoutineSkill.ExchangeWearRoutineSkill, null, null);
			WearRoutineSkillResultTypeInfo = fam.RegisterClassType(typeof(WearRoutineSkillResult), "e43d2e69-0113-4190-a6a9-e0a9e02fbd07", null, Melvitor.PacketFormats.None, WearRoutineSkillResult.ReadWearRoutineSkillResult, WearRoutineSkillResult.WriteWearRoutineSkillResult, WearRoutineSkillResult.CloneWearRoutineSkillResult, WearRoutineSkillResult.ObjectEqualsWearRoutineSkillResult, WearRoutineSkillResult.ExchangeWearRoutineSkillResult, null, null);
			UnwieldRoutineSkillTypeInfo = fam.RegisterClassType(typeof(UnwieldRoutineSkill), "4fc29c67-fe01-420f-9a18-94644d6c5942", null, Melvitor.PacketFormats.None, UnwieldRoutineSkill.ReadUnwieldRoutineSkill, UnwieldRoutineSkill.WriteUnwieldRoutineSkill, UnwieldRoutineSkill.CloneUnwieldRoutineSkill, UnwieldRoutineSkill.ObjectEqualsUnwieldRoutineSkill, UnwieldRoutineSkill.ExchangeUnwieldRoutineSkill, null, null);
			UnwieldRoutineSkillResultTypeInfo = fam.RegisterClassType(typeof(UnwieldRoutineSkillResult), "5c467366-e839-4d35-a8ad-cbb0c436c875", null, Melvitor.PacketFormats.None, UnwieldRoutineSkillResult.ReadUnwieldRoutineSkillResult, UnwieldRoutineSkillResult.WriteUnwieldRoutineSkillResult, UnwieldRoutineSkillResult.CloneUnwieldRoutineSkillResult, UnwieldRoutineSkillResult.ObjectEqualsUnwieldRoutineSkillResult, UnwieldRoutineSkillResult.ExchangeUnwieldRoutineSkillResult, null, null);
			LvUpSkillEquipTypeInfo = fam.RegisterClassType(typeof(LvUpSkillEquip), "40c9b1d7-e7b1-43c7-9feb-816f8fefc7b8", null, Melvitor.PacketFormats.None, LvUpSkillEquip.ReadLvUpSkillEquip, LvUpSkillEquip.WriteLvUpSkillEquip, LvUpSkillEquip.CloneLvUpSkillEquip, LvUpSkillEquip.ObjectEqualsLvUpSkillEquip, LvUpSkillEquip.ExchangeLvUpSkillEquip, null, null);
			LvUpSkillEquipResultTypeInfo = fam.RegisterClassType(typeof(LvUpSkillEquipResult), "d6af43a5-a049-4982-bb75-60706ad1a743", null, Melvitor.PacketFormats.None, LvUpSkillEquipResult.ReadLvUpSkillEquipResult, LvUpSkillEquipResult.WriteLvUpSkillEquipResult, LvUpSkillEquipResult.CloneLvUpSkillEquipResult, LvUpSkillEquipResult.ObjectEqualsLvUpSkillEquipResult, LvUpSkillEquipResult.ExchangeLvUpSkillEquipResult, null, null);
			LvUpXinFaEquipTypeInfo = fam.RegisterClassType(typeof(LvUpXinFaEquip), "60bb36fd-7b3c-47ec-aaff-a7c18f2f5303", null, Melvitor.PacketFormats.None, LvUpXinFaEquip.ReadLvUpXinFaEquip, LvUpXinFaEquip.WriteLvUpXinFaEquip, LvUpXinFaEquip.CloneLvUpXinFaEquip, LvUpXinFaEquip.ObjectEqualsLvUpXinFaEquip, LvUpXinFaEquip.ExchangeLvUpXinFaEquip, null, null);
			LvUpXinFaEquipResultTypeInfo = fam.RegisterClassType(typeof(LvUpXinFaEquipResult), "c57e585d-e325-4b0a-948a-79062df0311f", null, Melvitor.PacketFormats.None, LvUpXinFaEquipResult.ReadLvUpXinFaEquipResult, LvUpXinFaEquipResult.WriteLvUpXinFaEquipResult, LvUpXinFaEquipResult.CloneLvUpXinFaEquipResult, LvUpXinFaEquipResult.ObjectEqualsLvUpXinFaEquipResult, LvUpXinFaEquipResult.ExchangeLvUpXinFaEquipResult, null, null);
			ShowedSkillEquipLvUpTypeInfo = fam.RegisterClassType(typeof(ShowedSkillEquipLvUp), "eaad603c-4130-4365-bf0c-446e4b5aac18", null, Melvitor.PacketFormats.None, ShowedSkillEquipLvUp.ReadShowedSkillEquipLvUp, ShowedSkillEquipLvUp.WriteShowedSkillEquipLvUp, ShowedSkillEquipLvUp.CloneShowedSkillEquipLvUp, ShowedSkillEquipLvUp.ObjectEqualsShowedSkillEquipLvUp, ShowedSkillEquipLvUp.ExchangeShowedSkillEquipLvUp, null, null);
			ShowedSkillEquipLvUpResultTypeInfo = fam.RegisterClassType(typeof(ShowedSkillEquipLvUpResult), "54c2513a-7967-45cd-a3fe-36b6d6d12e1d", null, Melvitor.PacketFormats.None, ShowedSkillEquipLvUpResult.ReadShowedSkillEquipLvUpResult, ShowedSkillEquipLvUpResult.WriteShowedSkillEquipLvUpResult, ShowedSkillEquipLvUpResult.CloneShowedSkillEquipLvUpResult, ShowedSkillEquipLvUpResult.ObjectEqualsShowedSkillEquipLvUpResult, ShowedSkillEquipLvUpResult.ExchangeShowedSkillEquipLvUpResult, null, null);
			ActiveSkillEquipTypeInfo = fam.RegisterClassType(typeof(ActiveSkillEquip), "a322d9f6-ca16-4bf2-a95b-82a3c888f99e", null, Melvitor.PacketFormats.None, ActiveSkillEquip.ReadActiveSkillEquip, ActiveSkillEquip.WriteActiveSkillEquip, ActiveSkillEquip.CloneActiveSkillEquip, ActiveSkillEquip.ObjectEqualsActiveSkillEquip, ActiveSkillEquip.ExchangeActiveSkillEquip, null, null);
			ActiveSkillEquipResultTypeInfo = fam.RegisterClassType(typeof(ActiveSkillEquipResult), "63afb185-b866-4914-8832-312d0c41ec6d", null, Melvitor.PacketFormats.None, ActiveSkillEquipResult.ReadActiveSkillEquipResult, ActiveSkillEquipResult.WriteActiveSkillEquipResult, ActiveSkillEquipResult.CloneActiveSkillEquipResult, ActiveSkillEquipResult.ObjectEqualsActiveSkillEquipResult, ActiveSkillEquipResult.ExchangeActiveSkillEquipResult, null, null);
			RemakeWordSkillTypeInfo = fam.RegisterClassType(typeof(RemakeWordSkill), "444ab009-4fbd-4b23-aed3-d085e1884ee8", null, Melvitor.PacketFormats.None, RemakeWordSkill.ReadRemakeWordSkill, RemakeWordSkill.WriteRemakeWordSkill, RemakeWordSkill.CloneRemakeWordSkill, RemakeWordSkill.ObjectEqualsRemakeWordSkill, RemakeWordSkill.ExchangeRemakeWordSkill, null, null);
			RemakeWordSkillResultTypeInfo = fam.RegisterClassType(typeof(RemakeWordSkillResult), "08d5d709-0b9f-410f-b4e4-5d73e3038b0e", null, Melvitor.PacketFormats.None, RemakeWordSkillResult.ReadRemakeWordSkillResult, RemakeWordSkillResult.WriteRemakeWordSkillResult, RemakeWordSkillResult.CloneRemakeWordSkillResult, RemakeWordSkillResult.ObjectEqualsRemakeWordSkillResult, RemakeWordSkillResult.ExchangeRemakeWordSkillResult, null, null);
			UseSkillCostItemTypeInfo = fam.RegisterClassType(typeof(UseSkillCostItem), "673ff49b-5caa-4abb-91be-cc3357c5694d", null, Melvitor.PacketFormats.None, UseSkillCostItem.ReadUseSkillCostItem, UseSkillCostItem.WriteUseSkillCostItem, UseSkillCostItem.CloneUseSkillCostItem, UseSkillCostItem.ObjectEqualsUseSkillCostItem, UseSkillCostItem.ExchangeUseSkillCostItem, null, null);
			UseSkillCostItemResultTypeInfo = fam.RegisterClassType(typeof(UseSkillCostItemResult), "95562138-4670-4f3b-95fd-64abd852e000", null, Melvitor.PacketFormats.None, UseSkillCostItemResult.ReadUseSkillCostItemResult, UseSkillCostItemResult.WriteUseSkillCostItemResult, UseSkillCostItemResult.CloneUseSkillCostItemResult, UseSkillCostItemResult.ObjectEqualsUseSkillCostItemResult, UseSkillCostItemResult.ExchangeUseSkillCostItemResult, null, null);
			OnFightSettingTypeInfo = fam.RegisterClassType(typeof(OnFightSetting), "a36d9e33-4816-4971-8466-2750b7ce5273", null, Melvitor.PacketFormats.None, OnFightSetting.ReadOnFightSetting, OnFightSetting.WriteOnFightSetting, OnFightSetting.CloneOnFightSetting, OnFightSetting.ObjectEqualsOnFightSetting, OnFightSetting.ExchangeOnFightSetting, null, null);
			OnFightSettingResultTypeInfo = fam.RegisterClassType(typeof(OnFightSettingResult), "ecd1aebd-2a21-44e4-836c-d5614a13f655", null, Melvitor.PacketFormats.None, OnFightSettingResult.ReadOnFightSettingResult, OnFightSettingResult.WriteOnFightSettingResult, OnFightSettingResult.CloneOnFightSettingResult, OnFightSettingResult.ObjectEqualsOnFightSettingResult, OnFightSettingResult.ExchangeOnFightSettingResult, null, null);
			OnLoadSkillItemTypeInfo = fam.RegisterClassType(typeof(OnLoadSkillItem), "b6a83328-21ad-42c8-8819-110fe2ce1d72", null, Melvitor.PacketFormats.None, OnLoadSkillItem.ReadOnLoadSkillItem, OnLoadSkillItem.WriteOnLoadSkillItem, OnLoadSkillItem.CloneOnLoadSkillItem, OnLoadSkillItem.ObjectEqualsOnLoadSkillItem, OnLoadSkillItem.ExchangeOnLoadSkillItem, null, null);
			OnLoadSkillItemResultTypeInfo = fam.RegisterClassType(typeof(OnLoadSkillItemResult), "6897a9c3-8d64-4cfa-8b27-9a661ad508bd", null, Melvitor.PacketFormats.None, OnLoadSkillItemResult.ReadOnLoadSkillItemResult, OnLoadSkillItemResult.WriteOnLoadSkillItemResult, OnLoadSkillItemResult.CloneOnLoadSkillItemResult, OnLoadSkillItemResult.ObjectEqualsOnLoadSkillItemResult, OnLoadSkillItemResult.ExchangeOnLoadSkillItemResult, null, null);
			// From BattleResultInfo onward, each call registers a single type with no Result
			// partner following it.
			BattleResultInfoTypeInfo = fam.RegisterClassType(typeof(BattleResultInfo), "d955a991-0579-4fc7-8687-b7b3bb2d4c1b", null, Melvitor.PacketFormats.None, BattleResultInfo.ReadBattleResultInfo, BattleResultInfo.WriteBattleResultInfo, BattleResultInfo.CloneBattleResultInfo, BattleResultInfo.ObjectEqualsBattleResultInfo, BattleResultInfo.ExchangeBattleResultInfo, null, null);
			UnitHpTypeInfo = fam.RegisterClassType(typeof(UnitHp), "9912b4d2-53a0-4de4-b82b-51ca6f2341df", null, Melvitor.PacketFormats.None, UnitHp.ReadUnitHp, UnitHp.WriteUnitHp, UnitHp.CloneUnitHp, UnitHp.ObjectEqualsUnitHp, UnitHp.ExchangeUnitHp, null, null);
			UnitUseSkillInfoTypeInfo = fam.RegisterClassType(typeof(UnitUseSkillInfo), "dd183847-7515-407e-8304-a0469b0ca849", null, Melvitor.PacketFormats.None, UnitUseSkillInfo.ReadUnitUseSkillInfo, UnitUseSkillInfo.WriteUnitUseSkillInfo, UnitUseSkillInfo.CloneUnitUseSkillInfo, UnitUseSkillInfo.ObjectEqualsUnitUseSkillInfo, UnitUseSkillInfo.ExchangeUnitUseSkillInfo, null, null);
			FightSettingTypeInfo = fam.RegisterClassType(typeof(FightSetting), "c4f59d91-e74e-4238-9565-ace7f1dbf08b", null, Melvitor.PacketFormats.None, FightSetting.ReadFightSetting, FightSetting.WriteFightSetting, FightSetting.CloneFightSetting, FightSetting.ObjectEqualsFightSetting, FightSetting.ExchangeFightSetting, null, null);
			UseSkillDataTypeInfo = fam.RegisterClassType(typeof(UseSkillData), "9db528fe-aa0d-483f-96c4-3e1fae143fe9", null, Melvitor.PacketFormats.None, UseSkillData.ReadUseSkillData, UseSkillData.WriteUseSkillData, UseSkillData.CloneUseSkillData, UseSkillData.ObjectEqualsUseSkillData, UseSkillData.ExchangeUseSkillData, null, null);
			UseSkillDrugDataTypeInfo = fam.RegisterClassType(typeof(UseSkillDrugData), "2941adf0-b2db-4b87-8657-e0577fa41ccf", null, Melvitor.PacketFormats.None, UseSkillDrugData.ReadUseSkillDrugData, UseSkillDrugData.WriteUseSkillDrugData, UseSkillDrugData.CloneUseSkillDrugData, UseSkillDrugData.ObjectEqualsUseSkillDrugData, UseSkillDrugData.ExchangeUseSkillDrugData, null, null);
			// BuffInfo and NormalBuffInfo are registered as separate class types with separate
			// method sets. Registering one has no effect on the other.
			BuffInfoTypeInfo = fam.RegisterClassType(typeof(BuffInfo), "f96d9162-dd6e-4489-babb-56377ebbe16d", null, Melvitor.PacketFormats.None, BuffInfo.ReadBuffInfo, BuffInfo.WriteBuffInfo, BuffInfo.CloneBuffInfo, BuffInfo.ObjectEqualsBuffInfo, BuffInfo.ExchangeBuffInfo, null, null);
			NormalBuffInfoTypeInfo = fam.RegisterClassType(typeof(NormalBuffInfo), "1dc8d206-e7e1-4b09-88df-a8e906e434dc", null, Melvitor.PacketFormats.None, NormalBuffInfo.ReadNormalBuffInfo, NormalBuffInfo.WriteNormalBuffInfo, NormalBuffInfo.CloneNormalBuffInfo, NormalBuffInfo.ObjectEqualsNormalBuffInfo, NormalBuffInfo.ExchangeNormalBuffInfo, null, null);
			// These are the last three enum registrations in the method. They come right after the
			// buff classes and fill the last three EnumTypeInfo fields.
			BuffTypeTypeInfo = fam.RegisterEnumType(typeof(BuffType), "314a371d-c77d-472a-9932-826aa7a29715", null, Melvitor.PacketFormats.None);
			BuffFlagTypeTypeInfo = fam.RegisterEnumType(typeof(BuffFlagType), "6f09201d-c1ac-4f7f-af66-6d02c805641d", null, Melvitor.PacketFormats.None);
			BuffCleanCondTypeInfo = fam.RegisterEnumType(typeof(BuffCleanCond), "2f69f47d-d6b0-45aa-a1dc-fed173899cf7", null, Melvitor.PacketFormats.None);
			CostItemInfoTypeInfo = fam.RegisterClassType(typeof(CostItemInfo), "d3d00e5c-1baf-4f4d-90b2-55f58720bb19", null, Melvitor.PacketFormats.None, CostItemInfo.ReadCostItemInfo, CostItemInfo.WriteCostItemInfo, CostItemInfo.CloneCostItemInfo, CostItemInfo.ObjectEqualsCostItemInfo, CostItemInfo.ExchangeCostItemInfo, null, null);
			KillMonsterInfoTypeInfo = fam.RegisterClassType(typeof(KillMonsterInfo), "186924d9-dee5-4d55-80e2-972a9cbe8a1d", null, Melvitor.PacketFormats.None, KillMonsterInfo.ReadKillMonsterInfo, KillMonsterInfo.WriteKillMonsterInfo, KillMonsterInfo.CloneKillMonsterInfo, KillMonsterInfo.ObjectEqualsKillMonsterInfo, KillMonsterInfo.ExchangeKillMonsterInfo, null, null);
			SimpleMeterUnitTypeInfo = fam.RegisterClassType(typeof(SimpleMeterUnit), "71ca64c8-6b58-4a7b-a194-90d14f08630c", null, Melvitor.PacketFormats.None, SimpleMeterUnit.ReadSimpleMeterUnit, SimpleMeterUnit.WriteSimpleMeterUnit, SimpleMeterUnit.CloneSimpleMeterUnit, SimpleMeterUnit.ObjectEqualsSimpleMeterUnit, SimpleMeterUnit.ExchangeSimpleMeterUnit, null, null);
			// OtValue is the final type added to the family. The two calls after it go to
			// ObjectType directly instead of through fam.
			OtValueTypeInfo = fam.RegisterClassType(typeof(OtValue), "7b0d29c3-28c9-4ff5-9b5a-9434fa8d0b9a", null, Melvitor.PacketFormats.None, OtValue.ReadOtValue, OtValue.WriteOtValue, OtValue.CloneOtValue, OtValue.ObjectEqualsOtValue, OtValue.ExchangeOtValue, null, null);

			// The family is handed over only after all 97 registrations have run, so it already
			// holds every type when ObjectType receives it. Keeping this call after the last fam
			// registration preserves that order.
			Melvitor.ObjectType.RegisterFamily(fam);
			// BattleModel is registered through ObjectType.RegisterClassType with only the type,
			// unlike the family members above, and its result is not stored in any field. Because
			// this is the last step, once Initialize returns normally every field is set and this
			// type is registered.
			Melvitor.ObjectType.RegisterClassType(typeof(BattleModel));

		}

	}
}
