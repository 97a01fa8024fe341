/*
 * Renders one collect-action button: its tool icon, its star rating and the item icons of the
 * reward it would give. CollectButtonViewParam carries the action type and reward chosen by
 * CollectButtonModel. UpdateDisplay derives the star counts from the same CollectActInfo table and
 * caps that the model uses. It then loads the reward icons, hiding items behind a placeholder
 * until their handbook entry is open. Awake must have gathered the icon slots before UpdateDisplay
 * runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melvitor;
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen;
using ZalreRen.ClientHelper;
using ZalreRen.Models.CoreModels;

/// <summary>
/// Data for one button. reward is null when the current level and time of day give nothing, which
/// dims the icon and makes a click show a tip instead of collecting.
/// </summary>
public class CollectButtonViewParam
{
    public CollectActionType collectType;
    public RewardInfo reward;

}

public class CollectButtonView : ViewBehaviour<CollectButtonViewParam>
{
    public Image Icon;
    /// <summary>
    /// Holds one image per slot under ItemGp; each image's parent is the slot object that is
    /// toggled to show or hide it.
    /// </summary>
    private List<Image> icons = new List<Image>();
    public Image[] StarImgs;
    public CollectInfo Info;
    public RectTransform ItemGp;
    private DataManager globeData => Get<DataManager>();

    protected override void Awake()
    {
        base.Awake();
        if (ItemGp != null)
        {
            int iconCount = ItemGp.childCount;
            for (int i = 0; i < iconCount; i++)
            {
               // Each slot is expected to carry its Image on its first child.
               icons.Add(ItemGp.GetChild(i).GetChild(0).GetComponent< Image>());
            }
        }
           
    }

    public override void UpdateDisplay()
    {
        base.UpdateDisplay();
        // Unknown types fall back to NoneSpr, the same sprite ClearDisplay uses.
        switch (DisplayedData.collectType)
        {
            case CollectActionType.Hand:
                Icon.sprite = Info.Hand;
                break;
            case CollectActionType.Axe:
                Icon.sprite = Info.Axe;
                break;
            case CollectActionType.Hoe:
                Icon.sprite = Info.Hoe;
                break;
            case CollectActionType.Pick:
                Icon.sprite = Info.Pick;
                break;
            case CollectActionType.Fishing:
                Icon.sprite = Info.Fishing;
                break;
            default:
                Icon.sprite = Info.NoneSpr;
                break;
        }
        Icon.SetNativeSize();
        int lv = 0;
        List<CollectActInfo> levels = DataStorage.GetObjects<CollectActInfo>()
            .Where(o => o.CollectAction == DisplayedData.collectType)
            .ToList();
        int maxLevel = 0;
        int ActionLv =0;
        // maxLevel is the highest level the current tool allows, and ActionLv is its Exp cap. For
        // Hand, maxLevel is the HandCollect refine value rounded down plus one, with the cap taken
        // from that level's row (0 if missing). For tools, it is the highest level whose Exp fits
        // the tool's maximum.
        if (DisplayedData.collectType == CollectActionType.Hand)
        {
            maxLevel = (int)Math.Floor(globeData.dataCache.Data.RefineValue.GetValue(ZalreRen.Models.RefineEffectModel.RefineTypes.HandCollect)) + 1;

            CollectActInfo info = DataStorage.GetObjects<CollectActInfo>()
            .Where(o => o.Level == maxLevel && o.CollectAction == DisplayedData.collectType)
            .FirstOrDefault();
            ActionLv =info == null ? 0 : info.Exp;        
        }
        else
        {
            ActionLv = globeData.dataCache.Data.ToolItems.GetCollectToolExpMax(DisplayedData.collectType);
            for (int i = 0; i < levels.Count; i++)
            {
                CollectActInfo info = levels[i];
                if (info.Level > maxLevel && info.Exp <= ActionLv)
                {
                    maxLevel = info.Level;
                }
            }
        }
            
        int CurTypeLv = globeData.dataCache.Data.CollectLv.GetValue(DisplayedData.collectType);
        // This is the same capping as in CollectButtonModel, so the level found below matches the
        // one whose reward was chosen.
        CurTypeLv = CurTypeLv > ActionLv ? ActionLv : CurTypeLv;
        for (int i = 0; i < levels.Count; i++)
        {
            CollectActInfo info = levels[i];
            if (info.Level > lv && info.Exp <= CurTypeLv)
            {
                lv = info.Level;
            }
        }

        // Stars show the reachable levels and colour the achieved ones. For example, maxLevel 3
        // and lv 1 show three stars, the first in colour and the other two grey, and hide the
        // rest.
        for (int i = 0; i < StarImgs.Length; i++)
        {
            StarImgs[i].gameObject.SetActive(i < maxLevel);
            TextureLoadHelper.SetGray(StarImgs[i], i >= lv);
        }

        HandBookCellData handBookCellData = new HandBookCellData();
        PlayerHandBook playerHand = Get<DataManager>().GetHandBookData();
        for (int i = 0; i < icons.Count; i++)
        {
            // Slot i shows reward item i. Slots beyond the reward count, or every slot when there
            // is no reward, are hidden.
            if (DisplayedData.reward != null && i < DisplayedData.reward.Reward.Count)
            {     
                RewardInfoItem ItemReward = DisplayedData.reward.Reward[i] as RewardInfoItem;
                // Looks for a handbook entry for this item; items without one always show their
                // real icon.
                HandBookInfo data = DataStorage.GetObjects<HandBookInfo>()
                .Where(o => o.Inventory != null && o.Inventory.Equals(ItemReward.InventoryItem.Item))
                .FirstOrDefault();


                if (data == null)
                {
                    // Copies i because the icon loads asynchronously, and a captured loop variable
                    // could point to a later slot by the time the callback runs.
                    int index = i;
                    ResHelper.GetItemIconRes(ItemReward.InventoryItem.GetItemObject().ResourcePath, (sprite) =>
                    {
                        icons[index].sprite = sprite;
                        icons[index].transform.parent.gameObject.SetActive(true);
                    });            
                }
                else
                {
                    handBookCellData.IsTemHandBookOpen(data.Type, playerHand, data.ExId);
                    if (handBookCellData.IsHandBookOpen(data.Type, playerHand, data.ExId))
                    {
                        int index = i;
                        ResHelper.GetItemIconRes(ItemReward.InventoryItem.GetItemObject().ResourcePath, (sprite) =>
                        {
                            icons[index].sprite = sprite;
                            icons[index].transform.parent.gameObject.SetActive(true);
                        });
                    }
                    else
                    {
                        // Items whose handbook entry is still closed get a fixed placeholder
                        // sprite instead of their real icon.
                        TextureLoadHelper.SetSprite(icons[i], "cjwjh_15");
                        icons[i].transform.parent.gameObject.SetActive(true);
                    }
                }
            }
            else
            {
                icons[i].transform.parent.gameObject.SetActive(false);
            }       
            // Dims the action icon when there is no reward. This runs inside the slot loop, so
            // with no icon slots the colour is left unchanged.
            Icon.color = new UnityEngine.Color(1, 1, 1, DisplayedData.reward == null ? 0.6f : 1f);
        }
    }

    /// <summary>
    /// Gives the empty look used for buttons holding null data. It hides every star but leaves the
    /// item slots as they were.
    /// </summary>
    public override void ClearDisplay()
    {
        base.ClearDisplay();
        Icon.sprite = Info.NoneSpr;
        Icon.SetNativeSize();
        for (int i = 0; i < StarImgs.Length; i++)
        {
            StarImgs[i].gameObject.SetActive(false);
        }
    }
}
