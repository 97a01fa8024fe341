/*
 * Carries a Cell string, a CellIndex integer and two flags, IsRefresh and IsSpeed, with static
 * routines to read, write, clone, compare and exchange them. All four fields are plain values or
 * strings. Clone therefore copies them field by field, and ObjectEquals compares them field by
 * field, stopping at the first difference.
 */
using System;
using Melvitor;

namespace ZalreRen.Models.CoreModels
{
	public class SendOnHookDispatch
    {
		public String Cell;
		public Int32 CellIndex;
		public Boolean IsRefresh;
		public Boolean IsSpeed;

		public static object ReadSendOnHookDispatch(IDataReader reader) 
		{ 
			var result = new SendOnHookDispatch();
			result.Cell = (String)(ObjectType.ReadString(reader.Node("Cell")));
			result.CellIndex = (Int32)(ObjectType.ReadInt32(reader.Node("CellIndex")));
			result.IsRefresh = (Boolean)(ObjectType.ReadBoolean(reader.Node("IsRefresh")));
			result.IsSpeed = (Boolean)(ObjectType.ReadBoolean(reader.Node("IsSpeed")));

			return result; 
		}
		/// <summary>
		/// Each field goes to a node named after it, matching what Read looks up.
		/// </summary>
		public static void WriteSendOnHookDispatch(IDataWriter writer, object value) 
		{ 
			var data = (SendOnHookDispatch)value;
			if (data == null)
				return;

			ObjectType.WriteString(writer.Node("Cell"), data.Cell);
			ObjectType.WriteInt32(writer.Node("CellIndex"), data.CellIndex);
			ObjectType.WriteBoolean(writer.Node("IsRefresh"), data.IsRefresh);
			ObjectType.WriteBoolean(writer.Node("IsSpeed"), data.IsSpeed);
		}

		public static object CloneSendOnHookDispatch(object source, object target, bool autoNew)
		{ 
			if (source == null)
			{
				if (autoNew)
				{
					return new SendOnHookDispatch();
				}
				else
				{
					return null;
				}
			}

			var sourceObj = (SendOnHookDispatch)source;
			// Passing a target overwrites all four of its fields and returns that same object.
			var targetObj = target != null ? (SendOnHookDispatch)target : new SendOnHookDispatch();
			targetObj.Cell = sourceObj.Cell;
			targetObj.CellIndex = sourceObj.CellIndex;
			targetObj.IsRefresh = sourceObj.IsRefresh;
			targetObj.IsSpeed = sourceObj.IsSpeed;
			return targetObj;
		}
		public static bool ObjectEqualsSendOnHookDispatch(object obj1, object obj2)
		{ 
			var data1 = (SendOnHookDispatch)obj1;
			var data2 = (SendOnHookDispatch)obj2;

			if(data1 == null && data2 == null)
				return true;
			else if(data1 == null || data2 == null)
				return false;

			// Checks run in declaration order and return false at the first mismatch. For example,
			// equal Cell and CellIndex with IsRefresh true against false fails at the third check.
			if (data1.Cell != data2.Cell)
				return false;
			if (data1.CellIndex != data2.CellIndex)
				return false;
			if (data1.IsRefresh != data2.IsRefresh)
				return false;
			if (data1.IsSpeed != data2.IsSpeed)
				return false;
			return true;
		}
		public static void ExchangeSendOnHookDispatch(object obj, IExchange ex)
		{ 
			var data = (SendOnHookDispatch)obj;
			if (data == null)
				return;

			data.Cell = (String)ex.Exchange("Cell", data.Cell);
			data.CellIndex = (Int32)ex.Exchange("CellIndex", data.CellIndex);
			// Each value is replaced by what the exchange returns for its name. The unboxing cast
			// throws if that value is not a boxed bool or int.
			data.IsRefresh = (Boolean)ex.Exchange("IsRefresh", data.IsRefresh);
			data.IsSpeed = (Boolean)ex.Exchange("IsSpeed", data.IsSpeed);
		}
	}
}
