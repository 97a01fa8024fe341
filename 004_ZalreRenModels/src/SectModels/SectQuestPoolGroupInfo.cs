/*
 * A group in a quest pool holding a list of SectQuestPoolCell entries and a list of
 * CommonCountInfo entries. The static routines walk each list element by element. They hand every
 * element to the matching formatter TypeInfo, SectModelFormatter for cells and CoreModelFormatter
 * for counts, to read, write, clone or compare it. Both lists start empty from their field
 * initializers, so a freshly constructed or read group has no null list unless one is assigned
 * afterwards.
 */
using System;
using System.Collections.Generic;

namespace ZalreRen.Models.SectModels
{
    /// <summary>
    /// SectQuestPoolGroupInfo
    /// </summary>
    public class SectQuestPoolGroupInfo
    {
        /// <summary>
        /// Cells
        /// </summary>
        public List<SectQuestPoolCell> Cells = new List<SectQuestPoolCell>();

        /// <summary>
        /// Count
        /// </summary>
        public List<ZalreRen.Models.CoreModels.CommonCountInfo> Count = new List<ZalreRen.Models.CoreModels.CommonCountInfo>();

        // ##Format_Methods
        /// <summary>
        /// SectQuestPoolGroupInfo从IDataReader读取
        /// </summary>
        public static object ReadSectQuestPoolGroupInfo(Melvitor.IDataReader reader)
        {
            SectQuestPoolGroupInfo value = new SectQuestPoolGroupInfo();
            // Each child node under "Cells" becomes one cell, appended in node order to the list
            // created by the field initializer; with no Cells nodes the list stays empty.
            foreach (Melvitor.IDataReader nr in reader.Nodes(@"Cells"))
            {
                value.Cells.Add((SectQuestPoolCell)SectModels.SectModelFormatter.SectQuestPoolCellTypeInfo.Read(nr));
            }
            foreach (Melvitor.IDataReader nr in reader.Nodes(@"Count"))
            {
                value.Count.Add((ZalreRen.Models.CoreModels.CommonCountInfo)ZalreRen.Models.CoreModels.CoreModelFormatter.CommonCountInfoTypeInfo.Read(nr));
            }
            return value;
        }


        /// <summary>
        /// SectQuestPoolGroupInfo写入IDataWriter
        /// </summary>
        public static void WriteSectQuestPoolGroupInfo(Melvitor.IDataWriter writer, object value)
        {
            SectQuestPoolGroupInfo v = (SectQuestPoolGroupInfo)value;
            if (v == null)
            {
                return;
            }
        
            // The array writer is opened with the element count up front, one Item is written per
            // element, and the array is finished after the loop.
            if (v.Cells != null)
            {
                Melvitor.IDataArrayWriter arrayWriter = writer.Nodes(@"Cells", v.Cells.Count);
                for(int i = 0; i < v.Cells.Count; i++)
                {
                    SectModels.SectModelFormatter.SectQuestPoolCellTypeInfo.Write(arrayWriter.Item(), v.Cells[i]);
                }
                arrayWriter.Finish();
            }
            else
            {
                // A null list is written as an empty array, so after a round trip a null Cells
                // comes back as an empty list.
                writer.Nodes(@"Cells", 0).Finish();
            }
            if (v.Count != null)
            {
                Melvitor.IDataArrayWriter arrayWriter = writer.Nodes(@"Count", v.Count.Count);
                for(int i = 0; i < v.Count.Count; i++)
                {
                    ZalreRen.Models.CoreModels.CoreModelFormatter.CommonCountInfoTypeInfo.Write(arrayWriter.Item(), v.Count[i]);
                }
                arrayWriter.Finish();
            }
            else
            {
                writer.Nodes(@"Count", 0).Finish();
            }
        }
        /// <summary>
        /// SectQuestPoolGroupInfo复制
        /// </summary>
        public static object CloneSectQuestPoolGroupInfo(object source, object target, bool autoNew)
        {
        
            if (source == null)
            {
                if (autoNew)
                    return new SectQuestPoolGroupInfo();
                else
                    return null;
            }
        
            SectQuestPoolGroupInfo s = (SectQuestPoolGroupInfo)source;
            SectQuestPoolGroupInfo t = (target != null) ? ((SectQuestPoolGroupInfo)target) : new SectQuestPoolGroupInfo();
        
            // The target's lists are emptied first, so a reused target ends with exactly the
            // source's elements instead of keeping its old ones and appending.
            t.Cells.Clear();
            foreach (var item in s.Cells)
            {
                // Each element goes to the formatter's Clone with a null target and the caller's
                // autoNew, and the result is cast back to SectQuestPoolCell.
                t.Cells.Add((SectQuestPoolCell)SectModels.SectModelFormatter.SectQuestPoolCellTypeInfo.Clone(item, null, autoNew));
            }
            t.Count.Clear();
            foreach (var item in s.Count)
            {
                t.Count.Add((ZalreRen.Models.CoreModels.CommonCountInfo)ZalreRen.Models.CoreModels.CoreModelFormatter.CommonCountInfoTypeInfo.Clone(item, null, autoNew));
            }
        
            return t;
        }
        /// <summary>
        /// SectQuestPoolGroupInfo比较
        /// </summary>
        public static bool ObjectEqualsSectQuestPoolGroupInfo(object obj1, object obj2)
        {
        
            SectQuestPoolGroupInfo value1 = (SectQuestPoolGroupInfo)obj1;
            SectQuestPoolGroupInfo value2 = (SectQuestPoolGroupInfo)obj2;
        
            if (value1 == null && value2 == null)
            {
                return true;
            }
        
            if (value1 == null || value2 == null)
            {
                return false;
            }
        
            // Counts are read without a null check, so both lists are expected to be non-null
            // here; a length mismatch ends the comparison before any element is looked at.
            if (value1.Cells.Count != value2.Cells.Count)
                return false;
            // Elements are compared pairwise by index, so the same cells in a different order make
            // the groups unequal.
            for (int i = 0; i < value1.Cells.Count; i++)
            {
                if(!SectModels.SectModelFormatter.SectQuestPoolCellTypeInfo.ObjectEquals(value1.Cells[i], value2.Cells[i]))
                    return false;
            }
            if (value1.Count.Count != value2.Count.Count)
                return false;
            for (int i = 0; i < value1.Count.Count; i++)
            {
                if(!ZalreRen.Models.CoreModels.CoreModelFormatter.CommonCountInfoTypeInfo.ObjectEquals(value1.Count[i], value2.Count[i]))
                    return false;
            }
        
            return true;
        }
        /// <summary>
        /// SectQuestPoolGroupInfo交换
        /// </summary>
        public static void ExchangeSectQuestPoolGroupInfo(object obj, Melvitor.IExchange ex)
        {
            SectQuestPoolGroupInfo v = (SectQuestPoolGroupInfo)obj;
            if (v == null)
            {
                return;
            }
        
                // The whole list references are exchanged, not their elements one by one.
                v.Cells = (List<SectQuestPoolCell>)ex.Exchange(@"Cells", v.Cells);
                v.Count = (List<ZalreRen.Models.CoreModels.CommonCountInfo>)ex.Exchange(@"Count", v.Count);
        }
        // ##Format_Methods
    }
}
