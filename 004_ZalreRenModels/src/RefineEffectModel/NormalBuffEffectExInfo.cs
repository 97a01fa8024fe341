/*
 * Buff-granting effect that stores a buff id and level, the added time and rounds, and an
 * AppendAttrType enhancement kind, all as plain values. The static handlers read, write, copy,
 * compare and exchange these five fields in the same order under matching node names. The enum
 * goes through ObjectType.ReadEnum and WriteEnum, while the ints use the Int32 helpers.
 */
using Melvitor;
using System;
using ZalreRen.Models.CoreModels;

namespace ZalreRen.Models.RefineEffectModel
{
	public class NormalBuffEffectExInfo : EffectExInfo
    {
        //Event: NormalBuffEffectExInfo
        /// <summary>
        /// BUFF ID
        /// </summary>
        public int BuffId;

        /// <summary>
        /// BUFF等级
        /// </summary>
        public int BuffLv;

        /// <summary>
        /// 增加时间
        /// </summary>
        public int AddTime;

        /// <summary>
        /// 增加回合
        /// </summary>
        public int AddRound;

        /// <summary>
        /// 增强类型
        /// </summary>
        public AppendAttrType Type;

        //EndEvent

        public static Object ReadNormalBuffEffectExInfo(IDataReader reader)
        {
            NormalBuffEffectExInfo obj = new NormalBuffEffectExInfo();
            obj.BuffId = ObjectType.ReadInt32(reader.Node("BuffId"));
            obj.BuffLv = ObjectType.ReadInt32(reader.Node("BuffLv"));
            obj.AddTime = ObjectType.ReadInt32(reader.Node("AddTime"));
            obj.AddRound = ObjectType.ReadInt32(reader.Node("AddRound"));
            // ReadEnum is given the enum type and returns Object, which is cast back to
            // AppendAttrType.
            obj.Type = (AppendAttrType)ObjectType.ReadEnum(reader.Node("Type"), typeof(AppendAttrType));
            return obj;
        }

        public static void WriteNormalBuffEffectExInfo(IDataWriter writer, Object value)
        {
            NormalBuffEffectExInfo obj = (NormalBuffEffectExInfo)value;
            if (obj == null)
                return;
            ObjectType.WriteInt32(writer.Node("BuffId"), obj.BuffId);
            ObjectType.WriteInt32(writer.Node("BuffLv"), obj.BuffLv);
            ObjectType.WriteInt32(writer.Node("AddTime"), obj.AddTime);
            ObjectType.WriteInt32(writer.Node("AddRound"), obj.AddRound);
            ObjectType.WriteEnum(writer.Node("Type"), obj.Type);
        }

        public static Object CloneNormalBuffEffectExInfo(Object source, Object target, bool autoNew)
        {
            if (source == null)
            {
                // With a null source, autoNew yields a default-valued instance and otherwise null;
                // target is ignored in that case.
                if (autoNew)
                    return new NormalBuffEffectExInfo();
                return null;
            }
            NormalBuffEffectExInfo s = (NormalBuffEffectExInfo)source;
            // All fields are value types, so plain assignment gives a full copy; a given target is
            // overwritten in place and returned.
            NormalBuffEffectExInfo t = target != null ? (NormalBuffEffectExInfo)target : new NormalBuffEffectExInfo();
            t.BuffId = s.BuffId;
            t.BuffLv = s.BuffLv;
            t.AddTime = s.AddTime;
            t.AddRound = s.AddRound;
            t.Type = s.Type;
            return t;
        }

        public static bool ObjectEqualsNormalBuffEffectExInfo(Object obj1, Object obj2)
        {
            // Comparison stops at the first differing field, and Type is compared as an enum
            // value.
            NormalBuffEffectExInfo a = (NormalBuffEffectExInfo)obj1;
            NormalBuffEffectExInfo b = (NormalBuffEffectExInfo)obj2;
            if (a == null && b == null)
                return true;
            if (a == null || b == null)
                return false;
            if (a.BuffId != b.BuffId)
                return false;
            if (a.BuffLv != b.BuffLv)
                return false;
            if (a.AddTime != b.AddTime)
                return false;
            if (a.AddRound != b.AddRound)
                return false;
            if (a.Type != b.Type)
                return false;
            return true;
        }

        public static void ExchangeNormalBuffEffectExInfo(Object obj, IExchange ex)
        {
            NormalBuffEffectExInfo m = (NormalBuffEffectExInfo)obj;
            if (m == null)
                return;
            // Values come back from ex as Object and are unboxed, so a null or differently typed
            // return throws at the cast.
            m.BuffId = (int)ex.Exchange("BuffId", m.BuffId);
            m.BuffLv = (int)ex.Exchange("BuffLv", m.BuffLv);
            m.AddTime = (int)ex.Exchange("AddTime", m.AddTime);
            m.AddRound = (int)ex.Exchange("AddRound", m.AddRound);
            // Unboxing to AppendAttrType also accepts a boxed value of the enum's underlying
            // integer type.
            m.Type = (AppendAttrType)ex.Exchange("Type", m.Type);
        }
    }
}
