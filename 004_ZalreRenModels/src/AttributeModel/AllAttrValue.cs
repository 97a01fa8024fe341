/*
 * Keeps one int per attribute kind in flat public fields and provides the operations the rest of
 * the code uses to read, change, compare and persist them. Single attributes are reached through
 * switches on AttrTypes (GetValue, SetValue, Add, Multiply, Reduce). Whole sets are combined by
 * hand-written field-by-field methods (Add, Multiply, Clear, the compare-and-set pair). Changes
 * travel in and out as lists of AttrItem or (AttrTypes, int) tuples, and two lookups pair a stat
 * with its rate or counter field and return that field's value. Static Read, Write, Clone, Equals
 * and Exchange helpers take and return object and key each field by its name.
 */
using Melvitor;
using System;
using System.Collections.Generic;

namespace ZalreRen.Models.AttributeModel
{
    /// <summary>
    /// Every method below names each field explicitly instead of looping over AttrTypes. A new
    /// field must therefore be added by hand to the switches in GetValue, SetValue, Add, Multiply
    /// and, where wanted, Reduce, to the whole-set methods, to the compare-and-set and list
    /// builders, and to the Read, Write, Clone, Equals and Exchange helpers with a matching key
    /// string. Any path that leaves a field out skips it silently and raises no error.
    /// </summary>
    public class AllAttrValue
    {
		/// <summary>
		/// A real slot like the others: GetValue, SetValue, Add, Multiply and Reduce with
		/// AttrTypes.None read or change this field. The two lookup helpers further down return
		/// AttrTypes.None to mean "no partner" and then return 0 themselves, so this field's value
		/// never comes out of them, even when it is nonzero.
		/// </summary>
		public int None;
		/// <summary>
		/// Hp, Mp, Atk, Def and Speed are the base stats that GetAttrAddRateByType pairs with
		/// HpRate, MpRate, AtkRate, DefRate and SpeedRate. Every field is a plain int, so the sums
		/// and products built by the arithmetic methods can overflow. In the default unchecked
		/// context they wrap instead of throwing, and no method here clamps them to a range.
		/// </summary>
		public int Hp;
		public int Mp;
		public int Atk;
		public int Def;
		public int Speed;
		public int HitRate;
		public int MissRate;
		/// <summary>
		/// CirtRate and CirtDamRate are keys in GetAttrSubTypeByAddType, each paired with its own
		/// Sub field declared right after it. The pairing lives only in that switch, not in the
		/// declaration order, so moving fields around does not change it.
		/// </summary>
		public int CirtRate;
		public int CirtSubRate;
		public int CirtDamRate;
		public int CirtDamSubRate;
		/// <summary>
		/// The six AddRate fields pair with the six SubRate fields in GetAttrSubTypeByAddType.
		/// GoldAddRate through SoilAddRate are also what GetAttrAddRateByType returns for EleGold
		/// through EleSoil, so one field serves both lookups. PhyAddRate has no Ele partner.
		/// </summary>
		public int PhyAddRate;
		public int GoldAddRate;
		public int WoodAddRate;
		public int WaterAddRate;
		public int FireAddRate;
		public int SoilAddRate;
		public int PhySubRate;
		public int GoldSubRate;
		public int WoodSubRate;
		public int WaterSubRate;
		public int FireSubRate;
		public int SoilSubRate;
		/// <summary>
		/// DamageAddRate pairs with DamageSubRate in GetAttrSubTypeByAddType. VulnerabilityRate and
		/// ControlSubRate, declared between them, have no entry in that switch.
		/// </summary>
		public int DamageAddRate;
		/// <summary>
		/// Handled by GetValue, SetValue, Add, Multiply, CmpAndSetValue and the static helpers. It
		/// has no case in Reduce and is not checked by CmpAndSetValue2AttrItem or
		/// GetNot0Value2AttrItem, so those paths neither change nor report it. ControlSubRate below
		/// behaves the same way.
		/// </summary>
		public int VulnerabilityRate;
		public int DamageSubRate;
		public int ControlSubRate;
		public int AbnormalRate;
		public int AbnormalSubRate;
		/// <summary>
		/// The six Rate/SubRate pairs from DizzinessRate to ParalysisSubRate are paired in
		/// GetAttrSubTypeByAddType. Like VulnerabilityRate, they have no case in Reduce and are
		/// skipped by CmpAndSetValue2AttrItem and GetNot0Value2AttrItem.
		/// </summary>
		public int DizzinessRate;
		public int DizzinessSubRate;
		public int FreezeRate;
		public int FreezeSubRate;
		public int FossilizationRate;
		public int FossilizationSubRate;
		public int SleepRate;
		public int SleepSubRate;
		public int CharmRate;
		public int CharmSubRate;
		public int ParalysisRate;
		public int ParalysisSubRate;
		/// <summary>
		/// DamageShield, DamageShieldCD and the two DamageShield SubRate fields take part in every
		/// path. DamageShieldMax is left out of Reduce, CmpAndSetValue2AttrItem and
		/// GetNot0Value2AttrItem.
		/// </summary>
		public int DamageShield;
		public int DamageShieldMax;
		public int DamageShieldCD;
		public int DamageShieldSubRate;
		public int DamageShieldAbnormalSubRate;
		public int RendArmor;
		public int SkillAdd;
		public int SkillRate;
		/// <summary>
		/// EventuallyDamageRate and AbnormalDamageRate each pair with the SubRate field declared
		/// after them in GetAttrSubTypeByAddType. Both pairs are also handled by Reduce and by the
		/// two AttrItem list builders.
		/// </summary>
		public int EventuallyDamageRate;
		public int EventuallyDamageSubRate;
		public int AbnormalDamageRate;
		public int AbnormalDamageSubRate;
		/// <summary>
		/// BurnDamageRate, BleedDamageRate and ToxicDamageRate have no SubRate partner. Like
		/// IgnoreDefe below, they are left out of Reduce and of the two AttrItem list builders.
		/// </summary>
		public int BurnDamageRate;
		public int BleedDamageRate;
		public int ToxicDamageRate;
		/// <summary>
		/// IgnoreDefe and IgnoreDefeRate are separate slots with no link in code. Only
		/// IgnoreDefeRate is handled by Reduce, CmpAndSetValue2AttrItem and GetNot0Value2AttrItem.
		/// </summary>
		public int IgnoreDefe;
		public int IgnoreDefeRate;
		public int VampireRate;
		public int BackHealthRate;
		public int LifeRegenerationRate;
		public int LifeRegenerationSubRate;
		/// <summary>
		/// ShieldRate and ShieldPotent are outside Reduce and the AttrItem list builders. Shield
		/// and ShieldMax further down are inside them.
		/// </summary>
		public int ShieldRate;
		public int ShieldPotent;
		public int RealDamage;
		/// <summary>
		/// HpMax, MpMax, Shield and ShieldMax take part in all arithmetic and list paths, Reduce
		/// included. No method here keeps Hp at or below HpMax, or Shield at or below ShieldMax;
		/// any such bound has to be applied by the caller.
		/// </summary>
		public int HpMax;
		public int MpMax;
		public int Shield;
		public int ShieldMax;
		/// <summary>
		/// HpRate through SpeedRate are what GetAttrAddRateByType returns for Hp, Mp, Atk, Def and
		/// Speed. For example, with AtkRate = 25, GetAttrAddRateByValue(AttrTypes.Atk) returns 25.
		/// </summary>
		public int HpRate;
		public int MpRate;
		public int AtkRate;
		public int DefRate;
		public int SpeedRate;
		/// <summary>
		/// Fitness through Charm are handled by Reduce. PsMax, declared after them, is not,
		/// although Add, Multiply and both AttrItem list builders include it. Charm here is a
		/// different field from CharmRate.
		/// </summary>
		public int Fitness;
		public int Lucky;
		public int Justice;
		public int Evil;
		public int Reputation;
		public int Charm;
		public int PsMax;
		/// <summary>
		/// EleGold through EleSoil map to GoldAddRate through SoilAddRate in GetAttrAddRateByType.
		/// For example, with EleFire = 40 and FireAddRate = 15,
		/// GetAttrAddRateByValue(AttrTypes.EleFire) returns 15, the rate field's value rather than
		/// EleFire's own.
		/// </summary>
		public int EleGold;
		public int EleWood;
		public int EleWater;
		public int EleFire;
		public int EleSoil;
		/// <summary>
		/// The five MaxAdd fields take part in Add, Multiply, both compare-and-set methods and
		/// GetNot0Value2AttrItem. Reduce has no case for them, so lowering one has to go through
		/// Add with a negative value or through SetValue.
		/// </summary>
		public int EleGoldMaxAdd;
		public int EleWoodMaxAdd;
		public int EleWaterMaxAdd;
		public int EleFireMaxAdd;
		public int EleSoilMaxAdd;

		/// <summary>
		/// Reads one field through a switch keyed by AttrTypes; each case returns the field of the
		/// same name. For example, with Def = 35, GetValue(AttrTypes.Def) returns 35.
		/// GetAttrSubTypeValueByAddType and GetAttrAddRateByValue both end here after resolving
		/// their partner type.
		/// </summary>
		public int GetValue(AttrTypes type)
        {
            switch (type)
            {
			case AttrTypes.None: return None;
			case AttrTypes.Hp: return Hp;
            case AttrTypes.Mp: return Mp;
			case AttrTypes.Atk: return Atk;
			case AttrTypes.Def: return Def;
			case AttrTypes.Speed: return Speed;
			case AttrTypes.HitRate: return HitRate;
			case AttrTypes.MissRate: return MissRate;
			case AttrTypes.CirtRate: return CirtRate;
			case AttrTypes.CirtSubRate: return CirtSubRate;
			case AttrTypes.CirtDamRate: return CirtDamRate;
			case AttrTypes.CirtDamSubRate: return CirtDamSubRate;
			case AttrTypes.PhyAddRate: return PhyAddRate;
			case AttrTypes.GoldAddRate: return GoldAddRate;
			case AttrTypes.WoodAddRate: return WoodAddRate;
			case AttrTypes.WaterAddRate: return WaterAddRate;
			case AttrTypes.FireAddRate: return FireAddRate;
			case AttrTypes.SoilAddRate: return SoilAddRate;
			case AttrTypes.PhySubRate: return PhySubRate;
			case AttrTypes.GoldSubRate: return GoldSubRate;
			case AttrTypes.WoodSubRate: return WoodSubRate;
			case AttrTypes.WaterSubRate: return WaterSubRate;
			case AttrTypes.FireSubRate: return FireSubRate;
			case AttrTypes.SoilSubRate: return SoilSubRate;
			case AttrTypes.DamageAddRate: return DamageAddRate;
			case AttrTypes.VulnerabilityRate: return VulnerabilityRate;
			case AttrTypes.DamageSubRate: return DamageSubRate;
			case AttrTypes.ControlSubRate: return ControlSubRate;
			case AttrTypes.AbnormalRate: return AbnormalRate;
			case AttrTypes.AbnormalSubRate: return AbnormalSubRate;
			case AttrTypes.DizzinessRate: return DizzinessRate;
			case AttrTypes.DizzinessSubRate: return DizzinessSubRate;
			case AttrTypes.FreezeRate: return FreezeRate;
			case AttrTypes.FreezeSubRate: return FreezeSubRate;
			case AttrTypes.FossilizationRate: return FossilizationRate;
			case AttrTypes.FossilizationSubRate: return FossilizationSubRate;
			case AttrTypes.SleepRate: return SleepRate;
			case AttrTypes.SleepSubRate: return SleepSubRate;
			case AttrTypes.CharmRate: return CharmRate;
			case AttrTypes.CharmSubRate: return CharmSubRate;
			case AttrTypes.ParalysisRate: return ParalysisRate;
			case AttrTypes.ParalysisSubRate: return ParalysisSubRate;
			case AttrTypes.DamageShield: return DamageShield;
			case AttrTypes.DamageShieldMax: return DamageShieldMax;
			case AttrTypes.DamageShieldCD: return DamageShieldCD;
			case AttrTypes.DamageShieldSubRate: return DamageShieldSubRate;
			case AttrTypes.DamageShieldAbnormalSubRate: return DamageShieldAbnormalSubRate;
			case AttrTypes.RendArmor: return RendArmor;
			case AttrTypes.SkillAdd: return SkillAdd;
			case AttrTypes.SkillRate: return SkillRate;
			case AttrTypes.EventuallyDamageRate: return EventuallyDamageRate;
			case AttrTypes.EventuallyDamageSubRate: return EventuallyDamageSubRate;
			case AttrTypes.AbnormalDamageRate: return AbnormalDamageRate;
			case AttrTypes.AbnormalDamageSubRate: return AbnormalDamageSubRate;
			case AttrTypes.BurnDamageRate: return BurnDamageRate;
			case AttrTypes.BleedDamageRate: return BleedDamageRate;
			case AttrTypes.ToxicDamageRate: return ToxicDamageRate;
			case AttrTypes.IgnoreDefe: return IgnoreDefe;
			case AttrTypes.IgnoreDefeRate: return IgnoreDefeRate;
			case AttrTypes.VampireRate: return VampireRate;
			case AttrTypes.BackHealthRate: return BackHealthRate;
			case AttrTypes.LifeRegenerationRate: return LifeRegenerationRate;
			case AttrTypes.LifeRegenerationSubRate: return LifeRegenerationSubRate;
			case AttrTypes.ShieldRate: return ShieldRate;
			case AttrTypes.ShieldPotent: return ShieldPotent;
			case AttrTypes.RealDamage: return RealDamage;
			case AttrTypes.HpMax: return HpMax;
			case AttrTypes.MpMax: return MpMax;
			case AttrTypes.Shield: return Shield;
			case AttrTypes.ShieldMax: return ShieldMax;
			case AttrTypes.HpRate: return HpRate;
			case AttrTypes.MpRate: return MpRate;
			case AttrTypes.AtkRate: return AtkRate;
			case AttrTypes.DefRate: return DefRate;
			case AttrTypes.SpeedRate: return SpeedRate;
			case AttrTypes.Fitness: return Fitness;
			case AttrTypes.Lucky: return Lucky;
			case AttrTypes.Justice: return Justice;
			case AttrTypes.Evil: return Evil;
			case AttrTypes.Reputation: return Reputation;
			case AttrTypes.Charm: return Charm;
			case AttrTypes.PsMax: return PsMax;
			case AttrTypes.EleGold: return EleGold;
			case AttrTypes.EleWood: return EleWood;
			case AttrTypes.EleWater: return EleWater;
			case AttrTypes.EleFire: return EleFire;
			case AttrTypes.EleSoil: return EleSoil;
			case AttrTypes.EleGoldMaxAdd: return EleGoldMaxAdd;
			case AttrTypes.EleWoodMaxAdd: return EleWoodMaxAdd;
			case AttrTypes.EleWaterMaxAdd: return EleWaterMaxAdd;
			case AttrTypes.EleFireMaxAdd: return EleFireMaxAdd;
			case AttrTypes.EleSoilMaxAdd: return EleSoilMaxAdd;
			}

            // Reached only when no case matches, for instance an AttrTypes value cast from an int
            // that names none of the members listed above. Callers get 0 and cannot tell that
            // apart from a field that really holds 0.
            return 0;
		}

		/// <summary>
		/// Overwrites one field chosen by AttrTypes. A type with no case leaves the object
		/// unchanged and reports nothing, so an enum member missing from this switch is dropped
		/// silently. SetValues and SetValuesByAttrItem both go through here.
		/// </summary>
		public void SetValue(AttrTypes type, int value)
        {
            switch (type)
            {
			// AttrTypes.None writes the None field. It is not a skip marker here, so a tuple or
			// item carrying None with a value still changes this object.
			case AttrTypes.None: None = value; break;
			case AttrTypes.Hp: Hp = value; break;
            case AttrTypes.Mp: Mp = value; break;
			case AttrTypes.Atk: Atk = value; break;
			case AttrTypes.Def: Def = value; break;
			case AttrTypes.Speed: Speed = value; break;
			case AttrTypes.HitRate: HitRate = value; break;
			case AttrTypes.MissRate: MissRate = value; break;
			case AttrTypes.CirtRate: CirtRate = value; break;
			case AttrTypes.CirtSubRate: CirtSubRate = value; break;
			case AttrTypes.CirtDamRate: CirtDamRate = value; break;
			case AttrTypes.CirtDamSubRate: CirtDamSubRate = value; break;
			case AttrTypes.PhyAddRate: PhyAddRate = value; break;
			case AttrTypes.GoldAddRate: GoldAddRate = value; break;
			case AttrTypes.WoodAddRate: WoodAddRate = value; break;
			case AttrTypes.WaterAddRate: WaterAddRate = value; break;
			case AttrTypes.FireAddRate: FireAddRate = value; break;
			case AttrTypes.SoilAddRate: SoilAddRate = value; break;
			case AttrTypes.PhySubRate: PhySubRate = value; break;
			case AttrTypes.GoldSubRate: GoldSubRate = value; break;
			case AttrTypes.WoodSubRate: WoodSubRate = value; break;
			case AttrTypes.WaterSubRate: WaterSubRate = value; break;
			case AttrTypes.FireSubRate: FireSubRate = value; break;
			case AttrTypes.SoilSubRate: SoilSubRate = value; break;
			case AttrTypes.DamageAddRate: DamageAddRate = value; break;
			case AttrTypes.VulnerabilityRate: VulnerabilityRate = value; break;
			case AttrTypes.DamageSubRate: DamageSubRate = value; break;
			case AttrTypes.ControlSubRate: ControlSubRate = value; break;
			case AttrTypes.AbnormalRate: AbnormalRate = value; break;
			case AttrTypes.AbnormalSubRate: AbnormalSubRate = value; break;
			case AttrTypes.DizzinessRate: DizzinessRate = value; break;
			case AttrTypes.DizzinessSubRate: DizzinessSubRate = value; break;
			case AttrTypes.FreezeRate: FreezeRate = value; break;
			case AttrTypes.FreezeSubRate: FreezeSubRate = value; break;
			case AttrTypes.FossilizationRate: FossilizationRate = value; break;
			case AttrTypes.FossilizationSubRate: FossilizationSubRate = value; break;
			case AttrTypes.SleepRate: SleepRate = value; break;
			case AttrTypes.SleepSubRate: SleepSubRate = value; break;
			case AttrTypes.CharmRate: CharmRate = value; break;
			case AttrTypes.CharmSubRate: CharmSubRate = value; break;
			case AttrTypes.ParalysisRate: ParalysisRate = value; break;
			case AttrTypes.ParalysisSubRate: ParalysisSubRate = value; break;
			case AttrTypes.DamageShield: DamageShield = value; break;
			case AttrTypes.DamageShieldMax: DamageShieldMax = value; break;
			case AttrTypes.DamageShieldCD: DamageShieldCD = value; break;
			case AttrTypes.DamageShieldSubRate: DamageShieldSubRate = value; break;
			case AttrTypes.DamageShieldAbnormalSubRate: DamageShieldAbnormalSubRate = value; break;
			case AttrTypes.RendArmor: RendArmor = value; break;
			case AttrTypes.SkillAdd: SkillAdd = value; break;
			case AttrTypes.SkillRate: SkillRate = value; break;
			case AttrTypes.EventuallyDamageRate: EventuallyDamageRate = value; break;
			case AttrTypes.EventuallyDamageSubRate: EventuallyDamageSubRate = value; break;
			case AttrTypes.AbnormalDamageRate: AbnormalDamageRate = value; break;
			case AttrTypes.AbnormalDamageSubRate: AbnormalDamageSubRate = value; break;
			case AttrTypes.BurnDamageRate: BurnDamageRate = value; break;
			case AttrTypes.BleedDamageRate: BleedDamageRate = value; break;
			case AttrTypes.ToxicDamageRate: ToxicDamageRate = value; break;
			case AttrTypes.IgnoreDefe: IgnoreDefe = value; break;
			case AttrTypes.IgnoreDefeRate: IgnoreDefeRate = value; break;
			case AttrTypes.VampireRate: VampireRate = value; break;
			case AttrTypes.BackHealthRate: BackHealthRate = value; break;
			case AttrTypes.LifeRegenerationRate: LifeRegenerationRate = value; break;
			case AttrTypes.LifeRegenerationSubRate: LifeRegenerationSubRate = value; break;
			case AttrTypes.ShieldRate: ShieldRate = value; break;
			case AttrTypes.ShieldPotent: ShieldPotent = value; break;
			case AttrTypes.RealDamage: RealDamage = value; break;
			case AttrTypes.HpMax: HpMax = value; break;
			case AttrTypes.MpMax: MpMax = value; break;
			case AttrTypes.Shield: Shield = value; break;
			case AttrTypes.ShieldMax: ShieldMax = value; break;
			case AttrTypes.HpRate: HpRate = value; break;
			case AttrTypes.MpRate: MpRate = value; break;
			case AttrTypes.AtkRate: AtkRate = value; break;
			case AttrTypes.DefRate: DefRate = value; break;
			case AttrTypes.SpeedRate: SpeedRate = value; break;
			case AttrTypes.Fitness: Fitness = value; break;
			case AttrTypes.Lucky: Lucky = value; break;
			case AttrTypes.Justice: Justice = value; break;
			case AttrTypes.Evil: Evil = value; break;
			case AttrTypes.Reputation: Reputation = value; break;
			case AttrTypes.Charm: Charm = value; break;
			case AttrTypes.PsMax: PsMax = value; break;
			case AttrTypes.EleGold: EleGold = value; break;
			case AttrTypes.EleWood: EleWood = value; break;
			case AttrTypes.EleWater: EleWater = value; break;
			case AttrTypes.EleFire: EleFire = value; break;
			case AttrTypes.EleSoil: EleSoil = value; break;
			case AttrTypes.EleGoldMaxAdd: EleGoldMaxAdd = value; break;
			case AttrTypes.EleWoodMaxAdd: EleWoodMaxAdd = value; break;
			case AttrTypes.EleWaterMaxAdd: EleWaterMaxAdd = value; break;
			case AttrTypes.EleFireMaxAdd: EleFireMaxAdd = value; break;
			case AttrTypes.EleSoilMaxAdd: EleSoilMaxAdd = value; break;
			}
		}

		/// <summary>
		/// Applies each (type, value) tuple through SetValue in list order, so when a type appears
		/// twice the later entry wins: [(Hp, 10), (Hp, 25)] leaves Hp at 25. An empty list changes
		/// nothing, a null list throws when foreach starts, and fields not named in the list keep
		/// their values.
		/// </summary>
		public void SetValues(List<(AttrTypes, int)> keyValues)
        {
            foreach (var (key, keyValue) in keyValues)
            {
                // Each tuple is deconstructed into its type and value before being handed on. The
                // list is only read, never modified, so the caller can reuse it after the call.
                SetValue(key, keyValue);
            }
		}

		/// <summary>
		/// Adds value to the single field chosen by type and leaves the rest alone; a negative
		/// value subtracts. For example, Hp = 100 followed by Add(AttrTypes.Hp, -30) gives 70. This
		/// switch has a case for every field, so Add with a negated value reaches types that Reduce
		/// ignores. Types with no case are ignored.
		/// </summary>
		public void Add(AttrTypes type, int value)
        {
            switch (type)
            {
			// Addition wraps in unchecked code: int.MaxValue plus 1 becomes int.MinValue. Nothing
			// in this class clamps the result.
			case AttrTypes.None: None += value; break;
			case AttrTypes.Hp: Hp += value; break;
            case AttrTypes.Mp: Mp += value; break;
			case AttrTypes.Atk: Atk += value; break;
			case AttrTypes.Def: Def += value; break;
			case AttrTypes.Speed: Speed += value; break;
			case AttrTypes.HitRate: HitRate += value; break;
			case AttrTypes.MissRate: MissRate += value; break;
			case AttrTypes.CirtRate: CirtRate += value; break;
			case AttrTypes.CirtSubRate: CirtSubRate += value; break;
			case AttrTypes.CirtDamRate: CirtDamRate += value; break;
			case AttrTypes.CirtDamSubRate: CirtDamSubRate += value; break;
			case AttrTypes.PhyAddRate: PhyAddRate += value; break;
			case AttrTypes.GoldAddRate: GoldAddRate += value; break;
			case AttrTypes.WoodAddRate: WoodAddRate += value; break;
			case AttrTypes.WaterAddRate: WaterAddRate += value; break;
			case AttrTypes.FireAddRate: FireAddRate += value; break;
			case AttrTypes.SoilAddRate: SoilAddRate += value; break;
			case AttrTypes.PhySubRate: PhySubRate += value; break;
			case AttrTypes.GoldSubRate: GoldSubRate += value; break;
			case AttrTypes.WoodSubRate: WoodSubRate += value; break;
			case AttrTypes.WaterSubRate: WaterSubRate += value; break;
			case AttrTypes.FireSubRate: FireSubRate += value; break;
			case AttrTypes.SoilSubRate: SoilSubRate += value; break;
			case AttrTypes.DamageAddRate: DamageAddRate += value; break;
			case AttrTypes.VulnerabilityRate: VulnerabilityRate += value; break;
			case AttrTypes.DamageSubRate: DamageSubRate += value; break;
			case AttrTypes.ControlSubRate: ControlSubRate += value; break;
			case AttrTypes.AbnormalRate: AbnormalRate += value; break;
			case AttrTypes.AbnormalSubRate: AbnormalSubRate += value; break;
			case AttrTypes.DizzinessRate: DizzinessRate += value; break;
			case AttrTypes.DizzinessSubRate: DizzinessSubRate += value; break;
			case AttrTypes.FreezeRate: FreezeRate += value; break;
			case AttrTypes.FreezeSubRate: FreezeSubRate += value; break;
			case AttrTypes.FossilizationRate: FossilizationRate += value; break;
			case AttrTypes.FossilizationSubRate: FossilizationSubRate += value; break;
			case AttrTypes.SleepRate: SleepRate += value; break;
			case AttrTypes.SleepSubRate: SleepSubRate += value; break;
			case AttrTypes.CharmRate: CharmRate += value; break;
			case AttrTypes.CharmSubRate: CharmSubRate += value; break;
			case AttrTypes.ParalysisRate: ParalysisRate += value; break;
			case AttrTypes.ParalysisSubRate: ParalysisSubRate += value; break;
			case AttrTypes.DamageShield: DamageShield += value; break;
			case AttrTypes.DamageShieldMax: DamageShieldMax += value; break;
			case AttrTypes.DamageShieldCD: DamageShieldCD += value; break;
			case AttrTypes.DamageShieldSubRate: DamageShieldSubRate += value; break;
			case AttrTypes.DamageShieldAbnormalSubRate: DamageShieldAbnormalSubRate += value; break;
			case AttrTypes.RendArmor: RendArmor += value; break;
			case AttrTypes.SkillAdd: SkillAdd += value; break;
			case AttrTypes.SkillRate: SkillRate += value; break;
			case AttrTypes.EventuallyDamageRate: EventuallyDamageRate += value; break;
			case AttrTypes.EventuallyDamageSubRate: EventuallyDamageSubRate += value; break;
			case AttrTypes.AbnormalDamageRate: AbnormalDamageRate += value; break;
			case AttrTypes.AbnormalDamageSubRate: AbnormalDamageSubRate += value; break;
			case AttrTypes.BurnDamageRate: BurnDamageRate += value; break;
			case AttrTypes.BleedDamageRate: BleedDamageRate += value; break;
			case AttrTypes.ToxicDamageRate: ToxicDamageRate += value; break;
			case AttrTypes.IgnoreDefe: IgnoreDefe += value; break;
			case AttrTypes.IgnoreDefeRate: IgnoreDefeRate += value; break;
			case AttrTypes.VampireRate: VampireRate += value; break;
			case AttrTypes.BackHealthRate: BackHealthRate += value; break;
			case AttrTypes.LifeRegenerationRate: LifeRegenerationRate += value; break;
			case AttrTypes.LifeRegenerationSubRate: LifeRegenerationSubRate += value; break;
			case AttrTypes.ShieldRate: ShieldRate += value; break;
			case AttrTypes.ShieldPotent: ShieldPotent += value; break;
			case AttrTypes.RealDamage: RealDamage += value; break;
			case AttrTypes.HpMax: HpMax += value; break;
			case AttrTypes.MpMax: MpMax += value; break;
			case AttrTypes.Shield: Shield += value; break;
			case AttrTypes.ShieldMax: ShieldMax += value; break;
			case AttrTypes.HpRate: HpRate += value; break;
			case AttrTypes.MpRate: MpRate += value; break;
			case AttrTypes.AtkRate: AtkRate += value; break;
			case AttrTypes.DefRate: DefRate += value; break;
			case AttrTypes.SpeedRate: SpeedRate += value; break;
			case AttrTypes.Fitness: Fitness += value; break;
			case AttrTypes.Lucky: Lucky += value; break;
			case AttrTypes.Justice: Justice += value; break;
			case AttrTypes.Evil: Evil += value; break;
			case AttrTypes.Reputation: Reputation += value; break;
			case AttrTypes.Charm: Charm += value; break;
			case AttrTypes.PsMax: PsMax += value; break;
			case AttrTypes.EleGold: EleGold += value; break;
			case AttrTypes.EleWood: EleWood += value; break;
			case AttrTypes.EleWater: EleWater += value; break;
			case AttrTypes.EleFire: EleFire += value; break;
			case AttrTypes.EleSoil: EleSoil += value; break;
			case AttrTypes.EleGoldMaxAdd: EleGoldMaxAdd += value; break;
			case AttrTypes.EleWoodMaxAdd: EleWoodMaxAdd += value; break;
			case AttrTypes.EleWaterMaxAdd: EleWaterMaxAdd += value; break;
			case AttrTypes.EleFireMaxAdd: EleFireMaxAdd += value; break;
			case AttrTypes.EleSoilMaxAdd: EleSoilMaxAdd += value; break;
			}
		}

		/// <summary>
		/// Sums another set into this one field by field; value itself is not changed. For example,
		/// this.Atk = 20 and value.Atk = 7 give 27. Passing null throws on the first field access.
		/// Passing this same object doubles every field, because each line reads value.X and writes
		/// X before moving on to the next, independent field.
		/// </summary>
		public void Add(AllAttrValue value)
        {
			// Every field is listed here, None included, so the sum covers the whole set with no
			// skipped slot, unlike Reduce and the AttrItem list builders.
			None += value.None;
			Hp += value.Hp;
			Mp += value.Mp;
			Atk += value.Atk;
			Def += value.Def;
			Speed += value.Speed;
			HitRate += value.HitRate;
			MissRate += value.MissRate;
			CirtRate += value.CirtRate;
			CirtSubRate += value.CirtSubRate;
			CirtDamRate += value.CirtDamRate;
			CirtDamSubRate += value.CirtDamSubRate;
			PhyAddRate += value.PhyAddRate;
			GoldAddRate += value.GoldAddRate;
			WoodAddRate += value.WoodAddRate;
			WaterAddRate += value.WaterAddRate;
			FireAddRate += value.FireAddRate;
			SoilAddRate += value.SoilAddRate;
			PhySubRate += value.PhySubRate;
			GoldSubRate += value.GoldSubRate;
			WoodSubRate += value.WoodSubRate;
			WaterSubRate += value.WaterSubRate;
			FireSubRate += value.FireSubRate;
			SoilSubRate += value.SoilSubRate;
			DamageAddRate += value.DamageAddRate;
			VulnerabilityRate += value.VulnerabilityRate;
			DamageSubRate += value.DamageSubRate;
			ControlSubRate += value.ControlSubRate;
			AbnormalRate += value.AbnormalRate;
			AbnormalSubRate += value.AbnormalSubRate;
			DizzinessRate += value.DizzinessRate;
			DizzinessSubRate += value.DizzinessSubRate;
			FreezeRate += value.FreezeRate;
			FreezeSubRate += value.FreezeSubRate;
			FossilizationRate += value.FossilizationRate;
			FossilizationSubRate += value.FossilizationSubRate;
			SleepRate += value.SleepRate;
			SleepSubRate += value.SleepSubRate;
			CharmRate += value.CharmRate;
			CharmSubRate += value.CharmSubRate;
			ParalysisRate += value.ParalysisRate;
			ParalysisSubRate += value.ParalysisSubRate;
			DamageShield += value.DamageShield;
			DamageShieldMax += value.DamageShieldMax;
			DamageShieldCD += value.DamageShieldCD;
			DamageShieldSubRate += value.DamageShieldSubRate;
			DamageShieldAbnormalSubRate += value.DamageShieldAbnormalSubRate;
			RendArmor += value.RendArmor;
			SkillAdd += value.SkillAdd;
			SkillRate += value.SkillRate;
			EventuallyDamageRate += value.EventuallyDamageRate;
			EventuallyDamageSubRate += value.EventuallyDamageSubRate;
			AbnormalDamageRate += value.AbnormalDamageRate;
			AbnormalDamageSubRate += value.AbnormalDamageSubRate;
			BurnDamageRate += value.BurnDamageRate;
			BleedDamageRate += value.BleedDamageRate;
			ToxicDamageRate += value.ToxicDamageRate;
			IgnoreDefe += value.IgnoreDefe;
			IgnoreDefeRate += value.IgnoreDefeRate;
			VampireRate += value.VampireRate;
			BackHealthRate += value.BackHealthRate;
			LifeRegenerationRate += value.LifeRegenerationRate;
			LifeRegenerationSubRate += value.LifeRegenerationSubRate;
			ShieldRate += value.ShieldRate;
			ShieldPotent += value.ShieldPotent;
			RealDamage += value.RealDamage;
			HpMax += value.HpMax;
			MpMax += value.MpMax;
			Shield += value.Shield;
			ShieldMax += value.ShieldMax;
			HpRate += value.HpRate;
			MpRate += value.MpRate;
			AtkRate += value.AtkRate;
			DefRate += value.DefRate;
			SpeedRate += value.SpeedRate;
			Fitness += value.Fitness;
			Lucky += value.Lucky;
			Justice += value.Justice;
			Evil += value.Evil;
			Reputation += value.Reputation;
			Charm += value.Charm;
			PsMax += value.PsMax;
			EleGold += value.EleGold;
			EleWood += value.EleWood;
			EleWater += value.EleWater;
			EleFire += value.EleFire;
			EleSoil += value.EleSoil;
			EleGoldMaxAdd += value.EleGoldMaxAdd;
			EleWoodMaxAdd += value.EleWoodMaxAdd;
			EleWaterMaxAdd += value.EleWaterMaxAdd;
			EleFireMaxAdd += value.EleFireMaxAdd;
			EleSoilMaxAdd += value.EleSoilMaxAdd;
		}

		/// <summary>
		/// Sets every field to 0, the same state a freshly constructed instance has. This lets an
		/// instance be reused as the starting point for a new series of Add calls without
		/// allocating a new object.
		/// </summary>
		public void Clear()
        {
			// The assignments follow the declaration order. A field missing from this list would
			// keep its old value through a Clear.
			None = 0;
			Hp = 0;
			Mp = 0;
			Atk = 0;
			Def = 0;
			Speed = 0;
			HitRate = 0;
			MissRate = 0;
			CirtRate = 0;
			CirtSubRate = 0;
			CirtDamRate = 0;
			CirtDamSubRate = 0;
			PhyAddRate = 0;
			GoldAddRate = 0;
			WoodAddRate = 0;
			WaterAddRate = 0;
			FireAddRate = 0;
			SoilAddRate = 0;
			PhySubRate = 0;
			GoldSubRate = 0;
			WoodSubRate = 0;
			WaterSubRate = 0;
			FireSubRate = 0;
			SoilSubRate = 0;
			DamageAddRate = 0;
			VulnerabilityRate = 0;
			DamageSubRate = 0;
			ControlSubRate = 0;
			AbnormalRate = 0;
			AbnormalSubRate = 0;
			DizzinessRate = 0;
			DizzinessSubRate = 0;
			FreezeRate = 0;
			FreezeSubRate = 0;
			FossilizationRate = 0;
			FossilizationSubRate = 0;
			SleepRate = 0;
			SleepSubRate = 0;
			CharmRate = 0;
			CharmSubRate = 0;
			ParalysisRate = 0;
			ParalysisSubRate = 0;
			DamageShield = 0;
			DamageShieldMax = 0;
			DamageShieldCD = 0;
			DamageShieldSubRate = 0;
			DamageShieldAbnormalSubRate = 0;
			RendArmor = 0;
			SkillAdd = 0;
			SkillRate = 0;
			EventuallyDamageRate = 0;
			EventuallyDamageSubRate = 0;
			AbnormalDamageRate = 0;
			AbnormalDamageSubRate = 0;
			BurnDamageRate = 0;
			BleedDamageRate = 0;
			ToxicDamageRate = 0;
			IgnoreDefe = 0;
			IgnoreDefeRate = 0;
			VampireRate = 0;
			BackHealthRate = 0;
			LifeRegenerationRate = 0;
			LifeRegenerationSubRate = 0;
			ShieldRate = 0;
			ShieldPotent = 0;
			RealDamage = 0;
			HpMax = 0;
			MpMax = 0;
			Shield = 0;
			ShieldMax = 0;
			HpRate = 0;
			MpRate = 0;
			AtkRate = 0;
			DefRate = 0;
			SpeedRate = 0;
			Fitness = 0;
			Lucky = 0;
			Justice = 0;
			Evil = 0;
			Reputation = 0;
			Charm = 0;
			PsMax = 0;
			EleGold = 0;
			EleWood = 0;
			EleWater = 0;
			EleFire = 0;
			EleSoil = 0;
			EleGoldMaxAdd = 0;
			EleWoodMaxAdd = 0;
			EleWaterMaxAdd = 0;
			EleFireMaxAdd = 0;
			EleSoilMaxAdd = 0;
		}

		/// <summary>
		/// Multiplies one field by a whole-number factor, so any scaling by a fraction has to
		/// happen in the caller. For example, Atk = 12 with factor 3 gives 36; factor 0 zeroes the
		/// field and -1 flips its sign. Types with no case are ignored.
		/// </summary>
		public void Multiply(AttrTypes type, int value)
        {
            switch (type)
            {
			// Products overflow quickly in int: Hp = 100000 multiplied by 30000 is 3,000,000,000,
			// which exceeds int.MaxValue and wraps to -1,294,967,296 in unchecked code.
			case AttrTypes.None: None *= value; break;
			case AttrTypes.Hp: Hp *= value; break;
            case AttrTypes.Mp: Mp *= value; break;
			case AttrTypes.Atk: Atk *= value; break;
			case AttrTypes.Def: Def *= value; break;
			case AttrTypes.Speed: Speed *= value; break;
			case AttrTypes.HitRate: HitRate *= value; break;
			case AttrTypes.MissRate: MissRate *= value; break;
			case AttrTypes.CirtRate: CirtRate *= value; break;
			case AttrTypes.CirtSubRate: CirtSubRate *= value; break;
			case AttrTypes.CirtDamRate: CirtDamRate *= value; break;
			case AttrTypes.CirtDamSubRate: CirtDamSubRate *= value; break;
			case AttrTypes.PhyAddRate: PhyAddRate *= value; break;
			case AttrTypes.GoldAddRate: GoldAddRate *= value; break;
			case AttrTypes.WoodAddRate: WoodAddRate *= value; break;
			case AttrTypes.WaterAddRate: WaterAddRate *= value; break;
			case AttrTypes.FireAddRate: FireAddRate *= value; break;
			case AttrTypes.SoilAddRate: SoilAddRate *= value; break;
			case AttrTypes.PhySubRate: PhySubRate *= value; break;
			case AttrTypes.GoldSubRate: GoldSubRate *= value; break;
			case AttrTypes.WoodSubRate: WoodSubRate *= value; break;
			case AttrTypes.WaterSubRate: WaterSubRate *= value; break;
			case AttrTypes.FireSubRate: FireSubRate *= value; break;
			case AttrTypes.SoilSubRate: SoilSubRate *= value; break;
			case AttrTypes.DamageAddRate: DamageAddRate *= value; break;
			case AttrTypes.VulnerabilityRate: VulnerabilityRate *= value; break;
			case AttrTypes.DamageSubRate: DamageSubRate *= value; break;
			case AttrTypes.ControlSubRate: ControlSubRate *= value; break;
			case AttrTypes.AbnormalRate: AbnormalRate *= value; break;
			case AttrTypes.AbnormalSubRate: AbnormalSubRate *= value; break;
			case AttrTypes.DizzinessRate: DizzinessRate *= value; break;
			case AttrTypes.DizzinessSubRate: DizzinessSubRate *= value; break;
			case AttrTypes.FreezeRate: FreezeRate *= value; break;
			case AttrTypes.FreezeSubRate: FreezeSubRate *= value; break;
			case AttrTypes.FossilizationRate: FossilizationRate *= value; break;
			case AttrTypes.FossilizationSubRate: FossilizationSubRate *= value; break;
			case AttrTypes.SleepRate: SleepRate *= value; break;
			case AttrTypes.SleepSubRate: SleepSubRate *= value; break;
			case AttrTypes.CharmRate: CharmRate *= value; break;
			case AttrTypes.CharmSubRate: CharmSubRate *= value; break;
			case AttrTypes.ParalysisRate: ParalysisRate *= value; break;
			case AttrTypes.ParalysisSubRate: ParalysisSubRate *= value; break;
			case AttrTypes.DamageShield: DamageShield *= value; break;
			case AttrTypes.DamageShieldMax: DamageShieldMax *= value; break;
			case AttrTypes.DamageShieldCD: DamageShieldCD *= value; break;
			case AttrTypes.DamageShieldSubRate: DamageShieldSubRate *= value; break;
			case AttrTypes.DamageShieldAbnormalSubRate: DamageShieldAbnormalSubRate *= value; break;
			case AttrTypes.RendArmor: RendArmor *= value; break;
			case AttrTypes.SkillAdd: SkillAdd *= value; break;
			case AttrTypes.SkillRate: SkillRate *= value; break;
			case AttrTypes.EventuallyDamageRate: EventuallyDamageRate *= value; break;
			case AttrTypes.EventuallyDamageSubRate: EventuallyDamageSubRate *= value; break;
			case AttrTypes.AbnormalDamageRate: AbnormalDamageRate *= value; break;
			case AttrTypes.AbnormalDamageSubRate: AbnormalDamageSubRate *= value; break;
			case AttrTypes.BurnDamageRate: BurnDamageRate *= value; break;
			case AttrTypes.BleedDamageRate: BleedDamageRate *= value; break;
			case AttrTypes.ToxicDamageRate: ToxicDamageRate *= value; break;
			case AttrTypes.IgnoreDefe: IgnoreDefe *= value; break;
			case AttrTypes.IgnoreDefeRate: IgnoreDefeRate *= value; break;
			case AttrTypes.VampireRate: VampireRate *= value; break;
			case AttrTypes.BackHealthRate: BackHealthRate *= value; break;
			case AttrTypes.LifeRegenerationRate: LifeRegenerationRate *= value; break;
			case AttrTypes.LifeRegenerationSubRate: LifeRegenerationSubRate *= value; break;
			case AttrTypes.ShieldRate: ShieldRate *= value; break;
			case AttrTypes.ShieldPotent: ShieldPotent *= value; break;
			case AttrTypes.RealDamage: RealDamage *= value; break;
			case AttrTypes.HpMax: HpMax *= value; break;
			case AttrTypes.MpMax: MpMax *= value; break;
			case AttrTypes.Shield: Shield *= value; break;
			case AttrTypes.ShieldMax: ShieldMax *= value; break;
			case AttrTypes.HpRate: HpRate *= value; break;
			case AttrTypes.MpRate: MpRate *= value; break;
			case AttrTypes.AtkRate: AtkRate *= value; break;
			case AttrTypes.DefRate: DefRate *= value; break;
			case AttrTypes.SpeedRate: SpeedRate *= value; break;
			case AttrTypes.Fitness: Fitness *= value; break;
			case AttrTypes.Lucky: Lucky *= value; break;
			case AttrTypes.Justice: Justice *= value; break;
			case AttrTypes.Evil: Evil *= value; break;
			case AttrTypes.Reputation: Reputation *= value; break;
			case AttrTypes.Charm: Charm *= value; break;
			case AttrTypes.PsMax: PsMax *= value; break;
			case AttrTypes.EleGold: EleGold *= value; break;
			case AttrTypes.EleWood: EleWood *= value; break;
			case AttrTypes.EleWater: EleWater *= value; break;
			case AttrTypes.EleFire: EleFire *= value; break;
			case AttrTypes.EleSoil: EleSoil *= value; break;
			case AttrTypes.EleGoldMaxAdd: EleGoldMaxAdd *= value; break;
			case AttrTypes.EleWoodMaxAdd: EleWoodMaxAdd *= value; break;
			case AttrTypes.EleWaterMaxAdd: EleWaterMaxAdd *= value; break;
			case AttrTypes.EleFireMaxAdd: EleFireMaxAdd *= value; break;
			case AttrTypes.EleSoilMaxAdd: EleSoilMaxAdd *= value; break;
			}
		}

		/// <summary>
		/// Multiplies field by field with no identity default: any field in value that is 0 zeroes
		/// the matching field here. Multiplying by a fresh instance therefore clears this object,
		/// and scaling only Atk by 2 needs value.Atk = 2 with every other field set to 1. For
		/// example, this.Hp = 50 and value.Hp = 3 give 150. A null argument throws.
		/// </summary>
		public void Multiply(AllAttrValue value)
        {
			// None is multiplied too, so an argument whose None is 0 also resets this object's
			// None to 0.
			None *= value.None;
			Hp *= value.Hp;
			Mp *= value.Mp;
			Atk *= value.Atk;
			Def *= value.Def;
			Speed *= value.Speed;
			HitRate *= value.HitRate;
			MissRate *= value.MissRate;
			CirtRate *= value.CirtRate;
			CirtSubRate *= value.CirtSubRate;
			CirtDamRate *= value.CirtDamRate;
			CirtDamSubRate *= value.CirtDamSubRate;
			PhyAddRate *= value.PhyAddRate;
			GoldAddRate *= value.GoldAddRate;
			WoodAddRate *= value.WoodAddRate;
			WaterAddRate *= value.WaterAddRate;
			FireAddRate *= value.FireAddRate;
			SoilAddRate *= value.SoilAddRate;
			PhySubRate *= value.PhySubRate;
			GoldSubRate *= value.GoldSubRate;
			WoodSubRate *= value.WoodSubRate;
			WaterSubRate *= value.WaterSubRate;
			FireSubRate *= value.FireSubRate;
			SoilSubRate *= value.SoilSubRate;
			DamageAddRate *= value.DamageAddRate;
			VulnerabilityRate *= value.VulnerabilityRate;
			DamageSubRate *= value.DamageSubRate;
			ControlSubRate *= value.ControlSubRate;
			AbnormalRate *= value.AbnormalRate;
			AbnormalSubRate *= value.AbnormalSubRate;
			DizzinessRate *= value.DizzinessRate;
			DizzinessSubRate *= value.DizzinessSubRate;
			FreezeRate *= value.FreezeRate;
			FreezeSubRate *= value.FreezeSubRate;
			FossilizationRate *= value.FossilizationRate;
			FossilizationSubRate *= value.FossilizationSubRate;
			SleepRate *= value.SleepRate;
			SleepSubRate *= value.SleepSubRate;
			CharmRate *= value.CharmRate;
			CharmSubRate *= value.CharmSubRate;
			ParalysisRate *= value.ParalysisRate;
			ParalysisSubRate *= value.ParalysisSubRate;
			DamageShield *= value.DamageShield;
			DamageShieldMax *= value.DamageShieldMax;
			DamageShieldCD *= value.DamageShieldCD;
			DamageShieldSubRate *= value.DamageShieldSubRate;
			DamageShieldAbnormalSubRate *= value.DamageShieldAbnormalSubRate;
			RendArmor *= value.RendArmor;
			SkillAdd *= value.SkillAdd;
			SkillRate *= value.SkillRate;
			EventuallyDamageRate *= value.EventuallyDamageRate;
			EventuallyDamageSubRate *= value.EventuallyDamageSubRate;
			AbnormalDamageRate *= value.AbnormalDamageRate;
			AbnormalDamageSubRate *= value.AbnormalDamageSubRate;
			BurnDamageRate *= value.BurnDamageRate;
			BleedDamageRate *= value.BleedDamageRate;
			ToxicDamageRate *= value.ToxicDamageRate;
			IgnoreDefe *= value.IgnoreDefe;
			IgnoreDefeRate *= value.IgnoreDefeRate;
			VampireRate *= value.VampireRate;
			BackHealthRate *= value.BackHealthRate;
			LifeRegenerationRate *= value.LifeRegenerationRate;
			LifeRegenerationSubRate *= value.LifeRegenerationSubRate;
			ShieldRate *= value.ShieldRate;
			ShieldPotent *= value.ShieldPotent;
			RealDamage *= value.RealDamage;
			HpMax *= value.HpMax;
			MpMax *= value.MpMax;
			Shield *= value.Shield;
			ShieldMax *= value.ShieldMax;
			HpRate *= value.HpRate;
			MpRate *= value.MpRate;
			AtkRate *= value.AtkRate;
			DefRate *= value.DefRate;
			SpeedRate *= value.SpeedRate;
			Fitness *= value.Fitness;
			Lucky *= value.Lucky;
			Justice *= value.Justice;
			Evil *= value.Evil;
			Reputation *= value.Reputation;
			Charm *= value.Charm;
			PsMax *= value.PsMax;
			EleGold *= value.EleGold;
			EleWood *= value.EleWood;
			EleWater *= value.EleWater;
			EleFire *= value.EleFire;
			EleSoil *= value.EleSoil;
			EleGoldMaxAdd *= value.EleGoldMaxAdd;
			EleWoodMaxAdd *= value.EleWoodMaxAdd;
			EleWaterMaxAdd *= value.EleWaterMaxAdd;
			EleFireMaxAdd *= value.EleFireMaxAdd;
			EleSoilMaxAdd *= value.EleSoilMaxAdd;
		}

		/// <summary>
		/// Makes this object equal to value, field by field, and reports what changed. A differing
		/// field is overwritten and recorded as (type, new value); a matching field is left as is
		/// and not recorded. For example, this.Hp = 100, this.Atk = 5 against value.Hp = 100,
		/// value.Atk = 8 sets Atk to 8 and returns [(Atk, 8)]. Equal sets give an empty list.
		/// </summary>
		public List<(AttrTypes, int)> CmpAndSetValue(AllAttrValue value)
        {
			// A new list is built on each call and belongs to the caller, so it stays valid after
			// later calls change this object again.
			List<(AttrTypes, int)> attrItems = new List<(AttrTypes, int)>();
            // None is compared as well, so a difference in that slot shows up as an
            // (AttrTypes.None, value) entry like any other field.
            if (None != value.None)
            {
                None = value.None;
                attrItems.Add((AttrTypes.None, value.None));
            }
            if (Hp != value.Hp)
            {
                Hp = value.Hp;
                attrItems.Add((AttrTypes.Hp, value.Hp));
            }
            if (Mp != value.Mp)
            {
                Mp = value.Mp;
                attrItems.Add((AttrTypes.Mp, value.Mp));
            }
            if (Atk != value.Atk)
            {
                Atk = value.Atk;
                attrItems.Add((AttrTypes.Atk, value.Atk));
            }
            if (Def != value.Def)
            {
                Def = value.Def;
                attrItems.Add((AttrTypes.Def, value.Def));
            }
            if (Speed != value.Speed)
            {
                Speed = value.Speed;
                attrItems.Add((AttrTypes.Speed, value.Speed));
            }
            if (HitRate != value.HitRate)
            {
                HitRate = value.HitRate;
                attrItems.Add((AttrTypes.HitRate, value.HitRate));
            }
            if (MissRate != value.MissRate)
            {
                MissRate = value.MissRate;
                attrItems.Add((AttrTypes.MissRate, value.MissRate));
            }
            if (CirtRate != value.CirtRate)
            {
                CirtRate = value.CirtRate;
                attrItems.Add((AttrTypes.CirtRate, value.CirtRate));
            }
            if (CirtSubRate != value.CirtSubRate)
            {
                CirtSubRate = value.CirtSubRate;
                attrItems.Add((AttrTypes.CirtSubRate, value.CirtSubRate));
            }
            if (CirtDamRate != value.CirtDamRate)
            {
                CirtDamRate = value.CirtDamRate;
                attrItems.Add((AttrTypes.CirtDamRate, value.CirtDamRate));
            }
            if (CirtDamSubRate != value.CirtDamSubRate)
            {
                CirtDamSubRate = value.CirtDamSubRate;
                attrItems.Add((AttrTypes.CirtDamSubRate, value.CirtDamSubRate));
            }
            if (PhyAddRate != value.PhyAddRate)
            {
                PhyAddRate = value.PhyAddRate;
                attrItems.Add((AttrTypes.PhyAddRate, value.PhyAddRate));
            }
            if (GoldAddRate != value.GoldAddRate)
            {
                GoldAddRate = value.GoldAddRate;
                attrItems.Add((AttrTypes.GoldAddRate, value.GoldAddRate));
            }
            if (WoodAddRate != value.WoodAddRate)
            {
                WoodAddRate = value.WoodAddRate;
                attrItems.Add((AttrTypes.WoodAddRate, value.WoodAddRate));
            }
            if (WaterAddRate != value.WaterAddRate)
            {
                WaterAddRate = value.WaterAddRate;
                attrItems.Add((AttrTypes.WaterAddRate, value.WaterAddRate));
            }
            if (FireAddRate != value.FireAddRate)
            {
                FireAddRate = value.FireAddRate;
                attrItems.Add((AttrTypes.FireAddRate, value.FireAddRate));
            }
            if (SoilAddRate != value.SoilAddRate)
            {
                SoilAddRate = value.SoilAddRate;
                attrItems.Add((AttrTypes.SoilAddRate, value.SoilAddRate));
            }
            if (PhySubRate != value.PhySubRate)
            {
                PhySubRate = value.PhySubRate;
                attrItems.Add((AttrTypes.PhySubRate, value.PhySubRate));
            }
            if (GoldSubRate != value.GoldSubRate)
            {
                GoldSubRate = value.GoldSubRate;
                attrItems.Add((AttrTypes.GoldSubRate, value.GoldSubRate));
            }
            if (WoodSubRate != value.WoodSubRate)
            {
                WoodSubRate = value.WoodSubRate;
                attrItems.Add((AttrTypes.WoodSubRate, value.WoodSubRate));
            }
            if (WaterSubRate != value.WaterSubRate)
            {
                WaterSubRate = value.WaterSubRate;
                attrItems.Add((AttrTypes.WaterSubRate, value.WaterSubRate));
            }
            if (FireSubRate != value.FireSubRate)
            {
                FireSubRate = value.FireSubRate;
                attrItems.Add((AttrTypes.FireSubRate, value.FireSubRate));
            }
            if (SoilSubRate != value.SoilSubRate)
            {
                SoilSubRate = value.SoilSubRate;
                attrItems.Add((AttrTypes.SoilSubRate, value.SoilSubRate));
            }
            if (DamageAddRate != value.DamageAddRate)
            {
                DamageAddRate = value.DamageAddRate;
                attrItems.Add((AttrTypes.DamageAddRate, value.DamageAddRate));
            }
            if (VulnerabilityRate != value.VulnerabilityRate)
            {
                VulnerabilityRate = value.VulnerabilityRate;
                attrItems.Add((AttrTypes.VulnerabilityRate, value.VulnerabilityRate));
            }
            if (DamageSubRate != value.DamageSubRate)
            {
                DamageSubRate = value.DamageSubRate;
                attrItems.Add((AttrTypes.DamageSubRate, value.DamageSubRate));
            }
            if (ControlSubRate != value.ControlSubRate)
            {
                ControlSubRate = value.ControlSubRate;
                attrItems.Add((AttrTypes.ControlSubRate, value.ControlSubRate));
            }
            if (AbnormalRate != value.AbnormalRate)
            {
                AbnormalRate = value.AbnormalRate;
                attrItems.Add((AttrTypes.AbnormalRate, value.AbnormalRate));
            }
            if (AbnormalSubRate != value.AbnormalSubRate)
            {
                AbnormalSubRate = value.AbnormalSubRate;
                attrItems.Add((AttrTypes.AbnormalSubRate, value.AbnormalSubRate));
            }
            if (DizzinessRate != value.DizzinessRate)
            {
                DizzinessRate = value.DizzinessRate;
                attrItems.Add((AttrTypes.DizzinessRate, value.DizzinessRate));
            }
            if (DizzinessSubRate != value.DizzinessSubRate)
            {
                DizzinessSubRate = value.DizzinessSubRate;
                attrItems.Add((AttrTypes.DizzinessSubRate, value.DizzinessSubRate));
            }
            if (FreezeRate != value.FreezeRate)
            {
                FreezeRate = value.FreezeRate;
                attrItems.Add((AttrTypes.FreezeRate, value.FreezeRate));
            }
            if (FreezeSubRate != value.FreezeSubRate)
            {
                FreezeSubRate = value.FreezeSubRate;
                attrItems.Add((AttrTypes.FreezeSubRate, value.FreezeSubRate));
            }
            if (FossilizationRate != value.FossilizationRate)
            {
                FossilizationRate = value.FossilizationRate;
                attrItems.Add((AttrTypes.FossilizationRate, value.FossilizationRate));
            }
            if (FossilizationSubRate != value.FossilizationSubRate)
            {
                FossilizationSubRate = value.FossilizationSubRate;
                attrItems.Add((AttrTypes.FossilizationSubRate, value.FossilizationSubRate));
            }
            if (SleepRate != value.SleepRate)
            {
                SleepRate = value.SleepRate;
                attrItems.Add((AttrTypes.SleepRate, value.SleepRate));
            }
            if (SleepSubRate != value.SleepSubRate)
            {
                SleepSubRate = value.SleepSubRate;
                attrItems.Add((AttrTypes.SleepSubRate, value.SleepSubRate));
            }
            if (CharmRate != value.CharmRate)
            {
                CharmRate = value.CharmRate;
                attrItems.Add((AttrTypes.CharmRate, value.CharmRate));
            }
            if (CharmSubRate != value.CharmSubRate)
            {
                CharmSubRate = value.CharmSubRate;
                attrItems.Add((AttrTypes.CharmSubRate, value.CharmSubRate));
            }
            if (ParalysisRate != value.ParalysisRate)
            {
                ParalysisRate = value.ParalysisRate;
                attrItems.Add((AttrTypes.ParalysisRate, value.ParalysisRate));
            }
            if (ParalysisSubRate != value.ParalysisSubRate)
            {
                ParalysisSubRate = value.ParalysisSubRate;
                attrItems.Add((AttrTypes.ParalysisSubRate, value.ParalysisSubRate));
            }
            if (DamageShield != value.DamageShield)
            {
                DamageShield = value.DamageShield;
                attrItems.Add((AttrTypes.DamageShield, value.DamageShield));
            }
            if (DamageShieldMax != value.DamageShieldMax)
            {
                DamageShieldMax = value.DamageShieldMax;
                attrItems.Add((AttrTypes.DamageShieldMax, value.DamageShieldMax));
            }
            if (DamageShieldCD != value.DamageShieldCD)
            {
                DamageShieldCD = value.DamageShieldCD;
                attrItems.Add((AttrTypes.DamageShieldCD, value.DamageShieldCD));
            }
            if (DamageShieldSubRate != value.DamageShieldSubRate)
            {
                DamageShieldSubRate = value.DamageShieldSubRate;
                attrItems.Add((AttrTypes.DamageShieldSubRate, value.DamageShieldSubRate));
            }
            if (DamageShieldAbnormalSubRate != value.DamageShieldAbnormalSubRate)
            {
                DamageShieldAbnormalSubRate = value.DamageShieldAbnormalSubRate;
                attrItems.Add((AttrTypes.DamageShieldAbnormalSubRate, value.DamageShieldAbnormalSubRate));
            }
            if (RendArmor != value.RendArmor)
            {
                RendArmor = value.RendArmor;
                attrItems.Add((AttrTypes.RendArmor, value.RendArmor));
            }
            if (SkillAdd != value.SkillAdd)
            {
                SkillAdd = value.SkillAdd;
                attrItems.Add((AttrTypes.SkillAdd, value.SkillAdd));
            }
            if (SkillRate != value.SkillRate)
            {
                SkillRate = value.SkillRate;
                attrItems.Add((AttrTypes.SkillRate, value.SkillRate));
            }
            if (EventuallyDamageRate != value.EventuallyDamageRate)
            {
                EventuallyDamageRate = value.EventuallyDamageRate;
                attrItems.Add((AttrTypes.EventuallyDamageRate, value.EventuallyDamageRate));
            }
            if (EventuallyDamageSubRate != value.EventuallyDamageSubRate)
            {
                EventuallyDamageSubRate = value.EventuallyDamageSubRate;
                attrItems.Add((AttrTypes.EventuallyDamageSubRate, value.EventuallyDamageSubRate));
            }
            if (AbnormalDamageRate != value.AbnormalDamageRate)
            {
                AbnormalDamageRate = value.AbnormalDamageRate;
                attrItems.Add((AttrTypes.AbnormalDamageRate, value.AbnormalDamageRate));
            }
            if (AbnormalDamageSubRate != value.AbnormalDamageSubRate)
            {
                AbnormalDamageSubRate = value.AbnormalDamageSubRate;
                attrItems.Add((AttrTypes.AbnormalDamageSubRate, value.AbnormalDamageSubRate));
            }
            if (BurnDamageRate != value.BurnDamageRate)
            {
                BurnDamageRate = value.BurnDamageRate;
                attrItems.Add((AttrTypes.BurnDamageRate, value.BurnDamageRate));
            }
            if (BleedDamageRate != value.BleedDamageRate)
            {
                BleedDamageRate = value.BleedDamageRate;
                attrItems.Add((AttrTypes.BleedDamageRate, value.BleedDamageRate));
            }
            if (ToxicDamageRate != value.ToxicDamageRate)
            {
                ToxicDamageRate = value.ToxicDamageRate;
                attrItems.Add((AttrTypes.ToxicDamageRate, value.ToxicDamageRate));
            }
            if (IgnoreDefe != value.IgnoreDefe)
            {
                IgnoreDefe = value.IgnoreDefe;
                attrItems.Add((AttrTypes.IgnoreDefe, value.IgnoreDefe));
            }
            if (IgnoreDefeRate != value.IgnoreDefeRate)
            {
                IgnoreDefeRate = value.IgnoreDefeRate;
                attrItems.Add((AttrTypes.IgnoreDefeRate, value.IgnoreDefeRate));
            }
            if (VampireRate != value.VampireRate)
            {
                VampireRate = value.VampireRate;
                attrItems.Add((AttrTypes.VampireRate, value.VampireRate));
            }
            if (BackHealthRate != value.BackHealthRate)
            {
                BackHealthRate = value.BackHealthRate;
                attrItems.Add((AttrTypes.BackHealthRate, value.BackHealthRate));
            }
            if (LifeRegenerationRate != value.LifeRegenerationRate)
            {
                LifeRegenerationRate = value.LifeRegenerationRate;
                attrItems.Add((AttrTypes.LifeRegenerationRate, value.LifeRegenerationRate));
            }
            if (LifeRegenerationSubRate != value.LifeRegenerationSubRate)
            {
                LifeRegenerationSubRate = value.LifeRegenerationSubRate;
                attrItems.Add((AttrTypes.LifeRegenerationSubRate, value.LifeRegenerationSubRate));
            }
            if (ShieldRate != value.ShieldRate)
            {
                ShieldRate = value.ShieldRate;
                attrItems.Add((AttrTypes.ShieldRate, value.ShieldRate));
            }
            if (ShieldPotent != value.ShieldPotent)
            {
                ShieldPotent = value.ShieldPotent;
                attrItems.Add((AttrTypes.ShieldPotent, value.ShieldPotent));
            }
            if (RealDamage != value.RealDamage)
            {
                RealDamage = value.RealDamage;
                attrItems.Add((AttrTypes.RealDamage, value.RealDamage));
            }
            if (HpMax != value.HpMax)
            {
                HpMax = value.HpMax;
                attrItems.Add((AttrTypes.HpMax, value.HpMax));
            }
            if (MpMax != value.MpMax)
            {
                MpMax = value.MpMax;
                attrItems.Add((AttrTypes.MpMax, value.MpMax));
            }
            if (Shield != value.Shield)
            {
                Shield = value.Shield;
                attrItems.Add((AttrTypes.Shield, value.Shield));
            }
            if (ShieldMax != value.ShieldMax)
            {
                ShieldMax = value.ShieldMax;
                attrItems.Add((AttrTypes.ShieldMax, value.ShieldMax));
            }
            if (HpRate != value.HpRate)
            {
                HpRate = value.HpRate;
                attrItems.Add((AttrTypes.HpRate, value.HpRate));
            }
            if (MpRate != value.MpRate)
            {
                MpRate = value.MpRate;
                attrItems.Add((AttrTypes.MpRate, value.MpRate));
            }
            if (AtkRate != value.AtkRate)
            {
                AtkRate = value.AtkRate;
                attrItems.Add((AttrTypes.AtkRate, value.AtkRate));
            }
            if (DefRate != value.DefRate)
            {
                DefRate = value.DefRate;
                attrItems.Add((AttrTypes.DefRate, value.DefRate));
            }
            if (SpeedRate != value.SpeedRate)
            {
                SpeedRate = value.SpeedRate;
                attrItems.Add((AttrTypes.SpeedRate, value.SpeedRate));
            }
            if (Fitness != value.Fitness)
            {
                Fitness = value.Fitness;
                attrItems.Add((AttrTypes.Fitness, value.Fitness));
            }
            if (Lucky != value.Lucky)
            {
                Lucky = value.Lucky;
                attrItems.Add((AttrTypes.Lucky, value.Lucky));
            }
            if (Justice != value.Justice)
            {
                Justice = value.Justice;
                attrItems.Add((AttrTypes.Justice, value.Justice));
            }
            if (Evil != value.Evil)
            {
                Evil = value.Evil;
                attrItems.Add((AttrTypes.Evil, value.Evil));
            }
            if (Reputation != value.Reputation)
            {
                Reputation = value.Reputation;
                attrItems.Add((AttrTypes.Reputation, value.Reputation));
            }
            if (Charm != value.Charm)
            {
                Charm = value.Charm;
                attrItems.Add((AttrTypes.Charm, value.Charm));
            }
            if (PsMax != value.PsMax)
            {
                PsMax = value.PsMax;
                attrItems.Add((AttrTypes.PsMax, value.PsMax));
            }
            if (EleGold != value.EleGold)
            {
                EleGold = value.EleGold;
                attrItems.Add((AttrTypes.EleGold, value.EleGold));
            }
            if (EleWood != value.EleWood)
            {
                EleWood = value.EleWood;
                attrItems.Add((AttrTypes.EleWood, value.EleWood));
            }
            if (EleWater != value.EleWater)
            {
                EleWater = value.EleWater;
                attrItems.Add((AttrTypes.EleWater, value.EleWater));
            }
            if (EleFire != value.EleFire)
            {
                EleFire = value.EleFire;
                attrItems.Add((AttrTypes.EleFire, value.EleFire));
            }
            if (EleSoil != value.EleSoil)
            {
                EleSoil = value.EleSoil;
                attrItems.Add((AttrTypes.EleSoil, value.EleSoil));
            }
            if (EleGoldMaxAdd != value.EleGoldMaxAdd)
            {
                EleGoldMaxAdd = value.EleGoldMaxAdd;
                attrItems.Add((AttrTypes.EleGoldMaxAdd, value.EleGoldMaxAdd));
            }
            if (EleWoodMaxAdd != value.EleWoodMaxAdd)
            {
                EleWoodMaxAdd = value.EleWoodMaxAdd;
                attrItems.Add((AttrTypes.EleWoodMaxAdd, value.EleWoodMaxAdd));
            }
            if (EleWaterMaxAdd != value.EleWaterMaxAdd)
            {
                EleWaterMaxAdd = value.EleWaterMaxAdd;
                attrItems.Add((AttrTypes.EleWaterMaxAdd, value.EleWaterMaxAdd));
            }
            if (EleFireMaxAdd != value.EleFireMaxAdd)
            {
                EleFireMaxAdd = value.EleFireMaxAdd;
                attrItems.Add((AttrTypes.EleFireMaxAdd, value.EleFireMaxAdd));
            }
            if (EleSoilMaxAdd != value.EleSoilMaxAdd)
            {
                EleSoilMaxAdd = value.EleSoilMaxAdd;
                attrItems.Add((AttrTypes.EleSoilMaxAdd, value.EleSoilMaxAdd));
            }
            // Entries come out in the order of the checks above, which follows the field
            // declarations. Every field is checked, so afterwards ObjectEqualsAllAttrValue(this,
            // value) is true. Replaying the list through SetValues on another instance that held
            // the same earlier values gives it the same new state.
            return attrItems;
		}

		/// <summary>
		/// Uses the same compare-then-copy as CmpAndSetValue but records each change as a new
		/// AttrItem and checks only part of the fields. VulnerabilityRate, ControlSubRate, the
		/// Dizziness through Paralysis rate pairs, DamageShieldMax, BurnDamageRate,
		/// BleedDamageRate, ToxicDamageRate, IgnoreDefe, ShieldRate and ShieldPotent have no check
		/// here, so they are neither copied from value nor reported. ObjectEqualsAllAttrValue can
		/// therefore still return false afterwards.
		/// </summary>
		public List<AttrItem> CmpAndSetValue2AttrItem(AllAttrValue value)
        {
			// A fresh list is built on each call. When none of the checked fields differ, it comes
			// back empty rather than null.
			List<AttrItem> attrItems = new List<AttrItem>();
            // Each check reads value's field both for the assignment and for the item, so the item
            // carries the new value, not the one it replaced.
            if (None != value.None)
            {
                None = value.None;
                attrItems.Add(new AttrItem { Type = AttrTypes.None, Value = value.None });
            }
            if (Hp != value.Hp)
            {
                Hp = value.Hp;
                attrItems.Add(new AttrItem { Type = AttrTypes.Hp, Value = value.Hp });
            }
            if (Mp != value.Mp)
            {
                Mp = value.Mp;
                attrItems.Add(new AttrItem { Type = AttrTypes.Mp, Value = value.Mp });
            }
            if (Atk != value.Atk)
            {
                Atk = value.Atk;
                attrItems.Add(new AttrItem { Type = AttrTypes.Atk, Value = value.Atk });
            }
            if (Def != value.Def)
            {
                Def = value.Def;
                attrItems.Add(new AttrItem { Type = AttrTypes.Def, Value = value.Def });
            }
            if (Speed != value.Speed)
            {
                Speed = value.Speed;
                attrItems.Add(new AttrItem { Type = AttrTypes.Speed, Value = value.Speed });
            }
            if (HitRate != value.HitRate)
            {
                HitRate = value.HitRate;
                attrItems.Add(new AttrItem { Type = AttrTypes.HitRate, Value = value.HitRate });
            }
            if (MissRate != value.MissRate)
            {
                MissRate = value.MissRate;
                attrItems.Add(new AttrItem { Type = AttrTypes.MissRate, Value = value.MissRate });
            }
            if (CirtRate != value.CirtRate)
            {
                CirtRate = value.CirtRate;
                attrItems.Add(new AttrItem { Type = AttrTypes.CirtRate, Value = value.CirtRate });
            }
            if (CirtSubRate != value.CirtSubRate)
            {
                CirtSubRate = value.CirtSubRate;
                attrItems.Add(new AttrItem { Type = AttrTypes.CirtSubRate, Value = value.CirtSubRate });
            }
            if (CirtDamRate != value.CirtDamRate)
            {
                CirtDamRate = value.CirtDamRate;
                attrItems.Add(new AttrItem { Type = AttrTypes.CirtDamRate, Value = value.CirtDamRate });
            }
            if (CirtDamSubRate != value.CirtDamSubRate)
            {
                CirtDamSubRate = value.CirtDamSubRate;
                attrItems.Add(new AttrItem { Type = AttrTypes.CirtDamSubRate, Value = value.CirtDamSubRate });
            }
            if (PhyAddRate != value.PhyAddRate)
            {
                PhyAddRate = value.PhyAddRate;
                attrItems.Add(new AttrItem { Type = AttrTypes.PhyAddRate, Value = value.PhyAddRate });
            }
            if (GoldAddRate != value.GoldAddRate)
            {
                GoldAddRate = value.GoldAddRate;
                attrItems.Add(new AttrItem { Type = AttrTypes.GoldAddRate, Value = value.GoldAddRate });
            }
            if (WoodAddRate != value.WoodAddRate)
            {
                WoodAddRate = value.WoodAddRate;
                attrItems.Add(new AttrItem { Type = AttrTypes.WoodAddRate, Value = value.WoodAddRate });
            }
            if (WaterAddRate != value.WaterAddRate)
            {
                WaterAddRate = value.WaterAddRate;
                attrItems.Add(new AttrItem { Type = AttrTypes.WaterAddRate, Value = value.WaterAddRate });
            }
            if (FireAddRate != value.FireAddRate)
            {
                FireAddRate = value.FireAddRate;
                attrItems.Add(new AttrItem { Type = AttrTypes.FireAddRate, Value = value.FireAddRate });
            }
            if (SoilAddRate != value.SoilAddRate)
            {
                SoilAddRate = value.SoilAddRate;
                attrItems.Add(new AttrItem { Type = AttrTypes.SoilAddRate, Value = value.SoilAddRate });
            }
            if (PhySubRate != value.PhySubRate)
            {
                PhySubRate = value.PhySubRate;
                attrItems.Add(new AttrItem { Type = AttrTypes.PhySubRate, Value = value.PhySubRate });
            }
            if (GoldSubRate != value.GoldSubRate)
            {
                GoldSubRate = value.GoldSubRate;
                attrItems.Add(new AttrItem { Type = AttrTypes.GoldSubRate, Value = value.GoldSubRate });
            }
            if (WoodSubRate != value.WoodSubRate)
            {
                WoodSubRate = value.WoodSubRate;
                attrItems.Add(new AttrItem { Type = AttrTypes.WoodSubRate, Value = value.WoodSubRate });
            }
            if (WaterSubRate != value.WaterSubRate)
            {
                WaterSubRate = value.WaterSubRate;
                attrItems.Add(new AttrItem { Type = AttrTypes.WaterSubRate, Value = value.WaterSubRate });
            }
            if (FireSubRate != value.FireSubRate)
            {
                FireSubRate = value.FireSubRate;
                attrItems.Add(new AttrItem { Type = AttrTypes.FireSubRate, Value = value.FireSubRate });
            }
            if (SoilSubRate != value.SoilSubRate)
            {
                SoilSubRate = value.SoilSubRate;
                attrItems.Add(new AttrItem { Type = AttrTypes.SoilSubRate, Value = value.SoilSubRate });
            }
            if (DamageAddRate != value.DamageAddRate)
            {
                DamageAddRate = value.DamageAddRate;
                attrItems.Add(new AttrItem { Type = AttrTypes.DamageAddRate, Value = value.DamageAddRate });
            }
            if (DamageSubRate != value.DamageSubRate)
            {
                DamageSubRate = value.DamageSubRate;
                attrItems.Add(new AttrItem { Type = AttrTypes.DamageSubRate, Value = value.DamageSubRate });
            }
            if (AbnormalRate != value.AbnormalRate)
            {
                AbnormalRate = value.AbnormalRate;
                attrItems.Add(new AttrItem { Type = AttrTypes.AbnormalRate, Value = value.AbnormalRate });
            }
            if (AbnormalSubRate != value.AbnormalSubRate)
            {
                AbnormalSubRate = value.AbnormalSubRate;
                attrItems.Add(new AttrItem { Type = AttrTypes.AbnormalSubRate, Value = value.AbnormalSubRate });
            }
            if (DamageShield != value.DamageShield)
            {
                DamageShield = value.DamageShield;
                attrItems.Add(new AttrItem { Type = AttrTypes.DamageShield, Value = value.DamageShield });
            }
            if (DamageShieldCD != value.DamageShieldCD)
            {
                DamageShieldCD = value.DamageShieldCD;
                attrItems.Add(new AttrItem { Type = AttrTypes.DamageShieldCD, Value = value.DamageShieldCD });
            }
            if (DamageShieldSubRate != value.DamageShieldSubRate)
            {
                DamageShieldSubRate = value.DamageShieldSubRate;
                attrItems.Add(new AttrItem { Type = AttrTypes.DamageShieldSubRate, Value = value.DamageShieldSubRate });
            }
            if (DamageShieldAbnormalSubRate != value.DamageShieldAbnormalSubRate)
            {
                DamageShieldAbnormalSubRate = value.DamageShieldAbnormalSubRate;
                attrItems.Add(new AttrItem { Type = AttrTypes.DamageShieldAbnormalSubRate, Value = value.DamageShieldAbnormalSubRate });
            }
            if (RendArmor != value.RendArmor)
            {
                RendArmor = value.RendArmor;
                attrItems.Add(new AttrItem { Type = AttrTypes.RendArmor, Value = value.RendArmor });
            }
            if (SkillAdd != value.SkillAdd)
            {
                SkillAdd = value.SkillAdd;
                attrItems.Add(new AttrItem { Type = AttrTypes.SkillAdd, Value = value.SkillAdd });
            }
            if (SkillRate != value.SkillRate)
            {
                SkillRate = value.SkillRate;
                attrItems.Add(new AttrItem { Type = AttrTypes.SkillRate, Value = value.SkillRate });
            }
            if (EventuallyDamageRate != value.EventuallyDamageRate)
            {
                EventuallyDamageRate = value.EventuallyDamageRate;
                attrItems.Add(new AttrItem { Type = AttrTypes.EventuallyDamageRate, Value = value.EventuallyDamageRate });
            }
            if (EventuallyDamageSubRate != value.EventuallyDamageSubRate)
            {
                EventuallyDamageSubRate = value.EventuallyDamageSubRate;
                attrItems.Add(new AttrItem { Type = AttrTypes.EventuallyDamageSubRate, Value = value.EventuallyDamageSubRate });
            }
            if (AbnormalDamageRate != value.AbnormalDamageRate)
            {
                AbnormalDamageRate = value.AbnormalDamageRate;
                attrItems.Add(new AttrItem { Type = AttrTypes.AbnormalDamageRate, Value = value.AbnormalDamageRate });
            }
            if (AbnormalDamageSubRate != value.AbnormalDamageSubRate)
            {
                AbnormalDamageSubRate = value.AbnormalDamageSubRate;
                attrItems.Add(new AttrItem { Type = AttrTypes.AbnormalDamageSubRate, Value = value.AbnormalDamageSubRate });
            }
            if (IgnoreDefeRate != value.IgnoreDefeRate)
            {
                IgnoreDefeRate = value.IgnoreDefeRate;
                attrItems.Add(new AttrItem { Type = AttrTypes.IgnoreDefeRate, Value = value.IgnoreDefeRate });
            }
            if (VampireRate != value.VampireRate)
            {
                VampireRate = value.VampireRate;
                attrItems.Add(new AttrItem { Type = AttrTypes.VampireRate, Value = value.VampireRate });
            }
            if (BackHealthRate != value.BackHealthRate)
            {
                BackHealthRate = value.BackHealthRate;
                attrItems.Add(new AttrItem { Type = AttrTypes.BackHealthRate, Value = value.BackHealthRate });
            }
            if (LifeRegenerationRate != value.LifeRegenerationRate)
            {
                LifeRegenerationRate = value.LifeRegenerationRate;
                attrItems.Add(new AttrItem { Type = AttrTypes.LifeRegenerationRate, Value = value.LifeRegenerationRate });
            }
            if (LifeRegenerationSubRate != value.LifeRegenerationSubRate)
            {
                LifeRegenerationSubRate = value.LifeRegenerationSubRate;
                attrItems.Add(new AttrItem { Type = AttrTypes.LifeRegenerationSubRate, Value = value.LifeRegenerationSubRate });
            }
            if (RealDamage != value.RealDamage)
            {
                RealDamage = value.RealDamage;
                attrItems.Add(new AttrItem { Type = AttrTypes.RealDamage, Value = value.RealDamage });
            }
            if (HpMax != value.HpMax)
            {
                HpMax = value.HpMax;
                attrItems.Add(new AttrItem { Type = AttrTypes.HpMax, Value = value.HpMax });
            }
            if (MpMax != value.MpMax)
            {
                MpMax = value.MpMax;
                attrItems.Add(new AttrItem { Type = AttrTypes.MpMax, Value = value.MpMax });
            }
            if (Shield != value.Shield)
            {
                Shield = value.Shield;
                attrItems.Add(new AttrItem { Type = AttrTypes.Shield, Value = value.Shield });
            }
            if (ShieldMax != value.ShieldMax)
            {
                ShieldMax = value.ShieldMax;
                attrItems.Add(new AttrItem { Type = AttrTypes.ShieldMax, Value = value.ShieldMax });
            }
            if (HpRate != value.HpRate)
            {
                HpRate = value.HpRate;
                attrItems.Add(new AttrItem { Type = AttrTypes.HpRate, Value = value.HpRate });
            }
            if (MpRate != value.MpRate)
            {
                MpRate = value.MpRate;
                attrItems.Add(new AttrItem { Type = AttrTypes.MpRate, Value = value.MpRate });
            }
            if (AtkRate != value.AtkRate)
            {
                AtkRate = value.AtkRate;
                attrItems.Add(new AttrItem { Type = AttrTypes.AtkRate, Value = value.AtkRate });
            }
            if (DefRate != value.DefRate)
            {
                DefRate = value.DefRate;
                attrItems.Add(new AttrItem { Type = AttrTypes.DefRate, Value = value.DefRate });
            }
            if (SpeedRate != value.SpeedRate)
            {
                SpeedRate = value.SpeedRate;
                attrItems.Add(new AttrItem { Type = AttrTypes.SpeedRate, Value = value.SpeedRate });
            }
            if (Fitness != value.Fitness)
            {
                Fitness = value.Fitness;
                attrItems.Add(new AttrItem { Type = AttrTypes.Fitness, Value = value.Fitness });
            }
            if (Lucky != value.Lucky)
            {
                Lucky = value.Lucky;
                attrItems.Add(new AttrItem { Type = AttrTypes.Lucky, Value = value.Lucky });
            }
            if (Justice != value.Justice)
            {
                Justice = value.Justice;
                attrItems.Add(new AttrItem { Type = AttrTypes.Justice, Value = value.Justice });
            }
            if (Evil != value.Evil)
            {
                Evil = value.Evil;
                attrItems.Add(new AttrItem { Type = AttrTypes.Evil, Value = value.Evil });
            }
            if (Reputation != value.Reputation)
            {
                Reputation = value.Reputation;
                attrItems.Add(new AttrItem { Type = AttrTypes.Reputation, Value = value.Reputation });
            }
            if (Charm != value.Charm)
            {
                Charm = value.Charm;
                attrItems.Add(new AttrItem { Type = AttrTypes.Charm, Value = value.Charm });
            }
            if (PsMax != value.PsMax)
            {
                PsMax = value.PsMax;
                attrItems.Add(new AttrItem { Type = AttrTypes.PsMax, Value = value.PsMax });
            }
            if (EleGold != value.EleGold)
            {
                EleGold = value.EleGold;
                attrItems.Add(new AttrItem { Type = AttrTypes.EleGold, Value = value.EleGold });
            }
            if (EleWood != value.EleWood)
            {
                EleWood = value.EleWood;
                attrItems.Add(new AttrItem { Type = AttrTypes.EleWood, Value = value.EleWood });
            }
            if (EleWater != value.EleWater)
            {
                EleWater = value.EleWater;
                attrItems.Add(new AttrItem { Type = AttrTypes.EleWater, Value = value.EleWater });
            }
            if (EleFire != value.EleFire)
            {
                EleFire = value.EleFire;
                attrItems.Add(new AttrItem { Type = AttrTypes.EleFire, Value = value.EleFire });
            }
            if (EleSoil != value.EleSoil)
            {
                EleSoil = value.EleSoil;
                attrItems.Add(new AttrItem { Type = AttrTypes.EleSoil, Value = value.EleSoil });
            }
            if (EleGoldMaxAdd != value.EleGoldMaxAdd)
            {
                EleGoldMaxAdd = value.EleGoldMaxAdd;
                attrItems.Add(new AttrItem { Type = AttrTypes.EleGoldMaxAdd, Value = value.EleGoldMaxAdd });
            }
            if (EleWoodMaxAdd != value.EleWoodMaxAdd)
            {
                EleWoodMaxAdd = value.EleWoodMaxAdd;
                attrItems.Add(new AttrItem { Type = AttrTypes.EleWoodMaxAdd, Value = value.EleWoodMaxAdd });
            }
            if (EleWaterMaxAdd != value.EleWaterMaxAdd)
            {
                EleWaterMaxAdd = value.EleWaterMaxAdd;
                attrItems.Add(new AttrItem { Type = AttrTypes.EleWaterMaxAdd, Value = value.EleWaterMaxAdd });
            }
            if (EleFireMaxAdd != value.EleFireMaxAdd)
            {
                EleFireMaxAdd = value.EleFireMaxAdd;
                attrItems.Add(new AttrItem { Type = AttrTypes.EleFireMaxAdd, Value = value.EleFireMaxAdd });
            }
            if (EleSoilMaxAdd != value.EleSoilMaxAdd)
            {
                EleSoilMaxAdd = value.EleSoilMaxAdd;
                attrItems.Add(new AttrItem { Type = AttrTypes.EleSoilMaxAdd, Value = value.EleSoilMaxAdd });
            }
            // The returned list can be passed to SetValuesByAttrItem on another instance to carry
            // over exactly the checked fields that changed, in declaration order.
            return attrItems;
		}

		/// <summary>
		/// AttrItem counterpart of SetValues. It writes each item's Value into the field named by
		/// its Type through SetValue, in list order, so a later item for the same Type overwrites
		/// an earlier one. Unlike Add(AttrItem), a null item is not skipped and fails when its Type
		/// is read; a null list throws as well.
		/// </summary>
		public void SetValuesByAttrItem(List<AttrItem> values)
        {
            foreach (var value in values)
            {
                SetValue(value.Type, value.Value);
            }
		}

		/// <summary>
		/// Lists the fields that hold a nonzero value, as AttrItem entries carrying the current
		/// values, in declaration order. Negative values count as nonzero, so Atk = 8, Def = -3 and
		/// Hp = 0 yield [Atk 8, Def -3]. Only the field subset checked by CmpAndSetValue2AttrItem
		/// is inspected, so a nonzero VulnerabilityRate or ShieldPotent, for example, does not
		/// appear.
		/// </summary>
		public List<AttrItem> GetNot0Value2AttrItem(List<AttrItem> notEqualsKeyValue = null)
        {
            // When the caller passes a list, entries are appended to it and that same list is
            // returned. Several instances can thus be gathered into one list, in which the same
            // Type may appear more than once.
            if (notEqualsKeyValue == null)
            {
                // Without a list, the method allocates its own. The default call therefore returns
                // an empty list, never null, when every inspected field is 0.
                notEqualsKeyValue = new List<AttrItem>();
            }
            // None is reported like any other field when it is nonzero; it gets no special
            // treatment as a sentinel here.
            if (None != 0)
            {
                notEqualsKeyValue.Add(new AttrItem { Type = AttrTypes.None, Value = None });
            }
            if (Hp != 0)
            {
                notEqualsKeyValue.Add(new AttrItem { Type = AttrTypes.Hp, Value = Hp });
            }
            if (Mp != 0)
            {
                notEqualsKeyValue.Add(new AttrItem { Type = AttrTypes.Mp, Value = Mp });
            }
            if (Atk != 0)
            {
                notEqualsKeyValue.Add(new AttrItem { Type = AttrTypes.Atk, Value = Atk });
            }
            if (Def != 0)
            {
                notEqualsKeyValue.Add(new AttrItem { Type = AttrTypes.Def, Value = Def });
            }
            if (Speed != 0)
            {
                notEqualsKeyValue.Add(new AttrItem { Type = AttrTypes.Speed, Value = Speed });
            }
            if (HitRate != 0)
            {
                notEqualsKeyValue.Add(new AttrItem { Type = AttrTypes.HitRate, Value = HitRate });
            }
            if (MissRate != 0)
            {
                notEqualsKeyValue.Add(new AttrItem { Type = AttrTypes.MissRate, Value = MissRate });
            }
            if (CirtRate != 0)
            {
                notEqualsKeyValue.Add(new AttrItem { Type = AttrTypes.CirtRate, Value = CirtRate });
            }
            if (CirtSubRate != 0)
            {
                notEqualsKeyValue.Add(new AttrItem { Type = AttrTypes.CirtSubRate, Value = CirtSubRate });
            }
            if (CirtDamRate != 0)
            {
                notEqualsKeyValue.Add(new AttrItem { Type = AttrTypes.CirtDamRate, Value = CirtDamRate });
            }
            if (CirtDamSubRate != 0)
            {
                notEqualsKeyValue.Add(new AttrItem { Type = AttrTypes.CirtDamSubRate, Value = CirtDamSubRate });
            }
            if (PhyAddRate != 0)
            {
                notEqualsKeyValue.Add(new AttrItem { Type = AttrTypes.PhyAddRate, Value = PhyAddRate });
            }
            if (GoldAddRate != 0)
            {
                notEqualsKeyValue.Add(new AttrItem { Type = AttrTypes.GoldAddRate, Value = GoldAddRate });
            }
            if (WoodAddRate != 0)
            {
                notEqualsKeyValue.Add(new AttrItem { Type = AttrTypes.WoodAddRate, Value = WoodAddRate });
            }
            if (WaterAddRate != 0)
            {
                notEqualsKeyValue.Add(new AttrItem { Type = AttrTypes.WaterAddRate, Value = WaterAddRate });
            }
            if (FireAddRate != 0)
            {
                notEqualsKeyValue.Add(new AttrItem { Type = AttrTypes.FireAddRate, Value = FireAddRate });
            }
            if (SoilAddRate != 0)
            {
                notEqualsKeyValue.Add(new AttrItem { Type = AttrTypes.SoilAddRate, Value = SoilAddRate });
            }
            if (PhySubRate != 0)
            {
                notEqualsKeyValue.Add(new AttrItem { Type = AttrTypes.PhySubRate, Value = PhySubRate });
            }
            if (GoldSubRate != 0)
            {
                notEqualsKeyValue.Add(new AttrItem { Type = AttrTypes.GoldSubRate, Value = GoldSubRate });
            }
            if (WoodSubRate != 0)
            {
                notEqualsKeyValue.Add(new AttrItem { Type = AttrTypes.WoodSubRate, Value = WoodSubRate });
            }
            if (WaterSubRate != 0)
            {
                notEqualsKeyValue.Add(new AttrItem { Type = AttrTypes.WaterSubRate, Value = WaterSubRate });
            }
            if (FireSubRate != 0)
            {
                notEqualsKeyValue.Add(new AttrItem { Type = AttrTypes.FireSubRate, Value = FireSubRate });
            }
            if (SoilSubRate != 0)
            {
                notEqualsKeyValue.Add(new AttrItem { Type = AttrTypes.SoilSubRate, Value = SoilSubRate });
            }
            if (DamageAddRate != 0)
            {
                notEqualsKeyValue.Add(new AttrItem { Type = AttrTypes.DamageAddRate, Value = DamageAddRate });
            }
            if (DamageSubRate != 0)
            {
                notEqualsKeyValue.Add(new AttrItem { Type = AttrTypes.DamageSubRate, Value = DamageSubRate });
            }
            if (AbnormalRate != 0)
            {
                notEqualsKeyValue.Add(new AttrItem { Type = AttrTypes.AbnormalRate, Value = AbnormalRate });
            }
            if (AbnormalSubRate != 0)
            {
                notEqualsKeyValue.Add(new AttrItem { Type = AttrTypes.AbnormalSubRate, Value = AbnormalSubRate });
            }
            if (DamageShield != 0)
            {
                notEqualsKeyValue.Add(new AttrItem { Type = AttrTypes.DamageShield, Value = DamageShield });
            }
            if (DamageShieldCD != 0)
            {
                notEqualsKeyValue.Add(new AttrItem { Type = AttrTypes.DamageShieldCD, Value = DamageShieldCD });
            }
            if (DamageShieldSubRate != 0)
            {
                notEqualsKeyValue.Add(new AttrItem { Type = AttrTypes.DamageShieldSubRate, Value = DamageShieldSubRate });
            }
            if (DamageShieldAbnormalSubRate != 0)
            {
                notEqualsKeyValue.Add(new AttrItem { Type = AttrTypes.DamageShieldAbnormalSubRate, Value = DamageShieldAbnormalSubRate });
            }
            if (RendArmor != 0)
            {
                notEqualsKeyValue.Add(new AttrItem { Type = AttrTypes.RendArmor, Value = RendArmor });
            }
            if (SkillAdd != 0)
            {
                notEqualsKeyValue.Add(new AttrItem { Type = AttrTypes.SkillAdd, Value = SkillAdd });
            }
            if (SkillRate != 0)
            {
                notEqualsKeyValue.Add(new AttrItem { Type = AttrTypes.SkillRate, Value = SkillRate });
            }
            if (EventuallyDamageRate != 0)
            {
                notEqualsKeyValue.Add(new AttrItem { Type = AttrTypes.EventuallyDamageRate, Value = EventuallyDamageRate });
            }
            if (EventuallyDamageSubRate != 0)
            {
                notEqualsKeyValue.Add(new AttrItem { Type = AttrTypes.EventuallyDamageSubRate, Value = EventuallyDamageSubRate });
            }
            if (AbnormalDamageRate != 0)
            {
                notEqualsKeyValue.Add(new AttrItem { Type = AttrTypes.AbnormalDamageRate, Value = AbnormalDamageRate });
            }
            if (AbnormalDamageSubRate != 0)
            {
                notEqualsKeyValue.Add(new AttrItem { Type = AttrTypes.AbnormalDamageSubRate, Value = AbnormalDamageSubRate });
            }
            if (IgnoreDefeRate != 0)
            {
                notEqualsKeyValue.Add(new AttrItem { Type = AttrTypes.IgnoreDefeRate, Value = IgnoreDefeRate });
            }
            if (VampireRate != 0)
            {
                notEqualsKeyValue.Add(new AttrItem { Type = AttrTypes.VampireRate, Value = VampireRate });
            }
            if (BackHealthRate != 0)
            {
                notEqualsKeyValue.Add(new AttrItem { Type = AttrTypes.BackHealthRate, Value = BackHealthRate });
            }
            if (LifeRegenerationRate != 0)
            {
                notEqualsKeyValue.Add(new AttrItem { Type = AttrTypes.LifeRegenerationRate, Value = LifeRegenerationRate });
            }
            if (LifeRegenerationSubRate != 0)
            {
                notEqualsKeyValue.Add(new AttrItem { Type = AttrTypes.LifeRegenerationSubRate, Value = LifeRegenerationSubRate });
            }
            if (RealDamage != 0)
            {
                notEqualsKeyValue.Add(new AttrItem { Type = AttrTypes.RealDamage, Value = RealDamage });
            }
            if (HpMax != 0)
            {
                notEqualsKeyValue.Add(new AttrItem { Type = AttrTypes.HpMax, Value = HpMax });
            }
            if (MpMax != 0)
            {
                notEqualsKeyValue.Add(new AttrItem { Type = AttrTypes.MpMax, Value = MpMax });
            }
            if (Shield != 0)
            {
                notEqualsKeyValue.Add(new AttrItem { Type = AttrTypes.Shield, Value = Shield });
            }
            if (ShieldMax != 0)
            {
                notEqualsKeyValue.Add(new AttrItem { Type = AttrTypes.ShieldMax, Value = ShieldMax });
            }
            if (HpRate != 0)
            {
                notEqualsKeyValue.Add(new AttrItem { Type = AttrTypes.HpRate, Value = HpRate });
            }
            if (MpRate != 0)
            {
                notEqualsKeyValue.Add(new AttrItem { Type = AttrTypes.MpRate, Value = MpRate });
            }
            if (AtkRate != 0)
            {
                notEqualsKeyValue.Add(new AttrItem { Type = AttrTypes.AtkRate, Value = AtkRate });
            }
            if (DefRate != 0)
            {
                notEqualsKeyValue.Add(new AttrItem { Type = AttrTypes.DefRate, Value = DefRate });
            }
            if (SpeedRate != 0)
            {
                notEqualsKeyValue.Add(new AttrItem { Type = AttrTypes.SpeedRate, Value = SpeedRate });
            }
            if (Fitness != 0)
            {
                notEqualsKeyValue.Add(new AttrItem { Type = AttrTypes.Fitness, Value = Fitness });
            }
            if (Lucky != 0)
            {
                notEqualsKeyValue.Add(new AttrItem { Type = AttrTypes.Lucky, Value = Lucky });
            }
            if (Justice != 0)
            {
                notEqualsKeyValue.Add(new AttrItem { Type = AttrTypes.Justice, Value = Justice });
            }
            if (Evil != 0)
            {
                notEqualsKeyValue.Add(new AttrItem { Type = AttrTypes.Evil, Value = Evil });
            }
            if (Reputation != 0)
            {
                notEqualsKeyValue.Add(new AttrItem { Type = AttrTypes.Reputation, Value = Reputation });
            }
            if (Charm != 0)
            {
                notEqualsKeyValue.Add(new AttrItem { Type = AttrTypes.Charm, Value = Charm });
            }
            if (PsMax != 0)
            {
                notEqualsKeyValue.Add(new AttrItem { Type = AttrTypes.PsMax, Value = PsMax });
            }
            if (EleGold != 0)
            {
                notEqualsKeyValue.Add(new AttrItem { Type = AttrTypes.EleGold, Value = EleGold });
            }
            if (EleWood != 0)
            {
                notEqualsKeyValue.Add(new AttrItem { Type = AttrTypes.EleWood, Value = EleWood });
            }
            if (EleWater != 0)
            {
                notEqualsKeyValue.Add(new AttrItem { Type = AttrTypes.EleWater, Value = EleWater });
            }
            if (EleFire != 0)
            {
                notEqualsKeyValue.Add(new AttrItem { Type = AttrTypes.EleFire, Value = EleFire });
            }
            if (EleSoil != 0)
            {
                notEqualsKeyValue.Add(new AttrItem { Type = AttrTypes.EleSoil, Value = EleSoil });
            }
            if (EleGoldMaxAdd != 0)
            {
                notEqualsKeyValue.Add(new AttrItem { Type = AttrTypes.EleGoldMaxAdd, Value = EleGoldMaxAdd });
            }
            if (EleWoodMaxAdd != 0)
            {
                notEqualsKeyValue.Add(new AttrItem { Type = AttrTypes.EleWoodMaxAdd, Value = EleWoodMaxAdd });
            }
            if (EleWaterMaxAdd != 0)
            {
                notEqualsKeyValue.Add(new AttrItem { Type = AttrTypes.EleWaterMaxAdd, Value = EleWaterMaxAdd });
            }
            if (EleFireMaxAdd != 0)
            {
                notEqualsKeyValue.Add(new AttrItem { Type = AttrTypes.EleFireMaxAdd, Value = EleFireMaxAdd });
            }
            if (EleSoilMaxAdd != 0)
            {
                notEqualsKeyValue.Add(new AttrItem { Type = AttrTypes.EleSoilMaxAdd, Value = EleSoilMaxAdd });
            }
            // Adding the result through Add(List<AttrItem>) onto a cleared instance reproduces the
            // inspected fields, because the only entries left out are fields that were 0.
            return notEqualsKeyValue;
		}

		/// <summary>
		/// Maps an add or rate type to the type that counters it, for instance FireAddRate to
		/// FireSubRate and SleepRate to SleepSubRate. It reads no field. A Sub type, a base stat
		/// such as Hp, or an unpaired rate such as VulnerabilityRate returns AttrTypes.None.
		/// </summary>
		public AttrTypes GetAttrSubTypeByAddType(AttrTypes type)
        {
            switch (type)
            {
			// CirtRate and CirtDamRate each map to their own Sub field, so the two are never
			// countered by the same value.
			case AttrTypes.CirtRate: return AttrTypes.CirtSubRate;
			case AttrTypes.CirtDamRate: return AttrTypes.CirtDamSubRate;
			case AttrTypes.PhyAddRate: return AttrTypes.PhySubRate;
			case AttrTypes.GoldAddRate: return AttrTypes.GoldSubRate;
			case AttrTypes.WoodAddRate: return AttrTypes.WoodSubRate;
			case AttrTypes.WaterAddRate: return AttrTypes.WaterSubRate;
			case AttrTypes.FireAddRate: return AttrTypes.FireSubRate;
			case AttrTypes.SoilAddRate: return AttrTypes.SoilSubRate;
			case AttrTypes.DamageAddRate: return AttrTypes.DamageSubRate;
			case AttrTypes.AbnormalRate: return AttrTypes.AbnormalSubRate;
			case AttrTypes.EventuallyDamageRate: return AttrTypes.EventuallyDamageSubRate;
			case AttrTypes.AbnormalDamageRate: return AttrTypes.AbnormalDamageSubRate;
			case AttrTypes.DizzinessRate: return AttrTypes.DizzinessSubRate;
			case AttrTypes.FreezeRate: return AttrTypes.FreezeSubRate;
			case AttrTypes.CharmRate: return AttrTypes.CharmSubRate;
			case AttrTypes.FossilizationRate: return AttrTypes.FossilizationSubRate;
			case AttrTypes.SleepRate: return AttrTypes.SleepSubRate;
			case AttrTypes.ParalysisRate: return AttrTypes.ParalysisSubRate;
			}

            // AttrTypes.None is the "no partner" answer. GetAttrSubTypeValueByAddType checks for
            // it and returns 0 rather than reading the None field.
            return AttrTypes.None;
		}

		/// <summary>
		/// Subtracts value from one field; for types with a case here, this matches Add(t, -v). For
		/// example, Mp = 60 and Reduce(AttrTypes.Mp, 15) give 45. Types with no case are left
		/// unchanged, among them VulnerabilityRate, ControlSubRate, the Dizziness through Paralysis
		/// rate pairs, DamageShieldMax, the Burn, Bleed and Toxic rates, IgnoreDefe, ShieldRate,
		/// ShieldPotent, PsMax and the five MaxAdd fields. Add followed by Reduce of the same item
		/// therefore restores only fields handled by both.
		/// </summary>
		public void Reduce(AttrTypes type, int value)
        {
            switch (type)
            {
			// There is no floor at 0, so Hp = 10 reduced by 25 becomes -15; subtraction wraps on
			// overflow the same way Add does.
			case AttrTypes.None: None -= value; break;
			case AttrTypes.Hp: Hp -= value; break;
            case AttrTypes.Mp: Mp -= value; break;
			case AttrTypes.Atk: Atk -= value; break;
			case AttrTypes.Def: Def -= value; break;
			case AttrTypes.Speed: Speed -= value; break;
			case AttrTypes.HitRate: HitRate -= value; break;
			case AttrTypes.MissRate: MissRate -= value; break;
			case AttrTypes.CirtRate: CirtRate -= value; break;
			case AttrTypes.CirtSubRate: CirtSubRate -= value; break;
			case AttrTypes.CirtDamRate: CirtDamRate -= value; break;
			case AttrTypes.CirtDamSubRate: CirtDamSubRate -= value; break;
			case AttrTypes.PhyAddRate: PhyAddRate -= value; break;
			case AttrTypes.GoldAddRate: GoldAddRate -= value; break;
			case AttrTypes.WoodAddRate: WoodAddRate -= value; break;
			case AttrTypes.WaterAddRate: WaterAddRate -= value; break;
			case AttrTypes.FireAddRate: FireAddRate -= value; break;
			case AttrTypes.SoilAddRate: SoilAddRate -= value; break;
			case AttrTypes.PhySubRate: PhySubRate -= value; break;
			case AttrTypes.GoldSubRate: GoldSubRate -= value; break;
			case AttrTypes.WoodSubRate: WoodSubRate -= value; break;
			case AttrTypes.WaterSubRate: WaterSubRate -= value; break;
			case AttrTypes.FireSubRate: FireSubRate -= value; break;
			case AttrTypes.SoilSubRate: SoilSubRate -= value; break;
			case AttrTypes.DamageAddRate: DamageAddRate -= value; break;
			case AttrTypes.DamageSubRate: DamageSubRate -= value; break;
			case AttrTypes.AbnormalRate: AbnormalRate -= value; break;
			case AttrTypes.AbnormalSubRate: AbnormalSubRate -= value; break;
			case AttrTypes.DamageShield: DamageShield -= value; break;
			case AttrTypes.DamageShieldCD: DamageShieldCD -= value; break;
			case AttrTypes.DamageShieldSubRate: DamageShieldSubRate -= value; break;
			case AttrTypes.DamageShieldAbnormalSubRate: DamageShieldAbnormalSubRate -= value; break;
			case AttrTypes.RendArmor: RendArmor -= value; break;
			case AttrTypes.SkillAdd: SkillAdd -= value; break;
			case AttrTypes.SkillRate: SkillRate -= value; break;
			case AttrTypes.EventuallyDamageRate: EventuallyDamageRate -= value; break;
			case AttrTypes.EventuallyDamageSubRate: EventuallyDamageSubRate -= value; break;
			case AttrTypes.AbnormalDamageRate: AbnormalDamageRate -= value; break;
			case AttrTypes.AbnormalDamageSubRate: AbnormalDamageSubRate -= value; break;
			case AttrTypes.IgnoreDefeRate: IgnoreDefeRate -= value; break;
			case AttrTypes.VampireRate: VampireRate -= value; break;
			case AttrTypes.BackHealthRate: BackHealthRate -= value; break;
			case AttrTypes.LifeRegenerationRate: LifeRegenerationRate -= value; break;
			case AttrTypes.LifeRegenerationSubRate: LifeRegenerationSubRate -= value; break;
			case AttrTypes.RealDamage: RealDamage -= value; break;
			case AttrTypes.HpMax: HpMax -= value; break;
			case AttrTypes.MpMax: MpMax -= value; break;
			case AttrTypes.Shield: Shield -= value; break;
			case AttrTypes.ShieldMax: ShieldMax -= value; break;
			case AttrTypes.HpRate: HpRate -= value; break;
			case AttrTypes.MpRate: MpRate -= value; break;
			case AttrTypes.AtkRate: AtkRate -= value; break;
			case AttrTypes.DefRate: DefRate -= value; break;
			case AttrTypes.SpeedRate: SpeedRate -= value; break;
			case AttrTypes.Fitness: Fitness -= value; break;
			case AttrTypes.Lucky: Lucky -= value; break;
			case AttrTypes.Justice: Justice -= value; break;
			case AttrTypes.Evil: Evil -= value; break;
			case AttrTypes.Reputation: Reputation -= value; break;
			case AttrTypes.Charm: Charm -= value; break;
			case AttrTypes.EleGold: EleGold -= value; break;
			case AttrTypes.EleWood: EleWood -= value; break;
			case AttrTypes.EleWater: EleWater -= value; break;
			case AttrTypes.EleFire: EleFire -= value; break;
			case AttrTypes.EleSoil: EleSoil -= value; break;
			}
		}

		/// <summary>
		/// Applies each item through Add(type, value) in order. Duplicates accumulate rather than
		/// overwrite, so [Atk 5, Atk 3] adds 8 to Atk. Unlike the single Add(AttrItem) overload,
		/// there is no null check on the list or on its items.
		/// </summary>
		public void Add(List<AttrItem> attrs)
        {
            foreach(var attr in attrs)
            {
                Add(attr.Type, attr.Value);
            }
		}

		/// <summary>
		/// Subtracts each item in order through Reduce(type, value), so only types with a Reduce
		/// case are affected; items for other types pass through without effect. Reducing the same
		/// list that was added earlier undoes the addition for those types only.
		/// </summary>
		public void Reduce(List<AttrItem> attrs)
        {
            foreach(var attr in attrs)
            {
                Reduce(attr.Type, attr.Value);
            }
		}

		/// <summary>
		/// Single-item form that tolerates null: a null item does nothing, and otherwise its Value
		/// is added to the field its Type names, with the full coverage of Add(type, value).
		/// </summary>
		public void Add(AttrItem attr)
        {
			// The guard is what separates this overload from the list overload, where a null entry
			// throws instead.
			if (attr == null) return;
			Add(attr.Type, attr.Value);
		}

		/// <summary>
		/// Single-item counterpart of Reduce. A null item does nothing; otherwise the subtraction
		/// reaches only types that Reduce(type, value) handles.
		/// </summary>
		public void Reduce(AttrItem attr)
        {
			if (attr == null) return;
			Reduce(attr.Type, attr.Value);
		}

		/// <summary>
		/// Looks up the counter field of an add type and returns its current value. For example,
		/// with CirtDamSubRate = 30, GetAttrSubTypeValueByAddType(AttrTypes.CirtDamRate) returns
		/// 30. A type without a partner, such as Hp, returns 0.
		/// </summary>
		public int GetAttrSubTypeValueByAddType(AttrTypes type)
        {
            AttrTypes attr = GetAttrSubTypeByAddType(type);
            // Without this check, the lookup would fall into GetValue(AttrTypes.None) and return
            // the None field, which is a real slot and may be nonzero.
            if (attr == AttrTypes.None)
            {
                return 0;
            }
            // GetValue has a case for every Sub type that the mapping can return, so a found
            // partner always yields its stored value.
            return GetValue(attr);
		}

		/// <summary>
		/// Maps a base stat to the rate field that scales it: Hp to HpRate, Mp to MpRate, Atk, Def
		/// and Speed in the same way, and EleGold through EleSoil to GoldAddRate through
		/// SoilAddRate. Any other type, including the rate types themselves and HpMax, returns
		/// AttrTypes.None.
		/// </summary>
		public AttrTypes GetAttrAddRateByType(AttrTypes type)
        {
            switch (type)
            {
			case AttrTypes.Hp: return AttrTypes.HpRate;
			case AttrTypes.Atk: return AttrTypes.AtkRate;
			case AttrTypes.Def: return AttrTypes.DefRate;
			case AttrTypes.Speed: return AttrTypes.SpeedRate;
			case AttrTypes.Mp: return AttrTypes.MpRate;
			// The Ele types map to the same AddRate fields that GetAttrSubTypeByAddType pairs with
			// SubRate fields. Chaining the two gives EleGold, then GoldAddRate, then GoldSubRate.
			case AttrTypes.EleGold: return AttrTypes.GoldAddRate;
			case AttrTypes.EleWood: return AttrTypes.WoodAddRate;
			case AttrTypes.EleWater: return AttrTypes.WaterAddRate;
			case AttrTypes.EleFire: return AttrTypes.FireAddRate;
			case AttrTypes.EleSoil: return AttrTypes.SoilAddRate;
			}

            // Types outside the ten cases above get no rate field, and GetAttrAddRateByValue turns
            // this answer into 0.
            return AttrTypes.None;
		}

		/// <summary>
		/// Takes a base stat type and returns the current value of its rate field. For example,
		/// AtkRate = 25 makes the call with AttrTypes.Atk return 25, while AttrTypes.HpMax returns
		/// 0 because it has no rate mapping.
		/// </summary>
		public int GetAttrAddRateByValue(AttrTypes type)
        {
            AttrTypes attr = GetAttrAddRateByType(type);
            if (attr == AttrTypes.None)
            {
                return 0;
            }
            // Only reached with one of the ten rate or AddRate types, all of which GetValue
            // handles.
            return GetValue(attr);
		}

		/// <summary>
		/// Builds a new instance from a reader, reading one int node per field under a key equal to
		/// the field name. The keys are string literals, so when a field is added or renamed they
		/// must be kept in step with WriteAllAttrValue and ExchangeAllAttrValue. The result is
		/// returned typed as object.
		/// </summary>
		public static object ReadAllAttrValue(IDataReader reader)
        {
			// Every value is assigned into this fresh object, so a field missing from the reads
			// below stays at 0.
			AllAttrValue result = new AllAttrValue();
			// Reads run in declaration order, the same order WriteAllAttrValue uses for its nodes.
			result.None = ObjectType.ReadInt32(reader.Node("None"));
			result.Hp = ObjectType.ReadInt32(reader.Node("Hp"));
			result.Mp = ObjectType.ReadInt32(reader.Node("Mp"));
			result.Atk = ObjectType.ReadInt32(reader.Node("Atk"));
			result.Def = ObjectType.ReadInt32(reader.Node("Def"));
			result.Speed = ObjectType.ReadInt32(reader.Node("Speed"));
			result.HitRate = ObjectType.ReadInt32(reader.Node("HitRate"));
			result.MissRate = ObjectType.ReadInt32(reader.Node("MissRate"));
			result.CirtRate = ObjectType.ReadInt32(reader.Node("CirtRate"));
			result.CirtSubRate = ObjectType.ReadInt32(reader.Node("CirtSubRate"));
			result.CirtDamRate = ObjectType.ReadInt32(reader.Node("CirtDamRate"));
			result.CirtDamSubRate = ObjectType.ReadInt32(reader.Node("CirtDamSubRate"));
			result.PhyAddRate = ObjectType.ReadInt32(reader.Node("PhyAddRate"));
			result.GoldAddRate = ObjectType.ReadInt32(reader.Node("GoldAddRate"));
			result.WoodAddRate = ObjectType.ReadInt32(reader.Node("WoodAddRate"));
			result.WaterAddRate = ObjectType.ReadInt32(reader.Node("WaterAddRate"));
			result.FireAddRate = ObjectType.ReadInt32(reader.Node("FireAddRate"));
			result.SoilAddRate = ObjectType.ReadInt32(reader.Node("SoilAddRate"));
			result.PhySubRate = ObjectType.ReadInt32(reader.Node("PhySubRate"));
			result.GoldSubRate = ObjectType.ReadInt32(reader.Node("GoldSubRate"));
			result.WoodSubRate = ObjectType.ReadInt32(reader.Node("WoodSubRate"));
			result.WaterSubRate = ObjectType.ReadInt32(reader.Node("WaterSubRate"));
			result.FireSubRate = ObjectType.ReadInt32(reader.Node("FireSubRate"));
			result.SoilSubRate = ObjectType.ReadInt32(reader.Node("SoilSubRate"));
			result.DamageAddRate = ObjectType.ReadInt32(reader.Node("DamageAddRate"));
			result.VulnerabilityRate = ObjectType.ReadInt32(reader.Node("VulnerabilityRate"));
			result.DamageSubRate = ObjectType.ReadInt32(reader.Node("DamageSubRate"));
			result.ControlSubRate = ObjectType.ReadInt32(reader.Node("ControlSubRate"));
			result.AbnormalRate = ObjectType.ReadInt32(reader.Node("AbnormalRate"));
			result.AbnormalSubRate = ObjectType.ReadInt32(reader.Node("AbnormalSubRate"));
			result.DizzinessRate = ObjectType.ReadInt32(reader.Node("DizzinessRate"));
			result.DizzinessSubRate = ObjectType.ReadInt32(reader.Node("DizzinessSubRate"));
			result.FreezeRate = ObjectType.ReadInt32(reader.Node("FreezeRate"));
			result.FreezeSubRate = ObjectType.ReadInt32(reader.Node("FreezeSubRate"));
			result.FossilizationRate = ObjectType.ReadInt32(reader.Node("FossilizationRate"));
			result.FossilizationSubRate = ObjectType.ReadInt32(reader.Node("FossilizationSubRate"));
			result.SleepRate = ObjectType.ReadInt32(reader.Node("SleepRate"));
			result.SleepSubRate = ObjectType.ReadInt32(reader.Node("SleepSubRate"));
			result.CharmRate = ObjectType.ReadInt32(reader.Node("CharmRate"));
			result.CharmSubRate = ObjectType.ReadInt32(reader.Node("CharmSubRate"));
			result.ParalysisRate = ObjectType.ReadInt32(reader.Node("ParalysisRate"));
			result.ParalysisSubRate = ObjectType.ReadInt32(reader.Node("ParalysisSubRate"));
			result.DamageShield = ObjectType.ReadInt32(reader.Node("DamageShield"));
			result.DamageShieldMax = ObjectType.ReadInt32(reader.Node("DamageShieldMax"));
			result.DamageShieldCD = ObjectType.ReadInt32(reader.Node("DamageShieldCD"));
			result.DamageShieldSubRate = ObjectType.ReadInt32(reader.Node("DamageShieldSubRate"));
			result.DamageShieldAbnormalSubRate = ObjectType.ReadInt32(reader.Node("DamageShieldAbnormalSubRate"));
			result.RendArmor = ObjectType.ReadInt32(reader.Node("RendArmor"));
			result.SkillAdd = ObjectType.ReadInt32(reader.Node("SkillAdd"));
			result.SkillRate = ObjectType.ReadInt32(reader.Node("SkillRate"));
			result.EventuallyDamageRate = ObjectType.ReadInt32(reader.Node("EventuallyDamageRate"));
			result.EventuallyDamageSubRate = ObjectType.ReadInt32(reader.Node("EventuallyDamageSubRate"));
			result.AbnormalDamageRate = ObjectType.ReadInt32(reader.Node("AbnormalDamageRate"));
			result.AbnormalDamageSubRate = ObjectType.ReadInt32(reader.Node("AbnormalDamageSubRate"));
			result.BurnDamageRate = ObjectType.ReadInt32(reader.Node("BurnDamageRate"));
			result.BleedDamageRate = ObjectType.ReadInt32(reader.Node("BleedDamageRate"));
			result.ToxicDamageRate = ObjectType.ReadInt32(reader.Node("ToxicDamageRate"));
			result.IgnoreDefe = ObjectType.ReadInt32(reader.Node("IgnoreDefe"));
			result.IgnoreDefeRate = ObjectType.ReadInt32(reader.Node("IgnoreDefeRate"));
			result.VampireRate = ObjectType.ReadInt32(reader.Node("VampireRate"));
			result.BackHealthRate = ObjectType.ReadInt32(reader.Node("BackHealthRate"));
			result.LifeRegenerationRate = ObjectType.ReadInt32(reader.Node("LifeRegenerationRate"));
			result.LifeRegenerationSubRate = ObjectType.ReadInt32(reader.Node("LifeRegenerationSubRate"));
			result.ShieldRate = ObjectType.ReadInt32(reader.Node("ShieldRate"));
			result.ShieldPotent = ObjectType.ReadInt32(reader.Node("ShieldPotent"));
			result.RealDamage = ObjectType.ReadInt32(reader.Node("RealDamage"));
			result.HpMax = ObjectType.ReadInt32(reader.Node("HpMax"));
			result.MpMax = ObjectType.ReadInt32(reader.Node("MpMax"));
			result.Shield = ObjectType.ReadInt32(reader.Node("Shield"));
			result.ShieldMax = ObjectType.ReadInt32(reader.Node("ShieldMax"));
			result.HpRate = ObjectType.ReadInt32(reader.Node("HpRate"));
			result.MpRate = ObjectType.ReadInt32(reader.Node("MpRate"));
			result.AtkRate = ObjectType.ReadInt32(reader.Node("AtkRate"));
			result.DefRate = ObjectType.ReadInt32(reader.Node("DefRate"));
			result.SpeedRate = ObjectType.ReadInt32(reader.Node("SpeedRate"));
			result.Fitness = ObjectType.ReadInt32(reader.Node("Fitness"));
			result.Lucky = ObjectType.ReadInt32(reader.Node("Lucky"));
			result.Justice = ObjectType.ReadInt32(reader.Node("Justice"));
			result.Evil = ObjectType.ReadInt32(reader.Node("Evil"));
			result.Reputation = ObjectType.ReadInt32(reader.Node("Reputation"));
			result.Charm = ObjectType.ReadInt32(reader.Node("Charm"));
			result.PsMax = ObjectType.ReadInt32(reader.Node("PsMax"));
			result.EleGold = ObjectType.ReadInt32(reader.Node("EleGold"));
			result.EleWood = ObjectType.ReadInt32(reader.Node("EleWood"));
			result.EleWater = ObjectType.ReadInt32(reader.Node("EleWater"));
			result.EleFire = ObjectType.ReadInt32(reader.Node("EleFire"));
			result.EleSoil = ObjectType.ReadInt32(reader.Node("EleSoil"));
			result.EleGoldMaxAdd = ObjectType.ReadInt32(reader.Node("EleGoldMaxAdd"));
			result.EleWoodMaxAdd = ObjectType.ReadInt32(reader.Node("EleWoodMaxAdd"));
			result.EleWaterMaxAdd = ObjectType.ReadInt32(reader.Node("EleWaterMaxAdd"));
			result.EleFireMaxAdd = ObjectType.ReadInt32(reader.Node("EleFireMaxAdd"));
			result.EleSoilMaxAdd = ObjectType.ReadInt32(reader.Node("EleSoilMaxAdd"));
			// The caller receives the new instance as object and has to cast it back to
			// AllAttrValue.
			return result;
		}

		/// <summary>
		/// Writes each field as an int node keyed by its name, mirroring ReadAllAttrValue. The two
		/// key lists must stay identical for a written set to read back field for field.
		/// </summary>
		public static void WriteAllAttrValue(IDataWriter writer, object value)
        {
			// The direct cast throws InvalidCastException when value is some other type. A null
			// value passes the cast as a null reference.
			AllAttrValue attrs = (AllAttrValue)value;
			// Null writes nothing at all, not even zeros, so no node is created for any field.
			if (attrs == null) return;
			// Node keys are the same literals used in ReadAllAttrValue and ExchangeAllAttrValue;
			// changing one here without the others splits the formats.
			ObjectType.WriteInt32(writer.Node("None"), attrs.None);
			ObjectType.WriteInt32(writer.Node("Hp"), attrs.Hp);
			ObjectType.WriteInt32(writer.Node("Mp"), attrs.Mp);
			ObjectType.WriteInt32(writer.Node("Atk"), attrs.Atk);
			ObjectType.WriteInt32(writer.Node("Def"), attrs.Def);
			ObjectType.WriteInt32(writer.Node("Speed"), attrs.Speed);
			ObjectType.WriteInt32(writer.Node("HitRate"), attrs.HitRate);
			ObjectType.WriteInt32(writer.Node("MissRate"), attrs.MissRate);
			ObjectType.WriteInt32(writer.Node("CirtRate"), attrs.CirtRate);
			ObjectType.WriteInt32(writer.Node("CirtSubRate"), attrs.CirtSubRate);
			ObjectType.WriteInt32(writer.Node("CirtDamRate"), attrs.CirtDamRate);
			ObjectType.WriteInt32(writer.Node("CirtDamSubRate"), attrs.CirtDamSubRate);
			ObjectType.WriteInt32(writer.Node("PhyAddRate"), attrs.PhyAddRate);
			ObjectType.WriteInt32(writer.Node("GoldAddRate"), attrs.GoldAddRate);
			ObjectType.WriteInt32(writer.Node("WoodAddRate"), attrs.WoodAddRate);
			ObjectType.WriteInt32(writer.Node("WaterAddRate"), attrs.WaterAddRate);
			ObjectType.WriteInt32(writer.Node("FireAddRate"), attrs.FireAddRate);
			ObjectType.WriteInt32(writer.Node("SoilAddRate"), attrs.SoilAddRate);
			ObjectType.WriteInt32(writer.Node("PhySubRate"), attrs.PhySubRate);
			ObjectType.WriteInt32(writer.Node("GoldSubRate"), attrs.GoldSubRate);
			ObjectType.WriteInt32(writer.Node("WoodSubRate"), attrs.WoodSubRate);
			ObjectType.WriteInt32(writer.Node("WaterSubRate"), attrs.WaterSubRate);
			ObjectType.WriteInt32(writer.Node("FireSubRate"), attrs.FireSubRate);
			ObjectType.WriteInt32(writer.Node("SoilSubRate"), attrs.SoilSubRate);
			ObjectType.WriteInt32(writer.Node("DamageAddRate"), attrs.DamageAddRate);
			ObjectType.WriteInt32(writer.Node("VulnerabilityRate"), attrs.VulnerabilityRate);
			ObjectType.WriteInt32(writer.Node("DamageSubRate"), attrs.DamageSubRate);
			ObjectType.WriteInt32(writer.Node("ControlSubRate"), attrs.ControlSubRate);
			ObjectType.WriteInt32(writer.Node("AbnormalRate"), attrs.AbnormalRate);
			ObjectType.WriteInt32(writer.Node("AbnormalSubRate"), attrs.AbnormalSubRate);
			ObjectType.WriteInt32(writer.Node("DizzinessRate"), attrs.DizzinessRate);
			ObjectType.WriteInt32(writer.Node("DizzinessSubRate"), attrs.DizzinessSubRate);
			ObjectType.WriteInt32(writer.Node("FreezeRate"), attrs.FreezeRate);
			ObjectType.WriteInt32(writer.Node("FreezeSubRate"), attrs.FreezeSubRate);
			ObjectType.WriteInt32(writer.Node("FossilizationRate"), attrs.FossilizationRate);
			ObjectType.WriteInt32(writer.Node("FossilizationSubRate"), attrs.FossilizationSubRate);
			ObjectType.WriteInt32(writer.Node("SleepRate"), attrs.SleepRate);
			ObjectType.WriteInt32(writer.Node("SleepSubRate"), attrs.SleepSubRate);
			ObjectType.WriteInt32(writer.Node("CharmRate"), attrs.CharmRate);
			ObjectType.WriteInt32(writer.Node("CharmSubRate"), attrs.CharmSubRate);
			ObjectType.WriteInt32(writer.Node("ParalysisRate"), attrs.ParalysisRate);
			ObjectType.WriteInt32(writer.Node("ParalysisSubRate"), attrs.ParalysisSubRate);
			ObjectType.WriteInt32(writer.Node("DamageShield"), attrs.DamageShield);
			ObjectType.WriteInt32(writer.Node("DamageShieldMax"), attrs.DamageShieldMax);
			ObjectType.WriteInt32(writer.Node("DamageShieldCD"), attrs.DamageShieldCD);
			ObjectType.WriteInt32(writer.Node("DamageShieldSubRate"), attrs.DamageShieldSubRate);
			ObjectType.WriteInt32(writer.Node("DamageShieldAbnormalSubRate"), attrs.DamageShieldAbnormalSubRate);
			ObjectType.WriteInt32(writer.Node("RendArmor"), attrs.RendArmor);
			ObjectType.WriteInt32(writer.Node("SkillAdd"), attrs.SkillAdd);
			ObjectType.WriteInt32(writer.Node("SkillRate"), attrs.SkillRate);
			ObjectType.WriteInt32(writer.Node("EventuallyDamageRate"), attrs.EventuallyDamageRate);
			ObjectType.WriteInt32(writer.Node("EventuallyDamageSubRate"), attrs.EventuallyDamageSubRate);
			ObjectType.WriteInt32(writer.Node("AbnormalDamageRate"), attrs.AbnormalDamageRate);
			ObjectType.WriteInt32(writer.Node("AbnormalDamageSubRate"), attrs.AbnormalDamageSubRate);
			ObjectType.WriteInt32(writer.Node("BurnDamageRate"), attrs.BurnDamageRate);
			ObjectType.WriteInt32(writer.Node("BleedDamageRate"), attrs.BleedDamageRate);
			ObjectType.WriteInt32(writer.Node("ToxicDamageRate"), attrs.ToxicDamageRate);
			ObjectType.WriteInt32(writer.Node("IgnoreDefe"), attrs.IgnoreDefe);
			ObjectType.WriteInt32(writer.Node("IgnoreDefeRate"), attrs.IgnoreDefeRate);
			ObjectType.WriteInt32(writer.Node("VampireRate"), attrs.VampireRate);
			ObjectType.WriteInt32(writer.Node("BackHealthRate"), attrs.BackHealthRate);
			ObjectType.WriteInt32(writer.Node("LifeRegenerationRate"), attrs.LifeRegenerationRate);
			ObjectType.WriteInt32(writer.Node("LifeRegenerationSubRate"), attrs.LifeRegenerationSubRate);
			ObjectType.WriteInt32(writer.Node("ShieldRate"), attrs.ShieldRate);
			ObjectType.WriteInt32(writer.Node("ShieldPotent"), attrs.ShieldPotent);
			ObjectType.WriteInt32(writer.Node("RealDamage"), attrs.RealDamage);
			ObjectType.WriteInt32(writer.Node("HpMax"), attrs.HpMax);
			ObjectType.WriteInt32(writer.Node("MpMax"), attrs.MpMax);
			ObjectType.WriteInt32(writer.Node("Shield"), attrs.Shield);
			ObjectType.WriteInt32(writer.Node("ShieldMax"), attrs.ShieldMax);
			ObjectType.WriteInt32(writer.Node("HpRate"), attrs.HpRate);
			ObjectType.WriteInt32(writer.Node("MpRate"), attrs.MpRate);
			ObjectType.WriteInt32(writer.Node("AtkRate"), attrs.AtkRate);
			ObjectType.WriteInt32(writer.Node("DefRate"), attrs.DefRate);
			ObjectType.WriteInt32(writer.Node("SpeedRate"), attrs.SpeedRate);
			ObjectType.WriteInt32(writer.Node("Fitness"), attrs.Fitness);
			ObjectType.WriteInt32(writer.Node("Lucky"), attrs.Lucky);
			ObjectType.WriteInt32(writer.Node("Justice"), attrs.Justice);
			ObjectType.WriteInt32(writer.Node("Evil"), attrs.Evil);
			ObjectType.WriteInt32(writer.Node("Reputation"), attrs.Reputation);
			ObjectType.WriteInt32(writer.Node("Charm"), attrs.Charm);
			ObjectType.WriteInt32(writer.Node("PsMax"), attrs.PsMax);
			ObjectType.WriteInt32(writer.Node("EleGold"), attrs.EleGold);
			ObjectType.WriteInt32(writer.Node("EleWood"), attrs.EleWood);
			ObjectType.WriteInt32(writer.Node("EleWater"), attrs.EleWater);
			ObjectType.WriteInt32(writer.Node("EleFire"), attrs.EleFire);
			ObjectType.WriteInt32(writer.Node("EleSoil"), attrs.EleSoil);
			ObjectType.WriteInt32(writer.Node("EleGoldMaxAdd"), attrs.EleGoldMaxAdd);
			ObjectType.WriteInt32(writer.Node("EleWoodMaxAdd"), attrs.EleWoodMaxAdd);
			ObjectType.WriteInt32(writer.Node("EleWaterMaxAdd"), attrs.EleWaterMaxAdd);
			ObjectType.WriteInt32(writer.Node("EleFireMaxAdd"), attrs.EleFireMaxAdd);
			ObjectType.WriteInt32(writer.Node("EleSoilMaxAdd"), attrs.EleSoilMaxAdd);
		}

		/// <summary>
		/// Copies every field of source into target, or into a new instance when target is null,
		/// and returns the object written to. A supplied target is overwritten in place and the
		/// same reference comes back, so this call allocates only when it has no target.
		/// </summary>
		public static object CloneAllAttrValue(object source, object target, bool autoNew = false)
        {
			// A null source returns a fresh zeroed instance when autoNew is true and null
			// otherwise. In that case a supplied target is not touched, so it keeps its previous
			// values.
			if (source == null)
            {
                return autoNew ? new AllAttrValue() : null;
            }
			// Both casts are direct, so a source or target of another type throws
			// InvalidCastException instead of being skipped.
			AllAttrValue src = (AllAttrValue)source;
			AllAttrValue dst = target != null ? (AllAttrValue)target : new AllAttrValue();
			// Passing the same object as source and target copies each field onto itself and
			// leaves it unchanged.
			dst.None = src.None;
			dst.Hp = src.Hp;
			dst.Mp = src.Mp;
			dst.Atk = src.Atk;
			dst.Def = src.Def;
			dst.Speed = src.Speed;
			dst.HitRate = src.HitRate;
			dst.MissRate = src.MissRate;
			dst.CirtRate = src.CirtRate;
			dst.CirtSubRate = src.CirtSubRate;
			dst.CirtDamRate = src.CirtDamRate;
			dst.CirtDamSubRate = src.CirtDamSubRate;
			dst.PhyAddRate = src.PhyAddRate;
			dst.GoldAddRate = src.GoldAddRate;
			dst.WoodAddRate = src.WoodAddRate;
			dst.WaterAddRate = src.WaterAddRate;
			dst.FireAddRate = src.FireAddRate;
			dst.SoilAddRate = src.SoilAddRate;
			dst.PhySubRate = src.PhySubRate;
			dst.GoldSubRate = src.GoldSubRate;
			dst.WoodSubRate = src.WoodSubRate;
			dst.WaterSubRate = src.WaterSubRate;
			dst.FireSubRate = src.FireSubRate;
			dst.SoilSubRate = src.SoilSubRate;
			dst.DamageAddRate = src.DamageAddRate;
			dst.VulnerabilityRate = src.VulnerabilityRate;
			dst.DamageSubRate = src.DamageSubRate;
			dst.ControlSubRate = src.ControlSubRate;
			dst.AbnormalRate = src.AbnormalRate;
			dst.AbnormalSubRate = src.AbnormalSubRate;
			dst.DizzinessRate = src.DizzinessRate;
			dst.DizzinessSubRate = src.DizzinessSubRate;
			dst.FreezeRate = src.FreezeRate;
			dst.FreezeSubRate = src.FreezeSubRate;
			dst.FossilizationRate = src.FossilizationRate;
			dst.FossilizationSubRate = src.FossilizationSubRate;
			dst.SleepRate = src.SleepRate;
			dst.SleepSubRate = src.SleepSubRate;
			dst.CharmRate = src.CharmRate;
			dst.CharmSubRate = src.CharmSubRate;
			dst.ParalysisRate = src.ParalysisRate;
			dst.ParalysisSubRate = src.ParalysisSubRate;
			dst.DamageShield = src.DamageShield;
			dst.DamageShieldMax = src.DamageShieldMax;
			dst.DamageShieldCD = src.DamageShieldCD;
			dst.DamageShieldSubRate = src.DamageShieldSubRate;
			dst.DamageShieldAbnormalSubRate = src.DamageShieldAbnormalSubRate;
			dst.RendArmor = src.RendArmor;
			dst.SkillAdd = src.SkillAdd;
			dst.SkillRate = src.SkillRate;
			dst.EventuallyDamageRate = src.EventuallyDamageRate;
			dst.EventuallyDamageSubRate = src.EventuallyDamageSubRate;
			dst.AbnormalDamageRate = src.AbnormalDamageRate;
			dst.AbnormalDamageSubRate = src.AbnormalDamageSubRate;
			dst.BurnDamageRate = src.BurnDamageRate;
			dst.BleedDamageRate = src.BleedDamageRate;
			dst.ToxicDamageRate = src.ToxicDamageRate;
			dst.IgnoreDefe = src.IgnoreDefe;
			dst.IgnoreDefeRate = src.IgnoreDefeRate;
			dst.VampireRate = src.VampireRate;
			dst.BackHealthRate = src.BackHealthRate;
			dst.LifeRegenerationRate = src.LifeRegenerationRate;
			dst.LifeRegenerationSubRate = src.LifeRegenerationSubRate;
			dst.ShieldRate = src.ShieldRate;
			dst.ShieldPotent = src.ShieldPotent;
			dst.RealDamage = src.RealDamage;
			dst.HpMax = src.HpMax;
			dst.MpMax = src.MpMax;
			dst.Shield = src.Shield;
			dst.ShieldMax = src.ShieldMax;
			dst.HpRate = src.HpRate;
			dst.MpRate = src.MpRate;
			dst.AtkRate = src.AtkRate;
			dst.DefRate = src.DefRate;
			dst.SpeedRate = src.SpeedRate;
			dst.Fitness = src.Fitness;
			dst.Lucky = src.Lucky;
			dst.Justice = src.Justice;
			dst.Evil = src.Evil;
			dst.Reputation = src.Reputation;
			dst.Charm = src.Charm;
			dst.PsMax = src.PsMax;
			dst.EleGold = src.EleGold;
			dst.EleWood = src.EleWood;
			dst.EleWater = src.EleWater;
			dst.EleFire = src.EleFire;
			dst.EleSoil = src.EleSoil;
			dst.EleGoldMaxAdd = src.EleGoldMaxAdd;
			dst.EleWoodMaxAdd = src.EleWoodMaxAdd;
			dst.EleWaterMaxAdd = src.EleWaterMaxAdd;
			dst.EleFireMaxAdd = src.EleFireMaxAdd;
			dst.EleSoilMaxAdd = src.EleSoilMaxAdd;
			// dst now equals src field for field, so ObjectEqualsAllAttrValue(src, dst) returns
			// true.
			return dst;
		}

		/// <summary>
		/// Compares two sets by value over every field. Two nulls are equal, and a null against a
		/// non-null is not. Otherwise the &amp;&amp; chain stops at the first differing field in
		/// declaration order. Reference identity is not checked separately, so two distinct
		/// instances with the same values compare equal.
		/// </summary>
		public static bool ObjectEqualsAllAttrValue(object obj1, object obj2)
        {
			// The casts come before the null checks: a null casts without error, but a non-null
			// object of another type throws InvalidCastException.
			AllAttrValue left = (AllAttrValue)obj1;
			AllAttrValue right = (AllAttrValue)obj2;
			if (left == null && right == null) return true;
			if (left == null || right == null) return false;
			// This chain lists the same fields as CmpAndSetValue, so after a.CmpAndSetValue(b),
			// ObjectEqualsAllAttrValue(a, b) returns true.
			return left.None == right.None
				&& left.Hp == right.Hp
				&& left.Mp == right.Mp
				&& left.Atk == right.Atk
				&& left.Def == right.Def
				&& left.Speed == right.Speed
				&& left.HitRate == right.HitRate
				&& left.MissRate == right.MissRate
				&& left.CirtRate == right.CirtRate
				&& left.CirtSubRate == right.CirtSubRate
				&& left.CirtDamRate == right.CirtDamRate
				&& left.CirtDamSubRate == right.CirtDamSubRate
				&& left.PhyAddRate == right.PhyAddRate
				&& left.GoldAddRate == right.GoldAddRate
				&& left.WoodAddRate == right.WoodAddRate
				&& left.WaterAddRate == right.WaterAddRate
				&& left.FireAddRate == right.FireAddRate
				&& left.SoilAddRate == right.SoilAddRate
				&& left.PhySubRate == right.PhySubRate
				&& left.GoldSubRate == right.GoldSubRate
				&& left.WoodSubRate == right.WoodSubRate
				&& left.WaterSubRate == right.WaterSubRate
				&& left.FireSubRate == right.FireSubRate
				&& left.SoilSubRate == right.SoilSubRate
				&& left.DamageAddRate == right.DamageAddRate
				&& left.VulnerabilityRate == right.VulnerabilityRate
				&& left.DamageSubRate == right.DamageSubRate
				&& left.ControlSubRate == right.ControlSubRate
				&& left.AbnormalRate == right.AbnormalRate
				&& left.AbnormalSubRate == right.AbnormalSubRate
				&& left.DizzinessRate == right.DizzinessRate
				&& left.DizzinessSubRate == right.DizzinessSubRate
				&& left.FreezeRate == right.FreezeRate
				&& left.FreezeSubRate == right.FreezeSubRate
				&& left.FossilizationRate == right.FossilizationRate
				&& left.FossilizationSubRate == right.FossilizationSubRate
				&& left.SleepRate == right.SleepRate
				&& left.SleepSubRate == right.SleepSubRate
				&& left.CharmRate == right.CharmRate
				&& left.CharmSubRate == right.CharmSubRate
				&& left.ParalysisRate == right.ParalysisRate
				&& left.ParalysisSubRate == right.ParalysisSubRate
				&& left.DamageShield == right.DamageShield
				&& left.DamageShieldMax == right.DamageShieldMax
				&& left.DamageShieldCD == right.DamageShieldCD
				&& left.DamageShieldSubRate == right.DamageShieldSubRate
				&& left.DamageShieldAbnormalSubRate == right.DamageShieldAbnormalSubRate
				&& left.RendArmor == right.RendArmor
				&& left.SkillAdd == right.SkillAdd
				&& left.SkillRate == right.SkillRate
				&& left.EventuallyDamageRate == right.EventuallyDamageRate
				&& left.EventuallyDamageSubRate == right.EventuallyDamageSubRate
				&& left.AbnormalDamageRate == right.AbnormalDamageRate
				&& left.AbnormalDamageSubRate == right.AbnormalDamageSubRate
				&& left.BurnDamageRate == right.BurnDamageRate
				&& left.BleedDamageRate == right.BleedDamageRate
				&& left.ToxicDamageRate == right.ToxicDamageRate
				&& left.IgnoreDefe == right.IgnoreDefe
				&& left.IgnoreDefeRate == right.IgnoreDefeRate
				&& left.VampireRate == right.VampireRate
				&& left.BackHealthRate == right.BackHealthRate
				&& left.LifeRegenerationRate == right.LifeRegenerationRate
				&& left.LifeRegenerationSubRate == right.LifeRegenerationSubRate
				&& left.ShieldRate == right.ShieldRate
				&& left.ShieldPotent == right.ShieldPotent
				&& left.RealDamage == right.RealDamage
				&& left.HpMax == right.HpMax
				&& left.MpMax == right.MpMax
				&& left.Shield == right.Shield
				&& left.ShieldMax == right.ShieldMax
				&& left.HpRate == right.HpRate
				&& left.MpRate == right.MpRate
				&& left.AtkRate == right.AtkRate
				&& left.DefRate == right.DefRate
				&& left.SpeedRate == right.SpeedRate
				&& left.Fitness == right.Fitness
				&& left.Lucky == right.Lucky
				&& left.Justice == right.Justice
				&& left.Evil == right.Evil
				&& left.Reputation == right.Reputation
				&& left.Charm == right.Charm
				&& left.PsMax == right.PsMax
				&& left.EleGold == right.EleGold
				&& left.EleWood == right.EleWood
				&& left.EleWater == right.EleWater
				&& left.EleFire == right.EleFire
				&& left.EleSoil == right.EleSoil
				&& left.EleGoldMaxAdd == right.EleGoldMaxAdd
				&& left.EleWoodMaxAdd == right.EleWoodMaxAdd
				&& left.EleWaterMaxAdd == right.EleWaterMaxAdd
				&& left.EleFireMaxAdd == right.EleFireMaxAdd
				&& left.EleSoilMaxAdd == right.EleSoilMaxAdd;
		}

		/// <summary>
		/// Passes each field through ex.Exchange under its name and stores whatever comes back, so
		/// an ex that returns its second argument leaves the object unchanged. The result is
		/// unboxed with (int), which throws InvalidCastException if Exchange returns anything other
		/// than a boxed int, such as a boxed long.
		/// </summary>
		public static void ExchangeAllAttrValue(object obj, IExchange ex)
        {
			// A non-null object of another type fails this cast before any field is exchanged.
			AllAttrValue attrs = (AllAttrValue)obj;
			// A null object returns before any Exchange call, so ex is not consulted at all.
			if (attrs == null) return;
			// Fields are exchanged one at a time in declaration order. An exception midway leaves
			// earlier fields already replaced and later ones untouched.
			attrs.None = (int)ex.Exchange("None", attrs.None);
			attrs.Hp = (int)ex.Exchange("Hp", attrs.Hp);
			attrs.Mp = (int)ex.Exchange("Mp", attrs.Mp);
			attrs.Atk = (int)ex.Exchange("Atk", attrs.Atk);
			attrs.Def = (int)ex.Exchange("Def", attrs.Def);
			attrs.Speed = (int)ex.Exchange("Speed", attrs.Speed);
			attrs.HitRate = (int)ex.Exchange("HitRate", attrs.HitRate);
			attrs.MissRate = (int)ex.Exchange("MissRate", attrs.MissRate);
			attrs.CirtRate = (int)ex.Exchange("CirtRate", attrs.CirtRate);
			attrs.CirtSubRate = (int)ex.Exchange("CirtSubRate", attrs.CirtSubRate);
			attrs.CirtDamRate = (int)ex.Exchange("CirtDamRate", attrs.CirtDamRate);
			attrs.CirtDamSubRate = (int)ex.Exchange("CirtDamSubRate", attrs.CirtDamSubRate);
			attrs.PhyAddRate = (int)ex.Exchange("PhyAddRate", attrs.PhyAddRate);
			attrs.GoldAddRate = (int)ex.Exchange("GoldAddRate", attrs.GoldAddRate);
			attrs.WoodAddRate = (int)ex.Exchange("WoodAddRate", attrs.WoodAddRate);
			attrs.WaterAddRate = (int)ex.Exchange("WaterAddRate", attrs.WaterAddRate);
			attrs.FireAddRate = (int)ex.Exchange("FireAddRate", attrs.FireAddRate);
			attrs.SoilAddRate = (int)ex.Exchange("SoilAddRate", attrs.SoilAddRate);
			attrs.PhySubRate = (int)ex.Exchange("PhySubRate", attrs.PhySubRate);
			attrs.GoldSubRate = (int)ex.Exchange("GoldSubRate", attrs.GoldSubRate);
			attrs.WoodSubRate = (int)ex.Exchange("WoodSubRate", attrs.WoodSubRate);
			attrs.WaterSubRate = (int)ex.Exchange("WaterSubRate", attrs.WaterSubRate);
			attrs.FireSubRate = (int)ex.Exchange("FireSubRate", attrs.FireSubRate);
			attrs.SoilSubRate = (int)ex.Exchange("SoilSubRate", attrs.SoilSubRate);
			attrs.DamageAddRate = (int)ex.Exchange("DamageAddRate", attrs.DamageAddRate);
			attrs.VulnerabilityRate = (int)ex.Exchange("VulnerabilityRate", attrs.VulnerabilityRate);
			attrs.DamageSubRate = (int)ex.Exchange("DamageSubRate", attrs.DamageSubRate);
			attrs.ControlSubRate = (int)ex.Exchange("ControlSubRate", attrs.ControlSubRate);
			attrs.AbnormalRate = (int)ex.Exchange("AbnormalRate", attrs.AbnormalRate);
			attrs.AbnormalSubRate = (int)ex.Exchange("AbnormalSubRate", attrs.AbnormalSubRate);
			attrs.DizzinessRate = (int)ex.Exchange("DizzinessRate", attrs.DizzinessRate);
			attrs.DizzinessSubRate = (int)ex.Exchange("DizzinessSubRate", attrs.DizzinessSubRate);
			attrs.FreezeRate = (int)ex.Exchange("FreezeRate", attrs.FreezeRate);
			attrs.FreezeSubRate = (int)ex.Exchange("FreezeSubRate", attrs.FreezeSubRate);
			attrs.FossilizationRate = (int)ex.Exchange("FossilizationRate", attrs.FossilizationRate);
			attrs.FossilizationSubRate = (int)ex.Exchange("FossilizationSubRate", attrs.FossilizationSubRate);
			attrs.SleepRate = (int)ex.Exchange("SleepRate", attrs.SleepRate);
			attrs.SleepSubRate = (int)ex.Exchange("SleepSubRate", attrs.SleepSubRate);
			attrs.CharmRate = (int)ex.Exchange("CharmRate", attrs.CharmRate);
			attrs.CharmSubRate = (int)ex.Exchange("CharmSubRate", attrs.CharmSubRate);
			attrs.ParalysisRate = (int)ex.Exchange("ParalysisRate", attrs.ParalysisRate);
			attrs.ParalysisSubRate = (int)ex.Exchange("ParalysisSubRate", attrs.ParalysisSubRate);
			attrs.DamageShield = (int)ex.Exchange("DamageShield", attrs.DamageShield);
			attrs.DamageShieldMax = (int)ex.Exchange("DamageShieldMax", attrs.DamageShieldMax);
			attrs.DamageShieldCD = (int)ex.Exchange("DamageShieldCD", attrs.DamageShieldCD);
			attrs.DamageShieldSubRate = (int)ex.Exchange("DamageShieldSubRate", attrs.DamageShieldSubRate);
			attrs.DamageShieldAbnormalSubRate = (int)ex.Exchange("DamageShieldAbnormalSubRate", attrs.DamageShieldAbnormalSubRate);
			attrs.RendArmor = (int)ex.Exchange("RendArmor", attrs.RendArmor);
			attrs.SkillAdd = (int)ex.Exchange("SkillAdd", attrs.SkillAdd);
			attrs.SkillRate = (int)ex.Exchange("SkillRate", attrs.SkillRate);
			attrs.EventuallyDamageRate = (int)ex.Exchange("EventuallyDamageRate", attrs.EventuallyDamageRate);
			attrs.EventuallyDamageSubRate = (int)ex.Exchange("EventuallyDamageSubRate", attrs.EventuallyDamageSubRate);
			attrs.AbnormalDamageRate = (int)ex.Exchange("AbnormalDamageRate", attrs.AbnormalDamageRate);
			attrs.AbnormalDamageSubRate = (int)ex.Exchange("AbnormalDamageSubRate", attrs.AbnormalDamageSubRate);
			attrs.BurnDamageRate = (int)ex.Exchange("BurnDamageRate", attrs.BurnDamageRate);
			attrs.BleedDamageRate = (int)ex.Exchange("BleedDamageRate", attrs.BleedDamageRate);
			attrs.ToxicDamageRate = (int)ex.Exchange("ToxicDamageRate", attrs.ToxicDamageRate);
			attrs.IgnoreDefe = (int)ex.Exchange("IgnoreDefe", attrs.IgnoreDefe);
			attrs.IgnoreDefeRate = (int)ex.Exchange("IgnoreDefeRate", attrs.IgnoreDefeRate);
			attrs.VampireRate = (int)ex.Exchange("VampireRate", attrs.VampireRate);
			attrs.BackHealthRate = (int)ex.Exchange("BackHealthRate", attrs.BackHealthRate);
			attrs.LifeRegenerationRate = (int)ex.Exchange("LifeRegenerationRate", attrs.LifeRegenerationRate);
			attrs.LifeRegenerationSubRate = (int)ex.Exchange("LifeRegenerationSubRate", attrs.LifeRegenerationSubRate);
			attrs.ShieldRate = (int)ex.Exchange("ShieldRate", attrs.ShieldRate);
			attrs.ShieldPotent = (int)ex.Exchange("ShieldPotent", attrs.ShieldPotent);
			attrs.RealDamage = (int)ex.Exchange("RealDamage", attrs.RealDamage);
			attrs.HpMax = (int)ex.Exchange("HpMax", attrs.HpMax);
			attrs.MpMax = (int)ex.Exchange("MpMax", attrs.MpMax);
			attrs.Shield = (int)ex.Exchange("Shield", attrs.Shield);
			attrs.ShieldMax = (int)ex.Exchange("ShieldMax", attrs.ShieldMax);
			attrs.HpRate = (int)ex.Exchange("HpRate", attrs.HpRate);
			attrs.MpRate = (int)ex.Exchange("MpRate", attrs.MpRate);
			attrs.AtkRate = (int)ex.Exchange("AtkRate", attrs.AtkRate);
			attrs.DefRate = (int)ex.Exchange("DefRate", attrs.DefRate);
			attrs.SpeedRate = (int)ex.Exchange("SpeedRate", attrs.SpeedRate);
			attrs.Fitness = (int)ex.Exchange("Fitness", attrs.Fitness);
			attrs.Lucky = (int)ex.Exchange("Lucky", attrs.Lucky);
			attrs.Justice = (int)ex.Exchange("Justice", attrs.Justice);
			attrs.Evil = (int)ex.Exchange("Evil", attrs.Evil);
			attrs.Reputation = (int)ex.Exchange("Reputation", attrs.Reputation);
			attrs.Charm = (int)ex.Exchange("Charm", attrs.Charm);
			attrs.PsMax = (int)ex.Exchange("PsMax", attrs.PsMax);
			attrs.EleGold = (int)ex.Exchange("EleGold", attrs.EleGold);
			attrs.EleWood = (int)ex.Exchange("EleWood", attrs.EleWood);
			attrs.EleWater = (int)ex.Exchange("EleWater", attrs.EleWater);
			attrs.EleFire = (int)ex.Exchange("EleFire", attrs.EleFire);
			attrs.EleSoil = (int)ex.Exchange("EleSoil", attrs.EleSoil);
			attrs.EleGoldMaxAdd = (int)ex.Exchange("EleGoldMaxAdd", attrs.EleGoldMaxAdd);
			attrs.EleWoodMaxAdd = (int)ex.Exchange("EleWoodMaxAdd", attrs.EleWoodMaxAdd);
			attrs.EleWaterMaxAdd = (int)ex.Exchange("EleWaterMaxAdd", attrs.EleWaterMaxAdd);
			attrs.EleFireMaxAdd = (int)ex.Exchange("EleFireMaxAdd", attrs.EleFireMaxAdd);
			attrs.EleSoilMaxAdd = (int)ex.Exchange("EleSoilMaxAdd", attrs.EleSoilMaxAdd);
		}
    }
}
