/*
 * Draws one picker cell and shows an item tip while the cell is held down.
 */
using UnityEngine;
using System;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using ZalreRen.Models.InventoryModels;
using ZalreRen.ClientHelper;

public class CanwuSelectViewItem : Melvitor.UnityRex.ViewBehaviour<PlayerInventoryItem>
{
    public Toggle ClickToggle;
    public Image Icon;
    public Image SelectedImg;
    public Image QualityIcon;
    public Text NumTxt;
    public CanwuSelectItemTip Tip;
    void Start()
    {
        // Long press: OnDown stamps the time, OnHold fills the tip once 0.8 seconds have passed
        // and only if it is empty, and OnUp clears it.
        EventTriggerListener.Get(this.gameObject).onDown += OnDown;
        EventTriggerListener.Get(this.gameObject).onHold += OnHold;
        EventTriggerListener.Get(this.gameObject).onUp += OnUp;
    }
    public override void UpdateDisplay()
    {
        base.UpdateDisplay();
        gameObject.SetActive(true);
        // The icon is assigned in a callback, so it may appear after this method returns.
        ResHelper.GetItemIconRes(DisplayedData.GetItemObject().ResourcePath, (Sprite Result) =>
        {
            Icon.sprite = Result;
        });
        TextureLoadHelper.SetSprite(QualityIcon, ResHelper.GetItemQualityMarkResPath(DisplayedData.GetItemObject().QualityLv), true);
        // A count of 1 or less shows no number.
        NumTxt.text = DisplayedData.Count > 1 ? DisplayedData.Count.ToString() : "";
    }
    public override void ClearDisplay()
    {
        base.ClearDisplay();
        // Cleared cells are deactivated; UpdateDisplay activates them again.
        gameObject.SetActive(false);
    }
    public void SetActive(bool isActive)
    {
        SelectedImg.gameObject.SetActive(isActive);
    }

    /// <summary>
    /// isActive drives the SelectedImg highlight, not the cell's own GameObject.
    /// </summary>
    public void SetData(PlayerInventoryItem data, bool isActive = false)
    {
        base.SetData(data);
        SetActive(isActive);
    }

    DateTime StartDownTime;
    private void OnDown(GameObject obj)
    {
        StartDownTime = DateTime.Now;
    }
    private void OnHold(GameObject obj)
    {
        if ((DateTime.Now - StartDownTime).TotalSeconds >= 0.8f)
        {
            if (Tip.DisplayedData == null)
                Tip.SetData(DisplayedData);
        }
    }

    private void OnUp(GameObject obj)
    {
        Tip.SetData(null);
    }
}
