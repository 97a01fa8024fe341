/*
 * Shows one refine reward item: its cell, realm, quality stage, name, count, a slotted quality
 * bar, an element bar, effect rows and, for equipment, a line of four summed attributes plus
 * talent point counts. SetData runs the one-time Init, hides every slot, the attribute row and any
 * running preview, then hands the data to the base view, while UpdateDisplay fills the widgets
 * from DisplayedData. SetAdvanceItem compares a second RefineItemInfo with DisplayedData, collects
 * the widgets that differ in actOjbs and starts a coroutine that blinks them.
 * ResetAdvanceItemAction stops it and restores the count from CurNum.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ZalreRen;
using Melvitor;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen.ClientHelper;
using ZalreRen.Helpers;
using ZalreRen.Models;
using ZalreRen.Models.AttributeModel;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.RecipeModel;
using ZalreRen.Models.RefineEffectModel;
using Melvitor.UnityRex;
using Melvitor.Extensions.Unity;
using RecipeModel = ZalreRen.Models.RecipeModel;

public class RefineRewardView : ViewBehaviour<RecipeModel.RefineItemInfo>
{
    #region 变量
    //变量声明
    /// 属性范围条的宽度大概有100个单位
    private int BarWidth = 100;
    public Text realmTx;
    public Image realmImg;
    public Text stageTx;
    public Text nameTx;
    public Text tipTx;
    public Image qualityImg;
    public Image AdvanceQualityImg;
    public RectTransform effectLayer;
    public ElementBar elementBar;
    public ElementBar AdvanceElementBar;
    public RectTransform SlotLayer;
    public GameObject AttrObj;
    public Text AttrTx;
    public Text CutTalent;
    public Text GetTalent;
    public Text NumTx;

    /// <summary>
    /// Item count shown for DisplayedData; ResetAdvanceItemAction puts this back into NumTx after a
    /// preview.
    /// </summary>
    private int CurNum;
    private int AdvanceNum;

    [Header("预设指定")]
    public EffectTextCellH effectCellPrefab;
    public RecipeCostItemCell itemCell;

    private ItemVO item;

    private List<EffectTextCellH> effectCellList = new List<EffectTextCellH>();
    
    /// <summary>
    /// Children of SlotLayer in child order; SetSlotPos turns on the first N of them, so N must not
    /// exceed the child count.
    /// </summary>
    private List<GameObject> qualitySlot = new List<GameObject>();

    private Vector3 StartPos = Vector3.zero;

    /// <summary>
    /// Attributes summed into AttrTx, in this order, for equipment only.
    /// </summary>
    private List<AttrTypes> ShowAttr = new List<AttrTypes>
    {
        AttrTypes.MAX_SP,
        AttrTypes.POWERING,
        AttrTypes.PROF,
        AttrTypes.PHY_ATTACK
    };
    /// <summary>
    /// Widgets toggled together every 0.35 seconds while a preview runs; rebuilt by each
    /// SetAdvanceItem call.
    /// </summary>
    private List<GameObject> actOjbs = new List<GameObject>();

    /// <summary>
    /// Init is called from both Start and SetData, whichever comes first, so this flag keeps slots
    /// from being collected twice.
    /// </summary>
    private bool isInit;
    #endregion

    #region 公有方法
    //公有方法
    private List<string> newPropertieKeys = new List<string>();

    private DataManager Data => Get<DataManager>();
    
    private void Init()
    {
        if (isInit) return;
        tipTx.text = "效果一览";
        int slotCount = SlotLayer.childCount;
        for (int i = 0; i < slotCount; i++)
        {
            var tf = SlotLayer.GetChild(i);
            qualitySlot.Add(tf.gameObject);
            tf.gameObject.SetActive(false);
        }
        // Needs at least one child under SlotLayer, or indexing the empty list throws.
        StartPos = qualitySlot[0].transform.localPosition;
        AdvanceElementBar.gameObject.SetActive(false);
        AdvanceQualityImg.gameObject.SetActive(false);
        isInit = true;
    }

    private void Start()
    {
        Init();
    }

    public override void SetData(RecipeModel.RefineItemInfo displayedData)
    {
        Init();
        //获取品质个数
        for (int i = 0; i < qualitySlot.Count; i++)
        {
            qualitySlot[i].SetActive(false);
        }
        
        AttrObj.gameObject.SetActive(false);
        // Stops a blink left over from the previous item before the new data is shown.
        ResetAdvanceItemAction();
        base.SetData(displayedData);
    }
    
    
    public override void UpdateDisplay()
    {
        if (item==null)
        {
            // One ItemVO is kept and refilled on each refresh rather than allocated every time.
            item = new ItemVO();
        }
      
        item.SetData(DisplayedData.Item, 0);
        itemCell.SetData(item);
        CurNum = DisplayedData.Item.Count;
        
        base.UpdateDisplay();
        var itemInfo = DisplayedData.Item.GetItemObject();
        realmImg.gameObject.SetActive(itemInfo.RealmLv > 0);
        realmTx.text = StringHelper.GetRealmStr(itemInfo.RealmLv);
        stageTx.text = StringHelper.GetQualityStr(itemInfo.QualityLv);
        NumTx.text = CurNum > 1 ? CurNum.ToString() : "";
        nameTx.text = itemInfo.Name;
        // Progress is measured from the last quality threshold: with Last 20, Next 40 and current
        // 30 the bar gets 10 of 20.
        SetSlotPos(DisplayedData.QualityValue - DisplayedData.LastQualityValue, DisplayedData.NextQualityValue-DisplayedData.LastQualityValue);
       
        elementBar.SetData(DisplayedData.Item.ElementValue);
        elementBar.SetQuality(DisplayedData.Item.GetItemObject().QualityValue);
        SetViewEffectView(DisplayedData.Item.GetProperties());
        //显示附加属性
        this.AttrObj.gameObject.SetActive(DisplayedData.Item.IsEquip());
        string attrstr="";
        if (DisplayedData.Item.IsEquip())
        {
            var allAttrs= DisplayedData.Item.AllAttr;
            for (var i = 0; i < ShowAttr.Count; i++)
            {
                var type = ShowAttr[i];
                float value = 0;
                // Two spaces go between entries, so the first entry has none before it.
                if (!string.IsNullOrEmpty(attrstr))
                {
                    attrstr += "  ";
                }
                
                // Every entry of a matching type adds value/100, so PHY_ATTACK entries of 150 and
                // 250 show as 4; a missing type still shows 0.
                foreach (var attr in allAttrs)
                {
                    if (type==attr.Type)
                    {
                        value += attr.Value/100.0f;
                    }
                }
                attrstr +=$"{type.GetDataByEnumValue<BaseAttrInfo>().Name}:{value}";
            }
        }
        AttrTx.text = StringHelper.GetRyanTextLine(attrstr);
        CutTalent.text = Data.NewBag.GetBagItemCountByItemId("ItemConfig.talentPoint").ToString();
        GetTalent.text = DisplayedData.TalentPoint.ToString();
    }
    
    
    
    public void ChangeQualityImage(Image img, int index)
    {
        // Images without an IndexedImage are left unchanged.
        var indexd = img.GetComponent<IndexedImage>();
        if (indexd!=null)
        {
            indexd.UpdateIndex(index);
        }
    }

    /// <summary>
    /// 设置查看了解所有的基础属性
    /// </summary>
    /// <param name="effectInfos"></param>
    /// <param name="newEffects"></param>
    private void SetViewEffectView(List<EffectInfo> effectInfos, List<string> newEffects = null)
    {
        //清空现有的属性
        foreach (var effectTextCellH in effectCellList)
        {
            // All current cells go back to the pool and the list is emptied, so each call builds
            // its rows from fresh pooled cells.
            effectTextCellH.gameObject.SetActive(false);
            effectTextCellH.SetAdvance(false);
            effectTextCellH.RemoveMgs();
            ObjectPool.Instance.RecycleObj(effectTextCellH.gameObject);
        }
        effectCellList.Clear();
        var cellCount = 0;
        foreach (var effect in effectInfos)
        {
            // Null entries are skipped without using an index, keeping SetIndex values contiguous.
            if (effect == null) continue;
            EffectTextCellH cell;
            if (effectCellList.Count > cellCount)
            {
                cell = effectCellList[cellCount];
            }
            else
            {
                cell = GetEffectTextCell();
                effectCellList.Add(cell);
            }

            cell.RegMsg();
            cell.gameObject.SetActive(effect.IsDisplay);
            cell.SetIndex(cellCount);
            cell.SetData(effect);
            var bl = false;
            if (newEffects != null && newEffects.Count > 0)
            {
                bl = newEffects.FindIndex(Id => Id == effect.Id) >= 0;
            }

            // A row is highlighted as new only when it is visible and its Id is in newEffects.
            cell.SetAdvance(effect.IsDisplay && bl);
            cellCount++;
        }
    }

    private EffectTextCellH GetEffectTextCell()
    {
        return ObjectPool.Instance.GetObj<EffectTextCellH>(effectCellPrefab.gameObject, effectLayer);
    }


    private void SetSlotPos(int Quality, int MaxQuality)
    {
        
        float MaxNum = MaxQuality;
        // Negative progress is clamped to 0 so the fill never goes below empty.
        float QualityValue = Math.Max(Quality,0);
        
        // Ranges of 21 or more are halved, rounding up, to fit the slots: MaxQuality 40 with
        // Quality 30 gives 20 slots and fill 15/20 = 0.75, while MaxQuality 21 gives 11 slots.
        if (MaxNum >= 21)
        {
            MaxNum = Mathf.Ceil(MaxNum / 2);
            QualityValue = Mathf.Ceil(QualityValue / 2);
        }
       
        for (var i = 0; i < MaxNum; i++)
        {
            qualitySlot[i].SetActive(true);
        }
        
        float value = QualityValue / MaxNum;
        qualityImg.fillAmount = value;
    }
    
    /// <summary>
    /// Same halving rule as SetSlotPos but returns only the fill, so a preview bar matches the slot
    /// scale.
    /// </summary>
    private float GetQualityPercent(int Quality, int MaxQuality)
    { 
        float MaxNum = MaxQuality;
        float QualityValue = Math.Max(Quality,0);
        if (MaxNum >= 21)
        {
            MaxNum = Mathf.Ceil(MaxNum / 2);
            QualityValue =  Mathf.Ceil(QualityValue / 2);
        }
        return  QualityValue / MaxNum;
    }
    

    private void SlotChangeImg(GameObject ImgObj, int index)
    {
        var indexd = ImgObj.GetComponent<IndexedImage>();
        // Unlike ChangeQualityImage, this assumes the IndexedImage component is present.
        indexd.UpdateIndex(index);
    }
    public void SetAdvanceItem(RecipeModel.RefineItemInfo refineItem)
    {
        if (refineItem!=null)
        {
            ResetAdvanceItemAction();
            actOjbs.Clear();
            AdvanceElementBar.SetData(refineItem.Item.ElementValue);
            AdvanceElementBar.SetQuality(refineItem.Item.GetItemObject().QualityValue);
            elementBar.gameObject.SetActive(false);
            // The preview's quality is measured against the current item's Last and Next
            // thresholds so both bars share one scale.
            AdvanceQualityImg.fillAmount = GetQualityPercent(refineItem.QualityValue - DisplayedData.LastQualityValue,
                DisplayedData.NextQualityValue - DisplayedData.LastQualityValue);
            
            // The element bar blinks only when refining changes the quality value; otherwise the
            // normal bar stays shown.
            if (refineItem.Item.GetItemObject().QualityValue!= DisplayedData.Item.GetItemObject().QualityValue)
            {
                actOjbs.Add(AdvanceElementBar.gameObject);
            }
            else
            {
                elementBar.gameObject.SetActive(true);
            }
            actOjbs.Add(AdvanceQualityImg.gameObject);
            
            AdvanceNum = refineItem.Item.Count;
            // The count blinks only when the preview yields more items; NumTx then blinks with the
            // new number.
            if (AdvanceNum > CurNum)
            {
                NumTx.text = AdvanceNum > 1 ? AdvanceNum.ToString() : "";
                actOjbs.Add(NumTx.gameObject);
            }
            else
            {
                NumTx.gameObject.SetActive(true);
            }

            newPropertieKeys.Clear();
            var refineInfos = refineItem.Item.GetProperties();
            var curRefineInfos = DisplayedData.Item.GetProperties();
            
            for (int i = 0; i < refineInfos.Count; i++)
            {
                EffectInfo refInfo = refineInfos[i];
                // An Id absent from the current properties marks a property the refine adds, and
                // its row is highlighted.
                if (curRefineInfos.FindIndex(e => e.Id == refInfo.Id) < 0)
                {
                    newPropertieKeys.Add(refInfo.Id);
                }
            }
            SetViewEffectView(refineInfos, newPropertieKeys);
            _isAdvanceAction = true;
            QueuedAction.Do(() =>
            {
                // Started by name because Unity's StopCoroutine(string) in ResetAdvanceItemAction
                // only stops coroutines started by name.
                StartCoroutine("SetAdvanceItemAction");
            });

        }
        else
        {
            elementBar.gameObject.SetActive(true);
            ResetAdvanceItemAction();
        }
    }

    bool _isAdvanceAction;
    private IEnumerator SetAdvanceItemAction()
    {
        do
        {
            for (int i = 0; i < actOjbs.Count; i++)
            {
                var ojb = actOjbs[i];
                // Each widget flips its own state, so widgets that begin in different states
                // alternate rather than blink together.
                ojb.SetActive(!ojb.activeSelf);
            }

            yield return new WaitForSeconds(0.35f);
        } while (_isAdvanceAction);
        yield return null;
    }


    public void ResetAdvanceItemAction()
    {
        StopCoroutine("SetAdvanceItemAction");
        for (int i = 0; i < actOjbs.Count; i++)
        {
            // Blinking widgets end hidden; the element bar and count are switched back on just
            // after.
            actOjbs[i].SetActive(false);
        }
        actOjbs.Clear();
        elementBar.gameObject.SetActive(true);
        NumTx.gameObject.SetActive(true);
        // Restores the count from CurNum, replacing any preview count written by SetAdvanceItem.
        NumTx.text = CurNum > 1 ? CurNum.ToString() : "";
        AdvanceNum = 0;
    }

    #endregion
}
