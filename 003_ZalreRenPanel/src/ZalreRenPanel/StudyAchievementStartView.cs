using UnityEngine.UI;
using ZalreRen.Models.CoreModels;

/// <summary>
/// Start view of a study: the place, the cost item with what the bag holds, and a slider for how
/// much of it to spend (between the place's MinCost and MaxCost). The panel handles the buttons.
/// </summary>
public class StudyAchievementStartView : StudyAchievementView
{
    public Text PlaceNameTxt;
    public Text CostItemTxt;
    public Text HoldNumTxt;
    public Text NumTxt;
    public Text WaitTimeTxt;
    public Slider NumSlider;
    public Button SureBtn;
    public Button CancelBtn;

    bool _isInit;

    public override void UpdateDisplay()
    {
        base.UpdateDisplay();
        if (!_isInit)
        {
            _isInit = true;
            NumSlider.onValueChanged.AddListener(_ => UpdateNum());
        }
        contrl.Init();
        var place = contrl.GetPlace();
        if (place == null)
        {
            return;
        }
        PlaceNameTxt.text = place.PlaceName;
        CostItemTxt.text = place.GetCostItemObject()?.Name ?? "";
        HoldNumTxt.text = Get<DataManager>().NewBag.GetBagItemCountByItemId(place.CostItem).ToString();

        NumSlider.wholeNumbers = true;
        NumSlider.minValue = place.MinCost;
        NumSlider.maxValue = contrl.GetMaxNum();
        NumSlider.SetValueWithoutNotify(place.MinCost);
        UpdateNum();
    }

    /// <summary>
    /// Shows the chosen amount and the wait of the progress row it falls in.
    /// </summary>
    void UpdateNum()
    {
        int num = (int)NumSlider.value;
        NumTxt.text = num.ToString();
        StudyAchievementPointInfo info = contrl.GetInfo(num);
        WaitTimeTxt.text = info != null ? ZalreRen.Helpers.TimeHelper.TimeStampToStr(info.BaseWaitTime) : "";
    }
}
