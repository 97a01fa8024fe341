/*
 * Three integer fields, Little, More and End, used as the DrinkNum node of DateCharacterExInfo
 * next to the same-named text fields of DrinkDescInfo; every hook handles them in that order.
 */
namespace ZalreRen.Models.CoreModels
{
    public class DrinkNumInfo
    {
        public int Little;
        public int More;
        public int End;
public static object ReadDrinkNumInfo(Melvitor.IDataReader reader)
		{
			DrinkNumInfo target = new DrinkNumInfo();
			// Each value is read with ReadInt32 from the child node of the same name into a
			// freshly made object.
			target.Little = Melvitor.ObjectType.ReadInt32(reader.Node("Little"));
			target.More = Melvitor.ObjectType.ReadInt32(reader.Node("More"));
			target.End = Melvitor.ObjectType.ReadInt32(reader.Node("End"));
			return target;
		}

		public static void WriteDrinkNumInfo(Melvitor.IDataWriter writer, object value)
		{
			DrinkNumInfo target = (DrinkNumInfo)value;
			// A null value writes no nodes.
			if (target == null) return;
			Melvitor.ObjectType.WriteInt32(writer.Node("Little"), target.Little);
			Melvitor.ObjectType.WriteInt32(writer.Node("More"), target.More);
			Melvitor.ObjectType.WriteInt32(writer.Node("End"), target.End);
		}
public static object CloneDrinkNumInfo(object source, object target, bool autoNew)
		{
			// With a null source the result is a new instance with all three fields at 0 when
			// autoNew is true, and null otherwise.
			if (source == null)
			{
				if (autoNew)
					return new DrinkNumInfo();
				else
					return null;
			}

			DrinkNumInfo srcObj = (DrinkNumInfo)source;
			// A supplied target is reused; the three ints are copied by value.
			DrinkNumInfo newObj = target != null ? (DrinkNumInfo)target : new DrinkNumInfo();

			newObj.Little = srcObj.Little;
			newObj.More = srcObj.More;
			newObj.End = srcObj.End;
			return newObj;
		}

		public static bool ObjectEqualsDrinkNumInfo(object obj1, object obj2)
		{
			DrinkNumInfo left = (DrinkNumInfo)obj1;
			DrinkNumInfo right = (DrinkNumInfo)obj2;
			// Two nulls are equal and one null is unequal; after that the first differing number
			// returns false.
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

		public static void ExchangeDrinkNumInfo(object obj, Melvitor.IExchange ex)
		{
			DrinkNumInfo target = (DrinkNumInfo)obj;
			if (target == null) return;
			// Each result is unboxed with (int), which throws if the exchange returns any other
			// type.
			target.Little = (int)ex.Exchange("Little", target.Little);
			target.More = (int)ex.Exchange("More", target.More);
			target.End = (int)ex.Exchange("End", target.End);
		}

    }
}
