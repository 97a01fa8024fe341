/*
 * Shows one inventory item as a draggable slot in a grid bag and turns pointer input into bag
 * actions. SetItem stores the item and fills in its icon, quality mark and count. Start hooks
 * pointer down, drag and up handlers into the object's EventTrigger. OnTouchDown records the press
 * time, the start position and the cell the item occupied. OnTouchDrag moves the view with the
 * pointer, adds up the distance travelled and tints the grid image when the spot is rejected.
 * OnTouchUp snaps to a new cell and sends a move, treats a short press as a tap, or snaps back to
 * the recorded cell; task items skip dragging and only open a panel or a tip.
 */
using System;
using Melvitor.UnityRex;
using Melvitor;
using static Rexes;
using ZalreRen;
using ZalreRen.ClientHelper;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.CoreModels;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class BagItenView : ViewBehaviour
{
    //背包model
    protected PlayerInventoryItem _item;
    //图片
    public Image iconImg;
    public Image qualityImg;
    /// <summary>
    /// Highlight behind the item: alpha 0 hides it, and dragging turns it red with alpha 130/255
    /// when the item cannot be placed.
    /// </summary>
    public Image gridImg;
    public Image qualityIcon;
    //数量
    public Text txNum;
    //事件触发
    private EventTrigger eventTigger;
    //判断点击
    private float clickTime = 0;
    //初始化标示
    private bool isInit = false;
    //判断是否为任务所需物品
    private bool isTaskItem = false;
    NewBagData newBagData;
    private float touchX;
    private float touchY;
    /// <summary>
    /// Sum of the distances moved over all drag events since the last press; OnTouchUp counts a
    /// total under 21 as no movement.
    /// </summary>
    private float touchMove;
    private Vector2 TouchPos;
    private Vector3 TouchMousePos;
    /// <summary>
    /// Cell the item sat in at press time; OnTouchUp snaps back to it when the drop spot is
    /// rejected.
    /// </summary>
    private InventoryGridRect curGridColRow;
    /// <summary>
    /// Fetches NewBag from DataManager on the first call and returns the cached object afterwards
    /// without reading DataManager again.
    /// </summary>
    private NewBagData GetBagData()
    {
        if (newBagData == null)
        {
            DataManager dataMager = Get<DataManager>();
            newBagData = dataMager.NewBag;
        }
        return newBagData;
    }

    // Start is called before the first frame update
    void Start()
    {
        AddEventTigger();
    }
    //设置单个item数据
    public void SetItem(PlayerInventoryItem item)
    {
        // _item is assigned even when null, so later handlers see null and return, while the view
        // keeps its previous icon and count.
        _item = item;
        if (item == null)
            return;
        gridImg.color = new Color(0.5f, 0.6f, 0.3f, 0);
        SetView();
    }

    public PlayerInventoryItem getItemVO() {
        return _item;
    }

    void SetView()
    {
        // If the item object is null, the images are left as they were, but the count text is
        // still updated.
        var itemData = _item.GetItemObject();
        if (itemData != null)
        {
            string iconResPath = ResHelper.GetItemIconResPath(itemData.ResourcePath);
            TextureLoadHelper.SetSprite(iconImg, iconResPath, false);
            // 寻仙暂时把特殊图片写死
            if (itemData.HasType(ItemType.lzlx_24) || itemData.HasType(ItemType.lzlx_25))
            {
                // Two item types use an icon path built from a fixed prefix plus the quality level
                // instead of the usual quality mark path.
                TextureLoadHelper.SetSprite(qualityIcon, ResHelper.GetItemIconResPath("ZPXF_TB0" + itemData.QualityLv), true);
            }
            else
            {
                TextureLoadHelper.SetSprite(qualityIcon, ResHelper.GetItemQualityMarkResPath(itemData.QualityLv), true);
            }
        }
        // Counts of 0 or 1 show no number; a stack of 5 shows "5".
        if (_item.Count >1)
        {
            txNum.text= _item.Count + "";
        }
        else {
            txNum.text = "";
        }
    }

    /// <summary>
    /// 增加鼠标事件监听.
    /// </summary>
    protected virtual void AddEventTigger()
    {
        // isInit is set before the component check, so listeners are added at most once, and a
        // missing EventTrigger is not looked up again.
        if (isInit)
            return;
        isInit = true;
        eventTigger = GetComponent<EventTrigger>();
        if (eventTigger == null)
            return;
        UnityEngine.Events.UnityAction<BaseEventData> actionDown = new UnityEngine.Events.UnityAction<BaseEventData>(OnTouchDown);
        EventTrigger.Entry entryDown = new EventTrigger.Entry();
        entryDown.eventID = EventTriggerType.PointerDown;
        entryDown.callback.AddListener(actionDown);
        eventTigger.triggers.Add(entryDown);

        UnityEngine.Events.UnityAction<BaseEventData> actionUp = new UnityEngine.Events.UnityAction<BaseEventData>(OnTouchUp);
        EventTrigger.Entry entryUp = new EventTrigger.Entry();
        entryUp.eventID = EventTriggerType.PointerUp;
        entryUp.callback.AddListener(actionUp);
        eventTigger.triggers.Add(entryUp);

        UnityEngine.Events.UnityAction<BaseEventData> actionDrag = new UnityEngine.Events.UnityAction<BaseEventData>(OnTouchDrag);
        EventTrigger.Entry entryDrag = new EventTrigger.Entry();
        entryDrag.eventID = EventTriggerType.Drag;
        entryDrag.callback.AddListener(actionDrag);
        eventTigger.triggers.Add(entryDrag);
    }
    // Update is called once per frame
    void Update()
    {

    }

    public virtual void OnTouchUp(BaseEventData data)
    {
		if (_item == null)
			return;
        //判断点击是任务物品之后，返回;
        if (isTaskItem)
        {
            //任务所需物品直接看tips
            if (GlobalData.Inst.OpenBagType == 1)
            {
                UIManager.Instance.Show("Panel_Give", new OpenParam { item = _item });
            }
            else
            {
                TipMgr.ShowItem(_item);
            }
            return;
        }
        // Compared with clickTime from OnTouchDown to detect a tap.
        float upTime = Time.time;
        var itemInfo = _item.GetItemObject();
        Vector3 pos = this.transform.localPosition;
        // Tests the position the item was dragged to, not its original cell.
        bool canInsert = CanInsertBug(_item, pos);
        var bagData = GetBagData().GetCurBagSize();
        if (canInsert)
        {
            Vector3 pos2 = this.transform.localPosition;
            // Converts the drop position to a cell and back, snapping the view onto the cell's
            // exact position; ChangePos takes V before U.
            var gridColRow = GlobalData.Inst.ChangeColRow(pos2.x, pos2.y, itemInfo.SlotW, itemInfo.SlotH, bagData);
            var new_Pos = GlobalData.Inst.ChangePos(gridColRow.V, gridColRow.U, itemInfo.SlotW, itemInfo.SlotH, bagData);
            transform.localPosition = new_Pos;
            // A tap needs a release within 0.3 s and less than 21 units of travel, e.g. press at
            // 10.0 s, release at 10.2 s after 5 units. It is only reached when CanInsertBug
            // accepted the current spot.
            if (upTime - clickTime < 0.3f && touchMove < 21)
            {
                //寻仙圣矿任务需求弹出，界面
                if (GlobalData.Inst.OpenBagType == 1)
                {
                    UIManager.Instance.Show("Panel_Give", new OpenParam { item = _item });
                }
                else if (GlobalData.Inst.OpenBagType == 2)
                {
                    // The count chosen in the panel is written into this object before
                    // PutinWarehouse is sent; the result callback does nothing.
                    var item = new ItemOperatorAgr { Item = _item.Item, NumRid = _item.NumRid };
                  UIManager.Instance.Show(ZalreRenPanel.SelectCountPanel.Name,
                  new OpenParam { selectCountParam = new SelectCountParam(_item, _item.Count, count =>
                    {
                        item.Count = count;
                        var rlt= Get<CoreModelSender>().SendPutinWarehouse(new PutinWarehouse { item = item });
                          rlt.OnResult(o =>
                          {
                          });
                      })
                  });
                }
                else
                {
                    TipMgr.ShowItem(_item);
                }
            }
            else
            {
                // A drag to an accepted cell asks the server to move the item to the new U and V.
                Get<InventoryModelSender>().SendMoveInventoryItem(new MoveInventoryItem
                {
                    NumRid = _item.NumRid,
                    NewU = gridColRow.U,
                    NewV = gridColRow.V
                });

            }
        }
        else if (GlobalData.Inst.IsInExtendRet && GlobalData.Inst.IsPocketable)
        {
            //拓展背包
            ExtendBagSender.Value = GlobalData.Inst.ExBtnIndex;
            GlobalData.Inst.ExBtnIndex = -1;
            GlobalData.Inst.IsInExtendRet = false;
            var new_Pos = GlobalData.Inst.ChangePos(curGridColRow.V, curGridColRow.U, itemInfo.SlotW, itemInfo.SlotH, bagData);
            transform.localPosition = new_Pos;
        }
        else
        {
            // Rejected drop: snap back to the cell recorded on press.
            var new_Pos = GlobalData.Inst.ChangePos(curGridColRow.V, curGridColRow.U, itemInfo.SlotW, itemInfo.SlotH, bagData);
            transform.localPosition = new_Pos;
        }
        // The highlight is cleared on every non-task release.
        gridImg.color = new Color(0.5f, 0.6f, 0.3f, 0);
    }

    public void OnTouchDown(BaseEventData data)
    {
        if (isTaskItem) return;
        //判断点击
        clickTime = Time.time;
        // With more than one touch, the first touch is recorded. Otherwise the mouse position is
        // recorded, and OnTouchDrag uses it as its previous pointer position.
        if (Input.touchCount > 1)
        {
            touchX = Input.GetTouch(0).position.x;
            touchY = Input.GetTouch(0).position.y;
            TouchPos = Input.GetTouch(0).position;
        }
        else
        {
            touchX = Input.mousePosition.x;
            touchY = Input.mousePosition.y;
            TouchMousePos = Input.mousePosition;
        }
        // Moves the item to the end of its siblings so it draws above the other slots while
        // dragged.
        transform.SetAsLastSibling();
        touchMove = 0;
        Vector3 pos = this.transform.localPosition;
        if (_item == null)
            return;
        var itemInfo = _item.GetItemObject();
        var bagData = GetBagData().GetCurBagSize();
        //原始位置
        curGridColRow = GlobalData.Inst.ChangeColRow(pos.x, pos.y, itemInfo.SlotW, itemInfo.SlotH, bagData);
    }

    // 查看当前放的物品是否出于能放下的位置
    public bool CanInsertBug(PlayerInventoryItem item,Vector3 pos)
    {
        // A null item can never be placed.
        if (item == null)
        {
            return false;
        }
        var itemData = item.GetItemObject();
        var bagSizeData = GetBagData().GetCurBagSize();
        // Maps the position to a cell, then asks the bag data whether a SlotW by SlotH block fits
        // there, passing the bag width and the item's NumRid.
        var gridColRow = GlobalData.Inst.ChangeColRow(pos.x, pos.y, itemData.SlotW, itemData.SlotH, bagSizeData);
        return GetBagData().CanInsertPos(gridColRow.U, gridColRow.V, itemData.SlotW, itemData.SlotH, bagSizeData.Width,item.NumRid);
    }

    public void OnTouchDrag(BaseEventData data)
    {
        if (isTaskItem)
            return;
        Vector3 pos = this.transform.localPosition;

        // A zero previous position makes the first delta start from the current pointer, so that
        // step moves nothing.
        if (TouchMousePos == Vector3.zero)
        {
            TouchMousePos = Input.mousePosition;
        }
        // The pointer delta is divided by BagSizeScale, then scaled by 1280 over the screen width
        // and 720 over the screen height. On a 2560-wide screen with scale 1, a 100-pixel move
        // becomes 50 units.
        Vector3 deltaPos = (Input.mousePosition - TouchMousePos) / GlobalData.Inst.BagSizeScale;
        deltaPos.x = deltaPos.x * (1280f / Screen.width);
        deltaPos.y = deltaPos.y * (720f / Screen.height);
        pos += deltaPos;
        // Stored so the next drag event measures only the new movement.
        TouchMousePos = Input.mousePosition;
        // Adds this step's length to touchMove, the travel total used for tap detection.
        touchMove += UnityEngine.Vector2.Distance(transform.localPosition, pos);

        //判断点击体验
        touchX = pos.x;
        touchY = pos.y;
        this.transform.localPosition = pos;
        if (_item == null)
        {
            return;
        }
        var canInsert = CanInsertBug(_item, pos);
        LogHelperClient.Log("canInsert:" + canInsert);
        //可以添加到拓展背包
        if (!GlobalData.Inst.IsPocketable && !canInsert)
        {
            // Red only when the spot is rejected and IsPocketable is false.
            gridImg.color = new Color(1, 0, 0, 130.0f / 255);
        }
        else
        {
            gridImg.color = new Color(0.5f, 0.6f, 0.3f, 0);
        }
    }

    private void OnMouseEnter()
    {

    }
    private void OnMouseExit()
    {
    }

    /// <summary>
    /// 设置是否为任务所需物品
    /// </summary>
    /// <param name="b"></param>
    public void SetTaskItem(bool b)
    {
        isTaskItem = b;
    }
}
