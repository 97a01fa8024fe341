using Melvitor;
using ZalreRen.Models.CoreModels;
using EnumsNET;

namespace ZalreRen.Models.BattleModels
{
    /// <summary>
    /// 技能行动的额外信息
    /// </summary>
    public abstract class SkillActionExInfo
    {
    }
}
