/*
 * Holds the list of active NormalBuff entries and turns them into summed attribute bonuses.
 * AddBuff replaces an existing entry with the same buff id instead of adding a second one,
 * RemoveBuff drops an entry, and CheckRemoveBuff uses up rounds and removes buffs whose rounds or
 * time have run out. ReCalcBuffAttrs combines the default lists and every buff's bonuses into
 * m_buffAttrs and m_appendAttrs. None of the list-changing methods recalculates these totals, so
 * the totals are current only after ReCalcBuffAttrs runs. The static serializer methods cover only
 * m_normalBuffs; the four attribute lists are not read, written, cloned, compared or exchanged.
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
    public class NormalBuffManager
    {
        /// <summary>检测修正数据</summary>
        public void FixData()
        {
            if (m_normalBuffs == null)
            {
                m_normalBuffs = new List<NormalBuff>();
            }

            for (int i = 0; i < m_normalBuffs.Count; i++)
            {
                // A null entry becomes a default buff with m_buffId 0 and an end time set to the
                // moment of repair; after that, each entry repairs its own lists.
                if (m_normalBuffs[i] == null)
                {
                    m_normalBuffs[i] = new NormalBuff();
                }

                m_normalBuffs[i].FixData();
            }
        }

        /// <summary>基础属性加成</summary>
        public List<AttrItem> m_buffAttrsDefault = new List<AttrItem>();

        /// <summary>Buff属性加成 = 基础属性加成+buff加成</summary>
        public List<AttrItem> m_buffAttrs = new List<AttrItem>();

        /// <summary>Buff基础次级属性</summary>
        public List<Int2> m_appendAttrsDefault = new List<Int2>();

        /// <summary>Buff次级属性加成 = buff加成</summary>
        public List<Int2> m_appendAttrs = new List<Int2>();

        /// <summary>buff列表</summary>
        public List<NormalBuff> m_normalBuffs = new List<NormalBuff>();

        /// <summary>重新计算Buff属性</summary>
        public void ReCalcBuffAttrs()
        {
            // The dictionary is keyed by U. Defaults are copied first, and a later default with
            // the same U overwrites an earlier one. Each buff's entries are then added on top.
            // Example: a default of (5,10), one buff with (5,3) and another with (7,2) give 5→13
            // and 7→2.
            Dictionary<int, int> appendAttrs = new Dictionary<int, int>();
            foreach(var nAt in m_appendAttrsDefault)
            {
                appendAttrs[nAt.U] = nAt.V;
            }

            AllAttrValue buffNormalAttrsVal = new AllAttrValue();

            // Normal attributes are summed in an AllAttrValue, starting from the defaults and then
            // adding each buff's list in turn.
            buffNormalAttrsVal.Add(m_buffAttrsDefault);

            foreach(var at in m_normalBuffs)
            {
                buffNormalAttrsVal.Add(at.m_addNormalAttrs);

                foreach (var item in at.m_addAppendAttrs)
                {
                    int val = 0;
                    // TryGetValue leaves val at 0 for a key not seen before, so a new U starts
                    // from the buff's own value.
                    appendAttrs.TryGetValue(item.U, out val);
                    val += item.V;
                    appendAttrs[item.U] = val;
                }
            }

            // The derived lists are rebuilt from scratch on every call; the list objects are kept
            // and only their contents change.
            m_appendAttrs.Clear();
            foreach (var item in appendAttrs)
            {
                m_appendAttrs.Add(new Int2() { U = item.Key, V = item.Value });
            }

            m_buffAttrs.Clear();
            buffNormalAttrsVal.GetNot0Value2AttrItem(m_buffAttrs);
        }

        /// <summary>增加Buff状态</summary>
        public NormalBuff AddBuff(NormalBuff buff)
        {
            // A null buff is ignored and null is returned.
            if (buff == null)
            {
                return null;
            }

            // Only the first entry with the same buff id is removed. The new buff is appended at
            // the end, so a replaced buff moves to the back of the list.
            NormalBuff ret = m_normalBuffs.Where(o => o.m_buffId == buff.m_buffId).FirstOrDefault();
            if (ret != null)
            {
                m_normalBuffs.Remove(ret);
            }
            m_normalBuffs.Add(buff);

            return buff;
        }

        /// <summary>加入Buff状态</summary>
        public NormalBuff AddBuff(int buffId, int buffLv = 0, int addTime = 0, int addRound = 0)
        {
            //buff基础属性
            List<NormalBuffInfo> allBuffInfo = DataStorage.GetObjects<NormalBuffInfo>().ToList();

            // The configuration must have an entry for this exact id and level; otherwise nothing
            // changes and null is returned.
            NormalBuffInfo buffInfo = DataStorage.GetObjects<NormalBuffInfo>()
                .Where(o => o.BuffId == buffId && o.Lv == buffLv).FirstOrDefault();

            if (buffInfo == null)
            {
                return null;
            }

            //替换等级规则
            NormalBuff buff = m_normalBuffs.Where(o => o.m_buffId == buffId).FirstOrDefault();

            // An existing buff with this id is reused, so a new level overwrites the old one while
            // time and rounds are added to what the buff already had. A new buff starts with its
            // end at the current time and zero rounds.
            if (buff == null)
            {
                buff = new NormalBuff(buffId);
                m_normalBuffs.Add(buff);
            }
            buff.m_lv = buffLv;
            // Bonuses are replaced with the configuration's lists for the new level rather than
            // stacked. Example: an existing end of 1030 with addTime 20 becomes 1050, and addTime
            // -1 makes the time unlimited.
            buff.AddNormalAttrs(buffInfo.NormalAttrs);
            buff.AddAppendAttrs(buffInfo.AppendAttrs);
            buff.AddEndTime(addTime);
            buff.AddRound(addRound);
            // Storing the configuration's Id lets NormalBuff.GetIdObject find this entry again.
            buff.Id = buffInfo.Id;

            return buff;
        }

        /// <summary>移除Buff状态</summary>
        public NormalBuff RemoveBuff(int buffId)
        {
            // Removes only the first entry with this buff id and returns it, or returns null when
            // no entry matches.
            NormalBuff buff = m_normalBuffs.Where(o => o.m_buffId == buffId).FirstOrDefault();

            if (buff == null)
            {
                return null;
            }

            m_normalBuffs.Remove(buff);
            return buff;
        }

        /// <summary>检测并且移除过期状态</summary>
        public List<NormalBuff> CheckRemoveBuff(int time, int round)
        {
            List<NormalBuff> removeOuts = new List<NormalBuff>();
            foreach (var at in m_normalBuffs)
            {
                // SubRound runs for every buff on every call, so round counts drop even for buffs
                // that stay. When SubRound reports the rounds used up, the || short-circuits and
                // the time check is skipped.
                if (!at.SubRound(round) || at.CheckTimeOut(time))
                {
                    removeOuts.Add(at);
                }
            }

            // Removal happens after the loop, because removing from m_normalBuffs while a foreach
            // enumerates it would throw.
            if (removeOuts.Count > 0)
            {
                foreach (var at in removeOuts)
                {
                    m_normalBuffs.Remove(at);
                }
            }

            // Returns the removed buffs, or an empty list when none ran out; the totals are not
            // recalculated here.
            return removeOuts;
        }

        /// <summary>读取</summary>
        public static object ReadNormalBuffManager(IDataReader reader)
        {
            // Only the buff list is restored; the default and derived attribute lists start empty.
            NormalBuffManager manager = new NormalBuffManager();
            foreach (IDataReader item in reader.Nodes("m_normalBuffs"))
            {
                manager.m_normalBuffs.Add((NormalBuff)CoreModelFormatter.NormalBuffTypeInfo.Read(item));
            }

            return manager;
        }

        /// <summary>写入</summary>
        public static void WriteNormalBuffManager(IDataWriter writer, object value)
        {
            NormalBuffManager manager = (NormalBuffManager)value;
            if (manager == null)
            {
                return;
            }

            // A null list is written as an empty array.
            if (manager.m_normalBuffs != null)
            {
                IDataArrayWriter arrayWriter = writer.Nodes("m_normalBuffs", manager.m_normalBuffs.Count);
                foreach (NormalBuff item in manager.m_normalBuffs)
                {
                    CoreModelFormatter.NormalBuffTypeInfo.Write(arrayWriter.Item(), item);
                }
                arrayWriter.Finish();
            }
            else
            {
                writer.Nodes("m_normalBuffs", 0).Finish();
            }
        }

        /// <summary>克隆</summary>
        public static object CloneNormalBuffManager(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new NormalBuffManager() : null;
            }

            NormalBuffManager from = (NormalBuffManager)source;
            // A reused target keeps its own attribute lists; only its buff list is cleared and
            // refilled with clones of the source's buffs.
            NormalBuffManager to = target != null ? (NormalBuffManager)target : new NormalBuffManager();

            to.m_normalBuffs.Clear();
            foreach (NormalBuff item in from.m_normalBuffs)
            {
                to.m_normalBuffs.Add((NormalBuff)CoreModelFormatter.NormalBuffTypeInfo.Clone(item, null, autoNew));
            }

            return to;
        }

        /// <summary>比较</summary>
        public static bool ObjectEqualsNormalBuffManager(object obj1, object obj2)
        {
            NormalBuffManager first = (NormalBuffManager)obj1;
            NormalBuffManager second = (NormalBuffManager)obj2;

            if (first == null && second == null)
            {
                return true;
            }

            if (first == null || second == null)
            {
                return false;
            }

            // Equality looks only at the buff list, element by element and in order, using
            // NormalBuff's comparison through its type info.
            if (first.m_normalBuffs.Count != second.m_normalBuffs.Count)
            {
                return false;
            }

            for (int i = 0; i < first.m_normalBuffs.Count; i++)
            {
                if (!CoreModelFormatter.NormalBuffTypeInfo.ObjectEquals(first.m_normalBuffs[i], second.m_normalBuffs[i]))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>交换</summary>
        public static void ExchangeNormalBuffManager(object obj, IExchange ex)
        {
            NormalBuffManager manager = (NormalBuffManager)obj;
            if (manager == null)
            {
                return;
            }

            // Only m_normalBuffs goes through the exchange.
            manager.m_normalBuffs = (List<NormalBuff>)ex.Exchange("m_normalBuffs", manager.m_normalBuffs);
        }
    }
}
