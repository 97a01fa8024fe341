/*
 * Static read, write, clone, equality and exchange routines for MapBlockNotify. The map key is
 * handled as a string node, and the nested MapBlock is passed through the MapBlockInfo type info
 * of MapModelFormatter for each operation.
 */
namespace ZalreRen.Models.MapModels
{
    using ZalreRen.Models.ZoneModel;
    using ZalreRen.Models.ViewModels;
    using Melvitor;

	public partial class MapBlockNotify
	{
		public static object ReadMapBlockNotify(IDataReader reader)
		{
			MapBlockNotify value = new MapBlockNotify();
			value.Map = ObjectType.ReadString(reader.Node("Map"));
			// The nested block is read from its own "MapBlock" node, which Write below fills using
			// the same type info.
			value.MapBlock = (MapBlockInfo)MapModelFormatter.MapBlockInfoTypeInfo.Read(reader.Node("MapBlock"));
			return value;
		}

		public static void WriteMapBlockNotify(IDataWriter writer, object value)
		{
			MapBlockNotify var = value as MapBlockNotify;
			if(var == null)
				return;
			ObjectType.WriteString(writer.Node("Map"), var.Map);
			MapModelFormatter.MapBlockInfoTypeInfo.Write(writer.Node("MapBlock"), var.MapBlock);
		}

		public static object CloneMapBlockNotify(object source, object target, bool autoNew)
		{
			if(source == null)
			{
				return autoNew ? new MapBlockNotify() : null;
			}
			MapBlockNotify sourceValue = source as MapBlockNotify;
			MapBlockNotify value = target as MapBlockNotify ?? new MapBlockNotify();
			value.Map = sourceValue.Map;
			// Clone is given a null target, so the copy gets a block object of its own instead of
			// reusing the target's.
			value.MapBlock = (MapBlockInfo)MapModelFormatter.MapBlockInfoTypeInfo.Clone(sourceValue.MapBlock, null, autoNew);
			return value;
		}

		public static bool ObjectEqualsMapBlockNotify(object obj1, object obj2)
		{
			MapBlockNotify a = obj1 as MapBlockNotify;
			MapBlockNotify b = obj2 as MapBlockNotify;
			if (a == null && b == null)
				return true;
			if (a == null || b == null)
				return false;
			if(a.Map != b.Map)return false;
			// Block equality is left to the type info, so that type info decides what counts as
			// equal blocks.
			if(!MapModelFormatter.MapBlockInfoTypeInfo.ObjectEquals(a.MapBlock, b.MapBlock))return false;
			return true;
		}

		public static void ExchangeMapBlockNotify(object obj, IExchange ex)
		{
			MapBlockNotify value = obj as MapBlockNotify;
			if(value == null)
				return;
			value.Map = (string)ex.Exchange("Map", value.Map);
			value.MapBlock = (MapBlockInfo)ex.Exchange("MapBlock", value.MapBlock);
		}
	}
}
