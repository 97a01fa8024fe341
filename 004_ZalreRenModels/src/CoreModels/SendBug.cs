/*
 * Carries a single msg string, with static routines to read, write, clone, compare and exchange it
 * under the node name msg.
 */
using System;
using Melvitor;

namespace ZalreRen.Models.CoreModels
{
	public class SendBug
    {
		public String msg;

		public static object ReadSendBug(IDataReader reader) 
		{ 
			var result = new SendBug();
			result.msg = (String)(ObjectType.ReadString(reader.Node("msg")));

			return result; 
		}
		public static void WriteSendBug(IDataWriter writer, object value) 
		{ 
			var data = (SendBug)value;
			// A null object writes no node at all. An object whose msg is null still passes the
			// msg node to WriteString.
			if (data == null)
				return;

			ObjectType.WriteString(writer.Node("msg"), data.msg);
		}

		public static object CloneSendBug(object source, object target, bool autoNew)
		{ 
			if (source == null)
			{
				if (autoNew)
				{
					return new SendBug();
				}
				else
				{
					return null;
				}
			}

			var sourceObj = (SendBug)source;
			var targetObj = target != null ? (SendBug)target : new SendBug();
			// Strings are immutable, so sharing the reference works as an independent copy.
			targetObj.msg = sourceObj.msg;
			return targetObj;
		}
		public static bool ObjectEqualsSendBug(object obj1, object obj2)
		{ 
			var data1 = (SendBug)obj1;
			var data2 = (SendBug)obj2;

			if(data1 == null && data2 == null)
				return true;
			else if(data1 == null || data2 == null)
				return false;

			// Compared by value, and two null msgs are equal.
			if (data1.msg != data2.msg)
				return false;
			return true;
		}
		public static void ExchangeSendBug(object obj, IExchange ex)
		{ 
			var data = (SendBug)obj;
			if (data == null)
				return;

			data.msg = (String)ex.Exchange("msg", data.msg);
		}
	}
}
