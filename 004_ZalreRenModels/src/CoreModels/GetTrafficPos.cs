/*
 * Gives a request type with no fields the standard read, write, clone, equality and exchange
 * callbacks, so it can be sent as an empty message. Read returns a new instance without consulting
 * the reader, and Write writes nothing.
 */
namespace ZalreRen.Models.CoreModels
{

	public class GetTrafficPos
	{
		public static object ReadGetTrafficPos(Melvitor.IDataReader reader)
		{
			GetTrafficPos result;
			result = new GetTrafficPos();
			return result;
		}
		public static void WriteGetTrafficPos(Melvitor.IDataWriter writer, object value)
		{
			GetTrafficPos data;
			data = (GetTrafficPos)value;
			if(data == null)
			{
				return;
			}
		}
		public static object CloneGetTrafficPos(object source, object target, bool autoNew)
		{
			if(source == null)
			{
				// If the source is null, autoNew picks between a new instance and null.
				return autoNew ? new GetTrafficPos() : null;
			}
			GetTrafficPos sourceObj;
			GetTrafficPos targetObj;
			sourceObj = (GetTrafficPos)source;
			targetObj = target != null ? ((GetTrafficPos)target) : new GetTrafficPos();
			// With no fields, the supplied target or a new instance is returned unchanged.
			return targetObj;
		}
		public static bool ObjectEqualsGetTrafficPos(object obj1, object obj2)
		{
			GetTrafficPos data1;
			GetTrafficPos data2;
			data1 = (GetTrafficPos)obj1;
			data2 = (GetTrafficPos)obj2;
			if(data1 == null && data2 == null)
			{
				return true;
			}
			if(data1 == null || data2 == null)
			{
				return false;
			}
			// Any two non-null instances compare equal.
			return true;
		}
		public static void ExchangeGetTrafficPos(object obj, Melvitor.IExchange ex)
		{
			GetTrafficPos data;
			// Only the cast happens; there are no fields to exchange.
			data = (GetTrafficPos)obj;
		}
	}
}
