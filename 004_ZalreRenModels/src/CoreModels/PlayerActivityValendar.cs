/*
 * A type with no fields whose serializer functions keep the same shape as the others. Read returns
 * a new instance, and Write and Exchange leave their data untouched. Clone returns the target or a
 * fresh instance. Two values compare equal unless exactly one is null.
 */
using Melvitor;

namespace ZalreRen.Models.CoreModels
{
	public class PlayerActivityValendar
	{
		public static object ReadPlayerActivityValendar(IDataReader reader)
		{
			var target_ = new PlayerActivityValendar();

			return target_;
		}
		public static void WritePlayerActivityValendar(IDataWriter writer, object value)
		{
			var val_ = (PlayerActivityValendar)value;
			if (val_ == null)
			{
				return;
			}
		}

		public static object ClonePlayerActivityValendar(object source, object target, bool autoNew)
		{
			if (source == null) 
				return autoNew ? new PlayerActivityValendar() : null;

			var source_ = (PlayerActivityValendar)source;
			var target_ = target != null ? (PlayerActivityValendar)target : new PlayerActivityValendar();

			return target_;
		}
		public static bool ObjectEqualsPlayerActivityValendar(object obj1, object obj2)
		{
			PlayerActivityValendar val1_ = (PlayerActivityValendar)obj1;
			PlayerActivityValendar val2_ = (PlayerActivityValendar)obj2;

			if (val1_ == null && val2_ == null)
			{
				return true;
			}
			if (val1_ == null || val2_ == null)
			{
				return false;
			}


			// With no fields to check, any two non-null instances are equal.
			return true;
		}

		public static void ExchangePlayerActivityValendar(object obj, IExchange ex)
		{
			var obj_ = (PlayerActivityValendar)obj;
			if (obj_ == null)
			{
				return;
			}
		}
	}
}
