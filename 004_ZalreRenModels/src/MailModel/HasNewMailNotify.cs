/*
 * Carries a single int, newMailId, under the node of the same name. Static helpers read it, write
 * it, clone it into a given or new instance, compare two instances, and pass it through an
 * exchange. Null objects are skipped when writing and exchanging.
 */
using Melvitor;

namespace ZalreRen.Models.MailModel
{
    public class HasNewMailNotify
    {
		public int newMailId;

		public static object ReadHasNewMailNotify(IDataReader reader)
		{
			HasNewMailNotify obj = new HasNewMailNotify();
			obj.newMailId = ObjectType.ReadInt32(reader.Node("newMailId"));
			return obj;
		}

		public static void WriteHasNewMailNotify(IDataWriter writer, object value)
		{
			HasNewMailNotify obj = (HasNewMailNotify)value;
			if(obj == null)
			{
				return;
			}
			ObjectType.WriteInt32(writer.Node("newMailId"), obj.newMailId);
        }

		/// <summary>
		/// A null source returns a fresh instance only when autoNew is true, and null otherwise.
		/// With a non-null source, newMailId is copied into the target, or into a new instance when
		/// target is null.
		/// </summary>
		public static object CloneHasNewMailNotify(object source, object target, bool autoNew)
		{
			if(source == null)
			{
				if(autoNew)
				{
					return new HasNewMailNotify();
				}
				else
				{
					return null;
				}
			}

			HasNewMailNotify sourceObj = (HasNewMailNotify)source;
			HasNewMailNotify targetObj = (target != null) ? (HasNewMailNotify)target : new HasNewMailNotify();
			targetObj.newMailId = sourceObj.newMailId;
			return targetObj;
        }

		public static bool ObjectEqualsHasNewMailNotify(object obj1, object obj2)
		{
			HasNewMailNotify realObj1 = (HasNewMailNotify)obj1;
			HasNewMailNotify realObj2 = (HasNewMailNotify)obj2;

			if(realObj1 == null && realObj2 == null)
			{
				return true;
			}

			if(realObj1 == null || realObj2 == null)
			{
				return false;
			}

			// Non-null instances are equal exactly when newMailId matches. Two nulls count as
			// equal, and one null against a non-null does not.
			if(!(realObj1.newMailId == realObj2.newMailId)) return false;
			return true;
        }

		public static void ExchangeHasNewMailNotify(object obj, IExchange ex)
		{
			HasNewMailNotify o = (HasNewMailNotify)obj;
			if(o == null)
			{
				return;
			}
			o.newMailId = (int)ex.Exchange("newMailId", o.newMailId);
        }
    }
}
