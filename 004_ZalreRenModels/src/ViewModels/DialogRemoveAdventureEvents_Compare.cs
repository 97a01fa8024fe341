/*
 * Compares Info, then the AdventureEvents lists in order, then the Next chain, and stops at the
 * first difference.
 */
using System;
using System.Linq;
namespace ZalreRen.Models.ViewModels
{
	public partial class DialogRemoveAdventureEvents
	{
		public static bool ObjectEqualsDialogRemoveAdventureEvents(object obj1, object obj2)
		{
			DialogRemoveAdventureEvents __Obj1 = (DialogRemoveAdventureEvents)obj1;
			DialogRemoveAdventureEvents __Obj2 = (DialogRemoveAdventureEvents)obj2;

			if (__Obj1 == null && __Obj2 == null)
			{
				return true;
			}
			else if (__Obj1 == null || __Obj2 == null)
			{
				return false;
			}

			if (!ViewModelFormatter.DialogInfoTypeInfo.ObjectEquals(__Obj1.Info, __Obj2.Info)) return false;
			// The count check comes first, so the indexed loop can never read past the end of the
			// shorter list.
			if (__Obj1.AdventureEvents.Count != __Obj2.AdventureEvents.Count) return false;
			for (int __i = 0; __i < __Obj1.AdventureEvents.Count; __i++)
			{
				// Entries are matched by position, so ["a","b"] and ["b","a"] are unequal even
				// though they hold the same strings.
				if (__Obj1.AdventureEvents[__i] != __Obj2.AdventureEvents[__i]) return false;
			}
			if (!Melvitor.ObjectType.ObjectEquals(__Obj1.Next, __Obj2.Next)) return false;

			return true;
		}
	}
}
