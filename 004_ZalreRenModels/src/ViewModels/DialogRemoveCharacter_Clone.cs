/*
 * Clones the node by cloning Info and Next recursively and copying each Characters string into the
 * target's existing list.
 */
namespace ZalreRen.Models.ViewModels
{
	public partial class DialogRemoveCharacter
	{
		public static object CloneDialogRemoveCharacter(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				if (autoNew)
				{
					return new DialogRemoveCharacter();
				}
				else
				{
					return null;
				}
			}
			else
			{
				DialogRemoveCharacter __Source = (DialogRemoveCharacter)source;
				DialogRemoveCharacter __Target = target != null ? (DialogRemoveCharacter)target : new DialogRemoveCharacter();


				__Target.Info = ((DialogInfo)(ViewModelFormatter.DialogInfoTypeInfo.Clone(__Source.Info, null, autoNew)));
				// Clearing keeps the target's list instance and discards its old contents, so a
				// target holding ["c"] with a source holding ["a"] ends with ["a"].
				__Target.Characters.Clear();
				foreach (var __Item in __Source.Characters)
				{
					__Target.Characters.Add(__Item);
				}
				__Target.Next = Melvitor.ObjectType.Clone<DialogBase>(__Source.Next, null, autoNew);


				return __Target;
			}
		}
	}
}
