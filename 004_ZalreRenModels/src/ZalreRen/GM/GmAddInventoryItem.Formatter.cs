/*
 * Wraps one ItemOperatorAgr under the node name "Item" and supplies static routines to read,
 * write, deep-copy, compare and exchange it. Every operation on the Item itself is passed to
 * CoreModelFormatter.ItemOperatorAgrTypeInfo, so this type only adds the node name and the null
 * handling around it.
 */
using Melvitor;
using ZalreRen.Models.CoreModels;
namespace ZalreRen.GM
{
	public class GmAddInventoryItem
	{
		public ItemOperatorAgr Item;
		public static object ReadGmAddInventoryItem(IDataReader reader)
		{
			GmAddInventoryItem value = new GmAddInventoryItem();
			value.Item = (ItemOperatorAgr)CoreModelFormatter.ItemOperatorAgrTypeInfo.Read(reader.Node("Item"));
			return value;
		}
		public static void WriteGmAddInventoryItem(IDataWriter writer, object value0)
		{
			GmAddInventoryItem vobj = (GmAddInventoryItem)value0;
			// A null object writes nothing, so the "Item" node is absent from the output.
			if (vobj == null)
			{
				return;
			}
			CoreModelFormatter.ItemOperatorAgrTypeInfo.Write(writer.Node("Item"), vobj.Item);
		}
		public static object CloneGmAddInventoryItem(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				if (autoNew)
				{
					return new GmAddInventoryItem();
				}
				else
				{
					return null;
				}
			}
			GmAddInventoryItem result = (GmAddInventoryItem)source;
			GmAddInventoryItem clone = ((target != null) ? ((GmAddInventoryItem)target) : new GmAddInventoryItem());
			// The Item is cloned with a null target, so even a reused clone gets a fresh Item
			// rather than sharing the source's.
			clone.Item = (ItemOperatorAgr)CoreModelFormatter.ItemOperatorAgrTypeInfo.Clone(result.Item, null, autoNew);
			return clone;
		}
		public static bool ObjectEqualsGmAddInventoryItem(object obj1, object obj2)
		{
			GmAddInventoryItem vobj1 = (GmAddInventoryItem)obj1;
			GmAddInventoryItem vobj2 = (GmAddInventoryItem)obj2;
			if (vobj1 == null && vobj2 == null)
			{
				return true;
			}
			if (vobj1 == null || vobj2 == null)
			{
				return false;
			}
			if (!CoreModelFormatter.ItemOperatorAgrTypeInfo.ObjectEquals(vobj1.Item, vobj2.Item))
				return false;
			return true;
		}
		public static void ExchangeGmAddInventoryItem(object obj, IExchange ex)
		{
			GmAddInventoryItem vobj = (GmAddInventoryItem)obj;
			if (vobj == null)
			{
				return;
			}
			// The value returned by the exchange replaces the field, so an exchange can both read
			// and set it.
			vobj.Item = (ItemOperatorAgr)ex.Exchange("Item", vobj.Item);
		}
	}
}
