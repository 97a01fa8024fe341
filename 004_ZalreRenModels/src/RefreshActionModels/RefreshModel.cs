/*
 * Empty abstract base for the values held in RefreshModelInfo.ExInfo.
 */
using ZalreRen.Models.CoreModels;

namespace ZalreRen.Models.RefreshActionModels
{
    public abstract class RefreshModel
    {
    }
}
