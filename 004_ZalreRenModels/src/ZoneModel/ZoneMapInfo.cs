/*
 * Holds a zone map entry's settings as public fields: an action type, two flags, a nested view
 * size and integer values for radii, levels, cooldowns, patrol and pursuit. The static Read,
 * Write, Clone, ObjectEquals and Exchange methods are the hooks ZoneModelFormatter registers for
 * this type, and each walks the sixteen fields in the same order. Value fields are copied or
 * compared directly. ViewSize, the only nested object, goes through
 * ZoneModelFormatter.ViewSizeInfoTypeInfo, so ZoneModelFormatter.Initialize must have set that
 * field before these methods reach ViewSize.
 */
namespace ZalreRen.Models.ZoneModel
{
    public class ZoneMapInfo
    {        public ZoneMapActionType ActionType;
	
        public bool HasView;
	
        public bool HasRun;
	
        public int RunOutRadius;
	
        public int RunLv;
	
        public int FightCD;
	
        public int DeadCD;
	
        /// <summary>
        /// This is the only reference-typed field. The clone hook gets null as its target, so a
        /// ViewSize already on a reused target is replaced, not filled in.
        /// </summary>
        public ViewSizeInfo ViewSize;
	
        public int LookAtNum;
	
        public int PatrolRadius;
	
        public int PatrolSpeed;
	
        public int PatrolSpace;
	
        public int PursuitNum;
	
        public int PursuitSpaceCount;
	
        public int PursuitSpeed;
	
        public int PursuitSpace;
	
    /// <summary>
    /// Reads each field from the child node named after it and always returns a new instance. The
    /// keys must stay in step with WriteZoneMapInfo, since a key renamed in only one of them would
    /// make Read look for a node Write never created.
    /// </summary>
    public static object ReadZoneMapInfo(Melvitor.IDataReader reader)
		{
			ZoneMapInfo result = new ZoneMapInfo();
			result.ActionType = (ZoneMapActionType)Melvitor.ObjectType.ReadEnum(reader.Node("ActionType"), typeof(ZoneMapActionType));
			result.HasView = Melvitor.ObjectType.ReadBoolean(reader.Node("HasView"));
			result.HasRun = Melvitor.ObjectType.ReadBoolean(reader.Node("HasRun"));
			result.RunOutRadius = Melvitor.ObjectType.ReadInt32(reader.Node("RunOutRadius"));
			result.RunLv = Melvitor.ObjectType.ReadInt32(reader.Node("RunLv"));
			result.FightCD = Melvitor.ObjectType.ReadInt32(reader.Node("FightCD"));
			result.DeadCD = Melvitor.ObjectType.ReadInt32(reader.Node("DeadCD"));
			result.ViewSize = (ViewSizeInfo)ZoneModelFormatter.ViewSizeInfoTypeInfo.Read(reader.Node("ViewSize"));
			result.LookAtNum = Melvitor.ObjectType.ReadInt32(reader.Node("LookAtNum"));
			result.PatrolRadius = Melvitor.ObjectType.ReadInt32(reader.Node("PatrolRadius"));
			result.PatrolSpeed = Melvitor.ObjectType.ReadInt32(reader.Node("PatrolSpeed"));
			result.PatrolSpace = Melvitor.ObjectType.ReadInt32(reader.Node("PatrolSpace"));
			result.PursuitNum = Melvitor.ObjectType.ReadInt32(reader.Node("PursuitNum"));
			result.PursuitSpaceCount = Melvitor.ObjectType.ReadInt32(reader.Node("PursuitSpaceCount"));
			result.PursuitSpeed = Melvitor.ObjectType.ReadInt32(reader.Node("PursuitSpeed"));
			result.PursuitSpace = Melvitor.ObjectType.ReadInt32(reader.Node("PursuitSpace"));
			return result;
		}
		public static void WriteZoneMapInfo(Melvitor.IDataWriter writer, object value)
		{
			ZoneMapInfo obj = (ZoneMapInfo)value;
			// A null value writes nothing: no node is created for any of the sixteen fields.
			if (obj == null) return;
Melvitor.ObjectType.WriteEnum(writer.Node("ActionType"), obj.ActionType);
Melvitor.ObjectType.WriteBoolean(writer.Node("HasView"), obj.HasView);
Melvitor.ObjectType.WriteBoolean(writer.Node("HasRun"), obj.HasRun);
Melvitor.ObjectType.WriteInt32(writer.Node("RunOutRadius"), obj.RunOutRadius);
Melvitor.ObjectType.WriteInt32(writer.Node("RunLv"), obj.RunLv);
Melvitor.ObjectType.WriteInt32(writer.Node("FightCD"), obj.FightCD);
Melvitor.ObjectType.WriteInt32(writer.Node("DeadCD"), obj.DeadCD);
ZoneModelFormatter.ViewSizeInfoTypeInfo.Write(writer.Node("ViewSize"), obj.ViewSize);
Melvitor.ObjectType.WriteInt32(writer.Node("LookAtNum"), obj.LookAtNum);
Melvitor.ObjectType.WriteInt32(writer.Node("PatrolRadius"), obj.PatrolRadius);
Melvitor.ObjectType.WriteInt32(writer.Node("PatrolSpeed"), obj.PatrolSpeed);
Melvitor.ObjectType.WriteInt32(writer.Node("PatrolSpace"), obj.PatrolSpace);
Melvitor.ObjectType.WriteInt32(writer.Node("PursuitNum"), obj.PursuitNum);
Melvitor.ObjectType.WriteInt32(writer.Node("PursuitSpaceCount"), obj.PursuitSpaceCount);
Melvitor.ObjectType.WriteInt32(writer.Node("PursuitSpeed"), obj.PursuitSpeed);
Melvitor.ObjectType.WriteInt32(writer.Node("PursuitSpace"), obj.PursuitSpace);
		}
		public static object CloneZoneMapInfo(object source, object target, bool autoNew)
		{
			// A null source ignores the target. Clone(null, t, true) returns a new ZoneMapInfo
			// with default fields, Clone(null, t, false) returns null, and in both cases t is left
			// untouched.
			if (source == null) return autoNew ? new ZoneMapInfo() : (object)null;
			ZoneMapInfo s = (ZoneMapInfo)source;
			// A supplied target is filled in place and returned, so the caller's object is
			// overwritten field by field rather than copied.
			ZoneMapInfo result = (target != null) ? (ZoneMapInfo)target : new ZoneMapInfo();
			result.ActionType = s.ActionType;
			result.HasView = s.HasView;
			result.HasRun = s.HasRun;
			result.RunOutRadius = s.RunOutRadius;
			result.RunLv = s.RunLv;
			result.FightCD = s.FightCD;
			result.DeadCD = s.DeadCD;
			result.ViewSize = (ViewSizeInfo)ZoneModelFormatter.ViewSizeInfoTypeInfo.Clone(s.ViewSize, (object)null, autoNew);
			result.LookAtNum = s.LookAtNum;
			result.PatrolRadius = s.PatrolRadius;
			result.PatrolSpeed = s.PatrolSpeed;
			result.PatrolSpace = s.PatrolSpace;
			result.PursuitNum = s.PursuitNum;
			result.PursuitSpaceCount = s.PursuitSpaceCount;
			result.PursuitSpeed = s.PursuitSpeed;
			result.PursuitSpace = s.PursuitSpace;
			return result;
		}
		public static bool ObjectEqualsZoneMapInfo(object obj1, object obj2)
		{
			ZoneMapInfo s1 = (ZoneMapInfo)obj1;
			ZoneMapInfo s2 = (ZoneMapInfo)obj2;
			// Two nulls count as equal and one null as unequal. Past that, fields are compared in
			// declaration order, and the first difference returns false without checking the rest.
			if (s1 == null && s2 == null) return true;
			if (s1 == null || s2 == null) return false;
			if (s1.ActionType != s2.ActionType) return false;
			if (s1.HasView != s2.HasView) return false;
			if (s1.HasRun != s2.HasRun) return false;
			if (s1.RunOutRadius != s2.RunOutRadius) return false;
			if (s1.RunLv != s2.RunLv) return false;
			if (s1.FightCD != s2.FightCD) return false;
			if (s1.DeadCD != s2.DeadCD) return false;
			// Equality of the nested view size is delegated to its type info, not decided by a
			// reference check.
			if (!ZoneModelFormatter.ViewSizeInfoTypeInfo.ObjectEquals(s1.ViewSize, s2.ViewSize)) return false;
			if (s1.LookAtNum != s2.LookAtNum) return false;
			if (s1.PatrolRadius != s2.PatrolRadius) return false;
			if (s1.PatrolSpeed != s2.PatrolSpeed) return false;
			if (s1.PatrolSpace != s2.PatrolSpace) return false;
			if (s1.PursuitNum != s2.PursuitNum) return false;
			if (s1.PursuitSpaceCount != s2.PursuitSpaceCount) return false;
			if (s1.PursuitSpeed != s2.PursuitSpeed) return false;
			if (s1.PursuitSpace != s2.PursuitSpace) return false;
			return true;
		}
		public static void ExchangeZoneMapInfo(object obj, Melvitor.IExchange ex)
		{
			ZoneMapInfo s = (ZoneMapInfo)obj;
			if (s == null) return;
			// Each result is unboxed by a cast, so the exchange must hand back the same boxed type
			// it was given for that key. For example, a boxed long returned for RunLv would throw
			// InvalidCastException.
			s.ActionType = (ZoneMapActionType)ex.Exchange("ActionType", s.ActionType);
			s.HasView = (bool)ex.Exchange("HasView", s.HasView);
			s.HasRun = (bool)ex.Exchange("HasRun", s.HasRun);
			s.RunOutRadius = (int)ex.Exchange("RunOutRadius", s.RunOutRadius);
			s.RunLv = (int)ex.Exchange("RunLv", s.RunLv);
			s.FightCD = (int)ex.Exchange("FightCD", s.FightCD);
			s.DeadCD = (int)ex.Exchange("DeadCD", s.DeadCD);
			s.ViewSize = (ViewSizeInfo)ex.Exchange("ViewSize", s.ViewSize);
			s.LookAtNum = (int)ex.Exchange("LookAtNum", s.LookAtNum);
			s.PatrolRadius = (int)ex.Exchange("PatrolRadius", s.PatrolRadius);
			s.PatrolSpeed = (int)ex.Exchange("PatrolSpeed", s.PatrolSpeed);
			s.PatrolSpace = (int)ex.Exchange("PatrolSpace", s.PatrolSpace);
			s.PursuitNum = (int)ex.Exchange("PursuitNum", s.PursuitNum);
			s.PursuitSpaceCount = (int)ex.Exchange("PursuitSpaceCount", s.PursuitSpaceCount);
			s.PursuitSpeed = (int)ex.Exchange("PursuitSpeed", s.PursuitSpeed);
			s.PursuitSpace = (int)ex.Exchange("PursuitSpace", s.PursuitSpace);
		}
    }
}
