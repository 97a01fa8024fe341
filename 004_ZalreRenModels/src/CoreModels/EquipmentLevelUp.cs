/*
 * A type with no fields whose Melvitor hooks carry no data: reading yields an empty instance,
 * writing emits nothing, and any two non-null instances compare equal.
 */
namespace ZalreRen.Models.CoreModels
{
    public class EquipmentLevelUp
    {
public static object ReadEquipmentLevelUp(Melvitor.IDataReader reader)
		{
			EquipmentLevelUp target = new EquipmentLevelUp();
			return target;
		}

		public static void WriteEquipmentLevelUp(Melvitor.IDataWriter writer, object value)
		{
			// Nothing is written, so a null value is harmless here; a value of another type still
			// fails the cast.
			EquipmentLevelUp target = (EquipmentLevelUp)value;
		}
public static object CloneEquipmentLevelUp(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				if (autoNew)
					return new EquipmentLevelUp();
				else
					return null;
			}

			EquipmentLevelUp srcObj = (EquipmentLevelUp)source;
			// A supplied target is returned unchanged, since there is nothing to copy.
			EquipmentLevelUp newObj = target != null ? (EquipmentLevelUp)target : new EquipmentLevelUp();

			return newObj;
		}

		public static bool ObjectEqualsEquipmentLevelUp(object obj1, object obj2)
		{
			EquipmentLevelUp left = (EquipmentLevelUp)obj1;
			EquipmentLevelUp right = (EquipmentLevelUp)obj2;
			if (left == null && right == null)
				return true;

			if (left == null || right == null)
				return false;

			return true;
		}

		public static void ExchangeEquipmentLevelUp(object obj, Melvitor.IExchange ex)
		{
			EquipmentLevelUp target = (EquipmentLevelUp)obj;
		}

    }
}
