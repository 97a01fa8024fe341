/*
 * Holds credentials and client details for a user-id and password login: the password, app
 * version, resource location, platform number, device id, OS version and a skip-resource-check
 * flag. Static helpers let a framework read and write it by node name, clone it, compare it and
 * exchange its fields, all through object parameters. Read and Write list the eight names in the
 * same order, and the exchange keys repeat them. Equality and cloning include Password like any
 * other field.
 */
namespace LanneVik.LoginModel
{
	public class PasswordLoginV2
	{
		public string UserId;
		public string Password;
		public string AppVersion;
		public string ResourceUrl;
		public int Platform;
		public string MachineId;
		public string OsVersion;
		public bool SkipResCheck;
	
		public PasswordLoginV2()
		{
		}
		
		/// <summary>
		/// Builds a new instance and assigns each field from the node named after it. Platform is
		/// read as a 32-bit integer and SkipResCheck as a boolean.
		/// </summary>
		public static object ReadPasswordLoginV2(Melvitor.IDataReader reader)
		{
			var _value = new PasswordLoginV2();
			_value.UserId = Melvitor.ObjectType.ReadString(reader.Node(@"UserId"));
			_value.Password = Melvitor.ObjectType.ReadString(reader.Node(@"Password"));
			_value.AppVersion = Melvitor.ObjectType.ReadString(reader.Node(@"AppVersion"));
			_value.ResourceUrl = Melvitor.ObjectType.ReadString(reader.Node(@"ResourceUrl"));
			_value.Platform = Melvitor.ObjectType.ReadInt32(reader.Node(@"Platform"));
			_value.MachineId = Melvitor.ObjectType.ReadString(reader.Node(@"MachineId"));
			_value.OsVersion = Melvitor.ObjectType.ReadString(reader.Node(@"OsVersion"));
			_value.SkipResCheck = Melvitor.ObjectType.ReadBoolean(reader.Node(@"SkipResCheck"));

			return _value;
		}
		
		/// <summary>
		/// Emits all eight fields, Password included, in the order Read expects. A null value emits
		/// nothing.
		/// </summary>
		public static void WritePasswordLoginV2(Melvitor.IDataWriter writer, object value)
		{
			var _value = (PasswordLoginV2)value;
			if(_value == null) return;
			
			Melvitor.ObjectType.WriteString(writer.Node(@"UserId"), _value.UserId);
			Melvitor.ObjectType.WriteString(writer.Node(@"Password"), _value.Password);
			Melvitor.ObjectType.WriteString(writer.Node(@"AppVersion"), _value.AppVersion);
			Melvitor.ObjectType.WriteString(writer.Node(@"ResourceUrl"), _value.ResourceUrl);
			Melvitor.ObjectType.WriteInt32(writer.Node(@"Platform"), _value.Platform);
			Melvitor.ObjectType.WriteString(writer.Node(@"MachineId"), _value.MachineId);
			Melvitor.ObjectType.WriteString(writer.Node(@"OsVersion"), _value.OsVersion);
			Melvitor.ObjectType.WriteBoolean(writer.Node(@"SkipResCheck"), _value.SkipResCheck);
		}

		/// <summary>
		/// Without a source, autoNew picks a new default object or null. With one, target is
		/// overwritten in place, or a new instance is created, and then returned.
		/// </summary>
		public static object ClonePasswordLoginV2(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				if (autoNew)
				{
					return new PasswordLoginV2();
				}
				else
				{
					return null;
				}
			}

			var _src = (PasswordLoginV2)source;
			var _tar = target != null ? (PasswordLoginV2)target : new PasswordLoginV2() ;
			
			_tar.UserId = _src.UserId;
			_tar.Password = _src.Password;
			_tar.AppVersion = _src.AppVersion;
			_tar.ResourceUrl = _src.ResourceUrl;
			_tar.Platform = _src.Platform;
			_tar.MachineId = _src.MachineId;
			_tar.OsVersion = _src.OsVersion;
			_tar.SkipResCheck = _src.SkipResCheck;
			
			return _tar;
		}

		/// <summary>
		/// Compares fields in order and returns false at the first difference. For example,
		/// matching UserId but a different Password yields false at the second check, and two nulls
		/// yield true.
		/// </summary>
		public static bool ObjectEqualsPasswordLoginV2(object obj1, object obj2)
		{
			var _src = (PasswordLoginV2)obj1;
			var _tar = (PasswordLoginV2)obj2;
			if(_src == null && _tar == null) return true;
			if(_src == null || _tar == null) return false;
			
			if(_src.UserId != _tar.UserId) return false;
			if(_src.Password != _tar.Password) return false;
			if(_src.AppVersion != _tar.AppVersion) return false;
			if(_src.ResourceUrl != _tar.ResourceUrl) return false;
			if(_src.Platform != _tar.Platform) return false;
			if(_src.MachineId != _tar.MachineId) return false;
			if(_src.OsVersion != _tar.OsVersion) return false;
			if(_src.SkipResCheck != _tar.SkipResCheck) return false;
			
			return true;
		}

		/// <summary>
		/// Replaces each field with the exchange's return for its key. Platform and SkipResCheck
		/// require boxed int and bool returns, or the casts throw.
		/// </summary>
		public static void ExchangePasswordLoginV2(object obj, Melvitor.IExchange ex)
		{
			var _value = (PasswordLoginV2)obj;
			if(_value == null) return;
			
			_value.UserId = (string)ex.Exchange(@"UserId", _value.UserId);
			_value.Password = (string)ex.Exchange(@"Password", _value.Password);
			_value.AppVersion = (string)ex.Exchange(@"AppVersion", _value.AppVersion);
			_value.ResourceUrl = (string)ex.Exchange(@"ResourceUrl", _value.ResourceUrl);
			_value.Platform = (int)ex.Exchange(@"Platform", _value.Platform);
			_value.MachineId = (string)ex.Exchange(@"MachineId", _value.MachineId);
			_value.OsVersion = (string)ex.Exchange(@"OsVersion", _value.OsVersion);
			_value.SkipResCheck = (bool)ex.Exchange(@"SkipResCheck", _value.SkipResCheck);

		}
	}
}
