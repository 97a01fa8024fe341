/*
 * Draws one ItemVO as a refine cell with an icon, a quality background, a quality mark and a
 * count, and grays it by switching to a second image loaded from the icon path plus "_gray". Setup
 * runs from both Start and SetData under the isInit guard, so the grid and gray image are prepared
 * before the first data, whichever call comes first. UpdateDisplay reloads sprites only when
 * ItemId changes. A click through the added EventTrigger entry opens the item tip or a message.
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
public class RefineItemView : ViewBehaviour<ItemVO>
{
    public Image iconImg;
    public Image iconImg_gray;
    public Image qualityImg;
    public Image gridImg;
    public Image qualityImg2;
    public Text txNum;
    public GameObject check;
    [Header("材质")]
    public UnityEngine.Material GrayMaterial;

    bool isInit = false;
    EventTrigger eventTigger;

    bool isQualityShow = true;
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
        if (isInit == true)
        {
            return;
        }
        // Setup makes the grid transparent and hides the gray icon, so a new cell starts in color.
        if (gridImg != null)
        {
            gridImg.color = Color.clear;
        }
        iconImg_gray.gameObject.SetActive(false);
        isInit = true;
        eventTigger = GetComponent<EventTrigger>();

        // Setup still counts as done without an EventTrigger; such a cell simply takes no clicks.
        if (eventTigger == null) { return; }
        UnityAction<BaseEventData> downAction = new UnityAction<BaseEventData>(OnMouseDown);

        EventTrigger.Entry pointerDown = new EventTrigger.Entry() { eventID = EventTriggerType.PointerClick };

        pointerDown.callback.AddListener(downAction);

        eventTigger.triggers.Add(pointerDown);
    }

    public void OnMouseDown(BaseEventData data)
    {
        if(isClick == false) { return; }

        // With item info, the tip shows the player's entry, or a new one with Count 0 if none is
        // held; otherwise only a message built from Name is shown.
        if (DisplayedData.GetItemInfo() != null)
        {
            PlayerInventoryItem playerVO = DisplayedData.GetPlayerInventoryItemData();
            if (playerVO == null)
            {
                playerVO = new PlayerInventoryItem();
                playerVO.Item = DisplayedData.ItemId;
                playerVO.Count = 0;
            }
            TipMgr.ShowItem(playerVO, true);
        }
        else
        {
            TipMgr.ShowMsg(DisplayedData.Name + "类均可作为材料");
        }
    }

    string LastItemId = "";
    string IconPath = "";
    /// <summary>
    /// 当有新的数据显示时调用
    /// </summary>
    /// <param name="displayedData"></param>
    public override void SetData(ItemVO displayedData)
    {
        // Setup runs here too, in case SetData is called before Start.
        AddEventTigger();
        base.SetData(displayedData);
    }

    /// <summary>
    /// 更新相关物品数据显示
    /// </summary>
    public override void UpdateDisplay()
    {
        base.UpdateDisplay();

        if (LastItemId != DisplayedData.ItemId)
        {
            string ResPath = DisplayedData.GetResPath();
            IconPath = ResPath;
            TextureLoadHelper.SetSprite(iconImg, ResPath, false);
            
            // Both icons load together on an item change, so SetGray only has to switch which one
            // is active.
            TextureLoadHelper.SetSprite(iconImg_gray, ResPath + "_gray", false);
            LastItemId = DisplayedData.ItemId;

            int quality = 0;
            int qualityLv = 1;
            // Without item info, the background uses quality 0 and the mark uses level 1.
            if (DisplayedData.GetItemInfo() != null)
            {
                quality = (int)DisplayedData.GetItemInfo().Quality;
                qualityLv = DisplayedData.GetItemInfo().QualityLv;
            }

            if (qualityImg != null)
            {
                TextureLoadHelper.SetSprite(qualityImg, ResHelper.GetItemQualityBgResPath(quality), true);
                qualityImg.gameObject.SetActive(isQualityShow);
            }

            if (qualityImg2 != null)
            {
                if (DisplayedData.GetItemInfo() != null)
                {
                    // Here AttackCrystal and DefenceCrystal items take their mark from an icon
                    // path built from qualityLv; all others use the quality mark path.
                    if(DisplayedData.GetItemInfo().HasType(ZalreRen.Models.InventoryModels.ItemType.AttackCrystal) || 
                        DisplayedData.GetItemInfo().HasType(ZalreRen.Models.InventoryModels.ItemType.DefenceCrystal))
                    {
                        //灵器
                        TextureLoadHelper.SetSprite(qualityImg2, ResHelper.GetItemIconResPath("ZPXF_TB0" + qualityLv), true);
                    } else
                    {
                        TextureLoadHelper.SetSprite(qualityImg2, ResHelper.GetItemQualityMarkResPath(qualityLv), true);
                    }
                } else
                {
                    TextureLoadHelper.SetSprite(qualityImg2, ResHelper.GetItemQualityMarkResPath(qualityLv), true);
                }
                
            }
        }


        // Counts of 0 or 1 leave the text empty.
        if (DisplayedData.Count > 1)
        {
            txNum.text = DisplayedData.Count + "";
        }
        else
        {
            txNum.text = "";
        }
    }

    public void SetShowQualityBg(bool b)
    {
        isQualityShow = b;
        // Applies at once, and is kept for the next item change.
        qualityImg.gameObject.SetActive(isQualityShow);
    }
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
        if (gridImg != null)
        {
            // Only the active state changes; the clear color from setup stays.
            gridImg.gameObject.SetActive(isGridShow);
        }
    }

    public void SetGray(bool isGray)
    {
        // Exactly one of the two icons is active after this call.
        iconImg.gameObject.SetActive(!isGray);
        iconImg_gray.gameObject.SetActive(isGray);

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
