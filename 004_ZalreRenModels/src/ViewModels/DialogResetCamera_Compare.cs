/*
 * Compares the Next chain recursively and Anim by value; two nulls are equal and a single null is
 * not.
 */
using ZalreRen.Models.ViewModels;
namespace ZalreRen.Models.ViewModels
{
	public partial class DialogResetCamera
	{
		public static bool ObjectEqualsDialogResetCamera(object obj1, object obj2)
		{
			// A non-null argument of another type throws InvalidCastException here.
			DialogResetCamera __Obj1 = (DialogResetCamera)obj1;
			DialogResetCamera __Obj2 = (DialogResetCamera)obj2;

			if (__Obj1 == null && __Obj2 == null)
			{
				return true;
			}
			else if (__Obj1 == null || __Obj2 == null)
			{
				return false;
			}

			if (!Melvitor.ObjectType.ObjectEquals(__Obj1.Next, __Obj2.Next)) return false;
			if (__Obj1.Anim != __Obj2.Anim) return false;

			return true;
		}
	}
}
