/*
 * Defines a message with no fields, whose routines deal only with null and the type cast. Write
 * and Exchange leave everything unchanged.
 */
using Melvitor;

namespace ZalreRen.Models.CoreModels
{
	public class SendOnHookWorker
    {
		public static object ReadSendOnHookWorker(IDataReader reader) 
		{ 
			var result = new SendOnHookWorker();

			return result; 
		}
		public static void WriteSendOnHookWorker(IDataWriter writer, object value) 
		{ 
			var data = (SendOnHookWorker)value;
			if (data == null)
				return;

		}

		/// <summary>
		/// A null source returns null when autoNew is false and a new instance when it is true.
		/// Otherwise the given target is returned, or a new instance if there is none.
		/// </summary>
		public static object CloneSendOnHookWorker(object source, object target, bool autoNew)
		{ 
			if (source == null)
			{
				if (autoNew)
				{
					return new SendOnHookWorker();
				}
				else
				{
					return null;
				}
			}

			var sourceObj = (SendOnHookWorker)source;
			var targetObj = target != null ? (SendOnHookWorker)target : new SendOnHookWorker();
			return targetObj;
		}
		public static bool ObjectEqualsSendOnHookWorker(object obj1, object obj2)
		{ 
			var data1 = (SendOnHookWorker)obj1;
			var data2 = (SendOnHookWorker)obj2;

			if(data1 == null && data2 == null)
				return true;
			else if(data1 == null || data2 == null)
				return false;

			// Two non-null instances are equal, since nothing else is compared.
			return true;
		}
		public static void ExchangeSendOnHookWorker(object obj, IExchange ex)
		{ 
			var data = (SendOnHookWorker)obj;
			if (data == null)
				return;

		}
	}
}
