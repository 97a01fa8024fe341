using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One line of the study result screen (StudyAchievementEndView).
/// </summary>
public class StudyAchievementTextItem : MonoBehaviour
{
    public Text text;
}
