/*
 * Holds the two integers Hours and Steps, and provides static helpers that move them through the
 * Melvitor data layer. Read builds a fresh object from named nodes, and Write emits the same two
 * node names, so a written value can be read back. Clone copies the fields into a given or new
 * instance, ObjectEquals compares them one by one, and Exchange routes each field through an
 * IExchange and keeps what it returns. Renaming a node string on only the read side or only the
 * write side breaks that round trip.
 */
namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// 消耗动作点刷新时间或步伐数
    /// </summary>
	public class ActPointMoveRefresh
    {
		/// <summary>
		/// 动作点用于刷新的时间 单位小时
		/// </summary>
		public int Hours;

		/// <summary>
		/// 动作点用于刷新的步伐数
		/// </summary>
		public int Steps;


		#region Serialize Methods

		/// <summary>
		/// 读取
		/// </summary>
		/// <param name="reader">数据读取器</param>
		/// <returns>读取的对象</returns>
		public static object ReadActPointMoveRefresh(Melvitor.IDataReader reader)
        {
            // A new instance is made on every call, so reading never alters an existing object;
            // each field comes only from its own node through ReadInt32.
            ActPointMoveRefresh value = new ActPointMoveRefresh();
			value.Hours = Melvitor.ObjectType.ReadInt32(reader.Node("Hours"));
			value.Steps = Melvitor.ObjectType.ReadInt32(reader.Node("Steps"));
            return value;
        }

		/// <summary>
		/// 写入
		/// </summary>
		/// <param name="writer">数据写入器</param>
		/// <param name="value">需要写入的对象</param>
		public static void WriteActPointMoveRefresh(Melvitor.IDataWriter writer, object value)
        {
            // The as cast turns null, or an object of another type, into null, and in that case
            // nothing is written, not even empty nodes.
            ActPointMoveRefresh target = value as ActPointMoveRefresh;
            if (target == null)
            {
                return;
            }
			Melvitor.ObjectType.WriteInt32(writer.Node("Hours"), target.Hours);
			Melvitor.ObjectType.WriteInt32(writer.Node("Steps"), target.Steps);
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
		public static object CloneActPointMoveRefresh(object source, object target, bool autoNew)
        {
            // With no source, autoNew chooses between a default object, with Hours and Steps both
            // 0, and null; the target argument plays no part on this path.
            if (source == null)
            {
                if (autoNew)
                {
                    return new ActPointMoveRefresh();
                }
                else
                {
                    return null;
                }
            }

            ActPointMoveRefresh src = source as ActPointMoveRefresh;
            // A supplied target is overwritten in place and that same instance is returned, so
            // anyone already holding it sees the copied values.
            ActPointMoveRefresh tar = target != null ? target as ActPointMoveRefresh : new ActPointMoveRefresh();

			tar.Hours = src.Hours;
			tar.Steps = src.Steps;
            return tar;
        }

		/// <summary>
		/// 是否相等
		/// </summary>
		/// <param name="obj1">对象1</param>
		/// <param name="obj2">对象2</param>
		/// <returns></returns>
		public static bool ObjectEqualsActPointMoveRefresh(object obj1, object obj2)
        {
            ActPointMoveRefresh v1 = obj1 as ActPointMoveRefresh;
            ActPointMoveRefresh v2 = obj2 as ActPointMoveRefresh;

            // Two nulls count as equal, and because the as cast yields null for any other type,
            // two objects that are not of this class also land here.
            if (v1 == null && v2 == null)
            {
                return true;
            }

            if (v1 == null || v2 == null)
            {
                return false;
            }
			if (v1.Hours != v2.Hours) return false;
			if (v1.Steps != v2.Steps) return false;
            return true;
        }

		/// <summary>
		/// 导出
		/// </summary>
		/// <param name="obj">对象</param>
		/// <param name="ex">导出器</param>
		public static void ExchangeActPointMoveRefresh(object obj, Melvitor.IExchange ex)
        {
            ActPointMoveRefresh value = obj as ActPointMoveRefresh;
            if (value == null)
            {
                return;
            }
			// Whatever the exchanger returns becomes the new field value, cast back to int, so an
			// exchanger that hands back its input leaves the object unchanged.
			value.Hours = (int)(ex.Exchange("Hours", value.Hours));
			value.Steps = (int)(ex.Exchange("Steps", value.Steps));
        }

		#endregion //Deserialize Methods
    }
}
