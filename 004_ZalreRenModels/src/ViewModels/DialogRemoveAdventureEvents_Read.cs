/*
 * Builds the node from Info, the repeated AdventureEvents item nodes and Next, in the order the
 * writer produces them.
 */
namespace ZalreRen.Models.ViewModels
{
	public partial class DialogRemoveAdventureEvents
	{
		public static object ReadDialogRemoveAdventureEvents(Melvitor.IDataReader reader)
		{
			DialogRemoveAdventureEvents __Value = new DialogRemoveAdventureEvents();

			
				__Value.Info = ((DialogInfo)(ViewModelFormatter.DialogInfoTypeInfo.Read(reader.Node("Info"))));	
				// Each item node is read as a string and appended to the list, which starts empty,
				// so three item nodes give three strings in their stored order.
				foreach (var __ReaderCtx in reader.Nodes("AdventureEvents"))	
				{
					__Value.AdventureEvents.Add(Melvitor.ObjectType.ReadString(__ReaderCtx));
				}	
				__Value.Next = ((DialogBase)(Melvitor.ObjectType.ReadObject(reader.Node("Next"), null)));	

			return __Value;
		}
	}
}
