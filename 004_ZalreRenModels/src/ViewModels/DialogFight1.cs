/*
 * Holds a fight dialog step shaped like DialogFight, with display Info and a string key, Item, but
 * here the key resolves to a MapMonsterZoneInfo instead of a ZoneInfo. Read, Write, Clone,
 * ObjectEquals and Exchange handle Info through its formatter and Item as a plain string, under
 * the node names Info and Item.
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
	public class DialogFight1 : DialogBase
	{
		public DialogInfo Info;
		public string Item;

		/// <summary>
		/// Looks up Item in DataStorage as a MapMonsterZoneInfo. The as cast yields null when the
		/// stored object is of another type.
		/// </summary>
		public ZoneModel.MapMonsterZoneInfo GetItemObject()
		{
			return DataStorage.GetObject(Item, typeof(ZoneModel.MapMonsterZoneInfo)) as ZoneModel.MapMonsterZoneInfo;
		}

		// Serializer
		#region Serializer

		public static object ReadDialogFight1(IDataReader reader)
		{
			DialogFight1 v = new DialogFight1();

			v.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Read(reader.Node("Info"));
			v.Item = reader.Node("Item").ReadString();

			return v;
		}

		public static void WriteDialogFight1(IDataWriter writer, object value)
		{
			DialogFight1 v = (DialogFight1)value;
			if (v == null) return;

			ViewModelFormatter.DialogInfoTypeInfo.Write(writer.Node("Info"), v.Info);
			writer.Node("Item").WriteString(v.Item);

		}

		public static object CloneDialogFight1(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				return autoNew ? new DialogFight1() : null;
			}

			DialogFight1 src = (DialogFight1)source;
			DialogFight1 obj = target != null ? (DialogFight1)target : new DialogFight1();

			obj.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Clone(src.Info, null, autoNew);
			// Strings are immutable, so copying the reference is enough to give the clone its own
			// key.
			obj.Item = src.Item;

			return obj;
		}

		public static bool ObjectEqualsDialogFight1(object obj1, object obj2)
		{
			DialogFight1 v1 = (DialogFight1)obj1;
			DialogFight1 v2 = (DialogFight1)obj2;
			if (v1 == null && v2 == null) return true;
			if (v1 == null || v2 == null) return false;

			 if (!ViewModelFormatter.DialogInfoTypeInfo.ObjectEquals(v1.Info, v2.Info))return false;
			 if (v1.Item!=v2.Item)return false;
			return true;

		}

		public static void ExchangeDialogFight1(object obj, IExchange ex)
		{
			DialogFight1 v = (DialogFight1)obj;
			if (v == null) return;

			 v.Info = (DialogInfo)ex.Exchange("Info", v.Info);
			 v.Item = (string)ex.Exchange("Item", v.Item);
		}

		#endregion
	}
}
