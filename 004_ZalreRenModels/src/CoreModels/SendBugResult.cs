/*
 * Defines a message with no fields, whose routines deal only with null and the type cast. Read
 * makes an empty instance, and Write and Exchange emit or change nothing.
 */
using Melvitor;

namespace ZalreRen.Models.CoreModels
{
	public class SendBugResult
    {
		public static object ReadSendBugResult(IDataReader reader) 
		{ 
			var result = new SendBugResult();

			return result; 
		}
		public static void WriteSendBugResult(IDataWriter writer, object value) 
		{ 
			var data = (SendBugResult)value;
			if (data == null)
				return;

		}

		/// <summary>
		/// A null source gives a new instance only when autoNew is true, and null otherwise. A
		/// non-null source yields the given target or a new instance.
		/// </summary>
		public static object CloneSendBugResult(object source, object target, bool autoNew)
		{ 
			if (source == null)
			{
				if (autoNew)
				{
					return new SendBugResult();
				}
				else
				{
					return null;
				}
			}

			var sourceObj = (SendBugResult)source;
			var targetObj = target != null ? (SendBugResult)target : new SendBugResult();
			return targetObj;
		}
		public static bool ObjectEqualsSendBugResult(object obj1, object obj2)
		{ 
			var data1 = (SendBugResult)obj1;
			var data2 = (SendBugResult)obj2;

			if(data1 == null && data2 == null)
				return true;
			else if(data1 == null || data2 == null)
				return false;

			// Only which side is null decides equality: both null or both non-null give true.
			return true;
		}
		public static void ExchangeSendBugResult(object obj, IExchange ex)
		{ 
			var data = (SendBugResult)obj;
			if (data == null)
				return;

		}
	}
}
