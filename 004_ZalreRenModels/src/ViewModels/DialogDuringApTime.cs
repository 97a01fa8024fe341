/*
 * Holds a dialog step that pairs display Info with a DuringApTime value and a following step, with
 * routines to read, write, clone, compare and exchange it. Info and DuringAptime go through their
 * own type formatters. Next uses the general object routines because it is declared as DialogBase.
 * Every routine visits Info, DuringAptime and Next in that order.
 */
using Melvitor;
using ZalreRen.Models;
using ZalreRen.Models.ViewModels;
using ZalreRen.Models.CoreModels;

namespace ZalreRen.Models.ViewModels
{
	/// <summary>
	/// 检查更新的ap时间是否符合当前时间
	/// </summary>
	public class DialogDuringApTime : DialogBase
	{
		public DialogInfo Info;
		public DuringApTime DuringAptime;
		public DialogBase Next;

		// Serializer
		#region Serializer

		public static object ReadDialogDuringApTime(IDataReader reader)
		{
			DialogDuringApTime v = new DialogDuringApTime();

			v.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Read(reader.Node("Info"));
			// Read and Write must use the same key literal, "DuringAptime". It is separate from
			// the field name, so renaming the field does not change the stored key.
			v.DuringAptime = (DuringApTime)CoreModelFormatter.DuringApTimeTypeInfo.Read(reader.Node("DuringAptime"));
			v.Next = (DialogBase)(ObjectType.ReadObject(reader.Node("Next"), null));

			return v;
		}

		public static void WriteDialogDuringApTime(IDataWriter writer, object value)
		{
			DialogDuringApTime v = (DialogDuringApTime)value;
			// A null value returns before any node is written.
			if (v == null) return;

			ViewModelFormatter.DialogInfoTypeInfo.Write(writer.Node("Info"), v.Info);
			CoreModelFormatter.DuringApTimeTypeInfo.Write(writer.Node("DuringAptime"), v.DuringAptime);
			writer.Node("Next").WriteObject(v.Next);

		}

		public static object CloneDialogDuringApTime(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				return autoNew ? new DialogDuringApTime() : null;
			}

			DialogDuringApTime src = (DialogDuringApTime)source;
			DialogDuringApTime obj = target != null ? (DialogDuringApTime)target : new DialogDuringApTime();

			obj.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Clone(src.Info, null, autoNew);
			// DuringAptime is cloned through its formatter with a null target, so a reused target
			// gets a new value instead of having its old one updated.
			obj.DuringAptime = (DuringApTime)CoreModelFormatter.DuringApTimeTypeInfo.Clone(src.DuringAptime, null, autoNew);
			obj.Next = ObjectType.Clone<DialogBase>(src.Next, null, autoNew);

			return obj;
		}

		public static bool ObjectEqualsDialogDuringApTime(object obj1, object obj2)
		{
			DialogDuringApTime v1 = (DialogDuringApTime)obj1;
			DialogDuringApTime v2 = (DialogDuringApTime)obj2;
			if (v1 == null && v2 == null) return true;
			if (v1 == null || v2 == null) return false;

			 if (!ViewModelFormatter.DialogInfoTypeInfo.ObjectEquals(v1.Info, v2.Info))return false;
			 if (!CoreModelFormatter.DuringApTimeTypeInfo.ObjectEquals(v1.DuringAptime, v2.DuringAptime))return false;
			 if (!v1.Next.ObjectEquals(v2.Next))return false;
			return true;

		}

		public static void ExchangeDialogDuringApTime(object obj, IExchange ex)
		{
			DialogDuringApTime v = (DialogDuringApTime)obj;
			if (v == null) return;

			 v.Info = (DialogInfo)ex.Exchange("Info", v.Info);
			 v.DuringAptime = (DuringApTime)ex.Exchange("DuringAptime", v.DuringAptime);
			 v.Next = (DialogBase)ex.Exchange("Next", v.Next);
		}

		#endregion
	}
}
