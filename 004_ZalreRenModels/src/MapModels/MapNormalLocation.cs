/*
 * Configures an object placed on a map. It has the flags, icon, events, action and frame count
 * also found on MapNormalInfo, plus a KeyState list of MapNormalInfo states, a light key and an
 * NpcList of MapNpcLocation entries. All three lists follow one pattern. They start empty at
 * construction, are read by appending one item per node, are written as counted arrays in which
 * null becomes zero length, are cloned by clearing and then refilling through the item type info,
 * and are compared by count and then by position. Item work is delegated to MapModelFormatter, so
 * nested layouts are defined there.
 */
using Melvitor;
using Melvitor.Synchonizing;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ZalreRen.Models.ViewModels;

namespace ZalreRen.Models.MapModels
{
	/// <summary>
	/// 地图对象配置
	///</summary>
	[Class("MapNormalLocation", CNL.Chinese, "MapNormalLocation", "Model", "MapModels")]
	public partial class MapNormalLocation
	{
		/// <summary>
		/// 是障碍物
		///</summary> 
		[Field("IsObstable", CNL.Chinese, "是障碍物", "是障碍物", null, null)]
		public bool IsObstable;

		/// <summary>
		/// 不可点击
		///</summary> 
		[Field("IsUnClick", CNL.Chinese, "不可点击", "不可点击", null, null)]
		public bool IsUnClick;

		/// <summary>
		/// 图标
		///</summary> 
		[Field("Icon", CNL.Chinese, "图标", "图标", null, null)]
		public string Icon;

		/// <summary>
		/// 事件，说话，对话等
		///</summary> 
		[Field("Event", CNL.Chinese, "事件", "事件，说话，对话等", null, FieldEditorType.CustomDefault)]
		public List<MapNormalEventInfo> Event = new List<MapNormalEventInfo>();

		/// <summary>
		/// 动作
		///</summary> 
		[Field("Action", CNL.Chinese, "动作", "动作", null, null)]
		public string Action;

		/// <summary>
		/// 动作资源数，缺省为帧序列
		///</summary> 
		[Field("AnimResCount", CNL.Chinese, "动作资源数", "动作资源数，缺省为帧序列", null, null)]
		public int AnimResCount;

		/// <summary>
		/// 状态列表
		///</summary> 
		[Field("KeyState", CNL.Chinese, "状态列表", "状态列表", null, FieldEditorType.CustomDefault)]
		public List<MapNormalInfo> KeyState = new List<MapNormalInfo>();

		/// <summary>
		/// 光效
		///</summary> 
		[Field("Light", CNL.Chinese, "光效", "光效", null, FieldEditorType.DataDefault)]
		public string Light;

		/// <summary>
		/// 包涵Npc列表
		///</summary> 
		[Field("NpcList", CNL.Chinese, "包涵Npc列表", "包涵Npc列表", null, FieldEditorType.CustomDefault)]
		public List<MapNpcLocation> NpcList = new List<MapNpcLocation>();

		/// <summary>
		/// 取得 光效 数据对象
		/// </summary>
		/// <returns></returns>
		public LightConfigInfo GetLightObject()
		{
			// Resolves Light as a LightConfigInfo; the result is null when the stored object has
			// another type.
			return (DataStorage.GetObject(Light, typeof(LightConfigInfo))) as LightConfigInfo;
		}

		/// <summary>
		/// 从数据读取器中读取内容
		/// </summary>
		/// <param name="reader">数据读取器</param>
		/// <returns></returns>
		public static object ReadMapNormalLocation(IDataReader reader)
		{
			MapNormalLocation obj = new MapNormalLocation();
			obj.IsObstable = ObjectType.ReadBoolean(reader.Node("IsObstable"));
			obj.IsUnClick = ObjectType.ReadBoolean(reader.Node("IsUnClick"));
			obj.Icon = ObjectType.ReadString(reader.Node("Icon"));
			// Event nodes are appended in stored order to the list the field initializer created.
			foreach (IDataReader temp in reader.Nodes("Event"))
			{
				obj.Event.Add((MapNormalEventInfo)MapModelFormatter.MapNormalEventInfoTypeInfo.Read(temp));
			}

			obj.Action = ObjectType.ReadString(reader.Node("Action"));
			obj.AnimResCount = ObjectType.ReadInt32(reader.Node("AnimResCount"));
			// Each KeyState node is read as a complete MapNormalInfo, which reads its own Event
			// list, so events can appear both on the location and inside each of its states.
			foreach (IDataReader temp in reader.Nodes("KeyState"))
			{
				obj.KeyState.Add((MapNormalInfo)MapModelFormatter.MapNormalInfoTypeInfo.Read(temp));
			}

			obj.Light = ObjectType.ReadString(reader.Node("Light"));
			// NpcList items are read through MapNpcLocationTypeInfo and appended in stored order.
			foreach (IDataReader temp in reader.Nodes("NpcList"))
			{
				obj.NpcList.Add((MapNpcLocation)MapModelFormatter.MapNpcLocationTypeInfo.Read(temp));
			}

			return obj;
		}

		/// <summary>
		/// 写入数据到数据写入器
		/// </summary>
		/// <param name="writer">目标数据写入器</param>
		/// <param name="value">数据对象</param>
		public static void WriteMapNormalLocation(IDataWriter writer, object value)
		{
			// A null or wrong-typed value writes no nodes.
			MapNormalLocation obj = value as MapNormalLocation;
			if (obj == null)
			{
				return;
			}

			ObjectType.WriteBoolean(writer.Node("IsObstable"), obj.IsObstable);
			ObjectType.WriteBoolean(writer.Node("IsUnClick"), obj.IsUnClick);
			ObjectType.WriteString(writer.Node("Icon"), obj.Icon);
			// A null list is written as a zero-length array, so reading the data back yields an
			// empty list and not null.
			if (obj.Event != null)
			{
				IDataArrayWriter temp_Event = writer.Nodes("Event", obj.Event.Count);
				foreach (MapNormalEventInfo item in obj.Event)
				{
					MapModelFormatter.MapNormalEventInfoTypeInfo.Write(temp_Event.Item(), item);
				}
				temp_Event.Finish();
			}
			else
			{
				writer.Nodes("Event", 0).Finish();
			}

			ObjectType.WriteString(writer.Node("Action"), obj.Action);
			ObjectType.WriteInt32(writer.Node("AnimResCount"), obj.AnimResCount);
			// KeyState is written with the same count, Item and Finish sequence, and each state
			// writes its own nested fields.
			if (obj.KeyState != null)
			{
				IDataArrayWriter temp_KeyState = writer.Nodes("KeyState", obj.KeyState.Count);
				foreach (MapNormalInfo item in obj.KeyState)
				{
					MapModelFormatter.MapNormalInfoTypeInfo.Write(temp_KeyState.Item(), item);
				}
				temp_KeyState.Finish();
			}
			else
			{
				writer.Nodes("KeyState", 0).Finish();
			}

			ObjectType.WriteString(writer.Node("Light"), obj.Light);
			// NpcList follows the same counted-array sequence; here too a null list is stored as
			// zero length.
			if (obj.NpcList != null)
			{
				IDataArrayWriter temp_NpcList = writer.Nodes("NpcList", obj.NpcList.Count);
				foreach (MapNpcLocation item in obj.NpcList)
				{
					MapModelFormatter.MapNpcLocationTypeInfo.Write(temp_NpcList.Item(), item);
				}
				temp_NpcList.Finish();
			}
			else
			{
				writer.Nodes("NpcList", 0).Finish();
			}
		}

		/// <summary>
		/// 克隆object
		/// </summary>
		/// <param name="source">源对象</param>
		/// <param name="target">目标对象</param>
		/// <returns>克隆的对象，创建新的对象如果目标对象为null</returns>
		public static object CloneMapNormalLocation(object source, object target, bool autoNew)
		{
			// A null source gives a new default location with three empty lists when autoNew is
			// true, and null otherwise.
			if (source == null)
			{
				if (autoNew)
				{
					return new MapNormalLocation();
				}
				else
				{
					return null;
				}
			}

			MapNormalLocation type = (MapNormalLocation)source;
			// A given target is overwritten in place and returned; otherwise a new location is
			// created.
			MapNormalLocation result = target != null ? (MapNormalLocation)target : new MapNormalLocation();
			
			result.IsObstable = type.IsObstable;
			result.IsUnClick = type.IsUnClick;
			result.Icon = type.Icon;
			// Clearing before refilling stops a reused target from keeping its previous events.
			result.Event.Clear();
			foreach (MapNormalEventInfo item in type.Event)
			{
				result.Event.Add((MapNormalEventInfo)MapModelFormatter.MapNormalEventInfoTypeInfo.Clone(item, null, autoNew));
			}
			result.Action = type.Action;
			result.AnimResCount = type.AnimResCount;
			// Every state is cloned through the MapNormalInfo type info with a null target instead
			// of being added by reference.
			result.KeyState.Clear();
			foreach (MapNormalInfo item in type.KeyState)
			{
				result.KeyState.Add((MapNormalInfo)MapModelFormatter.MapNormalInfoTypeInfo.Clone(item, null, autoNew));
			}
			result.Light = type.Light;
			// NPC entries are rebuilt the same way, each through its type info's Clone.
			result.NpcList.Clear();
			foreach (MapNpcLocation item in type.NpcList)
			{
				result.NpcList.Add((MapNpcLocation)MapModelFormatter.MapNpcLocationTypeInfo.Clone(item, null, autoNew));
			}
			return result;
		}

		/// <summary>
		/// 比较两个Object是否相同
		/// </summary>
		public static bool ObjectEqualsMapNormalLocation(object obj1, object obj2)
		{
			// The casts throw InvalidCastException for non-null arguments of another type.
			MapNormalLocation c1 = (MapNormalLocation)obj1;
			MapNormalLocation c2 = (MapNormalLocation)obj2;

			if (c1 == null && c2 == null)
			{
				return true;
			}

			if (c1 == null || c2 == null)
			{
				return false;
			}

			if (c1.IsObstable != c2.IsObstable) return false; 
			if (c1.IsUnClick != c2.IsUnClick) return false; 
			if (c1.Icon != c2.Icon) return false; 
			// Each list is compared by count before its items; for example, one KeyState against
			// two returns false before any state is compared.
			if (c1.Event.Count != c2.Event.Count) return false;
			for (int i = 0; i < c1.Event.Count; i++)
			{
                if (!MapModelFormatter.MapNormalEventInfoTypeInfo.ObjectEquals(c1.Event[i], c2.Event[i])) return false;
			}
			if (c1.Action != c2.Action) return false; 
			if (c1.AnimResCount != c2.AnimResCount) return false; 
			if (c1.KeyState.Count != c2.KeyState.Count) return false;
			for (int i = 0; i < c1.KeyState.Count; i++)
			{
                if (!MapModelFormatter.MapNormalInfoTypeInfo.ObjectEquals(c1.KeyState[i], c2.KeyState[i])) return false;
			}
			if (c1.Light != c2.Light) return false; 
			if (c1.NpcList.Count != c2.NpcList.Count) return false;
			for (int i = 0; i < c1.NpcList.Count; i++)
			{
                // Items are matched by position, so identical NPC entries in a different order
                // make the locations unequal.
                if (!MapModelFormatter.MapNpcLocationTypeInfo.ObjectEquals(c1.NpcList[i], c2.NpcList[i])) return false;
			}

			return true;
		}

		/// <summary>
		/// 交换数据
		/// </summary>
		public static void ExchangeMapNormalLocation(object obj, IExchange ex)
		{
			MapNormalLocation type = obj as MapNormalLocation;
			if (type == null)
			{
				return;
			}
			
			type.IsObstable = (bool)ex.Exchange("IsObstable", type.IsObstable);
			type.IsUnClick = (bool)ex.Exchange("IsUnClick", type.IsUnClick);
			type.Icon = (string)ex.Exchange("Icon", type.Icon);
			// Exchange can replace each list reference as a whole, including with a different list
			// object.
			type.Event = (List<MapNormalEventInfo>)ex.Exchange("Event", type.Event);
			type.Action = (string)ex.Exchange("Action", type.Action);
			type.AnimResCount = (int)ex.Exchange("AnimResCount", type.AnimResCount);
			type.KeyState = (List<MapNormalInfo>)ex.Exchange("KeyState", type.KeyState);
			type.Light = (string)ex.Exchange("Light", type.Light);
			type.NpcList = (List<MapNpcLocation>)ex.Exchange("NpcList", type.NpcList);

		}
	}
}
