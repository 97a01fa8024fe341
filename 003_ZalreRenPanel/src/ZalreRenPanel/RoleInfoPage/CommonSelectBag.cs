/*
 * A slide-in picker that lists the bag items carrying a given effect info and uses the picked one
 * on a character. ShowTween subscribes the button and bag-stream listeners, calls SetData, slides
 * the panel in and draws the page. UpdateDisplay clears the list and raises an item request under
 * BagName. The replies arrive on the UiBag result streams and are filtered by IsShowItem into
 * limitItems. That list is sorted by quality and paged onto a fixed pool of BAG_PAGE_SIZE cells.
 * The selected item is kept by reference across redraws. CloseTween slides the panel out and
 * disposes every listener.
 */
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using Melvitor;
using Melvitor.Collections;
using Melvitor.Rex;
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.RefineEffectModel;

namespace ZalreRenPanel.RoleInfoPage
{
    /// <summary>
    /// What a select bag is opened for: the character the picked item is used on.
    /// </summary>
    public class CommonSelectBagNode<TExInfo> where TExInfo : EffectExInfo
    {
        /// <summary>
        /// OnPutItem uses the item on this character; when it is null, Put does nothing.
        /// </summary>
        public PlayerCharacterItem characterItem;
    }

    /// <summary>
    /// Slide-in bag that lists the bag items carrying a TExInfo effect, BAG_PAGE_SIZE per page
    /// sorted by quality, with a details pane for the picked one; Put uses it on the node's
    /// character. Items whose attribute potion effect is a mini game open the pill-taking game
    /// instead of being used at once.
    /// </summary>
    public class CommonSelectBag<TNode, TExInfo> : ViewBehaviour<TNode>
        where TNode : CommonSelectBagNode<TExInfo>
        where TExInfo : EffectExInfo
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
        /// <summary>
        /// Optional: when it is not assigned, the empty-list marker is simply skipped.
        /// </summary>
        public GameObject None;
        public Text page;

        [Header("指定预设")]
        public EffectTextCellV effectInfoPrefab;
        public GameObject bagItemPrefab;

        /// <summary>
        /// x is the resting position on screen. y is applied when the panel is placed off-screen
        /// and is not changed by the slide.
        /// </summary>
        public Vector2 EndPos;

        private const int BAG_PAGE_SIZE = 16;

        private readonly List<EffectTextCellV> effectList = new List<EffectTextCellV>();
        /// <summary>
        /// The filtered, sorted items for all pages. Each object appears once, because adds check
        /// Contains first.
        /// </summary>
        private readonly List<PlayerInventoryItem> limitItems = new List<PlayerInventoryItem>();
        /// <summary>
        /// Rebuilt in Awake with exactly BAG_PAGE_SIZE cells, which all pages reuse.
        /// </summary>
        private List<ItemSelectView> cellList = new List<ItemSelectView>();

        /// <summary>
        /// 1 or -1; flips the quality order.
        /// </summary>
        private int sortInt = 1;
        /// <summary>
        /// pageIndex is zero-based; pageMax is the highest index that the Up button may reach.
        /// </summary>
        private int pageIndex;
        private int pageMax;
        /// <summary>
        /// -1 until SetRoleIndex is called; it is only passed on to the pill-taking panel.
        /// </summary>
        private int roleIndex = -1;
        /// <summary>
        /// Survives page changes: when the selected item is drawn again, UpdatePage reselects its
        /// cell.
        /// </summary>
        private PlayerInventoryItem selectItem;

        protected DataManager Data => Get<DataManager>();

        /// <summary>
        /// Name of this bag in the UiBagItemRequest/UiBagSetItemResult exchange.
        /// </summary>
        protected virtual string BagName => GetType().Name;

        protected override void Awake()
        {
            base.Awake();
            // Removes whatever children itemLayer already holds, so only the pooled cells remain.
            for (var i = itemLayer.childCount - 1; i >= 0; i--)
            {
                Destroy(itemLayer.GetChild(i).gameObject);
            }
            // A fixed set of cells is made once and reused on every page.
            cellList = new List<ItemSelectView>();
            for (var i = 0; i < BAG_PAGE_SIZE; i++)
            {
                var cell = Instantiate(bagItemPrefab, itemLayer, false).GetComponent<ItemSelectView>();
                // All cells share the layer's ToggleGroup, so only one cell at a time shows as
                // picked.
                cell.ClickToggle.group = itemLayer.GetComponent<ToggleGroup>();
                // A new cell starts empty until a page fills it.
                cell.SetData(null);
                cellList.Add(cell);
            }
        }

        public void SetRoleIndex(int index)
        {
            roleIndex = index;
        }

        /// <summary>
        /// Slides the bag in for the node's character and asks the bag for its items.
        /// </summary>
        public void ShowTween(TNode node)
        {
            // Earlier subscriptions are disposed first; otherwise each reopening would add a
            // second handler and one click would fire twice.
            Listeners?.Dispose();

            foreach (var cell in cellList)
            {
                var item = cell;
                Listeners += item.GetComponent<Button>().AsRexListener().Subscribe(_ => OnClickItem(item));
            }
            Listeners += SortBtn.AsRexListener().Subscribe(_ =>
            {
                // Flipping the sign reverses the order. The whole list is sorted again and the
                // current page redrawn, and pageIndex keeps its value.
                sortInt *= -1;
                SortItems();
                UpdatePage();
            });
            Listeners += PutBtn.AsRexListener().Subscribe(_ =>
            {
                if (selectItem != null)
                {
                    OnPutItem(selectItem);
                }
            });
            // Down moves to lower page indexes and Up to higher ones, held between 0 and pageMax.
            Listeners += DownBtn.AsRexListener().Subscribe(_ => { if (pageIndex > 0) { pageIndex--; UpdatePage(); } });
            Listeners += UpBtn.AsRexListener().Subscribe(_ => { if (pageIndex < pageMax) { pageIndex++; UpdatePage(); } });
            Listeners += Closebtn.AsRexListener().Subscribe(_ => CloseTween());

            Listeners += Rexes.UiBagSetItemResult.AsRexListener().Subscribe(a => OnUiBagSetItemResult(a.Item1, a.Item2));
            // The add, update and remove streams carry no bag name, so every change reaches this
            // bag. IsShowItem and the NumRid matching keep foreign items out of the list.
            Listeners += Rexes.UiBagAddItemResult.AsRexListener().Subscribe(a => OnUiBagAddItemResult(a));
            Listeners += Rexes.UiBagUpdateItemResult.AsRexListener().Subscribe(a => OnUiBagUpdateItemResult(a));
            Listeners += Rexes.UiBagRemoveItemResult.AsRexListener().Subscribe(a => OnUiBagRemoveItemResult(a));

            // Stops a close slide that may still be running, so that its OnComplete cannot dispose
            // the new listeners and hide the panel that is being shown.
            transform.DOKill();
            // The panel starts off-screen at the right edge and slides to EndPos.x.
            transform.localPosition = new Vector3(Screen.width, EndPos.y, 0f);
            // The panel is activated before drawing, because UpdatePage does nothing while the
            // object is inactive.
            gameObject.SetActive(true);
            SetData(node);
            transform.DOLocalMoveX(EndPos.x, 0.5f);
            // This draws the list as it stands now; the item replies redraw it when they arrive.
            UpdatePage();
        }

        protected void CloseTween()
        {
            // Listeners are disposed only after the 0.3 s slide ends, so buttons still respond
            // while the panel moves out.
            transform.DOLocalMoveX(Screen.width, 0.3f).OnComplete(() =>
            {
                Listeners?.Dispose();
                gameObject.SetActive(false);
            });
        }

        public override void UpdateDisplay()
        {
            base.UpdateDisplay();
            // Each new display starts on page 0 with an empty list and nothing selected; the bag's
            // answer fills it again.
            pageIndex = 0;
            limitItems.Clear();
            selectItem = null;
            Rexes.UiBagSizeRequest.Value = 1;
            // The request carries BagName, and OnUiBagSetItemResult takes only the answer that has
            // the same name.
            Rexes.UiBagItemRequest.Value = (BagName, new List<RectInt>());
        }

        public override void ClearDisplay()
        {
            base.ClearDisplay();
            Listeners?.Dispose();
        }

        /// <summary>
        /// Whether the item belongs in this bag: it carries a TExInfo effect.
        /// </summary>
        protected virtual bool IsShowItem(PlayerInventoryItem item)
        {
            // The default filter keeps items whose properties include a TExInfo; subclasses can
            // override it.
            return item.GetPropertiesExInfo<TExInfo>() != null;
        }

        /// <summary>
        /// Uses one of the item on the node's character; an attribute potion that is a mini game
        /// opens the pill-taking panel for that character instead.
        /// </summary>
        protected virtual void OnPutItem(PlayerInventoryItem item)
        {
            var character = DisplayedData?.characterItem;
            if (character == null)
            {
                return;
            }
            var attrPotion = item.GetPropertiesExInfo<AttrPotionEffectExInfo>();
            // A game-type attribute potion sends no use request from here. The panel gets the
            // item, the character, its Info as RoleId, and roleIndex.
            if (attrPotion != null && attrPotion.isGame)
            {
                UIManager.Instance.Show(TakingDrugsPanel.Name, new OpenParam()
                {
                    item = item,
                    RoleId = character.Info,
                    characterItem = character,
                    roleIndex = roleIndex,
                });
                return;
            }
            // Any other item has one unit used. The changed count or the removal comes back
            // through the update or remove streams.
            Get<InventoryModelSender>().SendUseInventoryItem(new UseInventoryItem()
            {
                Count = 1,
                NumRid = item.NumRid,
                RoleId = character.Info
            });
        }

        public void UpdatePage()
        {
            // A hidden panel is not redrawn; ShowTween draws the page again once the panel is
            // active.
            if (!gameObject.activeInHierarchy)
            {
                return;
            }
            // The details pane is hidden on every redraw and shown again only if the selected item
            // is on this page.
            infoLayer.gameObject.SetActive(false);
            var items = limitItems.GetPagedItems(pageIndex, BAG_PAGE_SIZE).ToList();
            if (None != null) None.SetActive(items.Count <= 0);
            for (var i = 0; i < cellList.Count; i++)
            {
                if (i < items.Count)
                {
                    // Each toggle is reset before its cell is filled, so a reused cell does not
                    // keep the tick from the last page.
                    cellList[i].ClickToggle.isOn = false;
                    cellList[i].SetData(items[i]);
                    // Matching is by reference. After a count update the same object stays in the
                    // list, so the selection and the pane come back.
                    if (selectItem != null && items[i] == selectItem)
                    {
                        OnClickItem(cellList[i]);
                    }
                }
                else
                {
                    cellList[i].SetData(null);
                }
            }
            // The label shows the zero-based index over pageMax: with 20 items the first page
            // reads "0/1".
            page.text = pageIndex + "/" + pageMax;
        }

        private void SortItems()
        {
            // With sortInt at 1 the order is ascending by Quality, and with -1 it is descending.
            // List.Sort is not stable, so items of equal quality may swap places between sorts.
            limitItems.Sort((a, b) => a.GetItemObject().Quality.CompareTo(b.GetItemObject().Quality) * sortInt);
        }

        private void OnClickItem(ItemSelectView cell)
        {
            // A click on an empty cell is ignored and the selection stays as it was.
            if (cell.DisplayedData == null)
            {
                return;
            }
            cell.ClickToggle.isOn = true;
            selectItem = cell.DisplayedData;
            infoLayer.gameObject.SetActive(true);
            UpdatePreviewItemView();
        }

        private void UpdatePreviewItemView()
        {
            var info = selectItem.GetItemObject();
            title.text = info.Name;

            ItemVO vo = new ItemVO();
            // The icon is built from the item together with its current count.
            vo.SetData(selectItem, selectItem.Count);
            icon.SetData(vo);

            elementBar.SetData(info.ElementValue);
            elementBar.SetQuality(info.QualityValue);

            // All effect cells are hidden first and then reused in order; cells beyond the item's
            // effect count stay hidden.
            foreach (var cell in effectList)
            {
                cell.gameObject.SetActive(false);
            }
            var count = 0;
            foreach (var effect in selectItem.GetProperties())
            {
                // A null effect is skipped without using up a cell.
                if (effect == null)
                {
                    continue;
                }
                var cell = effectList.GetListItemSafe(count);
                // When there is no cell at this position yet, one is taken from the pool and kept
                // in effectList for later redraws.
                if (cell == null)
                {
                    cell = ObjectPool.Instance.GetObj<EffectTextCellV>(effectInfoPrefab.gameObject, effectLayer);
                    effectList.Add(cell);
                }
                cell.gameObject.SetActive(true);
                cell.SetData(effect);
                count++;
            }
        }

        private void OnUiBagSetItemResult(string uiName, List<PlayerInventoryItem> items)
        {
            // Only the reply to this bag's own request is taken; other bags share the stream.
            if (uiName.Equals(BagName))
            {
                OnUiBagAddItemResult(items);
            }
        }

        private void OnUiBagAddItemResult(List<PlayerInventoryItem> items)
        {
            bool needUpdateView = false;
            foreach (var item in items)
            {
                // Nothing is added while no node is set. Contains compares references, so
                // duplicates are judged by object and not by NumRid.
                if (DisplayedData != null && IsShowItem(item) && !limitItems.Contains(item))
                {
                    limitItems.Add(item);
                    needUpdateView = true;
                }
            }
            // Sorting and the page count are redone only when something was added, but the page is
            // always redrawn.
            if (needUpdateView)
            {
                SortItems();
                UpdatePageMax();
            }
            UpdatePage();
        }

        private void OnUiBagUpdateItemResult(List<PlayerInventoryItem> items)
        {
            bool needUpdateView = false;
            foreach (var remoteItem in items)
            {
                // The match is by NumRid and only Count is copied; every other field of the local
                // item stays as it was.
                var localItem = limitItems.Find(o => o.NumRid == remoteItem.NumRid);
                if (localItem != null)
                {
                    localItem.Count = remoteItem.Count;
                    needUpdateView = true;
                }
            }
            if (needUpdateView)
            {
                // The list membership is unchanged, so neither a sort nor a new page count is
                // needed.
                UpdatePage();
            }
        }

        private void OnUiBagRemoveItemResult(List<int> itemIds)
        {
            int removed = limitItems.RemoveAll(o => itemIds.Contains(o.NumRid));
            // The selection is dropped if its item was removed, so the pane is not reopened on a
            // stale item.
            if (selectItem != null && itemIds.Contains(selectItem.NumRid))
            {
                selectItem = null;
            }
            if (removed > 0)
            {
                UpdatePageMax();
                UpdatePage();
            }
        }

        private void UpdatePageMax()
        {
            // Integer division: 20 items give pageMax 1 and 33 give 2.
            pageMax = limitItems.Count / BAG_PAGE_SIZE;
            // A page at or past pageMax falls back to the first page, not the last. Sitting on the
            // last page when pageMax equals pageIndex also resets to 0.
            if (pageIndex >= pageMax)
            {
                pageIndex = 0;
            }
        }
    }
}
