/*
 * Shows the map picture for an opened treasure-map item, and closes at once if no item data is
 * passed.
 */
using UnityEngine;
using UnityEngine.UI;
using ZalreRen.ClientHelper;

public class TreasureMapPanel : BasePanel
{
    public Image map;
    public override void Open(OpenParam openParam = null)
    {
        base.Open(openParam);
        if (openParam.itemData == null)
        {
            Close();
            return;
        }

        string str = "";
        // Only one item Id is mapped to a sprite name; any other Id leaves str empty.
        switch (openParam.itemData.GetItemObject().Id)
        {
            case "ItemConfig.JQ_CANGBAOTU":
                str = "ywjh_cbt";
                break;
        }

        TextureLoadHelper.SetSprite(map, str);

    }
}
