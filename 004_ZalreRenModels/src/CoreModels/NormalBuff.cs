/*
 * Models one active buff: which buff and level it is, how many rounds it has left, the second at
 * which it ends, and the attribute bonuses it grants. The time limit and the round limit each use
 * -1 to mean unlimited. AddEndTime and AddRound set or extend these limits, and CheckTimeOut and
 * SubRound decide whether the buff has run out. The static Read, Write, Clone, ObjectEquals and
 * Exchange methods let a serializer reach every field by node name, and they hand list elements to
 * the AttrItem and Int2 type infos. FixData replaces null lists and null entries with empty ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EnumsNET;
using Melvitor;
using ZalreRen.Models.BattleModels;
using ZalreRen.Models.AttributeModel;

namespace ZalreRen.Models.CoreModels
{
    public class NormalBuff
    {
        /// <summary>唯一标识</summary>
        public string Id;

        /// <summary>BuffId</summary>
        public int m_buffId = 0;

        /// <summary>等级</summary>
        public int m_lv = 0;

        /// <summary>剩余回合</summary>
        public int m_round = 0;

        /// <summary>持续时间</summary>
        public int m_endTime = 0;

        /// <summary>检测修正数据</summary>
        public void FixData()
        {
            // Replaces a missing list with an empty one, because the clone and compare methods
            // read Count and enumerate these lists without checking for null.
            if (m_addNormalAttrs == null)
            {
                m_addNormalAttrs = new List<AttrItem>();
            }

            for (int i = 0; i < m_addNormalAttrs.Count; i++)
            {
                // Null entries are replaced in place by default-constructed items, so the list
                // length and the position of every other entry stay the same.
                if (m_addNormalAttrs[i] == null)
                {
                    m_addNormalAttrs[i] = new AttrItem();
                }
            }

            if (m_addAppendAttrs == null)
            {
                m_addAppendAttrs = new List<Int2>();
            }

            for (int i = 0; i < m_addAppendAttrs.Count; i++)
            {
                if (m_addAppendAttrs[i] == null)
                {
                    m_addAppendAttrs[i] = new Int2();
                }
            }
        }

        /// <summary>增加的属性</summary>
        public List<AttrItem> m_addNormalAttrs = new List<AttrItem>();

        /// <summary>增加的修饰属性</summary>
        public List<Int2> m_addAppendAttrs = new List<Int2>();

        /// <summary>构造</summary>
        public NormalBuff()
        {
            // The starting end time is the whole number of seconds from the Unix epoch to the
            // local clock time from DateTime.Now, truncated to int. AddEndTime later adds the
            // buff's duration to this value.
            TimeSpan ts = DateTime.Now - new DateTime(1970, 1, 1, 0, 0, 0, 0);
            m_endTime = (int)ts.TotalSeconds;
        }

        /// <summary>构造</summary>
        public NormalBuff(int buffId)
        {
            // Works like the parameterless constructor and also stores the buff id, which the
            // manager's AddBuff and RemoveBuff match on.
            m_buffId = buffId;

            TimeSpan ts = DateTime.Now - new DateTime(1970, 1, 1, 0, 0, 0, 0);
            m_endTime = (int)ts.TotalSeconds;
        }

        /// <summary>增加时间</summary>
        /// <param name="buffTime"></param>
        public void AddEndTime(int buffTime)
        {
            // -1 marks a buff with no time limit, and CheckTimeOut never reports such a buff as
            // expired. Any other value extends the current end; for example, an end of 1000 plus
            // 30 gives 1030.
            if (buffTime == -1)
            {
                m_endTime = -1;
            }
            else
            {
                m_endTime += buffTime;
            }
        }

        /// <summary>检测是否过期</summary>
        public bool CheckTimeOut(int time)
        {
            // An end time of -1 never expires. Otherwise the buff has expired once the given time
            // reaches its end: with m_endTime 1030, time 1029 returns false and time 1030 returns
            // true.
            if (m_endTime == -1)
            {
                return false;
            }

            return m_endTime <= time;
        }

        /// <summary>增加回合</summary>
        /// <param name="round"></param>
        public void AddRound(int round)
        {
            // Passing -1 makes the round count unlimited; any other value is added to the count
            // already there.
            if (round == -1)
            {
                m_round = -1;
            }
            else
            {
                m_round += round;
            }
        }

        /// <summary>扣除回合</summary>
        /// <param name="round"></param>
        public bool SubRound(int round)
        {
            // An unlimited buff always reports that it continues, and its count stays at -1.
            if (m_round == -1)
            {
                return true;
            }

            // A count already at zero or below is not decremented and reports the buff as
            // finished, so a buff that was never given rounds counts as finished here.
            if (m_round <= 0)
            {
                return false;
            }

            // Example: m_round 2 with round 1 leaves 1 and returns true; the next call leaves 0
            // and returns false.
            m_round -= round;

            return m_round > 0;
        }

        /// <summary>加入属性值</summary>
        public void AddNormalAttrs(List<AttrItem> attrs)
        {
            // Replaces the current bonuses instead of adding to them; the list object itself is
            // kept, so any reference to it stays valid.
            m_addNormalAttrs.Clear();
            m_addNormalAttrs.AddRange(attrs);
        }

        /// <summary>加入次级属性值</summary>
        public void AddAppendAttrs(List<Int2> appendAttrs)
        {
            // Same replace-not-append rule as AddNormalAttrs, applied to the secondary bonuses.
            m_addAppendAttrs.Clear();
            m_addAppendAttrs.AddRange(appendAttrs);
        }

        /// <summary>获取Buff</summary>
        public NormalBuffInfo GetIdObject()
        {
            // Looks up the configuration entry by the string Id, not by m_buffId; the as cast
            // gives null when the stored object is not a NormalBuffInfo.
            return DataStorage.GetObject(Id, typeof(NormalBuffInfo)) as NormalBuffInfo;
        }

        /// <summary>读取</summary>
        public static object ReadNormalBuff(IDataReader reader)
        {
            // Starts from the parameterless constructor; the stored m_endTime then overwrites the
            // current-time end that the constructor set.
            NormalBuff buff = new NormalBuff();
            buff.Id = ObjectType.ReadString(reader.Node("Id"));
            buff.m_buffId = ObjectType.ReadInt32(reader.Node("m_buffId"));
            buff.m_lv = ObjectType.ReadInt32(reader.Node("m_lv"));
            buff.m_round = ObjectType.ReadInt32(reader.Node("m_round"));
            buff.m_endTime = ObjectType.ReadInt32(reader.Node("m_endTime"));

            // Elements are appended, in stored order, to the lists the constructor already
            // created, and each element is decoded by its type info.
            foreach (IDataReader item in reader.Nodes("m_addNormalAttrs"))
            {
                buff.m_addNormalAttrs.Add((AttrItem)AttributeModelFormatter.AttrItemTypeInfo.Read(item));
            }

            foreach (IDataReader item in reader.Nodes("m_addAppendAttrs"))
            {
                buff.m_addAppendAttrs.Add((Int2)CoreModelFormatter.Int2TypeInfo.Read(item));
            }

            return buff;
        }

        /// <summary>写入</summary>
        public static void WriteNormalBuff(IDataWriter writer, object value)
        {
            NormalBuff buff = (NormalBuff)value;
            // A null value writes nothing, not even the scalar nodes.
            if (buff == null)
            {
                return;
            }

            ObjectType.WriteString(writer.Node("Id"), buff.Id);
            ObjectType.WriteInt32(writer.Node("m_buffId"), buff.m_buffId);
            ObjectType.WriteInt32(writer.Node("m_lv"), buff.m_lv);
            ObjectType.WriteInt32(writer.Node("m_round"), buff.m_round);
            ObjectType.WriteInt32(writer.Node("m_endTime"), buff.m_endTime);

            // A null list is written as an empty array, so reading it back gives an empty list
            // rather than null.
            if (buff.m_addNormalAttrs != null)
            {
                IDataArrayWriter arrayWriter = writer.Nodes("m_addNormalAttrs", buff.m_addNormalAttrs.Count);
                foreach (AttrItem item in buff.m_addNormalAttrs)
                {
                    AttributeModelFormatter.AttrItemTypeInfo.Write(arrayWriter.Item(), item);
                }
                arrayWriter.Finish();
            }
            else
            {
                writer.Nodes("m_addNormalAttrs", 0).Finish();
            }

            if (buff.m_addAppendAttrs != null)
            {
                IDataArrayWriter arrayWriter = writer.Nodes("m_addAppendAttrs", buff.m_addAppendAttrs.Count);
                foreach (Int2 item in buff.m_addAppendAttrs)
                {
                    CoreModelFormatter.Int2TypeInfo.Write(arrayWriter.Item(), item);
                }
                arrayWriter.Finish();
            }
            else
            {
                writer.Nodes("m_addAppendAttrs", 0).Finish();
            }
        }

        /// <summary>克隆</summary>
        public static object CloneNormalBuff(object source, object target, bool autoNew)
        {
            // When there is no source, autoNew decides between returning a fresh default buff and
            // returning null.
            if (source == null)
            {
                return autoNew ? new NormalBuff() : null;
            }

            NormalBuff from = (NormalBuff)source;
            // An existing target is reused and overwritten field by field; its lists are cleared
            // first so that old entries do not remain.
            NormalBuff to = target != null ? (NormalBuff)target : new NormalBuff();
            to.Id = from.Id;
            to.m_buffId = from.m_buffId;
            to.m_lv = from.m_lv;
            to.m_round = from.m_round;
            to.m_endTime = from.m_endTime;

            to.m_addNormalAttrs.Clear();
            foreach (AttrItem item in from.m_addNormalAttrs)
            {
                // Each element goes through the type info's Clone with no target, and autoNew is
                // passed on.
                to.m_addNormalAttrs.Add((AttrItem)AttributeModelFormatter.AttrItemTypeInfo.Clone(item, null, autoNew));
            }

            to.m_addAppendAttrs.Clear();
            foreach (Int2 item in from.m_addAppendAttrs)
            {
                to.m_addAppendAttrs.Add((Int2)CoreModelFormatter.Int2TypeInfo.Clone(item, null, autoNew));
            }

            return to;
        }

        /// <summary>比较</summary>
        public static bool ObjectEqualsNormalBuff(object obj1, object obj2)
        {
            NormalBuff first = (NormalBuff)obj1;
            NormalBuff second = (NormalBuff)obj2;

            // Two nulls are equal; a null and a non-null are not.
            if (first == null && second == null)
            {
                return true;
            }

            if (first == null || second == null)
            {
                return false;
            }

            // The scalars and the first list's length are checked before any element is compared.
            // Elements are compared by position, so the same bonuses in a different order count as
            // unequal.
            if (first.Id != second.Id
                || first.m_buffId != second.m_buffId
                || first.m_lv != second.m_lv
                || first.m_round != second.m_round
                || first.m_endTime != second.m_endTime
                || first.m_addNormalAttrs.Count != second.m_addNormalAttrs.Count)
            {
                return false;
            }

            for (int i = 0; i < first.m_addNormalAttrs.Count; i++)
            {
                if (!AttributeModelFormatter.AttrItemTypeInfo.ObjectEquals(first.m_addNormalAttrs[i], second.m_addNormalAttrs[i]))
                {
                    return false;
                }
            }

            if (first.m_addAppendAttrs.Count != second.m_addAppendAttrs.Count)
            {
                return false;
            }

            for (int i = 0; i < first.m_addAppendAttrs.Count; i++)
            {
                if (!CoreModelFormatter.Int2TypeInfo.ObjectEquals(first.m_addAppendAttrs[i], second.m_addAppendAttrs[i]))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>交换</summary>
        public static void ExchangeNormalBuff(object obj, IExchange ex)
        {
            NormalBuff buff = (NormalBuff)obj;
            if (buff == null)
            {
                return;
            }

            // Each field is passed to the exchange under its serialized name and replaced by the
            // value returned; the casts must match the types the exchange returns.
            buff.Id = (string)ex.Exchange("Id", buff.Id);
            buff.m_buffId = (int)ex.Exchange("m_buffId", buff.m_buffId);
            buff.m_lv = (int)ex.Exchange("m_lv", buff.m_lv);
            buff.m_round = (int)ex.Exchange("m_round", buff.m_round);
            buff.m_endTime = (int)ex.Exchange("m_endTime", buff.m_endTime);
            buff.m_addNormalAttrs = (List<AttrItem>)ex.Exchange("m_addNormalAttrs", buff.m_addNormalAttrs);
            buff.m_addAppendAttrs = (List<Int2>)ex.Exchange("m_addAppendAttrs", buff.m_addAppendAttrs);
        }
    }
}
