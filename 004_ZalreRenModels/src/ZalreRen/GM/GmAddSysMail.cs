/*
 * Carries one system mail entry for a role: its id, name, description, two reward strings and an
 * integer time value. It also supplies the five handlers that GMFormatter registers. Every handler
 * visits the six fields in the same order and under the same node names. Read and Write must agree
 * on both the names and the value kinds (Int64 for roleid, Int32 for mailTime, strings for the
 * rest), or a value written by one will not be read back by the other.
 */
using Melvitor;

namespace ZalreRen.GM
{
	public class GmAddSysMail
	{
		/// <summary>
		/// Written and read as a 64-bit integer, so the node type must stay Int64 on both sides.
		/// </summary>
		public long roleid;
		public string mailName;
		public string mailDesc;
		/// <summary>
		/// The two reward fields are kept as plain strings; nothing in this class parses or checks
		/// them.
		/// </summary>
		public string mailRewardsStr;
		public string mailRewardCountsStr;
		/// <summary>
		/// Written and read as a 32-bit integer.
		/// </summary>
		public int mailTime;
		

        public static object ReadGmAddSysMail(Melvitor.IDataReader reader)
        {
            GmAddSysMail obj = new GmAddSysMail();
            // Each field is looked up by its node name, so renaming a field here without changing
            // Write breaks round trips.
            obj.roleid = Melvitor.ObjectType.ReadInt64(reader.Node("roleid"));
            obj.mailName = Melvitor.ObjectType.ReadString(reader.Node("mailName"));
            obj.mailDesc = Melvitor.ObjectType.ReadString(reader.Node("mailDesc"));
            obj.mailRewardsStr = Melvitor.ObjectType.ReadString(reader.Node("mailRewardsStr"));
            obj.mailRewardCountsStr = Melvitor.ObjectType.ReadString(reader.Node("mailRewardCountsStr"));
            obj.mailTime = Melvitor.ObjectType.ReadInt32(reader.Node("mailTime"));
            return obj;
        }

        public static void WriteGmAddSysMail(Melvitor.IDataWriter writer, object value)
        {
            GmAddSysMail obj = (GmAddSysMail)value;
			// A null value writes no nodes at all.
			if (obj == null)
			{
				return;
			}
			
            Melvitor.ObjectType.WriteInt64(writer.Node("roleid"), obj.roleid);
            Melvitor.ObjectType.WriteString(writer.Node("mailName"), obj.mailName);
            Melvitor.ObjectType.WriteString(writer.Node("mailDesc"), obj.mailDesc);
            Melvitor.ObjectType.WriteString(writer.Node("mailRewardsStr"), obj.mailRewardsStr);
            Melvitor.ObjectType.WriteString(writer.Node("mailRewardCountsStr"), obj.mailRewardCountsStr);
            Melvitor.ObjectType.WriteInt32(writer.Node("mailTime"), obj.mailTime);
        }

        /// <summary>
        /// A null source gives a fresh default instance when autoNew is true, and null otherwise. A
        /// given target is overwritten field by field and returned. Sharing string references is
        /// fine because C# strings are immutable.
        /// </summary>
        public static object CloneGmAddSysMail(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew) return new GmAddSysMail();
                return null;
            }
            GmAddSysMail s = (GmAddSysMail)source;
            GmAddSysMail t = target != null ? (GmAddSysMail)target : new GmAddSysMail();
            t.roleid = s.roleid;
            t.mailName = s.mailName;
            t.mailDesc = s.mailDesc;
            t.mailRewardsStr = s.mailRewardsStr;
            t.mailRewardCountsStr = s.mailRewardCountsStr;
            t.mailTime = s.mailTime;
            return t;
        }

        public static bool ObjectEqualsGmAddSysMail(object obj1, object obj2)
        {
            GmAddSysMail o1 = (GmAddSysMail)obj1, o2 = (GmAddSysMail)obj2;
            if (o1 == null && o2 == null)
				return true;
			if (o1 == null || o2 == null)
				return false;

            // For strings, != compares contents, not references, so two null fields count as equal
            // and a null field differs from an empty one.
            if (o1.roleid != o2.roleid) return false;
            if (o1.mailName != o2.mailName) return false;
            if (o1.mailDesc != o2.mailDesc) return false;
            if (o1.mailRewardsStr != o2.mailRewardsStr) return false;
            if (o1.mailRewardCountsStr != o2.mailRewardCountsStr) return false;
            if (o1.mailTime != o2.mailTime) return false;
			
            return true;
        }

        public static void ExchangeGmAddSysMail(object obj, Melvitor.IExchange ex)
        {
            GmAddSysMail o = (GmAddSysMail)obj;
			if (o == null)
			{
				return;
			}
			
            // Each field is replaced by the Exchange result; the unboxing casts to long and int
            // require Exchange to return exactly those boxed types.
            o.roleid = (long)ex.Exchange("roleid", o.roleid);
            o.mailName = (string)ex.Exchange("mailName", o.mailName);
            o.mailDesc = (string)ex.Exchange("mailDesc", o.mailDesc);
            o.mailRewardsStr = (string)ex.Exchange("mailRewardsStr", o.mailRewardsStr);
            o.mailRewardCountsStr = (string)ex.Exchange("mailRewardCountsStr", o.mailRewardCountsStr);
            o.mailTime = (int)ex.Exchange("mailTime", o.mailTime);
        }
    }
}
