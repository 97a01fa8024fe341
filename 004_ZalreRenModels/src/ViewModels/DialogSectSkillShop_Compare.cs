/*
 * Nodes are equal when both are null or when their Shop strings match by value; a single null is
 * unequal.
 */
namespace ZalreRen.Models.ViewModels
{
	public partial class DialogSectSkillShop
	{
		public static bool ObjectEqualsDialogSectSkillShop(object obj1, object obj2)
		{
			DialogSectSkillShop __Obj1 = (DialogSectSkillShop)obj1;
			DialogSectSkillShop __Obj2 = (DialogSectSkillShop)obj2;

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
