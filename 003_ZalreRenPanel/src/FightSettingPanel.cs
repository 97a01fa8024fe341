/*
 * Handles the battle settings panel, where the player picks one combo mode and one
 * target-selection mode, each from a group of toggles. On open, the toggles are set from the
 * locally cached FightSetting. Every close, whether from Confirm, Cancel or a direct Close call,
 * runs SendConfirm first. SendConfirm turns each group's first checked toggle into an index, sends
 * the result through BattleModelSender and writes it back to the cache. Each group has a tip icon,
 * shown only when its config description is non-empty. Pressing the icon places and shows a shared
 * popup, and releasing it hides the popup.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen;
using ZalreRen.ClientHelper;
using ZalreRen.Models;
using ZalreRen.Models.BattleModels;
using ZalreRen.Models.CoreModels;

public class FightSettingPanel: BasePanel
{
    /// <summary>
    /// Assigned to NAME in Awake so the panel is registered under this string.
    /// </summary>
    public static string Name = "Panel_FightSetting";

    
    public Text Title;

    [Header("连击")]
    public Text ComboTitle;
    public Image ComboTipImg;
    /// <summary>
    /// A toggle's position in this list is the value stored in FightSetting.Combo and restored in
    /// UpdateDisplay.
    /// </summary>
    public List<Toggle> ComboToggleList;

    [Header("选取")]
    public Text SelectTitle;
    public Image SelectTipImg;
    /// <summary>
    /// A toggle's position in this list is the value stored in FightSetting.Select.
    /// </summary>
    public List<Toggle> SelectToggleList;

    [Header("提示文字")]
    public RectTransform PropertiesTips;
    public Text PropertiesTx;
    
    public Button ConfirmBtn;
    public Button CancelBtn;

    protected override void Awake()
    {
        NAME = Name;
    }

    protected override void Start()
    {
        Title.text = "战斗设置";
        ConfirmBtn.GetComponentInChildren<Text>().text = "确认";
        CancelBtn.GetComponentInChildren<Text>().text = "取消";
        ComboTitle.text = "连击操作设置";
        SelectTitle.text = "选取目标智能开关";
    }

    /// <summary>
    /// The toggles are reloaded from the cache on every open, and the cache was already updated by
    /// the previous Close.
    /// </summary>
    public override void Open(OpenParam openParam = null)
    {
        base.Open(openParam);
       
        UpdateDisplay();
    }

    

    public override void AddListeners()
    {
        base.AddListeners();
        
        // Both icons share one press/release handler pair, and the handler tells them apart by
        // comparing the GameObject it receives.
        EventTriggerListener.Get(ComboTipImg.gameObject).onDown += OnHoldPeculiaritiesObj;
        EventTriggerListener.Get(ComboTipImg.gameObject).onUp += OnUpPeculiaritiesObj;
        
        EventTriggerListener.Get(SelectTipImg.gameObject).onDown += OnHoldPeculiaritiesObj;
        EventTriggerListener.Get(SelectTipImg.gameObject).onUp += OnUpPeculiaritiesObj;
        
        // Confirm and Cancel both go through Close, and Close sends the settings, so Cancel also
        // keeps the current toggle states.
        Listeners += ConfirmBtn.AsRexListener().Subscribe(_ =>
        {
            Close();
        });
        
        Listeners += CancelBtn.AsRexListener().Subscribe(_ =>
        {
            Close();
        });
        
        // The popup starts hidden and only appears while an icon is held down.
        PropertiesTips.gameObject.SetActive(false);
    }

    public override void Close()
    {
        // The settings are read from the toggles before base.Close runs.
        SendConfirm();
        
        base.Close();
    }

    private void SendConfirm()
    {
        var sender = Get<BattleModelSender>();

        var setting = new FightSetting();
        var combo = 0;
        // The first checked toggle wins, and 0 is used if none is checked. For example, [off, on,
        // on] gives 1.
        for (var i = 0; i < ComboToggleList.Count; i++)
        {
            if (ComboToggleList[i].isOn)
            {
                combo = i;
                break;
            }
        }

        setting.Combo = combo;
        
        for (var i = 0; i < SelectToggleList.Count; i++)
        {
            if (SelectToggleList[i].isOn)
            {
                combo = i;
                break;
            }
        }

        setting.Select = combo;
        
        // The setting goes to the server first, then into the local cache that UpdateDisplay
        // reads.
        sender.SendOnFightSetting(new OnFightSetting {setting = setting});
        
        // 存储在本地
        Data.dataCache.Data.FightSetting = setting;
    }

    public override void RemoveListeners()
    {
        base.RemoveListeners();
        // This clears the onDown/onUp handlers that AddListeners attached to both icons.
        EventTriggerListener.Remove(ComboTipImg.gameObject);
        EventTriggerListener.Remove(SelectTipImg.gameObject);
    }

    public override void UpdateDisplay()
    {
        base.UpdateDisplay();

        // A tip icon is shown only when its config description is non-empty.
        if (GameConfigInfo.Default.FightComboTipDesc != null && !string.IsNullOrEmpty(GameConfigInfo.Default.FightComboTipDesc))
        {
            ComboTipImg.gameObject.SetActive(true);
        }
        else
        {
            ComboTipImg.gameObject.SetActive(false);
        }
        
        if (GameConfigInfo.Default.FightSelectTipDesc != null && !string.IsNullOrEmpty(GameConfigInfo.Default.FightSelectTipDesc))
        {
            SelectTipImg.gameObject.SetActive(true);
        }
        else
        {
            SelectTipImg.gameObject.SetActive(false);
        }

        // The cached FightSetting must be non-null here.
        var FightSetting = Data.dataCache.Data.FightSetting;
        
        for (var i = 0; i < ComboToggleList.Count; i++)
        {
            // Toggle i is on exactly when the stored value equals i, so an out-of-range value
            // leaves the whole group off.
            ComboToggleList[i].isOn = FightSetting.Combo == i;
        }

        for (var i = 0; i < SelectToggleList.Count; i++)
        {
            SelectToggleList[i].isOn = FightSetting.Select == i;
        }
    }

    public override void ClearDisplay()
    {
        base.ClearDisplay();
    }

    private void OnHoldPeculiaritiesObj(GameObject obj)
    {
        Vector3 touch = Vector3.zero;
        var isShow = false;
        var str = "";
        // Only the two tip icons produce a popup. Any other object leaves isShow false, and the
        // method returns.
        if (obj == SelectTipImg.gameObject)
        {
            touch = SelectTipImg.transform.parent.GetComponent<RectTransform>().anchoredPosition;
            isShow = true;
            str = GameConfigInfo.Default.FightSelectTipDesc;
        }
        else if (obj == ComboTipImg.gameObject)
        {
            touch = ComboTipImg.transform.parent.GetComponent<RectTransform>().anchoredPosition;
            isShow = true;
            str = GameConfigInfo.Default.FightComboTipDesc;
        }
        
        if (!isShow)
        {
            return;
        }

        PropertiesTx.text = StringHelper.GetRyanTextLine(str);
        RectTransform tipRect = PropertiesTx.GetComponent<RectTransform>();
        
        Vector2 rectContent = PropertiesTips.parent.GetComponent<RectTransform>().anchoredPosition;
        // Worked example: with touch.y = -200, parent y = -50 and text height 80, y = -200 + 50 +
        // 80 + 30 = -40.
        float y = touch.y + (Math.Abs(rectContent.y)) + tipRect.sizeDelta.y + 30;
        // This stops any tween still targeting the popup from an earlier press before the new one
        // starts.
        DOTween.Kill(PropertiesTips);
        var seq = DOTween.Sequence();
        seq.SetId(1121);
        // A zero-duration move snaps the popup into place. Its x is the negative text width, so
        // the popup sits left by its own width.
        seq.Append(PropertiesTips.DOLocalMove(new Vector3(-tipRect.sizeDelta.x, y), 0));
        // Once the snap finishes, the popup is shown and eased over 0.2s to the position from the
        // same formula, using the current sizes.
        seq.OnComplete(() =>
        {
            PropertiesTips.gameObject.SetActive(true);
                    
            RectTransform rect = PropertiesTx.GetComponent<RectTransform>();
        
            Vector2 content = PropertiesTips.parent.GetComponent<RectTransform>().anchoredPosition;
            float posY = touch.y + (Math.Abs(content.y)) + rect.sizeDelta.y + 30;
                    
            PropertiesTips.DOLocalMove(new Vector3(-rect.sizeDelta.x, posY), 0.2f);
        });
    }

    private void OnUpPeculiaritiesObj(GameObject obj)
    {
        // Releasing kills the popup's tweens and hides it, whether or not the press ever showed
        // it.
        DOTween.Kill(PropertiesTips);
        PropertiesTips.gameObject.SetActive(false);
    }
}
