using Melvitor;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.QuestModels;

/// <summary>
/// Hands items in for a quest whose submission takes items (DataManager.SendGetQuestReward): the
/// stacks of the wanted item (its ExId, at least the quality) are picked with their counts and sent
/// as TakeQuestItems; the node's callbacks follow the answer as they follow GetQuestReward's.
/// </summary>
public class TaskBagPanel : PickBagPanel
{
    SelectTaskBagNode node;

    protected override void Awake()
    {
        base.Awake();
        NAME = "Panel_TaskBag";
    }

    public override void Open(OpenParam openParam)
    {
        node = openParam.SelectTaskBagParam;
        base.Open(openParam);
    }

    protected override bool CanPick(PlayerInventoryItem item)
        => item.GetItemObject()?.ExId == node.ExId && item.Quality >= node.Quality;

    protected override int InitCount() => node.Count;

    protected override string PickText()
    {
        var count = 0;
        foreach (var item in Picked)
            count += item.Count;
        return $"{count}/{node.Count}";
    }

    protected override void OnSure()
    {
        var take = node;
        Get<QuestModelSender>().SendTakeQuestItems(new TakeQuestItems { Quest = take.QuestKey, Items = Picked },
            Melvitor.Networking.NetworkDeliveryMethods.ReliableOrderedWithRepeats,
            (int)Share.Networking.NetworkChannels.RequestResponse)
            .OnResult(o =>
            {
                Close();
                take.succeedCallback?.Invoke();
            }).OnError(o =>
            {
                Close();
                take.failCallback?.Invoke();
                if (o.StatusCode.Equals(GameStatusCode.NotEnoughBagSpace) || o.StatusCode.Equals("NotEnoughBagSpace"))
                    take.notEnoughBagSpaceCallback?.Invoke();
            });
    }
}
