/*
 * Holds a numbered lineup of five position slots and provides static routines to read, write,
 * clone, compare and exchange it. Each routine handles Id first and then Pos1 through Pos5 in that
 * order. Every slot is passed to ZoneModelFormatter.LineupDataTypeInfo, so the format and rules
 * for a single slot are kept there. Read and Write use the same node names, so renaming a field or
 * node on only one side breaks the round trip.
 */
using Melvitor;
using Melvitor.Synchonizing;
using ZalreRen.Models.CoreModels;

namespace ZalreRen.Models.ZoneModel
{
    /// <summary>
    /// 出站阵形数据
    /// </summary>
    public class LineupInfo
    {
        /// <summary>
        /// 编号
        /// </summary>
        public int Id;
        /// <summary>
        /// 位置1
        /// </summary>
        public LineupData Pos1;
        /// <summary>
        /// 位置2
        /// </summary>
        public LineupData Pos2;
        /// <summary>
        /// 位置3
        /// </summary>
        public LineupData Pos3;
        /// <summary>
        /// 位置4
        /// </summary>
        public LineupData Pos4;
        /// <summary>
        /// 位置5
        /// </summary>
        public LineupData Pos5;

        #region Serialization
        /// <summary>
        /// 从%reader%读取LineupInfo
        /// </summary>
        public static object ReadLineupInfo(IDataReader reader)
        {
            // Always builds a new instance and fills each field from the node with the same name;
            // nothing from an earlier object is reused.
            LineupInfo item = new LineupInfo();
            item.Id = ObjectType.ReadInt32(reader.Node("Id"));
            item.Pos1 = (LineupData)ZoneModelFormatter.LineupDataTypeInfo.Read(reader.Node("Pos1"));
            item.Pos2 = (LineupData)ZoneModelFormatter.LineupDataTypeInfo.Read(reader.Node("Pos2"));
            item.Pos3 = (LineupData)ZoneModelFormatter.LineupDataTypeInfo.Read(reader.Node("Pos3"));
            item.Pos4 = (LineupData)ZoneModelFormatter.LineupDataTypeInfo.Read(reader.Node("Pos4"));
            item.Pos5 = (LineupData)ZoneModelFormatter.LineupDataTypeInfo.Read(reader.Node("Pos5"));
            return item;
        }
        /// <summary>
        /// 将%value%写到%writer%
        /// </summary>
        public static void WriteLineupInfo(IDataWriter writer, object value)
        {
            var item = (LineupInfo)value;
            // A null value writes no nodes at all, so its output is empty rather than a LineupInfo
            // with default fields.
            if (item == null) return;
            ObjectType.WriteInt32(writer.Node("Id"), item.Id);
            ZoneModelFormatter.LineupDataTypeInfo.Write(writer.Node("Pos1"), item.Pos1);
            ZoneModelFormatter.LineupDataTypeInfo.Write(writer.Node("Pos2"), item.Pos2);
            ZoneModelFormatter.LineupDataTypeInfo.Write(writer.Node("Pos3"), item.Pos3);
            ZoneModelFormatter.LineupDataTypeInfo.Write(writer.Node("Pos4"), item.Pos4);
            ZoneModelFormatter.LineupDataTypeInfo.Write(writer.Node("Pos5"), item.Pos5);
        }
        /// <summary>
        /// 拷贝%source%到%target%
        /// </summary>
        public static object CloneLineupInfo(object source, object target, bool autoNew)
        {
            // With no source, autoNew chooses between an empty LineupInfo (Id 0, all slots null)
            // and null, and any given target is left untouched.
            if (source == null) return autoNew ? new LineupInfo() : null;
            LineupInfo sourceTyped = (LineupInfo)source;
            // A supplied target is overwritten in place and returned, so callers can keep their
            // reference; otherwise a new object receives the copy.
            LineupInfo targetTyped = target != null ? (LineupInfo)target : new LineupInfo();
            targetTyped.Id = sourceTyped.Id;
            // Each slot is cloned with a null target, so the target's previous slot objects are
            // not reused as destinations.
            targetTyped.Pos1 = (LineupData)ZoneModelFormatter.LineupDataTypeInfo.Clone(sourceTyped.Pos1, null, autoNew);
            targetTyped.Pos2 = (LineupData)ZoneModelFormatter.LineupDataTypeInfo.Clone(sourceTyped.Pos2, null, autoNew);
            targetTyped.Pos3 = (LineupData)ZoneModelFormatter.LineupDataTypeInfo.Clone(sourceTyped.Pos3, null, autoNew);
            targetTyped.Pos4 = (LineupData)ZoneModelFormatter.LineupDataTypeInfo.Clone(sourceTyped.Pos4, null, autoNew);
            targetTyped.Pos5 = (LineupData)ZoneModelFormatter.LineupDataTypeInfo.Clone(sourceTyped.Pos5, null, autoNew);
            return targetTyped;
        }
        /// <summary>
        /// 比较%obj1%和%obj2%是否相同
        /// </summary>
        public static bool ObjectEqualsLineupInfo(object obj1, object obj2)
        {
            LineupInfo item1 = (LineupInfo)obj1;
            LineupInfo item2 = (LineupInfo)obj2;
            // Reference equality also covers the case where both are null; if only one is null,
            // the next line treats them as unequal.
            if (item1 == item2) return true;
            if (item1 == null || item2 == null) return false;
            if (item1.Id != item2.Id) return false;
            // Slots are compared position by position, so the same five entries in a different
            // order compare unequal.
            if (!ZoneModelFormatter.LineupDataTypeInfo.ObjectEquals(item1.Pos1, item2.Pos1)) return false;
            if (!ZoneModelFormatter.LineupDataTypeInfo.ObjectEquals(item1.Pos2, item2.Pos2)) return false;
            if (!ZoneModelFormatter.LineupDataTypeInfo.ObjectEquals(item1.Pos3, item2.Pos3)) return false;
            if (!ZoneModelFormatter.LineupDataTypeInfo.ObjectEquals(item1.Pos4, item2.Pos4)) return false;
            if (!ZoneModelFormatter.LineupDataTypeInfo.ObjectEquals(item1.Pos5, item2.Pos5)) return false;
            return true;
        }
        /// <summary>
        /// 交换数据
        /// </summary>
        public static void ExchangeLineupInfo(object obj, IExchange ex)
        {
            LineupInfo item = (LineupInfo)obj;
            if (item == null) return;
            // Each field takes whatever the exchange returns for its name, so the returned value
            // must cast to the field's type; a null object is skipped.
            item.Id = (int)ex.Exchange("Id", item.Id);
            item.Pos1 = (LineupData)ex.Exchange("Pos1", item.Pos1);
            item.Pos2 = (LineupData)ex.Exchange("Pos2", item.Pos2);
            item.Pos3 = (LineupData)ex.Exchange("Pos3", item.Pos3);
            item.Pos4 = (LineupData)ex.Exchange("Pos4", item.Pos4);
            item.Pos5 = (LineupData)ex.Exchange("Pos5", item.Pos5);
        }
        #endregion

    }
}
