/*
 * Nodes are equal when both are null or when their Shop strings match by value.
 */
namespace ZalreRen.Models.ViewModels
{
	public partial class DialogSectShop
	{
		public static bool ObjectEqualsDialogSectShop(object obj1, object obj2)
		{
			DialogSectShop __Obj1 = (DialogSectShop)obj1;
			DialogSectShop __Obj2 = (DialogSectShop)obj2;

			if (__Obj1 == null && __Obj2 == null)
			{
				return true;
			}
			else if (__Obj1 == null || __Obj2 == null)
			{
				return false;
			}

			if (__Obj1.Shop != __Obj2.Shop) return false;

			return true;
		}
	}
}
