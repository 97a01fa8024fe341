/*
 * Holds one monster entry: a key into stored monster data and a minimum and a maximum count, with
 * static routines that read, write, clone, compare and exchange it by field name. Every field is a
 * string or an int, so cloning is a plain field copy with no nested objects to delegate.
 */
using Melvitor;
using Melvitor.Synchonizing;
using ZalreRen.Models.MonsterModel;

namespace ZalreRen.Models.MapModels
{
	/// <summary>
	/// 地图怪物条目
	///</summary>
	[Class("MapMonsterItem", CNL.Chinese, "MapMonsterItem", "Model", "MapModels")]
	public partial class MapMonsterItem
	{
		/// <summary>
		/// 怪物数据表数据
		///</summary> 
		[Field("Monster", CNL.Chinese, "怪物", "怪物数据表数据", null, FieldEditorType.DataDefault)]
		public string Monster;

		/// <summary>
		/// 怪物数量最少值
		///</summary> 
		[Field("ValueMin", CNL.Chinese, "怪物数量最少值", "怪物数量最少值", null, null)]
		public int ValueMin;

		/// <summary>
		/// 怪物数量最多值
		///</summary> 
		[Field("ValueMax", CNL.Chinese, "怪物数量最多值", "怪物数量最多值", null, null)]
		public int ValueMax;

		/// <summary>
		/// 取得 怪物 数据对象
		/// </summary>
		/// <returns></returns>
		public MonsterInfo GetMonsterObject()
		{
			// Resolves the Monster key as a MonsterInfo; the as cast returns null when the stored
			// object has another type.
			return (DataStorage.GetObject(Monster, typeof(MonsterInfo))) as MonsterInfo;
		}

		/// <summary>
		/// 从数据读取器中读取内容
		/// </summary>
		/// <param name="reader">数据读取器</param>
		/// <returns></returns>
		public static object ReadMapMonsterItem(IDataReader reader)
		{
			MapMonsterItem obj = new MapMonsterItem();
			obj.Monster = ObjectType.ReadString(reader.Node("Monster"));
			// ValueMin and ValueMax are not checked against each other here; a read of 5 and 3 is
			// stored as given.
			obj.ValueMin = ObjectType.ReadInt32(reader.Node("ValueMin"));
			obj.ValueMax = ObjectType.ReadInt32(reader.Node("ValueMax"));

			return obj;
		}

		/// <summary>
		/// 写入数据到数据写入器
		/// </summary>
		/// <param name="writer">目标数据写入器</param>
		/// <param name="value">数据对象</param>
		public static void WriteMapMonsterItem(IDataWriter writer, object value)
		{
			// A null or wrong-typed value writes nothing.
			MapMonsterItem obj = value as MapMonsterItem;
			if (obj == null)
			{
				return;
			}

			ObjectType.WriteString(writer.Node("Monster"), obj.Monster);
			ObjectType.WriteInt32(writer.Node("ValueMin"), obj.ValueMin);
			ObjectType.WriteInt32(writer.Node("ValueMax"), obj.ValueMax);
		}

		/// <summary>
		/// 克隆object
		/// </summary>
		/// <param name="source">源对象</param>
		/// <param name="target">目标对象</param>
		/// <returns>克隆的对象，创建新的对象如果目标对象为null</returns>
		public static object CloneMapMonsterItem(object source, object target, bool autoNew)
		{
			// With a null source and autoNew true, the result is a new item whose Monster is null
			// and whose counts are both 0; with autoNew false, the result is null.
			if (source == null)
			{
				if (autoNew)
				{
					return new MapMonsterItem();
				}
				else
				{
					return null;
				}
			}

			MapMonsterItem type = (MapMonsterItem)source;
			// A non-null target is filled in place and returned; the cast throws if that target is
			// another type.
			MapMonsterItem result = target != null ? (MapMonsterItem)target : new MapMonsterItem();
			
			result.Monster = type.Monster;
			result.ValueMin = type.ValueMin;
			result.ValueMax = type.ValueMax;
			return result;
		}

		/// <summary>
		/// 比较两个Object是否相同
		/// </summary>
		public static bool ObjectEqualsMapMonsterItem(object obj1, object obj2)
		{
			// The casts throw InvalidCastException for non-null arguments of another type.
			MapMonsterItem c1 = (MapMonsterItem)obj1;
			MapMonsterItem c2 = (MapMonsterItem)obj2;

			if (c1 == null && c2 == null)
			{
				return true;
			}

			if (c1 == null || c2 == null)
			{
				return false;
			}

			if (c1.Monster != c2.Monster) return false; 
			if (c1.ValueMin != c2.ValueMin) return false; 
			if (c1.ValueMax != c2.ValueMax) return false; 

			return true;
		}

		/// <summary>
		/// 交换数据
		/// </summary>
		public static void ExchangeMapMonsterItem(object obj, IExchange ex)
		{
			MapMonsterItem type = obj as MapMonsterItem;
			if (type == null)
			{
				return;
			}
			
			type.Monster = (string)ex.Exchange("Monster", type.Monster);
			// The returned value is unboxed with (int), so Exchange must return a boxed int for
			// both count fields; a null return throws here.
			type.ValueMin = (int)ex.Exchange("ValueMin", type.ValueMin);
			type.ValueMax = (int)ex.Exchange("ValueMax", type.ValueMax);

		}
	}
}
