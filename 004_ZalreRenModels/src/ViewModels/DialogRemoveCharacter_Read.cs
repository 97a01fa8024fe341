/*
 * Builds the node from the Info node, every Characters item node and the Next node, in that order.
 */
namespace ZalreRen.Models.ViewModels
{
	public partial class DialogRemoveCharacter
	{
		public static object ReadDialogRemoveCharacter(Melvitor.IDataReader reader)
		{
			DialogRemoveCharacter __Value = new DialogRemoveCharacter();

			
				__Value.Info = ((DialogInfo)(ViewModelFormatter.DialogInfoTypeInfo.Read(reader.Node("Info"))));	
				foreach (var __ReaderCtx in reader.Nodes("Characters"))	
				{
					// Items are appended in the order they were stored, so two item nodes give two
					// strings in the same order.
					__Value.Characters.Add(Melvitor.ObjectType.ReadString(__ReaderCtx));
				}	
				__Value.Next = ((DialogBase)(Melvitor.ObjectType.ReadObject(reader.Node("Next"), null)));	

			return __Value;
		}
	}
}
