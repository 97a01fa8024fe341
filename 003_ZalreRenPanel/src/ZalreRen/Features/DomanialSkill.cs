/*
 * Rolls a chance-based effect that, on success, turns a configured domain entry into an attack
 * action for the acting unit. After the shared effect conditions pass, EffArgs[0] is compared with
 * a random draw from 0 to 10000 and EffArgs[1] names the entry looked up under "DomanialConfig.".
 * Null comes back if the conditions fail, the roll fails, the id is empty or no entry is found.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen.ClientHelper;
using ZalreRen.Models.AttributeModel;
using ZalreRen.Models.BattleModels;

namespace ZalreRen.Features
{
    public class DomanialSkill : SkillBase
    {
        public static UnitActInfo GetSkillActInfo(SkillEffectInfo effectInfo, UnitProps Unit, UnitProps target, List<UnitProps> UnitList, string skillBuffId, bool isSkill, int ActPoint, UnitActInfo mainInfo, UnitActInfo otherInfo, int tacticLv)
        {
            UnitActInfo info = null;
            if (!IsMeetSkillEffectConditions(effectInfo, Unit, target, skillBuffId, mainInfo, otherInfo, tacticLv))
            {
                return info;
            }
            int Stealth = int.Parse(effectInfo.EffArgs[0]);
            int Rand = BattleHelper.GetRandNum(0, 10000);
            // For example, with EffArgs[0] = 2500 the action proceeds only when the draw is at
            // most 2500.
            if (Stealth - Rand >= 0)
            {
                if (!string.IsNullOrEmpty(effectInfo.EffArgs[1]))
                {
                    string id = effectInfo.EffArgs[1];
                    var domanInfo = Melvitor.DataStorage.GetObject<DomanialInfo>("DomanialConfig." + id);
                    if (domanInfo == null)
                    {
                        return info;
                    }
                    info = new UnitActInfo();
                    info.AtkUnit = new UnitActExInfo();
                    info.AtkUnit.Unit = Unit;
                    // The attacker entry carries the config key as its buff id, while UseSkills
                    // below still records skillBuffId.
                    info.AtkUnit.SkillBuffId = "DomanialConfig." + id;
                    info.AtkUnit.ActionId = effectInfo.ActionID;
                    info.AtkUnit.isSkill = false;
                    info.AtkUnit.Type = SkillDamageType.Domanial;
                    info.Type = UnitActType.Atk;
                    Unit.UseSkills.Add(skillBuffId);
                }
            }
            return info;
        }
    }
}
