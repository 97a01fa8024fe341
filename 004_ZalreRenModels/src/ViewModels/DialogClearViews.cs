/*
 * Holds a dialog step whose only data is the following step, Next, with routines to read, write,
 * clone, compare and exchange it. Next is stored in a node named Next through the general object
 * routines, because it is declared as the base DialogBase and may be any subclass.
 */
using Melvitor;
using ZalreRen.Models;
using ZalreRen.Models.ViewModels;

namespace ZalreRen.Models.ViewModels
{
	/// <summary>
	/// 清除当前视图历史
	/// </summary>
	public class DialogClearViews : DialogBase
	{
		public DialogBase Next;

		// Serializer
		#region Serializer

		public static object ReadDialogClearViews(IDataReader reader)
		{
			DialogClearViews v = new DialogClearViews();

			v.Next = (DialogBase)(ObjectType.ReadObject(reader.Node("Next"), null));

			return v;
		}

		public static void WriteDialogClearViews(IDataWriter writer, object value)
		{
			DialogClearViews v = (DialogClearViews)value;
			if (v == null) return;

			writer.Node("Next").WriteObject(v.Next);

		}

		public static object CloneDialogClearViews(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				return autoNew ? new DialogClearViews() : null;
			}

			DialogClearViews src = (DialogClearViews)source;
			// A passed target is filled in place and returned; otherwise a new instance is made.
			// Next is cloned with a null target, so any Next already on a reused target is
			// replaced rather than filled in.
			DialogClearViews obj = target != null ? (DialogClearViews)target : new DialogClearViews();

			obj.Next = ObjectType.Clone<DialogBase>(src.Next, null, autoNew);

			return obj;
		}

		public static bool ObjectEqualsDialogClearViews(object obj1, object obj2)
		{
			DialogClearViews v1 = (DialogClearViews)obj1;
			DialogClearViews v2 = (DialogClearViews)obj2;
			if (v1 == null && v2 == null) return true;
			if (v1 == null || v2 == null) return false;

			 if (!v1.Next.ObjectEquals(v2.Next))return false;
			return true;

		}

		public static void ExchangeDialogClearViews(object obj, IExchange ex)
		{
			DialogClearViews v = (DialogClearViews)obj;
			if (v == null) return;

			 v.Next = (DialogBase)ex.Exchange("Next", v.Next);
		}

		#endregion
	}
}
