/*
 * Carries one int, mailId, and gives static helpers that read, write, clone, compare and exchange
 * it under the node name "mailId". A null object is skipped when writing or exchanging.
 */
using Melvitor;

namespace ZalreRen.Models.MailModel
{
    public class DelMails
    {
		public int mailId;

		public static object ReadDelMails(IDataReader reader)
		{
			DelMails obj = new DelMails();
			obj.mailId = ObjectType.ReadInt32(reader.Node("mailId"));
			return obj;
		}

		public static void WriteDelMails(IDataWriter writer, object value)
		{
			DelMails obj = (DelMails)value;
			if(obj == null)
			{
				return;
			}
			ObjectType.WriteInt32(writer.Node("mailId"), obj.mailId);
        }

		/// <summary>
		/// A null source returns a new default instance only when autoNew is true, and null
		/// otherwise. The caller's target is never touched in that case.
		/// </summary>
		public static object CloneDelMails(object source, object target, bool autoNew)
		{
			if(source == null)
			{
				if(autoNew)
				{
					return new DelMails();
				}
				else
				{
					return null;
				}
			}

			DelMails sourceObj = (DelMails)source;
			DelMails targetObj = (target != null) ? (DelMails)target : new DelMails();
			// Only this field is copied, so an existing target is updated in place and returned.
			targetObj.mailId = sourceObj.mailId;
			return targetObj;
        }

		public static bool ObjectEqualsDelMails(object obj1, object obj2)
		{
			DelMails realObj1 = (DelMails)obj1;
			DelMails realObj2 = (DelMails)obj2;

			if(realObj1 == null && realObj2 == null)
			{
				return true;
			}

			if(realObj1 == null || realObj2 == null)
			{
				return false;
			}

			if(!(realObj1.mailId == realObj2.mailId)) return false;
			return true;
        }

		public static void ExchangeDelMails(object obj, IExchange ex)
		{
			DelMails o = (DelMails)obj;
			if(o == null)
			{
				return;
			}
			o.mailId = (int)ex.Exchange("mailId", o.mailId);
        }
    }
}
