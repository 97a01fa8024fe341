/*
 * Dialog node made of a DialogInfo, UnLockInfo (an ordered list of DateCharacterInfoType enum
 * values) and an integer AddNum. Read builds an instance from named nodes and Write emits the same
 * names. Clone copies into a new or supplied instance, ObjectEquals compares field by field, and
 * Exchange passes each field through an IExchange. UnLockInfo starts as an empty list, and both
 * Read and Clone append to it rather than replacing it.
 */
using System;
using System.Collections.Generic;

using Melvitor;
using ZalreRen.Models.CoreModels;

namespace ZalreRen.Models.ViewModels
{
    public class DialogFlowerEnd : DialogBase
    {
		#region Properties

		public DialogInfo Info;
		public List<DateCharacterInfoType> UnLockInfo = new List<DateCharacterInfoType>();
		public int AddNum;
				
		#endregion //Properties


		#region Constructors and Destructor

        public DialogFlowerEnd()
        {
        }

		#endregion //Constructors and Destructor



		public static object ReadDialogFlowerEnd(IDataReader reader)
		{
			DialogFlowerEnd result = new DialogFlowerEnd();
			
			result.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Read(reader.Node("Info"));
			// One enum value is read per child node, so a node with no children leaves the list
			// empty.
			foreach (var _dataReader in reader.Nodes("UnLockInfo"))
				result.UnLockInfo.Add((DateCharacterInfoType)ObjectType.ReadEnum(_dataReader, typeof(DateCharacterInfoType)));
			result.AddNum = ObjectType.ReadInt32(reader.Node("AddNum"));

			return result;
		}

		public static void WriteDialogFlowerEnd(IDataWriter writer, object value)
		{
			DialogFlowerEnd obj = (DialogFlowerEnd)value;
			if (obj == null)
				return;
			
			ViewModelFormatter.DialogInfoTypeInfo.Write(writer.Node("Info"), obj.Info);
			// A null list still writes an "UnLockInfo" array with count 0, so Read later gets an
			// empty list instead of a missing node.
			if (obj.UnLockInfo != null)
			{
				// The element count is declared first, each element then takes one item slot, and
				// Finish closes the array.
				var arrWriter = writer.Nodes("UnLockInfo", obj.UnLockInfo.Count);
				foreach (var _item in obj.UnLockInfo)
					ObjectType.WriteEnum(arrWriter.Item(), (Enum)_item);
				arrWriter.Finish();
			}
			else
			{
				writer.Nodes("UnLockInfo", 0).Finish();
			}
			ObjectType.WriteInt32(writer.Node("AddNum"), obj.AddNum);
		}

		public static object CloneDialogFlowerEnd(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				if (autoNew)
					return new DialogFlowerEnd();
				else
					return null;
			}

			DialogFlowerEnd src = (DialogFlowerEnd)source;
			DialogFlowerEnd result = target != null ? (DialogFlowerEnd)target : new DialogFlowerEnd();

			result.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Clone(src.Info, null, autoNew);
			// Clearing first stops a reused target from keeping its old entries; for example,
			// target [A, B] and source [C] end up as [C]. Enum values copy by value, so the two
			// lists share no elements.
			result.UnLockInfo.Clear();
			foreach (var item in src.UnLockInfo)
				result.UnLockInfo.Add(item);
			result.AddNum = src.AddNum;

			return result;
		}

		public static bool ObjectEqualsDialogFlowerEnd(object obj1, object obj2)
		{
			DialogFlowerEnd val1 = (DialogFlowerEnd)obj1;
			DialogFlowerEnd val2 = (DialogFlowerEnd)obj2;

			if (val1 == null && val2 == null)
				return true;

			if (val1 == null || val2 == null)
				return false;

			if (!ViewModelFormatter.DialogInfoTypeInfo.ObjectEquals(val1.Info, val2.Info)) return false;
			// Lists must agree in length and in order, so [A, B] and [B, A] compare unequal.
			if (val1.UnLockInfo.Count != val2.UnLockInfo.Count) return false;
			for (int i = 0; i < val1.UnLockInfo.Count; i++)
			{
				if (val1.UnLockInfo[i] != val2.UnLockInfo[i]) return false;
			}
			if (val1.AddNum != val2.AddNum) return false;
			return true;
		}

		public static void ExchangeDialogFlowerEnd(object obj, IExchange ex)
		{
			DialogFlowerEnd val = (DialogFlowerEnd)obj;
			if (val == null)
				return;

			val.Info = (DialogInfo)ex.Exchange("Info", val.Info);
			// The list is exchanged as one value and may come back as a different list instance.
			val.UnLockInfo = (List<DateCharacterInfoType>)ex.Exchange("UnLockInfo", val.UnLockInfo);
			val.AddNum = (int)ex.Exchange("AddNum", val.AddNum);
		}

	}
}
