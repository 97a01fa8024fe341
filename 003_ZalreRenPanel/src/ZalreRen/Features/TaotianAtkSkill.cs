/*
 * Resolves an attack whose damage is a fixed true-damage value with no hit or crit roll, and lets
 * the target's shield absorb that damage before HP. GetSkillAtkActInfo checks the target and the
 * skill conditions, then wraps the result of GetBeInjuredUnitInfoList. For each target, that
 * method gathers pre-attack buffs and passives, calls GetNormalAtk to apply the damage, and then
 * collects further triggered passives and buffs from every unit in UnitList. Units are changed in
 * place as the list is built (HP, shield, death flag, UseSkills), so the returned entries describe
 * changes already applied.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using ZalreRen.Models.BattleModels;
using ZalreRen.Models.AttributeModel;
using ZalreRen.ClientHelper;
using ZalreRen.Models;


namespace ZalreRen.Features
{
	/// <summary>
	/// 普通攻击技能
	/// </summary>
	public class TaotianAtkSkill : SkillBase
	{
		/// <summary>
		/// 普通攻击
		/// </summary>
		/// <param name="Unit">使用单位</param>
		/// <param name="target">目标单位</param>
		/// <param name="UnitList">该回合参与的所有单位</param>
		/// <param name="skillBuffId">技能/BuffId</param>
		/// <param name="isSkill">是否技能摘要</param>
		/// <param name="ActPoint">技能/Buff作用时机--->点</param>
		/// <param name="tacticLv">战术等级</param>
		/// <returns></returns>
		public static UnitActInfo GetSkillAtkActInfo(SkillEffectInfo effectInfo, UnitProps Unit, UnitProps target, List<UnitProps> UnitList, string skillBuffId, bool isSkill, int ActPoint, int tacticLv, UnitActInfo mainInfo, UnitActInfo otherInfo, List<UnitProps> AllUnit)
		{
			UnitActInfo info = null;

			//如果技能目标死亡 则不会产生效果
			if (target.IsDeath)
			{
				// A null result means no action, so callers must check for it.
				return info;
			}

			//如果技能不满足执行条件 则不会产生效果
			if (!IsMeetSkillEffectConditions(effectInfo, Unit, target, skillBuffId, mainInfo, otherInfo, tacticLv))
			{
				return info;
			}

			info = new UnitActInfo();

			//添加技能效果
			info.Type = UnitActType.BeInjured;
			// The whole attack, including HP loss on every target, is resolved here before AtkUnit
			// is built. GetSkillDamageType therefore reads TempAtkAttr as it stands after the
			// triggered effects ran.
			info.TargetUnit = GetBeInjuredUnitInfoList(effectInfo, Unit, target, UnitList, skillBuffId, isSkill, tacticLv, mainInfo, otherInfo, AllUnit);
			info.AtkUnit = new UnitActExInfo { Unit = Unit, SkillBuffId = skillBuffId, ActionId = effectInfo.ActionID, isSkill = isSkill, Type = GetSkillDamageType(Unit.TempAtkAttr) };

			//记录使用过的技能
			Unit.UseSkills.Add(skillBuffId);

			return info;
		}



		/// <summary>
		/// 获取单人群体伤害 伤害列表
		/// </summary>
		/// <param name="Unit"></param>
		/// <param name="target"></param>
		/// <param name="UnitList"></param>
		/// <param name="skillBuffId"></param>
		/// <returns></returns>
		public static List<UnitActExInfo> GetBeInjuredUnitInfoList(SkillEffectInfo effectInfo, UnitProps Unit, UnitProps target, List<UnitProps> UnitList, string skillBuffId, bool isSkill, int tacticLv, UnitActInfo mainInfo, UnitActInfo otherInfo, List<UnitProps> AllUnit)
		{
			List<UnitActExInfo> list = new List<UnitActExInfo>();
			//攻击方Buff事件是否已添加
			bool IsSetSelfBuff = false;
			//触发被动列表
			List<SkillEffectInfo> bufflist = BuffDistribute.GetBuffEffectList(Unit, 4000, 5999);
			//单次触发被动列表
			List<SkillEffectInfo> skillList = GetPassiveSkillEffectList(Unit, 4000, 5999, (int)PassiveSkillType.TriggerOnceType);
			//任意概率触发被动
			List<SkillEffectInfo> randSkillList = GetPassiveSkillEffectList(Unit, 6000, 8999, (int)PassiveSkillType.TriggerOnceType);
			//获取攻击目标类型列表
			List<UnitProps> TargetUnitList = GetTargetType(effectInfo, Unit, target, UnitList, mainInfo, otherInfo);
            // This attribute is passed to the armour calculation. It is PhyAddRate unless the
            // attacker has a temporary attack attribute set; for example, TempAtkAttr None gives
            // PhyAddRate.
            AttrTypes atkTtype = AttrTypes.PhyAddRate;
            if (Unit.TempAtkAttr != AttrTypes.None)
            {
                atkTtype = Unit.TempAtkAttr;
            }
            //遍历被击单位列表
            for (int i = 0; i < TargetUnitList.Count; i++)
			{
				UnitProps TargetUnitProp = TargetUnitList[i];
					//----添加攻击前效果
					for (int j = 0; j < bufflist.Count; j++)
					{
						// The attacker's buff effects in the 4000–5999 range fire before any
						// damage, so null is passed where the attack result would go.
						List<UnitActExInfo> units = BuffDistribute.GetTriggerBuff(bufflist[j], Unit, TargetUnitProp, UnitList, "", false, bufflist[j].ActPoint, tacticLv, null, Unit, mainInfo, otherInfo, AllUnit);
						if (units != null)
						{
							list.AddRange(units);
						}
					}
					//-----技能生效效果
					for (int j = 0; j < skillList.Count; j++)
					{
						UnitActInfo infos = BattleFeatures.GetEffectTypeAction(skillList[j], Unit, TargetUnitProp, UnitList, skillBuffId, false, skillList[j].ActPoint, tacticLv, mainInfo, otherInfo, AllUnit);
						if (infos != null && infos.TargetUnit != null)
						{
							list.AddRange(infos.TargetUnit);
						}
					}
					//-----被击效果
					List<SkillEffectInfo> DefSkillList = GetPassiveSkillEffectList(TargetUnitProp, 4000, 5999, (int)PassiveSkillType.BeTouchType);
					for (int j = 0; j < DefSkillList.Count; j++)
					{
						// Attacker and target are swapped, so the target's own passives act with
						// the target as user and the attacker as their target.
						UnitActInfo infos = BattleFeatures.GetEffectTypeAction(DefSkillList[j], TargetUnitProp, Unit, UnitList, skillBuffId, false, DefSkillList[j].ActPoint, tacticLv, mainInfo, otherInfo, AllUnit);
						if (infos != null && infos.TargetUnit != null)
						{
							list.AddRange(infos.TargetUnit);
						}
					}
					//----普通攻击--结算扣血-----
					UnitActExInfo NormalAtkInfo = GetNormalAtk(effectInfo, Unit, TargetUnitProp, skillBuffId, atkTtype);
					if (NormalAtkInfo != null)
					{
						NormalAtkInfo.isSkill = isSkill;
						list.Add(NormalAtkInfo);
						//攻击方Buff事件(仅添加一次)
						if (!IsSetSelfBuff)
						{
							// Flag 1 is passed for the attacker here and flag 2 for the target
							// below. The attacker's entry is added once, after the first target
							// that receives a damage entry.
							List<UnitActExInfo> SelfbuffunitInfo = SetUnitActionBuffData(Unit, skillBuffId, 1);
							if (SelfbuffunitInfo != null)
							{
								list.AddRange(SelfbuffunitInfo);
							}
							IsSetSelfBuff = true;
						}
					//----添加击中效果
					//==攻击方单次Buff

					if (!NormalAtkInfo.IsMiss)
						{
							// GetNormalAtk in this class always sets IsMiss to false, so these hit
							// effects run for every target that received a damage entry.
							for (int j = 0; j < randSkillList.Count; j++)
							{
								UnitActInfo infos = BattleFeatures.GetEffectTypeAction(randSkillList[j], Unit, TargetUnitProp, UnitList, skillBuffId, false, randSkillList[j].ActPoint, tacticLv, mainInfo, otherInfo, AllUnit);
								if (infos != null && infos.TargetUnit != null)
								{
									list.AddRange(infos.TargetUnit);
								}
							}
							//被击效果
							List<SkillEffectInfo> BeDefSkillList = GetPassiveSkillEffectList(TargetUnitProp, 6000, 8999, (int)PassiveSkillType.BeTouchType);
							for (int j = 0; j < BeDefSkillList.Count; j++)
							{
								UnitActInfo infos = BattleFeatures.GetEffectTypeAction(BeDefSkillList[j], TargetUnitProp, Unit, UnitList, skillBuffId, false, BeDefSkillList[j].ActPoint, tacticLv, mainInfo, otherInfo, AllUnit);
								if (infos != null && infos.TargetUnit != null)
								{
									list.AddRange(infos.TargetUnit);
								}
							}

						//添加Buff事件
						List<UnitActExInfo> SetbuffunitInfo = SetUnitActionBuffData(TargetUnitProp, skillBuffId, 2);
						if (SetbuffunitInfo != null)
						{
							list.AddRange(SetbuffunitInfo);
						}

							//----遍历场上Buff，添加按概率触发的技能分支-而且存在效果消失的buff-Buff科技点展示

							foreach (UnitProps pUnit in UnitList)
							{
								//----添加攻击方法对方目标后，自身产生的Buff效果结果操作
								List<SkillEffectInfo> bufflist2 = new List<SkillEffectInfo>();
								// Living units supply buff effects in 6000–9000 and dead units
								// only those in 14000–15000. Each effect is triggered with
								// NormalAtkInfo so it can react to this hit's result.
								if (!pUnit.IsDeath)
								{
									bufflist2.AddRange(BuffDistribute.GetBuffEffectList(pUnit, 6000, 9000));
								}
								else
								{
									bufflist2.AddRange( BuffDistribute.GetBuffEffectList(pUnit, 14000, 15000));
								}
								foreach (SkillEffectInfo info in bufflist2)
								{
									List<UnitActExInfo> units = BuffDistribute.GetTriggerBuff(info, pUnit, TargetUnitProp, UnitList, "", false, info.ActPoint, tacticLv, NormalAtkInfo, Unit, mainInfo, otherInfo, AllUnit);
									if (units != null)
									{
										list.AddRange(units);
									}
								}
							}
						}
					}

				//清除攻击过程中，临时添加数值
				foreach (UnitActExInfo item in list)
				{
					// The list keeps growing across targets, so earlier entries are visited again
					// on each pass. Clearing TempAttr after the reduction stops the same temporary
					// value from being subtracted twice.
					foreach (AttrItem attr in item.TempAttr)
					{
						item.Unit.Attr.Reduce(attr);
					}
					if (item.TempAttr != null)
					{
						item.TempAttr.Clear();
					}
				}
			}
			return list;
		}



		/// <summary>
		/// 普通攻击
		/// </summary>
		/// <param name="Unit"></param>
		/// <param name="target"></param>
		/// <returns></returns>
		public static UnitActExInfo GetNormalAtk(SkillEffectInfo effectInfo, UnitProps Unit, UnitProps target, string skillBuffId, AttrTypes AtkTtype)
		{
			UnitActExInfo info = null;
			// A dead target gets no entry, so a unit killed earlier in the same target loop is not
			// hit again.
			if (effectInfo == null || target.IsDeath)
			{
				return null;
			}

			//计算伤害值
			float value = BattleHelper.GetTrueDamageValue(effectInfo, Unit.LastDamage);

			info = new UnitActExInfo();
			info.Attr = new AllAttrValue();
			info.Unit = target;
			AttrItem item = new AttrItem();
			item.Type = AttrTypes.Hp;

			//目前仅是见血
			info.Type = SkillDamageType.TrueDamage;
			info.IsMiss = false;
			info.IsCrit = false;
			info.ViewValue = (int)-value;
			info.SkillBuffId = skillBuffId;
			//减伤护盾先行结算
			int shield = target.GetShieldTotalValue();
			// The shield absorbs first. With shield 30 and value 100, h_Value is -70 and 70
			// reaches HP; with shield 150, h_Value is 50 and HP is untouched.
			float h_Value = shield - value;
			if (shield > 0)
			{
				// The full damage value is passed to ReduceShieldValue, not only the part the
				// shield absorbed.
				target.ReduceShieldValue((int)value);
			}


			// Only damage left over after the shield reaches HP. When the shield absorbs
			// everything, the Hp item is still added below, but its Value is not set here.
			if (h_Value <= 0)
			{
				h_Value = Math.Abs(h_Value);
				// This is the overkill beyond remaining HP. For example, 70 damage against 50 HP
				// gives OtValue 20, HP clamped to 0 and the target marked dead.
				int OtValue = (int)h_Value - target.Attr.Hp;
				//伤害设置
				item.Value = (int)-h_Value;
				float h_hp = Math.Max((target.Attr.Hp - h_Value), 0);
				target.Attr.Hp =(int)h_hp;
				target.IsDeath = (target.Attr.Hp <= 0);

				info.isKillTarget = (target.Attr.Hp <= 0);

				info.OtValue = 0;
				// If the lookup returns null, OtValue is still recorded on overkill, but OtSkillId
				// and the harm type fields stay unset.
				SkillInfo skillInfo = BattleHelper.GetSkillInfo(skillBuffId);
				if (OtValue > 0)
				{
					if (skillInfo != null)
						info.OtSkillId = skillInfo.SkillId;
					info.OtValue = OtValue;
				}
				if (skillInfo != null)
				{
					info.SkillHarmType = skillInfo.Type;
					info.SkillHarmTypeValue = (int)h_Value;
				}

				//减伤护盾——扣减污染
				if (target.Attr.DamageShield > 0)
				{
					AttrItem pollution = new AttrItem();
					pollution.Type = AttrTypes.DamageShield;
					float pollutValue= BattleHelper.GetArmourDamageValue(int.Parse(effectInfo.EffArgs[0]), Unit, target, AtkTtype);
					target.Attr.DamageShield = (int)Math.Max(0, target.Attr.DamageShield - pollutValue);
					pollution.Value = (int)-pollutValue;
					info.Attr.Add(pollution);
				}
			}
			info.Attr.Add(item);




			//记录使用过的技能
			Unit.UseSkills.Add(skillBuffId);


			info.BeAttacked = true;
			// The target's reaction animation comes from BeAtkActionID, separate from the
			// attacker's ActionID set in GetSkillAtkActInfo.
			info.ActionId = effectInfo.BeAtkActionID;
			return info;
		}
	}
}
