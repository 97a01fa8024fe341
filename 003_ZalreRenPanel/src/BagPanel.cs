/*
 * Drives an inventory bag window in Unity: it asks for bag contents by setting request values on
 * Rexes, then rebuilds grid frames and item views when size, add, update and remove results come
 * back through the subscriptions made in AddListeners. Item views are pooled GameObjects kept in
 * m_itemsDic by item NumRid; regular items are placed on a cell grid, and task items go into a
 * separate scrolling area shown on the second tab. bagSize, MaxInventorySlot,
 * InventoryExtensionMax and UnlockInventoryItemIds carry the layout between size results, and four
 * extension buttons unlock more space after a confirm dialog and a server call. Open must run init
 * before anything reads bagSize, and Close removes the listeners before the closing animation
 * plays.
 */
using Melvitor.Extensions.Unity;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using System.Linq;
using System;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.CoreModels;
using ZalreRen;
using ZalreRen.ClientHelper;
using Melvitor;
using Melvitor.UnityRex;
using Melvitor.Rex;
using UnityEngine.EventSystems;
using ZalreRen.Models.ViewModels;
using DG.Tweening;
using ZalreRen.Models;
using UnityEngine.Tilemaps;
using Melvitor.Collections;
using GridState = ZalreRen.BagData.GridState;

/// <summary>
/// Panel registered under the name "Panel_Bag"; result handlers compare that name to decide whether
/// a set-item result is meant for this panel.
/// </summary>
public class BagPanel : BasePanel
{
    public Image BgImage;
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
    public Image MoneyImg;
    public Button DiamondBtn;
    public Text DiamondTx;
    public Text titleTx;
    public GameObject titleObj;
    /// <summary>
    /// Built in init from the four numbered image and button fields, so index i in both arrays is
    /// extension slot i.
    /// </summary>
    Image[] bagImgs;
    Button[] bagBtns;
    public ExBagBtn[] exBagBtns;
    [Header("扩展背包")]
    public List<Image> exUnlockImgs;

    public RectTransform exbag;
    public RectTransform exImg0;
    public RectTransform exImg1;
    public RectTransform exImg2;
    public RectTransform exImg3;
    [Header("背包分页")]
    public List<Toggle> toggleList;
    public RectTransform ItemLayer;//物品容器
    public RectTransform ItemGridLayer;//物品框容器
    public RectTransform TaskItemLayer;//物品容器
    public RectTransform TaskItemGriddLayer;//物品框容器
    public ScrollRect TaskTransform;//滑动区域
    public RectTransform TaskContent;//滑动区域
    /// <summary>
    /// Index of the tab shown now; 0 is the regular grid and 1 is the task item area, as
    /// onTouchSelect applies it.
    /// </summary>
    int toggleInex = 0;

    /// <summary>
    /// Pixel size of one bag cell. The background width is Width * 75 + 105, so an 8-wide bag is
    /// 705 wide.
    /// </summary>
    private int GridSize = 75;
    /// <summary>
    /// Extra height added to the cell rows for the background; a 6-row bag gets 6 * 75 + 176.5 =
    /// 626.5.
    /// </summary>
    private float FrameSize = 176.5f;
    /// <summary>
    /// Height above which SetBagScale leaves Scale as it is instead of resetting it to 1.
    /// </summary>
    private float maxHeight = 600;

    /// <summary>
    /// Item views keyed by NumRid. Add results create or reuse an entry, update results only touch
    /// existing entries, and remove results recycle the view back to the pool.
    /// </summary>
    public Dictionary<int, GameObject> m_itemsDic = new Dictionary<int, GameObject>();
    /// <summary>
    /// Set by ISChangeBgSize; it forces the next size result to relayout and use 130 instead of
    /// FrameSize as the height padding.
    /// </summary>
    private bool isChangeSize = false;

    DataManager data;
    /// <summary>
    /// Holds the current money entry. Its Item id lets UpdateMoney resolve the icon, and its NumRid
    /// lets remove results recognize money.
    /// </summary>
    ZalreRen.Models.InventoryModels.PlayerInventoryItem ItemMoney = new ZalreRen.Models.InventoryModels.PlayerInventoryItem()
    {
        Item = "ItemConfig.moneny",
        Count = 0
    };
    /// <summary>
    /// Grid width and height in cells. It is created in init from the first configured grid and
    /// overwritten by each size result.
    /// </summary>
    ZalreRen.Models.CoreModels.InventoryGridConfigInfo bagSize;

    /// <summary>
    /// True after init falls back to the configured size, so the first size result rebuilds the
    /// layout even when its dimensions match.
    /// </summary>
    bool defaultSize = false;

    [Header("指定预设")]
    public GameObject itemGridEmpty;//格子
    public GameObject itemGridR2;//占用
    public GameObject itemGridR3;//占用
    public GameObject itemGridC2;//占用
    public GameObject itemGridC3;//占用
    public GameObject itemGrid4;//占用
    public GameObject itemGrid6;//占用
    public GameObject itemGrid;//占用
    private EventTrigger eventTigger;
    /// <summary>
    /// Background position kept across opens; drag and ISChangeBgSize write it, and Open and
    /// ShowTween restore it.
    /// </summary>
    private Vector3 bgImgPos = new Vector3(0f, 0, 0);
    #region  配置表参数
    /// <summary>
    /// Number of usable cells; cells at this index and beyond are shown as locked.
    /// </summary>
    public int MaxInventorySlot;
    /// <summary>
    /// Count of extension slots already unlocked; slot i counts as unlocked when this is greater
    /// than i.
    /// </summary>
    public int InventoryExtensionMax;
    public string[] UnlockInventoryItemIds;
    public List<int> UnlockInventorySlotCosts;
    #endregion
    int money = 0;

    bool isSetMoneyImg = false;
    /// <summary>
    /// Sets NAME before base.Awake so the base setup already sees the panel name.
    /// </summary>
    protected override void Awake()
    {
        NAME = "Panel_Bag";
        base.Awake();
    }

    /// <summary>
    /// 请求刷新背包数据
    /// </summary>
    public void NoticeUpdateUI()
    {
        // The value 1 only triggers the size request; the reply arrives on UiBagSizeResult.
        Rexes.UiBagSizeRequest.Value = 1;
        // Each view's item is packed into a RectInt as (NumRid, Count, U, V). The four fields
        // carry integers here, not a rectangle; the reply arrives on UiBagItemRequest's result
        // streams.
        List<UnityEngine.RectInt> rectInts = new List<UnityEngine.RectInt>();

        foreach (var item in m_itemsDic.Values)
        {
            PlayerInventoryItem playerItem = item.GetComponent<BagItenView>().getItemVO();
            rectInts.Add(new UnityEngine.RectInt(playerItem.NumRid, playerItem.Count, playerItem.U, playerItem.V));
        }
        Rexes.UiBagItemRequest.Value = (NAME, rectInts);
    }

    /// <summary>
    /// Copies the id and count into ItemMoney, so later remove results can match the money NumRid.
    /// The icon is loaded only once per open, because Open clears isSetMoneyImg.
    /// </summary>
    public void UpdateMoney(ZalreRen.Models.InventoryModels.PlayerInventoryItem money)
    {
        ItemMoney.NumRid = money.NumRid;
        ItemMoney.Count = money.Count;
        DiamondTx.text = money.Count.ToString();
        if (!isSetMoneyImg)
        {
            TextureLoadHelper.SetSprite(MoneyImg, money.GetItemObject().ResourcePath);
            isSetMoneyImg = true;
        }
    }
    /// <summary>
    /// 更新背包大小
    /// </summary>
    private void UpdataBagSize(List<object> objects)
    {
        bool isShowBagExbag = false;
        RectInt bagSize1 = (RectInt)objects[0];
        //背包扩展格子数据
        UnlockInventorySlotCosts = (List<int>)objects[2];
        // Relayout happens on a size change, in change-size mode, or on the first result after the
        // default size.
        if (bagSize1.width != bagSize.Width || bagSize1.height != bagSize.Height || isChangeSize || defaultSize)
        {
            bagSize.Width = bagSize1.width;
            bagSize.Height = bagSize1.height;
            defaultSize = false;
            RectTransform bgTran = BgImage.GetComponent<RectTransform>();
            
            bgTran.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, (bagSize.Width * GridSize + 105));
            // Example: 6 rows give 626.5 normally, or 6 * 75 + 130 = 580 in change-size mode.
            float height =bagSize.Height* GridSize + FrameSize;
            if (isChangeSize)
            {
                height = bagSize.Height * GridSize + 130;
            }
            bgTran.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, height);
            // Only adds empty frames until the layer holds Width * Height children; frames beyond
            // that count stay.
            CrectBagGrid(bagSize.Width * bagSize.Height);
            SetBagScale(height);
            isShowBagExbag = true;
        }

        if( MaxInventorySlot != bagSize1.x)
        {
            MaxInventorySlot = bagSize1.x;
            // 遍历背包格子，将不可用的格子设置为锁定状态
            int LockBagGrid = Mathf.Min(gridLayer.transform.childCount, bagSize.Width * bagSize.Height);
            for (int i = 0; i < LockBagGrid; i++)
            {
                Transform BagGrid = gridLayer.transform.GetChild(i);
                setBagGridState(BagGrid, GridState.Lock, i >= MaxInventorySlot);
            }
            isShowBagExbag = true;
        }
        if( InventoryExtensionMax != bagSize1.y)
        {
            InventoryExtensionMax = bagSize1.y;
            isShowBagExbag = true;
        }
        //背包扩展数据
        string[] strs = (string[])objects[1];
        // This is a reference comparison on arrays, so a new array with the same ids still counts
        // as a change and refreshes the buttons.
        if(UnlockInventoryItemIds != strs)
        {
            UnlockInventoryItemIds = strs;
            isShowBagExbag = true;
        }
        if (isShowBagExbag)
        {
            updateExtendBtn();
        }

    }
    /// <summary>
    /// 面板打开
    /// </summary>
    /// <param name="openParam"></param>
    public override void Open(OpenParam openParam)
    {
        // init runs first because it creates bagSize and the button arrays that the later steps
        // read.
        init();
        // null is passed to the base; openParam is only used here to copy OpenBagType.
        base.Open(null);
        isSetMoneyImg = false;
        if (openParam != null)
        {
            GlobalData.Inst.OpenBagType = openParam.OpenBagType;
        }
        onTouchSelect(0);
        // Setting isOn fires the toggle listener (when it is subscribed) and selects the same tab
        // again; the second call only makes sure the state is on without another notification.
        toggleList[toggleInex].isOn = true;
        toggleList[toggleInex].SetIsOnWithoutNotify(true);
        // Runs with isSetMoneyImg cleared, so the money icon is reloaded from ItemMoney's item on
        // every open.
        UpdateMoney(ItemMoney);
        // Sends the size and item requests; the layout is built later when the results arrive.
        UpdateDisplay();
        BgImage.transform.localPosition = bgImgPos;
        CheckGuideItem();

    }
    private void init()
    {
        // Runs once per panel instance; isInit is never cleared here.
        if (isInit)
        {
            return;
        }
        data = Get<DataManager>();
        Scale = 1f;
        GlobalData.Inst.BagSizeScale = Scale;
        bagImgs = new[] { bagImg1, bagImg2, bagImg3, bagImg4 };
        bagBtns = new[] { bagBtn1, bagBtn2, bagBtn3, bagBtn4 };
        if (bagSize == null)
        {
            bagSize = new InventoryGridConfigInfo();
            // Falls back to the first configured inventory grid entry until the server sends a
            // size.
            var vo = GameConfigInfo.Default.InventoryGrids;
            bagSize.Width = vo[0].Width;
            bagSize.Height = vo[0].Height;
            defaultSize = true;
        }
        isInit = true;
    }
    /// <summary>
    /// 是否改变背包大小
    /// 用于种菜
    /// </summary>
    /// <param name="isChange"></param>
    public void ISChangeBgSize(bool isChange)
    {
        isChangeSize = isChange;

        // Turning the mode on moves the background to x = 308 and sets the height with 130
        // padding. Example: 6 rows give 580. Turning it off changes nothing until the next size
        // result; Close clears the flag.
        if (isChangeSize)
        {
            RectTransform bgTran = BgImage.GetComponent<RectTransform>();
            bgImgPos = new Vector3(308, 0, 0);
            BgImage.transform.localPosition = bgImgPos;
            int height = bagSize.Height * GridSize + 130;
            bgTran.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, height);
        }
    }

    /// <summary>
    /// 刷新扩展背包按钮的状态
    /// </summary>
    void updateExtendBtn()
    {
        // Loops over the four slots. extendIds must be non-null, and exUnlockImgs must have at
        // least four entries.
        string[] extendIds = UnlockInventoryItemIds;
        //根据是否解锁状态更新UI
        for(int i = 0; i < bagImgs.Length; i++)
        {
            string itemId = "";

            if(extendIds.Length > i)
            {
                itemId = extendIds[i];
            }
            // The slot image is first shown only for unlocked slots; the empty-id check below can
            // hide it again.
            bagImgs[i].gameObject.SetActive(this.InventoryExtensionMax > i);
            if (this.InventoryExtensionMax > i)
            {
                TextureLoadHelper.SetSprite(exUnlockImgs[i], "BB_KZ02");
            }
            else
            {
                TextureLoadHelper.SetSprite(exUnlockImgs[i], "BB_KZ01");
            }


            if (string.IsNullOrEmpty(itemId))
            {
                //没有配置扩展背包则隐藏
                bagImgs[i].gameObject.SetActive(false);

            }
            else
            {
                //显示图片，依据后续配置表进行动态加载新建Prefab
                InventoryItemInfo itemInfo = DataStorage.GetObject<InventoryItemInfo>(itemId);
                string ResPath = "";
                // Without a configured resource path, the icon name is the text after the first
                // '.' in the id. If there is no '.', IndexOf returns -1 and the whole id is used.
                if (string.IsNullOrEmpty(itemInfo.ResourcePath))
                {
                    ResPath = string.Format("{0}", itemId.Substring(itemId.IndexOf(".") + 1));
                }
                else
                {
                    ResPath = ResHelper.GetItemIconResPath(itemInfo.ResourcePath);
                }
                TextureLoadHelper.SetSprite(bagImgs[i], ResPath);
            }


           
            // The unlock button is shown and clickable only for slots not yet unlocked (i >=
            // InventoryExtensionMax).
            bagBtns[i].interactable = this.InventoryExtensionMax > i ? false : true;
            bagBtns[i].gameObject.SetActive(this.InventoryExtensionMax > i ? false : true);
        }
    }


    private void CrectBagGrid(int size)
    {
        int child = gridLayer.transform.childCount;
        // Creates size - child new frames; when the layer already has size or more, the loop does
        // not run.
        for (int i = 0; i < size - child; i++)
        {
            ObjectPool.Instance.GetObj(itemGridEmpty, null).transform.SetParent(gridLayer.transform, false);
        }
    }

    private void CrectTaskBagGrid(int size)
    {
        int child = TaskItemGriddLayer.transform.childCount;
        // With no task items and no frames, the area keeps one row of height: 75 + 40 = 115.
        if(size == 0 && child == 0)
        {
            TaskContent.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, bagSize.Width * GridSize);
            TaskContent.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, GridSize + 40);
            return;
        }
        TaskContent.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, bagSize.Width * GridSize);
        // Rows come from the larger of the requested and existing frame counts. Example: 16 frames
        // in an 8-wide bag give 2 rows, so the height is 2 * 75 + 40 = 190.
        var row = Mathf.CeilToInt((float)(Mathf.Max(size,child) / bagSize.Width));
        TaskContent.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, row * GridSize +40);
        if(size > child)
        {
            for (int i = 0; i < size - child; i++)
            {
                GameObject gameObject = ObjectPool.Instance.GetObj(itemGridEmpty, null);
                gameObject.transform.SetParent(TaskItemGriddLayer.transform, false);
                // New task frames are set to the unlocked look: the frame is shown and its lock
                // image hidden.
                setBagGridState(gameObject.transform, GridState.Lock, false);
            }
        }
       
        return;
    }





    /// <summary>
    /// 设置格子状态
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="State"></param>
    /// <param name="isLock"></param>
    private void setBagGridState(Transform obj, GridState State, bool isLock)
    {
        // Child index 1 of a frame holds the state image, so every frame prefab needs at least two
        // children.
        Image image = obj.transform.GetChild(1).transform.GetComponent<Image>();
        switch (State)
        {
            // Lock with isLock true shows the frame and the image at index 0. Lock with false
            // shows the frame and hides the image. The first SetActive call is overridden in both
            // branches.
            case GridState.Lock:
                obj.gameObject.SetActive(isLock);
                if (isLock)
                {
                    ChangeImgIndex(image, 0);
                    obj.gameObject.SetActive(true);
                    image.gameObject.SetActive(true);
                }
                else
                {
                    obj.gameObject.SetActive(true);
                    image.gameObject.SetActive(false);
                }
                break;
            // Occupy hides the frame and sets the state image to index 1.
            case GridState.Occupy:
                obj.gameObject.SetActive(false);
                image.gameObject.SetActive(true);
                ChangeImgIndex(image, 1);
                break;
        }

    }
    private void ChangeImgIndex(Image img, int index)
    {
        // Does nothing for a missing image or one without an IndexedImage component.
        if (img == null)
            return;
        IndexedImage ig = img.GetComponent<IndexedImage>();
        if (ig != null)
        {
            ig.UpdateIndex(index);
        }
    }

    /// <summary>
    /// 注册监听
    /// </summary>
    public override void AddListeners()
    {
        base.AddListeners();

        // After updating the size, the scale is set from the FrameSize height even in change-size
        // mode, and then every item view is repositioned against the new bagSize.
        Listeners += Rexes.UiBagSizeResult.AsRexListener().Subscribe((List<object> objects) =>
        {
            UpdataBagSize(objects);

            float height = bagSize.Height * GridSize + FrameSize;
            SetBagScale(height);
            OnUiBagItemPos();
        });

        // Each item result is followed by CheckGuideItem, so guide targets are published again
        // once views are created, moved or removed.
        Listeners += Rexes.UiBagSetItemResult.AsRexListener().Subscribe((t) =>
        {
            OnUiBagSetItemResult(t.Item1, t.Item2);
            CheckGuideItem();
        });
        Listeners += Rexes.UiBagAddItemResult.AsRexListener().Subscribe((items) =>
        {
            OnUiBagAddItemResult(items);
            CheckGuideItem();
        });
        Listeners += Rexes.UiBagUpdateItemResult.AsRexListener().Subscribe((items) =>
        {
            OnUiBagUpdateItemResult(items);
            CheckGuideItem();
        });
        Listeners += Rexes.UiBagRemoveItemResult.AsRexListener().Subscribe((items) =>
        {
            OnUiBagRemoveItemResult(items);
            CheckGuideItem();
        });
        //toggle选项监听
        for (int i = 0; i < toggleList.Count; i++)
        {
            Toggle toggle = toggleList[i];
            int index = i;
            // Toggles in a group also report being switched off; only the toggle that turned on
            // changes the tab.
            Listeners += toggle.AsRexListener().Subscribe((value) =>
            {
                if (!toggleList[index].isOn)
                    return;
                this.toggleInex = index;
                this.onTouchSelect(index);
            });
        }
        // Task areas start hidden until tab 1 is selected.
        TaskTransform.gameObject.SetActive(false);
        TaskItemGriddLayer.gameObject.SetActive(false);
        TaskItemLayer.gameObject.SetActive(false);
        Listeners += bagBtn1.AsRexListener().Subscribe((obj) =>
        {
            this.UnLockBag(0);
        });
        Listeners += bagBtn2.AsRexListener().Subscribe((obj) =>
        {
            this.UnLockBag(1);
        });
        Listeners += bagBtn3.AsRexListener().Subscribe((obj) =>
        {
            this.UnLockBag(2);
        });
        Listeners += bagBtn4.AsRexListener().Subscribe((obj) =>
        {
            this.UnLockBag(3);
        });
        // Subscribed with an empty handler, so clicking the diamond button has no effect here.
        Listeners += DiamondBtn.AsRexListener().Subscribe((obj) =>
        {
        });
        Listeners += Rexes.GuideBagItemWish.AsRexListener().Subscribe((nothing) =>
        {
            CheckGuideItem();
        });
        #region//处理背包背景拖拽
        // Dragging the title bar moves the background. Without an EventTrigger on titleObj, only
        // the drag hookup is skipped.
        eventTigger = titleObj.GetComponent<EventTrigger>();
        if (eventTigger == null)
        {
            return;
        }
        UnityEngine.Events.UnityAction<BaseEventData> mouseDownAction = new UnityEngine.Events.UnityAction<BaseEventData>(OnMouseDown);
        EventTrigger.Entry entryDown = new EventTrigger.Entry();
        entryDown.eventID = EventTriggerType.PointerDown;
        entryDown.callback.AddListener(mouseDownAction);
        eventTigger.triggers.Add(entryDown);

        UnityEngine.Events.UnityAction<BaseEventData> mouseDragAction = new UnityEngine.Events.UnityAction<BaseEventData>(OnMouseDrag);
        EventTrigger.Entry entryDrag = new EventTrigger.Entry();
        entryDrag.eventID = EventTriggerType.Drag;
        entryDrag.callback.AddListener(mouseDragAction);
        eventTigger.triggers.Add(entryDrag);
        #endregion
    }
    /// <summary>
    /// 移除监听
    /// </summary>
    public override void RemoveListeners()
    {
        base.RemoveListeners();
        #region//处理背包背景拖拽
        eventTigger = titleObj.GetComponent<EventTrigger>();
        if (eventTigger == null)
        {
            return;
        }
        // Clears every entry on that EventTrigger, including entries not added by AddListeners.
        eventTigger.triggers.Clear();
        #endregion
    }

    /// <summary>
    /// 引导创建背包item，需要监听背包打开后去创建item
    /// </summary>
    /// <param name="guideFunc"></param>
    protected override void GuideActCallback(GuideFunc guideFunc)
    {
        base.GuideActCallback(guideFunc);
        // ClickGuideItem simulates a touch down and touch up on the first view whose item ExId
        // matches the guide item. The guide step is completed only if such a view is found.
        if (guideFunc == GuideFunc.ClickGuideItem)
        {
            GuideConfigInfo guide = Data.Guide.GetCurGuide();
            if (guide == null || guide.Type != GuideType.BagItem || guide.GetBagItemObject() == null)
                return;
            BagItenView targetItem = null;
            foreach (KeyValuePair<int, GameObject> m_item in m_itemsDic)
            {
                var bagItem = m_item.Value.GetComponent<BagItenView>();
                if (bagItem.getItemVO() != null && bagItem.getItemVO().GetItemObject() != null && bagItem.getItemVO().GetItemObject().ExId == guide.GetBagItemObject().ExId)
                {
                    targetItem = bagItem;
                    break;
                }
            }
            if(targetItem != null)
            {
                targetItem.OnTouchDown(null);
                targetItem.OnTouchUp(null);
                Rexes.GuideFuncActComplete.Invoke(guideFunc);
            }
            
        }

        // ShowBag switches on toggle 1, which selects the task tab through the toggle listener,
        // and then completes the step.
        if (guideFunc == GuideFunc.ShowBag)
        {
            toggleList[1].isOn = true;
            Rexes.GuideFuncActComplete.Invoke(guideFunc);
        }

    }
    /// <summary>
    /// 更新显示
    /// </summary>
    public override void UpdateDisplay()
    {
        NoticeUpdateUI();
    }

    private void SetBagScale(float Height)
    {
        // Example: a height of 580 gives 600 / 580 >= 1, so Scale is reset to 1. A height of 626.5
        // gives less than 1, so Scale keeps its previous value. Either way, the value is published
        // to GlobalData and applied to the background.
        float maxScale = maxHeight / Height;
        if (maxScale >= 1.0f)
        {
            Scale = 1.0f;
        }

        GlobalData.Inst.BagSizeScale = Scale;
        BgImage.transform.localScale = new Vector3(Scale, Scale, 1);
    }

    private void ClearItemView()
    {
        // Views are detached before recycling; the null-conditional call skips recycling when no
        // pool instance exists.
        foreach (var item in m_itemsDic.Values)
        {
            item.transform.SetParent(null);
            ObjectPool.GetInstance()?.RecycleObj(item);
        }
        m_itemsDic.Clear();
    }

    public void Update()
    {
    }

    /// <summary>
    /// Picks a prefab by footprint: (2,1), (3,1), (1,2), (1,3), (2,2) and (3,3) have their own
    /// prefabs. Every other pair, including (1,1), uses itemGrid.
    /// </summary>
    public GameObject CreateItemView(float row, float col)
    {
        GameObject itemPoolObj;
        if (row == 2 && col == 1)
        {
            itemPoolObj = ObjectPool.Instance.GetObj(itemGridR2, null);
        }
        else if (row == 3 && col == 1)
        {
            itemPoolObj = ObjectPool.Instance.GetObj(itemGridR3, null);
        }
        else if (row == 1 && col == 2)
        {
            itemPoolObj = ObjectPool.Instance.GetObj(itemGridC2, null);
        }
        else if (row == 1 && col == 3)
        {
            itemPoolObj = ObjectPool.Instance.GetObj(itemGridC3, null);
        }
        else if (row == 2 && col == 2)
        {
            itemPoolObj = ObjectPool.Instance.GetObj(itemGrid4, null);
        }
        else if (row == 3 && col == 3)
        {
            itemPoolObj = ObjectPool.Instance.GetObj(itemGrid6, null);
        }
        else
        {
            itemPoolObj = ObjectPool.Instance.GetObj(itemGrid, null);
        }
        return itemPoolObj;
    }

    //解锁背包
    private void UnLockBag(int index)
    {
        var bag = Get<DataManager>();
        // The slot at index == InventoryExtensionMax is the next one to unlock and passes this
        // check. Example: with 1 unlocked, index 1 opens the dialog and index 2 shows a tip.
        if(index > this.InventoryExtensionMax)
        {
            TipMgr.ShowMsg("请解锁前面的背包扩展格子");
            return;
        }
        // The cost is taken from UnlockInventorySlotCosts for this slot through ArrayHelper and is
        // only shown in the dialog text.
        int cost = ArrayHelper.GetIListItemMinMax<int>(UnlockInventorySlotCosts, index);
        // The slot index travels to UnLockExBag as a string through ActionParam when the dialog's
        // action runs.
        UIManager.Instance.Show("Panel_ConfirmTips", new OpenParam()
        {
            msgStr = string.Format("是否花费{0}银子开启扩展背包格子", cost),
            Title = "提示",
            actionCall = UnLockExBag,
            ActionParam = index.ToString(),
        });
    }

    //解锁背包
    private void UnLockExBag(string indexStr)
    {
        if(string.IsNullOrEmpty(indexStr))
        {
            TipMgr.ShowMsg("解锁背包错误+" + indexStr);
            return;
        }
        // int.Parse throws on text that is not a number; the only caller shown passes
        // index.ToString().
        int index = int.Parse(indexStr);
        var bag = Get<DataManager>();
        int cost = ArrayHelper.GetIListItemMinMax<int>(UnlockInventorySlotCosts, index);
        // The money check uses the cost read again here and the DataManager bag, not ItemMoney.
        if (bag.NewBag.GetMoney() >= cost)
        {
            var future = Get<InventoryModelSender>().SendUnlockInventorySlot(new UnlockInventorySlot() { Index = index });
            // On success the slot's button is hidden directly. The unlocked count from the server
            // is written to both the panel and the bag data, and MoneyUpdate is set so money is
            // refreshed elsewhere.
            future.OnResult(result =>
            {
                //以已解锁的背包扩展不显示
                bagBtns[index].gameObject.SetActive(false);
                bagBtns[index].interactable = false;
                TipMgr.ShowMsg("解锁背包成功");

                this.InventoryExtensionMax = Data.NewBag.InventoryExtensionMax = result.UnlockInventory;
                Rexes.MoneyUpdate.Value = 1;
            });

            future.OnError(err =>
            {
                TipMgr.ShowMsg("解锁背包错误");
            });
            Debug.Log(("解锁背包" + index));
        }
        else
        {
            TipMgr.ShowMsg("钱不足");
        }
    }
    /// <summary>
    /// 关闭背包
    /// </summary>
    public override void Close()
    {
        // Listeners are removed before the closing animation, so no bag results reach the panel
        // while it hides.
        RemoveListeners();
        GlobalData.Inst.OpenBagType = 0;
        CloseAction(() =>
        {
            UIManager.Instance.Hide(NAME);
            // The transform is reset to zero after hiding, but bgImgPos keeps the dragged position
            // for the next open.
            BgImage.transform.localPosition = Vector3.zero;
        });
        isChangeSize = false;
        
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        ClearItemView();

    }
    Vector2 TouchPos = new Vector2();
    Vector3 TouchMousePos = new Vector3();
    float touchX = 0;
    float touchY = 0;
    public void OnMouseDown(BaseEventData data)
    {
        // On a touch device the first touch is recorded. In both branches only TouchMousePos is
        // read by OnMouseDrag.
        if (Input.touchCount > 0)
        {
            touchX = Input.GetTouch(0).rawPosition.x;
            touchY = Input.GetTouch(0).rawPosition.y;
            TouchPos = Input.GetTouch(0).position;
            TouchMousePos = Input.mousePosition;
            return;
        }

        touchX = Input.mousePosition.x;
        touchY = Input.mousePosition.y;
        TouchMousePos = Input.mousePosition;
    }

    public void OnMouseDrag(BaseEventData data)
    {
        Vector3 dir = BgImage.transform.localPosition;
        
        // A zero start position is replaced by the current one, so that drag step moves nothing.
        if (TouchMousePos == Vector3.zero)
        {
            TouchMousePos = Input.mousePosition;
        }
        // The screen delta is divided by the bag scale and converted to a 1280x720 reference.
        // Example: a 30-pixel move on a 1920-wide screen at scale 1 gives 30 * 1280 / 1920 = 20
        // units.
        Vector3 newPos = (Input.mousePosition - TouchMousePos) / GlobalData.Inst.BagSizeScale;
        newPos.x = newPos.x * (1280f / Screen.width);
        newPos.y = newPos.y * (720f / Screen.height);
        dir += newPos;

        // Each drag step measures from the previous step's pointer position, not from the press.
        TouchMousePos = Input.mousePosition;
        bgImgPos = dir;
        BgImage.transform.localPosition = dir;
    }



    protected override void OnShowEndCall()
    {
        base.OnShowEndCall();
        //动画播放完成，传入背包配置大小,渲染背包界面
        exImg0.anchoredPosition = new Vector3(-105, 0, 0);
        exImg1.anchoredPosition = new Vector3(-30, 0, 0);
        exImg2.anchoredPosition = new Vector3(35, 0, 0);
        exImg3.anchoredPosition = new Vector3(105, 0, 0);
        exbag.gameObject.SetActive(true);
        float height = bagSize.Height * GridSize + FrameSize;
        SetBagScale(height);
    }
    protected override void ShowTween()
    {
        exbag.gameObject.SetActive(false);
        BgImage.transform.localPosition = bgImgPos;
        base.ShowTween();
    }



    /// <summary>
    /// 背包物品设置
    /// </summary>
    /// <param name="uiName"></param>
    /// <param name="items"></param>
    public void OnUiBagSetItemResult(string uiName, List<PlayerInventoryItem> items)
    {
        // Set results for other panels are ignored; results for this panel are handled the same
        // way as add results.
        if (uiName.Equals(NAME))
        {
            this.OnUiBagAddItemResult(items);
        }
    }
    /// <summary>
    /// 刷新背包排布
    /// </summary>
    private void OnUiBagItemPos()
    {
        // Every view in the dictionary is moved, task views included. V and U are passed in that
        // order to ChangePos together with the item's slot size.
        foreach (GameObject itemGameObject in m_itemsDic.Values)
        {
            var item = itemGameObject.GetComponent<BagItenView>();
            PlayerInventoryItem playerItem = item.getItemVO();
            itemGameObject.transform.localPosition = GlobalData.Inst.ChangePos(playerItem.V, playerItem.U, playerItem.GetItemObject().SlotW, playerItem.GetItemObject().SlotH, this.bagSize);
        }
    }

    /// <summary>
    /// 放置物品
    /// </summary>
    /// <param name="items"></param>
    public void OnUiBagAddItemResult(List<PlayerInventoryItem> items)
    {
        int count = 0;
        // task_count starts from the existing task item views and adds one for each task item
        // newly placed. It is a float so the division below rounds up.
        float task_count = TaskItemLayer.transform.childCount;
        foreach (PlayerInventoryItem item in items)
        {
            InventoryItemInfo itemCon = item.GetItemObject();
            if (itemCon.Display == true)
            {
                GameObject go = null;
                if (!m_itemsDic.TryGetValue(item.NumRid, out go))
                {
                    // SlotW is passed as row and SlotH as col to CreateItemView. An existing view
                    // for the NumRid is reused rather than replaced.
                    go = this.CreateItemView(itemCon.SlotW, itemCon.SlotH);
                    m_itemsDic[item.NumRid] = go;
                }
                // Task views get no grid position; they are only parented to the task layer.
                // task_count rises only when a view moves into that layer, so repeated adds of the
                // same item do not grow the task grid.
                if (itemCon.IsTaskItem)
                {
                    bool isNewTaskView = go.transform.parent != TaskItemLayer.transform;
                    //是否到进程道具存放区
                    go.transform.SetParent(TaskItemLayer.transform, false);
                    if (isNewTaskView)
                    {
                        task_count++;
                    }
                }
                else
                {
                    go.transform.SetParent(ItemLayer.transform, false);
                    go.transform.localPosition = GlobalData.Inst.ChangePos(item.V, item.U, itemCon.SlotW, itemCon.SlotH, this.bagSize);
                }
                // The scale is reset to 1 on every add, for both new and reused views.
                go.transform.localScale = new Vector3(1f, 1f, 1f);

                BagItenView goView = go.GetComponent<BagItenView>();
                goView.SetTaskItem(itemCon.IsTaskItem);
                goView.SetItem(item);
                count++;
            }
            else if (item.Item.Equals("ItemConfig.moneny"))
            {
                this.UpdateMoney(item);
            }
        }
        // Rounds the task count up to whole rows. Example: 10 task views in an 8-wide bag give
        // ceil(10 / 8) * 8 = 16 frames.
        int size = Mathf.CeilToInt(task_count / bagSize.Width) * bagSize.Width;
        CrectTaskBagGrid(size);
    }

    /// <summary>
    /// 更新位置
    /// </summary>
    /// <param name="items"></param>
    public void OnUiBagUpdateItemResult(List<PlayerInventoryItem> items)
    {
        foreach (PlayerInventoryItem item in items)
        {
            InventoryItemInfo itemCon = item.GetItemObject();
            if (itemCon.Display == true)
            {
                GameObject go = null;
                // Items without an existing view are ignored here; only add results create views.
                // Task views keep their place and only get new data.
                if (m_itemsDic.TryGetValue(item.NumRid, out go))
                {
                    if (itemCon.IsTaskItem == false)
                    {
                        go.transform.localPosition = GlobalData.Inst.ChangePos(item.V, item.U, itemCon.SlotW, itemCon.SlotH, this.bagSize);
                    }

                    BagItenView goView = go.GetComponent<BagItenView>();
                    goView.SetItem(item);
                }
            }
            else if (item.Item.Equals("ItemConfig.moneny"))
            {
                this.UpdateMoney(item);
            }
        }
    }

    /// <summary>
    /// 某一UI上移除物品,情况如下:
    /// 1.消耗	    UI  --> 0
    /// 2.移动离开	UI	--> dataH	此时需要添加到背包
    /// 3.移动		UI	--> dataH
    /// </summary>
    /// <param name="itemIds"></param>
    public void OnUiBagRemoveItemResult(List<int> itemIds)
    {
        foreach (int itemId in itemIds)
        {
            //如果删除的是货币则不动
            if (itemId == this.ItemMoney.NumRid)
            {
                this.ItemMoney.NumRid = 0;
                this.ItemMoney.Count = 0;
                this.UpdateMoney(this.ItemMoney);
                continue;
            }

            GameObject go = null;
            if (m_itemsDic.TryGetValue(itemId, out go))
            {
                // The entry is removed before recycling, so later lookups by this NumRid create a
                // new view.
                m_itemsDic.Remove(itemId);
                go.transform.SetParent(null);
                ObjectPool.GetInstance().RecycleObj(go);
                BagItenView goView = go.GetComponent<BagItenView>();
                goView.SetItem(null);
            }
        }
    }

    /// <summary>
    /// 检测背包引导物品，如果有则向界面外派发
    /// </summary>
    public void CheckGuideItem()
    {
        // Publishes the first view, in dictionary enumeration order, whose item ExId matches the
        // current bag guide item. It publishes null when none matches. With no bag-item guide
        // active, nothing is published.
        GuideConfigInfo guide = Data.Guide.GetCurGuide();
        if (guide == null || guide.Type != GuideType.BagItem || guide.GetBagItemObject() == null)
        {
            return;
        }
        BagItenView targetItem = null;
        foreach (KeyValuePair<int, GameObject> m_item in m_itemsDic)
        {
            var bagItem = m_item.Value.GetComponent<BagItenView>();
            if (bagItem.getItemVO() != null && bagItem.getItemVO().GetItemObject() != null && bagItem.getItemVO().GetItemObject().ExId == guide.GetBagItemObject().ExId)
            {
                targetItem = bagItem;
                break;
            }
        }
        if (targetItem != null)
        {
            Rexes.GuideBagItem.Invoke(targetItem.gameObject);
        }
        else
        {
            Rexes.GuideBagItem.Invoke(null);
        }
    }



    /// <summary>
    /// Tab 0 shows the regular item layer and grid; tab 1 shows the task scroll area, its frames
    /// and its items. Any other index hides both.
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
}
