/*
 * A second fieldless refresh condition. Its read hook makes an empty instance, write and exchange
 * only perform the cast and the null check, and clone hands back the supplied target or a new one.
 * Two instances compare equal whenever both are non-null.
 */
namespace ZalreRen.Models.RefreshActionModels
{
    public class SleptInHotelRefreshCondition2 : RefreshCondition
    {
		public static object ReadSleptInHotelRefreshCondition2(Melvitor.IDataReader reader)
		{
			SleptInHotelRefreshCondition2 _value = new SleptInHotelRefreshCondition2();
			return _value;
		}

		public static void WriteSleptInHotelRefreshCondition2(Melvitor.IDataWriter writer, object value)
		{
			SleptInHotelRefreshCondition2 _value = (SleptInHotelRefreshCondition2)value;
			if (_value == null)
				return;
		}

		public static object CloneSleptInHotelRefreshCondition2(object source, object target, bool autoNew)
		{
			// A null source returns a new instance only when autoNew is true, and null otherwise;
			// the target is ignored in that case.
			if (source == null)
			{
				if (autoNew)
				{
					return new SleptInHotelRefreshCondition2();
				}
				else
				{
					return null;
				}
			}

			SleptInHotelRefreshCondition2 _source = (SleptInHotelRefreshCondition2)source;
			
			SleptInHotelRefreshCondition2 _target = target != null ? (SleptInHotelRefreshCondition2)target : new SleptInHotelRefreshCondition2();
			return _target;
		}

		public static bool ObjectEqualsSleptInHotelRefreshCondition2(object obj1, object obj2)
		{
			SleptInHotelRefreshCondition2 _obj1 = (SleptInHotelRefreshCondition2)obj1;
			SleptInHotelRefreshCondition2 _obj2 = (SleptInHotelRefreshCondition2)obj2;

			if (_obj1 == null && _obj2 == null)
			{
				return true;
			}

			if (_obj1 == null || _obj2 == null)
			{
				return false;
			}

			// No fields exist, so reaching this line means both objects are non-null, and they
			// count as equal.
			return true;
		}

		public static void ExchangeSleptInHotelRefreshCondition2(object obj, Melvitor.IExchange ex)
		{
			SleptInHotelRefreshCondition2 _obj = (SleptInHotelRefreshCondition2)obj;
			if (_obj == null)
			{
				return;
			}
		}

    }
}
