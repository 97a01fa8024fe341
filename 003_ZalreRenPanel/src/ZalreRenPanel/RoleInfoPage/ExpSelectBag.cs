/*
 * Shows a sliding bag panel that lists experience potions usable on the displayed character and
 * lets the player use one on that character. ShowTween wires up the buttons and bag events, slides
 * the panel in and loads the character. UpdateDisplay clears the list and posts a bag request
 * tagged "ExpSelectBag". The set, add, update and remove results then fill or edit LimitItems, and
 * UpdatePage draws the current 16-slot page. Clicking a cell stores it in curSelectedItem and
 * opens the preview, and PutBtn sends a request to use one of that item on the displayed
 * character.
 */
using DG.Tweening;
using Sirenix.OdinInspector;
using Spine.Unity;
using Melvitor;
using Melvitor.Collections;
using Melvitor.Rex;
using Melvitor.UnityRex;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.RefineEffectModel;

namespace ZalreRenPanel.RoleInfoPage
{
    public class ExpSelectBag : ViewBehaviour<PlayerCharacterItem>
    {
        public Button Closebtn;

        [Header("信息窗")]
        public RecipeCostItemCell icon;
        public ElementBar elementBar;
        public Text title;
        public RectTransform effectLayer;

        [Header("背包窗")]
        public Text Name;
        public Button SortBtn;
        public Button UpBtn, DownBtn, PutBtn;
        public RectTransform infoLayer;
        public RectTransform itemLayer;
        public GameObject None;
        public Text page;

        [Header("指定预设")]
        public EffectTextCellV effectInfoPrefab;
        public GameObject bagItemPrefab;

        /// <summary>
        /// Pooled effect rows, reused by index across previews; rows past the current item's effect
        /// count stay hidden.
        /// </summary>
        private List<EffectTextCellV> effectList = new List<EffectTextCellV>();

        /// <summary>
        /// Filtered and sorted potions for the current character; this is the only source
        /// UpdatePage pages through.
        /// </summary>
        private List<PlayerInventoryItem> LimitItems = new List<PlayerInventoryItem>();

        private List<ItemSelectView> cellList = new List<ItemSelectView>();

        [Range(-1,1)]
        private int SortInt = 1;

        private int roleIndex = -1;

        public Vector2 EndPos;

        private int PageIndex;
        /// <summary>
        /// Highest zero-based page index, computed as LimitItems.Count / BAG_PAGE_SIZE; for
        /// example, 40 items gives 2, so pages 0 to 2.
        /// </summary>
        private int PageMax;
        private const int BAG_PAGE_SIZE = 16;

        private PlayerInventoryItem curSelectedItem = null;

        DataManager _data;
        /// <summary>
        /// Looks up the DataManager on first access and caches it for later calls.
        /// </summary>
        public DataManager Data
        {
            get
            {
                if (_data == null)
                {
                    _data = Get<DataManager>();
                }
                return _data;
            }
        }
        protected override void Awake()
        {
            base.Awake();

            //初始化 itemcell
            this.cellList = new List<ItemSelectView>();
            // Walks the children backwards and destroys them; Unity defers the destruction to the
            // end of the frame, so the new cells added next are unaffected.
            for (var i = this.itemLayer.childCount - 1; i >= 0; i--)
            {
                Destroy(this.itemLayer.GetChild(i).gameObject);
            }

            for (var i = 0; i < BAG_PAGE_SIZE; i++)
            {
                var cell = Instantiate(this.bagItemPrefab, this.itemLayer, false).GetComponent<ItemSelectView>();
                // Putting every cell in the layer's ToggleGroup lets the group switch off the
                // other cells' toggles when one is turned on.
                cell.ClickToggle.group = this.itemLayer.GetComponent<ToggleGroup>();
                cell.SetData(null);
                this.cellList.Add(cell);
            }
        }

        public void ShowTween(PlayerCharacterItem character)
        {
            // Drops any earlier subscriptions, so showing the panel again does not run each
            // handler twice.
            Listeners?.Dispose();

            // Each iteration of the foreach gets its own item variable, so each click handler is
            // tied to its own cell.
            foreach (var item in cellList)
                Listeners += item.GetComponent<Button>().AsRexListener().Subscribe(_ =>
                {
                    OnClickItem(item);
                });

            Listeners += SortBtn.AsRexListener().Subscribe(_ =>
            {
                // Flips the direction before sorting, so the first press after the default of 1
                // lists the highest quality first.
                SortInt *= -1; LimitItems.Sort((PlayerInventoryItem c, PlayerInventoryItem b) => { return c.GetItemObject().Quality.CompareTo(b.GetItemObject().Quality) * SortInt; });
                UpdatePage();
            });

            Listeners += PutBtn.AsRexListener().Subscribe(_ =>
            {
                // Nothing is sent until a cell has been clicked; the request asks to use a count
                // of one for the displayed character.
                if (curSelectedItem != null)
                {
                    Get<InventoryModelSender>().SendUseInventoryItem(new UseInventoryItem()
                    {
                        Count = 1,
                        NumRid = curSelectedItem.NumRid,
                        RoleId = DisplayedData.Info
                    });
                }
            });

            // Page buttons stay within 0..PageMax and only redraw when the index actually changes.
            Listeners += DownBtn.AsRexListener().Subscribe(_ => { if (PageIndex > 0) { PageIndex--; UpdatePage(); } });
            Listeners += UpBtn.AsRexListener().Subscribe(_ => { if (PageIndex < PageMax) { PageIndex++; UpdatePage(); } });

            Listeners += Closebtn.AsRexListener().Subscribe(_ => { closeTween(); });

            // Set results are checked against the "ExpSelectBag" tag in OnUiBagSetItemResult; add,
            // update and remove results are applied directly.
            Listeners += Rexes.UiBagSetItemResult.AsRexListener().Subscribe(a => OnUiBagSetItemResult(a.Item1, a.Item2));
            Listeners += Rexes.UiBagAddItemResult.AsRexListener().Subscribe(a => OnUiBagAddItemResult(a));
            Listeners += Rexes.UiBagUpdateItemResult.AsRexListener().Subscribe(a => OnUiBagUpdateItemResult(a));
            Listeners += Rexes.UiBagRemoveItemResult.AsRexListener().Subscribe(a => OnUiBagRemoveItemResult(a));

            // Stops any running close tween, so its OnComplete cannot later deactivate the panel
            // or dispose the listeners set up just above.
            transform.DOKill();
            // Starts one screen width to the right so that the slide to EndPos.x enters from off
            // screen.
            transform.localPosition = new Vector3(Screen.width, EndPos.y, 0f);

            // Activates the panel before SetData and UpdatePage, because UpdatePage does nothing
            // while the panel is inactive in the hierarchy.
            this.gameObject.SetActive(true);
            SetData(character);
            transform.DOLocalMoveX(EndPos.x, 0.5f).OnComplete(() => { });
            UpdatePage();
        }

        protected void closeTween()
        {
            transform.DOLocalMoveX(Screen.width, 0.3f).OnComplete(() =>
            {
                // Listeners are disposed only after the slide-out finishes, so the buttons keep
                // working during the 0.3 s tween.
                this.Listeners?.Dispose();
                this.gameObject.SetActive(false);
            });
        }

        public void NoticeUpdateUI()
        {
            Rexes.UiBagSizeRequest.Value = 1;
            // Packs each listed item into a RectInt carrying NumRid, Count, U and V. Because
            // UpdateDisplay clears LimitItems first, this list is empty when called from there.
            List<RectInt> items = new List<RectInt>();
            foreach (PlayerInventoryItem item in LimitItems)
                items.Add(new RectInt(item.NumRid, item.Count, item.U, item.V));
            Rexes.UiBagItemRequest.Value = ("ExpSelectBag", items);
        }

        public override void UpdateDisplay()
        {
            base.UpdateDisplay();
            Name.text = "秘药";
            // Resets to the first page and an empty list; the rows come back through the bag
            // result handlers.
            PageIndex = 0;
            LimitItems.Clear();
            NoticeUpdateUI();
        }

        public override void ClearDisplay()
        {
            base.ClearDisplay();
            this.Listeners?.Dispose();
        }
        public void UpdatePage()
        {
            // An inactive panel skips the redraw; ShowTween calls UpdatePage again once it is
            // active.
            if (!this.gameObject.activeInHierarchy)
            {
                return;
            }
            // Hides the preview on every redraw; it reopens only if the selected item appears on
            // this page.
            this.infoLayer.gameObject.SetActive(false);
            var items = LimitItems.GetPagedItems(PageIndex, BAG_PAGE_SIZE).ToList();

            if (None != null) None.SetActive(items.Count <= 0);
            for (var i = 0; i < cellList.Count; i++)
            {
                if (i < items.Count)
                {
                    // Each filled cell is switched off first, then the previously selected item,
                    // if present on this page, is reselected through OnClickItem, restoring its
                    // toggle and preview.
                    cellList[i].ClickToggle.isOn = false;
                    cellList[i].SetData(items[i]);
                    if (curSelectedItem != null && items[i] == curSelectedItem)
                        OnClickItem(cellList[i]);
                }
                else
                {
                    cellList[i].SetData(null);
                }
            }
            // Shows the zero-based index over PageMax; for example, 20 items display "0/1" on the
            // first page.
            page.text = PageIndex.ToString() + "/" + PageMax;
        }

        private EffectTextCellV GetEffectInfoCell()
        {
            return ObjectPool.Instance.GetObj<EffectTextCellV>(effectInfoPrefab.gameObject, effectLayer);
        }

        PlayerInventoryItem selectItem;
        private void UpdatePreviewItemView()
        {
            if (selectItem == null)
                return;
            title.text = selectItem.GetItemObject().Name;

            ItemVO vo = new ItemVO();
            vo.SetData(selectItem, selectItem.Count);
            icon.SetData(vo);

            //元素属性
            elementBar.SetData(selectItem.GetItemObject().ElementValue);
            elementBar.SetQuality(selectItem.GetItemObject().QualityValue);

            List<EffectInfo> effectInfos = selectItem.GetProperties();

            // All pooled rows are hidden first; only the rows filled in the loop below are shown
            // again.
            foreach (EffectTextCellV item in this.effectList)
                item.gameObject.SetActive(false);//预先全部隐藏

            var count = 0;
            foreach (var info in effectInfos)
            {
                // Null entries are skipped without taking a row, so the shown rows stay
                // contiguous.
                if (info != null)
                {
                    EffectTextCellV tmpview = this.effectList.GetListItemSafe(count);
                    // A null row means the pool list has no row at this index yet, so a new one is
                    // taken from ObjectPool and kept for reuse.
                    if (tmpview == null)
                    {
                        tmpview = GetEffectInfoCell();
                        effectList.Add(tmpview);
                    }

                    tmpview.gameObject.SetActive(true);
                    tmpview.SetData(info);
                    count++;
                }
            }
        }

        public void SetRoleIndex(int index)
        {
            roleIndex = index;
        }

        private void OnClickItem(ItemSelectView item)
        {
            item.ClickToggle.isOn = true;
            // selectItem drives the preview, while curSelectedItem survives redraws so that
            // UpdatePage can reselect it and PutBtn can use it.
            selectItem = item.DisplayedData;
            curSelectedItem = item.DisplayedData;
            this.infoLayer.gameObject.SetActive(true);
            UpdatePreviewItemView();
        }

        public void OnUiBagSetItemResult(string uiName, List<PlayerInventoryItem> items)
        {
            if (uiName.Equals("ExpSelectBag"))
                OnUiBagAddItemResult(items);
        }

        public void OnUiBagAddItemResult(List<PlayerInventoryItem> items)
        {
            bool needUpdateView = false;

            string roleid = Data.dataCache.Data.Charater.Info;

            foreach (var item in items)
            {
                var propertiesEx = item.GetPropertiesExInfo<PotionEffectExInfo>();
                // Keeps only items whose potion extra info is of type Exp, and only while a
                // character is displayed.
                if (DisplayedData != null && propertiesEx != null && propertiesEx.Type == ItemPotionTypes.Exp)
                {
                    // UseRestriction 0 allows any character, 1 only the player's own character,
                    // and 2 only other characters; any other value is rejected.
                    if (propertiesEx.UseRestriction == 0 || (propertiesEx.UseRestriction == 1 && DisplayedData.Info == roleid) || (propertiesEx.UseRestriction == 2 && DisplayedData.Info != roleid))
                    {
                        LimitItems.Add(item);
                        needUpdateView = true;
                    }
                }
            }

            if (needUpdateView)
            {
                // Re-sorts the whole list with the current direction, so newly added items land in
                // order among the existing ones.
                LimitItems.Sort((PlayerInventoryItem a, PlayerInventoryItem b) => { return a.GetItemObject().Quality.CompareTo(b.GetItemObject().Quality) * SortInt; });

                PageMax = LimitItems.Count / BAG_PAGE_SIZE;

                // If the page index now lies past PageMax, it goes back to the first page.
                if (PageIndex >= PageMax)
                {
                    PageIndex = 0;
                }
            }
            UpdatePage();
        }

        public void OnUiBagUpdateItemResult(List<PlayerInventoryItem> items)
        {
            bool needUpdateView = false;

            foreach (var remoteItem in items)
            {
                // Matches by NumRid and copies only Count; order and PageMax are unchanged, so
                // only a redraw is needed.
                foreach (var localItem in LimitItems)
                {
                    if (remoteItem.NumRid == localItem.NumRid)
                    {
                        localItem.Count = remoteItem.Count;
                        needUpdateView = true;
                        break;
                    }
                }
            }

            if (needUpdateView)
            {
                this.UpdatePage();
            }
        }

        public void OnUiBagRemoveItemResult(List<int> itemIds)
        {
            bool needUpdateView = false;

            foreach (var itemID in itemIds)
            {
                foreach (var item in LimitItems)
                {
                    if (itemID == item.NumRid)
                    {
                        // Breaks right after removing, because continuing the foreach over a list
                        // that was just changed would throw.
                        LimitItems.Remove(item);
                        needUpdateView = true;
                        break;
                    }
                }
            }
            if (needUpdateView)
            {
                // Recomputes PageMax after removals and returns to page 0 if the current page no
                // longer exists.
                PageMax = LimitItems.Count / BAG_PAGE_SIZE;

                if (PageIndex >= PageMax)
                {
                    PageIndex = 0;
                }
                UpdatePage();
            }
        }
    }
}
