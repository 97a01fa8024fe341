/*
 * Groups five inventory item slots, ToolItem0 to ToolItem4, and works out which held item serves a
 * collect action and what experience cap applies to it. GetCollectToolItemType turns the action
 * into a required item type. HasCollectTool and GetCollectTool then scan ToolItem0 through
 * ToolItem3 for an item object that has that type. GetCollectToolExpMax takes the found item's
 * collect level and looks it up in the stored CollectActInfo entries. The static Read, Write,
 * Clone, ObjectEquals and Exchange routines cover all five slots and hand each one to
 * InventoryModelFormatter.PlayerInventoryItemTypeInfo.
 */
using System.Linq;

namespace ZalreRen.Models.EquipModels
{
    public class ToolItems
    {

        /// <summary>
        /// Slots may be null; the lookup methods check both the slot and its item object for null
        /// before asking about its type.
        /// </summary>
        public ZalreRen.Models.InventoryModels.PlayerInventoryItem ToolItem0;
        public ZalreRen.Models.InventoryModels.PlayerInventoryItem ToolItem1;
        public ZalreRen.Models.InventoryModels.PlayerInventoryItem ToolItem2;
        public ZalreRen.Models.InventoryModels.PlayerInventoryItem ToolItem3;
        public ZalreRen.Models.InventoryModels.PlayerInventoryItem ToolItem4;





        /// <summary>
        /// Maps a collect action to the item type its tool must carry. Hand maps to ItemType.None,
        /// and so does any action not listed in the switch. For example, Axe gives lzlx_39, while
        /// an unlisted value falls through to None.
        /// </summary>
        ZalreRen.Models.InventoryModels.ItemType GetCollectToolItemType(ZalreRen.Models.CoreModels.CollectActionType act)
        {
            switch (act)
            {
                case ZalreRen.Models.CoreModels.CollectActionType.Hand:
                    return ZalreRen.Models.InventoryModels.ItemType.None;
                case ZalreRen.Models.CoreModels.CollectActionType.Axe:
                    return ZalreRen.Models.InventoryModels.ItemType.lzlx_39;
                case ZalreRen.Models.CoreModels.CollectActionType.Hoe:
                    return ZalreRen.Models.InventoryModels.ItemType.lzlx_38;
                case ZalreRen.Models.CoreModels.CollectActionType.Pick:
                    return ZalreRen.Models.InventoryModels.ItemType.lzlx_40;
                case ZalreRen.Models.CoreModels.CollectActionType.Fishing:
                    return ZalreRen.Models.InventoryModels.ItemType.lzlx_41;
            }

            return ZalreRen.Models.InventoryModels.ItemType.None;
        }

        
        /// <summary>
        /// Gives the same answer as GetCollectTool(act) != null, because both scan the same slots
        /// in the same order with the same test.
        /// </summary>
        public bool HasCollectTool(ZalreRen.Models.CoreModels.CollectActionType act)
        {
            var type = GetCollectToolItemType(act);

            // A null slot, or a slot whose GetItemObject returns null, is skipped rather than
            // throwing.
            if (ToolItem0 != null && ToolItem0.GetItemObject() != null && ToolItem0.GetItemObject().HasType(type))
                return true;
            if (ToolItem1 != null && ToolItem1.GetItemObject() != null && ToolItem1.GetItemObject().HasType(type))
                return true;
            if (ToolItem2 != null && ToolItem2.GetItemObject() != null && ToolItem2.GetItemObject().HasType(type))
                return true;
            if (ToolItem3 != null && ToolItem3.GetItemObject() != null && ToolItem3.GetItemObject().HasType(type))
                return true;
            
            return false;
        }


        
        /// <summary>
        /// Returns the first matching slot in the order ToolItem0 to ToolItem3, or null if none
        /// matches. So if ToolItem0 and ToolItem2 both carry the Axe type, ToolItem0 is returned.
        /// </summary>
        public ZalreRen.Models.InventoryModels.PlayerInventoryItem GetCollectTool(ZalreRen.Models.CoreModels.CollectActionType act)
        {
            var type = GetCollectToolItemType(act);

            if (ToolItem0 != null && ToolItem0.GetItemObject() != null && ToolItem0.GetItemObject().HasType(type))
                return ToolItem0;
            if (ToolItem1 != null && ToolItem1.GetItemObject() != null && ToolItem1.GetItemObject().HasType(type))
                return ToolItem1;
            if (ToolItem2 != null && ToolItem2.GetItemObject() != null && ToolItem2.GetItemObject().HasType(type))
                return ToolItem2;
            if (ToolItem3 != null && ToolItem3.GetItemObject() != null && ToolItem3.GetItemObject().HasType(type))
                return ToolItem3;

            return null;
        }

        /// <summary>
        /// Gets the experience cap from the tool's collect level. For example, with a matching tool
        /// whose EquipmentInventoryExInfo has BaseCollectLv 3, it returns the Exp of the stored
        /// CollectActInfo with Level 3 and the same action.
        /// </summary>
        public int GetCollectToolExpMax(ZalreRen.Models.CoreModels.CollectActionType act)
        {
            var tool = GetCollectTool(act);

            // Without a matching tool the level is taken as 0, so the level-0 entry for the action
            // applies.
            int toolLv = tool != null ? tool.GetPropertiesExInfo<ZalreRen.Models.RefineEffectModel.EquipmentInventoryExInfo>().BaseCollectLv : 0;

            // Every stored CollectActInfo is scanned on each call. If several entries share the
            // level and action, the first one enumerated is used; if none matches, info is null.
            var info = Melvitor.DataStorage.GetObjects<ZalreRen.Models.CoreModels.CollectActInfo>().Where(o => o.Level == toolLv && o.CollectAction == act).FirstOrDefault();

            // A missing table entry gives 0 instead of an error.
            return info != null ? info.Exp : 0;
        }






        /// <summary>
        /// Each slot is read through the formatter from a node named after the field. The node
        /// names must stay ToolItem0 to ToolItem4 for previously written data to load into the same
        /// slots.
        /// </summary>
        public static object ReadToolItems(Melvitor.IDataReader reader)
        {
            ToolItems obj = new ToolItems();

            obj.ToolItem0 = (ZalreRen.Models.InventoryModels.PlayerInventoryItem)ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Read(reader.Node("ToolItem0"));
            obj.ToolItem1 = (ZalreRen.Models.InventoryModels.PlayerInventoryItem)ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Read(reader.Node("ToolItem1"));
            obj.ToolItem2 = (ZalreRen.Models.InventoryModels.PlayerInventoryItem)ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Read(reader.Node("ToolItem2"));
            obj.ToolItem3 = (ZalreRen.Models.InventoryModels.PlayerInventoryItem)ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Read(reader.Node("ToolItem3"));
            obj.ToolItem4 = (ZalreRen.Models.InventoryModels.PlayerInventoryItem)ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Read(reader.Node("ToolItem4"));

            return obj;
        }

        public static void WriteToolItems(Melvitor.IDataWriter writer, object value)
        {
            ToolItems obj = (ToolItems)value;




            // A null ToolItems writes no slot nodes at all.
            if (obj == null)
                return;

            // Null slots are passed to the formatter as they are, so how an empty slot is written
            // is decided by PlayerInventoryItemTypeInfo.Write.
            ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Write(writer.Node("ToolItem0"), obj.ToolItem0);
            ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Write(writer.Node("ToolItem1"), obj.ToolItem1);
            ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Write(writer.Node("ToolItem2"), obj.ToolItem2);
            ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Write(writer.Node("ToolItem3"), obj.ToolItem3);
            ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Write(writer.Node("ToolItem4"), obj.ToolItem4);
        }

        public static object CloneToolItems(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                    return new ToolItems();
                else
                    return null;
            }

            var obj = (ToolItems)source;
            var targetObj = target != null ? (ToolItems)target : new ToolItems();





            // Each slot is cloned with a null target. The slot objects of a reused targetObj are
            // therefore replaced by the formatter's result rather than updated in place, and
            // autoNew is passed down unchanged.
            targetObj.ToolItem0 = (ZalreRen.Models.InventoryModels.PlayerInventoryItem)ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Clone(obj.ToolItem0, null, autoNew);
            targetObj.ToolItem1 = (ZalreRen.Models.InventoryModels.PlayerInventoryItem)ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Clone(obj.ToolItem1, null, autoNew);
            targetObj.ToolItem2 = (ZalreRen.Models.InventoryModels.PlayerInventoryItem)ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Clone(obj.ToolItem2, null, autoNew);
            targetObj.ToolItem3 = (ZalreRen.Models.InventoryModels.PlayerInventoryItem)ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Clone(obj.ToolItem3, null, autoNew);
            targetObj.ToolItem4 = (ZalreRen.Models.InventoryModels.PlayerInventoryItem)ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Clone(obj.ToolItem4, null, autoNew);

            return targetObj;
        }

        public static bool ObjectEqualsToolItems(object obj1, object obj2)
        {
            ToolItems val1 = (ToolItems)obj1;
            ToolItems val2 = (ToolItems)obj2;

            if (val1 == null && val2 == null)
                return true;
            if (val1 == null || val2 == null)
                return false;






            // Slots are compared by position. The same item sitting in ToolItem0 on one side and
            // in ToolItem1 on the other makes the sets unequal.
            if (!ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.ObjectEquals(val1.ToolItem0, val2.ToolItem0)) return false;
            if (!ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.ObjectEquals(val1.ToolItem1, val2.ToolItem1)) return false;
            if (!ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.ObjectEquals(val1.ToolItem2, val2.ToolItem2)) return false;
            if (!ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.ObjectEquals(val1.ToolItem3, val2.ToolItem3)) return false;
            if (!ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.ObjectEquals(val1.ToolItem4, val2.ToolItem4)) return false;

            return true;
        }

        public static void ExchangeToolItems(object obj, Melvitor.IExchange ex)
        {
            ToolItems val = (ToolItems)obj;
            if (val == null)
                return;


            
            // Each slot is exchanged under its field name, and the returned object is cast back to
            // PlayerInventoryItem. A returned object of another type would throw
            // InvalidCastException.
            val.ToolItem0 = (ZalreRen.Models.InventoryModels.PlayerInventoryItem)ex.Exchange(nameof(ToolItem0), val.ToolItem0);
            val.ToolItem1 = (ZalreRen.Models.InventoryModels.PlayerInventoryItem)ex.Exchange(nameof(ToolItem1), val.ToolItem1);
            val.ToolItem2 = (ZalreRen.Models.InventoryModels.PlayerInventoryItem)ex.Exchange(nameof(ToolItem2), val.ToolItem2);
            val.ToolItem3 = (ZalreRen.Models.InventoryModels.PlayerInventoryItem)ex.Exchange(nameof(ToolItem3), val.ToolItem3);
            val.ToolItem4 = (ZalreRen.Models.InventoryModels.PlayerInventoryItem)ex.Exchange(nameof(ToolItem4), val.ToolItem4);
        }
    }
}
