/*
 * Concrete extension for BaseAttrInfo.ExIfo that names one AttrTypes member, with the same five
 * static functions that AttributeModelFormatter registers for it. Its only field is an enum, so
 * Clone copies it by value and ObjectEquals compares it directly.
 */
using Melvitor;
using Melvitor.Helpers;
using Melvitor.Collections;
using Melvitor.Rex;

namespace ZalreRen.Models.AttributeModel
{
    /// <summary>
    /// Because it derives from BaseAttrExInfo, an instance can be stored in a BaseAttrInfo's ExIfo
    /// field and travel with it.
    /// </summary>
    public class RateMathAttrExInfo: BaseAttrExInfo
    {
        public RateMathAttrExInfo()
        {
        }
    
        public AttrTypes RateMathAttr;
		

        public static object ReadRateMathAttrExInfo(IDataReader reader)
        {
            RateMathAttrExInfo av = new RateMathAttrExInfo();
            // The enum reader is given typeof(AttrTypes), and its result is cast back to
            // AttrTypes.
            av.RateMathAttr = (AttrTypes)ObjectType.ReadEnum(reader.Node("RateMathAttr"), typeof(AttrTypes));
            return av;
        }

        public static void WriteRateMathAttrExInfo(IDataWriter writer, object value)
        {
            RateMathAttrExInfo av = (RateMathAttrExInfo)value;
            // A null value writes no RateMathAttr node.
            if (av == null)
            {
                return;
            }
            ObjectType.WriteEnum(writer.Node("RateMathAttr"), av.RateMathAttr);
        }

        public static object CloneRateMathAttrExInfo(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new RateMathAttrExInfo() : null;
            }

            RateMathAttrExInfo s1 = (RateMathAttrExInfo)source;
            RateMathAttrExInfo s2 = target != null ? (RateMathAttrExInfo)target : new RateMathAttrExInfo();
            s2.RateMathAttr = s1.RateMathAttr;
            return s2;
        }

        public static bool ObjectEqualsRateMathAttrExInfo(object obj1, object obj2)
        {
            RateMathAttrExInfo s1 = (RateMathAttrExInfo)obj1;
            RateMathAttrExInfo s2 = (RateMathAttrExInfo)obj2;
            if (s1 == null && s2 == null)
            {
                return true;
            }
            if (s1 == null || s2 == null)
            {
                return false;
            }
            if (s1.RateMathAttr != s2.RateMathAttr) return false;
            return true;
        }

        public static void ExchangeRateMathAttrExInfo(object obj, IExchange ex)
        {
            RateMathAttrExInfo s = (RateMathAttrExInfo)obj;
            if (s == null)
            {
                return;
            }
            s.RateMathAttr = (AttrTypes)ex.Exchange("RateMathAttr", s.RateMathAttr);
        }
	}
}
