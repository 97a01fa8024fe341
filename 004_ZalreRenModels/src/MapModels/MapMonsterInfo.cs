/*
 * Holds one map monster entry: two string keys into stored data, a show condition, a hide
 * condition and a light key, together with static routines to read, write, clone, compare and
 * exchange it. Read builds a new instance from named reader nodes, and Write emits the same node
 * names in the same order. The key strings must stay identical across Read, Write and Exchange, or
 * a round trip drops the renamed field. The Get methods resolve the stored keys through
 * DataStorage when called, so the object itself keeps only key strings. Both conditions are nested
 * objects handled by MapModelFormatter.MapLimitInfoTypeInfo rather than copied here.
 */
using Melvitor;
using Melvitor.Synchonizing;
using ZalreRen.Models.MonsterModel;
using ZalreRen.Models.ViewModels;
using ZalreRen.Models.ZoneModel;

namespace ZalreRen.Models.MapModels
{
	/// <summary>
	/// 地图怪物
	///</summary>
	[Class("MapMonster", CNL.Chinese, "MapMonster", "Model", "MapModels")]
	public partial class MapMonsterInfo
	{
		/// <summary>
		/// 怪物分组表数据
		///</summary> 
		[Field("Monster", CNL.Chinese, "怪物", "怪物分组表数据", null, FieldEditorType.DataDefault)]
		public string Monster;

		/// <summary>
		/// 地图怪物分组表数据
		///</summary> 
		[Field("MapMonster", CNL.Chinese, "地图怪物", "地图怪物分组表数据", null, FieldEditorType.DataDefault)]
		public string MapMonster;

		/// <summary>
		/// 显示条件
		///</summary> 
		[Field("ShowCondition", CNL.Chinese, "显示条件", "显示条件", null, FieldEditorType.DataDefault)]
		public MapLimitInfo ShowCondition;

		/// <summary>
		/// 不显示条件
		///</summary> 
		[Field("UnShowCondition", CNL.Chinese, "不显示条件", "不显示条件", null, FieldEditorType.DataDefault)]
		public MapLimitInfo UnShowCondition;

		/// <summary>
		/// 光效
		///</summary> 
		[Field("Light", CNL.Chinese, "光效", "光效", null, FieldEditorType.DataDefault)]
		public string Light;

		/// <summary>
		/// 取得 怪物 数据对象
		/// </summary>
		/// <returns></returns>
		public ZoneInfo GetMonsterObject()
		{
			// The Monster key is looked up as a ZoneInfo. The as cast yields null when the stored
			// object is not a ZoneInfo, so callers have to check the result for null.
			return (DataStorage.GetObject(Monster, typeof(ZoneInfo))) as ZoneInfo;
		}

		/// <summary>
		/// 取得 地图怪物 数据对象
		/// </summary>
		/// <returns></returns>
		public MapMonsterZoneInfo GetMapMonsterObject()
		{
			return (DataStorage.GetObject(MapMonster, typeof(MapMonsterZoneInfo))) as MapMonsterZoneInfo;
		}

		/// <summary>
		/// 取得 光效 数据对象
		/// </summary>
		/// <returns></returns>
		public LightConfigInfo GetLightObject()
		{
			return (DataStorage.GetObject(Light, typeof(LightConfigInfo))) as LightConfigInfo;
		}

		/// <summary>
		/// 从数据读取器中读取内容
		/// </summary>
		/// <param name="reader">数据读取器</param>
		/// <returns></returns>
		public static object ReadMapMonsterInfo(IDataReader reader)
		{
			MapMonsterInfo obj = new MapMonsterInfo();
			obj.Monster = ObjectType.ReadString(reader.Node("Monster"));
			obj.MapMonster = ObjectType.ReadString(reader.Node("MapMonster"));
			// Both conditions are read by the shared MapLimitInfo type info, so their node layout
			// is defined there and not in this method.
			obj.ShowCondition = (MapLimitInfo)MapModelFormatter.MapLimitInfoTypeInfo.Read(reader.Node("ShowCondition"));
			obj.UnShowCondition = (MapLimitInfo)MapModelFormatter.MapLimitInfoTypeInfo.Read(reader.Node("UnShowCondition"));
			obj.Light = ObjectType.ReadString(reader.Node("Light"));

			return obj;
		}

		/// <summary>
		/// 写入数据到数据写入器
		/// </summary>
		/// <param name="writer">目标数据写入器</param>
		/// <param name="value">数据对象</param>
		public static void WriteMapMonsterInfo(IDataWriter writer, object value)
		{
			// A null value, or a value of another type, writes no nodes at all rather than empty
			// ones.
			MapMonsterInfo obj = value as MapMonsterInfo;
			if (obj == null)
			{
				return;
			}

			ObjectType.WriteString(writer.Node("Monster"), obj.Monster);
			ObjectType.WriteString(writer.Node("MapMonster"), obj.MapMonster);
			MapModelFormatter.MapLimitInfoTypeInfo.Write(writer.Node("ShowCondition"), obj.ShowCondition);
			MapModelFormatter.MapLimitInfoTypeInfo.Write(writer.Node("UnShowCondition"), obj.UnShowCondition);
			ObjectType.WriteString(writer.Node("Light"), obj.Light);
		}

		/// <summary>
		/// 克隆object
		/// </summary>
		/// <param name="source">源对象</param>
		/// <param name="target">目标对象</param>
		/// <returns>克隆的对象，创建新的对象如果目标对象为null</returns>
		public static object CloneMapMonsterInfo(object source, object target, bool autoNew)
		{
			// A null source gives a fresh default instance when autoNew is true, and null
			// otherwise; for example, CloneMapMonsterInfo(null, x, false) returns null and leaves
			// x unchanged.
			if (source == null)
			{
				if (autoNew)
				{
					return new MapMonsterInfo();
				}
				else
				{
					return null;
				}
			}

			MapMonsterInfo type = (MapMonsterInfo)source;
			// A given target is overwritten in place and returned, so the caller keeps its object
			// identity; without a target, a new instance receives the copy.
			MapMonsterInfo result = target != null ? (MapMonsterInfo)target : new MapMonsterInfo();
			
			result.Monster = type.Monster;
			result.MapMonster = type.MapMonster;
			// Each condition goes through the type info's Clone with a null target. The target's
			// existing condition object is therefore not reused; it is replaced by whatever that
			// Clone returns.
			result.ShowCondition = (MapLimitInfo)MapModelFormatter.MapLimitInfoTypeInfo.Clone(type.ShowCondition, null, autoNew);
			result.UnShowCondition = (MapLimitInfo)MapModelFormatter.MapLimitInfoTypeInfo.Clone(type.UnShowCondition, null, autoNew);
			result.Light = type.Light;

			return result;
		}

		/// <summary>
		/// 比较两个Object是否相同
		/// </summary>
		public static bool ObjectEqualsMapMonsterInfo(object obj1, object obj2)
		{
			// These direct casts throw InvalidCastException if either argument is a non-null
			// object of another type; null arguments pass through to the checks below.
			MapMonsterInfo c1 = (MapMonsterInfo)obj1;
			MapMonsterInfo c2 = (MapMonsterInfo)obj2;

			if (c1 == null && c2 == null)
			{
				return true;
			}

			if (c1 == null || c2 == null)
			{
				return false;
			}

			// String != compares content, so separately built keys with the same text count as
			// equal; the first differing field ends the comparison.
			if (c1.Monster != c2.Monster) return false; 
			if (c1.MapMonster != c2.MapMonster) return false; 
			if (!MapModelFormatter.MapLimitInfoTypeInfo.ObjectEquals(c1.ShowCondition, c2.ShowCondition)) return false; 
			if (!MapModelFormatter.MapLimitInfoTypeInfo.ObjectEquals(c1.UnShowCondition, c2.UnShowCondition)) return false; 
			if (c1.Light != c2.Light) return false; 

			return true;
		}

		/// <summary>
		/// 交换数据
		/// </summary>
		public static void ExchangeMapMonsterInfo(object obj, IExchange ex)
		{
			MapMonsterInfo type = obj as MapMonsterInfo;
			if (type == null)
			{
				return;
			}
			
			// Each field is handed out under its key name and replaced by whatever Exchange
			// returns, so one call can both read and overwrite the object; each cast requires the
			// returned value to have the field's type.
			type.Monster = (string)ex.Exchange("Monster", type.Monster);
			type.MapMonster = (string)ex.Exchange("MapMonster", type.MapMonster);
			type.ShowCondition = (MapLimitInfo)ex.Exchange("ShowCondition", type.ShowCondition);
			type.UnShowCondition = (MapLimitInfo)ex.Exchange("UnShowCondition", type.UnShowCondition);
			type.Light = (string)ex.Exchange("Light", type.Light);

		}
	}
}
