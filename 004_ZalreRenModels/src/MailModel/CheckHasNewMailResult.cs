/*
 * Wraps a single boolean, hasNew, and supplies static helpers that move it between the object and
 * a data reader, data writer or exchange under the node name "hasNew". Cloning and equality also
 * cover only that one flag.
 */
using Melvitor;

namespace ZalreRen.Models.MailModel
{
    public class CheckHasNewMailResult
    {
		public bool hasNew;

		public static object ReadCheckHasNewMailResult(IDataReader reader)
		{
			CheckHasNewMailResult obj = new CheckHasNewMailResult();
			// A fresh instance is built and only this node is read, so no other state from the
			// reader reaches the object.
			obj.hasNew = ObjectType.ReadBoolean(reader.Node("hasNew"));
			return obj;
		}

		public static void WriteCheckHasNewMailResult(IDataWriter writer, object value)
		{
			CheckHasNewMailResult obj = (CheckHasNewMailResult)value;
			if(obj == null)
			{
				return;
			}
			ObjectType.WriteBoolean(writer.Node("hasNew"), obj.hasNew);
        }

		public static object CloneCheckHasNewMailResult(object source, object target, bool autoNew)
		{
			if(source == null)
			{
				if(autoNew)
				{
					return new CheckHasNewMailResult();
				}
				else
				{
					return null;
				}
			}

			CheckHasNewMailResult sourceObj = (CheckHasNewMailResult)source;
			CheckHasNewMailResult targetObj = (target != null) ? (CheckHasNewMailResult)target : new CheckHasNewMailResult();
			// With a null target a new instance receives the flag. Otherwise the caller's own
			// target is overwritten and returned.
			targetObj.hasNew = sourceObj.hasNew;
			return targetObj;
        }

		public static bool ObjectEqualsCheckHasNewMailResult(object obj1, object obj2)
		{
			CheckHasNewMailResult realObj1 = (CheckHasNewMailResult)obj1;
			CheckHasNewMailResult realObj2 = (CheckHasNewMailResult)obj2;

			if(realObj1 == null && realObj2 == null)
			{
				return true;
			}

			if(realObj1 == null || realObj2 == null)
			{
				return false;
			}

			if(!(realObj1.hasNew == realObj2.hasNew)) return false;
			return true;
        }

		public static void ExchangeCheckHasNewMailResult(object obj, IExchange ex)
		{
			CheckHasNewMailResult o = (CheckHasNewMailResult)obj;
			if(o == null)
			{
				return;
			}
			// The current value goes into the exchange and the returned object is cast back to
			// bool. A non-bool result throws here.
			o.hasNew = (bool)ex.Exchange("hasNew", o.hasNew);
        }
    }
}
