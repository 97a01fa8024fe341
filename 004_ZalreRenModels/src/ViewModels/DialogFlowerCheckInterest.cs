/*
 * Holds a dialog step whose only data is its display Info, with routines to read, write, clone,
 * compare and exchange it. It has no branch fields, so each routine touches the single Info node
 * through the DialogInfo formatter.
 */
using Melvitor;
using ZalreRen.Models;
using ZalreRen.Models.ViewModels;

namespace ZalreRen.Models.ViewModels
{
	/// <summary>
	/// 检查对话选项是否通过
	/// </summary>
	public class DialogFlowerCheckInterest : DialogBase
	{
		public DialogInfo Info;

		// Serializer
		#region Serializer

		public static object ReadDialogFlowerCheckInterest(IDataReader reader)
		{
			DialogFlowerCheckInterest v = new DialogFlowerCheckInterest();

			v.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Read(reader.Node("Info"));

			return v;
		}

		public static void WriteDialogFlowerCheckInterest(IDataWriter writer, object value)
		{
			DialogFlowerCheckInterest v = (DialogFlowerCheckInterest)value;
			// A null value returns early, so no Info node is written for it.
			if (v == null) return;

			ViewModelFormatter.DialogInfoTypeInfo.Write(writer.Node("Info"), v.Info);

		}

		public static object CloneDialogFlowerCheckInterest(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				// Without a source, autoNew decides between a blank instance and null, and a
				// passed target is ignored.
				return autoNew ? new DialogFlowerCheckInterest() : null;
			}

			DialogFlowerCheckInterest src = (DialogFlowerCheckInterest)source;
			DialogFlowerCheckInterest obj = target != null ? (DialogFlowerCheckInterest)target : new DialogFlowerCheckInterest();

			obj.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Clone(src.Info, null, autoNew);

			return obj;
		}

		public static bool ObjectEqualsDialogFlowerCheckInterest(object obj1, object obj2)
		{
			DialogFlowerCheckInterest v1 = (DialogFlowerCheckInterest)obj1;
			DialogFlowerCheckInterest v2 = (DialogFlowerCheckInterest)obj2;
			if (v1 == null && v2 == null) return true;
			if (v1 == null || v2 == null) return false;

			 // Equality rests entirely on the DialogInfo formatter's comparison of the two Info
			 // values.
			 if (!ViewModelFormatter.DialogInfoTypeInfo.ObjectEquals(v1.Info, v2.Info))return false;
			return true;

		}

		public static void ExchangeDialogFlowerCheckInterest(object obj, IExchange ex)
		{
			DialogFlowerCheckInterest v = (DialogFlowerCheckInterest)obj;
			if (v == null) return;

			 v.Info = (DialogInfo)ex.Exchange("Info", v.Info);
		}

		#endregion
	}
}
