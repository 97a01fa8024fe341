/*
 * Carries eight integer prices keyed by time span, from Morning and Night through Min, Hour, Day,
 * Week, Month and Year, and supplies static helpers for the Melvitor data layer. Read creates a
 * new object and fills every field from a node of the same name. Write emits those eight nodes in
 * the same order, so stored data round-trips as long as both sides keep the names in step. Clone,
 * ObjectEquals and Exchange each walk the same eight fields, so adding a field means touching all
 * five helpers. Nothing here checks ranges or relations between the fields, such as Hour against
 * Day; each value is carried as stored.
 */
using System.Linq;
using Melvitor.Rex;
using Melvitor;

namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// 各种类型活动点的单价
    /// </summary>
	public class ActionPointUnits
    {
		/// <summary>
		/// 上午
		/// </summary>
		public int Morning;

		/// <summary>
		/// 下午
		/// </summary>
		public int Night;

		/// <summary>
		/// 1分钟
		/// </summary>
		public int Min;

		/// <summary>
		/// 1小时
		/// </summary>
		public int Hour;

		/// <summary>
		/// 每天
		/// </summary>
		public int Day;

		/// <summary>
		/// 每周
		/// </summary>
		public int Week;

		/// <summary>
		/// 每月
		/// </summary>
		public int Month;

		/// <summary>
		/// 每年
		/// </summary>
		public int Year;


		#region Serialize Methods

		/// <summary>
		/// 读取
		/// </summary>
		/// <param name="reader">数据读取器</param>
		/// <returns>读取的对象</returns>
		public static object ReadActionPointUnits(IDataReader reader)
        {
            // Every field is read independently; the nodes are looked up by name, and each one is
            // parsed with ReadInt32.
            ActionPointUnits value = new ActionPointUnits();
			value.Morning = ObjectType.ReadInt32(reader.Node("Morning"));
			value.Night = ObjectType.ReadInt32(reader.Node("Night"));
			value.Min = ObjectType.ReadInt32(reader.Node("Min"));
			value.Hour = ObjectType.ReadInt32(reader.Node("Hour"));
			value.Day = ObjectType.ReadInt32(reader.Node("Day"));
			value.Week = ObjectType.ReadInt32(reader.Node("Week"));
			value.Month = ObjectType.ReadInt32(reader.Node("Month"));
			value.Year = ObjectType.ReadInt32(reader.Node("Year"));
            return value;
        }

		/// <summary>
		/// 写入
		/// </summary>
		/// <param name="writer">数据写入器</param>
		/// <param name="value">需要写入的对象</param>
		public static void WriteActionPointUnits(IDataWriter writer, object value)
        {
            // When value is null or of another type, the cast gives null and the method returns
            // without emitting any node.
            ActionPointUnits target = value as ActionPointUnits;
            if (target == null)
            {
                return;
            }
			// The node names written here must match the ones Read looks up, field for field, or a
			// saved record will not read back into the same values.
			ObjectType.WriteInt32(writer.Node("Morning"), target.Morning);
			ObjectType.WriteInt32(writer.Node("Night"), target.Night);
			ObjectType.WriteInt32(writer.Node("Min"), target.Min);
			ObjectType.WriteInt32(writer.Node("Hour"), target.Hour);
			ObjectType.WriteInt32(writer.Node("Day"), target.Day);
			ObjectType.WriteInt32(writer.Node("Week"), target.Week);
			ObjectType.WriteInt32(writer.Node("Month"), target.Month);
			ObjectType.WriteInt32(writer.Node("Year"), target.Year);
        }

		#endregion //Serialize Methods

		#region Deserialize Methods

		/// <summary>
		/// 克隆
		/// </summary>
		/// <param name="source">源对象</param>
		/// <param name="target">目标对象，如果目标对象为空，则创建一个新的</param>
		/// <param name="autoNew">如源对象为空，是否创建一个新的对象</param>
		/// <returns>操作后的对象</returns>
		public static object CloneActionPointUnits(object source, object target, bool autoNew)
        {
            // A null source yields either an all-zero object or null, depending on autoNew; in
            // both cases the target argument is not touched.
            if (source == null)
            {
                if (autoNew)
                {
                    return new ActionPointUnits();
                }
                else
                {
                    return null;
                }
            }

            ActionPointUnits src = source as ActionPointUnits;
            // When a target is given, all eight of its fields are overwritten, for example a
            // target with Morning 9 and a source with Morning 5 and Hour 2 ends with Morning 5,
            // Hour 2, and the rest copied as well.
            ActionPointUnits tar = target != null ? target as ActionPointUnits : new ActionPointUnits();

			tar.Morning = src.Morning;
			tar.Night = src.Night;
			tar.Min = src.Min;
			tar.Hour = src.Hour;
			tar.Day = src.Day;
			tar.Week = src.Week;
			tar.Month = src.Month;
			tar.Year = src.Year;
            return tar;
        }

		/// <summary>
		/// 是否相等
		/// </summary>
		/// <param name="obj1">对象1</param>
		/// <param name="obj2">对象2</param>
		/// <returns></returns>
		public static bool ObjectEqualsActionPointUnits(object obj1, object obj2)
        {
            ActionPointUnits v1 = obj1 as ActionPointUnits;
            ActionPointUnits v2 = obj2 as ActionPointUnits;

            // Two nulls compare equal; objects of another type also become null through the as
            // cast and are handled the same way.
            if (v1 == null && v2 == null)
            {
                return true;
            }

            if (v1 == null || v2 == null)
            {
                return false;
            }
			// The comparison stops at the first field that differs, so two objects equal in seven
			// fields but not in Year still return false, only later.
			if (v1.Morning != v2.Morning) return false;
			if (v1.Night != v2.Night) return false;
			if (v1.Min != v2.Min) return false;
			if (v1.Hour != v2.Hour) return false;
			if (v1.Day != v2.Day) return false;
			if (v1.Week != v2.Week) return false;
			if (v1.Month != v2.Month) return false;
			if (v1.Year != v2.Year) return false;
            return true;
        }

		/// <summary>
		/// 导出
		/// </summary>
		/// <param name="obj">对象</param>
		/// <param name="ex">导出器</param>
		public static void ExchangeActionPointUnits(object obj, IExchange ex)
        {
            ActionPointUnits value = obj as ActionPointUnits;
            if (value == null)
            {
                return;
            }
			// Each field is handed to the exchanger by name and replaced with its result cast to
			// int, so the exchanger can both read and change every price.
			value.Morning = (int)(ex.Exchange("Morning", value.Morning));
			value.Night = (int)(ex.Exchange("Night", value.Night));
			value.Min = (int)(ex.Exchange("Min", value.Min));
			value.Hour = (int)(ex.Exchange("Hour", value.Hour));
			value.Day = (int)(ex.Exchange("Day", value.Day));
			value.Week = (int)(ex.Exchange("Week", value.Week));
			value.Month = (int)(ex.Exchange("Month", value.Month));
			value.Year = (int)(ex.Exchange("Year", value.Year));
        }

		#endregion //Deserialize Methods
    }
}
