/*
 * Clones a DialogResetCamera by cloning Next recursively and copying Anim by assignment.
 */
using ZalreRen.Models.ViewModels;
namespace ZalreRen.Models.ViewModels
{
	public partial class DialogResetCamera
	{
		public static object CloneDialogResetCamera(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				if (autoNew)
				{
					return new DialogResetCamera();
				}
				else
				{
					return null;
				}
			}
			else
			{
				DialogResetCamera __Source = (DialogResetCamera)source;
				DialogResetCamera __Target = target != null ? (DialogResetCamera)target : new DialogResetCamera();


				__Target.Next = Melvitor.ObjectType.Clone<DialogBase>(__Source.Next, null, autoNew);
				// Anim is handled as an enum by Read and Write, so assignment copies its value.
				__Target.Anim = __Source.Anim;


				return __Target;
			}
		}
	}
}
