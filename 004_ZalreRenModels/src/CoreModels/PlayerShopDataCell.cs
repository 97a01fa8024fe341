/*
 * Caches one exchange category: Info is a key that DataStorage resolves to a ShopInfo, and
 * ShopItemList holds the traded items. Static routines read and write the cell as named nodes,
 * copy it, compare it and exchange it. Each list element is delegated to
 * CoreModelFormatter.ShopItemDataTypeInfo, so the element layout and element equality are defined
 * there.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melvitor;

namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// 交易所某类Cell的道具缓存
    /// </summary>
    public class PlayerShopDataCell
    {
        /// <summary>
        /// 类缓存信息
        /// </summary>
        public string Info;

        /// <summary>
        /// 类交易道具组
        /// </summary>
        public List<ShopItemData> ShopItemList = new List<ShopItemData>();


        /// <summary>
        /// Looks up Info through DataStorage.GetObject on every call. The as cast yields null
        /// whenever the returned object is not a ShopInfo, so callers must handle null.
        /// </summary>
        public ShopInfo GetInfoObject()
        {
            return DataStorage.GetObject(Info, typeof(ShopInfo)) as ShopInfo;
        }

        /// <summary>
        /// Reads Info and then appends one ShopItemData per child node of ShopItemList, each read
        /// by the shared type info.
        /// </summary>
        public static object ReadPlayerShopDataCell(IDataReader reader)
        {
            PlayerShopDataCell cell = new PlayerShopDataCell();
            cell.Info = ObjectType.ReadString(reader.Node("Info"));
            foreach (IDataReader node in reader.Nodes("ShopItemList"))
            {
                cell.ShopItemList.Add((ShopItemData)CoreModelFormatter.ShopItemDataTypeInfo.Read(node));
            }
            return cell;
        }

        public static void WritePlayerShopDataCell(IDataWriter writer, object value)
        {
            PlayerShopDataCell cell = (PlayerShopDataCell)value;
            if (cell == null)
            {
                return;
            }

            ObjectType.WriteString(writer.Node("Info"), cell.Info);
            // A null list is written as a zero-length array and reads back empty; otherwise the
            // declared count equals the items written.
            if (cell.ShopItemList != null)
            {
                IDataArrayWriter array = writer.Nodes("ShopItemList", cell.ShopItemList.Count);
                foreach (ShopItemData shopItem in cell.ShopItemList)
                {
                    CoreModelFormatter.ShopItemDataTypeInfo.Write(array.Item(), shopItem);
                }
                array.Finish();
            }
            else
            {
                writer.Nodes("ShopItemList", 0).Finish();
            }
        }

        /// <summary>
        /// The Info string reference is assigned directly. Each element is cloned with a null
        /// target and the caller's autoNew flag, so no existing destination element is reused. The
        /// list on dest is cleared first, so dest keeps its own list object.
        /// </summary>
        public static object ClonePlayerShopDataCell(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new PlayerShopDataCell() : null;
            }

            PlayerShopDataCell src = (PlayerShopDataCell)source;
            PlayerShopDataCell dest = target != null ? (PlayerShopDataCell)target : new PlayerShopDataCell();
            dest.Info = src.Info;
            dest.ShopItemList.Clear();
            foreach (ShopItemData shopItem in src.ShopItemList)
            {
                dest.ShopItemList.Add((ShopItemData)CoreModelFormatter.ShopItemDataTypeInfo.Clone(shopItem, null, autoNew));
            }
            return dest;
        }

        /// <summary>
        /// Info compares by string value; the lists must have equal length, and each pair of
        /// elements at the same index must satisfy the type info's equality.
        /// </summary>
        public static bool ObjectEqualsPlayerShopDataCell(object obj1, object obj2)
        {
            PlayerShopDataCell left = (PlayerShopDataCell)obj1;
            PlayerShopDataCell right = (PlayerShopDataCell)obj2;
            if (left == null && right == null)
            {
                return true;
            }
            if (left == null || right == null)
            {
                return false;
            }
            if (left.Info != right.Info) return false;
            if (left.ShopItemList.Count != right.ShopItemList.Count) return false;
            for (int i = 0; i < left.ShopItemList.Count; i++)
            {
                if (!CoreModelFormatter.ShopItemDataTypeInfo.ObjectEquals(left.ShopItemList[i], right.ShopItemList[i])) return false;
            }
            return true;
        }

        /// <summary>
        /// Info and ShopItemList are replaced by the cast results of ex.
        /// </summary>
        public static void ExchangePlayerShopDataCell(object obj, IExchange ex)
        {
            PlayerShopDataCell cell = (PlayerShopDataCell)obj;
            if (cell == null)
            {
                return;
            }

            cell.Info = (string)ex.Exchange("Info", cell.Info);
            cell.ShopItemList = (List<ShopItemData>)ex.Exchange("ShopItemList", cell.ShopItemList);
        }
    }

}
