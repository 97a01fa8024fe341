/*
 * Draws one ItemVO as a cell with an icon, a quality background, a quality mark and a count, and
 * offers gray, grid, check and click toggles set from outside. UpdateDisplay reloads the sprites
 * only when ItemId differs from the one drawn last, while the count text is rewritten on every
 * call. A click reaches OnMouseDown through an EventTrigger entry added once in Start, and opens
 * the item tip or a message.
 */
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;
using ZalreRen;
using ZalreRen.ClientHelper;
using ZalreRen.Models.InventoryModels;

//对ItemVO脚本的处理
public class ItemView : ViewBehaviour<ItemVO>
{
    public Image iconImg;
    public Image qualityImg;
    public Image gridImg;
    public Image qualityImg2;
    public Text txNum;
    public GameObject check;
    [Header("材质")]
    public UnityEngine.Material GrayMaterial;
    public ImageGray Gray;

    bool isInit = false;
    EventTrigger eventTigger;

    bool isQualityShow = false;
    bool isQuality2Show = false;

    bool isGridShow = true;

    bool isClick = true;
    bool _isGray;
    void Start()
    {
        AddEventTigger();

    }

    /// <summary>
    /// 添加requi组件中的提示功能
    /// </summary>
    void AddEventTigger()
    {
        // Runs once; without an EventTrigger on the object, the cell gets no click handling.
        if (isInit == true)
        {
            return;
        }
        isInit = true;
        eventTigger = GetComponent<EventTrigger>();

        if (eventTigger == null) { return; }
        UnityAction<BaseEventData> downAction = new UnityAction<BaseEventData>(OnMouseDown);

        // The entry listens for a full click, PointerClick, although the handler is named
        // OnMouseDown.
        EventTrigger.Entry pointerDown = new EventTrigger.Entry() { eventID = EventTriggerType.PointerClick };

        pointerDown.callback.AddListener(downAction);

        eventTigger.triggers.Add(pointerDown);
    }

    public void OnMouseDown(BaseEventData data)
    {
        if(isClick == false) { return; }

        // An ItemVO with item info opens the tip for the player's own entry, or for a new entry
        // with Count 0 when the player holds none; without item info, only a text message built
        // from Name is shown.
        if(DisplayedData.GetItemInfo() != null)
        {
            PlayerInventoryItem playerVO = DisplayedData.GetPlayerInventoryItemData();
            if(playerVO == null)
            {
                playerVO = new PlayerInventoryItem();
                playerVO.Item = DisplayedData.ItemId;
                playerVO.Count = 0;
            }
            TipMgr.ShowItem(playerVO, true);
        } else
        {
            TipMgr.ShowMsg(DisplayedData.Name + "类均可作为材料");
        }

    }
    
    string LastItemId = "";
    /// <summary>
    /// 当有新的数据显示时调用
    /// </summary>
    /// <param name="displayedData"></param>
    public override void SetData(ItemVO displayedData)
    {
        base.SetData(displayedData);
    }

    /// <summary>
    /// 更新相关物品数据显示
    /// </summary>
    public override void UpdateDisplay()
    {
        base.UpdateDisplay();

        // Sprite loading is skipped when the same item is shown again, so repeated redraws of one
        // item only update the count.
        if (LastItemId != DisplayedData.ItemId)
        {
            string ResPath = DisplayedData.GetResPath();
            TextureLoadHelper.SetSprite(iconImg, ResPath, false);
            LastItemId = DisplayedData.ItemId;

            // Without item info, the background uses quality 0 and the mark uses level 1.
            int quality = 0;
            int qualityLv = 1;
            if (DisplayedData.GetItemInfo() != null)
            {
                quality = (int)DisplayedData.GetItemInfo().Quality;
                qualityLv = DisplayedData.GetItemInfo().QualityLv;
            }

            if (qualityImg != null)
            {
                TextureLoadHelper.SetSprite(qualityImg, ResHelper.GetItemQualityBgResPath(quality), true);
                // isQualityShow starts false, so the background stays hidden until
                // SetShowQualityBg(true); redraws of the same item skip this line.
                qualityImg.gameObject.SetActive(isQualityShow);
            }

            if (qualityImg2 != null)
            {
                if (DisplayedData.GetItemInfo() != null)
                {
                    // Items of type lzlx_24 or lzlx_25 take their mark from an icon path built
                    // from qualityLv; all others use the quality mark path.
                    if (DisplayedData.GetItemInfo().HasType(ZalreRen.Models.InventoryModels.ItemType.lzlx_24) ||
                        DisplayedData.GetItemInfo().HasType(ZalreRen.Models.InventoryModels.ItemType.lzlx_25))
                    {
                        //灵器
                        TextureLoadHelper.SetSprite(qualityImg2, ResHelper.GetItemIconResPath("ZPXF_TB0" + qualityLv), true);
                    }
                    else
                    {
                        TextureLoadHelper.SetSprite(qualityImg2, ResHelper.GetItemQualityMarkResPath(qualityLv), true);
                    }
                }
                else
                {
                    TextureLoadHelper.SetSprite(qualityImg2, ResHelper.GetItemQualityMarkResPath(qualityLv), true);
                }
            }
        }


        // Counts of 0 or 1 show no number; a count of 5 shows "5".
        if (DisplayedData.Count > 1)
        {
            txNum.text = DisplayedData.Count + "";
        }
        else
        {
            txNum.text = "";
        }
    }

    /// <summary>
    /// Applies at once, and is also kept for the next item change in UpdateDisplay.
    /// </summary>
    public void SetShowQualityBg(bool b)
    {
        isQualityShow = b;
        qualityImg.gameObject.SetActive(isQualityShow);
    }
    /// <summary>
    /// qualityImg2 is shown or hidden only here; UpdateDisplay changes its sprite but not whether
    /// it shows.
    /// </summary>
    public void SetShowQualityLv(bool b)
    {
        isQuality2Show = b;
        qualityImg2.gameObject.SetActive(isQuality2Show);
    }

    /// <summary>
    /// 控制 格子的显示隐藏
    /// </summary>
    /// <param name="b"></param>
    public void SetGridShow(bool b)
    {
        isGridShow = b;
        if (gridImg  != null)
        {
            gridImg.gameObject.SetActive(isGridShow);
        }
    }

    public void SetGray(bool isGray)
    {
        // With GrayMaterial set, the icon's material is swapped; otherwise the ImageGray component
        // Gray does the graying.
        if (GrayMaterial != null)
        {
            iconImg.material = isGray ? GrayMaterial : null;
        } else
        {
            Gray.SetGray(isGray);
        }

        _isGray = isGray;
    }

    /// <summary>
    /// 设置图片是否可点击
    /// </summary>
    /// <param name="b"></param>
    public void SetClick(bool b)
    {
        isClick = b;
    }

    public void SetCheck(bool b)
    {
        check.SetActive(b);
    }
}
