/*
 * Toggles a transformation on the acting unit. If it already carries a buff whose id contains the
 * form tag from the first effect argument, the buff named by the second argument is removed and a
 * Remove entry is emitted. Otherwise that buff is applied to the unit itself through SetBuff.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ZalreRen.Models.BattleModels;
using ZalreRen.Models.AttributeModel;

namespace ZalreRen.Features
{
	/// <summary>
	/// 普通攻击技能
	/// </summary>
	public class WuxiangAtkSkill : SkillBase
	{
		/// <summary>
		/// 变身技能
		/// </summary>
		/// <param name="effectInfo"></param>
		/// <returns></returns>
		public static List<UnitActExInfo> BuffChange(SkillEffectInfo effectInfo, UnitProps Unit, UnitProps target, List<UnitProps> UnitList, string skillBuffId, UnitActInfo mainInfo, UnitActInfo otherInfo, List<UnitProps> AllUnit)
		{
			//获取战斗对象BUff
			List<UnitActExInfo> list = new List<UnitActExInfo>();
			//参数1 变身外型
			string strTag = effectInfo.EffArgs[0];
			//参数2 变身后的Buff
			string nextBuff = effectInfo.EffArgs[1];

			bool HaveSameBuff = false;


			foreach (string buffId in Unit.GetBuffList())//是否已经存在变身Buff
			{
				// This is a substring match, so any buff id containing the tag counts as already
				// transformed.
				if (buffId.IndexOf(strTag) >= 0)
				{
					HaveSameBuff = true;
				}
			}
			if (!HaveSameBuff)
			{//添加Buff列表
				List<UnitActExInfo> infos = SetUnitBuff.SetBuff("SkillInfoConfig." + nextBuff, Unit, Unit, effectInfo, mainInfo, otherInfo, AllUnit, 1);
				if (infos != null && infos.Count > 0)
				{
					list.AddRange(infos);
				}
			}
			else
			{//计时结束
				UnitActExInfo info = new UnitActExInfo { Buff = "SkillInfoConfig." + nextBuff, BuffType = BuffActPointType.Remove, Type = SkillDamageType.Buff, isSkill = false, Unit = Unit };
				list.Add(info);
				SetUnitBuff.RemoveBuff("SkillInfoConfig." + nextBuff, Unit);
			}
			//----已经匹配Buff-清除Buff
			return list;
		}
	}
}
