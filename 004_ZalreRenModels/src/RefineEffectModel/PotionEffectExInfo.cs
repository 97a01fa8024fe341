/*
 * Potion effect holding a potion kind, an integer amount, a whole-party flag, a use-restriction
 * number, a skill id string and an action-point value. It overrides GetValue and AddValue from
 * EffectExInfo, so code working with the base type reads and grows Value. The static handlers
 * read, write, copy, compare and exchange all six fields under matching node names.
 */
using Melvitor;
using System;
using ZalreRen.Models.InventoryModels;

namespace ZalreRen.Models.RefineEffectModel
{
	public class PotionEffectExInfo : EffectExInfo
    {
        public ItemPotionTypes Type;
        public int Value;
        /// <summary>
        /// 放到全队
        /// </summary>
        public bool IsAll;

        public int UseRestriction;

        /// <summary>
        /// 技能ID
        /// </summary>
        public string SkillId;

        /// <summary>
        /// 获取动作值
        /// </summary>
        public int ActPoint;

        /// <summary>
        /// Exposes Value as the base-class value, so the other five fields play no part in it.
        /// </summary>
        public override int GetValue()
        {
            return Value;
        }

        public override void AddValue(int v)
        {
            // Adds v to the current amount: Value 10 with AddValue(5) becomes 15. A negative v
            // lowers it, and in an unchecked context a sum past int.MaxValue wraps to a negative
            // number.
            Value += v;
        }

        public static Object ReadPotionEffectExInfo(IDataReader reader)
        {
            PotionEffectExInfo obj = new PotionEffectExInfo();
            obj.Type = (ItemPotionTypes)ObjectType.ReadEnum(reader.Node("Type"), typeof(ItemPotionTypes));
            obj.Value = ObjectType.ReadInt32(reader.Node("Value"));
            obj.IsAll = ObjectType.ReadBoolean(reader.Node("IsAll"));
            obj.UseRestriction = ObjectType.ReadInt32(reader.Node("UseRestriction"));
            obj.SkillId = ObjectType.ReadString(reader.Node("SkillId"));
            obj.ActPoint = ObjectType.ReadInt32(reader.Node("ActPoint"));
            return obj;
        }

        public static void WritePotionEffectExInfo(IDataWriter writer, Object value)
        {
            PotionEffectExInfo obj = (PotionEffectExInfo)value;
            if (obj == null)
                return;
            ObjectType.WriteEnum(writer.Node("Type"), obj.Type);
            ObjectType.WriteInt32(writer.Node("Value"), obj.Value);
            ObjectType.WriteBoolean(writer.Node("IsAll"), obj.IsAll);
            ObjectType.WriteInt32(writer.Node("UseRestriction"), obj.UseRestriction);
            ObjectType.WriteString(writer.Node("SkillId"), obj.SkillId);
            ObjectType.WriteInt32(writer.Node("ActPoint"), obj.ActPoint);
        }

        public static Object ClonePotionEffectExInfo(Object source, Object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                    return new PotionEffectExInfo();
                return null;
            }
            PotionEffectExInfo s = (PotionEffectExInfo)source;
            // A given target is overwritten in place and returned. SkillId's string reference is
            // shared, and since strings are immutable, neither copy can change the other's text.
            PotionEffectExInfo t = target != null ? (PotionEffectExInfo)target : new PotionEffectExInfo();
            t.Type = s.Type;
            t.Value = s.Value;
            t.IsAll = s.IsAll;
            t.UseRestriction = s.UseRestriction;
            t.SkillId = s.SkillId;
            t.ActPoint = s.ActPoint;
            return t;
        }

        public static bool ObjectEqualsPotionEffectExInfo(Object obj1, Object obj2)
        {
            // Casting throws InvalidCastException for a non-null argument of another type; null
            // against null is equal, and null against an instance is not.
            PotionEffectExInfo a = (PotionEffectExInfo)obj1;
            PotionEffectExInfo b = (PotionEffectExInfo)obj2;
            if (a == null && b == null)
                return true;
            if (a == null || b == null)
                return false;
            if (a.Type != b.Type)
                return false;
            if (a.Value != b.Value)
                return false;
            if (a.IsAll != b.IsAll)
                return false;
            if (a.UseRestriction != b.UseRestriction)
                return false;
            // String == compares content, so two distinct SkillId instances with the same
            // characters are equal, and null equals only null.
            if (a.SkillId != b.SkillId)
                return false;
            if (a.ActPoint != b.ActPoint)
                return false;
            return true;
        }

        public static void ExchangePotionEffectExInfo(Object obj, IExchange ex)
        {
            PotionEffectExInfo m = (PotionEffectExInfo)obj;
            if (m == null)
                return;
            m.Type = (ItemPotionTypes)ex.Exchange("Type", m.Type);
            m.Value = (int)ex.Exchange("Value", m.Value);
            // IsAll is unboxed as bool, so a null return from ex throws at the cast.
            m.IsAll = (bool)ex.Exchange("IsAll", m.IsAll);
            m.UseRestriction = (int)ex.Exchange("UseRestriction", m.UseRestriction);
            m.SkillId = (string)ex.Exchange("SkillId", m.SkillId);
            m.ActPoint = (int)ex.Exchange("ActPoint", m.ActPoint);
        }
    }
}
