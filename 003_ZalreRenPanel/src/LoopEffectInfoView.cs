/*
 * Shows the effects of one material loop as pooled EffectInfoCell rows under cellLayer. Show and
 * SetData first hide and unhook every row and clear the cached row data, then hand the data to the
 * base view. UpdateDisplay reuses or creates one row per effect id. Each row pairs its effect with
 * the element requirement at the same index and with the one before it. SetAdvanceElementValue
 * previews extra element amounts across the rows. Hide deactivates the view and stops the row
 * animations.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ZalreRen;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.RecipeModel;
using ZalreRen.ClientHelper;
using Melvitor.Rex;
using Melvitor.UnityRex;

public class LoopEffectInfoView : Melvitor.UnityRex.ViewBehaviour<MaterialLoopData>
{

    public RectTransform cellLayer;
    [Header("预设")]
    public EffectInfoCell InfoPrefs;
    /// <summary>
    /// Rows created so far. They are only ever deactivated, never removed, so this list never
    /// shrinks and its rows are reused.
    /// </summary>
    public List<EffectInfoCell> cellList = new List<EffectInfoCell>();
    /// <summary>
    /// Cached row data by index. ResetData clears it, so each SetData rebuilds it.
    /// </summary>
    private List<EffectInfoData> dataList = new List<EffectInfoData>();
    /// <summary>
    /// Scratch total reused by SetAdvanceElementValue.
    /// </summary>
    AllElementValue eleItem = new AllElementValue();
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Show(MaterialLoopData data)
    {
        gameObject.SetActive(true);
        ResetData();
        SetData(data);
    }

    public override void SetData(MaterialLoopData displayedData)
    {
        gameObject.SetActive(true);
        ResetData();
        base.SetData(displayedData);
    }

    public override void UpdateDisplay()
    {
        base.UpdateDisplay();
        List<string> EffectIds = DisplayedData.LoopInfo.Effects;
        AllElementValue allElement = DisplayedData.GetItemListElement();
        int index = 0;
        string desc = "";

        foreach (var EffectId in EffectIds)
        {
            EffectInfoCell cell;
            // Reuses the row at this index if one exists; otherwise GetEffectInfoCell takes one
            // from the pool and appends it to cellList.
            if (cellList.Count > index)
            {
                cell = cellList[index];
                cell.gameObject.SetActive(true);
            }
            else
            {
                cell = GetEffectInfoCell();
            }
            cell.RegMsg();
            EffectInfoData effectData;
            if (dataList.Count > index)
            {
                effectData = dataList[index];
            }
            else
            {
                // Effect i uses NeedElementValue[i]. When that list is shorter, a default
                // ElementItem is used and desc becomes a hint naming the first placed material
                // item. desc is never cleared, so that row and every later row get it. For
                // example, with two requirements and three effects only the third row shows the
                // hint.
                ElementItem needElement = new ElementItem();
                if (DisplayedData.LoopInfo.NeedElementValue.Count > index)
                {
                    needElement = DisplayedData.LoopInfo.NeedElementValue[index];
                }
                else
                {
                    List<PlayerInventoryItem> materialLoopItems = DisplayedData.GetMaterialLoopItems();
                    if (materialLoopItems.Count > 0)
                    {
                        desc = "放入[" + materialLoopItems[0].GetItemObject().Name + "]激活    ";
                    }
                }
                effectData = new EffectInfoData(EffectId, needElement, allElement);
                // Also attaches the previous requirement: row 0 gets none, and row i gets
                // NeedElementValue[i-1] when it exists.
                int lastIndex = index - 1;
                if (lastIndex >= 0 && DisplayedData.LoopInfo.NeedElementValue.Count > lastIndex)
                {
                    effectData.AddLastElementItem(DisplayedData.LoopInfo.NeedElementValue[lastIndex]);
                }
                dataList.Add(effectData);
                DisplayedData.GetMaterialList();
            }
            // Reused data is still refreshed with the current effect id and element totals.
            effectData.EffectId = EffectId;
            effectData.AllElement = allElement;
            cell.SetDesc(desc);
            cell.SetData(effectData);
            index++;
        }
    }
    public override void ClearDisplay()
    {
        base.ClearDisplay();
        Hide();
    }
    /// <summary>
    /// Adds eleValue to the loop's current element total, then walks the rows in order with a
    /// running value. The first row with data decides which element type is read from the total.
    /// Each row shows the running value, and then that row's requirement is subtracted. For
    /// example, a total of 10 with requirements 4 and 3 shows 10, then 6.
    /// </summary>
    public void SetAdvanceElementValue(AllElementValue eleValue)
    {
        eleItem.ResetValue();
        eleItem.Add(eleValue);
        int? val = null;
        AllElementValue loopEle = DisplayedData.GetItemListElement();
        eleItem.Add(loopEle);
        for (int i = 0; i < cellList.Count; i++)
        {
            EffectInfoCell cell = cellList[i];
            if (cell.DisplayedData != null)
            {
                ElementItem ele = cell.DisplayedData.GetEffectElement();
                if (val == null)
                {
                    val = eleItem.GetValue(ele.Type);
                }
                cell.SetAdvanceElementValue(val.Value);
                val -= ele.Value;
            }
        }
    }

    public void ResetAdvanceElementValue()
    {
        for (int i = 0; i < cellList.Count; i++)
        {
            EffectInfoCell cell = cellList[i];
            if (cell.DisplayedData != null)
            {
                cell.ResetAdvanceElementValue();
            }
        }     
    }

    /// <summary>
    /// Takes an instance from the shared ObjectPool and parents it under cellLayer while keeping
    /// its local layout. It resets rotation and scale, then registers the row in cellList.
    /// </summary>
    public EffectInfoCell GetEffectInfoCell()
    {
        var obj = ObjectPool.Instance.GetObj(InfoPrefs.gameObject);
        EffectInfoCell cell = obj.GetComponent<EffectInfoCell>();
        cell.transform.SetParent(cellLayer, false);
        cell.transform.localRotation = Quaternion.identity;
        cell.transform.localScale = new Vector3(1, 1, 1);
        cellList.Add(cell);
        return cell;
    }

    public void Hide()
    {
        gameObject.SetActive(false);
        ResetData();
        for (int i = 0; i < cellList.Count; i++)
        {
            cellList[i].StopAdvanceAction();
        }
    }
    /// <summary>
    /// Deactivates every row and removes its message hooks, then drops the cached data; the rows
    /// stay in cellList for reuse.
    /// </summary>
    public void ResetData()
    {
        for (int i = 0; i < cellList.Count; i++)
        {
            cellList[i].gameObject.SetActive(false);
            cellList[i].RemoveMgs();
        }
        dataList.Clear();
    }
}
