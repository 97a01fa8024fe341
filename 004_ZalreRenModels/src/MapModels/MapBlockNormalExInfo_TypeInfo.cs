/*
 * Serializes, copies, compares and exchanges MapBlockNormalExInfo, whose scalar fields travel as
 * single nodes and whose Event and NpcList lists travel as node arrays. Event elements go through
 * the MapNormalEventInfo type info of MapModelFormatter for reading, writing, cloning and
 * equality, while NpcList elements are plain strings. Read fills the lists that the field
 * initializers create, and Clone and Equals also rely on both lists being non-null.
 */
namespace ZalreRen.Models.MapModels
{
    using ZalreRen.Models.ZoneModel;
    using ZalreRen.Models.ViewModels;
    using System;
    using Melvitor;
    using System.Collections.Generic;

	public partial class MapBlockNormalExInfo : ZalreRen.Models.MapModels.MapBlockExInfo
	{
		public static object ReadMapBlockNormalExInfo(IDataReader reader)
		{
			MapBlockNormalExInfo value = new MapBlockNormalExInfo();
			value.IsObstable = ObjectType.ReadBoolean(reader.Node("IsObstable"));
			value.IsUnClick = ObjectType.ReadBoolean(reader.Node("IsUnClick"));
			value.Icon = ObjectType.ReadString(reader.Node("Icon"));
			value.Light = ObjectType.ReadString(reader.Node("Light"));
			// Each array element is appended in node order, so the list keeps the stored order.
			foreach(IDataReader val in reader.Nodes("Event"))
			{
				value.Event.Add((MapNormalEventInfo)MapModelFormatter.MapNormalEventInfoTypeInfo.Read(val));
			}
			value.Action = ObjectType.ReadString(reader.Node("Action"));
			value.AnimResCount = ObjectType.ReadInt32(reader.Node("AnimResCount"));
			foreach(IDataReader val in reader.Nodes("NpcList"))
			{
				value.NpcList.Add(ObjectType.ReadString(val));
			}
			return value;
		}

		public static void WriteMapBlockNormalExInfo(IDataWriter writer, object value)
		{
			MapBlockNormalExInfo var = value as MapBlockNormalExInfo;
			if(var == null)
				return;
			ObjectType.WriteBoolean(writer.Node("IsObstable"), var.IsObstable);
			ObjectType.WriteBoolean(writer.Node("IsUnClick"), var.IsUnClick);
			ObjectType.WriteString(writer.Node("Icon"), var.Icon);
			ObjectType.WriteString(writer.Node("Light"), var.Light);
			// A null list is written as an empty array, so reading it back gives an empty list
			// rather than null.
			if(var.Event != null)
			{
				// The element count is given up front; Item is then called once per element before
				// Finish.
				IDataArrayWriter vval = writer.Nodes("Event", var.Event.Count);
				foreach(MapNormalEventInfo val in var.Event)
				{
					MapModelFormatter.MapNormalEventInfoTypeInfo.Write(vval.Item(), val);
				}
				vval.Finish();
			}
			else writer.Nodes("Event", 0).Finish();
			ObjectType.WriteString(writer.Node("Action"), var.Action);
			ObjectType.WriteInt32(writer.Node("AnimResCount"), var.AnimResCount);
			if(var.NpcList != null)
			{
				IDataArrayWriter vval = writer.Nodes("NpcList", var.NpcList.Count);
				foreach(string val in var.NpcList)
				{
					ObjectType.WriteString(vval.Item(), val);
				}
				vval.Finish();
			}
			else writer.Nodes("NpcList", 0).Finish();
		}

		public static object CloneMapBlockNormalExInfo(object source, object target, bool autoNew)
		{
			if(source == null)
			{
				return autoNew ? new MapBlockNormalExInfo() : null;
			}
			MapBlockNormalExInfo sourceValue = source as MapBlockNormalExInfo;
			MapBlockNormalExInfo value = target as MapBlockNormalExInfo ?? new MapBlockNormalExInfo();
			value.IsObstable = sourceValue.IsObstable;
			value.IsUnClick = sourceValue.IsUnClick;
			value.Icon = sourceValue.Icon;
			value.Light = sourceValue.Light;
			// Clearing first keeps a reused target from holding its old events: a target with
			// three events and a source with one ends up with one.
			value.Event.Clear();
			foreach(MapNormalEventInfo val in sourceValue.Event)
			{
				// Each event is cloned with a null target, so the copy shares no event objects
				// with the source.
				value.Event.Add((MapNormalEventInfo)MapModelFormatter.MapNormalEventInfoTypeInfo.Clone(val, null, autoNew));
			}
			value.Action = sourceValue.Action;
			value.AnimResCount = sourceValue.AnimResCount;
			value.NpcList.Clear();
			foreach(string val in sourceValue.NpcList)
			{
				// The key strings themselves are shared, which is harmless because strings are
				// immutable.
				value.NpcList.Add(val);
			}
			return value;
		}

		public static bool ObjectEqualsMapBlockNormalExInfo(object obj1, object obj2)
		{
			MapBlockNormalExInfo a = obj1 as MapBlockNormalExInfo;
			MapBlockNormalExInfo b = obj2 as MapBlockNormalExInfo;
			if (a == null && b == null)
				return true;
			if (a == null || b == null)
				return false;
			if(a.IsObstable != b.IsObstable)return false;
			if(a.IsUnClick != b.IsUnClick)return false;
			if(a.Icon != b.Icon)return false;
			if(a.Light != b.Light)return false;
			// Checking that the counts match first keeps the index into b in range inside the
			// loop.
			if(a.Event.Count != b.Event.Count)return false;
			for(int i = 0; i < a.Event.Count; i++)
			{
				if(!MapModelFormatter.MapNormalEventInfoTypeInfo.ObjectEquals(a.Event[i], b.Event[i]))return false;
			}
			if(a.Action != b.Action)return false;
			if(a.AnimResCount != b.AnimResCount)return false;
			if(a.NpcList.Count != b.NpcList.Count)return false;
			for(int i = 0; i < a.NpcList.Count; i++)
			{
				// Order matters: a list of "a","b" does not equal one of "b","a".
				if(a.NpcList[i] != b.NpcList[i])return false;
			}
			return true;
		}

		public static void ExchangeMapBlockNormalExInfo(object obj, IExchange ex)
		{
			MapBlockNormalExInfo value = obj as MapBlockNormalExInfo;
			if(value == null)
				return;
			value.IsObstable = (bool)ex.Exchange("IsObstable", value.IsObstable);
			value.IsUnClick = (bool)ex.Exchange("IsUnClick", value.IsUnClick);
			value.Icon = (string)ex.Exchange("Icon", value.Icon);
			value.Light = (string)ex.Exchange("Light", value.Light);
			// Exchange may hand back a different list, which then replaces the field outright
			// rather than being copied into it.
			value.Event = (List<MapNormalEventInfo>)ex.Exchange("Event", value.Event);
			value.Action = (string)ex.Exchange("Action", value.Action);
			value.AnimResCount = (int)ex.Exchange("AnimResCount", value.AnimResCount);
			value.NpcList = (List<string>)ex.Exchange("NpcList", value.NpcList);
		}
	}
}
