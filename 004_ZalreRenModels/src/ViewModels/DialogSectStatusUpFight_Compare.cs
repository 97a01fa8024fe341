/*
 * Nodes are equal when both are null, or when both have equal Info and equal Next chains, compared
 * recursively.
 */
namespace ZalreRen.Models.ViewModels
{
	public partial class DialogSectStatusUpFight
	{
		public static bool ObjectEqualsDialogSectStatusUpFight(object obj1, object obj2)
		{
			// A non-null argument of another type throws here rather than returning false.
			DialogSectStatusUpFight __Obj1 = (DialogSectStatusUpFight)obj1;
			DialogSectStatusUpFight __Obj2 = (DialogSectStatusUpFight)obj2;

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

			return true;
		}
	}
}
