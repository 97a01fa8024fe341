/*
 * Three text fields, Little, More and End, used as the DrinkDesc node of DateCharacterExInfo and
 * mirroring the integer fields of DrinkNumInfo; the static hooks read, write, copy, compare and
 * exchange them in that order.
 */
namespace ZalreRen.Models.CoreModels
{
    public class DrinkDescInfo
    {
        public string Little;
        public string More;
        public string End;
public static object ReadDrinkDescInfo(Melvitor.IDataReader reader)
		{
			DrinkDescInfo target = new DrinkDescInfo();
			target.Little = Melvitor.ObjectType.ReadString(reader.Node("Little"));
			target.More = Melvitor.ObjectType.ReadString(reader.Node("More"));
			target.End = Melvitor.ObjectType.ReadString(reader.Node("End"));
			return target;
		}

		public static void WriteDrinkDescInfo(Melvitor.IDataWriter writer, object value)
		{
			DrinkDescInfo target = (DrinkDescInfo)value;
			// Writing null produces no child nodes.
			if (target == null) return;
			Melvitor.ObjectType.WriteString(writer.Node("Little"), target.Little);
			Melvitor.ObjectType.WriteString(writer.Node("More"), target.More);
			Melvitor.ObjectType.WriteString(writer.Node("End"), target.End);
		}
public static object CloneDrinkDescInfo(object source, object target, bool autoNew)
		{
			// A null source returns null unless autoNew asks for a new empty instance.
			if (source == null)
			{
				if (autoNew)
					return new DrinkDescInfo();
				else
					return null;
			}

			DrinkDescInfo srcObj = (DrinkDescInfo)source;
			// A supplied target is overwritten and returned instead of making a new object.
			DrinkDescInfo newObj = target != null ? (DrinkDescInfo)target : new DrinkDescInfo();

			newObj.Little = srcObj.Little;
			newObj.More = srcObj.More;
			newObj.End = srcObj.End;
			return newObj;
		}

		public static bool ObjectEqualsDrinkDescInfo(object obj1, object obj2)
		{
			DrinkDescInfo left = (DrinkDescInfo)obj1;
			DrinkDescInfo right = (DrinkDescInfo)obj2;
			// Both null is equal and one null is unequal; the strings compare by text.
			if (left == null && right == null)
				return true;

			if (left == null || right == null)
				return false;

			if (left.Little != right.Little)
				return false;
			if (left.More != right.More)
				return false;
			if (left.End != right.End)
				return false;
			return true;
		}

		public static void ExchangeDrinkDescInfo(object obj, Melvitor.IExchange ex)
		{
			DrinkDescInfo target = (DrinkDescInfo)obj;
			if (target == null) return;
			// The cast throws if the exchange returns something other than a string.
			target.Little = (string)ex.Exchange("Little", target.Little);
			target.More = (string)ex.Exchange("More", target.More);
			target.End = (string)ex.Exchange("End", target.End);
		}

    }
}
