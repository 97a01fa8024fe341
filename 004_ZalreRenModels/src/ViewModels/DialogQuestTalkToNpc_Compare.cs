/*
 * Compares two nodes field by field, recursing into Info and the Next chain and comparing the id
 * strings by value.
 */
namespace ZalreRen.Models.ViewModels
{
	public partial class DialogQuestTalkToNpc
	{
		public static bool ObjectEqualsDialogQuestTalkToNpc(object obj1, object obj2)
		{
			// A non-null argument of another type throws InvalidCastException here instead of
			// returning false.
			DialogQuestTalkToNpc __Obj1 = (DialogQuestTalkToNpc)obj1;
			DialogQuestTalkToNpc __Obj2 = (DialogQuestTalkToNpc)obj2;

			// Two nulls count as equal, and a single null makes the nodes unequal.
			if (__Obj1 == null && __Obj2 == null)
			{
				return true;
			}
			else if (__Obj1 == null || __Obj2 == null)
			{
				return false;
			}

			if (!ViewModelFormatter.DialogInfoTypeInfo.ObjectEquals(__Obj1.Info, __Obj2.Info)) return false;
			if (!Melvitor.ObjectType.ObjectEquals(__Obj1.Next, __Obj2.Next)) return false;
			if (__Obj1.Quest != __Obj2.Quest) return false;
			if (__Obj1.Npc != __Obj2.Npc) return false;

			return true;
		}
	}
}
