/*
 * Holds one combo's entries as strings, a type marker and its SkillInfo list, and can be reset for
 * reuse.
 */
using System.Collections.Generic;
using ZalreRen.Models.BattleModels;

namespace ZalreRen.Features
{
    public class ComboFrameData
    {
        public List<string> ComboSkill;//多武器武功组合连招的帧数
        public int type;//判断是哪种组合技(武学带连招)

        public List<SkillInfo> SkillInfos;

        public ComboFrameData()
        {
            ComboSkill = new List<string>();
            type = 0;
            SkillInfos = new List<SkillInfo>();
        }

        /// <summary>
        /// Empties both lists in place and sets type to -1, not the constructor's 0.
        /// </summary>
        public void reset()
        {
            ComboSkill?.Clear();
            SkillInfos?.Clear();
            type = -1;
        }
    }
}
