/*
 * Builds the row of collect-action buttons for one material block. It works out which actions the
 * player can use, picks the reward each action would give, and fills the matching button layout.
 * GetToolTypes supplies the usable actions. UpdateDisplay builds a reward per action and hands a
 * CollectButtonViewParam to each CollectButtonView in the active layout. onClickBtn turns a click
 * into a value on OnCollecting. The btns list and the Listeners subscriptions are rebuilt together
 * on each UpdateDisplay, and Show must run UpdateDisplay before it refreshes the buttons.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Melvitor;
using Melvitor.Rex;
using Melvitor.UnityRex;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.ViewModels;
using ZalreRen.ClientHelper;
using ZalreRen.Helpers;
using EnumsNET;
using ZalreRen;
using System.Linq;

public class CollectButtonModel : ViewBehaviour<MaterialInfo>
{
    /// <summary>
    /// 获取采集动作类型
    /// </summary>
    /// <returns></returns>
    private List<CollectActionType> GetToolTypes()
    {
        // Hand is kept unconditionally, and any other action is kept only when the player owns a
        // collecting tool for it. The list follows the order in which the enum values are
        // enumerated, so owning only an axe gives two entries, Hand and Axe. Its count selects the
        // button layout.
        List<CollectActionType> types = new List<CollectActionType>();
        foreach (CollectActionType type in EnumsNET.Enums.GetValues<CollectActionType>())
        {
            if(type == CollectActionType.Hand)
            {
                types.Add(type);
            }
            else
            {
                if (Get<DataManager>().dataCache.Data.ToolItems.HasCollectTool(type))
                {
                    types.Add(type);
                }
                    
            }
        }
        return types;
    }
    /// <summary>
    /// These are the alternative layouts for one to five usable actions, and at most one of them is
    /// shown per UpdateDisplay. Each layout must hold its buttons, in display order, under its
    /// child at index 1.
    /// </summary>
    public GameObject OneActType;
    public GameObject TwoActType;
    public GameObject ThreeActType;
    public GameObject FourActType;
    public GameObject FiveActType;
    /// <summary>
    /// The reward for each enum value comes from the material's own action rewards first. Otherwise
    /// it comes from the level reward table for the player's capped level and the time of day.
    /// After that, the layout for the usable actions is filled.
    /// </summary>
    public override void UpdateDisplay()
    {
        base.UpdateDisplay();
        List<CollectActionType> types = GetToolTypes();
       
        List<CollectActionType> HaveRewards = new List<CollectActionType>();
        // Gets an entry for every enum value, either a reward or null, so the later lookups by
        // types[i] always find a key.
        Dictionary<CollectActionType, RewardInfo> Actreward = new Dictionary<CollectActionType, RewardInfo>();
        DataManager globeData = Get<DataManager>();
        foreach (CollectActionType t in EnumsNET.Enums.GetValues<CollectActionType>())
        {
            // A reward set on the material itself for this action takes precedence over the level
            // tables.
            if (DisplayedData.ActionRewards.HasReward(t))
            {
                HaveRewards.Add(t);
                Actreward.Add(t, DisplayedData.ActionRewards.GetValue(t).GetAllReward());
            }
            else
            {
                int lv = 0;
                List<CollectActInfo> levels = DataStorage.GetObjects<CollectActInfo>()
                    .Where(o => o.CollectAction == t)
                    .ToList();
                // The stored value is compared against CollectActInfo.Exp, so it acts as
                // experience. It is first capped by what the current tool allows.
                int CurTypeLv = globeData.dataCache.Data.CollectLv.GetValue(t);
                if (t != CollectActionType.Hand)
                {
                    // For tools the cap is the tool's maximum experience, so a higher stored value
                    // cannot unlock levels the tool does not reach.
                    int ActionLv = globeData.dataCache.Data.ToolItems.GetCollectToolExpMax(t);
                    if (CurTypeLv > ActionLv)
                        CurTypeLv = ActionLv;
                }
                else
                {
                    // Bare hands have no tool item, so the hand level is the HandCollect refine
                    // value rounded down plus one; for example, 1.7 gives level 2. The cap is that
                    // level's Exp from the table, or 0 when the level has no row.
                    int toolLv = (int)Math.Floor(globeData.dataCache.Data.RefineValue.GetValue(ZalreRen.Models.RefineEffectModel.RefineTypes.HandCollect)) + 1;

                    CollectActInfo info = DataStorage.GetObjects<CollectActInfo>()
                    .Where(o => o.Level == toolLv && o.CollectAction == t)
                    .FirstOrDefault();
                    int ActionLv = info == null ? 0 : info.Exp;
                    if (CurTypeLv > ActionLv)
                        CurTypeLv = ActionLv;
                }


                // Picks the highest level whose Exp requirement is met. For example, rows Level
                // 1/Exp 0, Level 2/Exp 100 and Level 3/Exp 300 with a capped value of 150 give lv
                // 2. With no qualifying row, lv stays 0.
                for (int j = 0; j < levels.Count; j++)
                {
                    CollectActInfo info = levels[j];
                    if (info.Level > lv && info.Exp <= CurTypeLv)
                    {
                        lv = info.Level;
                    }
                }

                // This is the material's reward table for that level; when it is null, the action
                // gets a null reward.
                CollectLvRewardsInfo TypeLvReward = DisplayedData.GetLvRewards(lv);
                if (TypeLvReward != null)
                {
                   
                    // The night table is used only at night and only when it has an entry for this
                    // action; otherwise the day table is checked. At night with an entry that
                    // reports no reward, neither table applies and the action ends with null.
                    if (TypeLvReward.NightReward.GetValue(t) != null && ActionPointHelper.IsNight(globeData.dataCache.Data.CurrentAP))
                    {
                        if (TypeLvReward.NightReward.HasReward(t))
                        {
                            HaveRewards.Add(t);
                            // When the level table qualifies, the stored reward is that table's
                            // entry for this type.
                            Actreward.Add(t, TypeLvReward.NightReward.GetValue(t).GetAllReward());
                            // Skips the null entry below, because Add would throw on the duplicate
                            // key.
                            continue;
                        }
                    }
                    else
                    {
                        if (TypeLvReward.DayReward.HasReward(t))
                        {
                            HaveRewards.Add(t);
                            Actreward.Add(t, TypeLvReward.DayReward.GetValue(t).GetAllReward());
                            continue;
                        }
                    }
                }
                // Reached when no table yields a reward. The button then shows a dimmed icon, and
                // clicking it only shows the cannot-collect tip.
                Actreward.Add(t, null);

               
            }
        }

        // Only the layout matching the count stays active. With more than five actions none is
        // shown, and the default branch hides the panel.
        OneActType.SetActive(types.Count == 1);
        TwoActType.SetActive(types.Count == 2);
        ThreeActType.SetActive(types.Count == 3);
        FourActType.SetActive(types.Count == 4);
        FiveActType.SetActive(types.Count == 5);
        // Previous buttons and click subscriptions are dropped first, so repeated UpdateDisplay
        // calls do not stack handlers and fire one click several times.
        btns.Clear();
        Listeners?.Dispose();
        // Each case fills every button of its layout. The first types.Count buttons get an action
        // and its reward, and any extra buttons get null data, which Show clears. A click on an
        // extra button hides the panel.
        switch (types.Count)
        {
            case 1:
                Transform OneGp = OneActType.transform.GetChild(1);
                int OneGpCount = OneGp.childCount;
                for (int i = 0; i < OneGpCount; i++)
                {
                    CollectButtonView OneBtn = OneGp.GetChild(i).GetComponent<CollectButtonView>();
                    btns.Add(OneBtn);
                    if (i < types.Count)
                    {
                        OneBtn.SetData(new CollectButtonViewParam() { collectType = types[i], reward = Actreward[types[i]] });
                    }
                    else
                    {
                        OneBtn.SetData(null);
                    }

                }
                break;
            case 2:
                Transform two = TwoActType.transform.GetChild(1);
                int twoCount = two.childCount;
                for (int i = 0; i < twoCount; i++)
                {
                    CollectButtonView twoBtn = two.GetChild(i).GetComponent<CollectButtonView>();
                    btns.Add(twoBtn);
                    if (i < types.Count)
                    {
                        twoBtn.SetData(new CollectButtonViewParam() { collectType = types[i], reward = Actreward[types[i]] });
                    }
                    else
                    {
                        twoBtn.SetData(null);
                    }
                }
                break;
            case 3:
                Transform three = ThreeActType.transform.GetChild(1);
                int threeCount = three.childCount;
                for (int i = 0; i < threeCount; i++)
                {
                    CollectButtonView threeBtn = three.GetChild(i).GetComponent<CollectButtonView>();
                    btns.Add(threeBtn);

                    if (i < types.Count)
                    {
                        threeBtn.SetData(new CollectButtonViewParam() { collectType = types[i], reward = Actreward[types[i]] });
                    }
                    else
                    {
                        threeBtn.SetData(null);
                    }
                }
                break;
            case 4:
                Transform fourth = FourActType.transform.GetChild(1);
                int fourthCount = fourth.childCount;
                for (int i = 0; i < fourthCount; i++)
                {
                    CollectButtonView fourthBtn = fourth.GetChild(i).GetComponent<CollectButtonView>();
                    btns.Add(fourthBtn);
                    if (i < types.Count)
                    {
                        fourthBtn.SetData(new CollectButtonViewParam() { collectType = types[i], reward = Actreward[types[i]] });
                    }
                    else
                    {
                        fourthBtn.SetData(null);
                    }
                }
                break;
            case 5:
                Transform five = FiveActType.transform.GetChild(1);
                int fiveCount = five.childCount;
                for (int i = 0; i < fiveCount; i++)
                {
                    CollectButtonView fiveBtn = five.GetChild(i).GetComponent<CollectButtonView>();
                    btns.Add(fiveBtn);
                    if (i < types.Count)
                    {
                        fiveBtn.SetData(new CollectButtonViewParam() { collectType = types[i], reward = Actreward[types[i]] });
                    }
                    else
                    {
                        fiveBtn.SetData(null);
                    }
                }
                break;
            // Also clears CollectMove, the same as a click on a button without data.
            default:
                Hide();
                Rexes.CollectMove.Value = false;
                break;
        }
        // Subscribes every button gathered above, including the ones holding null data.
        btns.ForEach((btnView) =>
        {
            Listeners += btnView.GetComponent<UnityEngine.UI.Button>().AsRexListener().Subscribe((_) => onClickBtn(btnView));
        });
    }

    /// <summary>
    /// A button without data hides the panel, and a button without a reward shows a tip and stops
    /// there. Only a button with a reward publishes its action through OnCollecting.
    /// </summary>
    private void onClickBtn(CollectButtonView view)
    {
        if (view.DisplayedData == null)
        {
            Hide();
            Rexes.CollectMove.Value = false;
            return;
        }
        if(view.DisplayedData.reward == null)
        {
            // The tip text is a format string whose placeholder receives the tool's display name.
            // For an action outside the listed cases the message stays empty but is still shown.
            MsgTipLogInfo msgInfo = DataStorage.GetObject<MsgTipLogInfo>("MsgConfig.MsgTip_UnCollect");
            if (msgInfo != null)
            {
                string Msg = "";
                switch (view.DisplayedData.collectType)
                {
                    case CollectActionType.Hand:
                        Msg = string.Format(msgInfo.Desc, "空手");
                        break;
                    case CollectActionType.Axe:
                        Msg = string.Format(msgInfo.Desc, "斧头");
                        break;
                    case CollectActionType.Hoe:
                        Msg = string.Format(msgInfo.Desc, "锄头");
                        break;
                    case CollectActionType.Pick:
                        Msg = string.Format(msgInfo.Desc, "镐子");
                        break;
                    case CollectActionType.Fishing:
                        Msg = string.Format(msgInfo.Desc, "鱼竿");
                        break;
                    default:
                        break;
                }

                TipMgr.ShowLogMsg(Msg);
                TipMgr.ShowMsg(Msg);
            }
            return;
        }   
        // This is the only place a click reports a chosen action to other code, through
        // subscribers of OnCollecting.
        OnCollecting.Value = view.DisplayedData.collectType;

    }

    /// <summary>
    /// Observable holding the last chosen action, created with its own RexTree under the key
    /// OnCollect.
    /// </summary>
    public RexProperty<CollectActionType> OnCollecting = new RexProperty<CollectActionType>(new RexTree(), "OnCollect");

    /// <summary>
    /// UpdateDisplay must run first, because it fills btns and sets the button data the loop reads.
    /// If UpdateDisplay reaches its default case, the panel is hidden again right after being
    /// activated.
    /// </summary>
    public void Show()
    {
        gameObject.SetActive(true);
        UpdateDisplay();
        foreach(CollectButtonView btnview in btns)
        {
            if(btnview.DisplayedData != null)
                btnview.UpdateDisplay();
            else
            {
                btnview.ClearDisplay();
            }          
        }
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Holds the buttons of the currently shown layout, rebuilt by UpdateDisplay and read by Show.
    /// </summary>
    private List<CollectButtonView> btns = new List<CollectButtonView>();
}
