/*
 * Carries one Index integer, with static routines to read, write, clone, compare and exchange it
 * under the node name Index.
 */
using System;
using Melvitor;

namespace ZalreRen.Models.CoreModels
{
	public class SendOnHookrRefresh
    {
		public Int32 Index;

		public static object ReadSendOnHookrRefresh(IDataReader reader) 
		{ 
			var result = new SendOnHookrRefresh();
			// Only the Index node is looked up, and nothing else in the reader is read.
			result.Index = (Int32)(ObjectType.ReadInt32(reader.Node("Index")));

			return result; 
		}
		public static void WriteSendOnHookrRefresh(IDataWriter writer, object value) 
		{ 
			var data = (SendOnHookrRefresh)value;
			if (data == null)
				return;

			// Index is a value type, so it is always written, as 0 for an object that was never
			// set.
			ObjectType.WriteInt32(writer.Node("Index"), data.Index);
		}

		public static object CloneSendOnHookrRefresh(object source, object target, bool autoNew)
		{ 
			if (source == null)
			{
				if (autoNew)
				{
					return new SendOnHookrRefresh();
				}
				else
				{
					return null;
				}
			}

			var sourceObj = (SendOnHookrRefresh)source;
			var targetObj = target != null ? (SendOnHookrRefresh)target : new SendOnHookrRefresh();
			targetObj.Index = sourceObj.Index;
			return targetObj;
		}
		public static bool ObjectEqualsSendOnHookrRefresh(object obj1, object obj2)
		{ 
			var data1 = (SendOnHookrRefresh)obj1;
			var data2 = (SendOnHookrRefresh)obj2;

			if(data1 == null && data2 == null)
				return true;
			else if(data1 == null || data2 == null)
				return false;

			// Objects are equal when both are non-null with the same Index, or when both are null.
			if (data1.Index != data2.Index)
				return false;
			return true;
		}
		public static void ExchangeSendOnHookrRefresh(object obj, IExchange ex)
		{ 
			var data = (SendOnHookrRefresh)obj;
			if (data == null)
				return;

			data.Index = (Int32)ex.Exchange("Index", data.Index);
		}
	}
}
