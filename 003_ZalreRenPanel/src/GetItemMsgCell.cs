/*
 * Displays one gained inventory item (icon, name, count) in a cell that can also open its handbook
 * entry. UpdateDisplay activates the cell and fills it from DisplayedData; ClearDisplay hides it.
 * ResetView and FirstResetView set up two different starting states, each with the cell fully
 * transparent. The first variant uses another effect sprite, starts an endless rotation on firstBg
 * and shows the search button. Clicking search builds handbook data for the item, opens the
 * handbook panel, and pushes the data through UpdateHandBook 0.4 s later.
 */
using Melvitor.UnityRex;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using ZalreRen;
using ZalreRen.ClientHelper;
using ZalreRen.Helpers;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;

public class GetItemMsgCell : ViewBehaviour<PlayerInventoryItem>
{
    public  Image icon;
    public Transform firstBg;
    public Transform iconBg;
    public Transform effect_bg;
    public CanvasGroup root;
    public Button seach;
    public Text iconName;
    public Text num;
    private bool isFirst = false;
    public Transform canvasRoot;
    protected override void Awake()
    {
        base.Awake();
        // The subscription is made once in Awake, so cells reused for other items keep one
        // listener.
        Listeners += seach.AsRexListener().Subscribe((_ => {
            OnClickItem();
        }));
    }

    public override void UpdateDisplay()
    {
        base.UpdateDisplay();
        gameObject.SetActive(true);
        TextureLoadHelper.SetSprite(icon.GetComponent<Image>(), base.DisplayedData.GetItemObject().ResourcePath, false);
        iconName.text = base.DisplayedData.GetItemObject().Name;
        // For example, Count 3 shows "x3".
        num.text = "x"+base.DisplayedData.Count;
    }

    public override void ClearDisplay()
    {
        base.ClearDisplay();
        gameObject.SetActive(false);
    }

    public void  ResetView()
    {
        firstBg.gameObject.SetActive(false);
        // The ordinary variant also snaps the cell to a fixed local position; FirstResetView
        // leaves the cell's position as it is.
        transform.localPosition= new Vector3(-124, 84, 0);
        effect_bg.localScale = new Vector3(1, 1, 1);
        TextureLoadHelper.SetSprite(effect_bg.GetComponent<Image>(), "xcjw_02", true);
        effect_bg.GetComponent<CanvasGroup>().alpha = 0f;
        iconBg.GetComponent<CanvasGroup>().alpha = 1f;
        root.alpha = 1f;
        icon.transform.GetComponent<CanvasGroup>().alpha = 0f;
        // The cell, icon and canvas root all start at alpha 0, so nothing shows until their alphas
        // are raised.
        transform.GetComponent<CanvasGroup>().alpha = 0f;
        canvasRoot.GetComponent<CanvasGroup>().alpha = 0f;

        seach.gameObject.SetActive(false);

    }

    public void  FirstResetView()
    {
        root.alpha = 1f;
        effect_bg.GetComponent<CanvasGroup>().alpha = 0f;
        // Killing earlier tweens first stops repeated resets from stacking several rotations.
        firstBg.DOKill();
        // A full 360° turn every 3 s, looping forever (-1) with linear easing.
        firstBg.DOLocalRotate(new Vector3(0, 0, 360), 3, RotateMode.FastBeyond360)
            .SetLoops(-1, LoopType.Restart).SetEase(Ease.Linear).SetAutoKill();
        effect_bg.localScale = new Vector3(1, 1, 1);
        TextureLoadHelper.SetSprite(effect_bg.GetComponent<Image>(), "xcjw_04", true);
        // firstBg is inactive here, so the rotation keeps running but is not visible.
        firstBg.gameObject.SetActive(false);
        
        iconBg.GetComponent<CanvasGroup>().alpha = 1f;
        transform.GetComponent<CanvasGroup>().alpha = 0f;
        // Icon and canvas root are moved down 8 units in this variant.
        icon.transform.localPosition = new Vector3(-92, -8f, 0f);
        canvasRoot.localPosition = new Vector3(0, -8, 0);
        canvasRoot.GetComponent<CanvasGroup>().alpha = 0f;
        icon.transform.GetComponent<CanvasGroup>().alpha = 0f;
        seach.gameObject.SetActive(true);
    }

    void OnClickItem()
    {
        HandBookCellData cellData = new HandBookCellData();
        // The handbook entry is looked up by the item key.
        HandBookCellData itemInfo = cellData.NewGetHandBookByKey(DisplayedData.Item);
        
         UIManager.Instance.Show("Panel_ParticularHandBook", new OpenParam()
         {
             handBookCellData = itemInfo
         });
         // The handbook data is sent through UpdateHandBook 0.4 s after the panel is shown.
         DOVirtual.DelayedCall(0.4f, () =>
         {
             Rexes.UpdateHandBook.Invoke(itemInfo);
         });
    }
}
