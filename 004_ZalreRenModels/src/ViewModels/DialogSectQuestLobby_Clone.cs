/*
 * Clones a node that holds only the Sect string, so there is nothing to clone recursively.
 */
namespace ZalreRen.Models.ViewModels
{
	public partial class DialogSectQuestLobby
	{
		public static object CloneDialogSectQuestLobby(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				if (autoNew)
				{
					// With no source, autoNew true returns a blank node and autoNew false returns
					// null.
					return new DialogSectQuestLobby();
				}
				else
				{
					return null;
				}
			}
			else
			{
				DialogSectQuestLobby __Source = (DialogSectQuestLobby)source;
				DialogSectQuestLobby __Target = target != null ? (DialogSectQuestLobby)target : new DialogSectQuestLobby();


				// Copying the string reference is enough, because strings are immutable.
				__Target.Sect = __Source.Sect;


				return __Target;
			}
		}
	}
}
