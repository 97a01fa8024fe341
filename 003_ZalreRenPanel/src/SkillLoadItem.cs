/*
 * A grid slot for an inventory item that shows its icon, count and effect. A click passes the
 * slot's Index to onTouchGrid. The click is subscribed once, from Start or SetData, whichever runs
 * first. ResetView disposes the listeners, drops the callback and clears isInit, so the next
 * SetData subscribes again.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Melvitor.UnityRex;
using ZalreRen;
using ZalreRen.ClientHelper;
using ZalreRen.Models.InventoryModels;

public class SkillLoadItem : ViewBehaviour<PlayerInventoryItem>
{
    public Image quality;
    public Image icon;
    public Text num;
    public RectTransform effect;
    public RectTransform bg;
    public Button btn;

    private int _index;

    public int Index { get => _index; set => _index = value; }
    public OnFrameAnimatorEnd onTouchGrid;

    private bool isInit;
    private void Init()
    {

        if (isInit)
        {
            return;
        }
        // onTouchGrid is read when the click happens, so it can be assigned after this
        // subscription.
        Listeners += btn.AsRexListener().Subscribe(_ => onTouchGrid(Index));
        isInit = true;
    }

    void Start()
    {
        Init();
    }

    public override void SetData(PlayerInventoryItem displayedData)
    {
        Init();
        base.SetData(displayedData);
    }

    public override void UpdateDisplay()
    {
        base.UpdateDisplay();
        icon.gameObject.SetActive(true);
        num.gameObject.SetActive(true);
        effect.gameObject.SetActive(true);
        TextureLoadHelper.SetSprite(icon, DisplayedData.GetItemObject().ResourcePath);
        num.text = DisplayedData.Count.ToString();
    }

    /// <summary>
    /// Hides the item content but keeps the button visible, and does not call the base version.
    /// </summary>
    public override void ClearDisplay()
    {
        btn.gameObject.SetActive(true);
        icon.gameObject.SetActive(false);
        num.gameObject.SetActive(false);
        effect.gameObject.SetActive(false);
    }

    public void ResetView() {
        isInit = false;
        num.text = "";
        // Calls the base clear directly, skipping this class's hiding of the icon, count and
        // effect.
        base.ClearDisplay();
        Listeners?.Dispose();
        onTouchGrid = null;
    }
}
