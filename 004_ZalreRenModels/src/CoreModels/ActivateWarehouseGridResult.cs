/*
 * Carries the outcome of activating a warehouse slot: the slot index and grid, the total slot
 * count after activation. It also provides static Melvitor helpers. Read and Write use the node
 * names "index" and "grid", and Clone, ObjectEquals and Exchange handle both fields in the same
 * order. These helpers do not check that grid is consistent with index; both are copied as they
 * are. For example, a result with index 3 and grid 7 reads, clones and compares as exactly those
 * two numbers.
 */
namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// 激活完成
    /// </summary>
	public class ActivateWarehouseGridResult
    {
		/// <summary>
		/// 格子编号
		/// </summary>
		public int index;

		/// <summary>
		/// 激活完成后的总格子数
		/// </summary>
		public int grid;


		#region Serialize Methods

		/// <summary>
		/// 读取
		/// </summary>
		/// <param name="reader">数据读取器</param>
		/// <returns>读取的对象</returns>
		public static object ReadActivateWarehouseGridResult(Melvitor.IDataReader reader)
        {
            // Each call creates a new result object and reads both integers by node name.
            ActivateWarehouseGridResult value = new ActivateWarehouseGridResult();
			value.index = Melvitor.ObjectType.ReadInt32(reader.Node("index"));
			value.grid = Melvitor.ObjectType.ReadInt32(reader.Node("grid"));
            return value;
        }

		/// <summary>
		/// 写入
		/// </summary>
		/// <param name="writer">数据写入器</param>
		/// <param name="value">需要写入的对象</param>
		public static void WriteActivateWarehouseGridResult(Melvitor.IDataWriter writer, object value)
        {
            // A null value, or one of another type, is skipped without writing any node.
            ActivateWarehouseGridResult target = value as ActivateWarehouseGridResult;
            if (target == null)
            {
                return;
            }
			Melvitor.ObjectType.WriteInt32(writer.Node("index"), target.index);
			Melvitor.ObjectType.WriteInt32(writer.Node("grid"), target.grid);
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
		public static object CloneActivateWarehouseGridResult(object source, object target, bool autoNew)
        {
            // When the source is null, autoNew selects a zeroed object or null, and the target is
            // left unused.
            if (source == null)
            {
                if (autoNew)
                {
                    return new ActivateWarehouseGridResult();
                }
                else
                {
                    return null;
                }
            }

            ActivateWarehouseGridResult src = source as ActivateWarehouseGridResult;
            // Both fields of a supplied target are overwritten, and that target is the returned
            // object.
            ActivateWarehouseGridResult tar = target != null ? target as ActivateWarehouseGridResult : new ActivateWarehouseGridResult();

			tar.index = src.index;
			tar.grid = src.grid;
            return tar;
        }

		/// <summary>
		/// 是否相等
		/// </summary>
		/// <param name="obj1">对象1</param>
		/// <param name="obj2">对象2</param>
		/// <returns></returns>
		public static bool ObjectEqualsActivateWarehouseGridResult(object obj1, object obj2)
        {
            ActivateWarehouseGridResult v1 = obj1 as ActivateWarehouseGridResult;
            ActivateWarehouseGridResult v2 = obj2 as ActivateWarehouseGridResult;

            // Two nulls are equal; after the as cast, an object of another type behaves like null.
            if (v1 == null && v2 == null)
            {
                return true;
            }

            if (v1 == null || v2 == null)
            {
                return false;
            }
			// Two results are equal only when both index and grid match; for example, index 3 with
			// grid 7 differs from index 3 with grid 8.
			if (v1.index != v2.index) return false;
			if (v1.grid != v2.grid) return false;
            return true;
        }

		/// <summary>
		/// 导出
		/// </summary>
		/// <param name="obj">对象</param>
		/// <param name="ex">导出器</param>
		public static void ExchangeActivateWarehouseGridResult(object obj, Melvitor.IExchange ex)
        {
            ActivateWarehouseGridResult value = obj as ActivateWarehouseGridResult;
            if (value == null)
            {
                return;
            }
			// Both fields take the exchanger's returned values, cast back to int.
			value.index = (int)(ex.Exchange("index", value.index));
			value.grid = (int)(ex.Exchange("grid", value.grid));
        }

		#endregion //Deserialize Methods
    }
}
