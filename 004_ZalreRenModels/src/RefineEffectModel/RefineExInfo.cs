/*
 * Abstract base with only a protected constructor, so instances come only from subclasses.
 */
namespace ZalreRen.Models.RefineEffectModel
{
    public abstract class RefineExInfo
    {
        protected RefineExInfo()
        {
        }
    }
}
