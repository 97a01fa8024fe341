/*
 * Writes Info, the AdventureEvents strings as a counted sequence, and then Next, in the order
 * ReadDialogRemoveAdventureEvents reads them.
 */
namespace ZalreRen.Models.ViewModels
{
	public partial class DialogRemoveAdventureEvents
	{
		public static void WriteDialogRemoveAdventureEvents(Melvitor.IDataWriter writer, object value)
		{
			DialogRemoveAdventureEvents __Value = (DialogRemoveAdventureEvents)value;

			if (__Value == null)
			{
				return;
			}


			ViewModelFormatter.DialogInfoTypeInfo.Write(writer.Node("Info"), __Value.Info);
			if (__Value.AdventureEvents != null)
			{
				// The item count is given when the sequence opens, each string gets its own Item
				// node, and Finish closes the sequence.
				var __WriteCtx = writer.Nodes("AdventureEvents", __Value.AdventureEvents.Count);
				foreach (var __Item in __Value.AdventureEvents)
				{
					Melvitor.ObjectType.WriteString(__WriteCtx.Item(), __Item);
				}
				__WriteCtx.Finish();
			}
			else
			{
				// A null list still writes an AdventureEvents sequence with zero items, so the
				// node is present either way.
				writer.Nodes("AdventureEvents", 0).Finish();
			}
			Melvitor.ObjectType.WriteObject(writer.Node("Next"), __Value.Next, false);

		}
	}
}
