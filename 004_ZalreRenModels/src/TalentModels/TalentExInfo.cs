/*
 * Empty abstract base for the objects TalentInfo.ExInfo holds.
 */
using Melvitor;

namespace ZalreRen.Models.TalentModels
{
    /// <summary>
    /// 天赋扩展信息
    /// </summary>
    public abstract class TalentExInfo
    {
        protected TalentExInfo()
        {
        }
    }
}
