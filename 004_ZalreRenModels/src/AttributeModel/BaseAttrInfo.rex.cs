/*
 * Describes one attribute: name, ratio, percent flag, Dpoint, icon, description, sort order and an
 * optional extension object. The scalar fields go through the typed ObjectType readers and
 * writers. ExIfo, whose declared type is abstract, instead goes through the generic ObjectType
 * object, clone and equality functions rather than a fixed type info. The abstract base has no
 * fields and a protected constructor, so only subclasses such as RateMathAttrExInfo can be
 * created.
 */
using System;

using Melvitor;
using Melvitor.Helpers;
using Melvitor.Collections;
using Melvitor.Rex;

namespace ZalreRen.Models.AttributeModel
{
    public class BaseAttrInfo
    {
        public BaseAttrInfo()
        {
        }
    
        public string Name;
        
        public int Ratio;

        public bool IsPercent;
        
        public int Dpoint;
        
        public string Icon;
        
        public string Desc;
        
        public BaseAttrExInfo ExIfo;
        
        public int Sort;
        

        public static object ReadBaseAttrInfo(IDataReader reader)
        {
            BaseAttrInfo av = new BaseAttrInfo();
            av.Name = ObjectType.ReadString(reader.Node("Name"));
            av.Ratio = ObjectType.ReadInt32(reader.Node("Ratio"));
            av.IsPercent = ObjectType.ReadBoolean(reader.Node("IsPercent"));
            av.Dpoint = ObjectType.ReadInt32(reader.Node("Dpoint"));
            av.Icon = ObjectType.ReadString(reader.Node("Icon"));
            av.Desc = ObjectType.ReadString(reader.Node("Desc"));
            // ReadObject is called with a null second argument, and its result is cast to
            // BaseAttrExInfo. An object of any other type therefore throws InvalidCastException
            // here.
            av.ExIfo = (BaseAttrExInfo)ObjectType.ReadObject(reader.Node("ExIfo"), null);
            av.Sort = ObjectType.ReadInt32(reader.Node("Sort"));
            return av;
        }

        public static void WriteBaseAttrInfo(IDataWriter writer, object value)
        {
            BaseAttrInfo av = (BaseAttrInfo)value;
            if (av == null)
            {
                return;
            }
            ObjectType.WriteString(writer.Node("Name"), av.Name);
            ObjectType.WriteInt32(writer.Node("Ratio"), av.Ratio);
            ObjectType.WriteBoolean(writer.Node("IsPercent"), av.IsPercent);
            ObjectType.WriteInt32(writer.Node("Dpoint"), av.Dpoint);
            ObjectType.WriteString(writer.Node("Icon"), av.Icon);
            ObjectType.WriteString(writer.Node("Desc"), av.Desc);
            // Written with the generic writer to match the generic ReadObject above. The node name
            // ExIfo must stay the same on both sides.
            ObjectType.WriteObject(writer.Node("ExIfo"), av.ExIfo, false);
            ObjectType.WriteInt32(writer.Node("Sort"), av.Sort);
        }

        public static object CloneBaseAttrInfo(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new BaseAttrInfo() : null;
            }

            BaseAttrInfo s1 = (BaseAttrInfo)source;
            BaseAttrInfo s2 = target != null ? (BaseAttrInfo)target : new BaseAttrInfo();
            s2.Name = s1.Name;
            s2.Ratio = s1.Ratio;
            s2.IsPercent = s1.IsPercent;
            s2.Dpoint = s1.Dpoint;
            s2.Icon = s1.Icon;
            s2.Desc = s1.Desc;
            // The extension is cloned through ObjectType with a null target, in the same way the
            // other clone functions handle nested objects, rather than having its reference
            // copied.
            s2.ExIfo = (BaseAttrExInfo)ObjectType.Clone<BaseAttrExInfo>(s1.ExIfo, null, autoNew);
            s2.Sort = s1.Sort;
            return s2;
        }

        public static bool ObjectEqualsBaseAttrInfo(object obj1, object obj2)
        {
            BaseAttrInfo s1 = (BaseAttrInfo)obj1;
            BaseAttrInfo s2 = (BaseAttrInfo)obj2;
            if (s1 == null && s2 == null)
            {
                return true;
            }
            if (s1 == null || s2 == null)
            {
                return false;
            }
            if (s1.Name != s2.Name) return false;
            if (s1.Ratio != s2.Ratio) return false;
            if (s1.IsPercent != s2.IsPercent) return false;
            if (s1.Dpoint != s2.Dpoint) return false;
            if (s1.Icon != s2.Icon) return false;
            if (s1.Desc != s2.Desc) return false;
            // The extension is compared through ObjectType.ObjectEquals, the other fields with the
            // equality operators. Strings compare by contents, so two null strings are equal.
            if (!ObjectType.ObjectEquals(s1.ExIfo, s2.ExIfo)) return false;
            if (s1.Sort != s2.Sort) return false;
            return true;
        }

        public static void ExchangeBaseAttrInfo(object obj, IExchange ex)
        {
            BaseAttrInfo s = (BaseAttrInfo)obj;
            if (s == null)
            {
                return;
            }
            s.Name = (string)ex.Exchange("Name", s.Name);
            s.Ratio = (int)ex.Exchange("Ratio", s.Ratio);
            s.IsPercent = (bool)ex.Exchange("IsPercent", s.IsPercent);
            s.Dpoint = (int)ex.Exchange("Dpoint", s.Dpoint);
            s.Icon = (string)ex.Exchange("Icon", s.Icon);
            s.Desc = (string)ex.Exchange("Desc", s.Desc);
            s.ExIfo = (BaseAttrExInfo)ex.Exchange("ExIfo", s.ExIfo);
            s.Sort = (int)ex.Exchange("Sort", s.Sort);
        }
	}

    /// <summary>
    /// Abstract, fieldless base for ExIfo values. The formatter does not register this base type,
    /// only its subclass RateMathAttrExInfo.
    /// </summary>
    public abstract class BaseAttrExInfo
    {
        protected BaseAttrExInfo()
        {
        }
	}
}
