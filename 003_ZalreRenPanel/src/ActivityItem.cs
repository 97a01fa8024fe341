/*
 * Shows one activity row in the calendar's left column: its name, a time text and a background
 * sprite picked from the cell's open flags. UpdateDisplay builds the time text from the activity's
 * duration and time fields, where "-1" marks a field as absent. A locked task replaces that text
 * with a fixed label.
 */
using UnityEngine;
using UnityEngine.UI;
using Melvitor.UnityRex;
using ZalreRen.ClientHelper;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.MapModels;

public class ActivityItem : ViewBehaviour<ActivityValendarCellData>
{
    public Text title;
    public Text time;
    public GameObject overTxt;
    public Image bg;
    protected override void Awake()
    {
        base.Awake();
    }

    public override void UpdateDisplay()
    {
        base.UpdateDisplay();
        if (DisplayedData == null) { return; }
        string timeStr = "";
        // Both fields "-1" gives the permanently-open label. Otherwise the present fields are
        // used, with duration first, joined by an escaped "\n" that the last line turns into a
        // real line break.
        if (DisplayedData.GetinfoObject().ActivityDuration == "-1")
        {
            if (DisplayedData.GetinfoObject().ActivityTime == "-1")
            {
                timeStr = "永久开启";
            }
            else
            {
                timeStr = DisplayedData.GetinfoObject().ActivityTime;
            }
        }
        else
        {
            if (DisplayedData.GetinfoObject().ActivityTime == "-1")
            {
                timeStr = DisplayedData.GetinfoObject().ActivityDuration;
            }
            else
            {
                timeStr = DisplayedData.GetinfoObject().ActivityDuration + "\\n" + DisplayedData.GetinfoObject().ActivityTime;
            }
        }
        // A locked task overrides whatever time text was built above.
        if (!DisplayedData.TaskOpen)
        {
            timeStr = "任务解锁";
        }
        title.text = DisplayedData.GetinfoObject().ActivityName;
        // The first sprite key is used only when both the task and the time are open. Any other
        // case gets the second key.
        string imgUrl =DisplayedData.TaskOpen && DisplayedData.TimeOpen ? "HDRL_UID06" : "HDRL_UID07";
        TextureLoadHelper.SetSprite(bg, imgUrl, false);
        time.text = timeStr.Replace("\\n", "\n");
    }


}
