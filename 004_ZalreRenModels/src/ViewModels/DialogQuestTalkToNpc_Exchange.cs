/*
 * Passes each field to the exchanger by name and stores whatever it returns back into that field.
 */
namespace ZalreRen.Models.ViewModels
{
	public partial class DialogQuestTalkToNpc
	{
		public static void ExchangeDialogQuestTalkToNpc(object obj, Melvitor.IExchange ex)
		{
			DialogQuestTalkToNpc __Obj = (DialogQuestTalkToNpc)obj;

			if (__Obj == null)
				return;

			
				// These keys are the same node names that Read and Write use, and each cast throws
				// if the exchanger returns another type.
				__Obj.Info = ((DialogInfo)(ex.Exchange("Info", __Obj.Info)));
				__Obj.Next = ((DialogBase)(ex.Exchange("Next", __Obj.Next)));
				__Obj.Quest = (string)(ex.Exchange("Quest", __Obj.Quest));
				__Obj.Npc = (string)(ex.Exchange("Npc", __Obj.Npc));
		}
	}
}
