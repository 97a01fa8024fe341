/*
 * Clones a DialogQuitSect into a given target or a new one, cloning Info and Next recursively with
 * the caller's autoNew flag.
 */
namespace ZalreRen.Models.ViewModels
{
	public partial class DialogQuitSect
	{
		public static object CloneDialogQuitSect(object source, object target, bool autoNew)
		{
			// For a null source, autoNew true returns a blank node and autoNew false returns null.
			if (source == null)
			{
				if (autoNew)
				{
					return new DialogQuitSect();
				}
				else
				{
					return null;
				}
			}
			else
			{
				DialogQuitSect __Source = (DialogQuitSect)source;
				DialogQuitSect __Target = target != null ? (DialogQuitSect)target : new DialogQuitSect();


				// Nested objects are cloned with a null target, so the target always receives new
				// Info and Next objects.
				__Target.Info = ((DialogInfo)(ViewModelFormatter.DialogInfoTypeInfo.Clone(__Source.Info, null, autoNew)));
				__Target.Next = Melvitor.ObjectType.Clone<DialogBase>(__Source.Next, null, autoNew);


				return __Target;
			}
		}
	}
}
