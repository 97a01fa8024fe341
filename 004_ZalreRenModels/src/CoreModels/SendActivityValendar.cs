/*
 * Defines a message with no fields, whose routines deal only with null and the type cast. Read
 * always returns a new empty instance, and Write emits nothing.
 */
using Melvitor;

namespace ZalreRen.Models.CoreModels
{
	public class SendActivityValendar
    {
		public static object ReadSendActivityValendar(IDataReader reader) 
		{ 
			var result = new SendActivityValendar();

			return result; 
		}
		public static void WriteSendActivityValendar(IDataWriter writer, object value) 
		{ 
			var data = (SendActivityValendar)value;
			if (data == null)
				return;

		}

		public static object CloneSendActivityValendar(object source, object target, bool autoNew)
		{ 
			if (source == null)
			{
				if (autoNew)
				{
					return new SendActivityValendar();
				}
				else
				{
					return null;
				}
			}

			var sourceObj = (SendActivityValendar)source;
			// The source cast still runs, so a non-null object of another type throws. A given
			// target is returned unchanged.
			var targetObj = target != null ? (SendActivityValendar)target : new SendActivityValendar();
			return targetObj;
		}
		public static bool ObjectEqualsSendActivityValendar(object obj1, object obj2)
		{ 
			var data1 = (SendActivityValendar)obj1;
			var data2 = (SendActivityValendar)obj2;

			if(data1 == null && data2 == null)
				return true;
			else if(data1 == null || data2 == null)
				return false;

			// With no fields to compare, any two non-null instances are equal.
			return true;
		}
		public static void ExchangeSendActivityValendar(object obj, IExchange ex)
		{ 
			var data = (SendActivityValendar)obj;
			if (data == null)
				return;

		}
	}
}
