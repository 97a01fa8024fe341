/*
 * Clones the node by cloning Info and Next recursively and copying the AdventureEvents strings one
 * by one into the target's list.
 */
namespace ZalreRen.Models.ViewModels
{
	public partial class DialogRemoveAdventureEvents
	{
		public static object CloneDialogRemoveAdventureEvents(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				if (autoNew)
				{
					return new DialogRemoveAdventureEvents();
				}
				else
				{
					return null;
				}
			}
			else
			{
				// If a target is passed, it must be a DialogRemoveAdventureEvents, or the cast on
				// the next line throws.
				DialogRemoveAdventureEvents __Source = (DialogRemoveAdventureEvents)source;
				DialogRemoveAdventureEvents __Target = target != null ? (DialogRemoveAdventureEvents)target : new DialogRemoveAdventureEvents();


				__Target.Info = ((DialogInfo)(ViewModelFormatter.DialogInfoTypeInfo.Clone(__Source.Info, null, autoNew)));
				// Clearing before refilling keeps the target's own list instance but drops its old
				// entries, so a target holding ["x"] with a source holding ["a","b"] ends with
				// ["a","b"].
				__Target.AdventureEvents.Clear();
				foreach (var __Item in __Source.AdventureEvents)
				{
					__Target.AdventureEvents.Add(__Item);
				}
				__Target.Next = Melvitor.ObjectType.Clone<DialogBase>(__Source.Next, null, autoNew);


				return __Target;
			}
		}
	}
}
