/*
 * Draws one PlayerInventoryItem as a cell with an icon, a quality background, a quality mark and a
 * count, and opens the item tip when btn is clicked. Awake makes the grid image transparent and
 * subscribes btn once; SetGridShow later makes the grid visible and white. UpdateDisplay reloads
 * every sprite on each call from the item's GetItemObject, with no check for an unchanged item.
 */
using Melvitor.UnityRex;
using Unity.Mathematics;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;
using ZalreRen;
using ZalreRen.ClientHelper;
using ZalreRen.Models;
using ZalreRen.Models.InventoryModels;

//对ItemVO脚本的处理
public class ItemViewEx : ViewBehaviour<PlayerInventoryItem>
{
    public Image iconImg;
    public Image qualityImg;
    public Image gridImg;
    public Text txNum;
    public ImageGray Gray;
    public Button btn;
    public Image qualityImg2;

    bool isInit = false;
    EventTrigger eventTigger;
    bool isQualityShow = true;
    bool isQuality2Show = false;

    bool isGridShow = true;
    bool isClick = true;

    protected override void Awake()
    {
        base.Awake();
        // The grid stays invisible by its color until SetGridShow turns it white.
        if (gridImg != null)
        {
            gridImg.color = Color.clear;
        }
        AddListeners();
    }

    void AddListeners()
    {
        // isInit keeps the btn subscription single; RemoveListeners clears it so this guard no
        // longer blocks.
        if (isInit == true) { return; }
        isInit = true;

        Listeners += btn.AsRexListener().Subscribe(_ =>
        {
            // Shows the tip for whatever item is displayed at click time.
            TipMgr.ShowItem(DisplayedData, true);
        });
    }

    public void RemoveListeners()
    {
        if (Listeners != null)
        {
            Listeners.Dispose();
        }
        isInit = false;
    }

    /// <summary>
    /// 当有新的数据显示时调用
    /// </summary>
    /// <param name="displayedData"></param>
    public override void SetData(PlayerInventoryItem displayedData)
    {
        base.SetData(displayedData);
    }

    /// <summary>
    /// 更新相关物品数据显示
    /// </summary>
    public override void UpdateDisplay()
    {
        base.UpdateDisplay();

        TextureLoadHelper.SetSprite(iconImg, DisplayedData.GetItemObject().ResourcePath, true);

        TextureLoadHelper.SetSprite(qualityImg, ResHelper.GetItemQualityBgResPath((int)DisplayedData.GetItemObject().Quality), true);
        // isQualityShow starts true here, so the background shows unless SetShowQualityBg(false)
        // was called; each redraw reapplies it.
        qualityImg.gameObject.SetActive(isQualityShow);

        if (qualityImg2 != null)
        {
            if(DisplayedData.GetItemObject() != null)
            {
                // lzlx_24 and lzlx_25 items take their mark from an icon path built from
                // QualityLv; all others use the quality mark path.
                if (DisplayedData.GetItemObject().HasType(ZalreRen.Models.InventoryModels.ItemType.lzlx_24) ||
                    DisplayedData.GetItemObject().HasType(ZalreRen.Models.InventoryModels.ItemType.lzlx_25))
                {
                    //灵器
                    TextureLoadHelper.SetSprite(qualityImg2, ResHelper.GetItemIconResPath("ZPXF_TB0" + DisplayedData.GetItemObject().QualityLv), true);
                }
                else
                {
                    TextureLoadHelper.SetSprite(qualityImg2, ResHelper.GetItemQualityMarkResPath(DisplayedData.GetItemObject().QualityLv), true);
                }
            } else
            {
                TextureLoadHelper.SetSprite(qualityImg2, ResHelper.GetItemQualityMarkResPath(DisplayedData.GetItemObject().QualityLv), true);
            }
            
        }
        

        // Counts of 0 or 1 show no number.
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
        qualityImg.gameObject.SetActive(isQualityShow);
    }
    public void SetShowQualityLv(bool b)
    {
        isQuality2Show = b;
        // Only this call sets whether qualityImg2 shows; UpdateDisplay never changes it.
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
            gridImg.gameObject.SetActive(isGridShow);
            // Turns the grid white whenever this runs, whether it is being shown or hidden, which
            // undoes the clear color set in Awake.
            gridImg.color = Color.white;
        }

    }

    public void SetGray(bool isGray)
    {
        // Graying goes through the ImageGray component Gray.
        Gray.SetGray(isGray);
    }

    /// <summary>
    /// 设置图片是否可点击
    /// </summary>
    /// <param name="b"></param>
    public void SetClick(bool b)
    {
        isClick = b;
    }

}
