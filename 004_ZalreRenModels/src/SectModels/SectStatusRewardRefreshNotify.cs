/*
 * Carries one list of PlayerInventoryItem salary entries. The static routines read, write, clone,
 * compare and exchange that list, passing each element to
 * InventoryModelFormatter.PlayerInventoryItemTypeInfo, the same formatter SectStatus uses for its
 * MonthlySalary list. The node name "MonthlySalary" is used throughout.
 */
using System;
using System.Collections.Generic;
using ZalreRen.Models.InventoryModels;

namespace ZalreRen.Models.SectModels
{
    /// <summary>
    /// SectStatusRewardRefreshNotify
    /// </summary>
    public class SectStatusRewardRefreshNotify
    {
        /// <summary>
        /// MonthlySalary
        /// </summary>
        public List<ZalreRen.Models.InventoryModels.PlayerInventoryItem> MonthlySalary = new List<ZalreRen.Models.InventoryModels.PlayerInventoryItem>();

        // ##Format_Methods
        /// <summary>
        /// SectStatusRewardRefreshNotify从IDataReader读取
        /// </summary>
        public static object ReadSectStatusRewardRefreshNotify(Melvitor.IDataReader reader)
        {
            SectStatusRewardRefreshNotify value = new SectStatusRewardRefreshNotify();
            // Each child node under "MonthlySalary" adds one item, in node order, to the list the
            // field initializer created; with no such nodes the list stays empty.
            foreach (Melvitor.IDataReader nr in reader.Nodes(@"MonthlySalary"))
            {
                value.MonthlySalary.Add((ZalreRen.Models.InventoryModels.PlayerInventoryItem)ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Read(nr));
            }
            return value;
        }


        /// <summary>
        /// SectStatusRewardRefreshNotify写入IDataWriter
        /// </summary>
        public static void WriteSectStatusRewardRefreshNotify(Melvitor.IDataWriter writer, object value)
        {
            SectStatusRewardRefreshNotify v = (SectStatusRewardRefreshNotify)value;
            if (v == null)
            {
                return;
            }
        
            // The array is opened with the list's count, one Item is written per element, then
            // Finish closes it.
            if (v.MonthlySalary != null)
            {
                Melvitor.IDataArrayWriter arrayWriter = writer.Nodes(@"MonthlySalary", v.MonthlySalary.Count);
                for(int i = 0; i < v.MonthlySalary.Count; i++)
                {
                    ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Write(arrayWriter.Item(), v.MonthlySalary[i]);
                }
                arrayWriter.Finish();
            }
            else
            {
                // A null list still produces an empty MonthlySalary array, so a null list reads
                // back as an empty one.
                writer.Nodes(@"MonthlySalary", 0).Finish();
            }
        }
        /// <summary>
        /// SectStatusRewardRefreshNotify复制
        /// </summary>
        public static object CloneSectStatusRewardRefreshNotify(object source, object target, bool autoNew)
        {
        
            if (source == null)
            {
                if (autoNew)
                    return new SectStatusRewardRefreshNotify();
                else
                    return null;
            }
        
            SectStatusRewardRefreshNotify s = (SectStatusRewardRefreshNotify)source;
            SectStatusRewardRefreshNotify t = (target != null) ? ((SectStatusRewardRefreshNotify)target) : new SectStatusRewardRefreshNotify();
        
            // Clearing first makes a reused target end with exactly the source's items; for
            // example, a target with 3 items cloned from a source with 1 ends with 1.
            t.MonthlySalary.Clear();
            foreach (var item in s.MonthlySalary)
            {
                // Items are cloned through the formatter with a null target and the caller's
                // autoNew, then cast back to PlayerInventoryItem.
                t.MonthlySalary.Add((ZalreRen.Models.InventoryModels.PlayerInventoryItem)ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Clone(item, null, autoNew));
            }
        
            return t;
        }
        /// <summary>
        /// SectStatusRewardRefreshNotify比较
        /// </summary>
        public static bool ObjectEqualsSectStatusRewardRefreshNotify(object obj1, object obj2)
        {
        
            SectStatusRewardRefreshNotify value1 = (SectStatusRewardRefreshNotify)obj1;
            SectStatusRewardRefreshNotify value2 = (SectStatusRewardRefreshNotify)obj2;
        
            if (value1 == null && value2 == null)
            {
                return true;
            }
        
            if (value1 == null || value2 == null)
            {
                return false;
            }
        
            // Both lists must be non-null, since Count is read directly; a list of 2 against a
            // list of 3 returns false before any item is compared.
            if (value1.MonthlySalary.Count != value2.MonthlySalary.Count)
                return false;
            // Items are compared by index, so the same items in another order make the
            // notifications unequal.
            for (int i = 0; i < value1.MonthlySalary.Count; i++)
            {
                if(!ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.ObjectEquals(value1.MonthlySalary[i], value2.MonthlySalary[i]))
                    return false;
            }
        
            return true;
        }
        /// <summary>
        /// SectStatusRewardRefreshNotify交换
        /// </summary>
        public static void ExchangeSectStatusRewardRefreshNotify(object obj, Melvitor.IExchange ex)
        {
            SectStatusRewardRefreshNotify v = (SectStatusRewardRefreshNotify)obj;
            if (v == null)
            {
                return;
            }
        
                // The list reference is replaced by whatever ex.Exchange returns, cast to the list
                // type.
                v.MonthlySalary = (List<ZalreRen.Models.InventoryModels.PlayerInventoryItem>)ex.Exchange(@"MonthlySalary", v.MonthlySalary);
        }
        // ##Format_Methods
    }
}
