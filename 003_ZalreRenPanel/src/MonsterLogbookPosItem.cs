/*
 * Shows one logbook location slot in three states. An inactive entry gets a gray icon, the
 * inactive background and a fixed label. An active, finished entry switches to the finish layer.
 * An active, unfinished entry shows the coloured icon, the effect and the location name from
 * PosList.
 */
using UnityEngine;
using UnityEngine.UI;
using Melvitor.UnityRex;
using ZalreRen.Models.MonsterModel;
using ZalreRen.ClientHelper;

public class MonsterLogbookPosItem : ViewBehaviour<PlayerMonsterLogbookItem>
{
    public Image BgImg;
    public Sprite ActiveSpr;
    public Sprite UnactiveSpr;
    public CanvasGroup ShowLayer;
    public CanvasGroup FinishLiayer;
    public Image IconImg;
    public Text NameTxt;
    public Button ClickMask;
    public Image EffObj;

    public override void UpdateDisplay()
    {
        base.UpdateDisplay();
        if (!DisplayedData.IsActive)
        {
            SetUnActive();
            return;
        }

        // Finished is checked only after active, so an inactive entry shows as inactive even when
        // IsFinish is set.
        if (DisplayedData.IsFinish)
        {
            BgImg.sprite = ActiveSpr;
            ShowLayer.alpha = 0;
            FinishLiayer.alpha = 1;
            return;
        }

        SetActive();
    }

    private void SetUnActive()
    {
        ShowLayer.alpha = 1;
        FinishLiayer.alpha = 0;
        BgImg.sprite = UnactiveSpr;
        // The gray art is found by adding "_gray" to the icon name.
        TextureLoadHelper.SetSprite(IconImg, DisplayedData.GetInfoObject().Icon + "_gray");
        NameTxt.text = "去定位";

        EffObj.color = Color.clear;
    }

    private void SetActive()
    {
        ShowLayer.alpha = 1;
        FinishLiayer.alpha = 0;
        BgImg.sprite = ActiveSpr;
        TextureLoadHelper.SetSprite(IconImg, DisplayedData.GetInfoObject().Icon);
        EffObj.color = Color.white;
        NameTxt.text = DisplayedData.GetInfoObject().PosList[DisplayedData.PosIndex].PosName;
    }
}
