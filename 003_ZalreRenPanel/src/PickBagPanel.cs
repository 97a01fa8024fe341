using System.Collections.Generic;
using System.Linq;
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;

/// <summary>
/// A bag whose items are picked to be handed over: a tap on a stack asks how many of it (the count
/// dialog), a tap on a picked stack puts it back, and sureBtn hands the picked counts on. Base of
/// the quest's task bag (Panel_TaskBag) and the city's donation bag (Panel_ProsperousBag).
/// </summary>
public class PickBagPanel : BaseBagPanel<PickBagItem>
{
    public Button sureBtn;
    public Text pickTx;

    /// <summary>
    /// The picked stacks by NumRid, with the count chosen of each.
    /// </summary>
    protected Dictionary<int, ItemOperatorAgr> picked = new Dictionary<int, ItemOperatorAgr>();

    protected List<ItemOperatorAgr> Picked => picked.Values.ToList();

    public override void Open(OpenParam openParam)
    {
        picked.Clear();
        base.Open(openParam);
        pickTx.text = PickText();
    }

    public override void AddListeners()
    {
        base.AddListeners();
        Listeners += sureBtn.AsRexListener().Subscribe(_ => OnSure());
    }

    public override GameObject CreateItemView(int row, int col)
    {
        var obj = base.CreateItemView(row, col);
        obj.GetComponent<PickBagItem>().OnPick = Pick;
        return obj;
    }

    void Pick(PlayerInventoryItem item)
    {
        if (picked.Remove(item.NumRid))
        {
            pickTx.text = PickText();
            return;
        }
        if (!CanPick(item))
        {
            TipMgr.ShowItem(item, true, 0, true);
            return;
        }
        UIManager.Instance.Show(ZalreRenPanel.SelectCountPanel.Name, new OpenParam
        {
            selectCountParam = new SelectCountParam(item, item.Count, count =>
            {
                picked[item.NumRid] = new ItemOperatorAgr { NumRid = item.NumRid, Item = item.Item, Count = count };
                pickTx.text = PickText();
            }, null, Mathf.Min(item.Count, InitCount()))
        });
    }

    /// <summary>
    /// Whether the stack may be picked; any other is only shown (its tip).
    /// </summary>
    protected virtual bool CanPick(PlayerInventoryItem item) => true;

    /// <summary>
    /// The count the dialog starts at (at most the stack's).
    /// </summary>
    protected virtual int InitCount() => int.MaxValue;

    protected virtual string PickText() => "";

    protected virtual void OnSure()
    {
    }
}
