/*
 * Declares TakingDrugsResult with no fields, so its static formatter hooks only create instances,
 * pass targets through and test for null.
 */
using Melvitor;
using ZalreRen.Models.AttributeModel;

namespace ZalreRen.Models.CoreModels
{
    public class TakingDrugsResult
    {
		public static object ReadTakingDrugsResult(IDataReader reader)
		{
			TakingDrugsResult obj = new TakingDrugsResult();
			return obj;
		}
		public static void WriteTakingDrugsResult(IDataWriter writer, object value)
		{
			var obj = (TakingDrugsResult)value;
			if (obj == null)
			{
				return;
			}
		}
		public static object CloneTakingDrugsResult(object source, object target, bool autoNew)
		{
			if (source==null)
			{
				if (autoNew)
				{
					return new TakingDrugsResult();
				}
				return null;
			}
			var s = (TakingDrugsResult)source;
			// Nothing is copied: the method returns the given target, or a new instance when none
			// is given.
			var t = target != null ? (TakingDrugsResult)target : new TakingDrugsResult();
			return t;
		}
		public static bool ObjectEqualsTakingDrugsResult(object obj1, object obj2)
		{
			var s = (TakingDrugsResult)obj1;
			var d = (TakingDrugsResult)obj2;
			
            if (s == null && d == null)
            {
                return true;
            }
            if (s == null || d == null)
            {
                return false;
            }
			// With no fields to compare, any two non-null instances count as equal; the casts
			// still require both arguments to be TakingDrugsResult or null.
			return true;
		}
		public static void ExchangeTakingDrugsResult(object obj, IExchange ex)
		{
			var s = (TakingDrugsResult)obj;
			if(s==null) return;
		}
	}
}
