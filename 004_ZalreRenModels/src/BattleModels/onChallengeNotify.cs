/*
 * Carries a zone key FbId, a list of strings and an integer level, with static routines that read,
 * write, clone, compare and exchange them through object-typed parameters. GetFbIdObject turns the
 * key into the ZoneInfo held in DataStorage. The fields move in the same order, FbId,
 * DemonizingSkills, TacticsLv, through every routine.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melvitor;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.ZoneModel;

namespace  ZalreRen.Models.BattleModels
{
    public class onChallengeNotify
    {
        public string FbId;
        /// <summary>
        /// Created empty so reading and cloning can append straight away.
        /// </summary>
        public   System.Collections.Generic.List<string> DemonizingSkills = new   System.Collections.Generic.List<string>();
        public int TacticsLv;

        /// <summary>
        /// The as cast makes the result null instead of throwing when the stored object is not a
        /// ZoneInfo.
        /// </summary>
        public ZoneInfo GetFbIdObject()
        {
            return Melvitor.DataStorage.GetObject(FbId, typeof(ZalreRen.Models.ZoneModel.ZoneInfo)) as ZalreRen.Models.ZoneModel.ZoneInfo;
        }
        /// <summary>
        /// Each DemonizingSkills item node is read as a string and appended, keeping the written
        /// order.
        /// </summary>
        public static object ReadonChallengeNotify(Melvitor.IDataReader reader)
        {
            onChallengeNotify value = new onChallengeNotify();
            value.FbId = Melvitor.ObjectType.ReadString(reader.Node("FbId"));
            foreach (var v in  reader.Nodes("DemonizingSkills"))
            {
                value.DemonizingSkills.Add(Melvitor.ObjectType.ReadString(v));
            }
            value.TacticsLv = Melvitor.ObjectType.ReadInt32(reader.Node("TacticsLv"));
            return value;
        }
        public static void WriteonChallengeNotify(Melvitor.IDataWriter writer, object value)
        {
            onChallengeNotify obj = (onChallengeNotify) value;
            if (obj == null)
                return;
            Melvitor.ObjectType.WriteString(writer.Node("FbId"), obj.FbId);
            // When the list is null an empty DemonizingSkills array is written, so it reads back
            // as an empty list, not null.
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
        /// With a null source, autoNew picks between a new instance and null. Otherwise the target,
        /// if given, is overwritten, and its list is cleared before the source's strings are added.
        /// </summary>
        public static object CloneonChallengeNotify(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                    return new onChallengeNotify();
                else
                    return null;
            }
            onChallengeNotify obj = (onChallengeNotify) source;
            onChallengeNotify value = target != null ? (onChallengeNotify) target : new onChallengeNotify();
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
        /// Two nulls are equal and one null is not; after that FbId, the list length, every list
        /// entry by index, and TacticsLv must all match.
        /// </summary>
        public static bool ObjectEqualsonChallengeNotify(object obj1, object obj2)
        {
            onChallengeNotify o1 = (onChallengeNotify) obj1;
            onChallengeNotify o2 = (onChallengeNotify) obj2;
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
        /// Each field is replaced by the exchanger's return value for its name; the list is swapped
        /// as one object.
        /// </summary>
        public static void ExchangeonChallengeNotify(object obj, Melvitor.IExchange ex)
        {
            onChallengeNotify value = (onChallengeNotify) obj;
            if (value == null)
                return;
            value.FbId = (string) ex.Exchange("FbId", value.FbId);
            value.DemonizingSkills = (System.Collections.Generic.List<string>) ex.Exchange("DemonizingSkills", value.DemonizingSkills);
            value.TacticsLv = (int) ex.Exchange("TacticsLv", value.TacticsLv);
        }
    }
}
