/*
 * Caches the latest PlayerShopDataCell per shop key and fires Rexes.ShopUpdate with that key
 * whenever a cell is stored. The dictionary is created on the first SetProto, so GetShop returns
 * null before then, for a null key or for an unknown key.
 */
using System.Collections.Generic;
using Melvitor.Rex;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.CoreModels;

public class ShopData
{

    public List<PlayerInventoryItem> soldItems = null;
    // 商店数据
    private Dictionary<string, PlayerShopDataCell> shopDic = null;

    public void SetProto(PlayerShopDataCell data)
    {
        if (data == null)
        {
            return;
        }
        if (shopDic == null)
        {
            shopDic = new Dictionary<string, PlayerShopDataCell>();            
        }
        // A cell whose Info is already cached replaces the old one; null data returns earlier
        // without raising the event.
        if (shopDic.ContainsKey(data.Info))
        {
            shopDic[data.Info] = data;
        }
        else
        {
            shopDic.Add(data.Info, data);
        }
        Rexes.ShopUpdate.Invoke(data.Info);
    }

    /// <summary>
    /// get shop info by shop name
    /// </summary>
    /// <param name="shopKey"></param>
    /// <returns></returns>
    public PlayerShopDataCell GetShop(string shopKey)
    {
        PlayerShopDataCell result;
        if (shopDic == null || shopKey == null)
        {
            return null;
        }
        shopDic.TryGetValue(shopKey, out result);
        return result;
    }
}
