/*
 * Handles SkillItem, an int Pos plus a PlayerInventoryItem from the inventory models, across read,
 * write, clone, equality and exchange. Pos is handled inline. In Read, Write, Clone and
 * ObjectEquals, EquipItem goes through InventoryModelFormatter.PlayerInventoryItemTypeInfo, which
 * ties this core model to the inventory namespace's routines.
 */
using System.Data;
using Melvitor;
using ZalreRen.Models.CoreModels;

namespace ZalreRen.Models.CoreModels
{
    public partial class SkillItem
    {
		public int Pos;
		public ZalreRen.Models.InventoryModels.PlayerInventoryItem EquipItem;

        public static object ReadSkillItem(Melvitor.IDataReader reader)
        {
            SkillItem obj = new SkillItem();
			obj.Pos = reader.Node("Pos").ReadInt32();
			// The inventory helper reads the item node, and the result is cast back to
			// PlayerInventoryItem.
			obj.EquipItem = (ZalreRen.Models.InventoryModels.PlayerInventoryItem)ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Read(reader.Node("EquipItem"));

            return obj;
        }

        public static void WriteSkillItem(Melvitor.IDataWriter writer, object value)
        {
            SkillItem obj = (SkillItem)value;
            if (obj == null)
            return;

			writer.Node("Pos").WriteInt32(obj.Pos);
			ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Write(writer.Node("EquipItem"), obj.EquipItem);

        }

        /// <summary>
        /// Pos is copied directly. EquipItem gets a fresh copy from the helper with null as its
        /// target, so an item the target already holds is replaced, not refilled.
        /// </summary>
        public static object CloneSkillItem(object source, object target, bool autoNew)
        {
            if (source == null)
                return autoNew ? new SkillItem() : null;

            SkillItem srcItem = (SkillItem)source;
            SkillItem newObj = target != null ? (SkillItem)target : new SkillItem();

			newObj.Pos = srcItem.Pos;
			newObj.EquipItem = (ZalreRen.Models.InventoryModels.PlayerInventoryItem)ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Clone(srcItem.EquipItem, null, autoNew);

            return newObj;
        }

        public static bool ObjectEqualsSkillItem(object obj1, object obj2)
        {
            SkillItem item1 = (SkillItem)obj1;
            SkillItem item2 = (SkillItem)obj2;

            if (item1 == null && item2 == null)
                return true;

            if (item1 == null || item2 == null)
                return false;

			if (item1.Pos != item2.Pos) return false;
			// Only reached when Pos matches; the inventory helper decides whether the items are
			// equal.
			if (!ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.ObjectEquals(item1.EquipItem, item2.EquipItem)) return false;

            return true;
        }

		public static void ExchangeSkillItem(object obj, Melvitor.IExchange ex)
		{
            SkillItem item = (SkillItem)obj;
			if (item == null)
				return;

			item.Pos = (int)ex.Exchange("Pos", item.Pos);
			// Unlike the other routines, the exchange passes EquipItem as it is instead of going
			// through the inventory helper.
			item.EquipItem = (ZalreRen.Models.InventoryModels.PlayerInventoryItem)ex.Exchange("EquipItem", item.EquipItem);


		}
	}
}
