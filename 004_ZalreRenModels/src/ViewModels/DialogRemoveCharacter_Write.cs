/*
 * Writes Info, the Characters strings as a counted sequence, and then Next, matching the order
 * ReadDialogRemoveCharacter expects.
 */
namespace ZalreRen.Models.ViewModels
{
	public partial class DialogRemoveCharacter
	{
		public static void WriteDialogRemoveCharacter(Melvitor.IDataWriter writer, object value)
		{
			DialogRemoveCharacter __Value = (DialogRemoveCharacter)value;

			if (__Value == null)
			{
				return;
			}


			ViewModelFormatter.DialogInfoTypeInfo.Write(writer.Node("Info"), __Value.Info);
			if (__Value.Characters != null)
			{
				// The count is declared when the sequence opens, one Item node is written per
				// string, and Finish closes the sequence.
				var __WriteCtx = writer.Nodes("Characters", __Value.Characters.Count);
				foreach (var __Item in __Value.Characters)
				{
					Melvitor.ObjectType.WriteString(__WriteCtx.Item(), __Item);
				}
				__WriteCtx.Finish();
			}
			else
			{
				// A null list writes an empty Characters sequence, so the node is still present.
				writer.Nodes("Characters", 0).Finish();
			}
			Melvitor.ObjectType.WriteObject(writer.Node("Next"), __Value.Next, false);

		}
	}
}
