/*
 * A sect status record holding a name, sort order, a list of AttrItem limits, zone and sect keys
 * resolved through Melvitor.DataStorage, an access level, a list of PlayerInventoryItem salary
 * entries and an info string. The static routines process the eight fields in declaration order.
 * Scalars go directly through Melvitor.ObjectType, the two lists element by element through
 * AttributeModelFormatter and InventoryModelFormatter, and the two keys as plain strings. The
 * Get...Object methods resolve the keys on demand and call GetObject each time, keeping no cached
 * result.
 */
using System;
using System.Collections.Generic;
using ZalreRen.Models.AttributeModel;

namespace ZalreRen.Models.SectModels
{
    /// <summary>
    /// SectStatus
    /// </summary>
    public class SectStatus
    {
        /// <summary>
        /// Name
        /// </summary>
        public string Name;

        /// <summary>
        /// Sort
        /// </summary>
        public int Sort;

        /// <summary>
        /// Limit
        /// </summary>
        public List<AttrItem> Limit = new List<AttrItem>();

        /// <summary>
        /// UpFight
        /// </summary>
        public string UpFight;
        /// <summary>
        /// GetUpFightObject
        /// </summary>
        public ZalreRen.Models.ZoneModel.ZoneInfo GetUpFightObject()
        {
            // UpFight holds a key into Melvitor.DataStorage; the "as" cast yields null when the
            // stored object is not a ZoneInfo.
            return Melvitor.DataStorage.GetObject(UpFight, typeof(ZalreRen.Models.ZoneModel.ZoneInfo)) as ZalreRen.Models.ZoneModel.ZoneInfo;
        }
        /// <summary>
        /// Sect
        /// </summary>
        public string Sect;
        /// <summary>
        /// GetSectObject
        /// </summary>
        public SectInfo GetSectObject()
        {
            // Like GetUpFightObject, Sect is used as the lookup key, and a stored object that is
            // not a SectInfo comes back as null.
            return Melvitor.DataStorage.GetObject(Sect, typeof(SectInfo)) as SectInfo;
        }
        /// <summary>
        /// AccessLevel
        /// </summary>
        public int AccessLevel;

        /// <summary>
        /// MonthlySalary
        /// </summary>
        public List<ZalreRen.Models.InventoryModels.PlayerInventoryItem> MonthlySalary = new List<ZalreRen.Models.InventoryModels.PlayerInventoryItem>();

        /// <summary>
        /// Info
        /// </summary>
        public string Info;

        // ##Format_Methods
        /// <summary>
        /// SectStatus从IDataReader读取
        /// </summary>
        public static object ReadSectStatus(Melvitor.IDataReader reader)
        {
            SectStatus value = new SectStatus();
            // Scalars are read from child nodes named after the fields, in the order the writer
            // emits them.
            value.Name = Melvitor.ObjectType.ReadString(reader.Node(@"Name"));
            value.Sort = Melvitor.ObjectType.ReadInt32(reader.Node(@"Sort"));
            // Each child node under "Limit" adds one AttrItem, in node order, to the list created
            // by the field initializer.
            foreach (Melvitor.IDataReader nr in reader.Nodes(@"Limit"))
            {
                value.Limit.Add((AttrItem)AttributeModel.AttributeModelFormatter.AttrItemTypeInfo.Read(nr));
            }
            // UpFight and Sect are read as raw key strings; no lookup happens during reading, and
            // the keys are resolved only by the Get...Object methods.
            value.UpFight = Melvitor.ObjectType.ReadString(reader.Node(@"UpFight"));
            value.Sect = Melvitor.ObjectType.ReadString(reader.Node(@"Sect"));
            value.AccessLevel = Melvitor.ObjectType.ReadInt32(reader.Node(@"AccessLevel"));
            foreach (Melvitor.IDataReader nr in reader.Nodes(@"MonthlySalary"))
            {
                value.MonthlySalary.Add((ZalreRen.Models.InventoryModels.PlayerInventoryItem)ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Read(nr));
            }
            value.Info = Melvitor.ObjectType.ReadString(reader.Node(@"Info"));
            return value;
        }


        /// <summary>
        /// SectStatus写入IDataWriter
        /// </summary>
        public static void WriteSectStatus(Melvitor.IDataWriter writer, object value)
        {
            SectStatus v = (SectStatus)value;
            if (v == null)
            {
                return;
            }
        
            Melvitor.ObjectType.WriteString(writer.Node(@"Name"), v.Name);
            Melvitor.ObjectType.WriteInt32(writer.Node(@"Sort"), v.Sort);
            // The element count is declared when the array writer is opened, then each item is
            // written and the array is finished.
            if (v.Limit != null)
            {
                Melvitor.IDataArrayWriter arrayWriter = writer.Nodes(@"Limit", v.Limit.Count);
                for(int i = 0; i < v.Limit.Count; i++)
                {
                    AttributeModel.AttributeModelFormatter.AttrItemTypeInfo.Write(arrayWriter.Item(), v.Limit[i]);
                }
                arrayWriter.Finish();
            }
            else
            {
                // A null Limit is written as a zero-length array, so it reads back the same as an
                // empty list.
                writer.Nodes(@"Limit", 0).Finish();
            }
            Melvitor.ObjectType.WriteString(writer.Node(@"UpFight"), v.UpFight);
            Melvitor.ObjectType.WriteString(writer.Node(@"Sect"), v.Sect);
            Melvitor.ObjectType.WriteInt32(writer.Node(@"AccessLevel"), v.AccessLevel);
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
                writer.Nodes(@"MonthlySalary", 0).Finish();
            }
            Melvitor.ObjectType.WriteString(writer.Node(@"Info"), v.Info);
        }
        /// <summary>
        /// SectStatus复制
        /// </summary>
        public static object CloneSectStatus(object source, object target, bool autoNew)
        {
        
            if (source == null)
            {
                if (autoNew)
                    return new SectStatus();
                else
                    return null;
            }
        
            SectStatus s = (SectStatus)source;
            SectStatus t = (target != null) ? ((SectStatus)target) : new SectStatus();
        
            t.Name = s.Name;
            t.Sort = s.Sort;
            // The target's lists are cleared before refilling so a reused target does not keep old
            // entries. Each element is cloned through its formatter with a null target and the
            // caller's autoNew.
            t.Limit.Clear();
            foreach (var item in s.Limit)
            {
                t.Limit.Add((AttrItem)AttributeModel.AttributeModelFormatter.AttrItemTypeInfo.Clone(item, null, autoNew));
            }
            // The keys are copied as strings, so the clone refers to the same stored zone and sect
            // by key.
            t.UpFight = s.UpFight;
            t.Sect = s.Sect;
            t.AccessLevel = s.AccessLevel;
            t.MonthlySalary.Clear();
            foreach (var item in s.MonthlySalary)
            {
                t.MonthlySalary.Add((ZalreRen.Models.InventoryModels.PlayerInventoryItem)ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Clone(item, null, autoNew));
            }
            t.Info = s.Info;
        
            return t;
        }
        /// <summary>
        /// SectStatus比较
        /// </summary>
        public static bool ObjectEqualsSectStatus(object obj1, object obj2)
        {
        
            SectStatus value1 = (SectStatus)obj1;
            SectStatus value2 = (SectStatus)obj2;
        
            if (value1 == null && value2 == null)
            {
                return true;
            }
        
            if (value1 == null || value2 == null)
            {
                return false;
            }
        
            if (value1.Name != value2.Name)
                return false;
            if (value1.Sort != value2.Sort)
                return false;
            // List lengths are read without null checks, so Limit and MonthlySalary must be
            // non-null on both sides. Elements are then compared pairwise in order, so reordered
            // limits count as different.
            if (value1.Limit.Count != value2.Limit.Count)
                return false;
            for (int i = 0; i < value1.Limit.Count; i++)
            {
                if(!AttributeModel.AttributeModelFormatter.AttrItemTypeInfo.ObjectEquals(value1.Limit[i], value2.Limit[i]))
                    return false;
            }
            // Keys compare as strings, so two statuses whose key strings differ are unequal even
            // if both keys resolve to the same stored object.
            if (value1.UpFight != value2.UpFight)
                return false;
            if (value1.Sect != value2.Sect)
                return false;
            if (value1.AccessLevel != value2.AccessLevel)
                return false;
            if (value1.MonthlySalary.Count != value2.MonthlySalary.Count)
                return false;
            for (int i = 0; i < value1.MonthlySalary.Count; i++)
            {
                if(!ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.ObjectEquals(value1.MonthlySalary[i], value2.MonthlySalary[i]))
                    return false;
            }
            if (value1.Info != value2.Info)
                return false;
        
            return true;
        }
        /// <summary>
        /// SectStatus交换
        /// </summary>
        public static void ExchangeSectStatus(object obj, Melvitor.IExchange ex)
        {
            SectStatus v = (SectStatus)obj;
            if (v == null)
            {
                return;
            }
        
                v.Name = (string)ex.Exchange(@"Name", v.Name);
                v.Sort = (int)ex.Exchange(@"Sort", v.Sort);
                // The lists are exchanged as whole references, not element by element.
                v.Limit = (List<AttrItem>)ex.Exchange(@"Limit", v.Limit);
                v.UpFight = (string)ex.Exchange(@"UpFight", v.UpFight);
                v.Sect = (string)ex.Exchange(@"Sect", v.Sect);
                v.AccessLevel = (int)ex.Exchange(@"AccessLevel", v.AccessLevel);
                v.MonthlySalary = (List<ZalreRen.Models.InventoryModels.PlayerInventoryItem>)ex.Exchange(@"MonthlySalary", v.MonthlySalary);
                v.Info = (string)ex.Exchange(@"Info", v.Info);
        }
        // ##Format_Methods
    }
}
