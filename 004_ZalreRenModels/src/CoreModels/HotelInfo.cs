using System;
using System.Collections.Generic;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.MapModels;
using Melvitor;
using Melvitor.Rex;
using ZalreRen.Models;
using ZalreRen.Models.ViewModels;
using ZalreRen.Models.CityModel;

namespace ZalreRen.Models.CoreModels
{
    public class HotelInfo
    {
        /// <summary>
        /// Leaves every field at its default: the three lists empty, the cost and position
        /// references null, the numbers 0 and the flag false.
        /// </summary>
        public HotelInfo() { }

        /// <summary>
        /// The three sleep costs are handled identically by every routine below, each through
        /// PlayerInventoryItemTypeInfo under its own node name.
        /// </summary>
        public PlayerInventoryItem SleepCost;
        public List<SleepDescPoolCell> SleepDescPool = new List<SleepDescPoolCell>();
        public PlayerInventoryItem SleepCost1;
        public PlayerInventoryItem SleepCost2;
        /// <summary>
        /// Plain ints with no range check anywhere in this class, so zero or negative amounts are
        /// read, written, cloned and compared like any other value.
        /// </summary>
        public int Health;
        public int Health1;
        public int Health2;
        public int Stamina;
        public int Stamina1;
        public int Stamina2;
        /// <summary>
        /// City is a key rather than an object; GetCityObject resolves it, while serialization,
        /// cloning and equality treat it as an ordinary string.
        /// </summary>
        public string City;
        public bool IsCanBack;
        public MapKeyPosInfo BackPos;
        /// <summary>
        /// BackDialogPool and BackStaminDialogPool hold the same cell type and go through the same
        /// DialogPoolCellTypeInfo in every routine, differing only in node name.
        /// </summary>
        public List<DialogPoolCell> BackDialogPool = new List<DialogPoolCell>();
        public List<DialogPoolCell> BackStaminDialogPool = new List<DialogPoolCell>();

        /// <summary>
        /// Resolves the City key through Melvitor.DataStorage; the "as" cast gives null when the key
        /// finds nothing or finds an object that is not a CityInfo.
        /// </summary>
        public CityInfo GetCityObject()
        {
            return Melvitor.DataStorage.GetObject(City, typeof(CityInfo)) as CityInfo;
        }

        /// <summary>
        /// Builds a new HotelInfo from the child nodes named after its fields; nested objects come
        /// back as object from their TypeInfo.Read and are cast to the field type.
        /// </summary>
        public static object ReadHotelInfo(IDataReader reader)
        {
            HotelInfo obj = new HotelInfo();

            obj.SleepCost = (ZalreRen.Models.InventoryModels.PlayerInventoryItem)ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Read(reader.Node("SleepCost"));
            obj.SleepCost1 = (ZalreRen.Models.InventoryModels.PlayerInventoryItem)ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Read(reader.Node("SleepCost1"));
            obj.SleepCost2 = (ZalreRen.Models.InventoryModels.PlayerInventoryItem)ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Read(reader.Node("SleepCost2"));
            obj.Health = ObjectType.ReadInt32(reader.Node("Health"));
            obj.Health1 = ObjectType.ReadInt32(reader.Node("Health1"));
            obj.Health2 = ObjectType.ReadInt32(reader.Node("Health2"));
            obj.Stamina = ObjectType.ReadInt32(reader.Node("Stamina"));
            obj.Stamina1 = ObjectType.ReadInt32(reader.Node("Stamina1"));
            obj.Stamina2 = ObjectType.ReadInt32(reader.Node("Stamina2"));
            // Each array element is appended to the list the constructor made, so the result holds
            // exactly the elements read, and a zero-length array leaves the list empty.
            foreach(var item in reader.Nodes("SleepDescPool"))
            {
                obj.SleepDescPool.Add((SleepDescPoolCell)CoreModelFormatter.SleepDescPoolCellTypeInfo.Read(item));
             
            }

            obj.City = ObjectType.ReadString(reader.Node("City"));
            obj.IsCanBack = ObjectType.ReadBoolean(reader.Node("IsCanBack"));
            // BackPos is read whatever IsCanBack holds; the code does not tie the two fields
            // together.
            obj.BackPos = (ZalreRen.Models.MapModels.MapKeyPosInfo)ZalreRen.Models.MapModels.MapModelFormatter.MapKeyPosInfoTypeInfo.Read(reader.Node("BackPos"));
            foreach(var item in reader.Nodes("BackDialogPool"))
            {
                obj.BackDialogPool.Add((DialogPoolCell)ViewModelFormatter.DialogPoolCellTypeInfo.Read(item));

            }

            foreach(var item in reader.Nodes("BackStaminDialogPool"))
            {
                obj.BackStaminDialogPool.Add((DialogPoolCell)ViewModelFormatter.DialogPoolCellTypeInfo.Read(item));

            }


            return obj;
        }

        /// <summary>
        /// A null value writes nothing at all, not even empty nodes; a non-null value of another
        /// type fails at the cast with InvalidCastException.
        /// </summary>
        public static void WriteHotelInfo(IDataWriter writer, object value)
        {
            HotelInfo obj = (HotelInfo)value; if (obj == null) return;
            ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Write(writer.Node("SleepCost"), (object)obj.SleepCost);
            ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Write(writer.Node("SleepCost1"), (object)obj.SleepCost1);
            ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Write(writer.Node("SleepCost2"), (object)obj.SleepCost2);
            ObjectType.WriteInt32(writer.Node("Health"), obj.Health);
            ObjectType.WriteInt32(writer.Node("Health1"), obj.Health1);
            ObjectType.WriteInt32(writer.Node("Health2"), obj.Health2);
            ObjectType.WriteInt32(writer.Node("Stamina"), obj.Stamina);
            ObjectType.WriteInt32(writer.Node("Stamina1"), obj.Stamina1);
            ObjectType.WriteInt32(writer.Node("Stamina2"), obj.Stamina2);
            // A null list is written as an array of count 0, so a later ReadHotelInfo gives an
            // empty list, never null, for that field.
            if(obj.SleepDescPool != null)
            {
                // The element count is declared before the items are written; one Item() is taken
                // per element, and Finish closes the array.
                IDataArrayWriter childWriter = writer.Nodes("SleepDescPool", obj.SleepDescPool.Count);
                foreach (var item in obj.SleepDescPool)
                {
                    CoreModelFormatter.SleepDescPoolCellTypeInfo.Write(childWriter.Item(), (object)item);

                }
                childWriter.Finish();
            }
            else
            {
                writer.Nodes("SleepDescPool", 0).Finish();
            }
            ObjectType.WriteString(writer.Node("City"), obj.City);
            ObjectType.WriteBoolean(writer.Node("IsCanBack"), obj.IsCanBack);
            ZalreRen.Models.MapModels.MapModelFormatter.MapKeyPosInfoTypeInfo.Write(writer.Node("BackPos"), (object)obj.BackPos);
            if(obj.BackDialogPool != null)
            {
                IDataArrayWriter childWriter = writer.Nodes("BackDialogPool", obj.BackDialogPool.Count);
                foreach (var item in obj.BackDialogPool)
                {
                    ViewModelFormatter.DialogPoolCellTypeInfo.Write(childWriter.Item(), (object)item);
                }
                childWriter.Finish();

            }
            else
            {
                writer.Nodes("BackDialogPool", 0).Finish();
            }
            if(obj.BackStaminDialogPool != null)
            {
                IDataArrayWriter childWriter = writer.Nodes("BackStaminDialogPool", obj.BackStaminDialogPool.Count);
                foreach (var item in obj.BackStaminDialogPool)
                {
                    ViewModelFormatter.DialogPoolCellTypeInfo.Write(childWriter.Item(), (object)item);
                }
                childWriter.Finish();
            }
            else
            {
                writer.Nodes("BackStaminDialogPool", 0).Finish();
            }
        }

        /// <summary>
        /// Copies source into target when a target is given, otherwise into a new HotelInfo. For a
        /// null source, autoNew true returns a fresh empty HotelInfo and false returns null; in
        /// both cases target is left untouched.
        /// </summary>
        public static object CloneHotelInfo(object source, object target, bool autoNew)
        {
            if(source == null)
            {
                return autoNew ? new HotelInfo() : null;
            }
            HotelInfo sourceObj = (HotelInfo)source;
            HotelInfo targetObj = target != null ? (HotelInfo)target : new HotelInfo();
            // Nested objects are cloned with a null target, so the target's existing SleepCost
            // objects are replaced by new ones rather than filled in.
            targetObj.SleepCost = (ZalreRen.Models.InventoryModels.PlayerInventoryItem)ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Clone(sourceObj.SleepCost, null, autoNew);
            targetObj.SleepCost1 = (ZalreRen.Models.InventoryModels.PlayerInventoryItem)ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Clone(sourceObj.SleepCost1, null, autoNew);
            targetObj.SleepCost2 = (ZalreRen.Models.InventoryModels.PlayerInventoryItem)ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Clone(sourceObj.SleepCost2, null, autoNew);
            targetObj.Health = sourceObj.Health;
            targetObj.Health1 = sourceObj.Health1;
            targetObj.Health2 = sourceObj.Health2;
            targetObj.Stamina = sourceObj.Stamina;
            targetObj.Stamina1 = sourceObj.Stamina1;
            targetObj.Stamina2 = sourceObj.Stamina2;
            // Clearing first keeps the target's old entries from surviving the copy; every cell
            // added afterwards is a fresh clone, not the source's instance.
            targetObj.SleepDescPool.Clear();
            foreach (var item in sourceObj.SleepDescPool)
            {
                targetObj.SleepDescPool.Add((SleepDescPoolCell)CoreModelFormatter.SleepDescPoolCellTypeInfo.Clone(item, null, autoNew));
                
            }
            // The string reference is shared, but strings are immutable, so neither object can
            // change the other's City through it.
            targetObj.City = sourceObj.City;
            targetObj.IsCanBack = sourceObj.IsCanBack;
            targetObj.BackPos = (ZalreRen.Models.MapModels.MapKeyPosInfo)ZalreRen.Models.MapModels.MapModelFormatter.MapKeyPosInfoTypeInfo.Clone(sourceObj.BackPos, null, autoNew);
            targetObj.BackDialogPool.Clear();
            foreach (var item in sourceObj.BackDialogPool)
            {
                targetObj.BackDialogPool.Add((DialogPoolCell)ViewModelFormatter.DialogPoolCellTypeInfo.Clone(item, null, autoNew));

            }
            targetObj.BackStaminDialogPool.Clear();
            foreach (var item in sourceObj.BackStaminDialogPool)
            {
                targetObj.BackStaminDialogPool.Add((DialogPoolCell)ViewModelFormatter.DialogPoolCellTypeInfo.Clone(item, null, autoNew));

            }
            return targetObj;
        }

        /// <summary>
        /// Two nulls count as equal and one null as unequal. Otherwise fields are compared in
        /// declaration order, and the method returns false at the first difference.
        /// </summary>
        public static bool ObjectEqualsHotelInfo(object obj1, object obj2)
        {
            HotelInfo item1 = (HotelInfo)obj1;
            HotelInfo item2 = (HotelInfo)obj2;
            if(item1 == null && item2 == null) return true;
            if(item1 == null || item2 == null) return false;
            if(!ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.ObjectEquals((object)item1.SleepCost,(object)item2.SleepCost)) return false;
            if(!ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.ObjectEquals((object)item1.SleepCost1,(object)item2.SleepCost1)) return false;
            if(!ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.ObjectEquals((object)item1.SleepCost2,(object)item2.SleepCost2)) return false;
            if(item1.Health != item2.Health) return false;
            if(item1.Health1 != item2.Health1) return false;
            if(item1.Health2 != item2.Health2) return false;
            if(item1.Stamina != item2.Stamina) return false;
            if(item1.Stamina1 != item2.Stamina1) return false;
            if(item1.Stamina2 != item2.Stamina2) return false;
            // Lists must match in length and position by position, so the same cells in another
            // order count as different.
            if(item1.SleepDescPool.Count != item2.SleepDescPool.Count) return false;
            for (int i = 0; i < item1.SleepDescPool.Count; i++)
            {
                if(!CoreModelFormatter.SleepDescPoolCellTypeInfo.ObjectEquals((object)item1.SleepDescPool[i], (object)item2.SleepDescPool[i])) return false;
            }
            // String != compares contents, so two distinct string instances with the same text are
            // equal here.
            if(item1.City != item2.City) return false;
            if(item1.IsCanBack != item2.IsCanBack) return false;
            if(!ZalreRen.Models.MapModels.MapModelFormatter.MapKeyPosInfoTypeInfo.ObjectEquals((object)item1.BackPos,(object)item2.BackPos)) return false;
            if(item1.BackDialogPool.Count != item2.BackDialogPool.Count) return false;
            for (int i = 0; i < item1.BackDialogPool.Count; i++)
            {
                if(!ViewModelFormatter.DialogPoolCellTypeInfo.ObjectEquals((object)item1.BackDialogPool[i], (object)item2.BackDialogPool[i])) return false;
            }
            if(item1.BackStaminDialogPool.Count != item2.BackStaminDialogPool.Count) return false;
            for (int i = 0; i < item1.BackStaminDialogPool.Count; i++)
            {
                if(!ViewModelFormatter.DialogPoolCellTypeInfo.ObjectEquals((object)item1.BackStaminDialogPool[i], (object)item2.BackStaminDialogPool[i])) return false;
            }
            return true;
        }

        /// <summary>
        /// Each field goes to ex.Exchange with its nameof key and current value, and whatever comes
        /// back replaces it. Int and bool values are boxed on the way in and unboxed by the cast on
        /// the way out, so a returned object of another type throws.
        /// </summary>
        public static void ExchangeHotelInfo(object obj, IExchange ex)
        {
            HotelInfo item = (HotelInfo)obj;if(item == null) return;
            item.SleepCost = (ZalreRen.Models.InventoryModels.PlayerInventoryItem)ex.Exchange(nameof(SleepCost), item.SleepCost);
            item.SleepCost1 = (ZalreRen.Models.InventoryModels.PlayerInventoryItem)ex.Exchange(nameof(SleepCost1), item.SleepCost1);
            item.SleepCost2 = (ZalreRen.Models.InventoryModels.PlayerInventoryItem)ex.Exchange(nameof(SleepCost2), item.SleepCost2);
            item.Health = (Int32)ex.Exchange(nameof(Health), item.Health);
            item.Health1 = (Int32)ex.Exchange(nameof(Health1), item.Health1);
            item.Health2 = (Int32)ex.Exchange(nameof(Health2), item.Health2);
            item.Stamina = (Int32)ex.Exchange(nameof(Stamina), item.Stamina);
            item.Stamina1 = (Int32)ex.Exchange(nameof(Stamina1), item.Stamina1);
            item.Stamina2 = (Int32)ex.Exchange(nameof(Stamina2), item.Stamina2);
            // Lists are handed over whole, and the returned list replaces the field, so after an
            // exchange the field may hold a different list instance.
            item.SleepDescPool = (List<SleepDescPoolCell>)ex.Exchange(nameof(SleepDescPool), item.SleepDescPool);
            item.City = (String)ex.Exchange(nameof(City), item.City);
            item.IsCanBack = (Boolean)ex.Exchange(nameof(IsCanBack), item.IsCanBack);
            item.BackPos = (ZalreRen.Models.MapModels.MapKeyPosInfo)ex.Exchange(nameof(BackPos), item.BackPos);
            item.BackDialogPool = (List<DialogPoolCell>)ex.Exchange(nameof(BackDialogPool), item.BackDialogPool);
            item.BackStaminDialogPool = (List<DialogPoolCell>)ex.Exchange(nameof(BackStaminDialogPool), item.BackStaminDialogPool);
        }
    }
}
