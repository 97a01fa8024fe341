/*
 * Static read, write, clone, equality and exchange routines for MapBlockNpcExInfo, which move its
 * Npc and Light keys as string nodes of the same names in every routine.
 */
namespace ZalreRen.Models.MapModels
{
    using ZalreRen.Models.ZoneModel;
    using ZalreRen.Models.ViewModels;
    using Melvitor;

	public partial class MapBlockNpcExInfo : ZalreRen.Models.MapModels.MapBlockExInfo
	{
		public static object ReadMapBlockNpcExInfo(IDataReader reader)
		{
			MapBlockNpcExInfo value = new MapBlockNpcExInfo();
			value.Npc = ObjectType.ReadString(reader.Node("Npc"));
			value.Light = ObjectType.ReadString(reader.Node("Light"));
			return value;
		}

		public static void WriteMapBlockNpcExInfo(IDataWriter writer, object value)
		{
			MapBlockNpcExInfo var = value as MapBlockNpcExInfo;
			// A null or differently typed value writes nothing.
			if(var == null)
				return;
			ObjectType.WriteString(writer.Node("Npc"), var.Npc);
			ObjectType.WriteString(writer.Node("Light"), var.Light);
		}

		public static object CloneMapBlockNpcExInfo(object source, object target, bool autoNew)
		{
			if(source == null)
			{
				// A null source yields an empty instance only when autoNew is true.
				return autoNew ? new MapBlockNpcExInfo() : null;
			}
			MapBlockNpcExInfo sourceValue = source as MapBlockNpcExInfo;
			// A matching target is overwritten in place and returned; any other target is replaced
			// by a new instance.
			MapBlockNpcExInfo value = target as MapBlockNpcExInfo ?? new MapBlockNpcExInfo();
			value.Npc = sourceValue.Npc;
			value.Light = sourceValue.Light;
			return value;
		}

		public static bool ObjectEqualsMapBlockNpcExInfo(object obj1, object obj2)
		{
			MapBlockNpcExInfo a = obj1 as MapBlockNpcExInfo;
			MapBlockNpcExInfo b = obj2 as MapBlockNpcExInfo;
			if (a == null && b == null)
				return true;
			// If exactly one side is null or of another type, the two are unequal.
			if (a == null || b == null)
				return false;
			if(a.Npc != b.Npc)return false;
			if(a.Light != b.Light)return false;
			return true;
		}

		public static void ExchangeMapBlockNpcExInfo(object obj, IExchange ex)
		{
			MapBlockNpcExInfo value = obj as MapBlockNpcExInfo;
			if(value == null)
				return;
			// Each key is replaced by whatever string Exchange returns for its name.
			value.Npc = (string)ex.Exchange("Npc", value.Npc);
			value.Light = (string)ex.Exchange("Light", value.Light);
		}
	}
}
