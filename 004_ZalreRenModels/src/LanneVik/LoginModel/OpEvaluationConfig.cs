/*
 * Holds a small configuration record: an enabled flag, a server id, operator id and name, an app
 * version, and a flag named NonResMode. It has static helpers for reading, writing, copying,
 * comparing and exchanging it through object parameters. The reader and writer use the same six
 * node names, and the exchange keys repeat them. A rename therefore has to be made in every helper
 * at once.
 */
using Melvitor;
using Melvitor.Collections;
using System.Runtime.CompilerServices;

namespace LanneVik.LoginModel
{
	public class OpEvaluationConfig
	{
		public bool Enabled;
		public string EvaluationServerId;
		public string OperatorId;
		public string OperatorName;
		public string AppVersion;
		public bool NonResMode;
	
		public OpEvaluationConfig()
		{
		}
		
		/// <summary>
		/// Creates a default instance and assigns each of the six fields from the reader node with
		/// its own name.
		/// </summary>
		public static object ReadOpEvaluationConfig(Melvitor.IDataReader reader)
		{
			var _value = new OpEvaluationConfig();
			_value.Enabled = Melvitor.ObjectType.ReadBoolean(reader.Node(@"Enabled"));
			_value.EvaluationServerId = Melvitor.ObjectType.ReadString(reader.Node(@"EvaluationServerId"));
			_value.OperatorId = Melvitor.ObjectType.ReadString(reader.Node(@"OperatorId"));
			_value.OperatorName = Melvitor.ObjectType.ReadString(reader.Node(@"OperatorName"));
			_value.AppVersion = Melvitor.ObjectType.ReadString(reader.Node(@"AppVersion"));
			_value.NonResMode = Melvitor.ObjectType.ReadBoolean(reader.Node(@"NonResMode"));

			return _value;
		}
		
		/// <summary>
		/// A null value returns before any node is written. A value of another type makes the cast
		/// throw.
		/// </summary>
		public static void WriteOpEvaluationConfig(Melvitor.IDataWriter writer, object value)
		{
			var _value = (OpEvaluationConfig)value;
			if(_value == null) return;
			
			Melvitor.ObjectType.WriteBoolean(writer.Node(@"Enabled"), _value.Enabled);
			Melvitor.ObjectType.WriteString(writer.Node(@"EvaluationServerId"), _value.EvaluationServerId);
			Melvitor.ObjectType.WriteString(writer.Node(@"OperatorId"), _value.OperatorId);
			Melvitor.ObjectType.WriteString(writer.Node(@"OperatorName"), _value.OperatorName);
			Melvitor.ObjectType.WriteString(writer.Node(@"AppVersion"), _value.AppVersion);
			Melvitor.ObjectType.WriteBoolean(writer.Node(@"NonResMode"), _value.NonResMode);
		}

		/// <summary>
		/// A null source yields a new empty config when autoNew is set and null otherwise.
		/// Otherwise the six fields are copied onto target, or onto a new instance if target is
		/// null, and that object is returned.
		/// </summary>
		public static object CloneOpEvaluationConfig(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				if (autoNew)
				{
					return new OpEvaluationConfig();
				}
				else
				{
					return null;
				}
			}

			var _src = (OpEvaluationConfig)source;
			var _tar = target != null ? (OpEvaluationConfig)target : new OpEvaluationConfig() ;
			
			_tar.Enabled = _src.Enabled;
			_tar.EvaluationServerId = _src.EvaluationServerId;
			_tar.OperatorId = _src.OperatorId;
			_tar.OperatorName = _src.OperatorName;
			_tar.AppVersion = _src.AppVersion;
			_tar.NonResMode = _src.NonResMode;
			
			return _tar;
		}

		/// <summary>
		/// Returns true for two nulls and false for exactly one null. Otherwise each field is
		/// compared in order, with strings compared by content.
		/// </summary>
		public static bool ObjectEqualsOpEvaluationConfig(object obj1, object obj2)
		{
			var _src = (OpEvaluationConfig)obj1;
			var _tar = (OpEvaluationConfig)obj2;
			if(_src == null && _tar == null) return true;
			if(_src == null || _tar == null) return false;
			
			if(_src.Enabled != _tar.Enabled) return false;
			if(_src.EvaluationServerId != _tar.EvaluationServerId) return false;
			if(_src.OperatorId != _tar.OperatorId) return false;
			if(_src.OperatorName != _tar.OperatorName) return false;
			if(_src.AppVersion != _tar.AppVersion) return false;
			if(_src.NonResMode != _tar.NonResMode) return false;
			
			return true;
		}

		/// <summary>
		/// Each stored value is replaced by what the exchange returns for its key. For Enabled and
		/// NonResMode the return must be a boxed bool, or the unboxing cast throws.
		/// </summary>
		public static void ExchangeOpEvaluationConfig(object obj, Melvitor.IExchange ex)
		{
			var _value = (OpEvaluationConfig)obj;
			if(_value == null) return;
			
			_value.Enabled = (bool)ex.Exchange(@"Enabled", _value.Enabled);
			_value.EvaluationServerId = (string)ex.Exchange(@"EvaluationServerId", _value.EvaluationServerId);
			_value.OperatorId = (string)ex.Exchange(@"OperatorId", _value.OperatorId);
			_value.OperatorName = (string)ex.Exchange(@"OperatorName", _value.OperatorName);
			_value.AppVersion = (string)ex.Exchange(@"AppVersion", _value.AppVersion);
			_value.NonResMode = (bool)ex.Exchange(@"NonResMode", _value.NonResMode);

		}
	}
}
