/*
 * Clones a DialogSectStatusUp into a given target or a new one, cloning Info and Next recursively
 * with the caller's autoNew flag.
 */
namespace ZalreRen.Models.ViewModels
{
	public partial class DialogSectStatusUp
	{
		public static object CloneDialogSectStatusUp(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				// For a null source, autoNew true returns a blank node and autoNew false returns
				// null.
				if (autoNew)
				{
					return new DialogSectStatusUp();
				}
				else
				{
					return null;
				}
			}
			else
			{
				DialogSectStatusUp __Source = (DialogSectStatusUp)source;
				DialogSectStatusUp __Target = target != null ? (DialogSectStatusUp)target : new DialogSectStatusUp();


				// Both nested clones get a null target, so they always produce new objects.
				__Target.Info = ((DialogInfo)(ViewModelFormatter.DialogInfoTypeInfo.Clone(__Source.Info, null, autoNew)));
				__Target.Next = Melvitor.ObjectType.Clone<DialogBase>(__Source.Next, null, autoNew);


				return __Target;
			}
		}
	}
}
