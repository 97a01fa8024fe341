/*
 * Element-value effect holding a list of ElementItem entries and a list of ItemElementTypes.
 * Through the EffectExInfo overrides, base-typed callers read Value directly and merge extra
 * amounts into entries whose Type already exists. The static handlers treat both lists as ordered
 * arrays: Write emits a counted node array per list, Read appends one entry per node, Clone
 * rebuilds the target's lists, and ObjectEquals compares entries in order.
 */
using Melvitor;
using System;
using System.Collections.Generic;
using ZalreRen.Models.InventoryModels;

namespace ZalreRen.Models.RefineEffectModel
{
	public class RefineEffectExInfoElementValue : EffectExInfo
    {
        /// <summary>
        /// Both lists are created with the instance, so Read and Clone can add to them without a
        /// null check.
        /// </summary>
        public List<ElementItem> Value = new List<ElementItem>();
        public List<ItemElementTypes> GiveValue = new List<ItemElementTypes>();

        public override List<ElementItem> GetElementItem()
        {
            // Returns the live list, not a copy, so changes made by the caller show up in this
            // effect.
            return Value;
        }

        public override void AddElementItem(List<ElementItem> item)
        {
            foreach (var i in item)
            {
                // Find returns the first entry with a matching Type, so with duplicate types only
                // the first one grows. An incoming item with no match is ignored rather than
                // appended: with Value {A:3} and item {A:2, B:4}, Value ends as {A:5}.
                var e = Value.Find(t => t.Type == i.Type);
                if (e != null)
                {
                    e.Value += i.Value;
                }
            }
        }

        public static Object ReadRefineEffectExInfoElementValue(IDataReader reader)
        {
            RefineEffectExInfoElementValue obj = new RefineEffectExInfoElementValue();
            foreach (IDataReader node in reader.Nodes("Value"))
            {
                obj.Value.Add((ElementItem)InventoryModelFormatter.ElementItemTypeInfo.Read(node));
            }
            foreach (IDataReader node in reader.Nodes("GiveValue"))
            {
                obj.GiveValue.Add((ItemElementTypes)ObjectType.ReadEnum(node, typeof(ItemElementTypes)));
            }
            return obj;
        }

        public static void WriteRefineEffectExInfoElementValue(IDataWriter writer, Object value)
        {
            RefineEffectExInfoElementValue obj = (RefineEffectExInfoElementValue)value;
            if (obj == null)
                return;
            if (obj.Value != null)
            {
                // The array is opened with its count first; each entry is then written into
                // ia.Item(), and Finish closes the array.
                IDataArrayWriter ia = writer.Nodes("Value", obj.Value.Count);
                foreach (var o in obj.Value)
                {
                    InventoryModelFormatter.ElementItemTypeInfo.Write(ia.Item(), o);
                }
                ia.Finish();
            }
            else
            {
                // A null list is written as an array with zero entries, so the node is still
                // present.
                writer.Nodes("Value", 0).Finish();
            }
            if (obj.GiveValue != null)
            {
                IDataArrayWriter ia = writer.Nodes("GiveValue", obj.GiveValue.Count);
                foreach (var o in obj.GiveValue)
                {
                    ObjectType.WriteEnum(ia.Item(), o);
                }
                ia.Finish();
            }
            else
            {
                writer.Nodes("GiveValue", 0).Finish();
            }
        }

        public static Object CloneRefineEffectExInfoElementValue(Object source, Object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                    return new RefineEffectExInfoElementValue();
                return null;
            }
            RefineEffectExInfoElementValue s = (RefineEffectExInfoElementValue)source;
            RefineEffectExInfoElementValue t = target != null ? (RefineEffectExInfoElementValue)target : new RefineEffectExInfoElementValue();
            // Clearing first matters when a target is reused; without it, the source entries would
            // be appended after the target's old ones.
            t.Value.Clear();
            foreach (var p in s.Value)
            {
                // Each ElementItem is cloned with no target, so the copy holds its own item
                // objects rather than the source's; GiveValue holds enum values, which are copied
                // directly.
                t.Value.Add((ElementItem)InventoryModelFormatter.ElementItemTypeInfo.Clone(p, null, autoNew));
            }
            t.GiveValue.Clear();
            foreach (var p in s.GiveValue)
            {
                t.GiveValue.Add(p);
            }
            return t;
        }

        public static bool ObjectEqualsRefineEffectExInfoElementValue(Object obj1, Object obj2)
        {
            RefineEffectExInfoElementValue a = (RefineEffectExInfoElementValue)obj1;
            RefineEffectExInfoElementValue b = (RefineEffectExInfoElementValue)obj2;
            if (a == null && b == null)
                return true;
            if (a == null || b == null)
                return false;
            // Order matters: the same entries in a different order compare unequal.
            if (a.Value.Count != b.Value.Count)
                return false;
            for (int i = 0; i < a.Value.Count; i++)
            {
                if (InventoryModelFormatter.ElementItemTypeInfo.ObjectEquals(a.Value[i], b.Value[i]) == false)
                    return false;
            }
            if (a.GiveValue.Count != b.GiveValue.Count)
                return false;
            for (int i = 0; i < a.GiveValue.Count; i++)
            {
                if (a.GiveValue[i] != b.GiveValue[i])
                    return false;
            }
            return true;
        }

        public static void ExchangeRefineEffectExInfoElementValue(Object obj, IExchange ex)
        {
            RefineEffectExInfoElementValue m = (RefineEffectExInfoElementValue)obj;
            if (m == null)
                return;
            m.Value = (List<ElementItem>)ex.Exchange("Value", m.Value);
            m.GiveValue = (List<ItemElementTypes>)ex.Exchange("GiveValue", m.GiveValue);
        }
    }
}
