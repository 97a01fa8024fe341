/*
 * Carries a zone key FbId, a list of strings and an integer level, with static routines to read,
 * write, clone, compare and exchange them, each typed on object. GetFbIdObject resolves the key to
 * the ZoneInfo stored in DataStorage. Every routine handles the fields in the order FbId,
 * DemonizingSkills, TacticsLv.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melvitor;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.ZoneModel;

namespace  ZalreRen.Models.BattleModels
{
    public class OnChallengeResult
    {
        public string FbId;
        /// <summary>
        /// Initialised to an empty list, which Read and Clone append to directly.
        /// </summary>
        public   System.Collections.Generic.List<string> DemonizingSkills = new   System.Collections.Generic.List<string>();
        public int TacticsLv;

        /// <summary>
        /// Gives null when the object stored under FbId is not a ZoneInfo, because of the as cast.
        /// </summary>
        public ZoneInfo GetFbIdObject()
        {
            return Melvitor.DataStorage.GetObject(FbId, typeof(ZalreRen.Models.ZoneModel.ZoneInfo)) as ZalreRen.Models.ZoneModel.ZoneInfo;
        }
        /// <summary>
        /// The strings of the DemonizingSkills array are read one per item node and appended in
        /// order.
        /// </summary>
        public static object ReadOnChallengeResult(Melvitor.IDataReader reader)
        {
            OnChallengeResult value = new OnChallengeResult();
            value.FbId = Melvitor.ObjectType.ReadString(reader.Node("FbId"));
            foreach (var v in  reader.Nodes("DemonizingSkills"))
            {
                value.DemonizingSkills.Add(Melvitor.ObjectType.ReadString(v));
            }
            value.TacticsLv = Melvitor.ObjectType.ReadInt32(reader.Node("TacticsLv"));
            return value;
        }
        public static void WriteOnChallengeResult(Melvitor.IDataWriter writer, object value)
        {
            OnChallengeResult obj = (OnChallengeResult) value;
            if (obj == null)
                return;
            Melvitor.ObjectType.WriteString(writer.Node("FbId"), obj.FbId);
            // A null list is written as an empty array, so the node is always present and reads
            // back as an empty list.
            if (obj.DemonizingSkills != null)
            {
                Melvitor.IDataArrayWriter arr = writer.Nodes("DemonizingSkills", obj.DemonizingSkills.Count);
                foreach (var v in obj.DemonizingSkills)
                {
                    Melvitor.ObjectType.WriteString(arr.Item(), v);
                }
                arr.Finish();
            }
            else
            {
                writer.Nodes("DemonizingSkills", 0).Finish();
            }
            Melvitor.ObjectType.WriteInt32(writer.Node("TacticsLv"), obj.TacticsLv);
        }
        /// <summary>
        /// A non-null target is reused: its scalars are overwritten and its list cleared and
        /// refilled with the source's strings, so nothing from its earlier contents remains.
        /// </summary>
        public static object CloneOnChallengeResult(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                    return new OnChallengeResult();
                else
                    return null;
            }
            OnChallengeResult obj = (OnChallengeResult) source;
            OnChallengeResult value = target != null ? (OnChallengeResult) target : new OnChallengeResult();
            value.FbId = obj.FbId;
            value.DemonizingSkills.Clear();
            foreach (var v in  obj.DemonizingSkills)
            {
                value.DemonizingSkills.Add(v);
            }
            value.TacticsLv = obj.TacticsLv;
            return value;
        }
        /// <summary>
        /// Null handling first, then FbId, list length, each list entry by index, and TacticsLv;
        /// the first difference ends the check with false.
        /// </summary>
        public static bool ObjectEqualsOnChallengeResult(object obj1, object obj2)
        {
            OnChallengeResult o1 = (OnChallengeResult) obj1;
            OnChallengeResult o2 = (OnChallengeResult) obj2;
            if (o1 == null && o2 == null)
                return true;
            if (o1 == null || o2 == null)
                return false;
            if (o1.FbId != o2.FbId)
                return false;
            if (o1.DemonizingSkills.Count != o2.DemonizingSkills.Count)
                return false;
            for (int i = 0; i < o1.DemonizingSkills.Count; i++)
            {
                if (o1.DemonizingSkills[i] != o2.DemonizingSkills[i])
                    return false;
            }
            if (o1.TacticsLv != o2.TacticsLv)
                return false;
            return true;
        }
        /// <summary>
        /// Each field takes whatever the exchanger returns under its name, the list included as a
        /// whole object.
        /// </summary>
        public static void ExchangeOnChallengeResult(object obj, Melvitor.IExchange ex)
        {
            OnChallengeResult value = (OnChallengeResult) obj;
            if (value == null)
                return;
            value.FbId = (string) ex.Exchange("FbId", value.FbId);
            value.DemonizingSkills = (System.Collections.Generic.List<string>) ex.Exchange("DemonizingSkills", value.DemonizingSkills);
            value.TacticsLv = (int) ex.Exchange("TacticsLv", value.TacticsLv);
        }
    }
}
