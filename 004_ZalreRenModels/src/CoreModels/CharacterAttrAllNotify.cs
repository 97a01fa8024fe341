/*
 * Carries a full list of per-character attribute records, roleAllAttrs, and supplies read, write,
 * clone, equality and exchange routines for it. Each routine walks the list in order and hands
 * every CharacterAttrChanged element to CoreModelFormatter.CharacterAttrChangedTypeInfo, so the
 * format and equality of a single element are settled there.
 */
using Melvitor;
using Melvitor.Collections;
using System;
using Melvitor.Rex;
using System.Collections.Generic;
using System.Linq;

namespace ZalreRen.Models.CoreModels
{
    public class CharacterAttrAllNotify
    {
        /// <summary>
        /// Initialized empty, which lets Read and Clone add to it directly.
        /// </summary>
        public List<CharacterAttrChanged> roleAllAttrs = new List<CharacterAttrChanged>();


        public static object ReadCharacterAttrAllNotify(Melvitor.IDataReader reader)
        {
            CharacterAttrAllNotify obj = new CharacterAttrAllNotify();
            // Each roleAllAttrs child node becomes one element, appended in reader order. Zero
            // nodes leave the list empty.
            foreach (Melvitor.IDataReader item in reader.Nodes("roleAllAttrs"))
            {
                obj.roleAllAttrs.Add(CoreModelFormatter.CharacterAttrChangedTypeInfo.Read(item) as CharacterAttrChanged);
            }
            return obj;
        }

        public static void WriteCharacterAttrAllNotify(Melvitor.IDataWriter writer, object value)
        {
            CharacterAttrAllNotify obj = value as CharacterAttrAllNotify;
            if (obj == null)
            {
                return;
            }
            // The element count is passed when the array is opened, before any element is written.
            // Finish must follow the last element.
            if (obj.roleAllAttrs != null)
            {
                Melvitor.IDataArrayWriter item = writer.Nodes("roleAllAttrs", obj.roleAllAttrs.Count);
                foreach (CharacterAttrChanged item2 in obj.roleAllAttrs)
                {
                    CoreModelFormatter.CharacterAttrChangedTypeInfo.Write(item.Item(), item2);
                }
                item.Finish();
            }
            else
            {
                // A null list still writes an empty roleAllAttrs array, the same output as an
                // empty list.
                writer.Nodes("roleAllAttrs", 0).Finish();
            }
        }

        public static object CloneCharacterAttrAllNotify(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                {
                    return new CharacterAttrAllNotify();
                }
                else
                {
                    return null;
                }
            }

            CharacterAttrAllNotify obj1 = source as CharacterAttrAllNotify;
            // When a target is given it is filled in place and returned; otherwise a new instance
            // is filled and returned.
            CharacterAttrAllNotify obj2 = (target != null) ? target as CharacterAttrAllNotify : new CharacterAttrAllNotify();

            // Clearing first makes the result hold exactly the source's elements, even when the
            // target already had some.
            obj2.roleAllAttrs.Clear();
            foreach (CharacterAttrChanged item in obj1.roleAllAttrs)
            {
                obj2.roleAllAttrs.Add(CoreModelFormatter.CharacterAttrChangedTypeInfo.Clone(item, null, autoNew) as CharacterAttrChanged);
            }
            return obj2;
        }

        public static bool ObjectEqualsCharacterAttrAllNotify(object obj1, object obj2)
        {
            CharacterAttrAllNotify left = obj1 as CharacterAttrAllNotify;
            CharacterAttrAllNotify right = obj2 as CharacterAttrAllNotify;
            if (left == null && right == null)
            {
                return true;
            }
            if (left == null || right == null)
            {
                return false;
            }
            // The counts are checked before the loop, so indexing right cannot run past its end.
            // The elements are then compared pairwise by position.
            if (left.roleAllAttrs.Count != right.roleAllAttrs.Count) return false;
            for (int i = 0; i < left.roleAllAttrs.Count; i++)
            {
                if (!CoreModelFormatter.CharacterAttrChangedTypeInfo.ObjectEquals(left.roleAllAttrs[i], right.roleAllAttrs[i])) return false;
            }
            return true;
        }

        public static void ExchangeCharacterAttrAllNotify(object obj, Melvitor.IExchange ex)
        {
            CharacterAttrAllNotify opj = obj as CharacterAttrAllNotify;
            if (opj == null)
            {
                return;
            }

            // Swaps the whole list for what the exchanger returns under roleAllAttrs.
            opj.roleAllAttrs = (List<CharacterAttrChanged>)ex.Exchange("roleAllAttrs", opj.roleAllAttrs);
        }
    }
}
