/*
 * Describes a zone item as a ticket type plus an inventory item. It also supplies the five static
 * hooks that the zone formatter registers for it: read, write, clone, equality and exchange. Each
 * hook casts its object argument to ZoneItemInfo, handles Type directly and hands Item to the
 * inventory formatter's type info.
 */
namespace ZalreRen.Models.ZoneModel
{
    public class ZoneItemInfo
    {	
        public ZoneTicketType Type;
	
        public ZalreRen.Models.InventoryModels.PlayerInventoryItem Item;
	
    /// <summary>
    /// Always builds a new instance. The node keys here must stay in step with the ones
    /// WriteZoneItemInfo uses.
    /// </summary>
    public static object ReadZoneItemInfo(Melvitor.IDataReader reader)
		{
			ZoneItemInfo result = new ZoneItemInfo();
			result.Type = (ZoneTicketType)Melvitor.ObjectType.ReadEnum(reader.Node("Type"), typeof(ZoneTicketType));
			result.Item = (ZalreRen.Models.InventoryModels.PlayerInventoryItem)ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Read(reader.Node("Item"));
			return result;
		}
		public static void WriteZoneItemInfo(Melvitor.IDataWriter writer, object value)
		{
			ZoneItemInfo obj = (ZoneItemInfo)value;
			// A null value writes nothing, so neither the Type nor the Item node is created.
			if (obj == null) return;
Melvitor.ObjectType.WriteEnum(writer.Node("Type"), obj.Type);
ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Write(writer.Node("Item"), obj.Item);
		}
		public static object CloneZoneItemInfo(object source, object target, bool autoNew)
		{
			// With a null source the target is ignored: autoNew true yields a fresh default
			// object, and false yields null.
			if (source == null) return autoNew ? new ZoneItemInfo() : (object)null;
			ZoneItemInfo s = (ZoneItemInfo)source;
			ZoneItemInfo result = (target != null) ? (ZoneItemInfo)target : new ZoneItemInfo();
			result.Type = s.Type;
			// Null is passed as the target, so an Item already on a reused target is replaced
			// rather than filled in.
			result.Item = (ZalreRen.Models.InventoryModels.PlayerInventoryItem)ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Clone(s.Item, (object)null, autoNew);
			return result;
		}
		public static bool ObjectEqualsZoneItemInfo(object obj1, object obj2)
		{
			ZoneItemInfo s1 = (ZoneItemInfo)obj1;
			ZoneItemInfo s2 = (ZoneItemInfo)obj2;
			if (s1 == null && s2 == null) return true;
			if (s1 == null || s2 == null) return false;
			if (s1.Type != s2.Type) return false;
			if (!ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.ObjectEquals(s1.Item, s2.Item)) return false;
			return true;
		}
		public static void ExchangeZoneItemInfo(object obj, Melvitor.IExchange ex)
		{
			ZoneItemInfo s = (ZoneItemInfo)obj;
			if (s == null) return;
			s.Type = (ZoneTicketType)ex.Exchange("Type", s.Type);
			s.Item = (ZalreRen.Models.InventoryModels.PlayerInventoryItem)ex.Exchange("Item", s.Item);
		}
    }
}
