/*
 * Nodes are equal when both are null or when their Sect strings match by value; a single null is
 * unequal.
 */
namespace ZalreRen.Models.ViewModels
{
	public partial class DialogSectQuestLobby
	{
		public static bool ObjectEqualsDialogSectQuestLobby(object obj1, object obj2)
		{
			DialogSectQuestLobby __Obj1 = (DialogSectQuestLobby)obj1;
			DialogSectQuestLobby __Obj2 = (DialogSectQuestLobby)obj2;

			if (__Obj1 == null && __Obj2 == null)
			{
				return true;
			}
			else if (__Obj1 == null || __Obj2 == null)
			{
				return false;
			}

			if (__Obj1.Sect != __Obj2.Sect) return false;

			return true;
		}
	}
}
