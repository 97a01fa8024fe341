/*
 * Reads Next through the generic object reader and Anim through ReadEnum, passing the enum type so
 * the stored value can be converted.
 */
namespace ZalreRen.Models.ViewModels
{
	public partial class DialogResetCamera
	{
		public static object ReadDialogResetCamera(Melvitor.IDataReader reader)
		{
			DialogResetCamera __Value = new DialogResetCamera();

			
				__Value.Next = ((DialogBase)(Melvitor.ObjectType.ReadObject(reader.Node("Next"), null)));	
				__Value.Anim = ((ChangeCameraAnimType)(Melvitor.ObjectType.ReadEnum(reader.Node("Anim"), typeof(ChangeCameraAnimType))));	

			return __Value;
		}
	}
}
