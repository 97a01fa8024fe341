/*
 * Empty type with no fields, so its read, write, clone, equality and exchange routines only
 * create, cast or null-check an instance.
 */
using Melvitor;
using Melvitor.Collections;
using System.Reflection;

namespace ZalreRen.Models.BattleModels
{
    /// <summary>
    /// 受到伤害
    ///  	/// </summary>
    public class BeInjuredInfo
    {

        #region TypeInfo
		public static object ReadBeInjuredInfo(IDataReader reader)
		{
			BeInjuredInfo tmp_Value = new BeInjuredInfo();
			return tmp_Value;
		}
		public static void WriteBeInjuredInfo(IDataWriter writer, object value)
		{
			var tmp_Value = (BeInjuredInfo)value;
			if (tmp_Value == null) return;
		}
        /// <summary>
        /// A null source gives a new instance only when autoNew is true. Otherwise the given
        /// target, or a new instance, is returned as is, because there are no fields to copy.
        /// </summary>
        public static object CloneBeInjuredInfo(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				return autoNew ? new BeInjuredInfo() : null;
			}

			BeInjuredInfo sourceValue = (BeInjuredInfo)source;
			BeInjuredInfo targetValue = target != null ? (BeInjuredInfo)target : new BeInjuredInfo();
			return targetValue;		}

		/// <summary>
		/// Any two non-null instances are equal. Only one null side gives false.
		/// </summary>
		public static bool ObjectEqualsBeInjuredInfo(object obj1, object obj2)
		{
			BeInjuredInfo tmpObj1 = (BeInjuredInfo)obj1;
			BeInjuredInfo tmpObj2 = (BeInjuredInfo)obj2;
			if (tmpObj1 == null && tmpObj2 == null)
			{
				return true;
			}
			if (tmpObj1 == null || tmpObj2 == null)
			{
				return false;
			}
			return true;
		}
        public static void ExchangeBeInjuredInfo(object obj, IExchange ex)
		{
			BeInjuredInfo tmp_Value = (BeInjuredInfo)obj;
			if (tmp_Value == null) return;
		}
		#endregion TypeInfo
	}



}
