/*
 * Holds an operator's settings: enabled flag, id, name, a multiple-version flag, client version,
 * an override app URL and a string field Ads. Besides static read, write, clone, equality and
 * exchange helpers over object parameters, it has one instance method. That method turns the Ads
 * string into an OperatorInfo through the storage API. Ads is read, written, copied and compared
 * as plain text, and only GetAdsObject interprets it.
 */
using Melvitor;
using Melvitor.Collections;
using System.Runtime.CompilerServices;

namespace LanneVik.LoginModel
{
	public class OperatorConfig
	{
		public bool Enabled;
		public string OperatorId;
		public string OperatorName;
		public bool MultipleVersionEnabled;
		public string ClientVersion;
		public string OverrideAppUrl;
		public string Ads;
	
		public OperatorConfig()
		{
		}
		
		/// <summary>
		/// Passes the raw Ads string and the OperatorInfo type to DataStorage.GetObject. The as
		/// operator turns a result of any other type, or a null result, into null instead of
		/// throwing. Callers therefore have to handle null.
		/// </summary>
		public OperatorInfo GetAdsObject()
		{
			return Melvitor.DataStorage.GetObject(Ads, typeof(OperatorInfo)) as OperatorInfo;
		}
		
		/// <summary>
		/// Fills all seven fields from nodes of the same names. Ads stays a string here and is not
		/// turned into an object while reading.
		/// </summary>
		public static object ReadOperatorConfig(Melvitor.IDataReader reader)
		{
			var _value = new OperatorConfig();
			_value.Enabled = Melvitor.ObjectType.ReadBoolean(reader.Node(@"Enabled"));
			_value.OperatorId = Melvitor.ObjectType.ReadString(reader.Node(@"OperatorId"));
			_value.OperatorName = Melvitor.ObjectType.ReadString(reader.Node(@"OperatorName"));
			_value.MultipleVersionEnabled = Melvitor.ObjectType.ReadBoolean(reader.Node(@"MultipleVersionEnabled"));
			_value.ClientVersion = Melvitor.ObjectType.ReadString(reader.Node(@"ClientVersion"));
			_value.OverrideAppUrl = Melvitor.ObjectType.ReadString(reader.Node(@"OverrideAppUrl"));
			_value.Ads = Melvitor.ObjectType.ReadString(reader.Node(@"Ads"));

			return _value;
		}
		
		/// <summary>
		/// Skips a null value entirely, writing no nodes. A value of another type makes the cast
		/// throw.
		/// </summary>
		public static void WriteOperatorConfig(Melvitor.IDataWriter writer, object value)
		{
			var _value = (OperatorConfig)value;
			if(_value == null) return;
			
			Melvitor.ObjectType.WriteBoolean(writer.Node(@"Enabled"), _value.Enabled);
			Melvitor.ObjectType.WriteString(writer.Node(@"OperatorId"), _value.OperatorId);
			Melvitor.ObjectType.WriteString(writer.Node(@"OperatorName"), _value.OperatorName);
			Melvitor.ObjectType.WriteBoolean(writer.Node(@"MultipleVersionEnabled"), _value.MultipleVersionEnabled);
			Melvitor.ObjectType.WriteString(writer.Node(@"ClientVersion"), _value.ClientVersion);
			Melvitor.ObjectType.WriteString(writer.Node(@"OverrideAppUrl"), _value.OverrideAppUrl);
			Melvitor.ObjectType.WriteString(writer.Node(@"Ads"), _value.Ads);
		}

		/// <summary>
		/// A null source returns a new default config if autoNew is true, or null if it is false.
		/// Otherwise the fields overwrite target, or a new instance if target is null. Ads is
		/// copied as the same string, so the copy parses to the same object through GetAdsObject.
		/// </summary>
		public static object CloneOperatorConfig(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				if (autoNew)
				{
					return new OperatorConfig();
				}
				else
				{
					return null;
				}
			}

			var _src = (OperatorConfig)source;
			var _tar = target != null ? (OperatorConfig)target : new OperatorConfig() ;
			
			_tar.Enabled = _src.Enabled;
			_tar.OperatorId = _src.OperatorId;
			_tar.OperatorName = _src.OperatorName;
			_tar.MultipleVersionEnabled = _src.MultipleVersionEnabled;
			_tar.ClientVersion = _src.ClientVersion;
			_tar.OverrideAppUrl = _src.OverrideAppUrl;
			_tar.Ads = _src.Ads;
			
			return _tar;
		}

		/// <summary>
		/// Null handling: two nulls are equal and one null is not. Ads is compared as text, so two
		/// configs whose Ads strings differ only in spacing count as unequal.
		/// </summary>
		public static bool ObjectEqualsOperatorConfig(object obj1, object obj2)
		{
			var _src = (OperatorConfig)obj1;
			var _tar = (OperatorConfig)obj2;
			if(_src == null && _tar == null) return true;
			if(_src == null || _tar == null) return false;
			
			if(_src.Enabled != _tar.Enabled) return false;
			if(_src.OperatorId != _tar.OperatorId) return false;
			if(_src.OperatorName != _tar.OperatorName) return false;
			if(_src.MultipleVersionEnabled != _tar.MultipleVersionEnabled) return false;
			if(_src.ClientVersion != _tar.ClientVersion) return false;
			if(_src.OverrideAppUrl != _tar.OverrideAppUrl) return false;
			if(_src.Ads != _tar.Ads) return false;
			
			return true;
		}

		/// <summary>
		/// Each value is replaced by the exchange's return for its key. A null return for Enabled
		/// or MultipleVersionEnabled makes the bool unboxing throw.
		/// </summary>
		public static void ExchangeOperatorConfig(object obj, Melvitor.IExchange ex)
		{
			var _value = (OperatorConfig)obj;
			if(_value == null) return;
			
			_value.Enabled = (bool)ex.Exchange(@"Enabled", _value.Enabled);
			_value.OperatorId = (string)ex.Exchange(@"OperatorId", _value.OperatorId);
			_value.OperatorName = (string)ex.Exchange(@"OperatorName", _value.OperatorName);
			_value.MultipleVersionEnabled = (bool)ex.Exchange(@"MultipleVersionEnabled", _value.MultipleVersionEnabled);
			_value.ClientVersion = (string)ex.Exchange(@"ClientVersion", _value.ClientVersion);
			_value.OverrideAppUrl = (string)ex.Exchange(@"OverrideAppUrl", _value.OverrideAppUrl);
			_value.Ads = (string)ex.Exchange(@"Ads", _value.Ads);

		}
	}
}
