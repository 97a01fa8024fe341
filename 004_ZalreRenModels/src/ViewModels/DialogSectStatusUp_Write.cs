/*
 * Writes Info and Next as the child nodes ReadDialogSectStatusUp expects, and writes nothing for a
 * null value.
 */
namespace ZalreRen.Models.ViewModels
{
	public partial class DialogSectStatusUp
	{
		public static void WriteDialogSectStatusUp(Melvitor.IDataWriter writer, object value)
		{
			DialogSectStatusUp __Value = (DialogSectStatusUp)value;

			if (__Value == null)
			{
				return;
			}


			ViewModelFormatter.DialogInfoTypeInfo.Write(writer.Node("Info"), __Value.Info);
			Melvitor.ObjectType.WriteObject(writer.Node("Next"), __Value.Next, false);

		}
	}
}
