/*
 * Shows the shop chosen by OpenParam.ShopKey: its items packed into a grid, up to six sold items,
 * and a bag panel. Open checks the key and opens the Bag. It sets isCanSold from the shop's city
 * unlock state, which picks the background and sold-info block. When the show animation ends, Init
 * maps BgGrids children to grid cells in posDic, and UpdateDisplay fills the grid. UpdateDisplay
 * recycles the pooled views, keeps the items whose city-level and quest conditions pass, and
 * places them smallest first into free cells tracked in posLog. ShopUpdate events for this key and
 * every SoldUpdate event rerun UpdateDisplay.
 */
using DG.Tweening;
using Melvitor.Rex;
using Melvitor.UnityRex;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen.ClientHelper;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.QuestModels;
using ZalreRen.Protocols;

namespace ZalreRenPanel
{
    public class ShopPanel : BasePanel
    {
        public static new string Name = "Panel_Shop";

        public Image BgImg;
        public Transform BgGrids;
        public Transform BgGrids2;
        public Transform ItemGrids;
        public Transform ItemGrids2;
        public GameObject ShopItem;
        public GameObject SoldItem;
        public ShopBagPanel Bag;
        public Text TitleTxt;
        public GameObject SoldInfoObj;
        public Sprite BgSpr1;
        public Sprite BgSpr2;
        public Image SoldRewardImg;
        public Text SoldRewardLimitTxt;
        public Button SoldBtn;
        public Button HelpBtn;
        /// <summary>
        /// Maps a grid cell (column, line) to the local position of the BgGrids child at that cell;
        /// it is rebuilt by each Init.
        /// </summary>
        private Dictionary<Vector2Int, Vector3> posDic;

        private List<ShopItemView> shopItems;
        private List<SoldItemView> soldItems;
        /// <summary>
        /// Cells already taken by placed items during one UpdateDisplay pass; the list is cleared
        /// at the start of each pass.
        /// </summary>
        private List<Vector2Int> posLog = new List<Vector2Int>();

        private string ShopKey = "";

        private bool isCanSold = false;

        /// <summary>
        /// Upper bound on how many sold entries are shown.
        /// </summary>
        private readonly int SOLDMAX = 6;

        protected override void Awake()
        {
            base.Awake();
        }

        private void Init()
        {
            // constraintCount is used as the number of cells per line. Child i maps to key (i %
            // rowNum, i / rowNum); with 5 per line, child 7 becomes (2,1).
            int rowNum = BgGrids.GetComponent<GridLayoutGroup>().constraintCount;
            int totalNum = BgGrids.childCount;
            // A new dictionary each time, so repeated Init calls don't hit duplicate-key errors in
            // Add.
            posDic = new Dictionary<Vector2Int, Vector3>();
            for (int i = 0;i< totalNum;i++)
            {
                // The last rowNum children form the final line. They are hidden when selling is
                // unlocked and shown otherwise, so Init relies on the isCanSold set in Open.
                if (i >= totalNum - rowNum)
                {
                    BgGrids.GetChild(i).gameObject.SetActive(!isCanSold);
                }
                var trans = BgGrids.GetChild(i);
                posDic.Add(new Vector2Int(i % rowNum, i / rowNum), trans.localPosition);
            }
            Bag.SetSellCan(isCanSold);
        }

        public override void AddListeners()
        {
            base.AddListeners();
            // Only updates for this panel's ShopKey trigger a redraw; SoldUpdate below redraws for
            // any sale.
            Listeners += Rexes.ShopUpdate.AsRexListener().Subscribe(o => 
            {
                if (o.Arg1.Equals(ShopKey))
                {
                    UpdateDisplay();
                }
            });
            Listeners += Rexes.SoldUpdate.AsRexListener().Subscribe(_ =>
            {
                UpdateDisplay();
            });
            // Both SoldBtn and HelpBtn open the same city stock panel.
            Listeners += SoldBtn.AsRexListener().Subscribe(_ =>
            {
                UIManager.Instance.Show(ShopCityInfoPanel.Name);
            });
            Listeners += HelpBtn.AsRexListener().Subscribe(_ =>
            {
                UIManager.Instance.Show(ShopCityInfoPanel.Name);
            });
        }

        public override void Open(OpenParam openParam = null)
        {
            base.Open(openParam);
            // Without a shop key there is nothing to show, so the panel closes at once.
            if (openParam == null || openParam.ShopKey == null)
            {
                Close();
                return;
            }
            ShopKey = openParam.ShopKey;
            Bag.Open(openParam);

            var shopInfo = Data.Shop.GetShop(ShopKey);
            // An unknown shop returns before isCanSold and the background are set, so those keep
            // their values from the previous open.
            if(shopInfo == null)
            {
                return;
            }
            if(shopInfo.GetInfoObject().GetCityObject() != null)
            {
                var city = Data.GetCityData(shopInfo.GetInfoObject().City);
                //判断开放
                if (city != null && Data.functionOpenMgr.GetOpenPointState(city.GetLvInfo().GetShopSoldOpenObject().OpenPoints)) 
                {
                    isCanSold = true;
                    TextureLoadHelper.SetSprite(SoldRewardImg, ResHelper.GetItemIconResPath(city.GetLvInfo().ShopSoldMax.GetItemObject().ResourcePath));
                }
                else
                {
                    isCanSold = false;
                }
            }
            else
            {
                isCanSold = false;
            }
            BgImg.sprite = isCanSold ? BgSpr2 : BgSpr1;
            BgImg.SetNativeSize();
            SoldInfoObj.SetActive(isCanSold);
        }

        protected override void OnShowEndCall()
        {
            base.OnShowEndCall();
            Init();
            UpdateDisplay();
        }

        public override void UpdateDisplay()
        {
            base.UpdateDisplay();
            // Clearing also creates shopItems on the first call, which the Add calls below rely
            // on.
            ClearShopItemList();//清除已生成的子对象
            var currentShopInfo = Data.Shop.GetShop(ShopKey);
            if (currentShopInfo == null)
            {
                return;
            }
            TitleTxt.text = currentShopInfo.GetInfoObject().Title;
            if (isCanSold)
            {
                var city = Data.GetCityData(currentShopInfo.GetInfoObject().City);
                // This branch assumes the city still resolves, as it did when Open set isCanSold.
                SoldRewardLimitTxt.text = city.ShopSoldLimit.ToString();
            }

            var itemDataList = currentShopInfo.ShopItemList;
            // Occupancy must be reset before any item is placed, or the cells from the previous
            // pass would block every slot.
            posLog.Clear();
            //生成商店物品的子对象
            for (int i = 0; i < itemDataList.Count; i++)
            {
                ShopItemData shopItemData = itemDataList[i];
                //是否满足条件
                ShopItem shopItem = shopItemData.Info;
                bool isLegal = true;
                // A non-empty city list passes if any entry's city exists with Lv in the inclusive
                // range LvMin to LvMax. For example, with limits A 1–3 and B 5–9, A at level 4 and
                // B at level 6 pass through B. An empty list sets no city condition.
                if (shopItem.WeightCityLimit.Count > 0)
                {
                    isLegal = false;
                    for (int j = 0; j < shopItem.WeightCityLimit.Count; j++)
                    {
                        ShopItemCityLvLimitInfo limit = shopItem.WeightCityLimit[j];
                        var city = Data.GetCityData(limit.City);
                        if(city != null && city.Lv >= limit.LvMin && city.Lv <= limit.LvMax)
                        {
                            isLegal = true;
                            break;
                        }
                    }
                }

                // Every listed quest must exist and have its reward collected; the first one that
                // fails rejects the item.
                if (isLegal && shopItem.WeightQuestFinishLimit.Count > 0)
                {
                    for (int j = 0; j < shopItem.WeightQuestFinishLimit.Count; j++)
                    {
                        PlayerQuest quest = Data.Task.GetQuestData(shopItem.WeightQuestFinishLimit[j]);
                        if (quest == null || !quest.IsGetReward)
                        {
                            isLegal = false;
                            break;
                        }
                    }
                }

                if (isLegal)
                {
                    var shopObj = ObjectPool.GetInstance().GetObj("ShopItemView", ShopItem);
                    shopObj.transform.SetParent(ItemGrids, false);
                    ShopItemView shopItemView = shopObj.GetComponent<ShopItemView>();
                    shopItemView.SetData(shopItemData);
                    // i is the index into the full ShopItemList, not the position among the items
                    // that passed the filter.
                    shopItemView.SetShop(ShopKey, i);
                    shopItems.Add(shopItemView);
                }
            }

            //根据大小排序
            var result = shopItems?.OrderBy(w => w.DisplayedData.Info.Item.GetItemObject().SlotW).ThenBy(h => h.DisplayedData.Info.Item.GetItemObject().SlotH).ToList();

            if (result != null)
            {
                foreach (var item in result)
                {
                    ShopItemView shopItemView = item.GetComponent<ShopItemView>();
                    SetObjPos(item.transform, shopItemView.GetSize());
                }
            }
            UpdateSoldDisplay();
        }

        //出售显示
        private void UpdateSoldDisplay()
        {
            ClearSoldItemList();//清除已生成的子对象
            List<PlayerInventoryItem> solds = Data.Shop.soldItems;
            // Shows the first SOLDMAX entries in list order; for example, 9 sold items show 6.
            var num = solds.Count > SOLDMAX ? SOLDMAX : solds.Count;
            for (int i = 0; i < num; i++)
            {
                var shopObj = ObjectPool.GetInstance().GetObj("SoldItemView", SoldItem);
                shopObj.transform.SetParent(ItemGrids2, false);
                SoldItemView soldItemView = shopObj.GetComponent<SoldItemView>();
                soldItemView.SetData(solds[i]);
                soldItems.Add(soldItemView);
            }
            Bag.UpdateDisplay();
        }

        private void ClearShopItemList()
        {
            if (shopItems == null)
            {
                shopItems = new List<ShopItemView>();
            }
            // The loop runs backwards so Remove doesn't shift entries not yet visited. Each view
            // goes back to the pool under the same key GetObj used.
            for (int i = shopItems.Count - 1; i >= 0; i--)
            {
                var obj = shopItems[i];
                ObjectPool.GetInstance().RecycleObj(obj.gameObject, "ShopItemView");
                shopItems.Remove(obj);
            }
            // Unparents every child of ItemGrids, including any that were not tracked in
            // shopItems.
            ItemGrids.DetachChildren();
        }

        private void ClearSoldItemList()
        {
            if (soldItems == null)
            {
                soldItems = new List<SoldItemView>();
            }
            for (int i = soldItems.Count - 1; i >= 0; i--)
            {
                var obj = soldItems[i];
                ObjectPool.GetInstance().RecycleObj(obj.gameObject, "SoldItemView");
                soldItems.Remove(obj);
            }
            ItemGrids2.DetachChildren();
        }

        /// <summary>
        /// Takes the first posDic cell in enumeration order whose size.x by size.y block overlaps
        /// no posLog cell, moves the object there and marks the block occupied. Example: size (2,1)
        /// with (0,0) taken rejects (0,0); (1,0) passes if (1,0) and (2,0) are free, and both are
        /// then added to posLog.
        /// </summary>
        private void SetObjPos(Transform objT, Vector2Int size)
        {
            // The sentinel (-1,-1) can never be a posDic key, because the keys are non-negative.
            Vector2Int targetKey = -Vector2Int.one;
            foreach (var item in posDic)
            {
                bool canSet = true;
                for(int i = 0;i< size.x; i++)
                {
                    for(int j = 0;j< size.y; j++)
                    {
                        if (posLog.Contains(item.Key + new Vector2Int(i, j)))
                        {
                            canSet = false;
                            break;
                        }
                    }
                    if (!canSet)
                    {
                        break;
                    }
                }

                if (canSet)
                {
                    targetKey = item.Key;
                    break;
                }
            }

            // With no free block, the item is logged and left at its current position, and no
            // cells are recorded for it.
            if (targetKey.Equals(-Vector2Int.one))
            {
                LogHelperClient.LogError("商店空间不足:" + size.ToString());
                return;
            }
            objT.localPosition = posDic[targetKey];

            //记录已占用的格子
            for (int i = 0; i < size.x; i++)
            {
                for (int j = 0; j < size.y; j++)
                {
                    posLog.Add(targetKey + new Vector2Int(i, j));
                }
            }
        }

        public override void Close()
        {
            base.Close();
            // Resets the bag popup size flag; Bag.HideInline runs later through CloseAction.
            GlobalData.Inst.OpenBagType = 0; //重置背包弹出大小
            base.CloseAction(() =>
            {
                Bag.HideInline();
            });
        }
    }
}
