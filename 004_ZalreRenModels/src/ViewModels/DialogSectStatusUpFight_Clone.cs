/*
 * Clones a DialogSectStatusUpFight into a given target or a new one, cloning Info and Next
 * recursively with the caller's autoNew flag.
 */
namespace ZalreRen.Models.ViewModels
{
	public partial class DialogSectStatusUpFight
	{
		public static object CloneDialogSectStatusUpFight(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				// For a null source, autoNew decides between a blank node and null.
				if (autoNew)
				{
					return new DialogSectStatusUpFight();
				}
				else
				{
					return null;
				}
			}
			else
			{
				DialogSectStatusUpFight __Source = (DialogSectStatusUpFight)source;
				DialogSectStatusUpFight __Target = target != null ? (DialogSectStatusUpFight)target : new DialogSectStatusUpFight();


				// Nested clones get a null target, so the target's existing Info and Next are
				// replaced, not reused.
				__Target.Info = ((DialogInfo)(ViewModelFormatter.DialogInfoTypeInfo.Clone(__Source.Info, null, autoNew)));
				__Target.Next = Melvitor.ObjectType.Clone<DialogBase>(__Source.Next, null, autoNew);


				return __Target;
			}
		}
	}
}
