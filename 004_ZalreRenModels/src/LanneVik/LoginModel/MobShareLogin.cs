/*
 * Holds one set of login fields (user identity, client version, resource location, device details
 * and a resource-check flag) as public fields. It also has five static helpers that take plain
 * object parameters, so a data framework can call them without knowing the type. Read builds an
 * instance from named reader nodes and Write emits the same twelve names in the same order. Clone
 * copies the fields into a given or new target, ObjectEquals compares them one by one, and
 * Exchange routes each field through an exchange object. The name strings must match across all
 * five helpers, or a field written under one name will not be found under another.
 */
namespace LanneVik.LoginModel
{
	public class MobShareLogin
	{
		public string UserId;
		public string UserName;
		public string Gender;
		public string AppVersion;
		public string ResourceUrl;
		public string Operator;
		public int Platform;
		public string MachineId;
		public string OsVersion;
		public string MachineCode;
		public string UpgradePlayerName;
		public bool SkipResCheck;
	
		public MobShareLogin()
		{
		}
		
		/// <summary>
		/// Starts from a default instance and fills each field from the child node of the same
		/// name. It returns object so it fits a reader callback that takes only an IDataReader.
		/// </summary>
		public static object ReadMobShareLogin(Melvitor.IDataReader reader)
		{
			var _value = new MobShareLogin();
			_value.UserId = Melvitor.ObjectType.ReadString(reader.Node(@"UserId"));
			_value.UserName = Melvitor.ObjectType.ReadString(reader.Node(@"UserName"));
			_value.Gender = Melvitor.ObjectType.ReadString(reader.Node(@"Gender"));
			_value.AppVersion = Melvitor.ObjectType.ReadString(reader.Node(@"AppVersion"));
			_value.ResourceUrl = Melvitor.ObjectType.ReadString(reader.Node(@"ResourceUrl"));
			_value.Operator = Melvitor.ObjectType.ReadString(reader.Node(@"Operator"));
			_value.Platform = Melvitor.ObjectType.ReadInt32(reader.Node(@"Platform"));
			_value.MachineId = Melvitor.ObjectType.ReadString(reader.Node(@"MachineId"));
			_value.OsVersion = Melvitor.ObjectType.ReadString(reader.Node(@"OsVersion"));
			_value.MachineCode = Melvitor.ObjectType.ReadString(reader.Node(@"MachineCode"));
			_value.UpgradePlayerName = Melvitor.ObjectType.ReadString(reader.Node(@"UpgradePlayerName"));
			_value.SkipResCheck = Melvitor.ObjectType.ReadBoolean(reader.Node(@"SkipResCheck"));

			return _value;
		}
		
		/// <summary>
		/// The cast throws if value is some other type. A null value passes the cast and writes
		/// nothing.
		/// </summary>
		public static void WriteMobShareLogin(Melvitor.IDataWriter writer, object value)
		{
			var _value = (MobShareLogin)value;
			if(_value == null) return;
			
			Melvitor.ObjectType.WriteString(writer.Node(@"UserId"), _value.UserId);
			Melvitor.ObjectType.WriteString(writer.Node(@"UserName"), _value.UserName);
			Melvitor.ObjectType.WriteString(writer.Node(@"Gender"), _value.Gender);
			Melvitor.ObjectType.WriteString(writer.Node(@"AppVersion"), _value.AppVersion);
			Melvitor.ObjectType.WriteString(writer.Node(@"ResourceUrl"), _value.ResourceUrl);
			Melvitor.ObjectType.WriteString(writer.Node(@"Operator"), _value.Operator);
			Melvitor.ObjectType.WriteInt32(writer.Node(@"Platform"), _value.Platform);
			Melvitor.ObjectType.WriteString(writer.Node(@"MachineId"), _value.MachineId);
			Melvitor.ObjectType.WriteString(writer.Node(@"OsVersion"), _value.OsVersion);
			Melvitor.ObjectType.WriteString(writer.Node(@"MachineCode"), _value.MachineCode);
			Melvitor.ObjectType.WriteString(writer.Node(@"UpgradePlayerName"), _value.UpgradePlayerName);
			Melvitor.ObjectType.WriteBoolean(writer.Node(@"SkipResCheck"), _value.SkipResCheck);
		}

		/// <summary>
		/// With a null source, autoNew chooses between a fresh default instance and null, and
		/// target is ignored. Otherwise the source fields overwrite target in place, or a new
		/// instance if target is null. Strings are shared by reference, which is harmless because
		/// strings are immutable.
		/// </summary>
		public static object CloneMobShareLogin(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				if (autoNew)
				{
					return new MobShareLogin();
				}
				else
				{
					return null;
				}
			}

			var _src = (MobShareLogin)source;
			var _tar = target != null ? (MobShareLogin)target : new MobShareLogin() ;
			
			_tar.UserId = _src.UserId;
			_tar.UserName = _src.UserName;
			_tar.Gender = _src.Gender;
			_tar.AppVersion = _src.AppVersion;
			_tar.ResourceUrl = _src.ResourceUrl;
			_tar.Operator = _src.Operator;
			_tar.Platform = _src.Platform;
			_tar.MachineId = _src.MachineId;
			_tar.OsVersion = _src.OsVersion;
			_tar.MachineCode = _src.MachineCode;
			_tar.UpgradePlayerName = _src.UpgradePlayerName;
			_tar.SkipResCheck = _src.SkipResCheck;
			
			return _tar;
		}

		/// <summary>
		/// Two nulls are equal and one null is unequal. Strings compare by value, and the first
		/// mismatch ends the check: for example, the same UserId but Platform 1 against 2 returns
		/// false at the Platform test.
		/// </summary>
		public static bool ObjectEqualsMobShareLogin(object obj1, object obj2)
		{
			var _src = (MobShareLogin)obj1;
			var _tar = (MobShareLogin)obj2;
			if(_src == null && _tar == null) return true;
			if(_src == null || _tar == null) return false;
			
			if(_src.UserId != _tar.UserId) return false;
			if(_src.UserName != _tar.UserName) return false;
			if(_src.Gender != _tar.Gender) return false;
			if(_src.AppVersion != _tar.AppVersion) return false;
			if(_src.ResourceUrl != _tar.ResourceUrl) return false;
			if(_src.Operator != _tar.Operator) return false;
			if(_src.Platform != _tar.Platform) return false;
			if(_src.MachineId != _tar.MachineId) return false;
			if(_src.OsVersion != _tar.OsVersion) return false;
			if(_src.MachineCode != _tar.MachineCode) return false;
			if(_src.UpgradePlayerName != _tar.UpgradePlayerName) return false;
			if(_src.SkipResCheck != _tar.SkipResCheck) return false;
			
			return true;
		}

		/// <summary>
		/// Each field's current value goes in, and the returned object is cast back and stored. For
		/// Platform and SkipResCheck the unboxing cast throws if the exchange returns null or a
		/// different type.
		/// </summary>
		public static void ExchangeMobShareLogin(object obj, Melvitor.IExchange ex)
		{
			var _value = (MobShareLogin)obj;
			if(_value == null) return;
			
			_value.UserId = (string)ex.Exchange(@"UserId", _value.UserId);
			_value.UserName = (string)ex.Exchange(@"UserName", _value.UserName);
			_value.Gender = (string)ex.Exchange(@"Gender", _value.Gender);
			_value.AppVersion = (string)ex.Exchange(@"AppVersion", _value.AppVersion);
			_value.ResourceUrl = (string)ex.Exchange(@"ResourceUrl", _value.ResourceUrl);
			_value.Operator = (string)ex.Exchange(@"Operator", _value.Operator);
			_value.Platform = (int)ex.Exchange(@"Platform", _value.Platform);
			_value.MachineId = (string)ex.Exchange(@"MachineId", _value.MachineId);
			_value.OsVersion = (string)ex.Exchange(@"OsVersion", _value.OsVersion);
			_value.MachineCode = (string)ex.Exchange(@"MachineCode", _value.MachineCode);
			_value.UpgradePlayerName = (string)ex.Exchange(@"UpgradePlayerName", _value.UpgradePlayerName);
			_value.SkipResCheck = (bool)ex.Exchange(@"SkipResCheck", _value.SkipResCheck);

		}
	}
}
