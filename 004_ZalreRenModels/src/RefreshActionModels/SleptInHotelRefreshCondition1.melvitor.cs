/*
 * A refresh condition with no fields of its own, so its static hooks carry no data. Read returns a
 * new instance, write and exchange touch nothing, clone returns the given target or a new
 * instance, and equality only tells null from non-null.
 */
namespace ZalreRen.Models.RefreshActionModels
{
    public class SleptInHotelRefreshCondition1 : RefreshCondition
    {
		public static object ReadSleptInHotelRefreshCondition1(Melvitor.IDataReader reader)
		{
			SleptInHotelRefreshCondition1 _value = new SleptInHotelRefreshCondition1();
			return _value;
		}

		public static void WriteSleptInHotelRefreshCondition1(Melvitor.IDataWriter writer, object value)
		{
			// The cast still runs, so passing an object of another type throws
			// InvalidCastException even though nothing is written.
			SleptInHotelRefreshCondition1 _value = (SleptInHotelRefreshCondition1)value;
			if (_value == null)
				return;
		}

		public static object CloneSleptInHotelRefreshCondition1(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				if (autoNew)
				{
					return new SleptInHotelRefreshCondition1();
				}
				else
				{
					return null;
				}
			}

			SleptInHotelRefreshCondition1 _source = (SleptInHotelRefreshCondition1)source;
			
			SleptInHotelRefreshCondition1 _target = target != null ? (SleptInHotelRefreshCondition1)target : new SleptInHotelRefreshCondition1();
			return _target;
		}

		public static bool ObjectEqualsSleptInHotelRefreshCondition1(object obj1, object obj2)
		{
			SleptInHotelRefreshCondition1 _obj1 = (SleptInHotelRefreshCondition1)obj1;
			SleptInHotelRefreshCondition1 _obj2 = (SleptInHotelRefreshCondition1)obj2;

			if (_obj1 == null && _obj2 == null)
			{
				return true;
			}

			if (_obj1 == null || _obj2 == null)
			{
				return false;
			}

			// With no fields to compare, any two non-null instances are equal.
			return true;
		}

		public static void ExchangeSleptInHotelRefreshCondition1(object obj, Melvitor.IExchange ex)
		{
			SleptInHotelRefreshCondition1 _obj = (SleptInHotelRefreshCondition1)obj;
			if (_obj == null)
			{
				return;
			}
		}

    }
}
