/*
 * Writes Info and Next under the node names ReadDialogSectStatusUpFight reads, and writes nothing
 * for a null value.
 */
namespace ZalreRen.Models.ViewModels
{
	public partial class DialogSectStatusUpFight
	{
		public static void WriteDialogSectStatusUpFight(Melvitor.IDataWriter writer, object value)
		{
			DialogSectStatusUpFight __Value = (DialogSectStatusUpFight)value;

			if (__Value == null)
			{
				return;
			}


			ViewModelFormatter.DialogInfoTypeInfo.Write(writer.Node("Info"), __Value.Info);
			Melvitor.ObjectType.WriteObject(writer.Node("Next"), __Value.Next, false);

		}
	}
}
