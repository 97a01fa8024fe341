/*
 * Holds a flat record of ten login fields with the same layout as FaceBookLogin, except that
 * UserName takes the second slot. Read fills a new record from nodes named after the fields, and
 * Write emits those names in the same order. Clone copies every field into a given or fresh
 * instance, ObjectEquals requires all ten to match, and Exchange runs each field through an
 * IExchange and keeps the result. The node names repeat across Read, Write and Exchange and must
 * stay in step.
 */
using Melvitor;

namespace LanneVik.LoginModel
{
    public class GooglePlayLogin
    {
        public string UserId;
        public string UserName;
        public string AppVersion;
        public string ResourceUrl;
        public string Operator;
        /// <summary>
        /// Platform is the only integer field, read and written with the Int32 helpers and unboxed
        /// as int in Exchange.
        /// </summary>
        public int Platform;
        public string MachineId;
        public string OsVersion;
        public string MachineCode;
        /// <summary>
        /// SkipResCheck is the only boolean field, handled with the Boolean helpers and a bool
        /// cast.
        /// </summary>
        public bool SkipResCheck;
        
        public static object ReadGooglePlayLogin(IDataReader reader)
        {
            // Every call returns a new instance filled field by field from same-named nodes.
            GooglePlayLogin value = new GooglePlayLogin();

            value.UserId = ObjectType.ReadString(reader.Node("UserId"));
            value.UserName = ObjectType.ReadString(reader.Node("UserName"));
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

        public static void WriteGooglePlayLogin(IDataWriter writer, object value)
        {
            // A value of another type makes the cast throw. A null value writes nothing at all.
            GooglePlayLogin obj = (GooglePlayLogin)value;
            
            if (obj == null) return;

            // The order and names here must match ReadGooglePlayLogin.
            ObjectType.WriteString(writer.Node("UserId"), obj.UserId);
            ObjectType.WriteString(writer.Node("UserName"), obj.UserName);
            ObjectType.WriteString(writer.Node("AppVersion"), obj.AppVersion);
            ObjectType.WriteString(writer.Node("ResourceUrl"), obj.ResourceUrl);
            ObjectType.WriteString(writer.Node("Operator"), obj.Operator);
            ObjectType.WriteInt32(writer.Node("Platform"), obj.Platform);
            ObjectType.WriteString(writer.Node("MachineId"), obj.MachineId);
            ObjectType.WriteString(writer.Node("OsVersion"), obj.OsVersion);
            ObjectType.WriteString(writer.Node("MachineCode"), obj.MachineCode);
            ObjectType.WriteBoolean(writer.Node("SkipResCheck"), obj.SkipResCheck);
        }

        public static object CloneGooglePlayLogin(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                // A null source becomes a default instance only when autoNew is set; the target
                // argument is not used in this case.
                if (autoNew)
                {
                    return new GooglePlayLogin();
                }

                return null;
            }

            var src = (GooglePlayLogin)source;
            // A supplied target has all ten fields overwritten and is the object returned. String
            // fields are shared by reference, which is harmless because strings are immutable.
            var obj = target != null ? (GooglePlayLogin)target : new GooglePlayLogin();

            obj.UserId = src.UserId;
            obj.UserName = src.UserName;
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

        public static bool ObjectEqualsGooglePlayLogin(object obj1, object obj2)
        {
            GooglePlayLogin first = (GooglePlayLogin)obj1;
            GooglePlayLogin second = (GooglePlayLogin)obj2;

            // Null handling comes first: two nulls are equal, and exactly one null is unequal.
            if (first == null && second == null)
            {
                return true;
            }
            
            if (first == null || second == null)
            {
                return false;
            }

// Strings compare by value with ordinal comparison, so a change in case makes records unequal. The
// checks stop at the first difference.
if (first.UserId != second.UserId) return false;
if (first.UserName != second.UserName) return false;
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

        public static void ExchangeGooglePlayLogin(object obj, IExchange ex)
        {
            GooglePlayLogin value = (GooglePlayLogin)obj;

            if (value == null) return;

            // Each field's current value goes out and the returned object replaces it. For
            // Platform and SkipResCheck a null or wrongly typed return makes the unboxing cast
            // throw.
            value.UserId = (string)ex.Exchange("UserId", value.UserId);
            value.UserName = (string)ex.Exchange("UserName", value.UserName);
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
