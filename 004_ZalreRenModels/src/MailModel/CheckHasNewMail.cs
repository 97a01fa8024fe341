/*
 * Has no fields, so its read, write, clone, equality and exchange helpers only deal with null.
 * Reading gives a fresh instance, and writing and exchanging do nothing. Equality depends only on
 * whether each side is null.
 */
using Melvitor;

namespace ZalreRen.Models.MailModel
{
    public class CheckHasNewMail
    {

		public static object ReadCheckHasNewMail(IDataReader reader)
		{
			CheckHasNewMail obj = new CheckHasNewMail();
			return obj;
		}

		public static void WriteCheckHasNewMail(IDataWriter writer, object value)
		{
			CheckHasNewMail obj = (CheckHasNewMail)value;
			if(obj == null)
			{
				return;
			}
        }

		/// <summary>
		/// With a null source, autoNew chooses between a fresh instance and null. Otherwise the
		/// given target, or a new instance when target is null, is returned unchanged.
		/// </summary>
		public static object CloneCheckHasNewMail(object source, object target, bool autoNew)
		{
			if(source == null)
			{
				if(autoNew)
				{
					return new CheckHasNewMail();
				}
				else
				{
					return null;
				}
			}

			CheckHasNewMail sourceObj = (CheckHasNewMail)source;
			CheckHasNewMail targetObj = (target != null) ? (CheckHasNewMail)target : new CheckHasNewMail();
			return targetObj;
        }

		public static bool ObjectEqualsCheckHasNewMail(object obj1, object obj2)
		{
			// A non-null argument of another type makes this cast throw InvalidCastException
			// instead of returning false.
			CheckHasNewMail realObj1 = (CheckHasNewMail)obj1;
			CheckHasNewMail realObj2 = (CheckHasNewMail)obj2;

			if(realObj1 == null && realObj2 == null)
			{
				return true;
			}

			if(realObj1 == null || realObj2 == null)
			{
				return false;
			}

			return true;
        }

		public static void ExchangeCheckHasNewMail(object obj, IExchange ex)
		{
			CheckHasNewMail o = (CheckHasNewMail)obj;
			if(o == null)
			{
				return;
			}
        }
    }
}
