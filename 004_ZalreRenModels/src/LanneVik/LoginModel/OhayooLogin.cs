/*
 * Holds the fields of a login that carries profile data: user id and name, login mode, avatar,
 * mobile number, verification, adult and guest flags, then client version, operator, platform and
 * device details. It also has static helpers for a framework that works on object parameters.
 * ReadOhayooLogin fills a new instance from sixteen named nodes, and WriteOhayooLogin emits those
 * same names in the same order. CloneOhayooLogin copies every field into a supplied or new target.
 * ObjectEqualsOhayooLogin compares every field, and ExchangeOhayooLogin swaps each field for
 * whatever the exchange object returns. Adding a field means touching all five helpers with the
 * same key string.
 */
namespace LanneVik.LoginModel
{
	public class OhayooLogin
	{
		public string UserId;
		public string UserName;
		public string LoginMode;
		public string Avatar;
		public string MobileNumber;
		public bool IsRealNameVerified;
		public bool IsAdult;
		public bool IsGuest;
		public string AppVersion;
		public string ResourceUrl;
		public string Operator;
		public int Platform;
		public string MachineId;
		public string OsVersion;
		public string MachineCode;
		public bool SkipResCheck;
	
		public OhayooLogin()
		{
		}
		
		/// <summary>
		/// Each field is filled from the node named exactly like it. The three verification flags
		/// are read as booleans and Platform as a 32-bit integer, and the new instance is returned
		/// boxed as object.
		/// </summary>
		public static object ReadOhayooLogin(Melvitor.IDataReader reader)
		{
			var _value = new OhayooLogin();
			_value.UserId = Melvitor.ObjectType.ReadString(reader.Node(@"UserId"));
			_value.UserName = Melvitor.ObjectType.ReadString(reader.Node(@"UserName"));
			_value.LoginMode = Melvitor.ObjectType.ReadString(reader.Node(@"LoginMode"));
			_value.Avatar = Melvitor.ObjectType.ReadString(reader.Node(@"Avatar"));
			_value.MobileNumber = Melvitor.ObjectType.ReadString(reader.Node(@"MobileNumber"));
			_value.IsRealNameVerified = Melvitor.ObjectType.ReadBoolean(reader.Node(@"IsRealNameVerified"));
			_value.IsAdult = Melvitor.ObjectType.ReadBoolean(reader.Node(@"IsAdult"));
			_value.IsGuest = Melvitor.ObjectType.ReadBoolean(reader.Node(@"IsGuest"));
			_value.AppVersion = Melvitor.ObjectType.ReadString(reader.Node(@"AppVersion"));
			_value.ResourceUrl = Melvitor.ObjectType.ReadString(reader.Node(@"ResourceUrl"));
			_value.Operator = Melvitor.ObjectType.ReadString(reader.Node(@"Operator"));
			_value.Platform = Melvitor.ObjectType.ReadInt32(reader.Node(@"Platform"));
			_value.MachineId = Melvitor.ObjectType.ReadString(reader.Node(@"MachineId"));
			_value.OsVersion = Melvitor.ObjectType.ReadString(reader.Node(@"OsVersion"));
			_value.MachineCode = Melvitor.ObjectType.ReadString(reader.Node(@"MachineCode"));
			_value.SkipResCheck = Melvitor.ObjectType.ReadBoolean(reader.Node(@"SkipResCheck"));

			return _value;
		}
		
		/// <summary>
		/// The cast rejects any other type with an exception. A null value passes the cast and
		/// returns before any node is written, so nothing is emitted for it.
		/// </summary>
		public static void WriteOhayooLogin(Melvitor.IDataWriter writer, object value)
		{
			var _value = (OhayooLogin)value;
			if(_value == null) return;
			
			Melvitor.ObjectType.WriteString(writer.Node(@"UserId"), _value.UserId);
			Melvitor.ObjectType.WriteString(writer.Node(@"UserName"), _value.UserName);
			Melvitor.ObjectType.WriteString(writer.Node(@"LoginMode"), _value.LoginMode);
			Melvitor.ObjectType.WriteString(writer.Node(@"Avatar"), _value.Avatar);
			Melvitor.ObjectType.WriteString(writer.Node(@"MobileNumber"), _value.MobileNumber);
			Melvitor.ObjectType.WriteBoolean(writer.Node(@"IsRealNameVerified"), _value.IsRealNameVerified);
			Melvitor.ObjectType.WriteBoolean(writer.Node(@"IsAdult"), _value.IsAdult);
			Melvitor.ObjectType.WriteBoolean(writer.Node(@"IsGuest"), _value.IsGuest);
			Melvitor.ObjectType.WriteString(writer.Node(@"AppVersion"), _value.AppVersion);
			Melvitor.ObjectType.WriteString(writer.Node(@"ResourceUrl"), _value.ResourceUrl);
			Melvitor.ObjectType.WriteString(writer.Node(@"Operator"), _value.Operator);
			Melvitor.ObjectType.WriteInt32(writer.Node(@"Platform"), _value.Platform);
			Melvitor.ObjectType.WriteString(writer.Node(@"MachineId"), _value.MachineId);
			Melvitor.ObjectType.WriteString(writer.Node(@"OsVersion"), _value.OsVersion);
			Melvitor.ObjectType.WriteString(writer.Node(@"MachineCode"), _value.MachineCode);
			Melvitor.ObjectType.WriteBoolean(writer.Node(@"SkipResCheck"), _value.SkipResCheck);
		}

		/// <summary>
		/// If source is null, the result is a new default instance when autoNew is true and null
		/// otherwise, whatever target holds. With a source, the target object itself is modified
		/// and returned, so a caller holding target sees the new values. When target is null a
		/// fresh instance is filled instead. The copy is shallow: strings are shared, and booleans
		/// and the integer are copied.
		/// </summary>
		public static object CloneOhayooLogin(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				if (autoNew)
				{
					return new OhayooLogin();
				}
				else
				{
					return null;
				}
			}

			var _src = (OhayooLogin)source;
			var _tar = target != null ? (OhayooLogin)target : new OhayooLogin() ;
			
			_tar.UserId = _src.UserId;
			_tar.UserName = _src.UserName;
			_tar.LoginMode = _src.LoginMode;
			_tar.Avatar = _src.Avatar;
			_tar.MobileNumber = _src.MobileNumber;
			_tar.IsRealNameVerified = _src.IsRealNameVerified;
			_tar.IsAdult = _src.IsAdult;
			_tar.IsGuest = _src.IsGuest;
			_tar.AppVersion = _src.AppVersion;
			_tar.ResourceUrl = _src.ResourceUrl;
			_tar.Operator = _src.Operator;
			_tar.Platform = _src.Platform;
			_tar.MachineId = _src.MachineId;
			_tar.OsVersion = _src.OsVersion;
			_tar.MachineCode = _src.MachineCode;
			_tar.SkipResCheck = _src.SkipResCheck;
			
			return _tar;
		}

		/// <summary>
		/// Null pairs compare equal and a single null compares unequal. Strings use C# value
		/// equality, so two distinct string objects with the same text match. The method stops at
		/// the first differing field; for example, two logins equal except IsGuest true against
		/// false return false at that check.
		/// </summary>
		public static bool ObjectEqualsOhayooLogin(object obj1, object obj2)
		{
			var _src = (OhayooLogin)obj1;
			var _tar = (OhayooLogin)obj2;
			if(_src == null && _tar == null) return true;
			if(_src == null || _tar == null) return false;
			
			if(_src.UserId != _tar.UserId) return false;
			if(_src.UserName != _tar.UserName) return false;
			if(_src.LoginMode != _tar.LoginMode) return false;
			if(_src.Avatar != _tar.Avatar) return false;
			if(_src.MobileNumber != _tar.MobileNumber) return false;
			if(_src.IsRealNameVerified != _tar.IsRealNameVerified) return false;
			if(_src.IsAdult != _tar.IsAdult) return false;
			if(_src.IsGuest != _tar.IsGuest) return false;
			if(_src.AppVersion != _tar.AppVersion) return false;
			if(_src.ResourceUrl != _tar.ResourceUrl) return false;
			if(_src.Operator != _tar.Operator) return false;
			if(_src.Platform != _tar.Platform) return false;
			if(_src.MachineId != _tar.MachineId) return false;
			if(_src.OsVersion != _tar.OsVersion) return false;
			if(_src.MachineCode != _tar.MachineCode) return false;
			if(_src.SkipResCheck != _tar.SkipResCheck) return false;
			
			return true;
		}

		/// <summary>
		/// Fields pass through the exchange in declaration order, and each result replaces the
		/// field. The casts to bool and int are unboxing casts, so a null or wrongly typed return
		/// for IsRealNameVerified, IsAdult, IsGuest, Platform or SkipResCheck throws.
		/// </summary>
		public static void ExchangeOhayooLogin(object obj, Melvitor.IExchange ex)
		{
			var _value = (OhayooLogin)obj;
			if(_value == null) return;
			
			_value.UserId = (string)ex.Exchange(@"UserId", _value.UserId);
			_value.UserName = (string)ex.Exchange(@"UserName", _value.UserName);
			_value.LoginMode = (string)ex.Exchange(@"LoginMode", _value.LoginMode);
			_value.Avatar = (string)ex.Exchange(@"Avatar", _value.Avatar);
			_value.MobileNumber = (string)ex.Exchange(@"MobileNumber", _value.MobileNumber);
			_value.IsRealNameVerified = (bool)ex.Exchange(@"IsRealNameVerified", _value.IsRealNameVerified);
			_value.IsAdult = (bool)ex.Exchange(@"IsAdult", _value.IsAdult);
			_value.IsGuest = (bool)ex.Exchange(@"IsGuest", _value.IsGuest);
			_value.AppVersion = (string)ex.Exchange(@"AppVersion", _value.AppVersion);
			_value.ResourceUrl = (string)ex.Exchange(@"ResourceUrl", _value.ResourceUrl);
			_value.Operator = (string)ex.Exchange(@"Operator", _value.Operator);
			_value.Platform = (int)ex.Exchange(@"Platform", _value.Platform);
			_value.MachineId = (string)ex.Exchange(@"MachineId", _value.MachineId);
			_value.OsVersion = (string)ex.Exchange(@"OsVersion", _value.OsVersion);
			_value.MachineCode = (string)ex.Exchange(@"MachineCode", _value.MachineCode);
			_value.SkipResCheck = (bool)ex.Exchange(@"SkipResCheck", _value.SkipResCheck);

		}
	}
}
