/*
 * Holds a light's settings as four integers and a colour string, with the usual static routines.
 * Read builds a new instance from named child nodes, and Write emits the same names in the same
 * order. Clone copies every field into a given or new target, ObjectEquals compares the fields one
 * by one, and Exchange routes each through an IExchange. No range is checked anywhere, so an
 * InnerRadius larger than OuterRadius, or a negative Intensity, passes through every routine
 * unchanged.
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
    /// 灯光配置
    /// </summary>
	public partial class LightConfigInfo
	{
        /// <summary>
        /// 强度
        /// </summary>
		public Int32 Intensity;
        /// <summary>
        /// 内半径
        /// </summary>
		public Int32 InnerRadius;
        /// <summary>
        /// 外半径
        /// </summary>
		public Int32 OuterRadius;
        /// <summary>
        /// 颜色
        /// </summary>
		public String ColorStr;
        /// <summary>
        /// 角色注视时放大量
        /// </summary>
		public Int32 PlayerLookAtSize;


        public static object ReadLightConfigInfo(IDataReader reader)
        {
            LightConfigInfo instance = new LightConfigInfo();
            // Fields are read in declaration order under their own names. Renaming one here
            // without renaming it in Write and Exchange would break round trips of stored data.
            instance.Intensity = (Int32)ObjectType.ReadInt32(reader.Node("Intensity"));
            instance.InnerRadius = (Int32)ObjectType.ReadInt32(reader.Node("InnerRadius"));
            instance.OuterRadius = (Int32)ObjectType.ReadInt32(reader.Node("OuterRadius"));
            instance.ColorStr = (String)ObjectType.ReadString(reader.Node("ColorStr"));
            instance.PlayerLookAtSize = (Int32)ObjectType.ReadInt32(reader.Node("PlayerLookAtSize"));

            return instance;
        }

        public static void WriteLightConfigInfo(IDataWriter writer, object value)
        {
            LightConfigInfo instance = (LightConfigInfo)value;
            // Null input writes no nodes, unlike Read, which always returns a new instance.
            if (instance == null)
                return;

            ObjectType.WriteInt32(writer.Node("Intensity"), instance.Intensity);
            ObjectType.WriteInt32(writer.Node("InnerRadius"), instance.InnerRadius);
            ObjectType.WriteInt32(writer.Node("OuterRadius"), instance.OuterRadius);
            ObjectType.WriteString(writer.Node("ColorStr"), instance.ColorStr);
            ObjectType.WriteInt32(writer.Node("PlayerLookAtSize"), instance.PlayerLookAtSize);
        }

        public static object CloneLightConfigInfo(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                // A null source with autoNew false returns null even when a target was passed, and
                // that target is left untouched.
                return autoNew ? new LightConfigInfo() : null;
            }

            LightConfigInfo s = (LightConfigInfo)source;
            LightConfigInfo t = target != null ? (LightConfigInfo)target : new LightConfigInfo();

            t.Intensity = s.Intensity;
            t.InnerRadius = s.InnerRadius;
            t.OuterRadius = s.OuterRadius;
            // ColorStr is copied as a reference; because strings are immutable, a later assignment
            // to the source's ColorStr does not reach the copy.
            t.ColorStr = s.ColorStr;
            t.PlayerLookAtSize = s.PlayerLookAtSize;

            return t;
        }

        public static bool ObjectEqualsLightConfigInfo(object obj1, object obj2)
        {
            LightConfigInfo x = (LightConfigInfo)obj1;
            LightConfigInfo y = (LightConfigInfo)obj2;

            if (x == null && y == null)
                return true;

            if (x == null || y == null)
                return false;

            if (x.Intensity != y.Intensity) return false;
            if (x.InnerRadius != y.InnerRadius) return false;
            if (x.OuterRadius != y.OuterRadius) return false;
            // The first differing field ends the comparison. For example, Intensity 5 against 6
            // returns false without looking at the radii.
            if (x.ColorStr != y.ColorStr) return false;
            if (x.PlayerLookAtSize != y.PlayerLookAtSize) return false;

            return true;
        }

        public static void ExchangeLightConfigInfo(object obj, IExchange ex)
        {
            LightConfigInfo instance = (LightConfigInfo)obj;
            if (instance == null)
                return;

            // Each field is replaced by what Exchange returns for its name and current value. The
            // Int32 unboxing cast throws if that return is null or not an Int32.
            instance.Intensity = (Int32)ex.Exchange("Intensity", instance.Intensity);
            instance.InnerRadius = (Int32)ex.Exchange("InnerRadius", instance.InnerRadius);
            instance.OuterRadius = (Int32)ex.Exchange("OuterRadius", instance.OuterRadius);
            instance.ColorStr = (String)ex.Exchange("ColorStr", instance.ColorStr);
            instance.PlayerLookAtSize = (Int32)ex.Exchange("PlayerLookAtSize", instance.PlayerLookAtSize);

        }


	}
}
