/*
 * Panel for using a bag potion on team members. Open reads the item from the OpenParam, sets the
 * slider range to the bag count and builds one pooled PlayerTeamCell per member, greying members
 * the item's use restriction excludes. The slider drives curCount through SetCount, and the
 * PlayerTeamUpdate event supplies the chosen character. On confirm, the panel computes how many
 * potions to use and sends the request through InventoryModelSender. Whole-team items use the
 * lowest-HP member; otherwise the selected character is used. Close clears the selection.
 */
using System.Collections.Generic;
using Melvitor;
using Melvitor.Helpers;
using Melvitor.Rex;
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen;
using ZalreRen.ClientHelper;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.RefineEffectModel;
using ZalreRen.Models.ViewModels;

public class PlayerTeamHPPanel : BasePanel
{
    /// <summary>
    /// Cells currently taken from the pool; the list is created lazily in ClearPlayerItemList.
    /// </summary>
    List<PlayerTeamCell> PlayerTeamList;
    public Transform ItemGrids;
    public GameObject PlayerTeamCell;
    private PlayerCharacterItem playerCharacterItem;
    private PlayerInventoryItem playerInventoryItem;
    public ImageGray Gray;
    public Button AddBtn;
    public Button DownBtn;
    public Button MaxBtn;
    public Button SureBtn;
    public Button CancelBtn;
    public Text CountTxt;
    public Text TotelTxt;
    public Slider CountSlider;
    protected int curCount;
    /// <summary>
    /// Bag count read once in Open; SetCount ignores values above it.
    /// </summary>
    protected int maxLimit;

    public override void AddListeners()
    {
        base.AddListeners();

        Listeners += SureBtn.AsRexListener().Subscribe(_ => OnClickSure());
        Listeners += CancelBtn.AsRexListener().Subscribe(_ => OnClickCancel());

        // Add and Down only move the slider. The slider clamps to its range, and its
        // onValueChanged then routes the value into SetCount.
        Listeners += AddBtn.AsRexListener().Subscribe(_ => CountSlider.value += 1);
        Listeners += DownBtn.AsRexListener().Subscribe(_ => CountSlider.value -= 1);
        Listeners += MaxBtn.AsRexListener().Subscribe(_ =>
        {
            // Uses the live bag count, which can differ from maxLimit; the slider clamps to
            // maxValue anyway.
            var itemCount = Data.NewBag.GetBagItemCountByItemId(playerInventoryItem.Item);
            CountSlider.value = itemCount;
        });

        // Rounds the slider float before the range check, e.g. 2.6 becomes 3.
        CountSlider.onValueChanged.AddListener(count => SetCount(Mathf.RoundToInt(count)));

        Listeners += Rexes.CharacterUpdate.AsRexListener().Subscribe(_ => CreatePlayerItem());
        // Arg1 is the character picked in a cell; the cells are rebuilt to reflect it.
        Listeners += Rexes.PlayerTeamUpdate.AsRexListener().Subscribe(a =>
        {
            playerCharacterItem = a.Arg1;
            CreatePlayerItem();
        });
    }

    protected override void GuideActCallback(GuideFunc guideFunc)
    {
        base.GuideActCallback(guideFunc);
        // For this guide step, the panel simulates a confirm click and then reports the step
        // complete.
        if (guideFunc == GuideFunc.GuideFunctionFinish1)
        {
            SureBtn.onClick.Invoke();
            Rexes.GuideFuncActComplete.Invoke(guideFunc);
        }
    }

    public override void Open(OpenParam openParam = null)
    {
        base.Open(openParam);

        // Requires an openParam with itemData. Whole-team mode comes from the potion's IsAll flag.
        playerInventoryItem = openParam.itemData;
        Data.isAllSelected = playerInventoryItem.GetPropertiesExInfo<PotionEffectExInfo>().IsAll;
        maxLimit = Data.NewBag.GetBagItemCountByItemId(playerInventoryItem.Item);
        CountSlider.maxValue = maxLimit;
        CountSlider.minValue = 0;
        CountSlider.value = 1;
        // Assigning the slider value fires onValueChanged only when the value changes, so curCount
        // is also set directly.
        curCount = 1;
        TotelTxt.text = playerInventoryItem.GetItemObject().Name;
        UpdateDisplay();
        CreatePlayerItem();
        Rexes.PlayerTeamValueUpdate.Invoke(1);
    }

    public override void Close()
    {
        base.Close();

        // Drops the index and the chosen character so the next open starts with nothing selected.
        Data.SelectedIndex = -1;
        playerCharacterItem = null;
    }

    void OnClickSure()
    {
        if (curCount <= 0)
        {
            TipMgr.ShowMsg("当前选择数量为0");
            return;
        }
        var potionEffectExInfo = playerInventoryItem.GetPropertiesExInfo<PotionEffectExInfo>();
        var useRestriction = potionEffectExInfo.UseRestriction;
        var allHp = potionEffectExInfo.Value;
        var allCount = 0;
        var needCount = 0;
        var itemCount = Data.NewBag.GetBagItemCountByItemId(playerInventoryItem.Item);
        // Sorts the team by current HP ascending, so the first member has the lowest HP. That
        // member's missing HP sets the count. Example: HpMax 500, CurHp 120, potion Value 100
        // gives 380 missing, 380/100 = 3, remainder 80 adds 1, so 4. The result is capped at the
        // bag count.
        if (Data.isAllSelected)
        {
            var mylist = Data.GetMyPlayerList();
            mylist.Sort((a, b) => a.CurHp.CompareTo(b.CurHp));
            if (mylist[0] != null)
            {
                allCount = mylist[0].Uint.Attr.HpMax - mylist[0].CurHp;
                if (allCount <= allHp)
                {
                    needCount = 1;
                }
                else
                {
                    needCount = allCount / allHp;
                    needCount += allCount % allHp > 0 ? 1 : 0;
                }
                needCount = needCount > itemCount ? itemCount : needCount;

                // The team request carries no RoleId, and the panel stays open after it.
                Get<InventoryModelSender>().SendUseInventoryItem(new UseInventoryItem
                {
                    Count = needCount,
                    NumRid = playerInventoryItem.NumRid,
                });
            }
        }
        else
        {
            if (playerCharacterItem == null)
            {
                TipMgr.ShowMsg("请选择角色");
                return;
            }

            // Restriction 1 allows only the main character and 2 only partners, matched by Info
            // against the main character's Info.
            if (useRestriction == 1 && playerCharacterItem.Info != Data.dataCache.Data.Charater.Info)
            {
                TipMgr.ShowMsg("该药品仅主角可使用");
                return;
            }

            if (useRestriction == 2 && playerCharacterItem.Info == Data.dataCache.Data.Charater.Info)
            {
                TipMgr.ShowMsg("该药品仅伙伴可使用");
                return;
            }
            needCount = curCount;
            // For HP potions, the slider's count is replaced by the number needed to fill the
            // target's missing HP, at least one (as for the whole team). For other potion types,
            // the chosen count is sent as is.
            if (potionEffectExInfo.Type == ItemPotionTypes.Hp)
            {
                allCount = playerCharacterItem.Uint.Attr.HpMax - playerCharacterItem.CurHp;
                // Example with Value 100: 250 missing gives 2 plus 1 for the remainder, so 3. 60
                // missing gives 1, and the next line adds nothing because 60 is not above 100.
                needCount = allCount <= allHp ? 1 : allCount / allHp;
                needCount += allCount > allHp && allCount % allHp > 0 ? 1 : 0;
                needCount = needCount > itemCount ? itemCount : needCount;
            }
            // In this branch the panel closes only when the server result arrives.
            Get<InventoryModelSender>().SendUseInventoryItem(new UseInventoryItem
            {
                Count = needCount,
                NumRid = playerInventoryItem.NumRid,
                RoleId = playerCharacterItem.Info
            }).OnResult(o =>
            {
                Close();
            });
        }
        // Runs after both branches and raises SetCount(0) if the value changed.
        CountSlider.value = 0;
    }

    void OnClickCancel()
    {
        Close();
    }
    void SetCount(int count)
    {
        // Values outside 0..maxLimit are ignored, so curCount keeps its last valid value.
        if (count >= 0 && count <= maxLimit)
        {
            curCount = count;
            UpdateDisplay();
            Rexes.PlayerTeamValueUpdate.Invoke(count);
        }
    }

    public override void UpdateDisplay()
    {
        base.UpdateDisplay();
        var itemCount = Data.NewBag.GetBagItemCountByItemId(playerInventoryItem.Item);
        CountTxt.text = curCount + "/" + itemCount;
        // An empty bag greys the panel and disables confirm; the count text reads chosen/owned.
        Gray.SetGray(itemCount <= 0);
        SureBtn.interactable = itemCount <= 0 ? false : true;
    }

    List<PlayerCharacterItem> characters = new List<PlayerCharacterItem>();
    void CreatePlayerItem()
    {
        // Old cells go back to the pool before the rebuild.
        ClearPlayerItemList();
        UpdateDisplay();
        characters = Data.GetMyPlayerList();
        // Cell indices start at 1.
        var i = 1;
        var useRestriction = playerInventoryItem.GetPropertiesExInfo<PotionEffectExInfo>().UseRestriction;
        foreach (var character in characters)
        {
            var obj = ObjectPool.GetInstance().GetObj("PlayerTeamCell", PlayerTeamCell);
            // Passing false keeps the prefab's local layout under the grid.
            obj.transform.SetParent(ItemGrids, false);
            var playerTeamCell = obj.GetComponent<PlayerTeamCell>();
            playerTeamCell.SetIndex(i);
            playerTeamCell.SetData(character);
            playerTeamCell.SetPlayerInventoryItem(playerInventoryItem);
            PlayerTeamList.Add(playerTeamCell);
            // Restriction 0 greys no one.
            if (useRestriction != 0)
            {
                var mainInfo = Data.dataCache.Data.Charater.Info;
                if (useRestriction == 1)
                {
                    playerTeamCell.RoleIcon.SetGray(character.Info != mainInfo);
                }
                else if (useRestriction == 2)
                {
                    playerTeamCell.RoleIcon.SetGray(character.Info == mainInfo);
                }
            }

            i++;
        }
    }
    private void ClearPlayerItemList()
    {
        if (PlayerTeamList == null)
        {
            PlayerTeamList = new List<PlayerTeamCell>();
        }

        // Iterates backward so removing from the list does not skip entries.
        for (int i = PlayerTeamList.Count - 1; i >= 0; i--)
        {
            var PlayerTeam = PlayerTeamList[i];
            ObjectPool.GetInstance().RecycleObj(PlayerTeam.gameObject, "PlayerTeamCell");
            PlayerTeamList.Remove(PlayerTeam);
        }

        // Unparents every child left under the grid, including any not tracked in the list.
        ItemGrids.DetachChildren();
    }
}
