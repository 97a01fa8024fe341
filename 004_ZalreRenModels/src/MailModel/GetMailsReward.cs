/*
 * Carries one int, mailId, under the node name "mailId". Its static helpers read, write, clone,
 * compare and exchange that value, skip a null object on write and exchange, and treat two nulls
 * as equal.
 */
using Melvitor;

namespace ZalreRen.Models.MailModel
{
    public class GetMailsReward
    {
		public int mailId;

		public static object ReadGetMailsReward(IDataReader reader)
		{
			GetMailsReward obj = new GetMailsReward();
			obj.mailId = ObjectType.ReadInt32(reader.Node("mailId"));
			return obj;
		}

		public static void WriteGetMailsReward(IDataWriter writer, object value)
		{
			GetMailsReward obj = (GetMailsReward)value;
			if(obj == null)
			{
				return;
			}
			ObjectType.WriteInt32(writer.Node("mailId"), obj.mailId);
        }

		/// <summary>
		/// With a null source, autoNew decides between a fresh default instance and null. Otherwise
		/// mailId is copied into the given target, or into a new one when target is null.
		/// </summary>
		public static object CloneGetMailsReward(object source, object target, bool autoNew)
		{
			if(source == null)
			{
				if(autoNew)
				{
					return new GetMailsReward();
				}
				else
				{
					return null;
				}
			}

			GetMailsReward sourceObj = (GetMailsReward)source;
			GetMailsReward targetObj = (target != null) ? (GetMailsReward)target : new GetMailsReward();
			targetObj.mailId = sourceObj.mailId;
			return targetObj;
        }

		public static bool ObjectEqualsGetMailsReward(object obj1, object obj2)
		{
			GetMailsReward realObj1 = (GetMailsReward)obj1;
			GetMailsReward realObj2 = (GetMailsReward)obj2;

			if(realObj1 == null && realObj2 == null)
			{
				return true;
			}

			if(realObj1 == null || realObj2 == null)
			{
				return false;
			}

			// Two non-null instances are equal only when their mailId values match.
			if(!(realObj1.mailId == realObj2.mailId)) return false;
			return true;
        }

		public static void ExchangeGetMailsReward(object obj, IExchange ex)
		{
			GetMailsReward o = (GetMailsReward)obj;
			if(o == null)
			{
				return;
			}
			o.mailId = (int)ex.Exchange("mailId", o.mailId);
        }
    }
}
