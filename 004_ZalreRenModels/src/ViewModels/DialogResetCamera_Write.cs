/*
 * Writes Next and then Anim as an enum, under the node names the reader uses; a null value writes
 * nothing.
 */
namespace ZalreRen.Models.ViewModels
{
	public partial class DialogResetCamera
	{
		public static void WriteDialogResetCamera(Melvitor.IDataWriter writer, object value)
		{
			DialogResetCamera __Value = (DialogResetCamera)value;

			if (__Value == null)
			{
				return;
			}


			Melvitor.ObjectType.WriteObject(writer.Node("Next"), __Value.Next, false);
			Melvitor.ObjectType.WriteEnum(writer.Node("Anim"), __Value.Anim);

		}
	}
}
