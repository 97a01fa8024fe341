/*
 * Pairs a monster id with a count and, when asked, looks the id up in DataStorage as a
 * MonsterInfo. The static methods let the data framework read, write, clone, compare and exchange
 * the two fields by name; each method covers both fields under the same node names.
 */
using System;
using System.Linq;

namespace ZalreRen.Models.BattleModels
{
    public class KillMonsterInfo
    {
        public string MonsterId;
        public int Count;

        /// <summary>
        /// Looks the id up on every call, with no caching. The as cast gives null when the stored
        /// object is not a MonsterInfo.
        /// </summary>
        public ZalreRen.Models.MonsterModel.MonsterInfo GetMonsterIdObject()
        {
            return Melvitor.DataStorage.GetObject(MonsterId, typeof(ZalreRen.Models.MonsterModel.MonsterInfo)) as ZalreRen.Models.MonsterModel.MonsterInfo;
        }

        public static object ReadKillMonsterInfo(Melvitor.IDataReader reader)
        {
            var info = new KillMonsterInfo();
            info.MonsterId = Melvitor.ObjectType.ReadString(reader.Node("MonsterId"));
            info.Count = Melvitor.ObjectType.ReadInt32(reader.Node("Count"));
            return info;
        }

        public static void WriteKillMonsterInfo(Melvitor.IDataWriter writer, object value)
        {
            var info = (KillMonsterInfo)value;
            if (info == null) { return; }
            Melvitor.ObjectType.WriteString(writer.Node("MonsterId"), info.MonsterId);
            Melvitor.ObjectType.WriteInt32(writer.Node("Count"), info.Count);
        }

        /// <summary>
        /// Copies both fields into the given target or a new instance. With no source, autoNew
        /// chooses between a new empty instance and null.
        /// </summary>
        public static object CloneKillMonsterInfo(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new KillMonsterInfo() : null;
            }
            var from = (KillMonsterInfo)source;
            var to = target != null ? (KillMonsterInfo)target : new KillMonsterInfo();
            to.MonsterId = from.MonsterId;
            to.Count = from.Count;
            return to;
        }

        /// <summary>
        /// Two nulls are equal; one null is not. The id is compared ordinally with ==, and the
        /// count must match exactly.
        /// </summary>
        public static bool ObjectEqualsKillMonsterInfo(object obj1, object obj2)
        {
            var left = (KillMonsterInfo)obj1;
            var right = (KillMonsterInfo)obj2;
            if (left == null && right == null) { return true; }
            if (left == null || right == null) { return false; }
            return left.MonsterId == right.MonsterId && left.Count == right.Count;
        }

        public static void ExchangeKillMonsterInfo(object obj, Melvitor.IExchange ex)
        {
            var info = (KillMonsterInfo)obj;
            if (info == null) { return; }
            info.MonsterId = (string)ex.Exchange("MonsterId", info.MonsterId);
            info.Count = (int)ex.Exchange("Count", info.Count);
        }
    }
}
