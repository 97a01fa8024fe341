/*
 * Static read, write, clone, equality and exchange routines for MapBlockNextMapPointExInfo, each
 * working on its three string fields by the node names "Map", "Key" and "PointName". Write and
 * Read use the same names, so renaming a node in one needs the same change in the other.
 */
namespace ZalreRen.Models.MapModels
{
    using ZalreRen.Models.ZoneModel;
    using ZalreRen.Models.ViewModels;
    using Melvitor;

	public partial class MapBlockNextMapPointExInfo : ZalreRen.Models.MapModels.MapBlockExInfo
	{
		public static object ReadMapBlockNextMapPointExInfo(IDataReader reader)
		{
			MapBlockNextMapPointExInfo value = new MapBlockNextMapPointExInfo();
			value.Map = ObjectType.ReadString(reader.Node("Map"));
			value.Key = ObjectType.ReadString(reader.Node("Key"));
			value.PointName = ObjectType.ReadString(reader.Node("PointName"));
			return value;
		}

		public static void WriteMapBlockNextMapPointExInfo(IDataWriter writer, object value)
		{
			MapBlockNextMapPointExInfo var = value as MapBlockNextMapPointExInfo;
			// A null or differently typed value writes no nodes.
			if(var == null)
				return;
			ObjectType.WriteString(writer.Node("Map"), var.Map);
			ObjectType.WriteString(writer.Node("Key"), var.Key);
			ObjectType.WriteString(writer.Node("PointName"), var.PointName);
		}

		public static object CloneMapBlockNextMapPointExInfo(object source, object target, bool autoNew)
		{
			if(source == null)
			{
				// With autoNew false, a null source yields null rather than an empty instance.
				return autoNew ? new MapBlockNextMapPointExInfo() : null;
			}
			MapBlockNextMapPointExInfo sourceValue = source as MapBlockNextMapPointExInfo;
			// Strings are copied by reference, which is enough because strings are immutable.
			MapBlockNextMapPointExInfo value = target as MapBlockNextMapPointExInfo ?? new MapBlockNextMapPointExInfo();
			value.Map = sourceValue.Map;
			value.Key = sourceValue.Key;
			value.PointName = sourceValue.PointName;
			return value;
		}

		public static bool ObjectEqualsMapBlockNextMapPointExInfo(object obj1, object obj2)
		{
			MapBlockNextMapPointExInfo a = obj1 as MapBlockNextMapPointExInfo;
			MapBlockNextMapPointExInfo b = obj2 as MapBlockNextMapPointExInfo;
			if (a == null && b == null)
				return true;
			if (a == null || b == null)
				return false;
			// String != compares contents, so two equal keys held in different string objects
			// still match.
			if(a.Map != b.Map)return false;
			if(a.Key != b.Key)return false;
			if(a.PointName != b.PointName)return false;
			return true;
		}

		public static void ExchangeMapBlockNextMapPointExInfo(object obj, IExchange ex)
		{
			MapBlockNextMapPointExInfo value = obj as MapBlockNextMapPointExInfo;
			if(value == null)
				return;
			value.Map = (string)ex.Exchange("Map", value.Map);
			value.Key = (string)ex.Exchange("Key", value.Key);
			value.PointName = (string)ex.Exchange("PointName", value.PointName);
		}
	}
}
