/*
 * Dialog node naming a shop by string, which is looked up as a ShopInfo in the shared data
 * storage, as DialogSectShop does.
 */
using ZalreRen.Models.CoreModels;
namespace ZalreRen.Models.ViewModels
{
    public partial class DialogSectSkillShop : DialogBase
    {
        public string Shop;

        public ShopInfo GetShopObject()
        {
            return (Melvitor.DataStorage.GetObject(Shop, typeof(ShopInfo)) as ShopInfo);
        }
    }
}
