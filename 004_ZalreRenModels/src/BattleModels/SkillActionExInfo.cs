using Melvitor;
using ZalreRen.Models.CoreModels;
using EnumsNET;
using ZalreRen.LanguageService;
using ZalreRen.Expression;
using ZalreRen.Expression.Expressions;

namespace ZalreRen.Models.BattleModels
{
    /// <summary>
    /// 技能行动的额外信息
    /// </summary>
    public abstract class SkillActionExInfo
    {
    }
}
