/*
 * Copies a DialogQuestTalkToNpc into a given target or a new one, cloning the Info and Next links
 * recursively and copying the two id strings.
 */
namespace ZalreRen.Models.ViewModels
{
	public partial class DialogQuestTalkToNpc
	{
		public static object CloneDialogQuestTalkToNpc(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				// When there is no source, autoNew chooses between a blank node and null, and the
				// target argument is ignored.
				if (autoNew)
				{
					return new DialogQuestTalkToNpc();
				}
				else
				{
					return null;
				}
			}
			else
			{
				DialogQuestTalkToNpc __Source = (DialogQuestTalkToNpc)source;
				DialogQuestTalkToNpc __Target = target != null ? (DialogQuestTalkToNpc)target : new DialogQuestTalkToNpc();


				// Nested clones get a null target, so any Info or Next already on the target is
				// replaced rather than reused.
				__Target.Info = ((DialogInfo)(ViewModelFormatter.DialogInfoTypeInfo.Clone(__Source.Info, null, autoNew)));
				__Target.Next = Melvitor.ObjectType.Clone<DialogBase>(__Source.Next, null, autoNew);
				// Strings are immutable, so sharing the reference is as good as a copy.
				__Target.Quest = __Source.Quest;
				__Target.Npc = __Source.Npc;


				return __Target;
			}
		}
	}
}
