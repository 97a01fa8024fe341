/*
 * Gives a request type with no fields the same read, write, clone, equality and exchange callbacks
 * as the other models. Read returns a new instance without touching the reader, and Write produces
 * no nodes.
 */
namespace ZalreRen.Models.CoreModels
{

	public class GetTalentAllData
	{
		public static object ReadGetTalentAllData(Melvitor.IDataReader reader)
		{
			GetTalentAllData result;
			result = new GetTalentAllData();
			return result;
		}
		public static void WriteGetTalentAllData(Melvitor.IDataWriter writer, object value)
		{
			GetTalentAllData data;
			data = (GetTalentAllData)value;
			if(data == null)
			{
				return;
			}
		}
		public static object CloneGetTalentAllData(object source, object target, bool autoNew)
		{
			if(source == null)
			{
				// If there is no source, autoNew selects a new instance or null.
				return autoNew ? new GetTalentAllData() : null;
			}
			GetTalentAllData sourceObj;
			GetTalentAllData targetObj;
			sourceObj = (GetTalentAllData)source;
			targetObj = target != null ? ((GetTalentAllData)target) : new GetTalentAllData();
			// Nothing is copied; the target or a new instance is returned as it is.
			return targetObj;
		}
		public static bool ObjectEqualsGetTalentAllData(object obj1, object obj2)
		{
			GetTalentAllData data1;
			GetTalentAllData data2;
			data1 = (GetTalentAllData)obj1;
			data2 = (GetTalentAllData)obj2;
			if(data1 == null && data2 == null)
			{
				return true;
			}
			if(data1 == null || data2 == null)
			{
				return false;
			}
			// Two non-null instances are always equal because there are no fields.
			return true;
		}
		public static void ExchangeGetTalentAllData(object obj, Melvitor.IExchange ex)
		{
			GetTalentAllData data;
			// There is nothing to exchange beyond the cast.
			data = (GetTalentAllData)obj;
		}
	}
}
