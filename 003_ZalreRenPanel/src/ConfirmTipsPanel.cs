/*
 * Shows a general confirm dialog driven by flat fields of the open parameter. OK closes and passes
 * ActionParam to actionCall; cancel closes and runs callBack. UpdateView sets the title, two
 * messages, font size and button visibility, and shows an optional image.
 */
using System;
using DG.Tweening;
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen;
using ZalreRen.ClientHelper;
using ZalreRen.Helpers;

public class ConfirmTipsPanel: BasePanel
{
    public Text TitleTx;
    public Image image;
    public Text DescTx;
    public Text DescTx2;
    public Text confirmText;

    public Button okBtn;
    public Button cancelBtn;

    public Text OkTx;
    public Text cancelTx;
    
    private Action actionCall;

    
    protected override void Awake()
    {
        // Sets the panel name used to identify this panel.
        NAME = "Panel_ConfirmTips";
    }
    protected override void Start()
    {
        OkTx.text = "确定";
        cancelTx.text = "取消";
    }

    void Update()
    {
        
    }

    public override void Close()
    {
        base.Close();
    }

    public override void AddListeners()
    {
        base.AddListeners();
        Listeners += okBtn.AsRexListener().Subscribe(_ =>
        {
            this.Close();
            if (param.actionCall != null)
            {
                param.actionCall.Invoke(param.ActionParam);
            }
        });
        Listeners += cancelBtn.AsRexListener().Subscribe(_ =>
        {
            this.Close();
            if (param.callBack != null)
            {
                param.callBack.Invoke();
            }
        });
    }

    public override void Open(OpenParam openParam = null)
    {
        base.Open(openParam);
        UpdateView();
    }

    void UpdateView()
    {
        // All three texts are keyed on msgStr. When msgStr is empty, the title shows "Tips" and
        // both descriptions are blank, even if Title or msgStr2 is set.
        TitleTx.text = string.IsNullOrEmpty(param.msgStr)?"Tips":param.Title;
        DescTx.text = string.IsNullOrEmpty(param.msgStr)?"": param.msgStr;
        DescTx2.text = string.IsNullOrEmpty(param.msgStr) ? "" : param.msgStr2;
        // The one fontSize value applies to both description texts.
        DescTx.fontSize = param.fontSize;
        DescTx2.fontSize = param.fontSize;
        confirmText.text = string.IsNullOrEmpty(param.confirmText)?"确定":param.confirmText;
        cancelBtn.gameObject.SetActive(param.isShowCancel);
        closeBtn.gameObject.SetActive(param.isShowClose);
        // The image is shown and loaded only when imagePath is non-empty.
        image.gameObject.SetActive(!string.IsNullOrEmpty(param.imagePath));
        if (!string.IsNullOrEmpty(param.imagePath))
        {
            TextureLoadHelper.SetSprite(image, param.imagePath, true);
        }
    }
}
