/*
 * Light-source upgrade effect holding integer increments for intensity, inner and outer radius and
 * the holder's look-at size, plus a duration and a colour string. Read, Write, Clone, ObjectEquals
 * and Exchange handle the same six fields under the same node names. Time is the one nested
 * object, and each handler passes it to CoreModelFormatter.ApTimeInfoTypeInfo instead of handling
 * it inline. A field left out of any handler is silently dropped on that path.
 */
using Melvitor;
using System;
using ZalreRen.Models.CoreModels;

namespace ZalreRen.Models.RefineEffectModel
{
    /// <summary>
    /// 升级光源效果
    /// </summary>
	public class LightItemEffectExInfo : EffectExInfo
    {
        //Event: LightItemEffectExInfo
        /// <summary>
        /// 强度增加
        /// </summary>
        public int AddIntensity;
        /// <summary>
        /// 内光照半径增加
        /// </summary>
        public int AddInnerRadius;
        /// <summary>
        /// 外光照半径增加
        /// </summary>
        public int AddOuterRadius;
        /// <summary>
        /// 持续时间增加
        /// </summary>
        public ApTimeInfo Time;
        /// <summary>
        /// 光源颜色
        /// </summary>
        public string ColorStr;

        /// <summary>
        /// 自己视线的大小增加
        /// </summary>
        public int AddPlayerLookAtSize;
        //EndEvent

        public static Object ReadLightItemEffectExInfo(IDataReader reader)
        {
            // Every field is read by name from its own child node, so these node names must match
            // the ones used in Write.
            LightItemEffectExInfo obj = new LightItemEffectExInfo();
            obj.AddIntensity = ObjectType.ReadInt32(reader.Node("AddIntensity"));
            obj.AddInnerRadius = ObjectType.ReadInt32(reader.Node("AddInnerRadius"));
            obj.AddOuterRadius = ObjectType.ReadInt32(reader.Node("AddOuterRadius"));
            // Time goes through the ApTimeInfo type info, which returns Object, hence the cast.
            obj.Time = (ApTimeInfo)CoreModelFormatter.ApTimeInfoTypeInfo.Read(reader.Node("Time"));
            obj.ColorStr = ObjectType.ReadString(reader.Node("ColorStr"));
            obj.AddPlayerLookAtSize = ObjectType.ReadInt32(reader.Node("AddPlayerLookAtSize"));
            return obj;
        }

        public static void WriteLightItemEffectExInfo(IDataWriter writer, Object value)
        {
            LightItemEffectExInfo obj = (LightItemEffectExInfo)value;
            // A null value produces no nodes.
            if (obj == null)
                return;
            ObjectType.WriteInt32(writer.Node("AddIntensity"), obj.AddIntensity);
            ObjectType.WriteInt32(writer.Node("AddInnerRadius"), obj.AddInnerRadius);
            ObjectType.WriteInt32(writer.Node("AddOuterRadius"), obj.AddOuterRadius);
            CoreModelFormatter.ApTimeInfoTypeInfo.Write(writer.Node("Time"), obj.Time);
            ObjectType.WriteString(writer.Node("ColorStr"), obj.ColorStr);
            ObjectType.WriteInt32(writer.Node("AddPlayerLookAtSize"), obj.AddPlayerLookAtSize);
        }

        public static Object CloneLightItemEffectExInfo(Object source, Object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                    return new LightItemEffectExInfo();
                return null;
            }
            LightItemEffectExInfo s = (LightItemEffectExInfo)source;
            // A given target is reused, so the caller's instance is overwritten field by field and
            // returned.
            LightItemEffectExInfo t = target != null ? (LightItemEffectExInfo)target : new LightItemEffectExInfo();
            t.AddIntensity = s.AddIntensity;
            t.AddInnerRadius = s.AddInnerRadius;
            t.AddOuterRadius = s.AddOuterRadius;
            // The ApTimeInfo type info is asked for a copy with no target, instead of assigning
            // the source's reference to the clone.
            t.Time = (ApTimeInfo)CoreModelFormatter.ApTimeInfoTypeInfo.Clone(s.Time, null, autoNew);
            t.ColorStr = s.ColorStr;
            t.AddPlayerLookAtSize = s.AddPlayerLookAtSize;
            return t;
        }

        public static bool ObjectEqualsLightItemEffectExInfo(Object obj1, Object obj2)
        {
            // The casts throw InvalidCastException if either argument is a non-null object of
            // another type; two nulls compare equal, and one null against an instance compares
            // unequal.
            LightItemEffectExInfo a = (LightItemEffectExInfo)obj1;
            LightItemEffectExInfo b = (LightItemEffectExInfo)obj2;
            if (a == null && b == null)
                return true;
            if (a == null || b == null)
                return false;
            if (a.AddIntensity != b.AddIntensity)
                return false;
            if (a.AddInnerRadius != b.AddInnerRadius)
                return false;
            if (a.AddOuterRadius != b.AddOuterRadius)
                return false;
            // Time equality is delegated, so it follows ApTimeInfo's own rules, while ColorStr
            // uses C# string ==, which compares characters case-sensitively.
            if (CoreModelFormatter.ApTimeInfoTypeInfo.ObjectEquals(a.Time, b.Time) == false)
                return false;
            if (a.ColorStr != b.ColorStr)
                return false;
            if (a.AddPlayerLookAtSize != b.AddPlayerLookAtSize)
                return false;
            return true;
        }

        public static void ExchangeLightItemEffectExInfo(Object obj, IExchange ex)
        {
            LightItemEffectExInfo m = (LightItemEffectExInfo)obj;
            if (m == null)
                return;
            // Each field is handed to ex with its current value under its node name and replaced
            // by the returned object; unboxing a null or non-int return into an int field throws.
            m.AddIntensity = (int)ex.Exchange("AddIntensity", m.AddIntensity);
            m.AddInnerRadius = (int)ex.Exchange("AddInnerRadius", m.AddInnerRadius);
            m.AddOuterRadius = (int)ex.Exchange("AddOuterRadius", m.AddOuterRadius);
            m.Time = (ApTimeInfo)ex.Exchange("Time", m.Time);
            m.ColorStr = (string)ex.Exchange("ColorStr", m.ColorStr);
            m.AddPlayerLookAtSize = (int)ex.Exchange("AddPlayerLookAtSize", m.AddPlayerLookAtSize);
        }
    }
}
