/*
 * Compares Info, then the Characters lists position by position, then the Next chain, and returns
 * false at the first mismatch.
 */
using System;
using System.Linq;
namespace ZalreRen.Models.ViewModels
{
	public partial class DialogRemoveCharacter
	{
		public static bool ObjectEqualsDialogRemoveCharacter(object obj1, object obj2)
		{
			DialogRemoveCharacter __Obj1 = (DialogRemoveCharacter)obj1;
			DialogRemoveCharacter __Obj2 = (DialogRemoveCharacter)obj2;

			if (__Obj1 == null && __Obj2 == null)
			{
				return true;
			}
			else if (__Obj1 == null || __Obj2 == null)
			{
				return false;
			}

			if (!ViewModelFormatter.DialogInfoTypeInfo.ObjectEquals(__Obj1.Info, __Obj2.Info)) return false;
			// Lists of different lengths are rejected before the loop, which also keeps the index
			// inside both lists.
			if (__Obj1.Characters.Count != __Obj2.Characters.Count) return false;
			for (int __i = 0; __i < __Obj1.Characters.Count; __i++)
			{
				// Order counts, so ["a","b"] against ["b","a"] fails at index 0.
				if (__Obj1.Characters[__i] != __Obj2.Characters[__i]) return false;
			}
			if (!Melvitor.ObjectType.ObjectEquals(__Obj1.Next, __Obj2.Next)) return false;

			return true;
		}
	}
}
