/*
 * Empty abstract base for the values held in RefreshConditionInfo.ExInfo.
 */
using ZalreRen.Models.CoreModels;

namespace ZalreRen.Models.RefreshActionModels
{
    public abstract class RefreshCondition
    {
    }
}
