/*
 * Carries two lookup keys, FbId and MapMonster, a list of strings and an integer level, with
 * static routines to read, write, clone, compare and exchange them. The Get methods resolve the
 * keys to a stored ZoneInfo and MapMonsterZoneInfo through DataStorage. Every routine handles the
 * fields in the order FbId, MapMonster, DemonizingSkills, TacticsLv.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melvitor;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.ZoneModel;

namespace  ZalreRen.Models.BattleModels
{
    public class OnChallenge
    {
        public string FbId;
        public string MapMonster;
        /// <summary>
        /// Starts empty so Read and Clone can append without a null check.
        /// </summary>
        public   System.Collections.Generic.List<string> DemonizingSkills = new   System.Collections.Generic.List<string>();
        public int TacticsLv;

        /// <summary>
        /// The as cast returns null, not an exception, when the object stored under FbId is not a
        /// ZoneInfo.
        /// </summary>
        public ZoneInfo GetFbIdObject()
        {
            return Melvitor.DataStorage.GetObject(FbId, typeof(ZalreRen.Models.ZoneModel.ZoneInfo)) as ZalreRen.Models.ZoneModel.ZoneInfo;
        }
        public MapMonsterZoneInfo GetMapMonsterObject()
        {
            return Melvitor.DataStorage.GetObject(MapMonster, typeof(ZalreRen.Models.ZoneModel.MapMonsterZoneInfo)) as ZalreRen.Models.ZoneModel.MapMonsterZoneInfo;
        }
        public static object ReadOnChallenge(Melvitor.IDataReader reader)
        {
            OnChallenge value = new OnChallenge();
            value.FbId = Melvitor.ObjectType.ReadString(reader.Node("FbId"));
            value.MapMonster = Melvitor.ObjectType.ReadString(reader.Node("MapMonster"));
            // Elements are plain strings read straight from each item node; no element formatter
            // is involved.
            foreach (var v in  reader.Nodes("DemonizingSkills"))
            {
                value.DemonizingSkills.Add(Melvitor.ObjectType.ReadString(v));
            }
            value.TacticsLv = Melvitor.ObjectType.ReadInt32(reader.Node("TacticsLv"));
            return value;
        }
        public static void WriteOnChallenge(Melvitor.IDataWriter writer, object value)
        {
            OnChallenge obj = (OnChallenge) value;
            if (obj == null)
                return;
            Melvitor.ObjectType.WriteString(writer.Node("FbId"), obj.FbId);
            Melvitor.ObjectType.WriteString(writer.Node("MapMonster"), obj.MapMonster);
            // A null list still writes a DemonizingSkills node with zero entries, keeping the
            // written shape the same whether or not the list is set.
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
        /// A null source gives a new instance only when autoNew is true. Otherwise a non-null
        /// target is reused and overwritten.
        /// </summary>
        public static object CloneOnChallenge(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                    return new OnChallenge();
                else
                    return null;
            }
            OnChallenge obj = (OnChallenge) source;
            OnChallenge value = target != null ? (OnChallenge) target : new OnChallenge();
            value.FbId = obj.FbId;
            value.MapMonster = obj.MapMonster;
            // The target list is emptied first, so a reused target ends with exactly the source's
            // strings; copying the references is enough since strings are immutable.
            value.DemonizingSkills.Clear();
            foreach (var v in  obj.DemonizingSkills)
            {
                value.DemonizingSkills.Add(v);
            }
            value.TacticsLv = obj.TacticsLv;
            return value;
        }
        public static bool ObjectEqualsOnChallenge(object obj1, object obj2)
        {
            OnChallenge o1 = (OnChallenge) obj1;
            OnChallenge o2 = (OnChallenge) obj2;
            if (o1 == null && o2 == null)
                return true;
            if (o1 == null || o2 == null)
                return false;
            if (o1.FbId != o2.FbId)
                return false;
            if (o1.MapMonster != o2.MapMonster)
                return false;
            // The lists must have the same length and equal strings at each index, so order
            // matters: two lists holding the same two strings in swapped order are not equal.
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
        /// Each field is replaced by what ex.Exchange returns under its name; the list is replaced
        /// as a whole object.
        /// </summary>
        public static void ExchangeOnChallenge(object obj, Melvitor.IExchange ex)
        {
            OnChallenge value = (OnChallenge) obj;
            if (value == null)
                return;
            value.FbId = (string) ex.Exchange("FbId", value.FbId);
            value.MapMonster = (string) ex.Exchange("MapMonster", value.MapMonster);
            value.DemonizingSkills = (System.Collections.Generic.List<string>) ex.Exchange("DemonizingSkills", value.DemonizingSkills);
            value.TacticsLv = (int) ex.Exchange("TacticsLv", value.TacticsLv);
        }
    }
}
