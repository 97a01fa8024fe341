using UnityEngine.Events;

/// <summary>
/// What Panel_TaskBag is opened with when a take-items quest is handed in: the item wanted (ExId,
/// at least Quality, Count of them) for QuestKey, and what to call when the hand-in succeeds,
/// fails, or fails for lack of bag space.
/// </summary>
public class SelectTaskBagNode
{
    public string ExId;
    public int Quality;
    public string QuestKey;
    public int Count;

    public UnityAction succeedCallback;
    public UnityAction failCallback;
    public UnityAction notEnoughBagSpaceCallback;
}
