/*
 * Holds a dialog step that checks free bag space against an integer and branches to Next or
 * NotEnought, with routines that read, write, clone, compare and exchange it. Each routine handles
 * Values, Next and NotEnought in that order. The node names are string literals that must match
 * between Read and Write. Both branches go through the general object routines because they are
 * declared as DialogBase and may hold any subclass.
 */
using System;
using Melvitor;
using ZalreRen.Models;
using ZalreRen.Models.ViewModels;

namespace ZalreRen.Models.ViewModels
{
	/// <summary>
	/// 检查背包剩余空间
	/// </summary>
	public class DialogCheckBagSpace : DialogBase
	{
		public Int32 Values;
		public DialogBase Next;
		public DialogBase NotEnought;

		// Serializer
		#region Serializer

		public static object ReadDialogCheckBagSpace(IDataReader reader)
		{
			DialogCheckBagSpace v = new DialogCheckBagSpace();

			v.Values = reader.Node("Values").ReadInt32();
			v.Next = (DialogBase)(ObjectType.ReadObject(reader.Node("Next"), null));
			v.NotEnought = (DialogBase)(ObjectType.ReadObject(reader.Node("NotEnought"), null));

			return v;
		}

		public static void WriteDialogCheckBagSpace(IDataWriter writer, object value)
		{
			DialogCheckBagSpace v = (DialogCheckBagSpace)value;
			// A null value returns before any node is written, so nothing is emitted for it.
			if (v == null) return;

			writer.Node("Values").WriteInt32(v.Values);
			writer.Node("Next").WriteObject(v.Next);
			writer.Node("NotEnought").WriteObject(v.NotEnought);

		}

		public static object CloneDialogCheckBagSpace(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				// With no source, autoNew chooses between a blank instance and null, and any
				// passed target is left untouched.
				return autoNew ? new DialogCheckBagSpace() : null;
			}

			DialogCheckBagSpace src = (DialogCheckBagSpace)source;
			DialogCheckBagSpace obj = target != null ? (DialogCheckBagSpace)target : new DialogCheckBagSpace();

			// Values is an Int32, so it is copied by value and the clone never shares it with the
			// source.
			obj.Values = src.Values;
			obj.Next = ObjectType.Clone<DialogBase>(src.Next, null, autoNew);
			obj.NotEnought = ObjectType.Clone<DialogBase>(src.NotEnought, null, autoNew);

			return obj;
		}

		public static bool ObjectEqualsDialogCheckBagSpace(object obj1, object obj2)
		{
			DialogCheckBagSpace v1 = (DialogCheckBagSpace)obj1;
			DialogCheckBagSpace v2 = (DialogCheckBagSpace)obj2;
			if (v1 == null && v2 == null) return true;
			if (v1 == null || v2 == null) return false;

			 if (v1.Values!=v2.Values)return false;
			 if (!v1.Next.ObjectEquals(v2.Next))return false;
			 if (!v1.NotEnought.ObjectEquals(v2.NotEnought))return false;
			return true;

		}

		public static void ExchangeDialogCheckBagSpace(object obj, IExchange ex)
		{
			DialogCheckBagSpace v = (DialogCheckBagSpace)obj;
			if (v == null) return;

			 v.Values = (Int32)ex.Exchange("Values", v.Values);
			 v.Next = (DialogBase)ex.Exchange("Next", v.Next);
			 v.NotEnought = (DialogBase)ex.Exchange("NotEnought", v.NotEnought);
		}

		#endregion
	}
}
