/*
 * Maps each skill type to an integer ID held in one field per type and converts both ways.
 * GetTypeID picks the field for a given SkillType through a switch, and GetType walks every
 * SkillType value and returns the first whose ID matches. The static Read, Write, Clone,
 * ObjectEquals and Exchange helpers move all eleven ID fields through named nodes, copies,
 * comparisons and an IExchange, in the same way as the other battle model records.
 */
using EnumsNET;
using Melvitor;
using System.Linq;
using System.Xml.Serialization;


namespace ZalreRen.Models.BattleModels
{
    /// <summary>
    /// 技能类型ID信息
    /// </summary>
    public class SkillTypeIdInfo
    {
        /// <summary>
        /// 普通技能
        /// </summary>
        public int Normal;
        /// <summary>
        /// 主动技能
        /// </summary>
        public int Main;
        /// <summary>
        /// 主动技能1
        /// </summary>
        public int Main1;
        /// <summary>
        /// 主动技能2
        /// </summary>
        public int Main2;
        /// <summary>
        /// 主动技能3
        /// </summary>
        public int Main3;
        /// <summary>
        /// 特技
        /// </summary>
        public int Spec;
        /// <summary>
        /// 合击技
        /// </summary>
        public int Combo;
        /// <summary>
        /// 被动技能
        /// </summary>
        public int Passive;
        /// <summary>
        /// 功法被动技能
        /// </summary>
        public int GongPassive;
        /// <summary>
        /// 命格被动技能
        /// </summary>
        public int DestinyPassive;
        /// <summary>
        /// 装备被动技能
        /// </summary>
        public int EquipPassive;

        /// <summary>
        /// 返回某个ID对应的技能类型
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public SkillType GetType(int index)
        {
            // Enums.GetValues from EnumsNET lists the enum's values, and the array is rebuilt on
            // each call. Matching stops at the first value whose ID equals index. For example,
            // with Normal 1, Main 2 and Spec 2, GetType(2) returns whichever of Main and Spec
            // comes first in that list.
            SkillType[] types = Enums.GetValues<SkillType>().ToArray();
            foreach (var item in types)
            {
                // The ID is looked up through GetTypeID, so both methods agree on which field
                // belongs to which type.
                if (this.GetTypeID(item) == index)
                {
                    return item;
                }
            }
            // When no ID matches, the method falls back to SkillType.Normal, so an unknown index
            // such as 99 gives the same result as the Normal ID. When the fields are left at 0,
            // GetType(0) returns the first type listed.
            return SkillType.Normal;
        }
        /// <summary>
        /// 返回某类型技能对应ID
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public int GetTypeID(SkillType type)
        {
            // Only eleven types have a field; any other SkillType value reaches the default and
            // yields -1.
            switch (type)
            {
                case SkillType.Normal:
                    return Normal;
                case SkillType.Main:
                    return Main;
                case SkillType.Main1:
                    return Main1;
                case SkillType.Main2:
                    return Main2;
                case SkillType.Main3:
                    return Main3;
                case SkillType.Spec:
                    return Spec;
                case SkillType.Combo:
                    return Combo;
                case SkillType.Passive:
                    return Passive;
                case SkillType.GongPassive:
                    return GongPassive;
                case SkillType.DestinyPassive:
                    return DestinyPassive;
                case SkillType.EquipPassive:
                    return EquipPassive;
                default:
                    break;
            }
            // Because -1 is the miss value, GetType(-1) returns the first listed SkillType that
            // either has no case here or has its field set to -1.
            return -1;
        }

        public static object ReadSkillTypeIdInfo(IDataReader reader)
        {
            // Reads the eleven IDs under node names equal to the field names, the same names Write
            // uses.
            SkillTypeIdInfo obj = new SkillTypeIdInfo();
            obj.Normal = ObjectType.ReadInt32(reader.Node("Normal"));
            obj.Main = ObjectType.ReadInt32(reader.Node("Main"));
            obj.Main1 = ObjectType.ReadInt32(reader.Node("Main1"));
            obj.Main2 = ObjectType.ReadInt32(reader.Node("Main2"));
            obj.Main3 = ObjectType.ReadInt32(reader.Node("Main3"));
            obj.Spec = ObjectType.ReadInt32(reader.Node("Spec"));
            obj.Combo = ObjectType.ReadInt32(reader.Node("Combo"));
            obj.Passive = ObjectType.ReadInt32(reader.Node("Passive"));
            obj.GongPassive = ObjectType.ReadInt32(reader.Node("GongPassive"));
            obj.DestinyPassive = ObjectType.ReadInt32(reader.Node("DestinyPassive"));
            obj.EquipPassive = ObjectType.ReadInt32(reader.Node("EquipPassive"));
            return obj;
        }

        public static void WriteSkillTypeIdInfo(IDataWriter writer, object value)
        {
            // The cast throws InvalidCastException for a non-null object of another type.
            SkillTypeIdInfo obj = (SkillTypeIdInfo)value;
            if (obj == null)
            {
                // A null value writes nothing.
                return;
            }
            ObjectType.WriteInt32(writer.Node("Normal"), obj.Normal);
            ObjectType.WriteInt32(writer.Node("Main"), obj.Main);
            ObjectType.WriteInt32(writer.Node("Main1"), obj.Main1);
            ObjectType.WriteInt32(writer.Node("Main2"), obj.Main2);
            ObjectType.WriteInt32(writer.Node("Main3"), obj.Main3);
            ObjectType.WriteInt32(writer.Node("Spec"), obj.Spec);
            ObjectType.WriteInt32(writer.Node("Combo"), obj.Combo);
            ObjectType.WriteInt32(writer.Node("Passive"), obj.Passive);
            ObjectType.WriteInt32(writer.Node("GongPassive"), obj.GongPassive);
            ObjectType.WriteInt32(writer.Node("DestinyPassive"), obj.DestinyPassive);
            ObjectType.WriteInt32(writer.Node("EquipPassive"), obj.EquipPassive);
        }

        public static object CloneSkillTypeIdInfo(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                // With autoNew, a missing source yields an instance whose IDs are all 0, so
                // GetType(0) on it returns the first listed type.
                return autoNew ? new SkillTypeIdInfo() : null;
            }
            SkillTypeIdInfo src = (SkillTypeIdInfo)source;
            // A supplied target is overwritten in place and returned.
            SkillTypeIdInfo dest = target != null ? (SkillTypeIdInfo)target : new SkillTypeIdInfo();
            dest.Normal = src.Normal;
            dest.Main = src.Main;
            dest.Main1 = src.Main1;
            dest.Main2 = src.Main2;
            dest.Main3 = src.Main3;
            dest.Spec = src.Spec;
            dest.Combo = src.Combo;
            dest.Passive = src.Passive;
            dest.GongPassive = src.GongPassive;
            dest.DestinyPassive = src.DestinyPassive;
            dest.EquipPassive = src.EquipPassive;
            return dest;
        }

        public static bool ObjectEqualsSkillTypeIdInfo(object obj1, object obj2)
        {
            SkillTypeIdInfo left = (SkillTypeIdInfo)obj1;
            SkillTypeIdInfo right = (SkillTypeIdInfo)obj2;
            if (left == null || right == null)
            {
                // Two nulls are equal; one null is unequal.
                return left == null && right == null;
            }
            // All eleven IDs must match; the first differing pair ends the && chain.
            return left.Normal == right.Normal
                && left.Main == right.Main
                && left.Main1 == right.Main1
                && left.Main2 == right.Main2
                && left.Main3 == right.Main3
                && left.Spec == right.Spec
                && left.Combo == right.Combo
                && left.Passive == right.Passive
                && left.GongPassive == right.GongPassive
                && left.DestinyPassive == right.DestinyPassive
                && left.EquipPassive == right.EquipPassive;
        }

        public static void ExchangeSkillTypeIdInfo(object obj, IExchange ex)
        {
            SkillTypeIdInfo item = (SkillTypeIdInfo)obj;
            if (item == null)
            {
                return;
            }
            // Each result is unboxed as int, so Exchange must return a boxed int for every field
            // or the cast throws InvalidCastException.
            item.Normal = (int)ex.Exchange("Normal", item.Normal);
            item.Main = (int)ex.Exchange("Main", item.Main);
            item.Main1 = (int)ex.Exchange("Main1", item.Main1);
            item.Main2 = (int)ex.Exchange("Main2", item.Main2);
            item.Main3 = (int)ex.Exchange("Main3", item.Main3);
            item.Spec = (int)ex.Exchange("Spec", item.Spec);
            item.Combo = (int)ex.Exchange("Combo", item.Combo);
            item.Passive = (int)ex.Exchange("Passive", item.Passive);
            item.GongPassive = (int)ex.Exchange("GongPassive", item.GongPassive);
            item.DestinyPassive = (int)ex.Exchange("DestinyPassive", item.DestinyPassive);
            item.EquipPassive = (int)ex.Exchange("EquipPassive", item.EquipPassive);
        }
    }
}
