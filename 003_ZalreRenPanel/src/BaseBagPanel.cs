/*
 * Drives a draggable inventory panel whose item views carry a component of type T. Opening runs a
 * one-time setup, subscribes to the Rexes result streams and the page toggles, then sends a size
 * request and an item request built from the views already held. The size, add, update and remove
 * results that come back rebuild the grid, lock cells, place item views and refresh the money
 * display. Item views live in m_itemsDic, keyed by NumRid, and are taken from and returned to the
 * ObjectPool. Four extension buttons unlock extra bag space through a confirm dialog and a server
 * request, and dragging the title moves the background, whose position is kept across closes.
 */
using Melvitor.Extensions.Unity;
using DG.Tweening;
using Melvitor;
using Melvitor.Collections;
using Melvitor.UnityRex;
using System;
using System.Collections.Generic;
using ZalreRen;
using static ZalreRen.BagData;
using ZalreRen.ClientHelper;
using ZalreRen.Models;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class BaseBagPanel<T> : BasePanel where T : BagItenView
{
    #region 变量

    [Header("控件组件")]
    public Image gridLayer;

    [Header("扩展背包")]
    public Button bagBtn1;
    public Image bagImg1;
    public Button bagBtn2;
    public Image bagImg2;
    public Button bagBtn3;
    public Image bagImg3;
    public Button bagBtn4;
    public Image bagImg4;
    public Button DiamondBtn;
    public Text DiamondTx;
    public Text titleTx;
    public GameObject titleObj;
    /// <summary>
    /// Built in init from the four image and button fields, so index i of each array matches
    /// extension slot i and UnLockBag(i).
    /// </summary>
    Image[] bagImgs;
    Button[] bagBtns;

    [Header("扩展背包")]
    public RectTransform exbag;
    public RectTransform exImg0;
    public RectTransform exImg1;
    public RectTransform exImg2;
    public RectTransform exImg3;

    [Header("背包分页")]
    public List<Toggle> toggleList;
    public RectTransform ItemLayer;
    public RectTransform ItemGridLayer;
    public RectTransform TaskItemLayer;
    public RectTransform TaskItemGriddLayer;
    public ScrollRect TaskTransform;
    public RectTransform TaskContent;
    /// <summary>
    /// The current page is 0 for the item grid and 1 for the task list; onTouchSelect and the
    /// toggle handlers set it.
    /// </summary>
    int toggleInex;
    DataManager data;

    /// <summary>
    /// Pixel size of one grid cell; the background is Width*75+105 wide and Height*75+FrameSize
    /// tall.
    /// </summary>
    private int GridSize = 75;
    private float FrameSize = 176.5f;
    /// <summary>
    /// Holds one view per item NumRid; repeated adds reuse the view, and remove or clear recycles
    /// it to the pool.
    /// </summary>
    public Dictionary<int, GameObject> m_itemsDic = new Dictionary<int, GameObject>();
    /// <summary>
    /// Collects the subscriptions that HideInline drops; AddListenersInline also adds it into
    /// Listeners.
    /// </summary>
    private DisposeCollector ListenersInline = new DisposeCollector();
    #endregion
    /// <summary>
    /// Holds the current grid dimensions; init starts it from the first configured grid and each
    /// size result replaces it.
    /// </summary>
    private InventoryGridConfigInfo bagSize;
    /// <summary>
    /// Set when bagSize came from config, so the first size result rebuilds the background and
    /// cells even if its dimensions match.
    /// </summary>
    private bool defaultSize = false;

    [Header("指定预设")]
    public GameObject itemGridEmpty;
    public GameObject itemGrid;
    private EventTrigger eventTigger;
    /// <summary>
    /// Background position left by the last drag; Open and ShowTween move the background back here,
    /// while HideInline and Close only zero the live position.
    /// </summary>
    private Vector3 bgImgPos;
    public int MaxInventorySlot;
    public int InventoryExtensionMax;
    public string[] UnlockInventoryItemIds;
    public List<int> UnlockInventorySlotCosts;

    /// <summary>
    /// Holds the money item's id and count; it never gets a view, and remove results compare ids
    /// against its NumRid.
    /// </summary>
    private PlayerInventoryItem ItemMoney = new PlayerInventoryItem
    {
        Item = "ItemConfig.moneny",
        Count = 0,
    };

    /// <summary>
    /// Background height up to which SetBagScale resets Scale to 1.
    /// </summary>
    float maxHeight = 600;
    private int money;

    #region UI

    protected override void Start()
    {
        base.Start();
    }
    /// <summary>
    /// Requests a fresh size, then sends every held view's item packed into a RectInt as (NumRid,
    /// Count, U, V), tagged with this panel's NAME.
    /// </summary>
    public void NoticeUpdateUI()
    {
        Rexes.UiBagSizeRequest.Value = 1;

        List<RectInt> itemList = new List<RectInt>();
        foreach (var item in m_itemsDic.Values)
        {
            PlayerInventoryItem itemV = item.GetComponent<T>().getItemVO();
            itemList.Add(new RectInt(itemV.NumRid, itemV.Count, itemV.U, itemV.V));
        }
        Rexes.UiBagItemRequest.Value = (NAME, itemList);
    }
    /// <summary>
    /// Caches the count in money, which UnLockExBag compares against the slot cost; Open passes
    /// ItemMoney itself to redisplay the cached value.
    /// </summary>
    public void UpdateMoney(PlayerInventoryItem money)
    {
        ItemMoney.NumRid = money.NumRid;
        ItemMoney.Count = money.Count;
        this.money = money.Count;
        DiamondTx.text = money.Count.ToString();
    }
    /// <summary>
    /// objects must hold a RectInt at index 0 (x is the usable slot count, y the unlocked extension
    /// count, width and height the grid), a string[] of extension item ids at 1 and a
    /// List&lt;int&gt; of unlock costs at 2.
    /// </summary>
    private void UpdataBagSize(List<object> objects)
    {
        bool update = false;
        RectInt rectInt = (RectInt)objects[0];
        InventoryExtensionMax = rectInt.y;
        UnlockInventoryItemIds = (string[])objects[1];
        UnlockInventorySlotCosts = (List<int>)objects[2];
        // Rebuilds when the grid size changes, or on the first result after the config default.
        if (rectInt.width != bagSize.Width || rectInt.height != bagSize.Height || defaultSize)
        {
            bagSize.Width = rectInt.width;
            bagSize.Height = rectInt.height;
            defaultSize = false;
            RectTransform rect = bg.GetComponent<RectTransform>();
            // Example: an 8 by 6 grid gives a 705 by 626.5 background (8*75+105 and 6*75+176.5).
            rect.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, bagSize.Width * GridSize + 105);
            float newHeight = bagSize.Height * GridSize + FrameSize;
            rect.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, newHeight);
            // Only adds empty cells up to Width*Height; cells left over from a larger earlier grid
            // stay.
            CrectBagGrid(bagSize.Width * bagSize.Height);
            SetBagScale(newHeight);
            update = true;
        }
        if (MaxInventorySlot != rectInt.x)
        {
            MaxInventorySlot = rectInt.x;
            // Cells at index MaxInventorySlot and above show the lock image; for example, 48 cells
            // with 40 usable slots locks cells 40 to 47. The loop also stops at the number of
            // existing children.
            for (int i = 0, imax = Mathf.Min(gridLayer.transform.childCount, bagSize.Width * bagSize.Height); i < imax; i++)
            {
                Transform obj = gridLayer.transform.GetChild(i);
                setBagGridState(obj, GridState.Lock, i >= MaxInventorySlot);
            }
            update = true;
        }

        if (rectInt.y != InventoryExtensionMax)
        {
            InventoryExtensionMax = rectInt.y;
            update = true;
        }
        string[] ids = (string[]) objects[1];
        if (UnlockInventoryItemIds != ids)
        {
            UnlockInventoryItemIds = ids;
            update = true;
        }
        if (update)
        {
            // Redraws the extension icons and buttons from the values stored above.
            updateExtendBtn();
        }

    }
    public override void Open(OpenParam openParam)
    {
        // init must run first so the button arrays and bagSize exist before listeners and requests
        // use them.
        init();
        base.Open(null);

        AddListenersInline();

        if (openParam != null)
        {
            // OpenBagType changes only when a parameter is given; base.Open always receives null.
            GlobalData.Inst.OpenBagType = openParam.OpenBagType;
        }
        // Resets the page to items before the toggle is switched on, so the panel always opens on
        // page 0.
        onTouchSelect(0);
        toggleList[toggleInex].isOn = true;
        toggleList[toggleInex].SetIsOnWithoutNotify(true);
        UpdateMoney(ItemMoney);
        // Triggers the size and item requests whose results fill the panel.
        UpdateDisplay();
        if (bgImgPos != null)
        {
            bg.transform.localPosition = bgImgPos;
        }
    }

    /// <summary>
    /// The isInit guard makes the body run once per panel, so later opens keep Scale, the button
    /// arrays and bagSize.
    /// </summary>
    protected void init()
    {
        if (isInit)
        {
            return;
        }
        data = Get<DataManager>();
        Scale = 1;
        GlobalData.Inst.BagSizeScale = Scale;
        
        bagImgs = new Image[] { bagImg1, bagImg2, bagImg3, bagImg4 };
        bagBtns = new Button[] { bagBtn1, bagBtn2, bagBtn3, bagBtn4 };

        if (null == bagSize)
        {
            bagSize = new InventoryGridConfigInfo();
            List<InventoryGridConfigInfo> configs = GameConfigInfo.Default.InventoryGrids;
            // Requires at least one configured grid; only the first entry is used.
            bagSize.Width = configs[0].Width;
            bagSize.Height = configs[0].Height;
            defaultSize = true;
        }
        isInit = true;
    }
    /// <summary>
    /// For extension slot i, the icon shows once i is below InventoryExtensionMax and the slot has
    /// an item id, while the unlock button shows and is clickable only while i is at or above it.
    /// Example: with InventoryExtensionMax 2, slots 0 and 1 show icons and slots 2 and 3 show
    /// buttons. UnlockInventoryItemIds needs at least four entries.
    /// </summary>
    private void updateExtendBtn()
    {
        string[] unlockItems = this.UnlockInventoryItemIds;

        for (int i = 0; i < bagImgs.Length; i++)
        {
            string unlockItemId = unlockItems[i];
            bagImgs[i].gameObject.SetActive(InventoryExtensionMax > i);
            if (string.IsNullOrEmpty(unlockItemId))
            {
                bagImgs[i].gameObject.SetActive(false);
            }
            else
            {
                InventoryItemInfo item = DataStorage.GetObject<InventoryItemInfo>(unlockItemId);
                string iconIndex = "";
                if (string.IsNullOrEmpty(item.ResourcePath))
                {
                    // Without a resource path, the icon name is the part of the id after its first
                    // dot, or the whole id when it has no dot (IndexOf gives -1, so Substring(0)).
                    iconIndex = $"{unlockItemId.Substring(unlockItemId.IndexOf(".") + 1)}";
                }
                else
                {
                    iconIndex = ResHelper.GetItemIconResPath(item.ResourcePath);
                }
                int index = i;
                TextureLoadHelper.SetSprite(bagImgs[index], iconIndex, false);
            }
            bagBtns[i].interactable = InventoryExtensionMax > i ? false : true;
            bagBtns[i].gameObject.SetActive(InventoryExtensionMax > i ? false : true);
        }
    }
    /// <summary>
    /// Tops up the main grid from the pool to size cells and never removes cells.
    /// </summary>
    private void CrectBagGrid(int size)
    {
        int oldSize = gridLayer.transform.childCount;
        for (int i = 0; i < size - oldSize; i++)
        {
            GameObject obj = ObjectPool.Instance.GetObj(itemGridEmpty);
            obj.transform.SetParent(gridLayer.transform, false);
        }
    }
    /// <summary>
    /// The task grid only grows. When more cells are needed, the content is sized to whole rows
    /// plus 40 and new cells are added; otherwise the content is set to the full bag area.
    /// </summary>
    private void CrectTaskBagGrid(int size)
    {
        int oldSize = TaskItemGriddLayer.transform.childCount;
        if (size > oldSize)
        {
            TaskContent.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, bagSize.Width * GridSize);
            // size is an int, so this division truncates. The caller passes a multiple of Width;
            // for example, 16 with Width 8 gives 2 rows and a height of 190.
            int col = Mathf.CeilToInt(size / bagSize.Width);
            TaskContent.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, col * GridSize + 40);

            for (int i = 0; i < size - oldSize; i++)
            {
                GameObject obj = ObjectPool.Instance.GetObj(itemGridEmpty);
                obj.transform.SetParent(TaskItemGriddLayer.transform, false);
                // isLock defaults to false, so new task cells have their lock image hidden.
                setBagGridState(obj.transform, GridState.Lock);
            }
        }
        else
        {
            TaskContent.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, bagSize.Width * GridSize);
            TaskContent.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, bagSize.Height * GridSize);
        }
    }
    /// <summary>
    /// Takes the cell's second child as the lock overlay. Lock shows it with image index 0 only
    /// when isLock is true; Occupy always shows it with index 1.
    /// </summary>
    private void setBagGridState(Transform obj, GridState State, bool isLock = false)
    {
        Image lockImg = obj.transform.GetChild(1).transform.GetComponent<Image>();

        switch (State)
        {
            case GridState.Lock:
                lockImg.gameObject.SetActive(isLock);
                if (isLock)
                {
                    ChangeImgIndex(lockImg, 0);
                    lockImg.gameObject.SetActive(true);
                }
                else
                {
                    lockImg.gameObject.SetActive(false);
                }

                break;
            case GridState.Occupy:
                lockImg.gameObject.SetActive(true);
                ChangeImgIndex(lockImg, 1);
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Does nothing when the image is null or has no IndexedImage.
    /// </summary>
    private void ChangeImgIndex(Image img, int index)
    {
        if (img == null)
        {
            return;
        }
        var color = img.GetComponent<IndexedImage>();
        if (color != null)
        {
            color.UpdateIndex(index);
        }
    }
    #endregion

    #region 监听


    /// <summary>
    /// Drops every inline subscription and clears all EventTrigger entries on the title, including
    /// any entries not added here.
    /// </summary>
    public virtual void RemoveListenersInline()
    {
        Listeners -= ListenersInline;
        ListenersInline?.Dispose();

        eventTigger = titleObj.GetComponent<EventTrigger>();
        if (eventTigger == null)
        {
            return;
        }
        eventTigger.triggers.Clear();
    }

    /// <summary>
    /// Leaves bgImgPos untouched, so the next open can restore the dragged position.
    /// </summary>
    public virtual void HideInline()
    {
        RemoveListenersInline();

        ClearItemView();
        bg.transform.localPosition = Vector3.zero;
        GlobalData.Inst.OpenBagType = 0;
    }

    /// <summary>
    /// Must be paired with RemoveListenersInline, because each call adds another set of handlers
    /// and title trigger entries.
    /// </summary>
    public virtual void AddListenersInline()
    {
        ListenersInline += Rexes.UiBagSizeResult
                    .AsRexListener()
                    .Subscribe(a =>
                    {
                        // After a size result, the scale is reapplied and every held view is
                        // repositioned for the new grid.
                        UpdataBagSize(a);
                        float newHeight = bagSize.Height * GridSize + FrameSize;
                        SetBagScale(newHeight);
                        OnUiBagItemPos();
                    });

        // Goes into Listeners directly, as do the toggle handlers below, so RemoveListenersInline
        // does not remove it.
        Listeners += Rexes.UiBagSetItemResult
            .AsRexListener()
            .Subscribe((t) =>
            {
                OnUiBagSetItemResult(t.Item1, t.Item2);
            });

        ListenersInline += Rexes.UiBagAddItemResult
                    .AsRexListener()
                    .Subscribe(a =>
                    {
                        OnUiBagAddItemResult(a);
                    });

        ListenersInline += Rexes.UiBagUpdateItemResult
                    .AsRexListener()
                    .Subscribe(a =>
                    {
                        OnUiBagUpdateItemResult(a);
                    });

        ListenersInline += Rexes.UiBagRemoveItemResult
                    .AsRexListener()
                    .Subscribe(a =>
                    {
                        OnUiBagRemoveItemResult(a);
                    });

        for (int i = 0; i < toggleList.Count; i++)
        {
            var toggle = toggleList[i];
            // Copy of i, so each handler keeps its own page index.
            int _toggleIndex = i;
            Listeners += toggle.AsRexListener().Subscribe(_ =>
            {
                // Toggles also fire when switched off; only the toggle turned on selects a page.
                if (!toggleList[_toggleIndex].isOn)
                {
                    return;
                }
                toggleInex = _toggleIndex;
                onTouchSelect(_toggleIndex);
            });
        }

        TaskTransform.gameObject.SetActive(false);
        TaskItemGriddLayer.gameObject.SetActive(false);
        TaskItemLayer.gameObject.SetActive(false);

        // Each extension button requests the unlock of its own slot index, 0 to 3.
        ListenersInline += bagBtn1.AsRexListener()
            .Subscribe(_ =>
            {
                UnLockBag(0);
            });

        ListenersInline += bagBtn2.AsRexListener()
            .Subscribe(_ =>
            {
                UnLockBag(1);
            });

        ListenersInline += bagBtn3.AsRexListener()
            .Subscribe(_ =>
            {
                UnLockBag(2);
            });

        ListenersInline += bagBtn4.AsRexListener()
            .Subscribe(_ =>
            {
                UnLockBag(3);
            });

        ListenersInline += DiamondBtn.AsRexListener()
            .Subscribe(_ =>
            {
            });

        // Listeners also holds the inline collector; RemoveListenersInline subtracts it again
        // before disposing it.
        Listeners += ListenersInline;

        // Without an EventTrigger on the title, the panel cannot be dragged.
        eventTigger = titleObj.GetComponent<EventTrigger>();
        if (eventTigger == null)
        {
            return;
        }

        // Pointer down records the start point, and each drag event moves the background by the
        // pointer delta.
        UnityEngine.Events.UnityAction<BaseEventData> action = new UnityEngine.Events.UnityAction<BaseEventData>(OnMouseDown);
        EventTrigger.Entry entry = new EventTrigger.Entry();
        entry.eventID = EventTriggerType.PointerDown;
        entry.callback.AddListener(action);
        eventTigger.triggers.Add(entry);

        UnityEngine.Events.UnityAction<BaseEventData> action2 = new UnityEngine.Events.UnityAction<BaseEventData>(OnMouseDrag);
        EventTrigger.Entry entry2 = new EventTrigger.Entry();
        entry2.eventID = EventTriggerType.Drag;
        entry2.callback.AddListener(action2);
        eventTigger.triggers.Add(entry2);
    }

    
    #endregion

    #region
    public override void UpdateDisplay()
    {
        NoticeUpdateUI();
    }

    /// <summary>
    /// Scale becomes 1 only when Height is at most maxHeight; a taller bag keeps the current Scale.
    /// The value is stored in GlobalData for OnMouseDrag and applied to the background. Example: 5
    /// rows give a height of 551.5, and 600/551.5 is about 1.09, so Scale is 1.
    /// </summary>
    private void SetBagScale(float Height)
    {
        float wTimes = maxHeight / Height;
        float hTimes = Height/ maxHeight;
        if (wTimes>=1)
        {
            Scale = 1;
        }
        GlobalData.Inst.BagSizeScale = Scale;
        bg.transform.localScale = new Vector3(Scale, Scale, 1);
    }

    /// <summary>
    /// Detaches and recycles every view before emptying the dictionary.
    /// </summary>
    protected void ClearItemView()
    {
        foreach (GameObject item in m_itemsDic.Values)
        {
            item.transform.SetParent(null);
            ObjectPool.GetInstance().RecycleObj(item);
        }
        m_itemsDic.Clear();
    }

    /// <summary>
    /// row and col receive the item's slot width and height; this version ignores them and returns
    /// a pooled itemGrid.
    /// </summary>
    public virtual GameObject CreateItemView(int row, int col)
    {
        return ObjectPool.Instance.GetObj(itemGrid);
    }
    /// <summary>
    /// An index equal to InventoryExtensionMax is the next slot in order and is allowed; a later
    /// index shows a message instead. Example: with InventoryExtensionMax 1, index 1 opens the
    /// confirm dialog and index 2 is refused. The dialog passes the index back to UnLockExBag as
    /// text.
    /// </summary>
    private void UnLockBag(int index)
    {
        DataManager data = Get<DataManager>();
        if (index > InventoryExtensionMax)
        {
            TipMgr.ShowMsg("请解锁前面的背包扩展格子");
            return;
        }
        int reNum = ArrayHelper.GetIListItemMinMax(UnlockInventorySlotCosts, index);
        UIManager.Instance.Show("Panel_ConfirmTips", new OpenParam { msgStr = $"是否花费{reNum}银子开启扩展背包格子", Title = "提示", actionCall = UnLockExBag, ActionParam = index.ToString() });
    }
    private void UnLockExBag(string indexStr)
    {
        if (string.IsNullOrEmpty(indexStr))
        {
            TipMgr.ShowMsg("解锁背包错误 + " + indexStr);
            return;
        }
        // The text came from index.ToString() in UnLockBag, so parsing restores the same index.
        int index = int.Parse(indexStr);
        DataManager data = Get<DataManager>();
        int reNum = ArrayHelper.GetIListItemMinMax(UnlockInventorySlotCosts, index);
        // Uses the count last cached by UpdateMoney; no request is sent when the money falls
        // short.
        if (money >= reNum)
        {
            var send = Get<InventoryModelSender>().SendUnlockInventorySlot(new UnlockInventorySlot() { Index = index }).OnResult(result =>
            {
                bagBtns[index].gameObject.SetActive(false);
                bagBtns[index].interactable = false;
                TipMgr.ShowMsg("解锁背包成功");
                // Both the shared bag data and this panel take the server's unlocked count, then
                // MoneyUpdate is raised.
                data.NewBag.InventoryExtensionMax = result.UnlockInventory;  //解锁后 
                this.InventoryExtensionMax = result.UnlockInventory;
                Rexes.MoneyUpdate.Value = 1;

            });
            send.OnError(err =>
            {
                TipMgr.ShowMsg("解锁背包错误");
            });
            // Logged right after sending, before any result arrives.
            Debug.Log("解锁背包" + index);
        }
        else
        {
            TipMgr.ShowMsg("钱不足");
        }
    }
    #endregion

    #region Tween
    /// <summary>
    /// HideInline already clears the views and resets the position; the CloseAction callback
    /// repeats both. bgImgPos is kept.
    /// </summary>
    public override void Close()
    {
        HideInline();
        RemoveListeners();
        GlobalData.Inst.OpenBagType = 0;
        CloseAction(() =>
        {
            ClearItemView();
            bg.transform.localPosition = Vector3.zero;
        });
    }
    /// <summary>
    /// Uses the first touch when any exist, otherwise the mouse. TouchMousePos becomes the
    /// reference for the next drag delta.
    /// </summary>
    public void OnMouseDown(BaseEventData data)
    {
        if (Input.touchCount > 0)
        {
            touchX = Input.GetTouch(0).rawPosition.x;
            touchY = Input.GetTouch(0).rawPosition.y;
            TouchPos = Input.GetTouch(0).position;
            TouchMousePos = Input.GetTouch(0).position;
        }
        else
        {
            touchX = Input.mousePosition.x;
            touchY = Input.mousePosition.y;
            TouchMousePos = Input.mousePosition;
        }
    }
    float touchX;
    float touchY;
    Vector2 TouchPos;
    Vector3 TouchMousePos;
    /// <summary>
    /// Moves the background by the pointer delta since the last event, divided by the bag scale and
    /// converted to a 1280 by 720 reference. Example: on a 1920 px wide screen at Scale 1, a 30 px
    /// move shifts the background 20 units.
    /// </summary>
    public void OnMouseDrag(BaseEventData data)
    {
        Vector3 pos = bg.transform.localPosition;
        // A zero reference makes the first delta zero instead of a jump.
        if (TouchMousePos == Vector3.zero)
        {
            TouchMousePos = Input.mousePosition;
        }
        Vector3 realPos1 = (Input.mousePosition - TouchMousePos) / GlobalData.Inst.BagSizeScale;
        realPos1.x = realPos1.x * (1280f / Screen.width);
        realPos1.y = realPos1.y * (720f / Screen.height);
        pos = pos + realPos1;
        TouchMousePos = Input.mousePosition;
        // Stored so that reopening restores this spot.
        bgImgPos = pos;
        bg.transform.localPosition = pos;
    }
    /// <summary>
    /// Puts the four extension icons at fixed x offsets, shows the strip that ShowTween hid, and
    /// reapplies the scale.
    /// </summary>
    protected override void OnShowEndCall()
    {
        base.OnShowEndCall();
        exbag.anchoredPosition = new Vector3(0, 0, 0);
        exImg0.anchoredPosition = new Vector3(-105, 0, 0);
        exImg1.anchoredPosition = new Vector3(-30, 0, 0);
        exImg2.anchoredPosition = new Vector3(35, 0, 0);
        exImg3.anchoredPosition = new Vector3(105, 0, 0);
        exbag.gameObject.SetActive(true);
        float newHeight = bagSize.Height * GridSize + FrameSize;
        SetBagScale(newHeight);
    }
    /// <summary>
    /// Hides the extension strip during the tween and starts the background at the dragged
    /// position.
    /// </summary>
    protected override void ShowTween()
    {
        base.ShowTween();
        exbag.gameObject.SetActive(false);
        bg.transform.localPosition = bgImgPos;
    }
    #endregion

    #region Rex回调
    /// <summary>
    /// Ignores results meant for other panels; matching results are handled like added items.
    /// </summary>
    public void OnUiBagSetItemResult(string uiName, List<PlayerInventoryItem> items)
    {
        if (uiName.Equals(NAME))
        {
            OnUiBagAddItemResult(items);
        }
    }
    /// <summary>
    /// Recomputes each view's position from its item's V, U and slot size against the current
    /// bagSize.
    /// </summary>
    private void OnUiBagItemPos()
    {
        foreach (GameObject item in m_itemsDic.Values)
        {
            PlayerInventoryItem itemVO = item.GetComponent<BagItenView>().getItemVO();
            item.transform.localPosition = GlobalData.Inst.ChangePos(itemVO.V, itemVO.U, itemVO.GetItemObject().SlotW, itemVO.GetItemObject().SlotH, bagSize);
        }
    }

    /// <summary>
    /// Each displayed item gets a view, created once per NumRid and then reused. Task items go
    /// under TaskItemLayer without an explicit position, while the rest are placed on ItemLayer.
    /// Items that are not displayed are skipped, except the money item.
    /// </summary>
    public void OnUiBagAddItemResult(List<PlayerInventoryItem> items)
    {
        int count = 0;
        float taskCount = 0;
        foreach (PlayerInventoryItem item in items)
        {
            InventoryItemInfo itemObject = item.GetItemObject();
            if (itemObject.Display)
            {
                GameObject itemGo = null;
                bool isInTask = false;
                if (!m_itemsDic.TryGetValue(item.NumRid, out itemGo))
                {
                    itemGo = CreateItemView(itemObject.SlotW, itemObject.SlotH);
                    m_itemsDic[item.NumRid] = itemGo;
                }
                if (itemObject.IsTaskItem)
                {
                    itemGo.transform.SetParent(TaskItemLayer.transform, false);
                    taskCount++;
                    isInTask = true;
                }
                else
                {
                    itemGo.transform.SetParent(ItemLayer.transform, false);
                    itemGo.transform.localPosition = GlobalData.Inst.ChangePos(item.V, item.U, itemObject.SlotW, itemObject.SlotH, bagSize);
                }
                // Sets every view's scale to 1, whether it was new or reused.
                itemGo.transform.localScale = new Vector3(1, 1, 1);
                T itemUI = itemGo.GetComponent<T>();
                itemUI.SetTaskItem(isInTask);
                itemUI.SetItem(item);
                count++;
            }
            else
            {
                if (item.Item.Equals("ItemConfig.moneny"))
                {
                    UpdateMoney(item);
                }
            }
        }
        // Task cells round up to whole rows. taskCount is a float, so the division is exact: 10
        // task items with Width 8 gives 1.25, which ceils to 2, so 16 cells.
        int taskNum = Mathf.CeilToInt(taskCount / bagSize.Width) * bagSize.Width;
        CrectTaskBagGrid(taskNum);

    }

    /// <summary>
    /// Only refreshes views already held; ids with no view are skipped, and task items keep their
    /// position.
    /// </summary>
    public void OnUiBagUpdateItemResult(List<PlayerInventoryItem> items)
    {

        foreach (PlayerInventoryItem item in items)
        {
            InventoryItemInfo itemObject = item.GetItemObject();
            if (itemObject.Display)
            {
                GameObject itemGo = null;
                if (m_itemsDic.TryGetValue(item.NumRid, out itemGo))
                {
                    if (!itemObject.IsTaskItem)
                    {
                        itemGo.transform.localPosition = GlobalData.Inst.ChangePos(item.V, item.U, itemObject.SlotW, itemObject.SlotH, bagSize);
                    }
                    itemGo.GetComponent<T>().SetItem(item);
                }
            }
            else
            {
                if (item.Item.Equals("ItemConfig.moneny"))
                {
                    UpdateMoney(item);
                }
            }
        }
    }

    /// <summary>
    /// Removing the money id zeroes the money display. Any other id has its view recycled and its
    /// item cleared, and unknown ids are ignored.
    /// </summary>
    public void OnUiBagRemoveItemResult(List<int> itemIds)
    {
        foreach (int itemId in itemIds)
        {
            if (itemId == ItemMoney.NumRid)
            {
                ItemMoney.NumRid = 0;
                ItemMoney.Count = 0;
                UpdateMoney(ItemMoney);
            }
            else
            {
                GameObject itemGo = null;
                if (m_itemsDic.TryGetValue(itemId, out itemGo))
                {
                    m_itemsDic.Remove(itemId);
                    itemGo.transform.SetParent(null);
                    ObjectPool.GetInstance().RecycleObj(itemGo);
                    itemGo.GetComponent<T>().SetItem(null);
                }

            }
        }
    }
    /// <summary>
    /// Index 0 shows the item page and index 1 the task page; any other value hides both.
    /// </summary>
    public void onTouchSelect(int index)
    {
        ItemLayer.gameObject.SetActive(index == 0);
        ItemGridLayer.gameObject.SetActive(index == 0);
        TaskTransform.gameObject.SetActive(index == 1);
        TaskItemGriddLayer.gameObject.SetActive(index == 1);
        TaskItemLayer.gameObject.SetActive(index == 1);
        toggleInex = index;
    }
    #endregion
}
