/*
 * Diverts a share of damage already recorded in actInfo onto a second target, so the unit first
 * hit takes less. FentanHarm gives the diverted HP back to actInfo's unit and may shrink the
 * diverted amount on a random roll. It then runs that amount through the target's shield before
 * its HP, and returns a new damage entry that names the acting unit while changing target's state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZalreRen.ClientHelper;
using ZalreRen.Models.AttributeModel;
using ZalreRen.Models.BattleModels;

namespace ZalreRen.Features
{
    public class FentanAtkSkill : SkillBase
    {
        public static UnitActExInfo FentanHarm(SkillEffectInfo effectInfo, UnitProps Unit, UnitProps target, List<UnitProps> UnitList, string skillBuffId, UnitActExInfo actInfo, UnitActInfo mainInfo, UnitActInfo otherInfo, int tacticLv)
        {
            if (!IsMeetSkillEffectConditions(effectInfo, Unit, target, skillBuffId, mainInfo, otherInfo, tacticLv))
            {
                return null;
            }
            // EffArgs[0] is a share in ten-thousandths. For example, 3000 gives 0.3, so a
            // ViewValue of -1000 yields SubHp 300 and curHp 700; actInfo then shows -700 and its
            // unit regains 300 HP.
            float SubP = float.Parse(effectInfo.EffArgs[0])/10000;
            float OldHp = Math.Abs(actInfo.ViewValue);
            float SubHp = OldHp * SubP;
            float curHp = Math.Abs(actInfo.ViewValue) - SubHp;
            actInfo.Attr.Hp += (int)SubHp;
            actInfo.ViewValue = -(int)curHp;
            actInfo.Unit.Attr.Hp += (int)SubHp;
            float HealSubP = float.Parse(effectInfo.EffArgs[1]);
            int healRand = BattleHelper.GetRandNum(0, 10000);
            // EffArgs[1] acts as a chance against a draw from 0 to 10000. On success, EffArgs[2],
            // also in ten-thousandths, removes part of the diverted damage; for example, 5000
            // turns 300 into 150.
            if (HealSubP - healRand >= 0)
            {
                float HealSubHP = float.Parse(effectInfo.EffArgs[2])/10000;
                float RealHealHp = SubHp * HealSubHP;
                SubHp -= RealHealHp;
            }
            UnitActExInfo info = new UnitActExInfo();
            info.Attr = new AllAttrValue();
            info.Unit = Unit;
            AttrItem item = new AttrItem();
            item.Type = AttrTypes.Hp;
            info.Type = SkillDamageType.FentanDamage;
            info.IsMiss = false;
            info.IsCrit = false;
            info.ViewValue = -(int)SubHp;
            info.SkillBuffId = skillBuffId;
            int damageShield = target.GetShieldTotalValue();
            float temp = damageShield - SubHp;
            // The shield absorbs first, and only when it cannot cover SubHp (temp <= 0) does the
            // rest reach HP. For example, a shield of 100 against SubHp 150 leaves 50 for HP; if
            // the shield covers everything, item's value is not assigned.
            if (damageShield > 0)
            {
                target.ReduceShieldValue((int)SubHp);
            }
            if (temp <= 0)
            {
                temp = Math.Abs(temp);
                // This is computed before HP drops, so a positive value is the overkill: an
                // overflow of 50 on 30 HP gives 20, which is stored as OtValue with the skill's
                // id.
                int oldValue = (int)temp - target.Attr.Hp;
                item.Value = -(int)temp;
                float val = Math.Max(target.Attr.Hp - temp, 0);
                target.Attr.Hp = (int)val;
                target.IsDeath = target.Attr.Hp <= 0;
                info.isKillTarget = target.Attr.Hp <= 0;
                info.OtValue = 0;
                if (oldValue > 0)
                {
                    //是否触发其他技能
                    SkillInfo skill = BattleHelper.GetSkillInfo(skillBuffId);
                    if (skill != null)
                    {
                        info.OtSkillId = skill.SkillId;
                    }
                    info.OtValue = oldValue;
                }
                if (target.Attr.DamageShield > 0)
                {
                    AttrItem di = new AttrItem();
                    di.Type = AttrTypes.DamageShield;
                    // Armour reduction reuses EffArgs[0] with attack type Atk, and DamageShield is
                    // clamped at zero.
                    float ds = BattleHelper.GetArmourDamageValue(int.Parse(effectInfo.EffArgs[0]), Unit, target, AttrTypes.Atk);
                    target.Attr.DamageShield = (int)Math.Max(0, target.Attr.DamageShield - ds);
                    di.Value = -(int)ds;
                    info.Attr.Add(di);
                }
            }
            info.Attr.Add(item);
            info.ActionId = effectInfo.BeAtkActionID;
            info.BeAttacked = true;
            return info;
        }
    }
}
