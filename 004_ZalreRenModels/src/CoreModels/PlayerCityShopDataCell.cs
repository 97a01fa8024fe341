/*
 * Holds a saved shop's state: a key for its shop definition plus two ordered item lists. It also
 * supplies the static read, write, clone, equality and exchange routines that a serializer calls
 * for this type. Each routine walks Info, then ShopItemList, then BuyoutShopItemList, and hands
 * every element to the matching CoreModelFormatter type info, so the node names in reading and
 * writing must stay identical. Writing turns a null list into an empty array node, so a round trip
 * gives empty lists rather than null. Both lists are initialised inline, so readers and clones can
 * append without null checks.
 */
using Melvitor;
using System;
using System.Collections.Generic;
using System.Linq;
using ZalreRen.Models.CityModel;

namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// 存档商店数据
    /// </summary>
	public class PlayerCityShopDataCell
    {
        /// <summary>
        /// Key passed to DataStorage to find the shop definition; equality compares it by string
        /// content.
        /// </summary>
        public string Info;
        public List<CityShopItemData> ShopItemList = new List<CityShopItemData>();
        public List<CityShopBuyoutItemData> BuyoutShopItemList = new List<CityShopBuyoutItemData>();

        /// <summary>
        /// The as-cast yields null instead of throwing when the object stored under Info is not a
        /// CityShopInfo.
        /// </summary>
        public CityShopInfo GetInfoObject()
        {
            return DataStorage.GetObject(Info, typeof(CityShopInfo)) as CityShopInfo;
        }

        public static object ReadPlayerCityShopDataCell(IDataReader reader)
        {
            // A fresh cell starts with empty lists, so each node read is appended in its stored
            // order.
            PlayerCityShopDataCell cell = new PlayerCityShopDataCell();
            cell.Info = ObjectType.ReadString(reader.Node("Info"));
            foreach (IDataReader itemReader in reader.Nodes("ShopItemList"))
            {
                cell.ShopItemList.Add((CityShopItemData)CoreModelFormatter.CityShopItemDataTypeInfo.Read(itemReader));
            }
            foreach (IDataReader itemReader in reader.Nodes("BuyoutShopItemList"))
            {
                cell.BuyoutShopItemList.Add((CityShopBuyoutItemData)CoreModelFormatter.CityShopBuyoutItemDataTypeInfo.Read(itemReader));
            }
            return cell;
        }

        public static void WritePlayerCityShopDataCell(IDataWriter writer, object value)
        {
            PlayerCityShopDataCell cell = (PlayerCityShopDataCell)value;
            // A null value writes no nodes at all and leaves the writer untouched.
            if (cell == null)
            {
                return;
            }

            ObjectType.WriteString(writer.Node("Info"), cell.Info);

            if (cell.ShopItemList != null)
            {
                // The array writer is sized up front from Count and is closed with Finish after
                // one Item call per element.
                IDataArrayWriter arrayWriter = writer.Nodes("ShopItemList", cell.ShopItemList.Count);
                foreach (CityShopItemData item in cell.ShopItemList)
                {
                    CoreModelFormatter.CityShopItemDataTypeInfo.Write(arrayWriter.Item(), item);
                }
                arrayWriter.Finish();
            }
            else
            {
                // A null list is still written as a zero-length array, so the node exists for the
                // reader.
                writer.Nodes("ShopItemList", 0).Finish();
            }

            if (cell.BuyoutShopItemList != null)
            {
                IDataArrayWriter arrayWriter = writer.Nodes("BuyoutShopItemList", cell.BuyoutShopItemList.Count);
                foreach (CityShopBuyoutItemData item in cell.BuyoutShopItemList)
                {
                    CoreModelFormatter.CityShopBuyoutItemDataTypeInfo.Write(arrayWriter.Item(), item);
                }
                arrayWriter.Finish();
            }
            else
            {
                writer.Nodes("BuyoutShopItemList", 0).Finish();
            }
        }

        public static object ClonePlayerCityShopDataCell(object source, object target, bool autoNew)
        {
            // With no source, autoNew chooses between a blank cell and null, and the target is not
            // touched in either case.
            if (source == null)
            {
                return autoNew ? new PlayerCityShopDataCell() : null;
            }

            PlayerCityShopDataCell from = (PlayerCityShopDataCell)source;
            // A supplied target is reused, which is why its lists are cleared before copying:
            // otherwise stale items would remain ahead of the copied ones.
            PlayerCityShopDataCell to = target != null ? (PlayerCityShopDataCell)target : new PlayerCityShopDataCell();
            to.Info = from.Info;
            to.ShopItemList.Clear();
            foreach (CityShopItemData item in from.ShopItemList)
            {
                // Each element is cloned with a null target, so no element object from the old
                // target list is reused.
                to.ShopItemList.Add((CityShopItemData)CoreModelFormatter.CityShopItemDataTypeInfo.Clone(item, null, autoNew));
            }
            to.BuyoutShopItemList.Clear();
            foreach (CityShopBuyoutItemData item in from.BuyoutShopItemList)
            {
                to.BuyoutShopItemList.Add((CityShopBuyoutItemData)CoreModelFormatter.CityShopBuyoutItemDataTypeInfo.Clone(item, null, autoNew));
            }
            return to;
        }

        public static bool ObjectEqualsPlayerCityShopDataCell(object obj1, object obj2)
        {
            PlayerCityShopDataCell left = (PlayerCityShopDataCell)obj1;
            PlayerCityShopDataCell right = (PlayerCityShopDataCell)obj2;
            if (left == null && right == null)
            {
                return true;
            }
            if (left == null || right == null)
            {
                return false;
            }
            // String != compares content, so two distinct string instances with the same text
            // still match.
            if (left.Info != right.Info)
            {
                return false;
            }
            // The lists must match in length and element by element in order, so the same items in
            // a different order compare as unequal.
            if (left.ShopItemList.Count != right.ShopItemList.Count)
            {
                return false;
            }
            for (int i = 0; i < left.ShopItemList.Count; i++)
            {
                if (!CoreModelFormatter.CityShopItemDataTypeInfo.ObjectEquals(left.ShopItemList[i], right.ShopItemList[i]))
                {
                    return false;
                }
            }
            if (left.BuyoutShopItemList.Count != right.BuyoutShopItemList.Count)
            {
                return false;
            }
            for (int i = 0; i < left.BuyoutShopItemList.Count; i++)
            {
                if (!CoreModelFormatter.CityShopBuyoutItemDataTypeInfo.ObjectEquals(left.BuyoutShopItemList[i], right.BuyoutShopItemList[i]))
                {
                    return false;
                }
            }
            return true;
        }

        public static void ExchangePlayerCityShopDataCell(object obj, IExchange ex)
        {
            PlayerCityShopDataCell cell = (PlayerCityShopDataCell)obj;
            if (cell == null)
            {
                return;
            }

            // Each field is replaced with whatever the exchange returns, so the lists may
            // afterwards be different instances than before.
            cell.Info = (string)ex.Exchange("Info", cell.Info);
            cell.ShopItemList = (List<CityShopItemData>)ex.Exchange("ShopItemList", cell.ShopItemList);
            cell.BuyoutShopItemList = (List<CityShopBuyoutItemData>)ex.Exchange("BuyoutShopItemList", cell.BuyoutShopItemList);
        }
	}

	
	
}
