/*
 * Shows one row of dialog history: the dialog text, a speaker name built by StringHelper, an
 * optional time stamp and an optional picture. The time stamp is hidden on every update and shown
 * only through ShowItemTime.
 */
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen;
using ZalreRen.ClientHelper;
using ZalreRen.Helpers;
using ZalreRen.Models.ViewModels;


public class TalkRecordItem :
    ViewBehaviour<DialogInfo>
{  
    public Text Txt_Name;
    public Text Txt_Title;
    public Text Txt_Time;
    public Image Pic;

    protected override void Awake()
    {
        base.Awake();
    }

    public override void UpdateDisplay()
    {
        base.UpdateDisplay();

        // Rows with no data keep whatever they showed before.
        if (null == DisplayedData)
        {
            return;
        }
        // The time is hidden on each update so a reused row does not keep an old stamp.
        Txt_Time.gameObject.SetActive(false);
        Txt_Title.text = DisplayedData.Text;
        Txt_Name.text = StringHelper.GetRyanTextLine(DisplayedData.Ower);
       
    }

    public void ShowItemTime(int talkRecordTime) {
        Txt_Time.gameObject.SetActive(true);
        int time =talkRecordTime;
        int hour = ActionPointHelper.GetHour(time);
        int min = ActionPointHelper.GetMin(time);
        int sec = ActionPointHelper.GetSec(time);
        string timeStr = "";
        // Each part is zero-padded to two digits; for example 5, 7 and 30 give "05:07:30". Values
        // of 10 or more are written as they are.
        timeStr = hour < 10 ? "0" + hour.ToString() + ":" : hour.ToString() + ":";
        timeStr = min < 10 ? timeStr + "0" + min.ToString() + ":" : timeStr + min.ToString() + ":";
        timeStr = sec < 10 ? timeStr + "0" + sec.ToString() : timeStr + sec.ToString(); 
        Txt_Time.text = timeStr;
    }

    /// <summary>
    /// The panel turns the picture on only for the last row.
    /// </summary>
    public void SetItemPic(bool isShow) {
        Pic.gameObject.SetActive(isShow);
    }
}
