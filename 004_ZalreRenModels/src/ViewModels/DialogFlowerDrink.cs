/*
 * Holds a dialog step with display Info and one alternative step, NotDrink, plus routines to read,
 * write, clone, compare and exchange it. There is no Next field. NotDrink is declared as
 * DialogBase and goes through the general object routines, so it can hold any dialog subclass.
 * Each routine visits Info and then NotDrink.
 */
using Melvitor;
using ZalreRen.Models;
using ZalreRen.Models.ViewModels;

namespace ZalreRen.Models.ViewModels
{
	/// <summary>
	/// 让玩家給女主口茶喝
	/// </summary>
	public class DialogFlowerDrink : DialogBase
	{
		public DialogInfo Info;
		public DialogBase NotDrink;

		// Serializer
		#region Serializer

		public static object ReadDialogFlowerDrink(IDataReader reader)
		{
			DialogFlowerDrink v = new DialogFlowerDrink();

			v.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Read(reader.Node("Info"));
			v.NotDrink = (DialogBase)(ObjectType.ReadObject(reader.Node("NotDrink"), null));

			return v;
		}

		public static void WriteDialogFlowerDrink(IDataWriter writer, object value)
		{
			DialogFlowerDrink v = (DialogFlowerDrink)value;
			if (v == null) return;

			ViewModelFormatter.DialogInfoTypeInfo.Write(writer.Node("Info"), v.Info);
			writer.Node("NotDrink").WriteObject(v.NotDrink);

		}

		public static object CloneDialogFlowerDrink(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				return autoNew ? new DialogFlowerDrink() : null;
			}

			DialogFlowerDrink src = (DialogFlowerDrink)source;
			DialogFlowerDrink obj = target != null ? (DialogFlowerDrink)target : new DialogFlowerDrink();

			obj.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Clone(src.Info, null, autoNew);
			// NotDrink is cloned with a null target, so a reused target's old NotDrink is replaced
			// rather than filled in.
			obj.NotDrink = ObjectType.Clone<DialogBase>(src.NotDrink, null, autoNew);

			return obj;
		}

		public static bool ObjectEqualsDialogFlowerDrink(object obj1, object obj2)
		{
			DialogFlowerDrink v1 = (DialogFlowerDrink)obj1;
			DialogFlowerDrink v2 = (DialogFlowerDrink)obj2;
			if (v1 == null && v2 == null) return true;
			if (v1 == null || v2 == null) return false;

			 if (!ViewModelFormatter.DialogInfoTypeInfo.ObjectEquals(v1.Info, v2.Info))return false;
			 // A null NotDrink equals only another null NotDrink.
			 if (v1.NotDrink == null ? v2.NotDrink != null : !v1.NotDrink.ObjectEquals(v2.NotDrink))return false;
			return true;

		}

		public static void ExchangeDialogFlowerDrink(object obj, IExchange ex)
		{
			DialogFlowerDrink v = (DialogFlowerDrink)obj;
			if (v == null) return;

			 v.Info = (DialogInfo)ex.Exchange("Info", v.Info);
			 // Each value passes through the exchanger and its return is stored back, so the
			 // exchanger can replace either field. A return of the wrong type makes the cast
			 // throw.
			 v.NotDrink = (DialogBase)ex.Exchange("NotDrink", v.NotDrink);
		}

		#endregion
	}
}
