/*
 * Lists the entries related to one handbook entry within one relation category. RelevanceTipPanel
 * calls Open with the entry, then raises UpdateRelevanceChild with a tab index. The handler here
 * stores that index and rebuilds the pooled item list. The index picks from the same category
 * lists RelevanceTipPanel used to label its tabs, so tab i and category i match: monster types for
 * Monster entries, otherwise the relevance types plus, for Cards, each non-coin recipe cost type.
 */
using System.Collections.Generic;
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen;
using ZalreRen.Features;
using ZalreRen.Helpers;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;

public class RelevanceChildTipPanel : ViewBehaviour
{
    public Text Title;
    
    public Transform ItemGrids;

    public GameObject RelevanceChildItem;

    private List<RelevanceChildItem> gatherItem;

    protected HandBookInfo handBookInfo;

    public Button closeBtn;

    public Transform UnLock;
    
    private bool isOpen;
    
    private bool isTemOpen;

    /// <summary>
    /// Tab index from the last UpdateRelevanceChild event; it must fall within the category list
    /// built in CreateItem.
    /// </summary>
    private int index;

    HandBookCellData cellData = new HandBookCellData();
    
    public void AddListeners()
    {
        Listeners += closeBtn.AsRexListener().Subscribe((_) =>
        {
            gameObject.SetActive(false);
        });
        
        Listeners += Rexes.UpdateRelevanceChild.AsRexListener().Subscribe(o =>
        {
            index = o.Arg1;
            
            CreateItem();
        });
    }

    
    /// <summary>
    /// A null entry only hides the panel and keeps the previous handBookInfo.
    /// </summary>
    public void Open(HandBookInfo info)
    {
        if (info == null)
        {
            gameObject.SetActive(false);
            return;
        }

        handBookInfo = info;
        
        UpdateView();
    }

    public void Init()
    {
        gameObject.SetActive(false);
    }
    
    public void RemoveListeners()
    {
        Listeners?.Dispose();
    }
    
    public void UpdateView()
    {
        // Sets a fixed title, whatever the entry.
        gameObject.SetActive(true);

        Title.text = "品种";
    }
    
    /// <summary>
    /// Needs handBookInfo from an earlier Open. The lock cover shows when the chosen category has
    /// no related entries, and then the grid stays empty.
    /// </summary>
    void CreateItem()
    {
        ClearItemList();
        var handBook = Get<DataManager>().GetHandBookData();
        
        if (handBookInfo.Type== HandBookType.Monster)
        {
            //物品类型对应怪物对应物品信息
                var data = cellData.GetRelevanceTipChildLoopByType(handBookInfo, 
                    cellData.GetRelevanceTipMonsterTypeBtn(handBookInfo)[index],handBook);
        
                UnLock.gameObject.SetActive(data.Count < 1);
                
                for (int i = 0; i < data.Count; i++)
                {
                    var t = data[i];
                    var go = ObjectPool.GetInstance().GetObj("RelevanceChildItem", this.RelevanceChildItem);
                    go.transform.SetParent(ItemGrids, false);
                    var soulItem = go.GetComponent<RelevanceChildItem>();
                    soulItem.SetData(t);
                    gatherItem.Add(soulItem);
                }
        }
        else
        {
                //各类物品点击后出现对应物品
            var typeData = cellData.GetRelevanceTipTypeBtn(handBookInfo);

            if (handBookInfo.Type == HandBookType.Card)
            {
                // Card recipe cost types are appended after the base categories in recipe order,
                // skipping Coin, exactly as RelevanceTipPanel.UpdateView does, so the indices line
                // up.
                foreach (var costItem in RecipeFeatures.GetRecipeCostItem( handBookInfo.GetRecipeObject().Loop))
                {
                    if (costItem.Type != ItemType.Coin)
                    {
                        typeData.Add(costItem.Type);
                    }
                }
            }

            
            var data = cellData.GetRelevanceTipChildLoopByType(handBookInfo, typeData[index],handBook);
        
                UnLock.gameObject.SetActive(data.Count < 1);
                
                for (int i = 0; i < data.Count; i++)
                {
                    var t = data[i];

                    var go = ObjectPool.GetInstance().GetObj("RelevanceChildItem", this.RelevanceChildItem);
                    go.transform.SetParent(ItemGrids, false);
                    var soulItem = go.GetComponent<RelevanceChildItem>();
                    soulItem.SetData(t);
                    gatherItem.Add(soulItem);
                }
        }
    }
    
    /// <summary>
    /// Recycles under the same pool key used in CreateItem, walking backwards so removal keeps
    /// pending indices valid, then unparents anything left in the grid.
    /// </summary>
    void ClearItemList()
    {
        if (gatherItem == null)
        {
            gatherItem = new List<RelevanceChildItem>();
        }

        for (int i = gatherItem.Count - 1; i >= 0; i--)
        {
            var remove = gatherItem[i];

            ObjectPool.GetInstance().RecycleObj(remove.gameObject, "RelevanceChildItem");

            gatherItem.Remove(remove);
        }

        ItemGrids.DetachChildren();
    }
}
