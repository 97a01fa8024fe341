/*
 * Describes one cell of an activity calendar: TaskOpen and TimeOpen flags, plus info, a string key
 * that can be resolved to an ActivityValendarInfo through Melvitor.DataStorage. Static helpers
 * read, write, clone, compare and exchange the three stored fields, in the order TaskOpen, info,
 * TimeOpen. Only the key is stored and copied, so two cells with the same key refer to the same
 * activity record, which is resolved only when GetinfoObject is called. The two flags are separate
 * fields, and none of these helpers set one from the other.
 */
namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// 活动内容信息
    /// </summary>
	public class ActivityValendarCellData
    {
		/// <summary>
		/// 是否开启任务
		/// </summary>
		public bool TaskOpen;

		/// <summary>
		/// 活动详细信息
		/// </summary>
		public string info;

        /// <summary>
        /// 活动详细信息操作
        /// </summary>
		public ActivityValendarInfo GetinfoObject() { return Melvitor.DataStorage.GetObject(info, typeof(ActivityValendarInfo)) as ActivityValendarInfo; }

		/// <summary>
		/// 是否开启这个时间段
		/// </summary>
		public bool TimeOpen;


		#region Serialize Methods

		/// <summary>
		/// 读取
		/// </summary>
		/// <param name="reader">数据读取器</param>
		/// <returns>读取的对象</returns>
		public static object ReadActivityValendarCellData(Melvitor.IDataReader reader)
        {
            // A new cell is built, and the two booleans and the key are read from nodes of the
            // same names.
            ActivityValendarCellData value = new ActivityValendarCellData();
			value.TaskOpen = Melvitor.ObjectType.ReadBoolean(reader.Node("TaskOpen"));
			value.info = Melvitor.ObjectType.ReadString(reader.Node("info"));
			value.TimeOpen = Melvitor.ObjectType.ReadBoolean(reader.Node("TimeOpen"));
            return value;
        }

		/// <summary>
		/// 写入
		/// </summary>
		/// <param name="writer">数据写入器</param>
		/// <param name="value">需要写入的对象</param>
		public static void WriteActivityValendarCellData(Melvitor.IDataWriter writer, object value)
        {
            // Nothing is written when value is null or not a cell.
            ActivityValendarCellData target = value as ActivityValendarCellData;
            if (target == null)
            {
                return;
            }
			// The write order matches the read order, and the node names must match Read exactly
			// for a saved cell to round-trip.
			Melvitor.ObjectType.WriteBoolean(writer.Node("TaskOpen"), target.TaskOpen);
			Melvitor.ObjectType.WriteString(writer.Node("info"), target.info);
			Melvitor.ObjectType.WriteBoolean(writer.Node("TimeOpen"), target.TimeOpen);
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
		public static object CloneActivityValendarCellData(object source, object target, bool autoNew)
        {
            // A null source gives a cell with both flags false and a null key, or null itself,
            // depending on autoNew.
            if (source == null)
            {
                if (autoNew)
                {
                    return new ActivityValendarCellData();
                }
                else
                {
                    return null;
                }
            }

            ActivityValendarCellData src = source as ActivityValendarCellData;
            // A given target is overwritten field by field and returned; the key string is shared,
            // which is harmless because strings are immutable.
            ActivityValendarCellData tar = target != null ? target as ActivityValendarCellData : new ActivityValendarCellData();

			tar.TaskOpen = src.TaskOpen;
			tar.info = src.info;
			tar.TimeOpen = src.TimeOpen;
            return tar;
        }

		/// <summary>
		/// 是否相等
		/// </summary>
		/// <param name="obj1">对象1</param>
		/// <param name="obj2">对象2</param>
		/// <returns></returns>
		public static bool ObjectEqualsActivityValendarCellData(object obj1, object obj2)
        {
            ActivityValendarCellData v1 = obj1 as ActivityValendarCellData;
            ActivityValendarCellData v2 = obj2 as ActivityValendarCellData;

            // Two nulls are equal; objects of another type become null through the as cast and are
            // treated the same way.
            if (v1 == null && v2 == null)
            {
                return true;
            }

            if (v1 == null || v2 == null)
            {
                return false;
            }
			if (v1.TaskOpen != v2.TaskOpen) return false;
			// The key is compared by string value, so cells are equal when they point at the same
			// key, whether or not the records behind them differ.
			if (v1.info != v2.info) return false;
			if (v1.TimeOpen != v2.TimeOpen) return false;
            return true;
        }

		/// <summary>
		/// 导出
		/// </summary>
		/// <param name="obj">对象</param>
		/// <param name="ex">导出器</param>
		public static void ExchangeActivityValendarCellData(object obj, Melvitor.IExchange ex)
        {
            ActivityValendarCellData value = obj as ActivityValendarCellData;
            if (value == null)
            {
                return;
            }
			// Each field is replaced by the exchanger's result, cast back to bool or string.
			value.TaskOpen = (bool)(ex.Exchange("TaskOpen", value.TaskOpen));
			value.info = (string)(ex.Exchange("info", value.info));
			value.TimeOpen = (bool)(ex.Exchange("TimeOpen", value.TimeOpen));
        }

		#endregion //Deserialize Methods
    }
}
