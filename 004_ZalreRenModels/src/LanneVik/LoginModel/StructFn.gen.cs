/*
 * Converts the login server configuration and the two login request types to and from named nodes,
 * and copies, compares and exchanges them field by field. Each type gets five static routines that
 * take and return object and cast inside, so a wrong argument type throws InvalidCastException.
 * Read builds a new instance from nodes, and Write emits the same node names in the same order.
 * Nested config lists and the Evaluation node go through the matching LoginModelFormatter type
 * info, so this code never looks inside those element types. Clone, ObjectEquals and Exchange
 * visit the fields in that same order.
 */
namespace LanneVik.LoginModel
{
    using Melvitor;
    
    public partial class LoginServerConfig
    {
		/// <summary>
		/// Starts from a new instance, so the three lists come from their field initializers and
		/// are empty before the loops append to them; the result is returned as object for callers
		/// that work on untyped values.
		/// </summary>
		public static object ReadLoginServerConfig(IDataReader reader)
		{
            LoginServerConfig value = new LoginServerConfig();
            value.DefaultGameServerId = reader.Node("DefaultGameServerId").ReadString();
            value.DefaultGameServerIP = reader.Node("DefaultGameServerIP").ReadString();
            value.DefaultGameServerPort = reader.Node("DefaultGameServerPort").ReadInt32();
            value.DefaultOperator = reader.Node("DefaultOperator").ReadString();
            value.BaseUrl = reader.Node("BaseUrl").ReadString();
            value.AppUrlPattern = reader.Node("AppUrlPattern").ReadString();
            value.ResourceUrlPattern = reader.Node("ResourceUrlPattern").ReadString();
            value.CurrentVersion = reader.Node("CurrentVersion").ReadString();
            value.DataVersion = reader.Node("DataVersion").ReadInt32();
            value.MinDataVersion = reader.Node("MinDataVersion").ReadInt32();
            // Each element node is turned into an object by the type info and cast to the element
            // type; the list keeps the node order, which ObjectEqualsLoginServerConfig later
            // relies on because it compares by index.
            foreach(var item0 in reader.Nodes("ClientVersions"))
            {
                value.ClientVersions.Add((ClientVersionConfig)LoginModelFormatter.ClientVersionConfigTypeInfo.Read(item0));
            }
            foreach(var item2 in reader.Nodes("ResFileConfigs"))
            {
                value.ResFileConfigs.Add((ResFileConfig)LoginModelFormatter.ResFileConfigTypeInfo.Read(item2));
            }
            foreach(var item1 in reader.Nodes("OperatorConfigs"))
            {
                value.OperatorConfigs.Add((OperatorConfig)LoginModelFormatter.OperatorConfigTypeInfo.Read(item1));
            }
            // Evaluation is whatever the type info returns for its node; if that is null,
            // GetOpEvaluationConfig yields null and ConainsOpEvaluationServer false on this config.
            value.Evaluation = (OpEvaluationConfig)LoginModelFormatter.OpEvaluationConfigTypeInfo.Read(reader.Node("Evaluation"));
            // The integer settings that follow are stored exactly as read, and nothing here checks
            // a range. A negative BalenceCheckTimeSpan or a zero ReBalenceCheckCount passes
            // through unchanged.
            value.BalenceCheckTimeSpan = reader.Node("BalenceCheckTimeSpan").ReadInt32();
            value.TimeOutIgnore = reader.Node("TimeOutIgnore").ReadInt32();
            value.ReBalenceCheckCount = reader.Node("ReBalenceCheckCount").ReadInt32();
            value.Notice = reader.Node("Notice").ReadString();
            // Blocking is read like any other flag; whatever acts on it is not in this routine.
            value.Blocking = reader.Node("Blocking").ReadBoolean();
            value.DeadKickTimeSpanSec = reader.Node("DeadKickTimeSpanSec").ReadInt32();
            return value;
		}
		
		/// <summary>
		/// A null value writes no nodes at all, not even empty ones, so the output for null differs
		/// from the output for a default instance.
		/// </summary>
		public static void WriteLoginServerConfig(IDataWriter writer, object value)
		{
            LoginServerConfig v = (LoginServerConfig)value;
            if(v == null)
                return;
            writer.Node("DefaultGameServerId").WriteString(v.DefaultGameServerId);
            writer.Node("DefaultGameServerIP").WriteString(v.DefaultGameServerIP);
            writer.Node("DefaultGameServerPort").WriteInt32(v.DefaultGameServerPort);
            writer.Node("DefaultOperator").WriteString(v.DefaultOperator);
            writer.Node("BaseUrl").WriteString(v.BaseUrl);
            writer.Node("AppUrlPattern").WriteString(v.AppUrlPattern);
            writer.Node("ResourceUrlPattern").WriteString(v.ResourceUrlPattern);
            writer.Node("CurrentVersion").WriteString(v.CurrentVersion);
            writer.Node("DataVersion").WriteInt32(v.DataVersion);
            writer.Node("MinDataVersion").WriteInt32(v.MinDataVersion);
            // The count handed to Nodes is the list's Count, and the loop calls Item once per
            // element, so the declared size and the number of items written agree.
            if(v.ClientVersions != null)
            {
                var arr1 = writer.Nodes("ClientVersions", v.ClientVersions.Count);
                foreach(var item1 in v.ClientVersions)
                {
                    LoginModelFormatter.ClientVersionConfigTypeInfo.Write(arr1.Item(), item1);
                }
                arr1.Finish();
            }
            else
            {
                // A null list is still written as a node with zero items, so ClientVersions is
                // present in the output either way.
                writer.Nodes("ClientVersions", 0).Finish();
            }
            if(v.ResFileConfigs != null)
            {
                var arr3 = writer.Nodes("ResFileConfigs", v.ResFileConfigs.Count);
                foreach(var item3 in v.ResFileConfigs)
                {
                    LoginModelFormatter.ResFileConfigTypeInfo.Write(arr3.Item(), item3);
                }
                arr3.Finish();
            }
            else
            {
                // As with ClientVersions, a null ResFileConfigs is written as an empty node rather
                // than left out.
                writer.Nodes("ResFileConfigs", 0).Finish();
            }
            if(v.OperatorConfigs != null)
            {
                var arr2 = writer.Nodes("OperatorConfigs", v.OperatorConfigs.Count);
                foreach(var item2 in v.OperatorConfigs)
                {
                    LoginModelFormatter.OperatorConfigTypeInfo.Write(arr2.Item(), item2);
                }
                arr2.Finish();
            }
            else
            {
                // As with the two lists above, a null OperatorConfigs is written as an empty node.
                writer.Nodes("OperatorConfigs", 0).Finish();
            }
            // Evaluation is handed to its type info whether or not it is null; this method adds no
            // null check of its own here.
            LoginModelFormatter.OpEvaluationConfigTypeInfo.Write(writer.Node("Evaluation"), v.Evaluation);
            writer.Node("BalenceCheckTimeSpan").WriteInt32(v.BalenceCheckTimeSpan);
            writer.Node("TimeOutIgnore").WriteInt32(v.TimeOutIgnore);
            writer.Node("ReBalenceCheckCount").WriteInt32(v.ReBalenceCheckCount);
            writer.Node("Notice").WriteString(v.Notice);
            writer.Node("Blocking").WriteBoolean(v.Blocking);
            writer.Node("DeadKickTimeSpanSec").WriteInt32(v.DeadKickTimeSpanSec);
		}
		
		/// <summary>
		/// Clone
		/// </summary>
		public static object CloneLoginServerConfig(object source, object target, bool autoNew)
		{
            // With no source, the target argument is ignored: autoNew yields a fresh default
            // config with empty lists, otherwise the result is null.
            if(source == null)
            {
                if(autoNew)
                    return new LoginServerConfig();
                else
                    return null;
            }
            LoginServerConfig s = (LoginServerConfig)source;
            // A given target is overwritten in place and returned, so callers can reuse an
            // existing object; without one a new config is made.
            LoginServerConfig r = target != null ? (LoginServerConfig)target : new LoginServerConfig();
            // Strings and numbers are assigned directly; since .NET strings are immutable, source
            // and copy can share them without one edit showing in the other.
            r.DefaultGameServerId = s.DefaultGameServerId;
            r.DefaultGameServerIP = s.DefaultGameServerIP;
            r.DefaultGameServerPort = s.DefaultGameServerPort;
            r.DefaultOperator = s.DefaultOperator;
            r.BaseUrl = s.BaseUrl;
            r.AppUrlPattern = s.AppUrlPattern;
            r.ResourceUrlPattern = s.ResourceUrlPattern;
            r.CurrentVersion = s.CurrentVersion;
            r.DataVersion = s.DataVersion;
            r.MinDataVersion = s.MinDataVersion;
            // Clearing first makes a reused target end up with exactly the source's entries. For
            // example, a target holding 3 versions and a source holding 2 ends with 2, not 5.
            r.ClientVersions.Clear();
            foreach(var item0 in s.ClientVersions)
            {
                // Each element is cloned with a null target, so the copy holds new element objects
                // rather than references to the source's; autoNew is passed down unchanged.
                r.ClientVersions.Add((ClientVersionConfig)LoginModelFormatter.ClientVersionConfigTypeInfo.Clone(item0, null, autoNew));
            }
            r.ResFileConfigs.Clear();
            foreach(var item2 in s.ResFileConfigs)
            {
                r.ResFileConfigs.Add((ResFileConfig)LoginModelFormatter.ResFileConfigTypeInfo.Clone(item2, null, autoNew));
            }
            r.OperatorConfigs.Clear();
            foreach(var item1 in s.OperatorConfigs)
            {
                r.OperatorConfigs.Add((OperatorConfig)LoginModelFormatter.OperatorConfigTypeInfo.Clone(item1, null, autoNew));
            }
            // Evaluation is likewise cloned into a new object instead of into the target's
            // existing one, so a reused target's old Evaluation instance is dropped.
            r.Evaluation = (OpEvaluationConfig)LoginModelFormatter.OpEvaluationConfigTypeInfo.Clone(s.Evaluation, null, autoNew);
            r.BalenceCheckTimeSpan = s.BalenceCheckTimeSpan;
            r.TimeOutIgnore = s.TimeOutIgnore;
            r.ReBalenceCheckCount = s.ReBalenceCheckCount;
            r.Notice = s.Notice;
            r.Blocking = s.Blocking;
            r.DeadKickTimeSpanSec = s.DeadKickTimeSpanSec;
            return r;
		}
		
		/// <summary>
		/// 比较两个对象是否相等
		/// </summary>
		public static bool ObjectEqualsLoginServerConfig(object obj1, object obj2)
		{
            // Both arguments are cast before the null checks; two nulls count as equal, exactly
            // one null as unequal.
            LoginServerConfig a1 = (LoginServerConfig)obj1;
            LoginServerConfig a2 = (LoginServerConfig)obj2;
            if(a1 == null && a2 == null)
            {
                return true;
            }
            if(a1 == null || a2 == null)
            {
                return false;
            }
            
            // C# string != compares contents ordinally and case-sensitively, so "A" and "a"
            // differ, while two null strings are equal.
            if(a1.DefaultGameServerId != a2.DefaultGameServerId)
                return false;
            if(a1.DefaultGameServerIP != a2.DefaultGameServerIP)
                return false;
            if(a1.DefaultGameServerPort != a2.DefaultGameServerPort)
                return false;
            if(a1.DefaultOperator != a2.DefaultOperator)
                return false;
            if(a1.BaseUrl != a2.BaseUrl)
                return false;
            if(a1.AppUrlPattern != a2.AppUrlPattern)
                return false;
            if(a1.ResourceUrlPattern != a2.ResourceUrlPattern)
                return false;
            if(a1.CurrentVersion != a2.CurrentVersion)
                return false;
            if(a1.DataVersion != a2.DataVersion)
                return false;
            if(a1.MinDataVersion != a2.MinDataVersion)
                return false;
            // Lists are equal only with the same count and equal elements at each index, so order
            // matters: [A, B] against [B, A] fails at index 0.
            if(a1.ClientVersions.Count != a2.ClientVersions.Count)
                return false;
            for(int i=0; i<a1.ClientVersions.Count; i++)
            {
                if(!LoginModelFormatter.ClientVersionConfigTypeInfo.ObjectEquals(a1.ClientVersions[i], a2.ClientVersions[i]))
                    return false;
            }
            if(a1.ResFileConfigs.Count != a2.ResFileConfigs.Count)
                return false;
            for(int i=0; i<a1.ResFileConfigs.Count; i++)
            {
                if(!LoginModelFormatter.ResFileConfigTypeInfo.ObjectEquals(a1.ResFileConfigs[i], a2.ResFileConfigs[i]))
                    return false;
            }
            if(a1.OperatorConfigs.Count != a2.OperatorConfigs.Count)
                return false;
            for(int i=0; i<a1.OperatorConfigs.Count; i++)
            {
                if(!LoginModelFormatter.OperatorConfigTypeInfo.ObjectEquals(a1.OperatorConfigs[i], a2.OperatorConfigs[i]))
                    return false;
            }
            // Equality of the Evaluation objects, including the case where either is null, is left
            // entirely to the type info.
            if(!LoginModelFormatter.OpEvaluationConfigTypeInfo.ObjectEquals(a1.Evaluation, a2.Evaluation))
                return false;
            if(a1.BalenceCheckTimeSpan != a2.BalenceCheckTimeSpan)
                return false;
            if(a1.TimeOutIgnore != a2.TimeOutIgnore)
                return false;
            if(a1.ReBalenceCheckCount != a2.ReBalenceCheckCount)
                return false;
            if(a1.Notice != a2.Notice)
                return false;
            if(a1.Blocking != a2.Blocking)
                return false;
            if(a1.DeadKickTimeSpanSec != a2.DeadKickTimeSpanSec)
                return false;
            // Reached only when every field, list and nested object above matched; any single
            // difference returns false at once.
            return true;
		}
		
		/// <summary>
		/// Passes each field name with its current value to the exchange and stores what comes
		/// back; a null obj does nothing.
		/// </summary>
		public static void ExchangeLoginServerConfig(object obj, IExchange ex)
		{
            LoginServerConfig p = (LoginServerConfig)obj;
            if(p == null)
                return;
            p.DefaultGameServerId = (string)ex.Exchange("DefaultGameServerId", p.DefaultGameServerId);
            p.DefaultGameServerIP = (string)ex.Exchange("DefaultGameServerIP", p.DefaultGameServerIP);
            // The cast unboxes the returned object, so for int and bool fields it must be a boxed
            // value of exactly that type, or the cast throws.
            p.DefaultGameServerPort = (int)ex.Exchange("DefaultGameServerPort", p.DefaultGameServerPort);
            p.DefaultOperator = (string)ex.Exchange("DefaultOperator", p.DefaultOperator);
            p.BaseUrl = (string)ex.Exchange("BaseUrl", p.BaseUrl);
            p.AppUrlPattern = (string)ex.Exchange("AppUrlPattern", p.AppUrlPattern);
            p.ResourceUrlPattern = (string)ex.Exchange("ResourceUrlPattern", p.ResourceUrlPattern);
            p.CurrentVersion = (string)ex.Exchange("CurrentVersion", p.CurrentVersion);
            p.DataVersion = (int)ex.Exchange("DataVersion", p.DataVersion);
            p.MinDataVersion = (int)ex.Exchange("MinDataVersion", p.MinDataVersion);
            // The list fields are replaced by whatever object the exchange returns, not merged, so
            // after this call they may be different list instances.
            p.ClientVersions = (System.Collections.Generic.List<ClientVersionConfig>)ex.Exchange("ClientVersions", p.ClientVersions);
            p.ResFileConfigs = (System.Collections.Generic.List<ResFileConfig>)ex.Exchange("ResFileConfigs", p.ResFileConfigs);
            p.OperatorConfigs = (System.Collections.Generic.List<OperatorConfig>)ex.Exchange("OperatorConfigs", p.OperatorConfigs);
            p.Evaluation = (OpEvaluationConfig)ex.Exchange("Evaluation", p.Evaluation);
            p.BalenceCheckTimeSpan = (int)ex.Exchange("BalenceCheckTimeSpan", p.BalenceCheckTimeSpan);
            p.TimeOutIgnore = (int)ex.Exchange("TimeOutIgnore", p.TimeOutIgnore);
            p.ReBalenceCheckCount = (int)ex.Exchange("ReBalenceCheckCount", p.ReBalenceCheckCount);
            p.Notice = (string)ex.Exchange("Notice", p.Notice);
            p.Blocking = (bool)ex.Exchange("Blocking", p.Blocking);
            p.DeadKickTimeSpanSec = (int)ex.Exchange("DeadKickTimeSpanSec", p.DeadKickTimeSpanSec);
		}
		
    }    
	/// <summary>
	/// 玩家登陆请求
	/// </summary>
    public partial class MD5LoginV2
    {
		/// <summary>
		/// Same pattern as ReadLoginServerConfig, but with only flat fields: eight strings or
		/// numbers and one flag, each read from the node of the same name.
		/// </summary>
		public static object ReadMD5LoginV2(IDataReader reader)
		{
            MD5LoginV2 value = new MD5LoginV2();
            value.UserId = reader.Node("UserId").ReadString();
            value.MD5 = reader.Node("MD5").ReadString();
            value.AppVersion = reader.Node("AppVersion").ReadString();
            value.ResourceUrl = reader.Node("ResourceUrl").ReadString();
            value.Operator = reader.Node("Operator").ReadString();
            value.Platform = reader.Node("Platform").ReadInt32();
            value.MachineId = reader.Node("MachineId").ReadString();
            value.OsVersion = reader.Node("OsVersion").ReadString();
            value.SkipResCheck = reader.Node("SkipResCheck").ReadBoolean();
            return value;
		}
		
		/// <summary>
		/// A null request writes nothing; otherwise the nine fields are written in the order Read
		/// expects them.
		/// </summary>
		public static void WriteMD5LoginV2(IDataWriter writer, object value)
		{
            MD5LoginV2 v = (MD5LoginV2)value;
            if(v == null)
                return;
            writer.Node("UserId").WriteString(v.UserId);
            writer.Node("MD5").WriteString(v.MD5);
            writer.Node("AppVersion").WriteString(v.AppVersion);
            writer.Node("ResourceUrl").WriteString(v.ResourceUrl);
            writer.Node("Operator").WriteString(v.Operator);
            writer.Node("Platform").WriteInt32(v.Platform);
            writer.Node("MachineId").WriteString(v.MachineId);
            writer.Node("OsVersion").WriteString(v.OsVersion);
            writer.Node("SkipResCheck").WriteBoolean(v.SkipResCheck);
		}
		
		/// <summary>
		/// Clone
		/// </summary>
		public static object CloneMD5LoginV2(object source, object target, bool autoNew)
		{
            // A null source yields a new empty request when autoNew is set, otherwise null,
            // whatever the target.
            if(source == null)
            {
                if(autoNew)
                    return new MD5LoginV2();
                else
                    return null;
            }
            MD5LoginV2 s = (MD5LoginV2)source;
            // All fields are strings, an int or a bool, so this flat copy leaves the result
            // sharing no mutable state with the source.
            MD5LoginV2 r = target != null ? (MD5LoginV2)target : new MD5LoginV2();
            r.UserId = s.UserId;
            r.MD5 = s.MD5;
            r.AppVersion = s.AppVersion;
            r.ResourceUrl = s.ResourceUrl;
            r.Operator = s.Operator;
            r.Platform = s.Platform;
            r.MachineId = s.MachineId;
            r.OsVersion = s.OsVersion;
            r.SkipResCheck = s.SkipResCheck;
            return r;
		}
		
		/// <summary>
		/// 比较两个对象是否相等
		/// </summary>
		public static bool ObjectEqualsMD5LoginV2(object obj1, object obj2)
		{
            // Two nulls are equal and one null is not; after that, fields are compared in
            // declaration order, and the MD5 string is compared like the others, by exact string
            // equality.
            MD5LoginV2 a1 = (MD5LoginV2)obj1;
            MD5LoginV2 a2 = (MD5LoginV2)obj2;
            if(a1 == null && a2 == null)
            {
                return true;
            }
            if(a1 == null || a2 == null)
            {
                return false;
            }
            
            if(a1.UserId != a2.UserId)
                return false;
            if(a1.MD5 != a2.MD5)
                return false;
            if(a1.AppVersion != a2.AppVersion)
                return false;
            if(a1.ResourceUrl != a2.ResourceUrl)
                return false;
            if(a1.Operator != a2.Operator)
                return false;
            if(a1.Platform != a2.Platform)
                return false;
            if(a1.MachineId != a2.MachineId)
                return false;
            if(a1.OsVersion != a2.OsVersion)
                return false;
            if(a1.SkipResCheck != a2.SkipResCheck)
                return false;
            return true;
		}
		
		/// <summary>
		/// Each of the nine fields is replaced by the exchange's return value; Platform and
		/// SkipResCheck need a boxed int and bool back.
		/// </summary>
		public static void ExchangeMD5LoginV2(object obj, IExchange ex)
		{
            MD5LoginV2 p = (MD5LoginV2)obj;
            if(p == null)
                return;
            p.UserId = (string)ex.Exchange("UserId", p.UserId);
            p.MD5 = (string)ex.Exchange("MD5", p.MD5);
            p.AppVersion = (string)ex.Exchange("AppVersion", p.AppVersion);
            p.ResourceUrl = (string)ex.Exchange("ResourceUrl", p.ResourceUrl);
            p.Operator = (string)ex.Exchange("Operator", p.Operator);
            p.Platform = (int)ex.Exchange("Platform", p.Platform);
            p.MachineId = (string)ex.Exchange("MachineId", p.MachineId);
            p.OsVersion = (string)ex.Exchange("OsVersion", p.OsVersion);
            p.SkipResCheck = (bool)ex.Exchange("SkipResCheck", p.SkipResCheck);
		}
		
    }    
	/// <summary>
	/// 玩家登陆请求
	/// </summary>
    public partial class MobShareFastLogin
    {
		/// <summary>
		/// Same shape as ReadMD5LoginV2 but with no MD5 node; MachineCode is read between OsVersion
		/// and SkipResCheck.
		/// </summary>
		public static object ReadMobShareFastLogin(IDataReader reader)
		{
            MobShareFastLogin value = new MobShareFastLogin();
            value.UserId = reader.Node("UserId").ReadString();
            value.AppVersion = reader.Node("AppVersion").ReadString();
            value.ResourceUrl = reader.Node("ResourceUrl").ReadString();
            value.Operator = reader.Node("Operator").ReadString();
            value.Platform = reader.Node("Platform").ReadInt32();
            value.MachineId = reader.Node("MachineId").ReadString();
            value.OsVersion = reader.Node("OsVersion").ReadString();
            value.MachineCode = reader.Node("MachineCode").ReadString();
            value.SkipResCheck = reader.Node("SkipResCheck").ReadBoolean();
            return value;
		}
		
		/// <summary>
		/// A null request writes nothing; MachineCode is written in the same slot Read takes it
		/// from.
		/// </summary>
		public static void WriteMobShareFastLogin(IDataWriter writer, object value)
		{
            MobShareFastLogin v = (MobShareFastLogin)value;
            if(v == null)
                return;
            writer.Node("UserId").WriteString(v.UserId);
            writer.Node("AppVersion").WriteString(v.AppVersion);
            writer.Node("ResourceUrl").WriteString(v.ResourceUrl);
            writer.Node("Operator").WriteString(v.Operator);
            writer.Node("Platform").WriteInt32(v.Platform);
            writer.Node("MachineId").WriteString(v.MachineId);
            writer.Node("OsVersion").WriteString(v.OsVersion);
            writer.Node("MachineCode").WriteString(v.MachineCode);
            writer.Node("SkipResCheck").WriteBoolean(v.SkipResCheck);
		}
		
		/// <summary>
		/// Clone
		/// </summary>
		public static object CloneMobShareFastLogin(object source, object target, bool autoNew)
		{
            // A null source gives a new empty request only when autoNew is true, otherwise null.
            if(source == null)
            {
                if(autoNew)
                    return new MobShareFastLogin();
                else
                    return null;
            }
            MobShareFastLogin s = (MobShareFastLogin)source;
            // A supplied target is filled in place; all nine fields are flat, so nothing mutable
            // is shared with the source afterwards.
            MobShareFastLogin r = target != null ? (MobShareFastLogin)target : new MobShareFastLogin();
            r.UserId = s.UserId;
            r.AppVersion = s.AppVersion;
            r.ResourceUrl = s.ResourceUrl;
            r.Operator = s.Operator;
            r.Platform = s.Platform;
            r.MachineId = s.MachineId;
            r.OsVersion = s.OsVersion;
            r.MachineCode = s.MachineCode;
            r.SkipResCheck = s.SkipResCheck;
            return r;
		}
		
		/// <summary>
		/// 比较两个对象是否相等
		/// </summary>
		public static bool ObjectEqualsMobShareFastLogin(object obj1, object obj2)
		{
            // Two nulls compare equal and one null unequal; then the nine fields are compared in
            // declaration order.
            MobShareFastLogin a1 = (MobShareFastLogin)obj1;
            MobShareFastLogin a2 = (MobShareFastLogin)obj2;
            if(a1 == null && a2 == null)
            {
                return true;
            }
            if(a1 == null || a2 == null)
            {
                return false;
            }
            
            if(a1.UserId != a2.UserId)
                return false;
            if(a1.AppVersion != a2.AppVersion)
                return false;
            if(a1.ResourceUrl != a2.ResourceUrl)
                return false;
            if(a1.Operator != a2.Operator)
                return false;
            if(a1.Platform != a2.Platform)
                return false;
            if(a1.MachineId != a2.MachineId)
                return false;
            if(a1.OsVersion != a2.OsVersion)
                return false;
            // MachineCode is compared as a whole string, so any difference in its text, even one
            // character, makes the requests unequal.
            if(a1.MachineCode != a2.MachineCode)
                return false;
            if(a1.SkipResCheck != a2.SkipResCheck)
                return false;
            return true;
		}
		
		/// <summary>
		/// Each field goes through the exchange and its return value replaces the current one;
		/// MachineCode is exchanged in the same position it holds in the other routines.
		/// </summary>
		public static void ExchangeMobShareFastLogin(object obj, IExchange ex)
		{
            MobShareFastLogin p = (MobShareFastLogin)obj;
            if(p == null)
                return;
            p.UserId = (string)ex.Exchange("UserId", p.UserId);
            p.AppVersion = (string)ex.Exchange("AppVersion", p.AppVersion);
            p.ResourceUrl = (string)ex.Exchange("ResourceUrl", p.ResourceUrl);
            p.Operator = (string)ex.Exchange("Operator", p.Operator);
            p.Platform = (int)ex.Exchange("Platform", p.Platform);
            p.MachineId = (string)ex.Exchange("MachineId", p.MachineId);
            p.OsVersion = (string)ex.Exchange("OsVersion", p.OsVersion);
            p.MachineCode = (string)ex.Exchange("MachineCode", p.MachineCode);
            p.SkipResCheck = (bool)ex.Exchange("SkipResCheck", p.SkipResCheck);
		}
		
    }    
}
