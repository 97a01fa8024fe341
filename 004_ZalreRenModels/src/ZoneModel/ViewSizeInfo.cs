/*
 * Stores four integer reach values (Forward, Back, Left and Right) and provides static routines to
 * read, write, clone, compare and exchange them. Every routine handles the four values in that
 * same order and under the same node names, so a written value reads back field for field.
 */
using Melvitor;
using Melvitor.Synchonizing;
using ZalreRen.Models.CoreModels;

namespace ZalreRen.Models.ZoneModel
{
    /// <summary>
    /// 单独利用格子计算格子可视范围数据，与表现层TileSize无关
    /// </summary>
    public class ViewSizeInfo
    {
        /// <summary>
        /// None of the four values is range-checked here, so zero or negative values pass through
        /// every routine unchanged.
        /// </summary>
        public int Forward;
        public int Back;
        public int Left;
        public int Right;

        #region Serialization
        /// <summary>
        /// 从%reader%读取ViewSizeInfo
        /// </summary>
        public static object ReadViewSizeInfo(IDataReader reader)
        {
            ViewSizeInfo item = new ViewSizeInfo();
            item.Forward = ObjectType.ReadInt32(reader.Node("Forward"));
            item.Back = ObjectType.ReadInt32(reader.Node("Back"));
            item.Left = ObjectType.ReadInt32(reader.Node("Left"));
            item.Right = ObjectType.ReadInt32(reader.Node("Right"));
            return item;
        }
        /// <summary>
        /// 将%value%写到%writer%
        /// </summary>
        public static void WriteViewSizeInfo(IDataWriter writer, object value)
        {
            var item = (ViewSizeInfo)value;
            // A null value writes nothing, not even zeros.
            if (item == null) return;
            ObjectType.WriteInt32(writer.Node("Forward"), item.Forward);
            ObjectType.WriteInt32(writer.Node("Back"), item.Back);
            ObjectType.WriteInt32(writer.Node("Left"), item.Left);
            ObjectType.WriteInt32(writer.Node("Right"), item.Right);
        }
        /// <summary>
        /// 拷贝%source%到%target%
        /// </summary>
        public static object CloneViewSizeInfo(object source, object target, bool autoNew)
        {
            // With a null source, autoNew yields an all-zero ViewSizeInfo; without it, the result
            // is null.
            if (source == null) return autoNew ? new ViewSizeInfo() : null;
            ViewSizeInfo sourceTyped = (ViewSizeInfo)source;
            // A supplied target is overwritten in place and returned; otherwise a new instance
            // receives the four values.
            ViewSizeInfo targetTyped = target != null ? (ViewSizeInfo)target : new ViewSizeInfo();
            targetTyped.Forward = sourceTyped.Forward;
            targetTyped.Back = sourceTyped.Back;
            targetTyped.Left = sourceTyped.Left;
            targetTyped.Right = sourceTyped.Right;
            return targetTyped;
        }
        /// <summary>
        /// 比较%obj1%和%obj2%是否相同
        /// </summary>
        public static bool ObjectEqualsViewSizeInfo(object obj1, object obj2)
        {
            ViewSizeInfo item1 = (ViewSizeInfo)obj1;
            ViewSizeInfo item2 = (ViewSizeInfo)obj2;
            // Two instances are equal only when all four values match; for example, (2, 1, 3, 3)
            // and (2, 1, 3, 4) differ at Right, so the result is false.
            if (item1 == item2) return true;
            if (item1 == null || item2 == null) return false;
            if (item1.Forward != item2.Forward) return false;
            if (item1.Back != item2.Back) return false;
            if (item1.Left != item2.Left) return false;
            if (item1.Right != item2.Right) return false;
            return true;
        }
        /// <summary>
        /// 交换数据
        /// </summary>
        public static void ExchangeViewSizeInfo(object obj, IExchange ex)
        {
            ViewSizeInfo item = (ViewSizeInfo)obj;
            if (item == null) return;
            // Each value is replaced by the exchange's result under its own name and unboxed as
            // int, so the exchange must return an int.
            item.Forward = (int)ex.Exchange("Forward", item.Forward);
            item.Back = (int)ex.Exchange("Back", item.Back);
            item.Left = (int)ex.Exchange("Left", item.Left);
            item.Right = (int)ex.Exchange("Right", item.Right);
        }
        #endregion

    }
}
