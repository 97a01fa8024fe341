/*
 * A button with an icon and a text label. Start resets the label to "0". The background and icon
 * sprites load asynchronously from a path and are skipped when the path is null or empty. A
 * numeric label is formatted through DataManager.formatMoneyString.
 */
using UnityEngine;
using UnityEngine.UI;
using Melvitor;
using Melvitor.UnityRex;
using ZalreRen;
using ZalreRen.ClientHelper;
using ZalreRen.Models.InventoryModels;

public class ResBtn : RexBehaviour
{
    public Button btn;
    public Image icon;
    public Text tx;
    // Start is called before the first frame update
    void Start()
    {
        tx.text = "0";
    }

    public void setBg(string path)
    {
        if (string.IsNullOrEmpty(path))
        {
            return;
        }
        // The background sprite is set as overrideSprite on the button's own Image.
        Image bg = btn.GetComponent<Image>();
        ResHelper.LoadAssetAsyncSprite(path, sp =>
        {
            bg.overrideSprite = sp;
        });
    }

    public void setIcon(string path)
    {
        if (string.IsNullOrEmpty(path))
        {
            return;
        }

        ResHelper.GetItemIconRes(path, sp =>
        {
            icon.overrideSprite = sp;
        });
    }

    public void setTx(string str)
    {
        tx.text = str;
    }
    public void setTx(float num)
    {
        tx.text = DataManager.formatMoneyString(num, true, 2);
    }
}
