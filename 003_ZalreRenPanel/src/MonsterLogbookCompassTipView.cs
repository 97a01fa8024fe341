/*
 * Fills a tip panel for one monster logbook entry. The child position item gets the same entry,
 * and the description shows location, feature and description once the entry is active, or
 * question-mark placeholders otherwise.
 */
using UnityEngine;
using UnityEngine.UI;
using Melvitor.UnityRex;
using ZalreRen.Models.MonsterModel;

public class MonsterLogbookCompassTipView : ViewBehaviour<PlayerMonsterLogbookItem>
{
    public MonsterLogbookPosItem PosItem;
    public Text DescTxt;

    public override void UpdateDisplay()
    {
        base.UpdateDisplay();
        PosItem.SetData(DisplayedData);
        if (DisplayedData.IsActive)
        {
            SetActiveText();
        }
        else
        {
            SetUnActiveText();
        }
    }

    public override void ClearDisplay()
    {
        base.ClearDisplay();
        PosItem.ClearDisplay();
        SetUnActiveText();
    }

    private void SetActiveText()
    {
        var info = DisplayedData.GetInfoObject();
        // PosIndex picks which configured location is shown, so it must be a valid index into
        // PosList.
        var posName = info.PosList[DisplayedData.PosIndex].PosName;
        DescTxt.text = $"位于: {posName}\n特征: {info.FeatureDesc}\n描述: {info.Desc}";
    }

    private void SetUnActiveText()
    {
        DescTxt.text = "位于: ? ? ? ?\n特征: ? ? ? ?\n描述: ? ? ? ?";
    }
}
