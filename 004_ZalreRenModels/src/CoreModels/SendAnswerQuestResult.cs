/*
 * Defines a reply message with no fields. Read returns a new empty instance, Write emits nothing,
 * and Exchange does nothing after its null check.
 */
using Melvitor;

namespace ZalreRen.Models.CoreModels
{
	public class SendAnswerQuestResult
    {
		public static object ReadSendAnswerQuestResult(IDataReader reader) 
		{ 
			var result = new SendAnswerQuestResult();

			return result; 
		}
		public static void WriteSendAnswerQuestResult(IDataWriter writer, object value) 
		{ 
			var data = (SendAnswerQuestResult)value;
			if (data == null)
				return;

		}

		public static object CloneSendAnswerQuestResult(object source, object target, bool autoNew)
		{ 
			if (source == null)
			{
				if (autoNew)
				{
					return new SendAnswerQuestResult();
				}
				else
				{
					return null;
				}
			}

			var sourceObj = (SendAnswerQuestResult)source;
			// A given target is returned as it is, since there are no fields to copy. If there is
			// none, a new instance is made.
			var targetObj = target != null ? (SendAnswerQuestResult)target : new SendAnswerQuestResult();
			return targetObj;
		}
		public static bool ObjectEqualsSendAnswerQuestResult(object obj1, object obj2)
		{ 
			var data1 = (SendAnswerQuestResult)obj1;
			var data2 = (SendAnswerQuestResult)obj2;

			if(data1 == null && data2 == null)
				return true;
			else if(data1 == null || data2 == null)
				return false;

			// Any two non-null instances compare equal because there is nothing else to compare.
			return true;
		}
		public static void ExchangeSendAnswerQuestResult(object obj, IExchange ex)
		{ 
			var data = (SendAnswerQuestResult)obj;
			if (data == null)
				return;

		}
	}
}
