/*
 * Carries a Cell string and a CellIndex integer, with static routines to read, write, clone,
 * compare and exchange that pair under node names that match the fields.
 */
using System;
using Melvitor;

namespace ZalreRen.Models.CoreModels
{
	public class SendOnHookDispatchReward
    {
		public String Cell;
		public Int32 CellIndex;

		public static object ReadSendOnHookDispatchReward(IDataReader reader) 
		{ 
			var result = new SendOnHookDispatchReward();
			result.Cell = (String)(ObjectType.ReadString(reader.Node("Cell")));
			// Each field is read from the node named after it, the same names Write uses.
			result.CellIndex = (Int32)(ObjectType.ReadInt32(reader.Node("CellIndex")));

			return result; 
		}
		public static void WriteSendOnHookDispatchReward(IDataWriter writer, object value) 
		{ 
			var data = (SendOnHookDispatchReward)value;
			if (data == null)
				return;

			ObjectType.WriteString(writer.Node("Cell"), data.Cell);
			ObjectType.WriteInt32(writer.Node("CellIndex"), data.CellIndex);
		}

		public static object CloneSendOnHookDispatchReward(object source, object target, bool autoNew)
		{ 
			if (source == null)
			{
				if (autoNew)
				{
					return new SendOnHookDispatchReward();
				}
				else
				{
					return null;
				}
			}

			var sourceObj = (SendOnHookDispatchReward)source;
			// A given target is filled in place; with none, a new instance is created. The return
			// value is the object that was filled.
			var targetObj = target != null ? (SendOnHookDispatchReward)target : new SendOnHookDispatchReward();
			targetObj.Cell = sourceObj.Cell;
			targetObj.CellIndex = sourceObj.CellIndex;
			return targetObj;
		}
		public static bool ObjectEqualsSendOnHookDispatchReward(object obj1, object obj2)
		{ 
			var data1 = (SendOnHookDispatchReward)obj1;
			var data2 = (SendOnHookDispatchReward)obj2;

			if(data1 == null && data2 == null)
				return true;
			else if(data1 == null || data2 == null)
				return false;

			// Both fields must match, so the same Cell with CellIndex 0 against 1 gives false.
			if (data1.Cell != data2.Cell)
				return false;
			if (data1.CellIndex != data2.CellIndex)
				return false;
			return true;
		}
		public static void ExchangeSendOnHookDispatchReward(object obj, IExchange ex)
		{ 
			var data = (SendOnHookDispatchReward)obj;
			if (data == null)
				return;

			data.Cell = (String)ex.Exchange("Cell", data.Cell);
			// Unboxing the exchanged value to Int32 throws if the exchange returns anything but a
			// boxed int.
			data.CellIndex = (Int32)ex.Exchange("CellIndex", data.CellIndex);
		}
	}
}
