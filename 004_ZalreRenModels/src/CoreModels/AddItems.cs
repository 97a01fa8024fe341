/*
 * Holds an ordered list of ItemOperatorAgr entries and the static read, write, clone, equality and
 * exchange routines for it, all typed as object so they can be called generically. Each routine
 * walks the list and hands every element to CoreModelFormatter.ItemOperatorAgrTypeInfo. Read,
 * Clone and ObjectEquals rely on the list being non-null.
 */
using System;
using System.Collections.Generic;
using Melvitor;
using Melvitor.Rex;
using ZalreRen.Models;


namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// AddItems
    /// </summary>
    public class AddItems
    {
        /// <summary>
        /// 物品列表
        /// </summary>
        public List<ItemOperatorAgr> Items = new List<ItemOperatorAgr>();

        #region 静态支持
        public static object ReadAddItems(IDataReader reader)
        {
            AddItems value = new AddItems();
            // Child nodes under Items are appended in the order the reader yields them, into a
            // list that starts empty.
            foreach (IDataReader item in reader.Nodes("Items"))
            {
                value.Items.Add((ItemOperatorAgr)CoreModelFormatter.ItemOperatorAgrTypeInfo.Read(item));
            }
            return value;
        }

        public static void WriteAddItems(IDataWriter writer, object value)
        {
            AddItems obj = (AddItems)value;

            if (obj == null)
            {
                return;
            }

            if (obj.Items != null)
            {
                // The array is opened with the element count, filled with one Item() slot per
                // element, then closed by Finish.
                IDataArrayWriter arrayWriter = writer.Nodes("Items", obj.Items.Count);
                foreach (ItemOperatorAgr item in obj.Items)
                {
                    CoreModelFormatter.ItemOperatorAgrTypeInfo.Write(arrayWriter.Item(), item);
                }
                arrayWriter.Finish();
            }
            else
            {
                // A null list still emits an Items array with zero entries, the same shape as an
                // empty list.
                writer.Nodes("Items", 0).Finish();
            }
        }

        public static object CloneAddItems(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                {
                    return new AddItems();
                }
                else
                {
                    return null;
                }
            }

            AddItems s = (AddItems)source;
            AddItems t = target != null ? (AddItems)target : new AddItems();


            // Clearing first means a reused target ends with only the source's elements: a 3-item
            // target cloned from a 2-item source ends with 2, not 5.
            t.Items.Clear();
            foreach (ItemOperatorAgr value in s.Items)
            {
                t.Items.Add((ItemOperatorAgr)CoreModelFormatter.ItemOperatorAgrTypeInfo.Clone(value, null, autoNew));
            }

            return t;
        }

        public static bool ObjectEqualsAddItems(object obj1, object obj2)
        {
            AddItems value1 = (AddItems)obj1;
            AddItems value2 = (AddItems)obj2;

            if (value1 == null && value2 == null)
            {
                return true;
            }
            if (value1 == null || value2 == null)
            {
                return false;
            }

            // Order matters: [A, B] and [B, A] have equal counts but fail at index 0 unless A
            // equals B.
            if (value1.Items.Count != value2.Items.Count) return false;
            for (int i = 0; i < value1.Items.Count; i++)
            {
                if (!CoreModelFormatter.ItemOperatorAgrTypeInfo.ObjectEquals(value1.Items[i], value2.Items[i])) return false;
            }

            return true;
        }


        public static void ExchangeAddItems(object obj, IExchange ex)
        {
            AddItems value = (AddItems)obj;

            if (value == null)
            {
                return;
            }

            value.Items = (List<ItemOperatorAgr>)ex.Exchange("Items", value.Items);
        }

        #endregion
    }
}
