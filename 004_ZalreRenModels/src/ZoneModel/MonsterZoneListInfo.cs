/*
 * Pairs a player-value level limit with a zone id and provides static routines to read, write,
 * clone, compare and exchange that pair, always in the order LvLimit then ZoneID. LvLimit is
 * handled through CoreModelFormatter.PlayerValueTypeInfo, while ZoneID is a plain string;
 * GetZoneIDObject turns the id into a ZoneInfo through DataStorage.
 */
using Melvitor;
using Melvitor.Synchonizing;
using ZalreRen.Models.CoreModels;

namespace ZalreRen.Models.ZoneModel
{
    public class MonsterZoneListInfo
    {
        /// <summary>
        /// Every routine below reads, writes, clones and compares this value only through
        /// CoreModelFormatter.PlayerValueTypeInfo.
        /// </summary>
        public PlayerValue LvLimit;
        /// <summary>
        /// 编号
        /// </summary>
        public string ZoneID;
        /// <summary>
        /// Returns null whenever the stored object is not a ZoneInfo, because of the as-cast.
        /// </summary>
        public ZoneInfo GetZoneIDObject()
        {
            return DataStorage.GetObject(ZoneID, typeof(ZoneInfo)) as ZoneInfo;
        }

        #region Serialization
        /// <summary>
        /// 从%reader%读取MonsterZoneListInfo
        /// </summary>
        public static object ReadMonsterZoneListInfo(IDataReader reader)
        {
            MonsterZoneListInfo item = new MonsterZoneListInfo();
            item.LvLimit = (PlayerValue)CoreModelFormatter.PlayerValueTypeInfo.Read(reader.Node("LvLimit"));
            item.ZoneID = ObjectType.ReadString(reader.Node("ZoneID"));
            return item;
        }
        /// <summary>
        /// 将%value%写到%writer%
        /// </summary>
        public static void WriteMonsterZoneListInfo(IDataWriter writer, object value)
        {
            var item = (MonsterZoneListInfo)value;
            if (item == null) return;
            CoreModelFormatter.PlayerValueTypeInfo.Write(writer.Node("LvLimit"), item.LvLimit);
            ObjectType.WriteString(writer.Node("ZoneID"), item.ZoneID);
        }
        /// <summary>
        /// 拷贝%source%到%target%
        /// </summary>
        public static object CloneMonsterZoneListInfo(object source, object target, bool autoNew)
        {
            // With no source, autoNew chooses between an empty instance, whose LvLimit and ZoneID
            // are both null, and null.
            if (source == null) return autoNew ? new MonsterZoneListInfo() : null;
            MonsterZoneListInfo sourceTyped = (MonsterZoneListInfo)source;
            MonsterZoneListInfo targetTyped = target != null ? (MonsterZoneListInfo)target : new MonsterZoneListInfo();
            // LvLimit is cloned with a null target, while ZoneID, being an immutable string, is
            // simply assigned.
            targetTyped.LvLimit = (PlayerValue)CoreModelFormatter.PlayerValueTypeInfo.Clone(sourceTyped.LvLimit, null, autoNew);
            targetTyped.ZoneID = sourceTyped.ZoneID;
            return targetTyped;
        }
        /// <summary>
        /// 比较%obj1%和%obj2%是否相同
        /// </summary>
        public static bool ObjectEqualsMonsterZoneListInfo(object obj1, object obj2)
        {
            MonsterZoneListInfo item1 = (MonsterZoneListInfo)obj1;
            MonsterZoneListInfo item2 = (MonsterZoneListInfo)obj2;
            // Reference equality also settles the case where both are null; otherwise LvLimit is
            // compared first and then ZoneID by string value.
            if (item1 == item2) return true;
            if (item1 == null || item2 == null) return false;
            if (!CoreModelFormatter.PlayerValueTypeInfo.ObjectEquals(item1.LvLimit, item2.LvLimit)) return false;
            if (item1.ZoneID != item2.ZoneID) return false;
            return true;
        }
        /// <summary>
        /// 交换数据
        /// </summary>
        public static void ExchangeMonsterZoneListInfo(object obj, IExchange ex)
        {
            MonsterZoneListInfo item = (MonsterZoneListInfo)obj;
            if (item == null) return;
            item.LvLimit = (PlayerValue)ex.Exchange("LvLimit", item.LvLimit);
            item.ZoneID = (string)ex.Exchange("ZoneID", item.ZoneID);
        }
        #endregion

    }
}
