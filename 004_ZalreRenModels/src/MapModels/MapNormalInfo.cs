/*
 * Represents one state of a map object: obstacle and click flags, an icon, a list of events, an
 * action with its frame count, a KeyValue and a light key, with static routines to read, write,
 * clone, compare and exchange it. The Event list is created at construction, so Read and Clone
 * append to it without first checking for null. List items go through
 * MapModelFormatter.MapNormalEventInfoTypeInfo, and KeyValue goes through
 * CoreModelFormatter.KeyValueTypeInfo. MapNormalLocation holds a list of these states and handles
 * each one through the same pattern.
 */
using Melvitor;
using Melvitor.Synchonizing;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.ViewModels;

namespace ZalreRen.Models.MapModels
{
	/// <summary>
	/// 地图对象状态
	///</summary>
	[Class("MapNormalInfo", CNL.Chinese, "MapNormalInfo", "Model", "MapModels")]
	public partial class MapNormalInfo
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
		/// 钥匙值
		///</summary> 
		[Field("KeyValue", CNL.Chinese, "钥匙值", "钥匙值", null, FieldEditorType.DataDefault)]
		public KeyValue KeyValue;

		/// <summary>
		/// 光效
		///</summary> 
		[Field("Light", CNL.Chinese, "光效", "光效", null, FieldEditorType.DataDefault)]
		public string Light;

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
		public static object ReadMapNormalInfo(IDataReader reader)
		{
			MapNormalInfo obj = new MapNormalInfo();
			obj.IsObstable = ObjectType.ReadBoolean(reader.Node("IsObstable"));
			obj.IsUnClick = ObjectType.ReadBoolean(reader.Node("IsUnClick"));
			obj.Icon = ObjectType.ReadString(reader.Node("Icon"));
			// Each Event node is read and appended in the order it appears, so stored order
			// becomes list order; appending starts from the empty list created by the field
			// initializer.
			foreach (IDataReader temp in reader.Nodes("Event"))
			{
				obj.Event.Add((MapNormalEventInfo)MapModelFormatter.MapNormalEventInfoTypeInfo.Read(temp));
			}

			obj.Action = ObjectType.ReadString(reader.Node("Action"));
			obj.AnimResCount = ObjectType.ReadInt32(reader.Node("AnimResCount"));
			// KeyValue is read by CoreModelFormatter's type info, which defines its stored layout.
			obj.KeyValue = (KeyValue)CoreModelFormatter.KeyValueTypeInfo.Read(reader.Node("KeyValue"));
			obj.Light = ObjectType.ReadString(reader.Node("Light"));

			return obj;
		}

		/// <summary>
		/// 写入数据到数据写入器
		/// </summary>
		/// <param name="writer">目标数据写入器</param>
		/// <param name="value">数据对象</param>
		public static void WriteMapNormalInfo(IDataWriter writer, object value)
		{
			MapNormalInfo obj = value as MapNormalInfo;
			if (obj == null)
			{
				return;
			}

			ObjectType.WriteBoolean(writer.Node("IsObstable"), obj.IsObstable);
			ObjectType.WriteBoolean(writer.Node("IsUnClick"), obj.IsUnClick);
			ObjectType.WriteString(writer.Node("Icon"), obj.Icon);
			// A null Event list is written as a zero-length array, so after a write and a read it
			// comes back as an empty list instead of null.
			if (obj.Event != null)
			{
				// The array is opened with its count, then gets one Item per element, and is then
				// finished; the count and the number of Item calls agree because both come from
				// the same list.
				IDataArrayWriter temp_Event = writer.Nodes("Event", obj.Event.Count);
				foreach (MapNormalEventInfo item in obj.Event)
				{
					MapModelFormatter.MapNormalEventInfoTypeInfo.Write(temp_Event.Item(), item);
				}
				temp_Event.Finish();
			}
			else
			{
				// Finish is still called on the empty array, the same as on a filled one.
				writer.Nodes("Event", 0).Finish();
			}

			ObjectType.WriteString(writer.Node("Action"), obj.Action);
			ObjectType.WriteInt32(writer.Node("AnimResCount"), obj.AnimResCount);
			CoreModelFormatter.KeyValueTypeInfo.Write(writer.Node("KeyValue"), obj.KeyValue);
			ObjectType.WriteString(writer.Node("Light"), obj.Light);
		}

		/// <summary>
		/// 克隆object
		/// </summary>
		/// <param name="source">源对象</param>
		/// <param name="target">目标对象</param>
		/// <returns>克隆的对象，创建新的对象如果目标对象为null</returns>
		public static object CloneMapNormalInfo(object source, object target, bool autoNew)
		{
			// A null source gives a new default state with an empty Event list when autoNew is
			// true, and null otherwise.
			if (source == null)
			{
				if (autoNew)
				{
					return new MapNormalInfo();
				}
				else
				{
					return null;
				}
			}

			MapNormalInfo type = (MapNormalInfo)source;
			MapNormalInfo result = target != null ? (MapNormalInfo)target : new MapNormalInfo();
			
			result.IsObstable = type.IsObstable;
			result.IsUnClick = type.IsUnClick;
			result.Icon = type.Icon;
			// The result's Event list is cleared before it is refilled, so a reused target does
			// not keep its old events. Each event passes through the type info's Clone with a null
			// target instead of being added by reference.
			result.Event.Clear();
			foreach (MapNormalEventInfo item in type.Event)
			{
				result.Event.Add((MapNormalEventInfo)MapModelFormatter.MapNormalEventInfoTypeInfo.Clone(item, null, autoNew));
			}
			result.Action = type.Action;
			result.AnimResCount = type.AnimResCount;
			// KeyValue is cloned through its type info with a null target, so the target's
			// previous KeyValue object is replaced.
			result.KeyValue = (KeyValue)CoreModelFormatter.KeyValueTypeInfo.Clone(type.KeyValue, null, autoNew);
			result.Light = type.Light;

			return result;
		}

		/// <summary>
		/// 比较两个Object是否相同
		/// </summary>
		public static bool ObjectEqualsMapNormalInfo(object obj1, object obj2)
		{
			// The casts throw for non-null arguments of another type.
			MapNormalInfo c1 = (MapNormalInfo)obj1;
			MapNormalInfo c2 = (MapNormalInfo)obj2;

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
			// Lists are compared first by count and then position by position, so the same events
			// in another order, such as [A, B] against [B, A], are unequal.
			if (c1.Event.Count != c2.Event.Count) return false;
			for (int i = 0; i < c1.Event.Count; i++)
			{
                if (!MapModelFormatter.MapNormalEventInfoTypeInfo.ObjectEquals(c1.Event[i], c2.Event[i])) return false;
			}
			if (c1.Action != c2.Action) return false; 
			if (c1.AnimResCount != c2.AnimResCount) return false; 
			if (!CoreModelFormatter.KeyValueTypeInfo.ObjectEquals(c1.KeyValue, c2.KeyValue)) return false; 
			if (c1.Light != c2.Light) return false; 

			return true;
		}

		/// <summary>
		/// 交换数据
		/// </summary>
		public static void ExchangeMapNormalInfo(object obj, IExchange ex)
		{
			MapNormalInfo type = obj as MapNormalInfo;
			if (type == null)
			{
				return;
			}
			
			type.IsObstable = (bool)ex.Exchange("IsObstable", type.IsObstable);
			type.IsUnClick = (bool)ex.Exchange("IsUnClick", type.IsUnClick);
			type.Icon = (string)ex.Exchange("Icon", type.Icon);
			// Exchange can replace the whole Event list reference, not just its items.
			type.Event = (List<MapNormalEventInfo>)ex.Exchange("Event", type.Event);
			type.Action = (string)ex.Exchange("Action", type.Action);
			type.AnimResCount = (int)ex.Exchange("AnimResCount", type.AnimResCount);
			type.KeyValue = (KeyValue)ex.Exchange("KeyValue", type.KeyValue);
			type.Light = (string)ex.Exchange("Light", type.Light);

		}
	}
}
