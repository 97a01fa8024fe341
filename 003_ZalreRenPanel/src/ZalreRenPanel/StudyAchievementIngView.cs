/*
 * UpdateDisplay looks up the player's study record for the controller's group, and Update then
 * redraws the countdown each frame while that record exists.
 */
using UnityEngine.UI;
using ZalreRen.Models.CoreModels;

/// <summary>
/// Running view of a study: the place and the time left until StartTime + WaitTime on the server
/// clock, counted down every frame.
/// </summary>
public class StudyAchievementIngView : StudyAchievementView
{
    public Text PlaceNameTxt;
    public Text TimeTxt;
    public Slider TimeSlider;

    PlayerStudyAchievementItem _item;

    public override void UpdateDisplay()
    {
        base.UpdateDisplay();
        PlaceNameTxt.text = contrl.GetPlace()?.PlaceName ?? "";
        // If no study record has this GroupId, Find returns null; the time text then stays blank
        // and the per-frame update stops.
        _item = Get<DataManager>().dataCache.Data.StudyAchievementItems.Find(o => o.GroupId == contrl.GroupId);
        UpdateTime();
    }

    void Update()
    {
        if (_item != null)
        {
            UpdateTime();
        }
    }

    void UpdateTime()
    {
        if (_item == null)
        {
            TimeTxt.text = "";
            return;
        }
        var now = Get<DataManager>().getServerTime().RemoteNow;
        long left = (long)(_item.StartTime.AddSeconds(_item.WaitTime) - now).TotalSeconds;
        // Clamped so a finished wait shows zero.
        if (left < 0)
        {
            left = 0;
        }
        TimeTxt.text = ZalreRen.Helpers.TimeHelper.TimeStampToStr(left);
        if (TimeSlider != null && _item.WaitTime > 0)
        {
            // Fraction of the wait elapsed: WaitTime 600 with 150 left gives 0.75.
            TimeSlider.value = 1f - (float)left / _item.WaitTime;
        }
    }
}
