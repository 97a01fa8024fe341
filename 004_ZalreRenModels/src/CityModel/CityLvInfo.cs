/*
 * Holds one city's level entry and the static routines that read and write it as Melvitor data
 * nodes, deep-clone it, compare it and pass it through an IExchange. Read and Write use the same
 * fifteen node names in declaration order. The Gold, Reward and EmergencyShow lists are stored as
 * counted arrays. ShopCount, ShopDaySoldGoldUp, ShopSoldMax and the list items are handled by the
 * core, inventory and city formatter type infos. The City, ShopSoldOpen and TimberPile strings are
 * keys that the instance helpers resolve through Melvitor.DataStorage to CityInfo, FuncOpenInfo
 * and ZoneInfo records.
 */
using Melvitor;
using System;
using System.Collections.Generic;
using System.Linq;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.ZoneModel;

namespace ZalreRen.Models.CityModel
{
    /// <summary>
    /// 每座城计算信息
    /// </summary>
    public class CityLvInfo
    {
        // 城市名称
        public string City;
        // 等级
        public int Level;
        // 经验
        public int Exp;
        // 需要次数
        public int Times;
        // 需要金钱
        public List<PlayerInventoryItem> Gold = new List<PlayerInventoryItem>();
        // 城市增加经验
        public int AddExp;
        // 领取奖励
        public List<PlayerInventoryItem> Reward = new List<PlayerInventoryItem>();
        // 商阁数量
        public NumRangeInfo ShopCount;
        // 升级商阁加成
        public PlayerInventoryItem ShopDaySoldGoldUp;
        // 单天商阁出售金额上限
        public PlayerInventoryItem ShopSoldMax;
        // 随商阁开启检定方式
        public string ShopSoldOpen;
        // 繁荣度每日上限
        public int ProsperousLimit;
        // 紧急伐木
        public List<EmergencyShow> EmergencyShow = new List<EmergencyShow>();
        // 木材堆
        public string TimberPile;
        // 酒店升级距离
        public int HotelDis;

        /// <summary>
        /// Resolves City as a key in Melvitor.DataStorage; null when no CityInfo is stored under it.
        /// </summary>
        public CityInfo GetCityObject()
        {
            return Melvitor.DataStorage.GetObject(City, typeof(CityInfo)) as ZalreRen.Models.CityModel.CityInfo;
        }
        /// <summary>
        /// Resolves the ShopSoldOpen key in Melvitor.DataStorage as a FuncOpenInfo; the as cast
        /// gives null when the lookup returns null or an object of another type.
        /// </summary>
        public FuncOpenInfo GetShopSoldOpenObject()
        {
            return Melvitor.DataStorage.GetObject(ShopSoldOpen, typeof(FuncOpenInfo)) as ZalreRen.Models.CoreModels.FuncOpenInfo;
        }
        /// <summary>
        /// Resolves the TimberPile key in Melvitor.DataStorage as a ZoneInfo, with the same null
        /// result when the lookup returns nothing or a different type.
        /// </summary>
        public ZoneInfo GetTimberPileObject()
        {
            return Melvitor.DataStorage.GetObject(TimberPile, typeof(ZoneInfo)) as ZalreRen.Models.ZoneModel.ZoneInfo;
        }
        /// <summary>
        /// Builds a new CityLvInfo from the child nodes named after its fields, the same names
        /// WriteCityLvInfo uses; a name changed on one side only makes the other side miss that
        /// node.
        /// </summary>
        public static object ReadCityLvInfo(Melvitor.IDataReader reader)
        {
            CityLvInfo value = new CityLvInfo();
            value.City = Melvitor.ObjectType.ReadString(reader.Node("City"));
            value.Level = Melvitor.ObjectType.ReadInt32(reader.Node("Level"));
            value.Exp = Melvitor.ObjectType.ReadInt32(reader.Node("Exp"));
            value.Times = Melvitor.ObjectType.ReadInt32(reader.Node("Times"));
            // Every child node under Gold is parsed by the inventory formatter into one
            // PlayerInventoryItem and appended. Reward below works the same way, so each list is
            // exactly as long as its child node count.
            foreach (IDataReader tempReader in reader.Nodes("Gold"))
            {
                value.Gold.Add((PlayerInventoryItem)ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Read(tempReader));
            }
            value.AddExp = Melvitor.ObjectType.ReadInt32(reader.Node("AddExp"));
            foreach (IDataReader tempReader in reader.Nodes("Reward"))
            {
                value.Reward.Add((PlayerInventoryItem)ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Read(tempReader));
            }
            // ShopCount is a NumRangeInfo, and the core model formatter reads it as a whole from
            // its node.
            value.ShopCount = (NumRangeInfo)ZalreRen.Models.CoreModels.CoreModelFormatter.NumRangeInfoTypeInfo.Read(reader.Node("ShopCount"));
            // ShopDaySoldGoldUp and ShopSoldMax are single PlayerInventoryItem records, not lists,
            // so each one is read straight from its own node.
            value.ShopDaySoldGoldUp = (PlayerInventoryItem)ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Read(reader.Node("ShopDaySoldGoldUp"));
            value.ShopSoldMax = (PlayerInventoryItem)ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Read(reader.Node("ShopSoldMax"));
            value.ShopSoldOpen = Melvitor.ObjectType.ReadString(reader.Node("ShopSoldOpen"));
            value.ProsperousLimit = Melvitor.ObjectType.ReadInt32(reader.Node("ProsperousLimit"));
            foreach (IDataReader tempReader in reader.Nodes("EmergencyShow"))
            {
                value.EmergencyShow.Add((EmergencyShow)CityModelFormatter.EmergencyShowTypeInfo.Read(tempReader));
            }
            value.TimberPile = Melvitor.ObjectType.ReadString(reader.Node("TimberPile"));
            value.HotelDis = Melvitor.ObjectType.ReadInt32(reader.Node("HotelDis"));
            return value;
        }
        /// <summary>
        /// Writes a CityLvInfo as named child nodes in the order ReadCityLvInfo reads them; a null
        /// value returns without writing anything.
        /// </summary>
        public static void WriteCityLvInfo(Melvitor.IDataWriter writer, object value)
        {
            CityLvInfo tempValue = (CityLvInfo)value;
            if (tempValue == null)
                return;
            Melvitor.ObjectType.WriteString(writer.Node("City"), tempValue.City);
            Melvitor.ObjectType.WriteInt32(writer.Node("Level"), tempValue.Level);
            Melvitor.ObjectType.WriteInt32(writer.Node("Exp"), tempValue.Exp);
            Melvitor.ObjectType.WriteInt32(writer.Node("Times"), tempValue.Times);
            // A null Gold list is still written as a zero-length array, so reading it back gives
            // an empty list rather than null.
            if (tempValue.Gold != null)
            {
                // The declared count comes from the same list the loop then walks, so the number
                // of Item() calls matches it before Finish() closes the array.
                var arrayWriter = writer.Nodes("Gold", tempValue.Gold.Count);
                foreach (PlayerInventoryItem tempInfo in tempValue.Gold)
                {
                    ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Write(arrayWriter.Item(), tempInfo);
                }
                arrayWriter.Finish();
            }
            else
            {
                writer.Nodes("Gold", 0).Finish();
            }
            Melvitor.ObjectType.WriteInt32(writer.Node("AddExp"), tempValue.AddExp);
            if (tempValue.Reward != null)
            {
                var arrayWriter = writer.Nodes("Reward", tempValue.Reward.Count);
                foreach (PlayerInventoryItem tempInfo in tempValue.Reward)
                {
                    ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Write(arrayWriter.Item(), tempInfo);
                }
                arrayWriter.Finish();
            }
            else
            {
                writer.Nodes("Reward", 0).Finish();
            }
            // Single nested records are handed to their formatters as they are, including a null
            // value, and how that null is written is up to the formatter.
            ZalreRen.Models.CoreModels.CoreModelFormatter.NumRangeInfoTypeInfo.Write(writer.Node("ShopCount"), tempValue.ShopCount);
            ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Write(writer.Node("ShopDaySoldGoldUp"), tempValue.ShopDaySoldGoldUp);
            ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Write(writer.Node("ShopSoldMax"), tempValue.ShopSoldMax);
            Melvitor.ObjectType.WriteString(writer.Node("ShopSoldOpen"), tempValue.ShopSoldOpen);
            Melvitor.ObjectType.WriteInt32(writer.Node("ProsperousLimit"), tempValue.ProsperousLimit);
            if (tempValue.EmergencyShow != null)
            {
                var arrayWriter = writer.Nodes("EmergencyShow", tempValue.EmergencyShow.Count);
                foreach (EmergencyShow tempInfo in tempValue.EmergencyShow)
                {
                    CityModelFormatter.EmergencyShowTypeInfo.Write(arrayWriter.Item(), tempInfo);
                }
                arrayWriter.Finish();
            }
            else
            {
                writer.Nodes("EmergencyShow", 0).Finish();
            }
            Melvitor.ObjectType.WriteString(writer.Node("TimberPile"), tempValue.TimberPile);
            Melvitor.ObjectType.WriteInt32(writer.Node("HotelDis"), tempValue.HotelDis);
        }
        /// <summary>
        /// Deep-copies source into target, or into a new CityLvInfo when target is null, and
        /// returns the filled object. A null source returns a new empty CityLvInfo if autoNew is
        /// set, otherwise null.
        /// </summary>
        public static object CloneCityLvInfo(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                    return new CityLvInfo();
                else
                    return null;
            }
            CityLvInfo tempSource = (CityLvInfo)source;
            // When a target is given it is filled in place and returned, so the caller's reference
            // and the return value are the same object.
            CityLvInfo tempTarget = target != null ? (CityLvInfo)target : new CityLvInfo();
            tempTarget.City = tempSource.City;
            tempTarget.Level = tempSource.Level;
            tempTarget.Exp = tempSource.Exp;
            tempTarget.Times = tempSource.Times;
            // The target's Gold list is cleared and then refilled with clones, so it ends with
            // exactly the source's items. For example, a target with five items cloned from a
            // source with two keeps two.
            tempTarget.Gold.Clear();
            foreach (var tempInfo in tempSource.Gold)
            {
                tempTarget.Gold.Add((PlayerInventoryItem)ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Clone(tempInfo, null, autoNew));
            }
            tempTarget.AddExp = tempSource.AddExp;
            tempTarget.Reward.Clear();
            foreach (var tempInfo in tempSource.Reward)
            {
                tempTarget.Reward.Add((PlayerInventoryItem)ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Clone(tempInfo, null, autoNew));
            }
            // ShopCount and the two PlayerInventoryItem fields are cloned with a null target, so
            // the target's existing instances are not passed to the clone calls; autoNew is
            // forwarded.
            tempTarget.ShopCount = (NumRangeInfo)ZalreRen.Models.CoreModels.CoreModelFormatter.NumRangeInfoTypeInfo.Clone(tempSource.ShopCount, null, autoNew);
            tempTarget.ShopDaySoldGoldUp = (PlayerInventoryItem)ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Clone(tempSource.ShopDaySoldGoldUp, null, autoNew);
            tempTarget.ShopSoldMax = (PlayerInventoryItem)ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Clone(tempSource.ShopSoldMax, null, autoNew);
            tempTarget.ShopSoldOpen = tempSource.ShopSoldOpen;
            tempTarget.ProsperousLimit = tempSource.ProsperousLimit;
            tempTarget.EmergencyShow.Clear();
            foreach (var tempInfo in tempSource.EmergencyShow)
            {
                // Each EmergencyShow entry is cloned separately, so later edits to the source
                // entries do not reach the target's list.
                tempTarget.EmergencyShow.Add((EmergencyShow)CityModelFormatter.EmergencyShowTypeInfo.Clone(tempInfo, null, autoNew));
            }
            tempTarget.TimberPile = tempSource.TimberPile;
            tempTarget.HotelDis = tempSource.HotelDis;
            return tempTarget;
        }
        /// <summary>
        /// Compares two CityLvInfo objects field by field in declaration order and stops at the
        /// first mismatch; two nulls are equal and a single null is not.
        /// </summary>
        public static bool ObjectEqualsCityLvInfo(object obj1, object obj2)
        {
            CityLvInfo temp1 = (CityLvInfo)obj1;
            CityLvInfo temp2 = (CityLvInfo)obj2;
            if (temp1 == null && temp2 == null)
                return true;
            else if (temp1 == null || temp2 == null)
                return false;
            if (temp1.City != temp2.City)
                return false;
            if (temp1.Level != temp2.Level)
                return false;
            if (temp1.Exp != temp2.Exp)
                return false;
            if (temp1.Times != temp2.Times)
                return false;
            // The counts must match before the indexed loop runs, and that check also keeps
            // temp2.Gold[i] in range. Items are matched by position, so a reordered Gold list
            // compares as different.
            if (temp1.Gold.Count != temp2.Gold.Count)
                return false;
            for (int i = 0; i < temp1.Gold.Count; i++)
            {
                if (!ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.ObjectEquals(temp1.Gold[i], temp2.Gold[i]))
                    return false;
            }
            if (temp1.AddExp != temp2.AddExp)
                return false;
            if (temp1.Reward.Count != temp2.Reward.Count)
                return false;
            for (int i = 0; i < temp1.Reward.Count; i++)
            {
                if (!ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.ObjectEquals(temp1.Reward[i], temp2.Reward[i]))
                    return false;
            }
            // Single nested records are compared through their formatters' ObjectEquals rather
            // than by reference, so two separate but equal ShopCount objects can pass.
            if (!ZalreRen.Models.CoreModels.CoreModelFormatter.NumRangeInfoTypeInfo.ObjectEquals(temp1.ShopCount, temp2.ShopCount))
                return false;
            if (!ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.ObjectEquals(temp1.ShopDaySoldGoldUp, temp2.ShopDaySoldGoldUp))
                return false;
            if (!ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.ObjectEquals(temp1.ShopSoldMax, temp2.ShopSoldMax))
                return false;
            // ShopSoldOpen, TimberPile and City are compared as key strings with ordinary string
            // equality; the records they point to are not loaded or compared.
            if (temp1.ShopSoldOpen != temp2.ShopSoldOpen)
                return false;
            if (temp1.ProsperousLimit != temp2.ProsperousLimit)
                return false;
            if (temp1.EmergencyShow.Count != temp2.EmergencyShow.Count)
                return false;
            for (int i = 0; i < temp1.EmergencyShow.Count; i++)
            {
                if (!CityModelFormatter.EmergencyShowTypeInfo.ObjectEquals(temp1.EmergencyShow[i], temp2.EmergencyShow[i]))
                    return false;
            }
            if (temp1.TimberPile != temp2.TimberPile)
                return false;
            if (temp1.HotelDis != temp2.HotelDis)
                return false;
            return true;
        }
        /// <summary>
        /// Sends each field through the IExchange under its name with its current value and stores
        /// the result cast to the field's type; a null object is ignored.
        /// </summary>
        public static void ExchangeCityLvInfo(object obj, Melvitor.IExchange ex)
        {
            CityLvInfo tempObj = (CityLvInfo)obj;
            if (tempObj == null)
                return;
            tempObj.City = (string)ex.Exchange("City", tempObj.City);
            tempObj.Level = (int)ex.Exchange("Level", tempObj.Level);
            tempObj.Exp = (int)ex.Exchange("Exp", tempObj.Exp);
            tempObj.Times = (int)ex.Exchange("Times", tempObj.Times);
            // The list and nested record fields are assigned whatever object the exchange returns,
            // so the field may end up holding a different instance than before.
            tempObj.Gold = (List<PlayerInventoryItem>)ex.Exchange("Gold", tempObj.Gold);
            tempObj.AddExp = (int)ex.Exchange("AddExp", tempObj.AddExp);
            tempObj.Reward = (List<PlayerInventoryItem>)ex.Exchange("Reward", tempObj.Reward);
            tempObj.ShopCount = (NumRangeInfo)ex.Exchange("ShopCount", tempObj.ShopCount);
            tempObj.ShopDaySoldGoldUp = (PlayerInventoryItem)ex.Exchange("ShopDaySoldGoldUp", tempObj.ShopDaySoldGoldUp);
            tempObj.ShopSoldMax = (PlayerInventoryItem)ex.Exchange("ShopSoldMax", tempObj.ShopSoldMax);
            tempObj.ShopSoldOpen = (string)ex.Exchange("ShopSoldOpen", tempObj.ShopSoldOpen);
            tempObj.ProsperousLimit = (int)ex.Exchange("ProsperousLimit", tempObj.ProsperousLimit);
            tempObj.EmergencyShow = (List<EmergencyShow>)ex.Exchange("EmergencyShow", tempObj.EmergencyShow);
            tempObj.TimberPile = (string)ex.Exchange("TimberPile", tempObj.TimberPile);
            tempObj.HotelDis = (int)ex.Exchange("HotelDis", tempObj.HotelDis);
        }
    }
}
