/*
 * Wraps a single integer, index, that names which warehouse grid slot to activate, together with
 * the usual static helpers for the Melvitor data layer. Read and Write map the field to a node
 * called "index", and Clone, ObjectEquals and Exchange each handle just that one field. The
 * documented range 1 to 4 is not checked anywhere in these helpers, so any int passes through
 * unchanged.
 */
namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// 激活格子
    /// </summary>
	public class ActivateWarehouseGrid
    {
		/// <summary>
		/// 格子编号1~4
		/// </summary>
		public int index;


		#region Serialize Methods

		/// <summary>
		/// 读取
		/// </summary>
		/// <param name="reader">数据读取器</param>
		/// <returns>读取的对象</returns>
		public static object ReadActivateWarehouseGrid(Melvitor.IDataReader reader)
        {
            // A fresh instance is built, and its index comes from ReadInt32 on the node of the
            // same name.
            ActivateWarehouseGrid value = new ActivateWarehouseGrid();
			value.index = Melvitor.ObjectType.ReadInt32(reader.Node("index"));
            return value;
        }

		/// <summary>
		/// 写入
		/// </summary>
		/// <param name="writer">数据写入器</param>
		/// <param name="value">需要写入的对象</param>
		public static void WriteActivateWarehouseGrid(Melvitor.IDataWriter writer, object value)
        {
            // Null, or an object of another type, becomes null through the as cast, and then no
            // node is written.
            ActivateWarehouseGrid target = value as ActivateWarehouseGrid;
            if (target == null)
            {
                return;
            }
			Melvitor.ObjectType.WriteInt32(writer.Node("index"), target.index);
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
		public static object CloneActivateWarehouseGrid(object source, object target, bool autoNew)
        {
            // With a null source, autoNew decides whether the caller gets a new object with index
            // 0 or null.
            if (source == null)
            {
                if (autoNew)
                {
                    return new ActivateWarehouseGrid();
                }
                else
                {
                    return null;
                }
            }

            ActivateWarehouseGrid src = source as ActivateWarehouseGrid;
            // A supplied target receives the copied index and is itself returned, so no new object
            // is made in that case.
            ActivateWarehouseGrid tar = target != null ? target as ActivateWarehouseGrid : new ActivateWarehouseGrid();

			tar.index = src.index;
            return tar;
        }

		/// <summary>
		/// 是否相等
		/// </summary>
		/// <param name="obj1">对象1</param>
		/// <param name="obj2">对象2</param>
		/// <returns></returns>
		public static bool ObjectEqualsActivateWarehouseGrid(object obj1, object obj2)
        {
            ActivateWarehouseGrid v1 = obj1 as ActivateWarehouseGrid;
            ActivateWarehouseGrid v2 = obj2 as ActivateWarehouseGrid;

            // Both null means equal; the as cast makes foreign types count as null here too.
            if (v1 == null && v2 == null)
            {
                return true;
            }

            if (v1 == null || v2 == null)
            {
                return false;
            }
			if (v1.index != v2.index) return false;
            return true;
        }

		/// <summary>
		/// 导出
		/// </summary>
		/// <param name="obj">对象</param>
		/// <param name="ex">导出器</param>
		public static void ExchangeActivateWarehouseGrid(object obj, Melvitor.IExchange ex)
        {
            ActivateWarehouseGrid value = obj as ActivateWarehouseGrid;
            if (value == null)
            {
                return;
            }
			// The field is swapped for the exchanger's result cast to int, with no range check on
			// what comes back.
			value.index = (int)(ex.Exchange("index", value.index));
        }

		#endregion //Deserialize Methods
    }
}
