/*
 * Holds one int, lastGetMailId, and gives static helpers to read it from and write it to the node
 * of the same name, clone it, compare it and exchange it. Null objects are skipped on write and
 * exchange.
 */
using Melvitor;

namespace ZalreRen.Models.MailModel
{
    public class GetMails
    {
		public int lastGetMailId;

		public static object ReadGetMails(IDataReader reader)
		{
			GetMails obj = new GetMails();
			obj.lastGetMailId = ObjectType.ReadInt32(reader.Node("lastGetMailId"));
			return obj;
		}

		public static void WriteGetMails(IDataWriter writer, object value)
		{
			GetMails obj = (GetMails)value;
			if(obj == null)
			{
				return;
			}
			ObjectType.WriteInt32(writer.Node("lastGetMailId"), obj.lastGetMailId);
        }

		/// <summary>
		/// A null source gives a new instance when autoNew is true, and null otherwise. With a
		/// non-null source the value lands in the passed target, or in a new instance when target
		/// is null.
		/// </summary>
		public static object CloneGetMails(object source, object target, bool autoNew)
		{
			if(source == null)
			{
				if(autoNew)
				{
					return new GetMails();
				}
				else
				{
					return null;
				}
			}

			GetMails sourceObj = (GetMails)source;
			GetMails targetObj = (target != null) ? (GetMails)target : new GetMails();
			targetObj.lastGetMailId = sourceObj.lastGetMailId;
			return targetObj;
        }

		public static bool ObjectEqualsGetMails(object obj1, object obj2)
		{
			GetMails realObj1 = (GetMails)obj1;
			GetMails realObj2 = (GetMails)obj2;

			if(realObj1 == null && realObj2 == null)
			{
				return true;
			}

			if(realObj1 == null || realObj2 == null)
			{
				return false;
			}

			// Two non-null objects are equal exactly when their single int matches. Two nulls are
			// also equal.
			if(!(realObj1.lastGetMailId == realObj2.lastGetMailId)) return false;
			return true;
        }

		public static void ExchangeGetMails(object obj, IExchange ex)
		{
			GetMails o = (GetMails)obj;
			if(o == null)
			{
				return;
			}
			o.lastGetMailId = (int)ex.Exchange("lastGetMailId", o.lastGetMailId);
        }
    }
}
