/*
 * Holds a dialog step that starts a fight, storing display Info and a string key, Item, that names
 * a ZoneInfo, with routines to read, write, clone, compare and exchange it. It has no
 * following-step field, so none of the routines handle a Next branch.
 */
using Melvitor;
using ZalreRen.Models;
using ZalreRen.Models.ViewModels;
using ZalreRen.Models.ZoneModel;

namespace ZalreRen.Models.ViewModels
{
	/// <summary>
	/// 进入战斗
	/// </summary>
	public class DialogFight : DialogBase
	{
		public DialogInfo Info;
		public string Item;

		/// <summary>
		/// Looks up the Item key in DataStorage as a ZoneInfo. The as cast gives null instead of
		/// throwing when the stored object is of another type.
		/// </summary>
		public ZoneModel.ZoneInfo GetItemObject()
		{
			return DataStorage.GetObject(Item, typeof(ZoneModel.ZoneInfo)) as ZoneModel.ZoneInfo;
		}

		// Serializer
		#region Serializer

		public static object ReadDialogFight(IDataReader reader)
		{
			DialogFight v = new DialogFight();

			v.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Read(reader.Node("Info"));
			v.Item = reader.Node("Item").ReadString();

			return v;
		}

		public static void WriteDialogFight(IDataWriter writer, object value)
		{
			DialogFight v = (DialogFight)value;
			if (v == null) return;

			ViewModelFormatter.DialogInfoTypeInfo.Write(writer.Node("Info"), v.Info);
			writer.Node("Item").WriteString(v.Item);

		}

		public static object CloneDialogFight(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				return autoNew ? new DialogFight() : null;
			}

			DialogFight src = (DialogFight)source;
			DialogFight obj = target != null ? (DialogFight)target : new DialogFight();

			obj.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Clone(src.Info, null, autoNew);
			obj.Item = src.Item;

			return obj;
		}

		public static bool ObjectEqualsDialogFight(object obj1, object obj2)
		{
			DialogFight v1 = (DialogFight)obj1;
			DialogFight v2 = (DialogFight)obj2;
			if (v1 == null && v2 == null) return true;
			if (v1 == null || v2 == null) return false;

			 if (!ViewModelFormatter.DialogInfoTypeInfo.ObjectEquals(v1.Info, v2.Info))return false;
			 // Item is compared with the string == operator, so the check is by value and
			 // case-sensitive, and two null keys count as equal.
			 if (v1.Item!=v2.Item)return false;
			return true;

		}

		public static void ExchangeDialogFight(object obj, IExchange ex)
		{
			DialogFight v = (DialogFight)obj;
			if (v == null) return;

			 v.Info = (DialogInfo)ex.Exchange("Info", v.Info);
			 v.Item = (string)ex.Exchange("Item", v.Item);
		}

		#endregion
	}
}
