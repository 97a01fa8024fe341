using Melvitor.UnityRex;

/// <summary>
/// One of the three views of the study panel (start, running, finished). They share the panel's
/// controller, which holds the group and its state.
/// </summary>
public class StudyAchievementView : ViewBehaviour
{
    public StudyAchievementContrl contrl;

    /// <summary>
    /// Shows the view and draws it for the controller's group.
    /// </summary>
    public virtual void Show()
    {
        gameObject.SetActive(true);
        UpdateDisplay();
    }

    public virtual void Hide()
    {
        gameObject.SetActive(false);
    }
}
