/*
 * Pages the player's bag items that pass IsAnimaWine into a fixed grid of AnimaWineItemView slots
 * under itemLayer. init collects the slots once, and the slot count is the page size. Open stores
 * the bag index, resets to the first page and refreshes. The up and down buttons and every
 * inventory update notification go through UpdataBagSize, which has Data.CheckAndGetAllItems run
 * UpdataBagSizeInline. That method fills the slots and recalculates PageMax and the page label.
 */
using System.Collections.Generic;
using System.Linq;
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;

public class AnimaWineBagPanel : BasePanel
{
    /// <summary>
    /// Slot views in itemLayer child order, filled by init.
    /// </summary>
    List<AnimaWineItemView> items = new List<AnimaWineItemView>();

    public Image itemLayer;
    public Button upBtn;
    public Button downBtn;
    public Text pageTx;


    int BagIndex;
    int PageMax;
    int MaxPageCout;
    int Page;


    protected override void Start()
    {
        NAME = "Panel_AnimaWineBag";
        base.Start();

        init();
    }

    void init()
    {
        if (isInit)
        {
            return;
        }
        items.Clear();
        // Page size equals the number of slot children, so adding slots in the scene enlarges each
        // page.
        MaxPageCout = itemLayer.transform.childCount;
        for (int i = 0; i < MaxPageCout; i++)
        {
            AnimaWineItemView item = itemLayer.transform.GetChild(i).GetComponent<AnimaWineItemView>();
            items.Add(item);
            item.SetItem(null);
        }

        isInit = true;
    }

    public override void AddListeners()
    {
        base.AddListeners();

        Listeners += Data.dataCache.InventoryItemNotifyUpdated.AsRexListener().Subscribe(_ =>
        {
            UpdataBagSize();
        });

        Listeners += upBtn.AsRexListener().Subscribe(_ => 
        {
            // Clamps against PageMax from the last refresh, because PageMax is only recalculated
            // inside UpdataBagSizeInline.
            ++Page;
            if (Page > PageMax)
                Page = PageMax;

            UpdataBagSize();
        });
        Listeners += downBtn.AsRexListener().Subscribe(_ => 
        {
            --Page;
            if (Page <= 0)
                Page = 0;

            UpdataBagSize();
        });
    }

    void UpdataBagSize()
    {
        Data.CheckAndGetAllItems(UpdataBagSizeInline);


    }

    void UpdataBagSizeInline()
    {
        List<PlayerInventoryItem> AnimaWineList = Data.NewBag.GetBagAllItemList().Where(o => o.IsAnimaWine()).ToList();
        // Zero-based page times slots per page; with 5 slots, Page 2 starts at list index 10.
        int startIndex = Page * MaxPageCout;
        for (int i = 0; i < items.Count; i++)
        {
            AnimaWineItemView view = items[i];
            if (startIndex < AnimaWineList.Count)
            {
                PlayerInventoryItem item = AnimaWineList[startIndex];
                view.SetItem(item, BagIndex);
            }
            else
            {
                view.SetItem(null, BagIndex);
            }
            ++startIndex;
        }
        // Integer division: 12 items over 5 slots gives PageMax 2, so pages 0 to 2 exist and the
        // label reads "1/3" on the first page.
        PageMax = Mathf.FloorToInt(AnimaWineList.Count / MaxPageCout);
        pageTx.text = (Page + 1).ToString() + "/" + (PageMax + 1).ToString();
    }

    public override void Open(OpenParam openParam)
    {
        init();

        // The panel is opened with null, and the parameter is only read here for its index.
        base.Open(null);
        if (openParam != null)
        {
            BagIndex = openParam.index;
        }
        Page = 0;
        UpdataBagSize();
   }
 
    public override void Close()
    {
        base.Close();
        // Passing null hides each slot's icon and count when the panel closes, and also resets its
        // bag index to the default 0.
        foreach (var item in items)
        {
            item.SetItem(null);
        }
    }

    
}
