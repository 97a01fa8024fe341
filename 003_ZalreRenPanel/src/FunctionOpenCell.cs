/*
 * Displays one function-open preview cell. UpdateDisplay resets the cell's transform and visuals,
 * then loads the icon and introduction text from the bound FuncOpenInfo, while ClearDisplay hides
 * the cell. FunctionOpenData has no members.
 */
using Melvitor.UnityRex;
using UnityEngine;
using ZalreRen;
using ZalreRen.Models.CoreModels;
using UnityEngine.UI;
using ZalreRen.ClientHelper;

/// <summary>
/// 功能开启预览的Cell物体
/// </summary>
public class FunctionOpenCell : ViewBehaviour<FuncOpenInfo>
{
    public Image icon;
    public Text introduction;

    public CanvasGroup textRoot;
    public CanvasGroup root;
    public Transform effect;

    public override void UpdateDisplay()
    {
        base.UpdateDisplay();
        ResetView();
        gameObject.SetActive(true);
        TextureLoadHelper.SetSprite(icon.GetComponent<Image>(), DisplayedData.FunctionIcon, isSetNativeSize: false);
        introduction.text = DisplayedData.Introduction;
    }

    public override void ClearDisplay()
    {
        base.ClearDisplay();
        gameObject.SetActive(false);
    }

    public void ResetView()
    {
        transform.localScale = new Vector3(1f, 1f, 1f);
        transform.localPosition = new Vector3(0, 0, 0);
        effect.gameObject.SetActive(true);
        textRoot.gameObject.SetActive(true);
        // The root alpha starts at 0, so after ResetView the cell stays transparent until
        // something raises it.
        root.alpha = 0;
    }
}

/// <summary>
/// Function开启缓存类
/// </summary>
public class FunctionOpenData
{
}
