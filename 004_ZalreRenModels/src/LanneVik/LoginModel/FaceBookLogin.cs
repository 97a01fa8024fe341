/*
 * Holds a flat record of ten login fields and gives it five static helpers that take untyped
 * object parameters. Read builds a new record from named reader nodes, and Write emits the same
 * names in the same order. Clone copies field by field into a given or fresh instance,
 * ObjectEquals compares every field, and Exchange passes each field through an IExchange and keeps
 * what comes back. The ten node names repeat in Read, Write and Exchange, so a field added or
 * renamed in one helper must change in all of them or round trips lose it.
 */
using Melvitor;

namespace LanneVik.LoginModel
{
    public class FaceBookLogin
    {
        public string UserId;
        public string TokenString;
        public string AppVersion;
        public string ResourceUrl;
        public string Operator;
        /// <summary>
        /// Platform is the only integer field: it goes through ReadInt32 and WriteInt32, and
        /// Exchange unboxes it as int.
        /// </summary>
        public int Platform;
        public string MachineId;
        public string OsVersion;
        public string MachineCode;
        /// <summary>
        /// SkipResCheck is the only boolean field and is handled with ReadBoolean, WriteBoolean and
        /// a bool cast.
        /// </summary>
        public bool SkipResCheck;
        
        public static object ReadFaceBookLogin(IDataReader reader)
        {
            // Every call returns a new instance, and each field is filled from the node that has
            // the field's own name.
            FaceBookLogin value = new FaceBookLogin();

            value.UserId = ObjectType.ReadString(reader.Node("UserId"));
            value.TokenString = ObjectType.ReadString(reader.Node("TokenString"));
            value.AppVersion = ObjectType.ReadString(reader.Node("AppVersion"));
            value.ResourceUrl = ObjectType.ReadString(reader.Node("ResourceUrl"));
            value.Operator = ObjectType.ReadString(reader.Node("Operator"));
            value.Platform = ObjectType.ReadInt32(reader.Node("Platform"));
            value.MachineId = ObjectType.ReadString(reader.Node("MachineId"));
            value.OsVersion = ObjectType.ReadString(reader.Node("OsVersion"));
            value.MachineCode = ObjectType.ReadString(reader.Node("MachineCode"));
            value.SkipResCheck = ObjectType.ReadBoolean(reader.Node("SkipResCheck"));

            return value;
        }

        public static void WriteFaceBookLogin(IDataWriter writer, object value)
        {
            // A value of another type makes this cast throw InvalidCastException. A null value
            // passes the cast, and the early return then writes no nodes at all.
            FaceBookLogin obj = (FaceBookLogin)value;
            
            if (obj == null) return;

            // These node names and their order must stay in step with ReadFaceBookLogin.
            ObjectType.WriteString(writer.Node("UserId"), obj.UserId);
            ObjectType.WriteString(writer.Node("TokenString"), obj.TokenString);
            ObjectType.WriteString(writer.Node("AppVersion"), obj.AppVersion);
            ObjectType.WriteString(writer.Node("ResourceUrl"), obj.ResourceUrl);
            ObjectType.WriteString(writer.Node("Operator"), obj.Operator);
            ObjectType.WriteInt32(writer.Node("Platform"), obj.Platform);
            ObjectType.WriteString(writer.Node("MachineId"), obj.MachineId);
            ObjectType.WriteString(writer.Node("OsVersion"), obj.OsVersion);
            ObjectType.WriteString(writer.Node("MachineCode"), obj.MachineCode);
            ObjectType.WriteBoolean(writer.Node("SkipResCheck"), obj.SkipResCheck);
        }

        public static object CloneFaceBookLogin(object source, object target, bool autoNew)
        {
            // With a null source, autoNew chooses between a fresh default instance and null, and
            // target is ignored either way.
            if (source == null)
            {
                if (autoNew)
                {
                    return new FaceBookLogin();
                }

                return null;
            }

            var src = (FaceBookLogin)source;
            // A supplied target has every field overwritten and is returned itself, so anyone
            // holding that reference sees the new values. Strings end up shared by reference,
            // which is harmless because strings are immutable.
            var obj = target != null ? (FaceBookLogin)target : new FaceBookLogin();

            obj.UserId = src.UserId;
            obj.TokenString = src.TokenString;
            obj.AppVersion = src.AppVersion;
            obj.ResourceUrl = src.ResourceUrl;
            obj.Operator = src.Operator;
            obj.Platform = src.Platform;
            obj.MachineId = src.MachineId;
            obj.OsVersion = src.OsVersion;
            obj.MachineCode = src.MachineCode;
            obj.SkipResCheck = src.SkipResCheck;

            return obj;
        }

        public static bool ObjectEqualsFaceBookLogin(object obj1, object obj2)
        {
            FaceBookLogin first = (FaceBookLogin)obj1;
            FaceBookLogin second = (FaceBookLogin)obj2;

            // Two nulls count as equal and exactly one null as unequal, decided before any field
            // is read.
            if (first == null && second == null)
            {
                return true;
            }
            
            if (first == null || second == null)
            {
                return false;
            }

// String fields compare by value with ordinal comparison, so "Abc" and "abc" differ. The first
// field that differs ends the check with false.
if (first.UserId != second.UserId) return false;
if (first.TokenString != second.TokenString) return false;
if (first.AppVersion != second.AppVersion) return false;
if (first.ResourceUrl != second.ResourceUrl) return false;
if (first.Operator != second.Operator) return false;
if (first.Platform != second.Platform) return false;
if (first.MachineId != second.MachineId) return false;
if (first.OsVersion != second.OsVersion) return false;
if (first.MachineCode != second.MachineCode) return false;
if (first.SkipResCheck != second.SkipResCheck) return false;

            return true;
        }

        public static void ExchangeFaceBookLogin(object obj, IExchange ex)
        {
            FaceBookLogin value = (FaceBookLogin)obj;

            if (value == null) return;

            // Each field sends its current value and stores whatever the exchange returns. For
            // Platform and SkipResCheck the returned object must be a boxed int or bool, because a
            // null or any other type makes the unboxing cast throw.
            value.UserId = (string)ex.Exchange("UserId", value.UserId);
            value.TokenString = (string)ex.Exchange("TokenString", value.TokenString);
            value.AppVersion = (string)ex.Exchange("AppVersion", value.AppVersion);
            value.ResourceUrl = (string)ex.Exchange("ResourceUrl", value.ResourceUrl);
            value.Operator = (string)ex.Exchange("Operator", value.Operator);
            value.Platform = (int)ex.Exchange("Platform", value.Platform);
            value.MachineId = (string)ex.Exchange("MachineId", value.MachineId);
            value.OsVersion = (string)ex.Exchange("OsVersion", value.OsVersion);
            value.MachineCode = (string)ex.Exchange("MachineCode", value.MachineCode);
            value.SkipResCheck = (bool)ex.Exchange("SkipResCheck", value.SkipResCheck);
        }
    }

}
