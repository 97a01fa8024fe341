/*
 * Shows the relation categories of one handbook entry as toggles and opens RelevanceChildTipPanel
 * for the one picked. Open stores the entry and calls UpdateView, which decides whether the entry
 * is unlocked and labels one toggle per category. A toggle turned on then opens the child panel
 * and raises UpdateRelevanceChild with its index. ParticularHandBookPanel drives this panel
 * through AddListeners, RemoveListeners, Init and Open.
 */
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen;
using ZalreRen.Features;
using ZalreRen.Helpers;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;


public class RelevanceTipPanel :ViewBehaviour
{
    public Button closeBtn;
    protected HandBookInfo handBookInfo;
    
    public Toggle[] toggleLists;
    public Transform toggleGrids;

    public Text Title;
    
    /// <summary>
    /// Set by Open; the first handler run that finds its toggle on afterwards only clears this flag
    /// and opens nothing.
    /// </summary>
    private bool isFirst;
    
    HandBookCellData cellData = new HandBookCellData();

   public Transform UnLock;

   public RelevanceChildTipPanel RelevanceChildTipPanel;

    public void AddListeners()
    {
        Listeners += closeBtn.AsRexListener().Subscribe((_) =>
        {
            RelevanceChildTipPanel.gameObject.SetActive(false);
            gameObject.SetActive(false);
        });
        
        
        for (int i = 0; i < toggleLists.Length; i++)
        {
            var toggle = toggleLists[i];
            var index = i;
            Listeners += toggle.AsRexListener().Subscribe(isOn =>
            {
                // Only a toggle turning on opens the child panel; the toggle being turned off
                // returns here.
                if (!toggleLists[index].isOn) return;

                if (isFirst)
                {
                    isFirst = false;
                    return;
                }
                RelevanceChildTipPanel.Open(handBookInfo);

                Rexes.UpdateRelevanceChild.Invoke(index);
            });
        }
        
        
        RelevanceChildTipPanel.AddListeners();
    }

    public void RemoveListeners()
    {
        Listeners?.Dispose();
        RelevanceChildTipPanel.RemoveListeners();
    }
    public void Init()
    {
        gameObject.SetActive(false);
        RelevanceChildTipPanel.Init();
    }
    /// <summary>
    /// Hides the child panel first so it stops showing the previous entry's list. Every toggle is
    /// hidden, and UpdateView shows again those that have a category.
    /// </summary>
    public void Open(HandBookCellData info)
    {
        RelevanceChildTipPanel.Init();
        
        if (info == null)
        {
            gameObject.SetActive(false);
            return;
        }

        foreach (var toggleList in toggleLists)
        {
            toggleList.transform.gameObject.SetActive(false);
        }

        isFirst = true;
        
        handBookInfo = info.GetCellObject();
        
        UpdateView();
    }

    public void UpdateView()
    {
        gameObject.SetActive(true);
     
        var handBook = Get<DataManager>().GetHandBookData();
        
        bool isOpen = false;
        
            // Monster entries always count as unlocked; Potion and Card are checked by ExId, other
            // types by Inventory id.
            if (handBookInfo.Type == HandBookType.Monster)
            {
                isOpen = true;
            }
            else if (handBookInfo.Type == HandBookType.Potion || handBookInfo.Type == HandBookType.Card)
            {
                isOpen = cellData.IsTemHandBookOpen(handBookInfo.Type, handBook, handBookInfo.ExId);
            }
            else
            { 
                isOpen = cellData.IsTemHandBookOpen(handBookInfo.Type, handBook, handBookInfo.Inventory);
            }
        
        
        toggleGrids.gameObject.SetActive(isOpen);
        UnLock.gameObject.SetActive(!isOpen);
        
        if (isOpen)
        {
            // The category list is built again on each pass; Cards append their non-coin recipe
            // cost types in the same order as the child panel. Example: 2 base categories and a
            // recipe costing Coin plus one other type give 3 categories, so toggles 0 to 2 are
            // labelled and the rest hidden.
            for (int i = 0; i < toggleLists.Length; i++)
            {
                if (handBookInfo.Type == HandBookType.Monster)
                {
                    var t = cellData.GetRelevanceTipMonsterTypeBtn(handBookInfo);
                    
                    toggleLists[i].transform.gameObject.SetActive(t.Count > i);
                    if (t.Count > i)
                    {
                        toggleLists[i].GetComponent<RelevanceTipObj>().SetMonsterData(t[i]);
                    }
                }
                else
                {
                    var t = cellData.GetRelevanceTipTypeBtn(handBookInfo);
                    
                    if (handBookInfo.Type == HandBookType.Card)
                    {
                        foreach (var costItem in RecipeFeatures.GetRecipeCostItem( handBookInfo.GetRecipeObject().Loop))
                        {
                            if (costItem.Type != ItemType.Coin)
                            {
                                t.Add(costItem.Type);
                            }
                        }
                    }
                    
                    toggleLists[i].transform.gameObject.SetActive(t.Count > i);
                    if (t.Count > i)
                    {
                        toggleLists[i].GetComponent<RelevanceTipObj>().SetData(t[i]);
                    }
                }
            }
        }
    }
}
