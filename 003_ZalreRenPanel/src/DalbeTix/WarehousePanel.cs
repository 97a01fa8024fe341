/*
 * Three Unity UI classes live here: a paged warehouse panel, a tip view that confirms a refine,
 * and a refine result panel. WarehousePanel draws one page of warehouse slots at a time on a fixed
 * set of cell views. It keeps a local list of stored items and a cached money entry, and fills
 * both from reactive result streams for size, add, update and remove. Opening the panel raises
 * size and item requests, while the put and pop buttons and slot clicks open a count-selection
 * panel whose callback sends a warehouse request. RefineResultPanel shows a refined item, talent
 * points and recipe star and experience progress, all parsed from the strings it is opened with.
 */
using Melvitor.UnityRex;
using DG.Tweening;
using Melvitor;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen;
using ZalreRen.ClientHelper;
using ZalreRen.Models;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.RecipeModel;
using ZalreRen.Models.ViewModels;

namespace DalbeTix
{
    /// <summary>
    /// Warehouse panel opened beside a bag panel; displayed items live in m_itemsList, money is
    /// kept apart in WarehouseMoney and shown only in MoneyTx.
    /// </summary>
    public class WarehousePanel : BasePanel
    {
        /// <summary>
        /// Same text that Awake assigns to NAME.
        /// </summary>
        public static string Name = "Panel_Warehouse";
         public Button close;
         public RectTransform itemLayer;
         public Text MoneyTx;
         public Image MoneyImg;
         public Button putBtn;
         public Button popBtn;
         public Toggle oneBtn;
         public Toggle twoBtn;
         public Toggle threeBtn;
         public Transform toggleGroup;
         /// <summary>
         /// Opened and closed together with this panel.
         /// </summary>
         public BagPanel bagPanel;

        /// <summary>
        /// Cell views collected from itemLayer's children in Init; its Count is the page size used
        /// by every index calculation below.
        /// </summary>
        private List<WarehouseItem> warehouseItems = new List<WarehouseItem>();
        /// <summary>
        /// Displayable items in arrival order; entry g belongs to page g / cell count and to cell g
        /// % cell count.
        /// </summary>
        private List<PlayerInventoryItem> m_itemsList = new List<PlayerInventoryItem>();

        /// <summary>
        /// Number of usable slots, taken from the x of the size result; slots with an absolute
        /// index at or above it are drawn as locked.
        /// </summary>
        private int MaxInventorySlot = 0;
        /// <summary>
        /// Unlock steps already bought, taken from the y of the size result and used as the index
        /// into the ActivateGrid config list.
        /// </summary>
        private int WarehouseActivated = 0;
        /// <summary>
        /// Current page, set to 0, 1 or 2 by the three toggles.
        /// </summary>
        private int Page;
        /// <summary>
        /// Cached money entry; its NumRid stays 0 until an add or update result carries money, and
        /// the pop button reads both fields.
        /// </summary>
        private PlayerInventoryItem WarehouseMoney = new PlayerInventoryItem
        {
            Item = "ItemConfig.moneny",
            Count = 0
        };
        /// <summary>
        /// Reset in Open, so the money sprite is loaded once per opening.
        /// </summary>
        private bool isSetMoneyImg = false;

        protected override void Awake()
        {
            base.Awake();
            NAME = "Panel_Warehouse";
            // Init is guarded by isInit, so the second call from Open does nothing.
            Init();
        }

        /// <summary>
        /// Raises the size request and then the item request, packing each held item into a RectInt
        /// as x = NumRid, y = Count, width = U, height = V; answers arrive through the listeners in
        /// AddListeners.
        /// </summary>
        public void NoticeUpdateUI()
        {
            Rexes.UiBagWhSizeRequest.Value = 1;
            List<RectInt> vals = new List<RectInt>();
            foreach(var v in m_itemsList)
            {
                vals.Add(new RectInt
                {
                    x = v.NumRid,
                    y = v.Count,
                    width = v.U,
                    height = v.V,
                });
            }
            Rexes.UiBagWhItemRequest.Value = vals;
        }
        /// <summary>
        /// Copies NumRid and Count into the cache before showing them; when called with
        /// WarehouseMoney itself the copy changes nothing and only the text is refreshed.
        /// </summary>
        public void UpdateMoney(PlayerInventoryItem money)
        {
            WarehouseMoney.NumRid = money.NumRid;
            WarehouseMoney.Count = money.Count;
            MoneyTx.text = money.Count + "";
            if (!isSetMoneyImg)
            {
                // Sprite comes from the item's ResourcePath and is set only on the first call
                // after each Open.
                TextureLoadHelper.SetSprite(MoneyImg, money.GetItemObject().ResourcePath);
                isSetMoneyImg = true;
            }
          
        }

        private void Init()
        {
            if (isInit) return;
            // Each child of itemLayer must carry a WarehouseItem; every cell starts empty and
            // locked, with GridIndex equal to its child position, and sends clicks to OnClickGrid.
            int count = itemLayer.childCount;
            for (int i = 0; i < count; i++)
            {
                var item = itemLayer.GetChild(i).GetComponent<WarehouseItem>();
                warehouseItems.Add(item);
                item.Init();
                item.SetData(null);
                item.GridIndex = i;
                item.SetActiveted(false);
                item.OnClickItem = OnClickGrid;
            }           
            isInit = true;
        }

        public override void AddListeners()
        {
            base.AddListeners();

            // Size result sets the slot and unlock counters and redraws the grid.
            Listeners += Rexes.UiBagWhSizeResult.AsRexListener<RectInt>()
                .Subscribe(x => UpdataBagSize(x));

            Listeners += Rexes.UiBagWhAddItemResult.AsRexListener<List<PlayerInventoryItem>>()
                .Subscribe(x => OnUiBagAddItemResult(x));

            Listeners += Rexes.UiBagWhUpdateItemResult.AsRexListener<List<PlayerInventoryItem>>()
            .Subscribe(x => OnUiBagUpdateItemResult(x));

            Listeners += Rexes.UiBagWhRemoveItemResult.AsRexListener<List<int>>()
              .Subscribe(x => OnUiBagRemoveItemResult(x));

            // Each toggle fixes the page and redraws the visible cells.
            Listeners += oneBtn.AsRexListener().Subscribe(_ => {
                Page = 0;
                updateGridView();
            });
            Listeners += twoBtn.AsRexListener().Subscribe(_=>{
                Page = 1;
                updateGridView();
            });
            Listeners += threeBtn.AsRexListener().Subscribe(_=> {            
                    Page = 2;
                    updateGridView();
            });

            Listeners += putBtn.AsRexListener().Subscribe(_ =>
            {
                ItemOperatorAgr agr = new ItemOperatorAgr();
                // The money reference sent comes from the player's bag: by item id when the bag
                // holds no money stack, otherwise by the first stack's NumRid.
                var moneys = Data.NewBag.GetBagItemListByItemId("ItemConfig.moneny");
               
                if (moneys.Count == 0)
                {
                      agr.Item = "ItemConfig.moneny";                 
                }
                else
                {                    
                    agr.NumRid = moneys[0].NumRid;
                   
                }
                // Bag money total is handed to the selection panel; the callback then overwrites
                // agr.Count with the chosen amount before sending PutinWarehouse.
                agr.Count = Data.NewBag.GetMoney();

                var sodp = new SelectCountParam(WarehouseMoney, agr.Count, delegate (int count)
                {
                    agr.Count = count;
                    PutinWarehouse request = new PutinWarehouse()
                    {
                        item = agr
                    };
                    var f = Get<CoreModelSender>().SendPutinWarehouse(request);
                    // Result handler is empty; the panel's state changes only through the result
                    // streams.
                    f.OnResult((k) =>
                    {
                    });
                });
                var param = new OpenParam
                {
                    selectCountParam = sodp
                };
                UIManager.Instance.Show(ZalreRenPanel.SelectCountPanel.Name, param);
            });
            Listeners += popBtn.AsRexListener().Subscribe(_=> {
                // Taking money out uses the cached warehouse money id and count, and sends index
                // -1 instead of a slot index.
                ItemOperatorAgr agr = new ItemOperatorAgr()
                {
                    NumRid = WarehouseMoney.NumRid,
                    Count = WarehouseMoney.Count
                };
                var param = new OpenParam
                {
                    selectCountParam = new SelectCountParam(WarehouseMoney, agr.Count, delegate (int count)
                    {
                        agr.Count = count;
                        var f = Get<CoreModelSender>().SendPutUpWarehouse(new PutUpWarehouse() { index = -1, item = agr });
                        f.OnResult((k) => {
                        });
                    })
                };
                UIManager.Instance.Show(ZalreRenPanel.SelectCountPanel.Name, param);
            });
        }

        public override void RemoveListeners()
        {
            base.RemoveListeners();
        }

        /// <summary>
        /// Order: build cells, base open, reset the sprite flag, open the bag panel, mark the bag
        /// type, redraw cached money, then UpdateDisplay sends the refresh requests.
        /// </summary>
        public override void Open(OpenParam openParam = null)
        {
            Init();
            base.Open(openParam);
            isSetMoneyImg = false;
            bagPanel.Open(openParam);
            bagPanel.ISChangeBgSize(false);
            GlobalData.Inst.OpenBagType = (int)BagPanelType.BindHouse_2;
            UpdateMoney(WarehouseMoney);
            UpdateDisplay();
        }

        public override void Close()
        {
            base.Close();
            // Bag type is cleared right away, while the bag panel closes inside the CloseAction
            // callback.
            GlobalData.Inst.OpenBagType = (int)BagPanelType.None_0;
           
            CloseAction(() => {
                bagPanel.Close();
                
            });
            
        }

        public override void UpdateDisplay()
        {
            base.UpdateDisplay();
            NoticeUpdateUI();

        }

        /// <summary>
        /// Example with 20 cells on page 1: cell 3 gets absolute index 23, is active only if 23
        /// &lt; MaxInventorySlot, and shows m_itemsList[23] when the list holds more than 23 items,
        /// else empty.
        /// </summary>
        private void updateGridView()
        {
            var page = Page;
            for (int i = 0; i < toggleGroup.childCount; i++)
            {
                // Highlights the current page's label white and tints the others; each toggleGroup
                // child needs a Text below it.
                toggleGroup.GetChild(i).GetComponentInChildren<Text>().color = i == page ? new Color(1, 1, 1) : new Color(0.67f, 0.8f, 0.8f, 1f);
            }
            for (int i = 0; i < warehouseItems.Count; i++)
            {
                int ii = warehouseItems.Count * page + i;
                warehouseItems[i].SetActiveted(ii < MaxInventorySlot);
                PlayerInventoryItem item = null;
                if (m_itemsList.Count > ii)
                {
                    item = m_itemsList[ii];
                }
                warehouseItems[i].GridIndex = ii;
                warehouseItems[i].SetData(item);
            }
        }

        /// <summary>
        /// CellIndex is the absolute GridIndex set by updateGridView. An active empty slot does
        /// nothing, an active filled slot offers a take-out, and a locked slot offers the next
        /// unlock.
        /// </summary>
        private void OnClickGrid(PlayerInventoryItem value, int CellIndex)
        {
            if (IsGridActiveted(CellIndex))
            {
                if (value == null)
                    return;

                var ItemOperator = new ItemOperatorAgr
                {
                    Item = value.Item,
                    NumRid = value.NumRid
                };
                
                var sodp = new SelectCountParam(value, value.Count, delegate (int count)
                {
                    ItemOperator.Count = count;
                    // The chosen count is sent together with the slot's absolute index.
                    var f = Get<CoreModelSender>().SendPutUpWarehouse(new PutUpWarehouse() { index = CellIndex, item = ItemOperator });
                    f.OnResult((k) => {
                    });
                });
                var param = new OpenParam
                {
                    selectCountParam = sodp
                };
                UIManager.Instance.Show(ZalreRenPanel.SelectCountPanel.Name, param);
            }
            else
            {
                // Example: with three ActivateGrid entries and WarehouseActivated = 1, entry 1's
                // cost is offered; once WarehouseActivated reaches 3 the limit message is shown.
                var maxGrides = GameConfigInfo.Default.Warehouse.ActivateGrid.Count;
                if (WarehouseActivated < maxGrides)
                {
                    var needCount = GameConfigInfo.Default.Warehouse.ActivateGrid[WarehouseActivated];
                    // Message is built from the first cost entry's count and item name plus the
                    // number of slots the step adds.
                    var need = StringHelper.GetRyanTextLine($"是否花费{needCount.Cost[0].Count}{needCount.Cost[0].GetItemObject().Name}\n扩容仓库{needCount.Count}格子！");
                  
                    var param = new OpenParam
                    {
                        msgStr = need,
                        msgStr2 = "",
                        ActionParam = WarehouseActivated + "",
                        actionCall = UnlockCall
                    };
                    // The confirm panel calls UnlockCall and passes ActionParam to it.
                    UIManager.Instance.Show("Panel_ConfirmTips", param);
                }
                else
                {
                    TipMgr.ShowMsg("仓库格子解锁已达上限");
                }
            }
        }
        private bool IsGridActiveted(int index)
        {
            return index < MaxInventorySlot;
        }

        /// <summary>
        /// Purchase goes through Data; the new slot count comes back through the size result
        /// stream.
        /// </summary>
        private void UnlockCall(string index)
        {
            Data.BuyActivateWarehouseGrid(0);
        }

        /// <summary>
        /// x is the usable slot count and y the number of unlock steps already bought.
        /// </summary>
        private void UpdataBagSize(RectInt rectInt)
        {
            
            MaxInventorySlot = rectInt.x;
            WarehouseActivated = rectInt.y;
            updateGridView();
        }

        /// <summary>
        /// Displayable non-task items are appended. Example with 20 cells: a list that grows to 45
        /// gives gLen 44, page 2 and cell 4, which is redrawn only when Page is 2. Money entries
        /// update the cache, and other hidden items are dropped.
        /// </summary>
        public void OnUiBagAddItemResult(List<PlayerInventoryItem> items)
        {
            bool hasMoney = false;
            foreach (var item in items)
            {
                var itemObj = item.GetItemObject();
                if (itemObj.Display && !itemObj.IsTaskItem)
                {
                    m_itemsList.Add(item);
                    var gLen = m_itemsList.Count - 1;
                    var page = gLen / warehouseItems.Count;
                    if (page == Page)
                    {
                        var idx = gLen % warehouseItems.Count;
                        warehouseItems[idx].SetData(item);
                    }
                }
                else
                {
                    if (item.Item.Equals("ItemConfig.moneny"))
                    {
                        hasMoney = true;
                        UpdateMoney(item);
                    }
                }
            }
            // If a batch of results carries no money entry, the text shows the cached
            // WarehouseMoney count. The pop dialog reads that same cached count.
            if (!hasMoney)
            {
               
                MoneyTx.text = WarehouseMoney.Count  + "";

            }
        }

        /// <summary>
        /// Replaces the entry whose NumRid matches and redraws its cell only when it sits on the
        /// current page; unmatched items are ignored.
        /// </summary>
        public void OnUiBagUpdateItemResult(List<PlayerInventoryItem> items)
        {
            bool hasMoney = false;
            foreach (var item in items)
            {
                var itemObj = item.GetItemObject();
                if (itemObj.Display && !itemObj.IsTaskItem)
                {

                    var pgLen = m_itemsList.Count;
                    for (int g = 0; g < pgLen; g++)
                    {
                        if (m_itemsList[g].NumRid == item.NumRid)
                        {
                            m_itemsList[g] = item;
                            var page = g / warehouseItems.Count;
                            if (page != Page)
                            {
                                break;
                            }
                            var idx = g % warehouseItems.Count;
                            warehouseItems[idx].SetData(item);
                            break;
                        }
                    }
                }
                else
                {
                    if (item.Item.Equals("ItemConfig.moneny"))
                    {
                        hasMoney = true;
                        UpdateMoney(item);
                    }
                }
            }
            if (!hasMoney)
            {
                
                MoneyTx.text = WarehouseMoney.Count+ "";
            }
        }
        /// <summary>
        /// Ids are NumRid values. A match with the cached money clears it to zero; any other match
        /// is removed from the list, which shifts later items back by one, so the whole page is
        /// redrawn afterwards.
        /// </summary>
        public void OnUiBagRemoveItemResult(List<int> itemIds) 
        {

            foreach (var itemId in itemIds)
            {
                if (itemId == WarehouseMoney.NumRid)
                {
                    WarehouseMoney.NumRid = 0;
                    WarehouseMoney.Count = 0;
                    UpdateMoney(WarehouseMoney);
                }
                else
                {
                    for (int g = 0; g < m_itemsList.Count; g++)
                    {
                        if (m_itemsList[g].NumRid == itemId)
                        {
                            m_itemsList.RemoveAt(g);
                            break;
                        }
                    }
                }
            }
            updateGridView();
        }
    }

    /// <summary>
    /// Tip view for a refine result; its buttons come from the base class's btns list.
    /// </summary>
    public class RefineResultItemView : ZalreRenPanel.Tips.ItemTipView
    {

        /// <summary>
        /// First button, or null when the list is empty.
        /// </summary>
        public Button useBtn
        {
           
            get
            {
                if (btns.Count <= 0) return null;
                return btns[0];
            }
            
        }

        /// <summary>
        /// Second button, or null when the list holds fewer than two.
        /// </summary>
        public Button disBtn
        {

            get
            {
                if (btns.Count <= 1) return null;
                return btns[1];
            }

        }

        /// <summary>
        /// Relabels the first button with fixed text and hides the second.
        /// </summary>
        protected override void UpdateBtnState()
        {
            useBtn.GetComponentInChildren<Text>().text = "合成";
            useBtn.gameObject.SetActive(true);
            disBtn.gameObject.SetActive(false);
        }
        /// <summary>
        /// Only the first button triggers an action.
        /// </summary>
        protected override void OnClickBtn(Button btn)
        {
            if (btn == useBtn) 
            {
                Compound();
            }
        }

        /// <summary>
        /// Sends GetRefineItem; on any result it hides the refine result panel and sets
        /// RefineOpenClose to 0. It does nothing when no RecipeModelSender is found.
        /// </summary>
        private void Compound() 
        {

            var sender = Get<RecipeModelSender>();
            if (sender == null) return;
            var request = new GetRefineItem();
            var f = sender.SendGetRefineItem(request);
            f.OnResult((result) => {

                UIManager.Instance.Hide("Panel_RefineResult");
                Rexes.RefineOpenClose.Value = 0;
            });
        }
    }
    /// <summary>
    /// Result panel for a refine, showing the item, talent points and recipe progress.
    /// </summary>
    public class RefineResultPanel : BasePanel
    {

        public ItemViewEx view;
        public Button CompoundBtn;
        public Text CurTalent;
        public Text GetTalent;
        public Text ItemName;
        public ElementBar Elebar;

        [Header("信息提示")]
        public GameObject tpObj;
        public GameObject expbj;
        public Text expTx;
        public GameObject barObj;
        public Image curImg;
        public Image nextImg;
        public List<Image> starImgs;
        public GameObject tipObj;

        public Sprite nullStarSp;
        public Sprite StarSp;
        public Sprite FullStarSp;
        /// <summary>
        /// Parsed from msgStr in Open; the compound button publishes it only when it is above zero.
        /// </summary>
        private int getTalent = 0;
        protected override void Awake()
        {
            base.Awake();
            NAME = "Panel_RefineResult";
        }

        public override void AddListeners()
        {
            base.AddListeners();
            Listeners += CompoundBtn.AsRexListener().Subscribe(_ => {
                if (getTalent > 0) 
                {
                    Rexes.UpdateRefineTalent.Value = getTalent;
                }
                
                Close();
            });
            // Quality background hidden and quality level shown on the item view.
            view.SetShowQualityBg(false);
            view.SetShowQualityLv(true);
        }

        protected override void GuideActCallback(GuideFunc guideFunc)
        {
            base.GuideActCallback(guideFunc);

            // The ClickHecheng guide step presses the compound button in code and then reports the
            // step as done.
            if (guideFunc == GuideFunc.ClickHecheng){
                CompoundBtn.onClick.Invoke();

                Rexes.GuideFuncActComplete.Invoke(guideFunc);
            }
        }

        /// <summary>
        /// Needs openParam.itemData, msgStr as an integer talent gain, msgStr2 as at least three
        /// integers joined by '_' and keyStr as the recipe key. For example, "2_150_30" gives
        /// starLv 2, new experience 150 and gained experience 30.
        /// </summary>
        public override void Open(OpenParam openParam = null)
        {
            base.Open(openParam);

            var bagItem = openParam.itemData;
            if (bagItem == null || bagItem.GetItemObject() == null ) 
            {
                // A missing item or item object closes the panel at once.
                Close();
                return;
            }

            view.SetData(bagItem);
            Get<DataManager>().HelpManualData.CheckFristMakeTool(bagItem.GetItemObject().ExId);

            Elebar.gameObject.SetActive(bagItem.Quality > 0);
            Elebar.SetData(bagItem.ElementValue);
            Elebar.SetQuality(bagItem.Quality);

            // Current talent is the bag count of the talent point item.
            CurTalent.text = Data.NewBag.GetBagItemCountByItemId("ItemConfig.talentPoint").ToString();
            GetTalent.text = "获得天赋点" + openParam.msgStr;
            getTalent = int.Parse(openParam.msgStr);

            ItemName.text = bagItem.GetItemObject().Name;
            var exIps = openParam.msgStr2.Split('_');
            var recipe = Data.GetRecipData(openParam.keyStr);

            // All stars are hidden first and shown again only in the progress branch.
            for (int i = 0; i < starImgs.Count; i++) 
            {
                starImgs[i].gameObject.SetActive(false);
            }
            var starLv= int.Parse(exIps[0]);
            var currLv = recipe != null ? recipe.StarLv : 0;
            // Progress is shown only for a known recipe with a non-negative gain that is either
            // below max level or whose star level differs from the recipe's current one.
            if (recipe != null && int.Parse(exIps[2]) >=0) 
            {
                if (!recipe.IsMaxLv() || starLv != currLv)
                 {
                        var recipeInfo = recipe.GetRecipeIdObject();
                        expbj.SetActive(true);
                        expTx.text = "【" + GetRecipeName(recipeInfo) + "】获得经验+" + exIps[2];
                        barObj.SetActive(true);

                    // Stars drawn up to the smaller of MaxLv and the image count: all full at max
                    // level, otherwise filled for indexes below StarLv.
                    var max = Mathf.Min(recipe.MaxLv(), starImgs.Count);
                   bool isMax = recipe.IsMaxLv();
                    int maxExp = 0;
                    // Experience threshold of the current level, left at 0 when StarLvExps is
                    // shorter.
                    if (recipeInfo.StarLvExps.Count > currLv) 
                    {
                        maxExp = recipeInfo.StarLvExps[currLv];
                    }
                    for (int i = 0; i < max; i++) 
                    {
                        starImgs[i].gameObject.SetActive(true);
                        starImgs[i].sprite = (isMax ? FullStarSp : (recipe.StarLv > i ? StarSp : nullStarSp));
                    }

                    var recipeExp = recipe.Exp;
                    var newExp = int.Parse(exIps[1]);
                    if (isMax)
                    {
                        int lastExp = 0;
                        if (recipeInfo.StarLvExps.Count > 0)
                        {
                            lastExp = recipeInfo.StarLvExps[recipeInfo.StarLvExps.Count - 1];
                        }
                        // At max level the bar is measured against the last threshold; for example
                        // last 500 and new experience 250 gives 0.5.
                        curImg.fillAmount = newExp / (float)lastExp;
                        nextImg.fillAmount = 1f;
                    }
                    else
                    {
                        // An empty current bar marks a level rise (currLv above starLv).
                        // Otherwise, with maxExp 200, new experience 150 and recipe Exp 180, the
                        // fills are 0.75 and 0.9.
                        curImg.fillAmount = currLv > starLv ? 0f : newExp / (float)maxExp;
                        nextImg.fillAmount = recipeExp / (float)maxExp;
                    }
                    var loopList = recipeInfo.GetRecipeStarLoopLvList();
                    if (loopList.Count > 0)
                    {
                        // When the current level is a loop level and the level changed, it
                        // searches the star loop keys for the MaterialLoop with that StarLv; the
                        // last match wins and is stored for the recipe key.
                        if (loopList.FindIndex(l => l == currLv) >= 0 && starLv != currLv) 
                        {
                            var starLoopIds = recipeInfo.GetStarLoopKeys();
                            var getKey = "";
                            for (int i = 0; i < starLoopIds.Count; i++) 
                            {
                                var val = DataStorage.GetObject<MaterialLoop>(starLoopIds[i]);
                                if (val != null && val.StarLv == currLv) 
                                {
                                    getKey = val.Id;
                                }
                            }

                            if (!string.IsNullOrEmpty(getKey))
                            {
                                Data.SetActionStarLoopKey(openParam.keyStr, getKey);
                            }
                        }
                       
                    }
                    // Returning here keeps the progress objects shown.
                    return;
                }
                
            }
            // Reached in every case where no progress is drawn.
            expbj.SetActive(false);
            barObj.SetActive(false);
        }

        /// <summary>
        /// Prefers the show item's name, falls back to the first reward's item when it has an Item
        /// id, and otherwise returns an empty string.
        /// </summary>
        private string GetRecipeName(RecipeInfo info) 
        {
            var str = "";
            if (info != null)
            {
                var showItemLink = info.GetReward(0);
                var showItem = info.GetShowItem();
                if (showItem != null)
                {
                    str = showItem.GetItemObject().Name;
                }
                else if(showItemLink != null && !string.IsNullOrEmpty(showItemLink.Item))
                {
                    str= showItemLink.GetItemObject().Name;
                }

            }
            return str;
        }
        public override void Close()
        {
            base.Close();
           // The view's listeners are disposed after closing, when there are any.
           view.Listeners?.Dispose();
        }

    }
}
