/*
 * Pairs a DateType RefreshUnit with an ExInfo model of any RefreshModel subtype, and supplies the
 * five static hooks that RefreshActionModelFormatter registers for it. RefreshUnit is handled as
 * an enum, and ExInfo is passed to ObjectType or IExchange, matching RefreshConditionInfo field
 * for field.
 */
using Melvitor;
using ZalreRen.Models.CoreModels;

namespace ZalreRen.Models.RefreshActionModels
{
    public class RefreshModelInfo
    {
        public DateType RefreshUnit;
        public RefreshModel ExInfo;
        public static object ReadRefreshModelInfo(IDataReader reader)
        {
            RefreshModelInfo obj = new RefreshModelInfo();
            // ReadEnum needs the enum type passed explicitly, and its object result is then cast
            // back to DateType.
            obj.RefreshUnit = (DateType)ObjectType.ReadEnum(reader.Node("RefreshUnit"), typeof(DateType));
            obj.ExInfo = (RefreshModel)ObjectType.ReadObject(reader.Node("ExInfo"));
            return obj;
        }
        public static void WriteRefreshModelInfo(IDataWriter writer, object value)
        {
            RefreshModelInfo obj = (RefreshModelInfo)value;
            if (obj == null) return;
            ObjectType.WriteEnum(writer.Node("RefreshUnit"), obj.RefreshUnit);
            ObjectType.WriteObject(writer.Node("ExInfo"), obj.ExInfo);
        }
        public static object CloneRefreshModelInfo(object source, object target, bool autoNew)
        {
            if (source == null) return autoNew ? new RefreshModelInfo() : null;
            RefreshModelInfo src = (RefreshModelInfo)source;
            RefreshModelInfo dst = target != null ? (RefreshModelInfo)target : new RefreshModelInfo();
            dst.RefreshUnit = src.RefreshUnit;
            // The enum above is copied by value. ExInfo instead goes through ObjectType.Clone with
            // a null target, so any previous dst.ExInfo is dropped.
            dst.ExInfo = ObjectType.Clone(src.ExInfo, null, autoNew);

            return dst;
        }
        public static bool ObjectEqualsRefreshModelInfo(object obj1, object obj2)
        {
            RefreshModelInfo src = (RefreshModelInfo)obj1;
            RefreshModelInfo dst = (RefreshModelInfo)obj2;

            if (src == null && dst == null) return true;
            if (src == null || dst == null) return false;
            if (src.RefreshUnit != dst.RefreshUnit) return false;
            if (!ObjectType.ObjectEquals(src.ExInfo, dst.ExInfo)) return false;            return true;
        }
        public static void ExchangeRefreshModelInfo(object obj, IExchange ex)
        {
            RefreshModelInfo obj2 = (RefreshModelInfo)obj;
            if (obj2 == null) return;
            // The result is unboxed to DateType, so Exchange must return a compatible boxed value
            // or the cast throws. The ExInfo cast below accepts null or any RefreshModel.
            obj2.RefreshUnit = (DateType)ex.Exchange("RefreshUnit", obj2.RefreshUnit);
            obj2.ExInfo = (RefreshModel)ex.Exchange("ExInfo", obj2.ExInfo);
        }
    }
}
