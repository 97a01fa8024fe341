/*
 * Clones a DialogRandomBranch, copying both Info and the DialogPool through their type-specific
 * formatters with the caller's autoNew flag.
 */
namespace ZalreRen.Models.ViewModels
{
	public partial class DialogRandomBranch
	{
		public static object CloneDialogRandomBranch(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				if (autoNew)
				{
					return new DialogRandomBranch();
				}
				else
				{
					return null;
				}
			}
			else
			{
				DialogRandomBranch __Source = (DialogRandomBranch)source;
				DialogRandomBranch __Target = target != null ? (DialogRandomBranch)target : new DialogRandomBranch();


				__Target.Info = ((DialogInfo)(ViewModelFormatter.DialogInfoTypeInfo.Clone(__Source.Info, null, autoNew)));
				// Next goes through DialogPoolTypeInfo and not the generic Clone used for
				// DialogBase links, and its null target means a fresh pool every time.
				__Target.Next = ((DialogPool)(ViewModelFormatter.DialogPoolTypeInfo.Clone(__Source.Next, null, autoNew)));


				return __Target;
			}
		}
	}
}
