/*
 * Describes a point that leads to another map: a map key, a data Key, a point name, and a show and
 * a hide condition, plus static routines to read, write, clone, compare and exchange it. Of the
 * three strings, only Map is resolved through DataStorage; Key and PointName stay plain text. The
 * two conditions use the same MapLimitInfo type info as the other map types, so they share one
 * stored format. Node names match between Read, Write and Exchange, and changing one side alone
 * breaks the round trip for that field.
 */
using Melvitor;
using Melvitor.Synchonizing;

namespace ZalreRen.Models.MapModels
{
	/// <summary>
	/// 下一张地图传送点
	///</summary>
	[Class("MapNextMapPointLocation", CNL.Chinese, "MapNextMapPointLocation", "Model", "MapModels")]
	public partial class MapNextMapPointLocation
	{
		/// <summary>
		/// 地图数据表数据
		///</summary> 
		[Field("Map", CNL.Chinese, "地图", "地图数据表数据", null, FieldEditorType.DataDefault)]
		public string Map;

		/// <summary>
		/// 数据Key
		///</summary> 
		[Field("Key", CNL.Chinese, "Key", "数据Key", null, null)]
		public string Key;

		/// <summary>
		/// 关联点位名称
		///</summary> 
		[Field("PointName", CNL.Chinese, "点位名称", "关联点位名称", null, null)]
		public string PointName;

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
		/// 取得 地图 数据对象
		/// </summary>
		/// <returns></returns>
		public MapConfigInfo GetMapObject()
		{
			// Resolves Map as a MapConfigInfo; the result is null when the stored object has
			// another type.
			return (DataStorage.GetObject(Map, typeof(MapConfigInfo))) as MapConfigInfo;
		}

		/// <summary>
		/// 从数据读取器中读取内容
		/// </summary>
		/// <param name="reader">数据读取器</param>
		/// <returns></returns>
		public static object ReadMapNextMapPointLocation(IDataReader reader)
		{
			MapNextMapPointLocation obj = new MapNextMapPointLocation();
			obj.Map = ObjectType.ReadString(reader.Node("Map"));
			// Key and PointName are kept as plain strings, and this class gives no lookup method
			// for either.
			obj.Key = ObjectType.ReadString(reader.Node("Key"));
			obj.PointName = ObjectType.ReadString(reader.Node("PointName"));
			// Both conditions are read through the MapLimitInfo type info, the same one that
			// writes them below.
			obj.ShowCondition = (MapLimitInfo)MapModelFormatter.MapLimitInfoTypeInfo.Read(reader.Node("ShowCondition"));
			obj.UnShowCondition = (MapLimitInfo)MapModelFormatter.MapLimitInfoTypeInfo.Read(reader.Node("UnShowCondition"));

			return obj;
		}

		/// <summary>
		/// 写入数据到数据写入器
		/// </summary>
		/// <param name="writer">目标数据写入器</param>
		/// <param name="value">数据对象</param>
		public static void WriteMapNextMapPointLocation(IDataWriter writer, object value)
		{
			// A null or wrong-typed value produces no output.
			MapNextMapPointLocation obj = value as MapNextMapPointLocation;
			if (obj == null)
			{
				return;
			}

			ObjectType.WriteString(writer.Node("Map"), obj.Map);
			ObjectType.WriteString(writer.Node("Key"), obj.Key);
			ObjectType.WriteString(writer.Node("PointName"), obj.PointName);
			MapModelFormatter.MapLimitInfoTypeInfo.Write(writer.Node("ShowCondition"), obj.ShowCondition);
			MapModelFormatter.MapLimitInfoTypeInfo.Write(writer.Node("UnShowCondition"), obj.UnShowCondition);
		}

		/// <summary>
		/// 克隆object
		/// </summary>
		/// <param name="source">源对象</param>
		/// <param name="target">目标对象</param>
		/// <returns>克隆的对象，创建新的对象如果目标对象为null</returns>
		public static object CloneMapNextMapPointLocation(object source, object target, bool autoNew)
		{
			// A null source yields a new default point when autoNew is true, and null otherwise.
			if (source == null)
			{
				if (autoNew)
				{
					return new MapNextMapPointLocation();
				}
				else
				{
					return null;
				}
			}

			MapNextMapPointLocation type = (MapNextMapPointLocation)source;
			// A given target is overwritten in place; otherwise a new point is created.
			MapNextMapPointLocation result = target != null ? (MapNextMapPointLocation)target : new MapNextMapPointLocation();
			
			result.Map = type.Map;
			result.Key = type.Key;
			result.PointName = type.PointName;
			// The conditions go through the type info's Clone with a null target, so the target's
			// old condition objects are replaced and not reused.
			result.ShowCondition = (MapLimitInfo)MapModelFormatter.MapLimitInfoTypeInfo.Clone(type.ShowCondition, null, autoNew);
			result.UnShowCondition = (MapLimitInfo)MapModelFormatter.MapLimitInfoTypeInfo.Clone(type.UnShowCondition, null, autoNew);
			return result;
		}

		/// <summary>
		/// 比较两个Object是否相同
		/// </summary>
		public static bool ObjectEqualsMapNextMapPointLocation(object obj1, object obj2)
		{
			// The casts throw for non-null arguments of another type; nulls reach the checks
			// below.
			MapNextMapPointLocation c1 = (MapNextMapPointLocation)obj1;
			MapNextMapPointLocation c2 = (MapNextMapPointLocation)obj2;

			if (c1 == null && c2 == null)
			{
				return true;
			}

			if (c1 == null || c2 == null)
			{
				return false;
			}

			// Fields are compared in declaration order and the first mismatch returns false; for
			// example, two points that differ only in PointName fail at the third check.
			if (c1.Map != c2.Map) return false; 
			if (c1.Key != c2.Key) return false; 
			if (c1.PointName != c2.PointName) return false; 
			if (!MapModelFormatter.MapLimitInfoTypeInfo.ObjectEquals(c1.ShowCondition, c2.ShowCondition)) return false; 
			if (!MapModelFormatter.MapLimitInfoTypeInfo.ObjectEquals(c1.UnShowCondition, c2.UnShowCondition)) return false; 

			return true;
		}

		/// <summary>
		/// 交换数据
		/// </summary>
		public static void ExchangeMapNextMapPointLocation(object obj, IExchange ex)
		{
			MapNextMapPointLocation type = obj as MapNextMapPointLocation;
			if (type == null)
			{
				return;
			}
			
			// Each field is replaced by what Exchange returns under its name; each cast requires
			// that value to match the field's type.
			type.Map = (string)ex.Exchange("Map", type.Map);
			type.Key = (string)ex.Exchange("Key", type.Key);
			type.PointName = (string)ex.Exchange("PointName", type.PointName);
			type.ShowCondition = (MapLimitInfo)ex.Exchange("ShowCondition", type.ShowCondition);
			type.UnShowCondition = (MapLimitInfo)ex.Exchange("UnShowCondition", type.UnShowCondition);

		}
	}
}
