/*
 * Holds a market's item list together with an int stamp named LastRefreshTime, plus the static
 * routines that read and write it as Melvitor data nodes, deep-clone it, compare it and pass it
 * through an IExchange. Each ShopList cell is handled by the core model formatter's
 * PlayerCityShopDataCell type info.
 */
using Melvitor;
using System;
using System.Collections.Generic;
using System.Linq;
using ZalreRen.Models.CoreModels;

namespace ZalreRen.Models.CityModel
{
    /// <summary>
    /// 城市商品信息
    /// </summary>
    public class CityMarketItem
    {
        // 最后一次刷新时间
        public int LastRefreshTime;
        // 商品列表
        public List<PlayerCityShopDataCell> ShopList = new List<PlayerCityShopDataCell>();
        /// <summary>
        /// Reads LastRefreshTime and then appends one cell per child node under ShopList, so a node
        /// with no children gives an empty list.
        /// </summary>
        public static object ReadCityMarketItem(Melvitor.IDataReader reader)
        {
            CityMarketItem value = new CityMarketItem();
            value.LastRefreshTime = Melvitor.ObjectType.ReadInt32(reader.Node("LastRefreshTime"));
            foreach (IDataReader tempReader in reader.Nodes("ShopList"))
            {
                value.ShopList.Add((PlayerCityShopDataCell)ZalreRen.Models.CoreModels.CoreModelFormatter.PlayerCityShopDataCellTypeInfo.Read(tempReader));
            }
            return value;
        }
        public static void WriteCityMarketItem(Melvitor.IDataWriter writer, object value)
        {
            CityMarketItem tempValue = (CityMarketItem)value;
            if (tempValue == null)
                return;
            Melvitor.ObjectType.WriteInt32(writer.Node("LastRefreshTime"), tempValue.LastRefreshTime);
            // A null ShopList is written as an empty array, so reading it back gives an empty list
            // rather than null.
            if (tempValue.ShopList != null)
            {
                var arrayWriter = writer.Nodes("ShopList", tempValue.ShopList.Count);
                foreach (PlayerCityShopDataCell tempInfo in tempValue.ShopList)
                {
                    ZalreRen.Models.CoreModels.CoreModelFormatter.PlayerCityShopDataCellTypeInfo.Write(arrayWriter.Item(), tempInfo);
                }
                arrayWriter.Finish();
            }
            else
            {
                writer.Nodes("ShopList", 0).Finish();
            }
        }
        /// <summary>
        /// A null source gives a new empty CityMarketItem when autoNew is true and null otherwise;
        /// a given target is filled in place.
        /// </summary>
        public static object CloneCityMarketItem(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                    return new CityMarketItem();
                else
                    return null;
            }
            CityMarketItem tempSource = (CityMarketItem)source;
            CityMarketItem tempTarget = target != null ? (CityMarketItem)target : new CityMarketItem();
            tempTarget.LastRefreshTime = tempSource.LastRefreshTime;
            // The target keeps its own list object: it is cleared and refilled with clones of each
            // source cell.
            tempTarget.ShopList.Clear();
            foreach (var tempInfo in tempSource.ShopList)
            {
                tempTarget.ShopList.Add((PlayerCityShopDataCell)ZalreRen.Models.CoreModels.CoreModelFormatter.PlayerCityShopDataCellTypeInfo.Clone(tempInfo, null, autoNew));
            }
            return tempTarget;
        }
        public static bool ObjectEqualsCityMarketItem(object obj1, object obj2)
        {
            CityMarketItem temp1 = (CityMarketItem)obj1;
            CityMarketItem temp2 = (CityMarketItem)obj2;
            if (temp1 == null && temp2 == null)
                return true;
            else if (temp1 == null || temp2 == null)
                return false;
            if (temp1.LastRefreshTime != temp2.LastRefreshTime)
                return false;
            // The lists must have equal counts and equal cells at each index, so the same cells in
            // a different order compare as unequal.
            if (temp1.ShopList.Count != temp2.ShopList.Count)
                return false;
            for (int i = 0; i < temp1.ShopList.Count; i++)
            {
                if (!ZalreRen.Models.CoreModels.CoreModelFormatter.PlayerCityShopDataCellTypeInfo.ObjectEquals(temp1.ShopList[i], temp2.ShopList[i]))
                    return false;
            }
            return true;
        }
        public static void ExchangeCityMarketItem(object obj, Melvitor.IExchange ex)
        {
            CityMarketItem tempObj = (CityMarketItem)obj;
            if (tempObj == null)
                return;
            tempObj.LastRefreshTime = (int)ex.Exchange("LastRefreshTime", tempObj.LastRefreshTime);
            // ShopList takes whatever list the exchange returns, which can replace the existing
            // list instance.
            tempObj.ShopList = (List<PlayerCityShopDataCell>)ex.Exchange("ShopList", tempObj.ShopList);
        }
    }
}
