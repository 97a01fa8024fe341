/*
 * Reads, writes, copies, compares and exchanges a result that holds two integer coordinates and a
 * TrafficType value. The fields use the node names "X", "Y" and "Type", and every method handles
 * them in that order. All three are value types, so copying and comparing need no nested type
 * info.
 */
namespace ZalreRen.Models.CoreModels
{

	public class GetTrafficPosResult
	{
		public int X;
		public int Y;
		public TrafficType Type;

		public static object ReadGetTrafficPosResult(Melvitor.IDataReader reader)
		{
			GetTrafficPosResult result;
			result = new GetTrafficPosResult();
			// Coordinates are read as 32-bit integers and cast to int.
			result.@X = (int)Melvitor.ObjectType.ReadInt32(reader.Node("X"));
			result.@Y = (int)Melvitor.ObjectType.ReadInt32(reader.Node("Y"));
			// ReadEnum is given typeof(TrafficType) so it can produce a value of that enum, which
			// is then cast back.
			result.@Type = (TrafficType)Melvitor.ObjectType.ReadEnum(reader.Node("Type"), typeof(TrafficType));
			return result;
		}
		public static void WriteGetTrafficPosResult(Melvitor.IDataWriter writer, object value)
		{
			GetTrafficPosResult data;
			data = (GetTrafficPosResult)value;
			// A null result writes none of the three nodes.
			if(data == null)
			{
				return;
			}
			Melvitor.ObjectType.WriteInt32(writer.Node("X"), data.@X);
			Melvitor.ObjectType.WriteInt32(writer.Node("Y"), data.@Y);
			Melvitor.ObjectType.WriteEnum(writer.Node("Type"), data.@Type);
		}
		public static object CloneGetTrafficPosResult(object source, object target, bool autoNew)
		{
			if(source == null)
			{
				// For a null source, autoNew decides between a new result with X and Y at 0 and
				// Type at its default, and null.
				return autoNew ? new GetTrafficPosResult() : null;
			}
			GetTrafficPosResult sourceObj;
			GetTrafficPosResult targetObj;
			sourceObj = (GetTrafficPosResult)source;
			targetObj = target != null ? ((GetTrafficPosResult)target) : new GetTrafficPosResult();
			targetObj.@X = sourceObj.@X;
			targetObj.@Y = sourceObj.@Y;
			// All three fields are value types, so plain assignment fully separates the copy from
			// the source.
			targetObj.@Type = sourceObj.@Type;
			return targetObj;
		}
		public static bool ObjectEqualsGetTrafficPosResult(object obj1, object obj2)
		{
			GetTrafficPosResult data1;
			GetTrafficPosResult data2;
			data1 = (GetTrafficPosResult)obj1;
			data2 = (GetTrafficPosResult)obj2;
			if(data1 == null && data2 == null)
			{
				return true;
			}
			if(data1 == null || data2 == null)
			{
				return false;
			}
			// For example, (3, 5) compared with (3, 6) of the same Type passes the X check and
			// returns false at Y.
			if(data1.@X != data2.@X)
				return false;
			if(data1.@Y != data2.@Y)
				return false;
			if(data1.@Type != data2.@Type)
				return false;
			return true;
		}
		public static void ExchangeGetTrafficPosResult(object obj, Melvitor.IExchange ex)
		{
			GetTrafficPosResult data;
			data = (GetTrafficPosResult)obj;
			if(data == null)
			{
				return;
			}
			data.@X = (int)ex.Exchange("X", data.@X);
			data.@Y = (int)ex.Exchange("Y", data.@Y);
			// Each returned object is unboxed back to int or TrafficType before it is stored.
			data.@Type = (TrafficType)ex.Exchange("Type", data.@Type);
		}
	}
}
