/*
 * Builds a new DialogQuestTalkToNpc from the Info, Next, Quest and Npc nodes, in the order that
 * Write emits them.
 */
namespace ZalreRen.Models.ViewModels
{
	public partial class DialogQuestTalkToNpc
	{
		public static object ReadDialogQuestTalkToNpc(Melvitor.IDataReader reader)
		{
			DialogQuestTalkToNpc __Value = new DialogQuestTalkToNpc();

			
				__Value.Info = ((DialogInfo)(ViewModelFormatter.DialogInfoTypeInfo.Read(reader.Node("Info"))));	
				// Next is declared as DialogBase, so it is read through the generic object reader
				// and not a fixed formatter.
				__Value.Next = ((DialogBase)(Melvitor.ObjectType.ReadObject(reader.Node("Next"), null)));	
				__Value.Quest = Melvitor.ObjectType.ReadString(reader.Node("Quest"));	
				__Value.Npc = Melvitor.ObjectType.ReadString(reader.Node("Npc"));	

			return __Value;
		}
	}
}
