/*
 * Carries increments to a light's settings, a colour string, an end time and a look-at increment,
 * all plain integers except the colour. The static routines mirror those of the full light
 * configuration. Read creates an instance from child nodes named after the fields, and Write emits
 * them in the same order. Clone copies into a given or new target, ObjectEquals compares field by
 * field, and Exchange passes each field through an IExchange. Nothing here applies the increments
 * or checks EndTime; the values are stored and moved as they are.
 */
using System;
using Melvitor;
using ZalreRen.Models;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.MapModels;
using ZalreRen.Models.MonsterModel;
using ZalreRen.Models.QuestModels;

namespace ZalreRen.Models.ViewModels
{
    /// <summary>
    /// 灯光增量消息
    /// </summary>
	public partial class LightPlusInfo
	{
        /// <summary>
        /// 强度增量
        /// </summary>
		public Int32 AddIntensity;
        /// <summary>
        /// 内半径增量
        /// </summary>
		public Int32 AddInnerRadius;
        /// <summary>
        /// 外半径增量
        /// </summary>
		public Int32 AddOuterRadius;
        /// <summary>
        /// 颜色
        /// </summary>
		public String ColorStr;
        /// <summary>
        /// 结束时间
        /// </summary>
		public Int32 EndTime;
        /// <summary>
        /// 角色注视时放大量
        /// </summary>
		public Int32 AddPlayerLookAtSize;


        public static object ReadLightPlusInfo(IDataReader reader)
        {
            LightPlusInfo instance = new LightPlusInfo();
            // The increments are signed Int32 values, so a negative value such as -20 is read and
            // kept as is.
            instance.AddIntensity = (Int32)ObjectType.ReadInt32(reader.Node("AddIntensity"));
            instance.AddInnerRadius = (Int32)ObjectType.ReadInt32(reader.Node("AddInnerRadius"));
            instance.AddOuterRadius = (Int32)ObjectType.ReadInt32(reader.Node("AddOuterRadius"));
            instance.ColorStr = (String)ObjectType.ReadString(reader.Node("ColorStr"));
            instance.EndTime = (Int32)ObjectType.ReadInt32(reader.Node("EndTime"));
            instance.AddPlayerLookAtSize = (Int32)ObjectType.ReadInt32(reader.Node("AddPlayerLookAtSize"));

            return instance;
        }

        public static void WriteLightPlusInfo(IDataWriter writer, object value)
        {
            LightPlusInfo instance = (LightPlusInfo)value;
            // A null value writes nothing, so no EndTime node appears either.
            if (instance == null)
                return;

            ObjectType.WriteInt32(writer.Node("AddIntensity"), instance.AddIntensity);
            ObjectType.WriteInt32(writer.Node("AddInnerRadius"), instance.AddInnerRadius);
            ObjectType.WriteInt32(writer.Node("AddOuterRadius"), instance.AddOuterRadius);
            ObjectType.WriteString(writer.Node("ColorStr"), instance.ColorStr);
            ObjectType.WriteInt32(writer.Node("EndTime"), instance.EndTime);
            ObjectType.WriteInt32(writer.Node("AddPlayerLookAtSize"), instance.AddPlayerLookAtSize);
        }

        public static object CloneLightPlusInfo(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                // With no source, autoNew picks between a default instance (all increments 0,
                // ColorStr null) and null.
                return autoNew ? new LightPlusInfo() : null;
            }

            LightPlusInfo s = (LightPlusInfo)source;
            // Passing a target overwrites its six fields and returns that same object.
            LightPlusInfo t = target != null ? (LightPlusInfo)target : new LightPlusInfo();

            t.AddIntensity = s.AddIntensity;
            t.AddInnerRadius = s.AddInnerRadius;
            t.AddOuterRadius = s.AddOuterRadius;
            t.ColorStr = s.ColorStr;
            t.EndTime = s.EndTime;
            t.AddPlayerLookAtSize = s.AddPlayerLookAtSize;

            return t;
        }

        public static bool ObjectEqualsLightPlusInfo(object obj1, object obj2)
        {
            LightPlusInfo x = (LightPlusInfo)obj1;
            LightPlusInfo y = (LightPlusInfo)obj2;

            if (x == null && y == null)
                return true;

            // A null x with a non-null y, or the reverse, returns false here before any field is
            // touched.
            if (x == null || y == null)
                return false;

            if (x.AddIntensity != y.AddIntensity) return false;
            if (x.AddInnerRadius != y.AddInnerRadius) return false;
            if (x.AddOuterRadius != y.AddOuterRadius) return false;
            if (x.ColorStr != y.ColorStr) return false;
            // EndTime is compared as a plain integer, so equal increments with different end times
            // are different values.
            if (x.EndTime != y.EndTime) return false;
            if (x.AddPlayerLookAtSize != y.AddPlayerLookAtSize) return false;

            return true;
        }

        public static void ExchangeLightPlusInfo(object obj, IExchange ex)
        {
            LightPlusInfo instance = (LightPlusInfo)obj;
            if (instance == null)
                return;

            // Fields are exchanged in declaration order under their own names, matching the node
            // names that Read and Write use.
            instance.AddIntensity = (Int32)ex.Exchange("AddIntensity", instance.AddIntensity);
            instance.AddInnerRadius = (Int32)ex.Exchange("AddInnerRadius", instance.AddInnerRadius);
            instance.AddOuterRadius = (Int32)ex.Exchange("AddOuterRadius", instance.AddOuterRadius);
            instance.ColorStr = (String)ex.Exchange("ColorStr", instance.ColorStr);
            instance.EndTime = (Int32)ex.Exchange("EndTime", instance.EndTime);
            instance.AddPlayerLookAtSize = (Int32)ex.Exchange("AddPlayerLookAtSize", instance.AddPlayerLookAtSize);

        }


	}
}
