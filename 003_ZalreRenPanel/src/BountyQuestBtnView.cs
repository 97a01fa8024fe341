/*
 * Displays one bounty quest as a button on the city view. It shows the quest icon, difficulty
 * pips, the notice and wanted markers, and a random tilt. Difficulty comes from the quest level
 * compared with the character level. Data that is not a bounty quest is logged and hides the
 * button.
 */
using Melvitor.Rex.Mapping;
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen.ClientHelper;
using ZalreRen.Models.CityModel;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.QuestModels;

public class BountyQuestBtnView : ViewBehaviour<BountyQuestInfoItem>
{
    public Image Icon;
    public Image[] LvImgs;
    public Image NoticesIcon;
    public Image WantedIcon;

    public override void UpdateDisplay()
    {
        base.UpdateDisplay();
        gameObject.SetActive(true);

        GameConfigInfo controlConfig = GameConfigInfo.Default;
        PlayerDataCache playerCache = this.Get<DataManager>().dataCache;
        int charLv = playerCache.Data.Charater.Lv;
        BountyQuestExInfo exInfo = DisplayedData.Quest.GetQuestObject().ExInfo as BountyQuestExInfo;
        if (exInfo == null)
        {
            Debug.LogError(DisplayedData.Quest.GetQuestObject().Title + " is not BountyQuest.");
            ClearDisplay();
            return;
        }
        // The difficulty level sets how many pips are visible, counted from the first.
        int diffcultyLv = controlConfig.CommonGameDifficulty.GetDifficultyLv(exInfo.Lv, charLv);
        for (int i = 0; i < LvImgs.Length; i++)
        {
            // Pips are hidden with a clear colour and are never deactivated; with difficulty 2 and
            // four images, the first two are white.
            LvImgs[i].color = i < diffcultyLv ? Color.white : Color.clear;
        }
        TextureLoadHelper.SetSprite(Icon, exInfo.Icon);
        // A new random angle is picked on every display update, so the tilt changes each refresh.
        float rot = Random.Range(controlConfig.CityQuestRotateMin, controlConfig.CityQuestRotateMax);
        this.transform.eulerAngles = new Vector3(0, 0, rot);

        NoticesIcon.color = exInfo.IsNotices ? Color.white : Color.clear;
        WantedIcon.color = exInfo.IsWanted ? Color.white : Color.clear;
    }

    public override void ClearDisplay()
    {
        base.ClearDisplay();
        gameObject.SetActive(false);
    }
}
