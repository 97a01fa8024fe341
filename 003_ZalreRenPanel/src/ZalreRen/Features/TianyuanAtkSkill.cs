/*
 * Resolves a standard attack in which a hit roll and a separate crit roll decide the damage, with
 * no shield step, and writes the result straight to the target's HP. GetSkillAtkActInfo checks the
 * skill conditions and wraps the result of GetBeInjuredUnitInfoList. For each target, that method
 * runs pre-attack buffs and passives and calls GetNormalAtk; on a hit it also gathers follow-up
 * passives, buff events and field buffs from living units. Unit state changes as the entries are
 * built, so the returned list records effects already applied.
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
	public class TianyuanAtkSkill : SkillBase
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

			//如果技能不满足执行条件 则不会产生效果
			if (!IsMeetSkillEffectConditions(effectInfo, Unit, target, skillBuffId, mainInfo, otherInfo, tacticLv))
			{
				return info;
			}

			info = new UnitActInfo();

			//添加技能效果
			info.AtkUnit = new UnitActExInfo { Unit = Unit, SkillBuffId = skillBuffId, ActionId = effectInfo.ActionID, isSkill = isSkill };
			info.Type = UnitActType.BeInjured;
			info.TargetUnit = GetBeInjuredUnitInfoList(effectInfo, Unit, target, UnitList, skillBuffId, isSkill, tacticLv, mainInfo, otherInfo, AllUnit);

			info.AtkUnit.Type = GetSkillDamageType(Unit.TempAtkAttr);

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


		    // This attribute is forwarded to GetAtkDamageValue. It is PhyAddRate unless a
		    // temporary attack attribute is set.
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
					// The attacker's buff effects in 4000–5999 fire before any damage, with no
					// attack result yet, hence the null argument.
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
					// The target's own passives run with the roles swapped: the target as user and
					// the attacker as their target.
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
						// The attacker's buff event (flag 1) is emitted once, after the first
						// target that gets a damage entry, even if that attack missed.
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
						//闪避则不执行
						for (int j = 0; j < randSkillList.Count; j++)
						{
							// This is only reached when the hit roll succeeded. A miss still
							// leaves its zero-damage entry in the list.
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
							//----添加攻击方对方目标后，自身产生的Buff效果结果操作
							List<SkillEffectInfo> bufflist2 = new List<SkillEffectInfo>();
							// Dead units contribute nothing here. Living units supply effects in
							// the 6000–9000 range, each triggered with NormalAtkInfo.
							if (!pUnit.IsDeath)
							{
								bufflist2.AddRange(BuffDistribute.GetBuffEffectList(pUnit, 6000, 9000));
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
					// Entries accumulate across targets. Clearing TempAttr after subtracting it
					// stops a later pass from subtracting the same temporary values again.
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
			if (effectInfo == null || target.IsDeath)
			{
				return null;
			}


			//计算伤害值
			float value = 0;
			// Hit and crit are rolled independently. On a miss, value stays 0 and is still passed
			// to the crit calculation if the crit roll succeeds.
			bool isHit = BattleHelper.IsHit(Unit, target);
			if (isHit)
			{
				value = BattleHelper.GetAtkDamageValue(effectInfo, Unit, target, AttrTypes.Atk,AtkTtype);
			}
			bool isCrit = BattleHelper.IsCrit(Unit, target);
			if (isCrit)
			{
				// Crit adjusts the damage already computed, so an entry can be marked both crit
				// and miss.
				value = BattleHelper.GetAtkDamageCritValue(value, Unit, target);
			}

			//计算伤害结果
			info = new UnitActExInfo();
			info.Attr = new AllAttrValue();
			info.Unit = target;
			AttrItem item = new AttrItem();
			item.Type = AttrTypes.Hp;

			////伤害设置
			item.Value = (int)-value;
			info.Attr.Add(item);
			//目前仅是见血
			
			info.Type = SkillDamageType.AtkDamage;
			info.IsMiss = !isHit;
			info.IsCrit = isCrit;
			info.ViewValue = (int)-value;
			info.SkillBuffId = skillBuffId;

            // For example, 120 damage against 100 HP gives OtValue 20, HP clamped to 0 and IsDeath
            // true. With 80 damage, OtValue is -20 and is not recorded.
            int OtValue = (int)value - target.Attr.Hp;
            int hp = Math.Max((target.Attr.Hp - (int)value),0);
            target.Attr.Hp = hp;
            target.IsDeath = target.Attr.Hp <= 0;
            info.ActionId = effectInfo.BeAtkActionID;
            info.isKillTarget = target.IsDeath;

            // If the lookup returns null, OtValue is still set on overkill, but OtSkillId and the
            // harm fields stay unset.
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
                // This records the full damage, including any overkill beyond the target's
                // remaining HP.
                info.SkillHarmTypeValue = (int)value;
            }

            info.BeAttacked = true;

			return info;
		}
	}
}
