/*
 * Defines a type with no fields, so each serialization helper only creates, casts or null-checks
 * an instance. Equality holds for any two non-null instances, and clone returns the target or a
 * new instance unchanged.
 */
using Melvitor;
using Melvitor.Collections;
using System.Runtime.CompilerServices;

namespace LanneVik.LoginModel
{
	public class OperatorInfo
	{
	
		public OperatorInfo()
		{
		}
		
		public static object ReadOperatorInfo(Melvitor.IDataReader reader)
		{
			var _value = new OperatorInfo();

			return _value;
		}
		
		public static void WriteOperatorInfo(Melvitor.IDataWriter writer, object value)
		{
			var _value = (OperatorInfo)value;
			if(_value == null) return;
			
		}

		/// <summary>
		/// Nothing is copied because there are no fields, so the result is target when given,
		/// otherwise a new instance.
		/// </summary>
		public static object CloneOperatorInfo(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				if (autoNew)
				{
					return new OperatorInfo();
				}
				else
				{
					return null;
				}
			}

			var _src = (OperatorInfo)source;
			var _tar = target != null ? (OperatorInfo)target : new OperatorInfo() ;
			
			return _tar;
		}

		/// <summary>
		/// Returns true for two nulls or two non-null instances, and false only when exactly one is
		/// null.
		/// </summary>
		public static bool ObjectEqualsOperatorInfo(object obj1, object obj2)
		{
			var _src = (OperatorInfo)obj1;
			var _tar = (OperatorInfo)obj2;
			if(_src == null && _tar == null) return true;
			if(_src == null || _tar == null) return false;
			
			return true;
		}

		public static void ExchangeOperatorInfo(object obj, Melvitor.IExchange ex)
		{
			var _value = (OperatorInfo)obj;
			if(_value == null) return;
			
		}
	}
}
