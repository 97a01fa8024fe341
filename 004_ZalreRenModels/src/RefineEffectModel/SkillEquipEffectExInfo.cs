/*
 * Tracks the state of an equipped skill effect: committed and pending experience with a time
 * window, a log of level-up times, word skill lists with display flags, and XinFaLv, which starts
 * at 1. Exp combines CurrExp and WaitExp depending on whether the current timestamp has reached
 * LastEndTime. The static handlers read, write, clone, compare and exchange every field, and they
 * handle the three lists element by element. The lists are created non-null, and Write emits an
 * empty group for any list that is null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZalreRen.Helpers;

namespace ZalreRen.Models.RefineEffectModel
{
    public class SkillEquipEffectExInfo : EffectExInfo
    {
        /// <summary>
        /// Exp compares LastEndTime against TimeHelper's timestamp, so it must use the same unit as
        /// that helper.
        /// </summary>
        public long LastEndTime;
        public long LastStartTime;
        public int CurrExp;
        public int WaitExp;
        public bool IsShowed;
        public bool IsCrecteShowWordSkill;
        public int XinFaLv;

        /// <summary>
        /// XinFaLv starts at 1 here, and Read and Clone then overwrite it with the stored or source
        /// value.
        /// </summary>
        public SkillEquipEffectExInfo()
        {
            this.XinFaLv = 1;
        }

        /// <summary>
        /// WaitExp counts only once the current time reaches LastEndTime. For example, with CurrExp
        /// 100 and WaitExp 40, Exp is 100 before LastEndTime and 140 at or after it. The clock is
        /// read on every access, so two reads can differ. The int sum wraps on overflow in the
        /// default unchecked context.
        /// </summary>
        public int Exp
        {
            get {
                long currTime = TimeHelper.DateTimeToTimeStamp(DateTime.Now);
                if (currTime < this.LastEndTime)
                {
                    return this.CurrExp;
                }
                return this.CurrExp + this.WaitExp;
            }
        }

        //lvup time log
        public List<long> LvUpTimes = new List<long>();

        /// <summary>
        /// Every handler below keeps the order of these names, and ObjectEquals depends on that
        /// order.
        /// </summary>
        public List<string> WordSkills = new List<string>();

        public List<string> ShowWordSkills = new List<string>();



        #region static
        /// <summary>
        /// Starts from a fresh instance whose lists are empty, so the loops add only what is
        /// stored. Nodes are read by name in the same sequence that Write emits them.
        /// </summary>
        public static object ReadSkillEquipEffectExInfo(Melvitor.IDataReader reader)
        {
            SkillEquipEffectExInfo obj = new SkillEquipEffectExInfo();

            foreach (var e in reader.Nodes("LvUpTimes"))
            {
                obj.LvUpTimes.Add(e.ReadInt64());
            }
            obj.LastEndTime = reader.Node("LastEndTime").ReadInt64();   //ReadInt64
            obj.LastStartTime = reader.Node("LastStartTime").ReadInt64();   //ReadInt64
            obj.CurrExp = reader.Node("CurrExp").ReadInt32();   //ReadInt32
            obj.WaitExp = reader.Node("WaitExp").ReadInt32();   //ReadInt32
                                                                //有几个技能是一配置一个的，带的词条要一直显露出来，不能在词条池里随机轮回展示
            foreach (var item in reader.Nodes("WordSkills"))
            {
                obj.WordSkills.Add(item.ReadString());
            }

            foreach (var item in reader.Nodes("ShowWordSkills"))
            {
                obj.ShowWordSkills.Add(item.ReadString());
            }

            obj.IsShowed = reader.Node("IsShowed").ReadBoolean();   //ReadBoolean
            obj.IsCrecteShowWordSkill = reader.Node("IsCrecteShowWordSkill").ReadBoolean();   //ReadBoolean
            // Replaces the constructor's default of 1 with the stored value.
            obj.XinFaLv = reader.Node("XinFaLv").ReadInt32();   //ReadInt32
            return obj;
        }

        /// <summary>
        /// Each list is written as a counted node group and closed with Finish. A null list still
        /// produces a group with zero items, so Read's loops always find the group.
        /// </summary>
        public static void WriteSkillEquipEffectExInfo(Melvitor.IDataWriter writer, object value)
        {
            SkillEquipEffectExInfo obj = (SkillEquipEffectExInfo)value;
            if (obj == null)
                return;

            if (obj.LvUpTimes != null)
            {
                // The count given here equals the number of items the loop below writes.
                var writer0 = writer.Nodes("LvUpTimes", obj.LvUpTimes.Count);
                foreach (Int64 item in obj.LvUpTimes)
                {
                    writer0.Item().WriteInt64(item);
                }
                writer0.Finish();
            }
            else
            {
                writer.Nodes("LvUpTimes", 0).Finish();
            }
            writer.Node("LastEndTime").WriteInt64(obj.LastEndTime);   //WriteInt64
            writer.Node("LastStartTime").WriteInt64(obj.LastStartTime);   //WriteInt64
            writer.Node("CurrExp").WriteInt32(obj.CurrExp);   //WriteInt32
            writer.Node("WaitExp").WriteInt32(obj.WaitExp);   //WriteInt32
            if (obj.WordSkills != null)
            {
                var writer0 = writer.Nodes("WordSkills", obj.WordSkills.Count);
                foreach (string item in obj.WordSkills)
                {
                    writer0.Item().WriteString(item);
                }
                writer0.Finish();
            }
            else
            {
                writer.Nodes("WordSkills", 0).Finish();
            }

            if (obj.ShowWordSkills != null)
            {
                var writer0 = writer.Nodes("ShowWordSkills", obj.ShowWordSkills.Count);
                foreach (string item in obj.ShowWordSkills)
                {
                    writer0.Item().WriteString(item);
                }
                writer0.Finish();
            }
            else
            {
                writer.Nodes("ShowWordSkills", 0).Finish();
            }

            writer.Node("IsShowed").WriteBoolean(obj.IsShowed);   //WriteBoolean
            writer.Node("IsCrecteShowWordSkill").WriteBoolean(obj.IsCrecteShowWordSkill);   //WriteBoolean
            writer.Node("XinFaLv").WriteInt32(obj.XinFaLv);   //WriteInt32
        }

        /// <summary>
        /// A supplied target keeps its own list objects: each list is cleared and refilled from
        /// src, so any other code holding dest's lists sees the new contents. A null source gives a
        /// fresh default instance, with XinFaLv 1 and empty lists, only when autoNew is set.
        /// </summary>
        public static object CloneSkillEquipEffectExInfo(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                    return new SkillEquipEffectExInfo();
                return null;
            }

            SkillEquipEffectExInfo src = (SkillEquipEffectExInfo)source;
            SkillEquipEffectExInfo dest = target != null ? (SkillEquipEffectExInfo)target : new SkillEquipEffectExInfo();
            dest.LvUpTimes.Clear();
            foreach (var item in src.LvUpTimes)
            {
                dest.LvUpTimes.Add(item);
            }

            dest.LastEndTime = src.LastEndTime;
            dest.LastStartTime = src.LastStartTime;
            dest.CurrExp = src.CurrExp;
            dest.WaitExp = src.WaitExp;
            dest.WordSkills.Clear();
            foreach (var item in src.WordSkills)
            {
                dest.WordSkills.Add(item);
            }
            dest.ShowWordSkills.Clear();

            foreach (var item in src.ShowWordSkills)
            {
                dest.ShowWordSkills.Add(item);
            }
            dest.IsShowed = src.IsShowed;
            dest.IsCrecteShowWordSkill = src.IsCrecteShowWordSkill;
            dest.XinFaLv = src.XinFaLv;
            return dest;
        }

        /// <summary>
        /// Lists are equal only when they have the same length and the same elements in the same
        /// order, so [1,2] and [2,1] differ; strings compare by value.
        /// </summary>
        public static bool ObjectEqualsSkillEquipEffectExInfo(object obj1, object obj2)
        {
            SkillEquipEffectExInfo v1 = (SkillEquipEffectExInfo)obj1;
            SkillEquipEffectExInfo v2 = (SkillEquipEffectExInfo)obj2;
            if (v1 == null && v2 == null)
                return true;
            if (v1 == null || v2 == null)
                return false;
            if (v1.LvUpTimes.Count != v2.LvUpTimes.Count)
                return false;
            for (int i = 0; i < v1.LvUpTimes.Count; i++)
            {
                if (!(v1.LvUpTimes[i] == v2.LvUpTimes[i])) return false;
            }
            if (!(v1.LastEndTime == v2.LastEndTime)) return false;
            if (!(v1.LastStartTime == v2.LastStartTime)) return false;
            if (!(v1.CurrExp == v2.CurrExp)) return false;
            if (!(v1.WaitExp == v2.WaitExp)) return false;
            if (v1.WordSkills.Count != v2.WordSkills.Count)
                return false;
            for (int i = 0; i < v1.WordSkills.Count; i++)
            {
                if (v1.WordSkills[i] != v2.WordSkills[i]) return false;
            }

            if (v1.ShowWordSkills.Count != v2.ShowWordSkills.Count)
                return false;
            for (int i = 0; i < v1.ShowWordSkills.Count; i++)
            {
                if (v1.ShowWordSkills[i] != v2.ShowWordSkills[i]) return false;
            }
            if (!(v1.IsShowed == v2.IsShowed)) return false;
            if (!(v1.IsCrecteShowWordSkill == v2.IsCrecteShowWordSkill)) return false;
            if (!(v1.XinFaLv == v2.XinFaLv)) return false;
            return true;
        }

        /// <summary>
        /// Unlike Clone, this assigns the list references returned by the exchange instead of
        /// refilling the existing lists, and each result must cast to the field's type.
        /// </summary>
        public static void ExchangeSkillEquipEffectExInfo(object obj, Melvitor.IExchange ex)
        {
            SkillEquipEffectExInfo v = (SkillEquipEffectExInfo)obj;
            if (v == null)
                return;
            v.LvUpTimes = (List<long>)ex.Exchange("LvUpTimes", v.LvUpTimes);
            v.LastEndTime = (Int64)ex.Exchange("LastEndTime", v.LastEndTime);
            v.LastStartTime = (Int64)ex.Exchange("LastStartTime", v.LastStartTime);
            v.CurrExp = (int)ex.Exchange("CurrExp", v.CurrExp);
            v.WaitExp = (int)ex.Exchange("WaitExp", v.WaitExp);
            v.WordSkills = (List<string>)ex.Exchange("WordSkills", v.WordSkills);
            v.ShowWordSkills = (List<string>)ex.Exchange("ShowWordSkills", v.ShowWordSkills);
            v.IsShowed = (bool)ex.Exchange("IsShowed", v.IsShowed);
            v.IsCrecteShowWordSkill = (bool)ex.Exchange("IsCrecteShowWordSkill", v.IsCrecteShowWordSkill);
            v.XinFaLv = (int)ex.Exchange("XinFaLv", v.XinFaLv);
        }


        #endregion
    }
}
