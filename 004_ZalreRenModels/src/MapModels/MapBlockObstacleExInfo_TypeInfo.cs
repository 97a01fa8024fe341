/*
 * Static read, write, clone, equality and exchange routines for MapBlockObstacleExInfo, each
 * handling its single Obstacle key as a string node named "Obstacle".
 */
namespace ZalreRen.Models.MapModels
{
    using ZalreRen.Models.ZoneModel;
    using ZalreRen.Models.ViewModels;
    using Melvitor;

	public partial class MapBlockObstacleExInfo : ZalreRen.Models.MapModels.MapBlockExInfo
	{
		public static object ReadMapBlockObstacleExInfo(IDataReader reader)
		{
			MapBlockObstacleExInfo value = new MapBlockObstacleExInfo();
			value.Obstacle = ObjectType.ReadString(reader.Node("Obstacle"));
			return value;
		}

		public static void WriteMapBlockObstacleExInfo(IDataWriter writer, object value)
		{
			MapBlockObstacleExInfo var = value as MapBlockObstacleExInfo;
			// A null or differently typed value writes nothing.
			if(var == null)
				return;
			ObjectType.WriteString(writer.Node("Obstacle"), var.Obstacle);
		}

		public static object CloneMapBlockObstacleExInfo(object source, object target, bool autoNew)
		{
			if(source == null)
			{
				// With autoNew false, a null source gives null; with autoNew true, it gives an
				// instance whose Obstacle is null.
				return autoNew ? new MapBlockObstacleExInfo() : null;
			}
			MapBlockObstacleExInfo sourceValue = source as MapBlockObstacleExInfo;
			// A matching target is reused and returned, so the caller's object is changed in
			// place.
			MapBlockObstacleExInfo value = target as MapBlockObstacleExInfo ?? new MapBlockObstacleExInfo();
			value.Obstacle = sourceValue.Obstacle;
			return value;
		}

		public static bool ObjectEqualsMapBlockObstacleExInfo(object obj1, object obj2)
		{
			MapBlockObstacleExInfo a = obj1 as MapBlockObstacleExInfo;
			MapBlockObstacleExInfo b = obj2 as MapBlockObstacleExInfo;
			// Two nulls are equal, and so are two arguments of other types, because "as" makes
			// both null.
			if (a == null && b == null)
				return true;
			if (a == null || b == null)
				return false;
			if(a.Obstacle != b.Obstacle)return false;
			return true;
		}

		public static void ExchangeMapBlockObstacleExInfo(object obj, IExchange ex)
		{
			MapBlockObstacleExInfo value = obj as MapBlockObstacleExInfo;
			if(value == null)
				return;
			// The key is set to whatever Exchange returns under "Obstacle".
			value.Obstacle = (string)ex.Exchange("Obstacle", value.Obstacle);
		}
	}
}
