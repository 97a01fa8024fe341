/*
 * Shows one map config entry as a list cell: after the base refresh, a non-null entry puts its
 * name in the text and its CollectPlace sprite on the image.
 */
using Melvitor.UnityRex;
using ZalreRen.ClientHelper;
using ZalreRen.Helpers;
using ZalreRen.Models.MapModels;
using UnityEngine;
using UnityEngine.UI;

public class HBGatherItem : ViewBehaviour<MapConfigInfo>
{
    public Image Icon;
    public Text name;

    public override void UpdateDisplay()
    {
        base.UpdateDisplay();
        if (DisplayedData == null)
        {
            return;
        }

        OnFlushView();
    }
    private void OnFlushView()
    {
        name.text = DisplayedData.Name;
        Icon.SetSprite(DisplayedData.CollectPlace);
    }
}
