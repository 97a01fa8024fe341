/*
 * Pairs an integer AddAP with an ExInfo condition of any RefreshCondition subtype, and supplies
 * the five static hooks that RefreshActionModelFormatter registers for it. AddAP is handled
 * directly, while every hook passes ExInfo to the matching ObjectType or IExchange call.
 */
using Melvitor;
using ZalreRen.Models.CoreModels;

namespace ZalreRen.Models.RefreshActionModels
{
    public class RefreshConditionInfo
    {
        public int AddAP;
        public RefreshCondition ExInfo;
        public static object ReadRefreshConditionInfo(IDataReader reader)
        {
            RefreshConditionInfo obj = new RefreshConditionInfo();
            obj.AddAP = ObjectType.ReadInt32(reader.Node("AddAP"));
            // The cast accepts null and any RefreshCondition subtype. Any other type read from the
            // node throws InvalidCastException.
            obj.ExInfo = (RefreshCondition)ObjectType.ReadObject(reader.Node("ExInfo"));
            return obj;
        }
        public static void WriteRefreshConditionInfo(IDataWriter writer, object value)
        {
            RefreshConditionInfo obj = (RefreshConditionInfo)value;
            if (obj == null) return;
            ObjectType.WriteInt32(writer.Node("AddAP"), obj.AddAP);
            // The write order, AddAP then ExInfo, matches the read order above, and both use the
            // same node names.
            ObjectType.WriteObject(writer.Node("ExInfo"), obj.ExInfo);
        }
        public static object CloneRefreshConditionInfo(object source, object target, bool autoNew)
        {
            if (source == null) return autoNew ? new RefreshConditionInfo() : null;
            RefreshConditionInfo src = (RefreshConditionInfo)source;
            RefreshConditionInfo dst = target != null ? (RefreshConditionInfo)target : new RefreshConditionInfo();
            dst.AddAP = src.AddAP;
            // Passing null as the target means dst's existing ExInfo object is never reused. It is
            // replaced by whatever ObjectType.Clone returns, with autoNew passed through.
            dst.ExInfo = ObjectType.Clone(src.ExInfo, null, autoNew);

            return dst;
        }
        public static bool ObjectEqualsRefreshConditionInfo(object obj1, object obj2)
        {
            RefreshConditionInfo src = (RefreshConditionInfo)obj1;
            RefreshConditionInfo dst = (RefreshConditionInfo)obj2;

            if (src == null && dst == null) return true;
            if (src == null || dst == null) return false;
            // AddAP is compared first, so a mismatch there skips the nested ExInfo comparison.
            if (src.AddAP != dst.AddAP) return false;
            if (!ObjectType.ObjectEquals(src.ExInfo, dst.ExInfo)) return false;            return true;
        }
        public static void ExchangeRefreshConditionInfo(object obj, IExchange ex)
        {
            RefreshConditionInfo obj2 = (RefreshConditionInfo)obj;
            if (obj2 == null) return;
            obj2.AddAP = (int)ex.Exchange("AddAP", obj2.AddAP);
            obj2.ExInfo = (RefreshCondition)ex.Exchange("ExInfo", obj2.ExInfo);
        }
    }
}
