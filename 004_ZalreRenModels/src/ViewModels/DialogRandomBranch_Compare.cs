/*
 * Compares Info and the DialogPool in Next, each with its own type comparer; two nulls are equal
 * and a single null is not.
 */
namespace ZalreRen.Models.ViewModels
{
	public partial class DialogRandomBranch
	{
		public static bool ObjectEqualsDialogRandomBranch(object obj1, object obj2)
		{
			DialogRandomBranch __Obj1 = (DialogRandomBranch)obj1;
			DialogRandomBranch __Obj2 = (DialogRandomBranch)obj2;

			if (__Obj1 == null && __Obj2 == null)
			{
				return true;
			}
			else if (__Obj1 == null || __Obj2 == null)
			{
				return false;
			}

			if (!ViewModelFormatter.DialogInfoTypeInfo.ObjectEquals(__Obj1.Info, __Obj2.Info)) return false;
			if (!ViewModelFormatter.DialogPoolTypeInfo.ObjectEquals(__Obj1.Next, __Obj2.Next)) return false;

			return true;
		}
	}
}
