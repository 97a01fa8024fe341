/*
 * Renders one handbook entry: title, level text, icon, quality frame, element icons and type
 * labels, plus the recipe cost items once the entry is fully opened. SetData collects the fixed
 * type-label slots under Pos_TypeImgs1 once, then UpdateDisplay fills the panel from the cell's
 * inventory object. Cost items are borrowed from the shared ObjectPool under the key
 * "HBInventoryItem" and tracked in inventoryItem, so ClearItemList can return them.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using Melvitor;
using Melvitor.Rex;
using System.Linq;
using DG.Tweening;
using ZalreRen;
using ZalreRen.ClientHelper;
using ZalreRen.Features;
using ZalreRen.Helpers;
using ZalreRen.Models;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.MapModels;
using Melvitor.Rex.Mapping;
using Melvitor.UnityRex;
using UnityEngine.UI;

public class ParticularGPOnePanel : ViewBehaviour<HandBookCellData>
{
    public Text Txt_Title;
    public Text Txt_Lv;
    public Image Img_Qu;
    public Image Img_Icon;
    public Text Txt_EleNum;
    public Text Introduce;
    public RectTransform Pos_TypeImgs;
    public RectTransform Pos_TypeImgs1;
    public GameObject Obj_TypeTip;
    public ImageGray[] ImageGrays_Ele;
    private DataManager _dataManager;
    /// <summary>
    /// Looked up from RexMapper.Global on first access and cached in _dataManager after that.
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

    public GameObject HBInventoryItem;
    public override void SetData(HandBookCellData displayedData)
    {
        base.SetData(displayedData);
        int childCount1 = Pos_TypeImgs1.childCount;
        // Slots are gathered only while the list is empty, so later SetData calls reuse them
        // instead of adding duplicates. images_Types1 and images_TypesTxt hold one entry per child
        // at matching indexes.
        if (images_Types1.Count<=0)
        {
            for (int i = 0; i < childCount1; i++)
            {
                images_Types1.Add(Pos_TypeImgs1.GetChild(i).gameObject);
                images_TypesTxt.Add(Pos_TypeImgs1.GetChild(i).GetComponentInChildren<Text>());
            }
        }
        
    }
    public Transform gp;
    public Transform InventoryItemGrids;
    List<GameObject> images_Types = new List<GameObject>();
    public float OffsetX=250;
    HandBookCellData cellData= new HandBookCellData();
    List<GameObject> images_Types1 = new List<GameObject>();
    List<Text> images_TypesTxt = new List<Text>();
    public override void UpdateDisplay()
    {
        base.UpdateDisplay();
        Obj_TypeTip.SetActive(false);
        // The lookup id is the cell's Inventory id, except for PlayerFellow entries, which use
        // ExId instead.
        string exId = DisplayedData.GetCellObject().Inventory;
        if (DisplayedData.Type == HandBookType.PlayerFellow)
        {
            exId = DisplayedData.GetCellObject().ExId;
        }

        PlayerHandBook handBook = Get<DataManager>().GetHandBookData();
        // IsTemHandBookOpen decides whether any details are shown. IsHandBookOpen also decides
        // whether the cost items are listed.
        bool isUnlock = cellData.IsTemHandBookOpen(DisplayedData.Type, handBook, exId);
        bool isHadOpen = cellData.IsHandBookOpen(DisplayedData.Type, handBook, exId);
        // The test flag forces both checks on, so every entry shows its details and items.
        if (DataManager.isHandBookTestOpen)
        {
            isUnlock = true;
            isHadOpen = true;
        }
       
     

        // A locked entry hides gp and returns its cost items to the pool before returning.
        if (!isUnlock)
        {
            gp.gameObject.SetActive(false);
            ClearItemList();
            return;
        }

        gp.gameObject.SetActive(isUnlock);
        Txt_Title.text = DisplayedData.GetCellObject().GetInventoryObject().Name;



        Txt_Lv.text = GameConfigInfo.Default.LvNameInfo.GetMainLv(DisplayedData.GetCellObject().GetInventoryObject().RealmLv);
        // Splits the level name at Length / 2 using integer division, inserting a newline and
        // three spaces. For example, a 4-character name splits 2 and 2, and a 5-character name
        // splits 2 and 3.
        Txt_Lv.text = Txt_Lv.text.Insert(Txt_Lv.text.Length / 2, "\n   ");

        TextureLoadHelper.SetSprite(Img_Icon, DisplayedData.GetCellObject().GetInventoryObject().ResourcePath, true);
        var quLv = 0;
        ResHelper.GetItemQualityIcon(DisplayedData.GetCellObject().GetInventoryObject().QualityLv,
            (Sprite Result) =>
            {
                Img_Qu.sprite = Result;
            });
        int typeImgNum = Pos_TypeImgs.childCount;
        for (int i = 0; i < typeImgNum; i++)
        {
            images_Types.Add(Pos_TypeImgs.GetChild(i).gameObject);

        }

        // Index i is cast to ItemElementTypes, so ImageGrays_Ele follows that enum's order. Each
        // element with a value above zero shows its icon and adds one to quLv; for example, values
        // 3, 0, 2 show two icons and put "2" in Txt_EleNum.
        for (int i = 0; i < ImageGrays_Ele.Length; i++)
        {
            bool isActive = DisplayedData.GetCellObject().GetInventoryObject().ElementValue.GetValue(((ItemElementTypes)i)) > 0;
            ImageGrays_Ele[i].gameObject.SetActive(isActive);
            if (isActive)
            {
                quLv++;
            }

        }

        Txt_EleNum.text = quLv.ToString();
        Txt_Num.text = DisplayedData.Index.ToString();

        Introduce.text = DisplayedData.GetCellObject().GetInventoryObject().Desc;

        // Only a fully opened entry lists its cost items. Otherwise, items left from a previous
        // entry go back to the pool.
        if (isHadOpen)
        {
            CreateItem();
        }
        else
        {
            ClearItemList();
        }
        ShowType();
    }

    void ShowType()
    {
        // Each prebuilt slot is shown only when the item has a type at that index. The slot is
        // labelled with that type's configured name, or left blank if none is found; for example,
        // two types over four slots show slots 0 and 1 and hide 2 and 3.
        int count = DisplayedData.GetCellObject().GetInventoryObject().Type.Count ;
        for (int i = 0; i < images_Types1.Count; i++)
        {
            images_Types1[i].SetActive(i<count);
            if (i<count)
            {
                InventoryItemTypeInfo dataByEnumValue;
                if (i < count)
                {
                    dataByEnumValue = EnumDataHelper.GetDataByEnumValue<InventoryItemTypeInfo>(DisplayedData.GetCellObject().GetInventoryObject().Type[i]);

                }
                else
                {
                    dataByEnumValue = EnumDataHelper.GetDataByEnumValue<InventoryItemTypeInfo>(DisplayedData.GetCellObject().GetInventoryObject().Tag[i- DisplayedData.GetCellObject().GetInventoryObject().Type.Count]);

                }
                images_TypesTxt[i].text = dataByEnumValue != null ? dataByEnumValue.Name : "";
            }
        }
    }
    /// <summary>
    /// Rebuilds the type icons under Pos_TypeImgs. It destroys the old icons back to front, then
    /// adds one Image per entry of Type at 0.3 scale, hidden until its sprite arrives, with press
    /// and release handlers for the tooltip. Icons are added in Type order, so each icon's list
    /// index matches its type index.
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
            gameObject.transform.localScale = new Vector3(0.3f, 0.3f, 1);
            images_Types.Add(gameObject);
            EventTriggerListener.Get(gameObject).onDown += OnHoldTypeObj;
            EventTriggerListener.Get(gameObject).onUp += OnUpTypeObj;
        }
    }

    void CreateItem()
    {
        // Clearing first also creates inventoryItem on first use, so the Add below never meets a
        // null list.
        ClearItemList();
        List<ItemVO> costItem = RecipeFeatures.GetRecipeCostItem(DisplayedData.GetCellObject()?.GetRecipeObject().Loop);
        foreach (var job in costItem)
        {
            // The pool key must match the one ClearItemList recycles with. SetParent with false
            // keeps the prefab's local transform values under the grid.
            GameObject gameObject = ObjectPool.GetInstance().GetObj("HBInventoryItem", HBInventoryItem);
            gameObject.transform.SetParent(InventoryItemGrids, false);
            var hbInventoryItem = gameObject.GetComponent<HBInventoryItem>();
            hbInventoryItem.SetData(job);
            inventoryItem.Add(hbInventoryItem);
        }
    }

    List<HBInventoryItem> inventoryItem;
    void ClearItemList()
    {
        if (inventoryItem == null)
        {
            inventoryItem = new List<HBInventoryItem>();
        }

        // Walks backwards so that removing the current entry does not shift the ones still to
        // visit.
        for (int i = inventoryItem.Count - 1; i >= 0; i--)
        {
            HBInventoryItem interactiveProp = inventoryItem[i];
            ObjectPool.GetInstance().RecycleObj(interactiveProp.gameObject, "HBInventoryItem");
            inventoryItem.Remove(interactiveProp);
        }

        // Then unparents every child still under the grid, leaving it empty before CreateItem
        // refills it.
        InventoryItemGrids.DetachChildren();
    }

    /// <summary>
    /// Picks the pressed icon's type by its index in images_Types and writes that type's name into
    /// the tooltip. It then moves the tooltip to the icon's local x plus OffsetX, keeping its y and
    /// z; for example, an icon at x 40 with the default 250 puts the tooltip at x 290.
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

    public Text Txt_Num;
}
