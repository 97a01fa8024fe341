/*
 * Describes a zone-level monster wave made of scalar settings, a death-cooldown setup and two
 * ordered lists: trigger periods and MonsterZoneListInfo entries. The static serialization
 * routines walk the fields in one fixed order. List elements are delegated to
 * CoreModelFormatter.DuringApTime1TypeInfo and ZoneModelFormatter.MonsterZoneListInfoTypeInfo.
 * Both lists are created with the object, and Clone and ObjectEquals use them directly, so those
 * two routines expect neither list to be null. GetZoneIDObject resolves ZoneID to a ZoneInfo
 * through DataStorage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melvitor;
using Melvitor.Synchonizing;
using ZalreRen.Models.CoreModels;

namespace ZalreRen.Models.ZoneModel
{
    /// <summary>
    /// 场景级怪物波次数据
    /// </summary>
    public class MapMonsterZoneInfo
    {
        /// <summary>
        /// 场景编号
        /// </summary>
        public string ZoneID;
        /// <summary>
        /// 出战阵形名称
        /// </summary>
        public string Name;
        /// <summary>
        /// 是否Boss级怪物
        /// </summary>
        public bool IsBoss;
        /// <summary>
        /// 战斗区域类型(Mp等于3时的战斗区域序列，每次摇号必定触犯这个序列里的战斗)
        /// </summary>
        public string Type;
        /// <summary>
        /// 触发时段
        /// </summary>
        public List<DuringApTime1> DuringTimeReal=new List<DuringApTime1>();
        /// <summary>
        /// 死亡时CD类型
        /// </summary>
        public MonsterDeadCdType DeadCdType;
        /// <summary>
        /// CD时间1
        /// </summary>
        public int DeadCdTime1;
        /// <summary>
        /// CD时间2
        /// </summary>
        public int DeadCdTime2;

        /// <summary>
        /// Each entry pairs a level limit with a zone id; every routine below keeps the list order,
        /// and equality depends on it.
        /// </summary>
        public List<MonsterZoneListInfo> ZoneList=new List<MonsterZoneListInfo>();
        /// <summary>
        /// Looks up ZoneID in DataStorage as a ZoneInfo; the as-cast yields null when the stored
        /// object is of another type.
        /// </summary>
        public ZoneInfo GetZoneIDObject()
        {
            return DataStorage.GetObject(ZoneID, typeof(ZoneInfo)) as ZoneInfo;
        }

        #region Serialization
        /// <summary>
        /// 从%reader%读取MapMonsterZoneInfo
        /// </summary>
        public static object ReadMapMonsterZoneInfo(IDataReader reader)
        {
            MapMonsterZoneInfo item = new MapMonsterZoneInfo();
            item.ZoneID = ObjectType.ReadString(reader.Node("ZoneID"));
            item.Name = ObjectType.ReadString(reader.Node("Name"));
            item.IsBoss = ObjectType.ReadBoolean(reader.Node("IsBoss"));
            item.Type = ObjectType.ReadString(reader.Node("Type"));
            // Entries are appended, in node order, to the list created by the field initializer,
            // one entry per DuringTimeReal node.
            foreach (var node in reader.Nodes("DuringTimeReal"))
            {
                item.DuringTimeReal.Add((DuringApTime1)CoreModelFormatter.DuringApTime1TypeInfo.Read(node));
            }
            item.DeadCdType = (MonsterDeadCdType)ObjectType.ReadEnum(reader.Node("DeadCdType"), typeof(MonsterDeadCdType));
            item.DeadCdTime1 = ObjectType.ReadInt32(reader.Node("DeadCdTime1"));
            item.DeadCdTime2 = ObjectType.ReadInt32(reader.Node("DeadCdTime2"));
            foreach (var node in reader.Nodes("ZoneList"))
            {
                item.ZoneList.Add((MonsterZoneListInfo)ZoneModelFormatter.MonsterZoneListInfoTypeInfo.Read(node));
            }
            return item;
        }
        /// <summary>
        /// 将%value%写到%writer%
        /// </summary>
        public static void WriteMapMonsterZoneInfo(IDataWriter writer, object value)
        {
            var item = (MapMonsterZoneInfo)value;
            if (item == null) return;
            ObjectType.WriteString(writer.Node("ZoneID"), item.ZoneID);
            ObjectType.WriteString(writer.Node("Name"), item.Name);
            ObjectType.WriteBoolean(writer.Node("IsBoss"), item.IsBoss);
            ObjectType.WriteString(writer.Node("Type"), item.Type);
            if (item.DuringTimeReal != null)
            {
                // The element count is declared up front, one Item is taken per element, and
                // Finish then closes the group, so the count and the loop must stay in step.
                var nodes = writer.Nodes("DuringTimeReal", item.DuringTimeReal.Count);
                foreach (var vv in item.DuringTimeReal)
                {
                    CoreModelFormatter.DuringApTime1TypeInfo.Write(nodes.Item(), vv);
                }
                nodes.Finish();
            }
            else
            {
                // A null list is written as an empty group, so reading it back gives an empty list
                // rather than null.
                writer.Nodes("DuringTimeReal", 0).Finish();
            }
            ObjectType.WriteEnum(writer.Node("DeadCdType"), item.DeadCdType);
            ObjectType.WriteInt32(writer.Node("DeadCdTime1"), item.DeadCdTime1);
            ObjectType.WriteInt32(writer.Node("DeadCdTime2"), item.DeadCdTime2);
            if (item.ZoneList != null)
            {
                var nodes = writer.Nodes("ZoneList", item.ZoneList.Count);
                foreach (var vv in item.ZoneList)
                {
                    ZoneModelFormatter.MonsterZoneListInfoTypeInfo.Write(nodes.Item(), vv);
                }
                nodes.Finish();
            }
            else
            {
                writer.Nodes("ZoneList", 0).Finish();
            }
        }
        /// <summary>
        /// 拷贝%source%到%target%
        /// </summary>
        public static object CloneMapMonsterZoneInfo(object source, object target, bool autoNew)
        {
            if (source == null) return autoNew ? new MapMonsterZoneInfo() : null;
            MapMonsterZoneInfo sourceTyped = (MapMonsterZoneInfo)source;
            MapMonsterZoneInfo targetTyped = target != null ? (MapMonsterZoneInfo)target : new MapMonsterZoneInfo();
            targetTyped.ZoneID = sourceTyped.ZoneID;
            targetTyped.Name = sourceTyped.Name;
            targetTyped.IsBoss = sourceTyped.IsBoss;
            targetTyped.Type = sourceTyped.Type;
            // Clearing first makes a reused target end up with exactly the source's entries: a
            // target holding 3 periods, copied from a source with 2, ends with 2 rather than 5.
            targetTyped.DuringTimeReal.Clear();
            foreach (var vv in sourceTyped.DuringTimeReal)
            {
                // Each element is cloned on its own with a null target, and the list object itself
                // is never shared with the source.
                targetTyped.DuringTimeReal.Add((DuringApTime1)CoreModelFormatter.DuringApTime1TypeInfo.Clone(vv, null, autoNew));
            }
            targetTyped.DeadCdType = sourceTyped.DeadCdType;
            targetTyped.DeadCdTime1 = sourceTyped.DeadCdTime1;
            targetTyped.DeadCdTime2 = sourceTyped.DeadCdTime2;
            // Same clear-then-refill rule as DuringTimeReal, so the target's old zone entries are
            // dropped before the source's are cloned in.
            targetTyped.ZoneList.Clear();
            foreach (var vv in sourceTyped.ZoneList)
            {
                targetTyped.ZoneList.Add((MonsterZoneListInfo)ZoneModelFormatter.MonsterZoneListInfoTypeInfo.Clone(vv, null, autoNew));
            }
            return targetTyped;
        }
        /// <summary>
        /// 比较%obj1%和%obj2%是否相同
        /// </summary>
        public static bool ObjectEqualsMapMonsterZoneInfo(object obj1, object obj2)
        {
            MapMonsterZoneInfo item1 = (MapMonsterZoneInfo)obj1;
            MapMonsterZoneInfo item2 = (MapMonsterZoneInfo)obj2;
            // Reference equality also settles the case where both are null; after that, a single
            // null makes the two unequal.
            if (item1 == item2) return true;
            if (item1 == null || item2 == null) return false;
            if (item1.ZoneID != item2.ZoneID) return false;
            if (item1.Name != item2.Name) return false;
            if (item1.IsBoss != item2.IsBoss) return false;
            if (item1.Type != item2.Type) return false;
            // Lists must first match in length and then match element by element at each index, so
            // [A, B] and [B, A] compare unequal.
            if (item1.DuringTimeReal.Count != item2.DuringTimeReal.Count) return false;
            for (int i = 0; i < item1.DuringTimeReal.Count; i++)
            {
                if (!CoreModelFormatter.DuringApTime1TypeInfo.ObjectEquals(item1.DuringTimeReal[i], item2.DuringTimeReal[i])) return false;
            }
            if (item1.DeadCdType != item2.DeadCdType) return false;
            if (item1.DeadCdTime1 != item2.DeadCdTime1) return false;
            if (item1.DeadCdTime2 != item2.DeadCdTime2) return false;
            // Compared after all scalar fields, so a difference found earlier returns before the
            // zone lists are examined.
            if (item1.ZoneList.Count != item2.ZoneList.Count) return false;
            for (int i = 0; i < item1.ZoneList.Count; i++)
            {
                if (!ZoneModelFormatter.MonsterZoneListInfoTypeInfo.ObjectEquals(item1.ZoneList[i], item2.ZoneList[i])) return false;
            }
            return true;
        }
        /// <summary>
        /// 交换数据
        /// </summary>
        public static void ExchangeMapMonsterZoneInfo(object obj, IExchange ex)
        {
            MapMonsterZoneInfo item = (MapMonsterZoneInfo)obj;
            if (item == null) return;
            item.ZoneID = (string)ex.Exchange("ZoneID", item.ZoneID);
            item.Name = (string)ex.Exchange("Name", item.Name);
            item.IsBoss = (bool)ex.Exchange("IsBoss", item.IsBoss);
            item.Type = (string)ex.Exchange("Type", item.Type);
            // The whole list reference is replaced by the exchanged value rather than merged
            // element by element.
            item.DuringTimeReal = (List<DuringApTime1>)ex.Exchange("DuringTimeReal", item.DuringTimeReal);
            item.DeadCdType = (MonsterDeadCdType)ex.Exchange("DeadCdType", item.DeadCdType);
            item.DeadCdTime1 = (int)ex.Exchange("DeadCdTime1", item.DeadCdTime1);
            item.DeadCdTime2 = (int)ex.Exchange("DeadCdTime2", item.DeadCdTime2);
            item.ZoneList = (List<MonsterZoneListInfo>)ex.Exchange("ZoneList", item.ZoneList);
        }
        #endregion

    }
}
