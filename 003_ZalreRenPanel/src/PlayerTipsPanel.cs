/*
 * A tip panel that shows the text, picture and title picture passed in its OpenParam. Clicking the
 * mask closes it and then invokes the caller's actionCall with ActionParam.
 */
using System;
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen.ClientHelper;

public class PlayerTipsPanel : BasePanel
{
    public Image image;
    public Image titleimage;

    public Text DescTx;
    
    public Button maskBtn;

    public override void Open(OpenParam openParam = null)
    {
        base.Open(openParam);
        UpdateView();
    }

    void UpdateView()
    {
        // A null or empty msgStr shows as empty text.
        DescTx.text = string.IsNullOrEmpty(param.msgStr)?"":param.msgStr;
        
        // Each picture is hidden when its path is empty and is loaded only when a path is given.
        image.gameObject.SetActive(!string.IsNullOrEmpty(param.imagePath));
        
        if (!string.IsNullOrEmpty(param.imagePath))
        {
            TextureLoadHelper.SetSprite(image,param.imagePath, true);
        }
        
        titleimage.gameObject.SetActive(!string.IsNullOrEmpty(param.imageTitlePath));
        
        if (!string.IsNullOrEmpty(param.imageTitlePath))
        {
            TextureLoadHelper.SetSprite(titleimage, param.imageTitlePath, true);
        }
    }

    public override void AddListeners()
    {
        base.AddListeners();
        //信息点击
        Listeners += maskBtn.AsRexListener().Subscribe(_ =>
        {
            Close();
            // Without an actionCall, a click only closes the panel.
            if (param.actionCall != null)
            {
                param.actionCall.Invoke(param.ActionParam);
            }
        });
    }
}
