/*
 * Static read, write, clone, equality and exchange routines for MapBlocksNotify. The map key is a
 * string node, and each MapBlocks entry goes through the MapBlockInfo type info of
 * MapModelFormatter.
 */
namespace ZalreRen.Models.MapModels
{
    using ZalreRen.Models.ZoneModel;
    using ZalreRen.Models.ViewModels;
    using System;
    using Melvitor;
    using System.Collections.Generic;

	public partial class MapBlocksNotify
	{
		public static object ReadMapBlocksNotify(IDataReader reader)
		{
			MapBlocksNotify value = new MapBlocksNotify();
			value.Map = ObjectType.ReadString(reader.Node("Map"));
			// Blocks are appended, in stored order, to the list from the field initializer.
			foreach(IDataReader val in reader.Nodes("MapBlocks"))
			{
				value.MapBlocks.Add((MapBlockInfo)MapModelFormatter.MapBlockInfoTypeInfo.Read(val));
			}
			return value;
		}

		public static void WriteMapBlocksNotify(IDataWriter writer, object value)
		{
			MapBlocksNotify var = value as MapBlocksNotify;
			if(var == null)
				return;
			ObjectType.WriteString(writer.Node("Map"), var.Map);
			// A null list is written as an empty array, so it comes back as an empty list, not
			// null.
			if(var.MapBlocks != null)
			{
				IDataArrayWriter vval = writer.Nodes("MapBlocks", var.MapBlocks.Count);
				foreach(MapBlockInfo val in var.MapBlocks)
				{
					MapModelFormatter.MapBlockInfoTypeInfo.Write(vval.Item(), val);
				}
				vval.Finish();
			}
			else writer.Nodes("MapBlocks", 0).Finish();
		}

		public static object CloneMapBlocksNotify(object source, object target, bool autoNew)
		{
			if(source == null)
			{
				return autoNew ? new MapBlocksNotify() : null;
			}
			MapBlocksNotify sourceValue = source as MapBlocksNotify;
			MapBlocksNotify value = target as MapBlocksNotify ?? new MapBlocksNotify();
			value.Map = sourceValue.Map;
			// Clearing first drops the target's previous blocks: a target with five blocks and a
			// source with two ends up with two clones.
			value.MapBlocks.Clear();
			foreach(MapBlockInfo val in sourceValue.MapBlocks)
			{
				// Each block is cloned with a null target, so source and copy share no block
				// objects.
				value.MapBlocks.Add((MapBlockInfo)MapModelFormatter.MapBlockInfoTypeInfo.Clone(val, null, autoNew));
			}
			return value;
		}

		public static bool ObjectEqualsMapBlocksNotify(object obj1, object obj2)
		{
			MapBlocksNotify a = obj1 as MapBlocksNotify;
			MapBlocksNotify b = obj2 as MapBlocksNotify;
			if (a == null && b == null)
				return true;
			if (a == null || b == null)
				return false;
			if(a.Map != b.Map)return false;
			// The count check keeps the index into b in range, and blocks are then compared
			// pairwise in order.
			if(a.MapBlocks.Count != b.MapBlocks.Count)return false;
			for(int i = 0; i < a.MapBlocks.Count; i++)
			{
				if(!MapModelFormatter.MapBlockInfoTypeInfo.ObjectEquals(a.MapBlocks[i], b.MapBlocks[i]))return false;
			}
			return true;
		}

		public static void ExchangeMapBlocksNotify(object obj, IExchange ex)
		{
			MapBlocksNotify value = obj as MapBlocksNotify;
			if(value == null)
				return;
			value.Map = (string)ex.Exchange("Map", value.Map);
			// Exchange can swap in a different list, which replaces the field reference.
			value.MapBlocks = (List<MapBlockInfo>)ex.Exchange("MapBlocks", value.MapBlocks);
		}
	}
}
