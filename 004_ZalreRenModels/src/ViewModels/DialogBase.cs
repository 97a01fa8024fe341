using Melvitor;

namespace ZalreRen.Models.ViewModels
{
    /// <summary>
    /// Common base for every dialog step, letting Next, Finish and UnFinish point at any step type.
    /// </summary>
    public abstract class DialogBase
    {
        protected DialogBase()
        {
        }
    }
}
