/*
 * Shows the detail view of one handbook entry. The view has a grid of entries for the selected
 * sub-category tab, a detail sub-panel picked by the entry's HandBookType, and buttons for the
 * reward, help and three tip panels. Open takes the entry from OpenParam, fixes the type, selects
 * tab 0, fills the grid and calls UpdateView. After that, each tab toggle rebuilds the grid for
 * its index, and the UpdateHandBook event (raised by RelevanceChildItem) switches to another
 * entry, possibly of another type, and refreshes everything. handBookCellData is the one entry
 * shared by the detail sub-panels, the tip panels and the reward request.
 */
using Melvitor.Rex.Mapping;
using Melvitor.UnityRex;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen;
using ZalreRen.ClientHelper;
using ZalreRen.Features;
using ZalreRen.Helpers;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;

public class ParticularHandBookPanel : BasePanel
{
    public Text num;

    /// <summary>
    /// Entry shown in the detail sub-panel. It is set by Open, replaced by the first grid build
    /// after Open, and replaced by the UpdateHandBook event; the tip panels and the reward request
    /// read it.
    /// </summary>
    private HandBookCellData handBookCellData;

    public Toggle[] toggleLists;

    public Transform ItemGrids;

    public GameObject HandBookItem;
    
    public Transform GP_1;

    public Transform GP_2;

    public Transform GP_3;

    public Button GetReward;

    public Transform unLock;
    public Image TitleImg;

    public Text Titletext;
    
    
    /// <summary>
    /// Set by Open and cleared by the first grid build over a non-empty list, which makes that
    /// list's first entry the displayed one; Close clears it too.
    /// </summary>
    private bool is_frist;

    public Button effectBtn;
    public Button attributeBtn;
    public Button relevanceBtn;

    public Button Btn;
    
    public ParticularGPOnePanel particularGPOnePanel;

    public ParticularGPTwoPanel particularGPTwoPanel;

    public ParticularGPThreePanel particularGPThreePanel;

    public AttributeTipPanel attributeTipPanel;

    public RelevanceTipPanel relevanceTipPanel;

    public EffectTipPanel effectTipPanel;
    
    /// <summary>
    /// Entries of the last CreateHandBookItem call, replaced on every build.
    /// </summary>
    List<HandBookCellData> _dataList = new List<HandBookCellData>();
    /// <summary>
    /// Lookup helper created in Open; UpdateView reads it, so Open must run before any UpdateView
    /// call.
    /// </summary>
    private HandBookCellData cellData;

    /// <summary>
    /// Pooled grid items now on screen; ClearItemList creates the list on first use and recycles
    /// its items.
    /// </summary>
    private List<HandBookItem> handBookItem;

    protected InventoryItemInfo curItemInfo;

    protected HandBookType handBookType;

    /// <summary>
    /// Selected tab, used as an index into NewGetChildTypeBtn(handBookType); the reward click and
    /// the UpdateHandBook event rebuild the grid with it.
    /// </summary>
    private int typeIndex = 0;

    
    public override void AddListeners()
    {
        base.AddListeners();
        
        // Claims the reward, then rebuilds the grid for the tab still selected.
        Listeners += GetReward.AsRexListener().Subscribe((_) =>
        {
            OnclickReward();
            CreateHandBookItem(typeIndex);
        });

        // Each tip button opens its own tip panel with the current entry and calls Init on the
        // other two.
        Listeners += effectBtn.AsRexListener().Subscribe(isOn =>
        { 
            
            effectTipPanel.Open(handBookCellData); 
            relevanceTipPanel.Init();
            attributeTipPanel.Init();
        });

        Listeners += attributeBtn.AsRexListener().Subscribe(isOn =>
        {
          
            attributeTipPanel.Open(handBookCellData); 
            relevanceTipPanel.Init();
            effectTipPanel.Init();
        });

        Listeners += relevanceBtn.AsRexListener().Subscribe(isOn =>
        {
            relevanceTipPanel.Open(handBookCellData); 
            effectTipPanel.Init();
            attributeTipPanel.Init();
        });
        
        Listeners += Btn.AsRexListener().Subscribe((_) =>
        {
             UIManager.Instance.Show("Panel_HelpManual");
        });
        

        for (int i = 0; i < toggleLists.Length; i++)
        {
            var toggle = toggleLists[i];
            // Each handler needs its own copy of i, because a captured for-loop variable would
            // give every handler the final value, toggleLists.Length.
            var index = i;
            Listeners += toggle.AsRexListener().Subscribe(isOn =>
            {
                var t = toggleLists[index];
                // Child 0 is the unselected look and child 1 the selected look. The handler
                // updates the look both for the toggle turned off and for the one turned on, and
                // only the one turned on goes on to rebuild.
                toggleLists[index].transform.GetChild(0).gameObject.SetActive(!t.isOn);
                toggleLists[index].transform.GetChild(1).gameObject.SetActive(t.isOn);

                if (!t.isOn) return;
                Data.SelectedHandbookIndex = 1;
       
                
                this.typeIndex = index;
                
                
                CreateHandBookItem(index);
            });
        }
        
        Listeners += Rexes.UpdateHandBook.AsRexListener().Subscribe(o =>
        {
            // Arg1 is the related entry that was clicked; Card and Equip share the first detail
            // sub-panel.
            handBookCellData = o.Arg1;
            switch (o.Arg1.Type)
            {
                case HandBookType.Monster:
                    particularGPTwoPanel.SetData(handBookCellData);
                    break;
                case HandBookType.Card:
                    particularGPOnePanel.SetData(handBookCellData);
                    break;
                case HandBookType.Potion:
                    particularGPThreePanel.SetData(handBookCellData);
                    break;
                case HandBookType.Equip:
                    particularGPOnePanel.SetData(handBookCellData);
                    break;
                default:
                    break;
            }

            handBookType = o.Arg1.Type;

            // The linked type may have fewer sub-categories than the current tab index.
            if (typeIndex >= new HandBookCellData().NewGetChildTypeBtn(handBookType).Count)
            {
                // Example: typeIndex 2, with the new type having 2 sub-categories, gives 2 >= 2
                // and a reset to tab 0; otherwise childtypelist[index] would be out of range. The
                // silent toggle change keeps the toggle handler from running a second build.
                typeIndex = 0;
                toggleLists[0].SetIsOnWithoutNotify(true);
            }
            
            CreateHandBookItem(typeIndex);
            
            // Hides the relevance tip panel, whose lists were built for the previous entry.
            relevanceTipPanel.gameObject.SetActive(false);
            
            UpdateView();
        });
        
        attributeTipPanel.AddListeners();
        relevanceTipPanel.AddListeners();
        effectTipPanel.AddListeners();
    }

    /// <summary>
    /// Disposes this panel's listeners, including the tab toggles, and the three tip panels'
    /// listeners registered in AddListeners.
    /// </summary>
    public override void RemoveListeners()
    {
        base.RemoveListeners();
        attributeTipPanel.RemoveListeners();
        relevanceTipPanel.RemoveListeners();
        effectTipPanel.RemoveListeners();
    }
    
    /// <summary>
    /// Recycles the current items, gets the sub-categories of handBookType and takes the one at
    /// index; index must be below their count. It then puts one pooled HandBookItem in the grid per
    /// entry. On the first build after Open, the list's first entry is sent to the sub-panel
    /// matching handBookType. An empty list leaves is_frist set and the shown entry unchanged.
    /// </summary>
    private void CreateHandBookItem(int index)
    {
        ClearItemList();
        HandBookCellData cellData = new HandBookCellData();
        _dataList.Clear();

        var childtypelist = cellData.NewGetChildTypeBtn(handBookType);

        _dataList = cellData.NewGetHandBookLoopByType(handBookType,childtypelist[index]);
        
        for (int i = 0; i < _dataList.Count; i++)
        {
            if (is_frist)
            {
                handBookCellData = _dataList[0];
                switch (handBookType)
                {
                    case HandBookType.Monster:
                        particularGPTwoPanel.SetData(handBookCellData);
                        break;
                    case HandBookType.Card:
                        particularGPOnePanel.SetData(handBookCellData);
                        break;
                    case HandBookType.Potion:
                        particularGPThreePanel.SetData(handBookCellData);
                        break;
                    case HandBookType.Equip:
                        particularGPOnePanel.SetData(handBookCellData);
                        break;
                    default:
                        break;
                }

                is_frist = false;
            }
                var data = _dataList[i];
                
                // The pool key must match the one used by RecycleObj in ClearItemList. SetParent
                // with false keeps the prefab's local layout rather than its world position.
                var o = ObjectPool.GetInstance().GetObj("HandBookItem", HandBookItem);
            
            
                o.transform.SetParent(ItemGrids, false);
            
                var handBookItem = o.GetComponent<HandBookItem>();
                    handBookItem.SetData(data);
                    this.handBookItem.Add(handBookItem);
        }
    }

    private void ClearItemList()
    {
        if (handBookItem == null)
        {
            handBookItem = new List<HandBookItem>();
        }

        // Walking backwards keeps the indices still to visit valid while items are removed.
        for (int i = handBookItem.Count - 1; i >= 0; i--)
        {
            var remove = handBookItem[i];
            ObjectPool.GetInstance().RecycleObj(remove.gameObject, "HandBookItem");
            handBookItem.Remove(remove);
        }

        // Unparents whatever is still under the grid, so the next build starts from an empty grid.
        ItemGrids.DetachChildren();
    }

    public override void Close()
    {
        base.Close();
        is_frist = false;
        
        ClearItemList();
        
        relevanceTipPanel.Init();
        
        // Unlike Open's SetIsOnWithoutNotify, this assignment notifies listeners; Open turns tab 0
        // back on silently.
        toggleLists[0].isOn = false;
        Data.SelectedHandbookIndex = 1;
        
        UIManager.Instance.Show("Panel_HandBook") ;
    }
    
    /// <summary>
    /// isfirst comes from IsTemHandBookOpen and drives the lock cover and detail sub-panels. isOpen
    /// comes from IsHandBookOpen and drives the tip buttons. Monster, Card and Potion entries are
    /// looked up by ExId; all other types use the Inventory id. isOpen implies isfirst, and
    /// Data.isHandBookTestOpen forces both on.
    /// </summary>
    public void UpdateView()
    {
        var isfirst = cellData.IsTemHandBookOpen(handBookType, Data.GetHandBookData(), handBookCellData.GetCellObject().Inventory);
        var isOpen = cellData.IsHandBookOpen(handBookType, Data.GetHandBookData(), handBookCellData.GetCellObject().Inventory);
        
        if (handBookType == HandBookType.Monster || handBookType == HandBookType.Card || handBookType == HandBookType.Potion)
        {
            isOpen = cellData.IsHandBookOpen(handBookType, Data.GetHandBookData(), handBookCellData.GetCellObject().ExId);

            isfirst = cellData.IsTemHandBookOpen(handBookType, Data.GetHandBookData(),
                  handBookCellData.GetCellObject().ExId);
        }

        if (isOpen)
        {
            isfirst = true;
        }
        
        if (Data.isHandBookTestOpen)
        {
            isfirst = true;
            isOpen = true;
        }
        
        // The reward flag uses the same id choice; OnclickReward checks it the same way before
        // sending.
        var isRewar = Data.IsNewTJ(handBookCellData.GetCellObject().Inventory);

        if (handBookType == HandBookType.Monster || handBookType == HandBookType.Card || handBookType == HandBookType.Potion)
        {
                  isRewar = Data.IsNewTJ( handBookCellData.GetCellObject().ExId);
        }
        


        GetReward.gameObject.SetActive(isRewar);
        unLock.gameObject.SetActive(!isfirst);
        relevanceBtn.gameObject.SetActive(isOpen);
        // The attribute button is for Equip only and the effect button for Card or Equip; the
        // relevance button shows for any unlocked type.
        attributeBtn.gameObject.SetActive(handBookType == HandBookType.Equip & isOpen);
        effectBtn.gameObject.SetActive((handBookType == HandBookType.Card || handBookType == HandBookType.Equip) & isOpen);

        // GP_1 serves Card and Equip, GP_2 Monster and GP_3 Potion, matching the SetData dispatch.
        GP_1.gameObject.SetActive((handBookType == HandBookType.Card || handBookType == HandBookType.Equip)&isfirst);
        GP_2.gameObject.SetActive(handBookType == HandBookType.Monster &isfirst);
        GP_3.gameObject.SetActive(handBookType == HandBookType.Potion&isfirst);
        
        // Each pass overwrites the title, so the last returned item decides it; if none is
        // returned, the title keeps its old value.
        foreach (var cellDatas in cellData.GetHandBookBigInfoByType(handBookType))
        {
            TextureLoadHelper.SetSprite(TitleImg,cellDatas.GetConfigObject().ParticularIcon);
                
            Titletext.text = cellDatas.GetConfigObject().NameTitle +"/" + handBookCellData.GetCellObject().TitleName;
        }

        var toggleCount = cellData.NewGetChildTypeBtn(handBookType);
        
        // Example: 3 sub-categories and typeIndex 1 give toggles 0 and 2 child 0, toggle 1 child
        // 1, and toggles from 3 up hidden.
        for (int i = 0; i < toggleLists.Length; i++)
        {
            toggleLists[i].gameObject.SetActive(toggleCount.Count>i);
            toggleLists[i].transform.GetChild(0).gameObject.SetActive(toggleCount.Count>i&& typeIndex!= i);
            toggleLists[i].transform.GetChild(1).gameObject.SetActive(toggleCount.Count > i && typeIndex == i);
        }
        
        // Each sub-category value is the sprite key for both looks of its toggle; the count must
        // not exceed toggleLists.Length.
        for (int i = 0; i < toggleCount.Count; i++)
        {
            TextureLoadHelper.SetSprite(toggleLists[i].transform.GetChild(0).GetChild(0).GetComponent<Image>(), toggleCount[i]);
            TextureLoadHelper.SetSprite(toggleLists[i].transform.GetChild(1).GetChild(0).GetComponent<Image>(), toggleCount[i]);
        }

        num.text = cellData.GetHandBookAmountByHandBookType(Data.GetHandBookData(), handBookType).ToString();
    }

    protected override void Start()
    {
        base.Start();
    }

    /// <summary>
    /// openParam must not be null. handBookType comes from the entry's config. Tab 0 is set
    /// silently so its handler does not run a second build. CreateHandBookItem(0) then shows the
    /// first entry of tab 0 when that list has any.
    /// </summary>
    public override void Open(OpenParam openParam = null)
    {
        base.Open(openParam);
        
        cellData = new HandBookCellData();
        is_frist = true;
        handBookCellData = openParam.handBookCellData;
        handBookType = handBookCellData.GetConfigObject().Type;
        
        toggleLists[0].SetIsOnWithoutNotify(true);
        CreateHandBookItem(0);

        typeIndex = 0;

        attributeTipPanel.Init();
        relevanceTipPanel.Init();
        effectTipPanel.Init();
        
        UpdateView();
    }
    
    /// <summary>
    /// Checks the reward flag again with the same id choice as UpdateView. When a CoreModelSender
    /// is found, it clears the local flag and sends the entry's Cell. The view is refreshed either
    /// way.
    /// </summary>
    void OnclickReward()
    {
        var isRewar = Data.IsNewTJ(handBookCellData.GetCellObject().Inventory);
        
        if (handBookType == HandBookType.Monster || handBookType == HandBookType.Card || handBookType == HandBookType.Potion)
        {
            isRewar = Data.IsNewTJ(handBookCellData.GetCellObject().ExId);
        }
        
        if (isRewar)
        {
            var coreModelSender = Get<CoreModelSender>();
            if (coreModelSender != null)
            {
                if (handBookType == HandBookType.Monster || handBookType == HandBookType.Card || handBookType == HandBookType.Potion)
                {
                    Data.RemoveNewTJ(handBookCellData.GetCellObject().ExId);
                }
                else
                {
                    Data.RemoveNewTJ(handBookCellData.GetCellObject().Inventory);
                }
                coreModelSender.SendHandBookRewar(new HandBookRewar()
                {
                    Cell = handBookCellData.Cell,
                });
            }

            UpdateView();
        }
    }
}
