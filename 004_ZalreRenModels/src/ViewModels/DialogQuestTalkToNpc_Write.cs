/*
 * Writes Info, Next, Quest and Npc as named child nodes, which ReadDialogQuestTalkToNpc reads
 * back.
 */
namespace ZalreRen.Models.ViewModels
{
	public partial class DialogQuestTalkToNpc
	{
		public static void WriteDialogQuestTalkToNpc(Melvitor.IDataWriter writer, object value)
		{
			DialogQuestTalkToNpc __Value = (DialogQuestTalkToNpc)value;

			// A null value writes no nodes at all, not even empty ones.
			if (__Value == null)
			{
				return;
			}


			ViewModelFormatter.DialogInfoTypeInfo.Write(writer.Node("Info"), __Value.Info);
			Melvitor.ObjectType.WriteObject(writer.Node("Next"), __Value.Next, false);
			Melvitor.ObjectType.WriteString(writer.Node("Quest"), __Value.Quest);
			Melvitor.ObjectType.WriteString(writer.Node("Npc"), __Value.Npc);

		}
	}
}
