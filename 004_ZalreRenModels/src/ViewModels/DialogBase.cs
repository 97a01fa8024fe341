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

        /// <summary>
        /// Compares this step with another through the type info registered for its class (each
        /// step type's ObjectEquals method), so the steps chained after it are compared too.
        /// </summary>
        public bool ObjectEquals(DialogBase other)
        {
            return ObjectType.ObjectEquals(this, other);
        }
    }
}
