/*
 * Pairs a MaterialLoop key and an EffectInfo key with a list of inventory items, and supplies
 * static read, write, clone, equality and exchange helpers. Each list item goes through the
 * PlayerInventoryItem type info one element at a time, while the two keys are plain strings.
 * ItemList starts as an empty list, which the reader and the cloner append to rather than replace.
 */
namespace ZalreRen.Models.RecipeModel
{
    using System.Collections.Generic;
    using Melvitor;
    using ZalreRen.Models.InventoryModels;

    public class LoopData
    {
        public string Loop;
        /// <summary>
        /// Initialised here so that reading and cloning can add to it without creating it first.
        /// </summary>
        public List<PlayerInventoryItem> ItemList = new List<PlayerInventoryItem>();
        public string EffectKey;
        public ZalreRen.Models.RecipeModel.MaterialLoop GetLoopObject()
        {
            return Melvitor.DataStorage.GetObject(Loop, typeof(ZalreRen.Models.RecipeModel.MaterialLoop)) as ZalreRen.Models.RecipeModel.MaterialLoop;
        }
        public ZalreRen.Models.RefineEffectModel.EffectInfo GetEffectKeyObject()
        {
            return Melvitor.DataStorage.GetObject(EffectKey, typeof(ZalreRen.Models.RefineEffectModel.EffectInfo)) as ZalreRen.Models.RefineEffectModel.EffectInfo;
        }

        public static object ReadLoopData(IDataReader reader)
        {
            LoopData obj = new LoopData();
            obj.Loop = ObjectType.ReadString(reader.Node("Loop"));
            // Each child under the ItemList node becomes one item, appended in the order the
            // reader yields them.
            foreach (IDataReader subReader in reader.Nodes("ItemList"))
            {
                obj.ItemList.Add((ZalreRen.Models.InventoryModels.PlayerInventoryItem)InventoryModelFormatter.PlayerInventoryItemTypeInfo.Read((subReader)));
            }

            obj.EffectKey = ObjectType.ReadString(reader.Node("EffectKey"));
            return obj;
        }

        public static void WriteLoopData(IDataWriter writer, object value)
        {
            LoopData obj = (LoopData)value;
            if (obj == null)
            {
                return;
            }

            ObjectType.WriteString(writer.Node("Loop"), obj.Loop);
            // A null list is written as an empty ItemList array, so a later read produces an empty
            // list rather than no ItemList node.
            if (obj.ItemList != null)
            {
                IDataArrayWriter arrayWriter = writer.Nodes("ItemList", obj.ItemList.Count);
                foreach (ZalreRen.Models.InventoryModels.PlayerInventoryItem subObj in obj.ItemList)
                {
                    InventoryModelFormatter.PlayerInventoryItemTypeInfo.Write((arrayWriter.Item()), (subObj));
                }

                arrayWriter.Finish();
            }
            else
            {
                writer.Nodes("ItemList", 0).Finish();
            }

            ObjectType.WriteString(writer.Node("EffectKey"), obj.EffectKey);
        }

        public static object CloneLoopData(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                {
                    return new LoopData();
                }
                else
                {
                    return null;
                }
            }

            LoopData obj1 = (LoopData)source;
            LoopData obj2 = target != null ? (LoopData)target : new LoopData();
            obj2.Loop = obj1.Loop;
            // The target's existing items are dropped first; without this, cloning into a reused
            // target would append to its old contents. A target holding 3 items cloned from a
            // source with 2 ends with exactly those 2 copies.
            obj2.ItemList.Clear();
            foreach (var v in obj1.ItemList)
            {
                obj2.ItemList.Add((ZalreRen.Models.InventoryModels.PlayerInventoryItem)InventoryModelFormatter.PlayerInventoryItemTypeInfo.Clone((v), null, autoNew));
            }

            obj2.EffectKey = obj1.EffectKey;
            return obj2;
        }

        public static bool ObjectEqualsLoopData(object obj1, object obj2)
        {
            LoopData v1 = (LoopData)obj1;
            LoopData v2 = (LoopData)obj2;
            if (v1 == null && v2 == null)
            {
                return true;
            }

            if (v1 == null || v2 == null)
            {
                return false;
            }

            if (v1.Loop != v2.Loop)
                return false;
            // Lists must match in length and in order: items [A, B] and [B, A] compare unequal
            // even though they hold the same items.
            if (!(v1.ItemList.Count == v2.ItemList.Count))
                return false;
            for (int i = 0; i < v1.ItemList.Count; i++)
            {
                if (!InventoryModelFormatter.PlayerInventoryItemTypeInfo.ObjectEquals((v1.ItemList[i]), (v2.ItemList[i])))
                    return false;
            }

            if (v1.EffectKey != v2.EffectKey)
                return false;
            return true;
        }

        public static void ExchangeLoopData(object obj, Melvitor.IExchange ex)
        {
            LoopData v = (LoopData)obj;
            if (v == null)
            {
                return;
            }

            v.Loop = (string)ex.Exchange("Loop", v.Loop);
            // The whole list reference is passed to the exchange and replaced by whatever list it
            // returns.
            v.ItemList = (List<ZalreRen.Models.InventoryModels.PlayerInventoryItem>)ex.Exchange("ItemList", v.ItemList);
            v.EffectKey = (string)ex.Exchange("EffectKey", v.EffectKey);
        }
    }
}
