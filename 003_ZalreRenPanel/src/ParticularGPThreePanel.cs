/*
 * Renders one handbook entry for a gatherable item: title, description, index, level text, icon,
 * quality frame, element icons and type labels. Once the entry is fully opened, it also lists the
 * maps where the item is collected. SetData gathers the type-label slots under Pos_TypeImgs1 once,
 * and UpdateDisplay fills the rest. Map rows are borrowed from the shared ObjectPool under
 * "HBGatherItem" and tracked in gatherItem, so ClearItemList can hand them back.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using Melvitor;
using Melvitor.Rex;
using System.Linq;
using DG.Tweening;
using Melvitor.Rex.Mapping;
using Melvitor.UnityRex;
using UnityEngine.UI;
using ZalreRen;
using ZalreRen.ClientHelper;
using ZalreRen.Features;
using ZalreRen.Helpers;
using ZalreRen.Models;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.MapModels;

public class ParticularGPThreePanel : ViewBehaviour<HandBookCellData>
{
    public Text Txt_Title;
    public Text Txt_Lv;
    public Image Img_Qu;
    public Image Img_Icon;
    public Text Txt_EleNum;
    public Text Introduce;
    public Transform GatherItemGrids;
    public GameObject HBGatherItem;
    public Transform gp;
    public Text Txt_Num;
    private DataManager _dataManager;
    /// <summary>
    /// Read from RexMapper.Global the first time it is used, then reused from _dataManager.
    /// </summary>
    private DataManager DataManager
    {
        get
        {
            if (this._dataManager == null)
            {
                this._dataManager = RexMapper.Global.Get<DataManager>();
            }

            return this._dataManager;
        }
    }

    List<GameObject> images_Types = new List<GameObject>();
    /// <summary>
    /// Created by the first ClearItemList call, which CreateItem makes before it adds any rows.
    /// </summary>
    List<HBGatherItem> gatherItem;
    public ImageGray[] ImageGrays_Ele;
    public float OffsetX=250;
    HandBookCellData cellData= new HandBookCellData();
    public RectTransform Pos_TypeImgs;
    public RectTransform Pos_TypeImgs1;
    public GameObject Obj_TypeTip;
    /// <summary>
    /// Child slots are read only while images_Types1 is empty. This keeps one slot and its Text per
    /// child at matching indexes across repeated SetData calls.
    /// </summary>
    public override void SetData(HandBookCellData displayedData)
    {
        base.SetData(displayedData);
        int childCount1 = Pos_TypeImgs1.childCount;
        if (images_Types1.Count<=0)
        {
            for (int i = 0; i < childCount1; i++)
            {
                images_Types1.Add(Pos_TypeImgs1.GetChild(i).gameObject);
                images_TypesTxt.Add(Pos_TypeImgs1.GetChild(i).GetComponentInChildren<Text>());
            }
        }
        
    }
    /// <summary>
    /// Shows each prebuilt slot only if the item has a type at that index and writes that type's
    /// name, or an empty string if no info exists. For example, three types over five slots leave
    /// the last two hidden.
    /// </summary>
    void ShowType()
    {
        int count = DisplayedData.GetCellObject().GetInventoryObject().Type.Count;
        for (int i = 0; i < images_Types1.Count; i++)
        {
            images_Types1[i].SetActive(i < count);
            if (i < count)
            {
                InventoryItemTypeInfo dataByEnumValue;
                if (i < count)
                {
                    dataByEnumValue = EnumDataHelper.GetDataByEnumValue<InventoryItemTypeInfo>(DisplayedData.GetCellObject().GetInventoryObject().Type[i]);

                }
                else
                {
                    dataByEnumValue = EnumDataHelper.GetDataByEnumValue<InventoryItemTypeInfo>(DisplayedData.GetCellObject().GetInventoryObject().Tag[i - DisplayedData.GetCellObject().GetInventoryObject().Type.Count]);

                }
                images_TypesTxt[i].text = dataByEnumValue != null ? dataByEnumValue.Name : "";
            }
        }
    }

    List<UnityEngine.GameObject> images_Types1 = new List<UnityEngine.GameObject>();
    List<UnityEngine.UI.Text> images_TypesTxt = new List<UnityEngine.UI.Text>();
    public override void UpdateDisplay()
    {
        base.UpdateDisplay();
        Obj_TypeTip.SetActive(false);
        PlayerHandBook handBook = Get<DataManager>().GetHandBookData();
        // Both checks use the cell's ExId. The first decides whether the details appear, and the
        // second whether the collection maps are listed.
        bool isUnlock = cellData.IsTemHandBookOpen(DisplayedData.Type, handBook, DisplayedData.GetCellObject().ExId);
        bool isHadOpen = cellData.IsHandBookOpen(DisplayedData.Type, handBook, DisplayedData.GetCellObject().ExId);
        if (DataManager.isHandBookTestOpen)
        {
            isUnlock = true;
            isHadOpen = true;
        }

        // A locked entry hides the content and empties the gather list before returning.
        if (!isUnlock)
        {
            gp.gameObject.SetActive(false);
            ClearItemList();
            return;
        }

        gp.gameObject.SetActive(isUnlock);
        Txt_Title.text = DisplayedData.GetCellObject().GetInventoryObject().Name;
        Introduce.text = DisplayedData.GetCellObject().GetInventoryObject().Desc;
        Txt_Num.text = DisplayedData.Index.ToString();
        Txt_Lv.text = GameConfigInfo.Default.LvNameInfo.GetMainLv(DisplayedData.GetCellObject().GetInventoryObject().RealmLv);
        // Breaks the level name at Length / 2 with a newline and three spaces. For example, a
        // 6-character name splits 3 and 3, and a 7-character one splits 3 and 4.
        Txt_Lv.text = Txt_Lv.text.Insert(Txt_Lv.text.Length / 2, "\n   ");


        TextureLoadHelper.SetSprite(Img_Icon, DisplayedData.GetCellObject().GetInventoryObject().ResourcePath, true);
        var quLv = 0;
        ResHelper.GetItemQualityIcon(DisplayedData.GetCellObject().GetInventoryObject().QualityLv,
            (Sprite Result) =>
            {
                Img_Qu.sprite = Result;
            });
        

        // Unopened entries still clear the list, so rows left from a previously shown cell return
        // to the pool.
        if (isHadOpen)
        {
            CreateItem();
        }
        else
        {
            ClearItemList();
        }

        int typeImgNum = Pos_TypeImgs.childCount;
        for (int i = 0; i < typeImgNum; i++)
        {
            images_Types.Add(Pos_TypeImgs.GetChild(i).gameObject);

        }

        // i is cast to ItemElementTypes, so ImageGrays_Ele follows that enum's order. Icons whose
        // value is above zero are shown and counted; for example, values 0, 4, 1 give two icons
        // and "2".
        for (int i = 0; i < ImageGrays_Ele.Length; i++)
        {
            bool isActive =
                DisplayedData.GetCellObject().GetInventoryObject().ElementValue.GetValue(
                    ((ItemElementTypes)i)) > 0;
            ImageGrays_Ele[i].gameObject.SetActive(isActive);
            if (isActive)
            {
                quLv++;
            }

        }

        Txt_EleNum.text = quLv.ToString();
        ShowType();
    }

    void CreateItem()
    {
        ClearItemList();
        // Takes the first cached CollectPlace whose Info equals this cell. With no match, nothing
        // is added and the list stays empty after the clear.
        CollectPlace collectPlace = DataManager.CollectPlaceCache.Where(o => o.Info.Equals(DisplayedData.Cell)).FirstOrDefault();
        if (collectPlace!=null)
        {
            for (int i = 0; i < collectPlace.MapIDs.Count; i++)
            {
        
                // Map ids with no MapConfigInfo are skipped, so there can be fewer rows than
                // MapIDs.Count.
                MapConfigInfo var = DataStorage.GetObject<MapConfigInfo>(collectPlace.MapIDs[i]);
                if (var!=null)
                {
                    var job = var;
                    // Rows come from the pool under "HBGatherItem", the same key ClearItemList
                    // recycles them with. SetParent with false keeps their local transform under
                    // the grid.
                    GameObject gameObject = ObjectPool.GetInstance().GetObj("HBGatherItem", HBGatherItem);
                    gameObject.transform.SetParent(GatherItemGrids, false);
                    var hbInventoryItem = gameObject.GetComponent<HBGatherItem>();
                    hbInventoryItem.SetData(job);
                    gatherItem.Add(hbInventoryItem);
                }
               

            }
        }
     
    }

    void ClearItemList()
    {
        if (gatherItem == null)
        {
            gatherItem = new List<HBGatherItem>();
        }

        // Iterates from the end so each Remove leaves the indexes still to visit unchanged.
        for (int i = gatherItem.Count - 1; i >= 0; i--)
        {
            HBGatherItem interactiveProp = gatherItem[i];
            ObjectPool.GetInstance().RecycleObj(interactiveProp.gameObject, "HBGatherItem");
            gatherItem.Remove(interactiveProp);
        }

        // Afterwards, any child left under GatherItemGrids is unparented, so the grid is empty for
        // the next fill.
        GatherItemGrids.DetachChildren();
    }

    /// <summary>
    /// Replaces the type icons under Pos_TypeImgs. Old icons are destroyed back to front, then one
    /// Image per type is added at 0.4 scale, hidden until ResHelper supplies its sprite, with press
    /// and release tooltip handlers. Adding in Type order keeps each list index equal to its type
    /// index.
    /// </summary>
    void ShowTypeInfo()
    {
        for (int i = images_Types.Count - 1; i >= 0; i--)
        {
            var item = images_Types[i];
            images_Types.RemoveAt(i);
            GameObject.Destroy(item);
        }

        List<ItemType> itemTypes = DisplayedData.GetCellObject().GetInventoryObject().Type;
        for (int i = 0; i < itemTypes.Count; i++)
        {
            GameObject gameObject = new GameObject();
            Image img = gameObject.AddComponent<Image>();
            img.gameObject.SetActive(false);
            ResHelper.GetItemTipTypeIcon(itemTypes[i],
                (Sprite Result) =>
                {
                    img.sprite = Result;
                    img.gameObject.SetActive(true);
                });
            gameObject.transform.SetParent(Pos_TypeImgs, false);
            gameObject.transform.localScale = new Vector3(0.4f, 0.4f, 1);
            images_Types.Add(gameObject);
            EventTriggerListener.Get(gameObject).onDown += OnHoldTypeObj;
            EventTriggerListener.Get(gameObject).onUp += OnUpTypeObj;
        }
    }
    /// <summary>
    /// Uses the pressed icon's index in images_Types to pick its type name for the tooltip. It
    /// places the tooltip at the icon's local x plus OffsetX, leaving y and z unchanged.
    /// </summary>
    void OnHoldTypeObj(GameObject obj)
    {
        Obj_TypeTip.SetActive(true);
        int index = images_Types.IndexOf(obj);
        InventoryItemTypeInfo dataByEnumValue = EnumDataHelper.GetDataByEnumValue<InventoryItemTypeInfo>(DisplayedData.GetCellObject().GetInventoryObject().Type[index]);
        Obj_TypeTip.GetComponentInChildren<Text>().text = dataByEnumValue != null ? dataByEnumValue.Name : "";
        Vector3 pos = Obj_TypeTip.transform.localPosition;
        pos.x = obj.transform.localPosition.x + OffsetX;
        Obj_TypeTip.transform.localPosition = pos;
    }

    void OnUpTypeObj(GameObject obj)
    {
        Obj_TypeTip.SetActive(false);
    }

}
