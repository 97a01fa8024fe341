/*
 * Shows a confirm dialog built entirely from the ConfirmParams of the open parameter. Open closes
 * at once when ConfirmParams is missing; otherwise UpdateView fills the texts with defaults and
 * sets button visibility. The OK and cancel buttons both close the panel before invoking their own
 * callback. Because Close invokes CloseCall, CloseCall always runs before OkCall or CancelCall.
 */
using System;
using DG.Tweening;
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen;
using ZalreRen.ClientHelper;
using ZalreRen.Helpers;

public class ConfirmTips2Panel: BasePanel
{
    public static string Name = "Panel_ConfirmTips2";
    public  Text TitleTx;
    public  Text DescTx;
    public  Text DescTx2;
    public  Text confirmText;
    public  Text cancelTx;

    public  Button okBtn;
    public  Button cancelBtn;

    /// <summary>
    /// Default button labels, replaced by UpdateView when the params supply their own.
    /// </summary>
    protected override void Start()
    {
        confirmText.text = "确定";
        cancelTx.text = "取消";
    }

    public override void AddListeners()
    {
        base.AddListeners();
        Listeners += okBtn.AsRexListener().Subscribe(_ =>
        {
            // Closing first means CloseCall fires before OkCall.
            this.Close();
            if (param.ConfirmParams.OkCall != null)
            {
                param.ConfirmParams.OkCall.Invoke();
            }
        });
        Listeners += cancelBtn.AsRexListener().Subscribe(_ =>
        {
            this.Close();
            if (param.ConfirmParams.CancelCall != null)
            {
                param.ConfirmParams.CancelCall.Invoke();
            }
        });
    }

    public override void Open(OpenParam openParam = null)
    {
        base.Open(openParam);
        if (openParam.ConfirmParams == null)
        {
            Close();
            return;
        }
        UpdateView();
    }
    
    public override void Close()
    {
        // The null-conditional chain lets Close run even when no params were ever set.
        if(param?.ConfirmParams?.CloseCall !=null){
          param.ConfirmParams.CloseCall.Invoke();
        }
        base.Close();
    }

    private void UpdateView()
    {
        // Each empty or null string falls back to a default: "Tips" for the title, blank for both
        // messages, and the default labels for the buttons.
        TitleTx.text = string.IsNullOrEmpty(param.ConfirmParams.Title)?"Tips":param.ConfirmParams.Title;
        DescTx.text = string.IsNullOrEmpty(param.ConfirmParams.MsgStr)?"": param.ConfirmParams.MsgStr;
        DescTx2.text = string.IsNullOrEmpty(param.ConfirmParams.SmallMsgStr) ? "" : param.ConfirmParams.SmallMsgStr;
        confirmText.text = string.IsNullOrEmpty(param.ConfirmParams.ConfirmText)?"确定":param.ConfirmParams.ConfirmText;
        cancelTx.text = string.IsNullOrEmpty(param.ConfirmParams.CancelText) ? "取消" : param.ConfirmParams.CancelText;
        
        // Cancel and close buttons are shown or hidden per call through the two flags.
        cancelBtn.gameObject.SetActive(param.ConfirmParams.isShowCancel);
        closeBtn.gameObject.SetActive(param.ConfirmParams.isShowClose);
    }
}
