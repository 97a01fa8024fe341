/*
 * Unlocks help-manual groups by moving their open points on the server through the DataManager,
 * and picks which help panel to show next. The CheckFrist* methods react to game events, such as
 * collecting, making a tool or entering a zone, by moving one HelpManualGroupID point out of the
 * closed state. Group numbers queued in the manager's HelpQuestList and SpecialHelpQuestList are
 * shown one per call by CheckHelpManual on Panel_MainHelp. CheckFristDieTimes and
 * CheckFristNoPower park a callback with a group number, and DoNextActiveOrHelpManual runs it when
 * it is called with that group.
 */
using System.Collections.Generic;
using System;
using ZalreRen.Models.ViewModels;
using ZalreRen.Models.CoreModels;
using ZalreRen.ClientHelper;
using Melvitor;

public class HelpManualData
{
    private DataManager manager = null;

    private bool isInit = false;

    public bool IsInitData
    {
        get
        {
            return isInit;
        }
    }

    /// <summary>
    /// The group whose DoNextActiveOrHelpManual call runs helpNextAction; -1 means nothing is
    /// waiting.
    /// </summary>
    public int groupID = -1;

    /// <summary>
    /// Starts as an empty delegate, so invoking it before any callback is stored does nothing.
    /// </summary>
    public Action helpNextAction = () =>
    {
    };

    /// <summary>
    /// Must be true, together with a matching groupID, for the stored callback to run; it is
    /// cleared after the callback runs.
    /// </summary>
    private bool haveHelpAction = false;

    /// <summary>
    /// The manager is stored before CheckdefaultHelpManual runs, because that check reads and
    /// changes open points through it.
    /// </summary>
    public void InitData(DataManager dataManager)
    {
        this.manager = dataManager;
        this.isInit = true;

        CheckdefaultHelpManual();

    }

    /// <summary>
    /// 获得帮助手册
    /// </summary>
    /// <returns></returns>
    public Dictionary<int, Dictionary<int, List<HelpManualStep>>> GetHelpManualPater()
    {
        // The result maps PaterID to SubID to steps, with each list in DataStorage order.
        IEnumerable<HelpManualStep> helps = DataStorage.GetObjects<HelpManualStep>();

        Dictionary<int, Dictionary<int, List<HelpManualStep>>> helpPaters = new Dictionary<int, Dictionary<int, List<HelpManualStep>>>();

        foreach (HelpManualStep helpManualStep in helps)
        {
            if (!helpPaters.ContainsKey(helpManualStep.PaterID))
            {
                helpPaters.Add(helpManualStep.PaterID, new Dictionary<int, List<HelpManualStep>>());
            }

            // A step with a negative SubID still creates its PaterID entry but is not stored. A
            // part whose steps all have SubID -1 therefore appears as an empty dictionary.
            if (helpManualStep.SubID >= 0 && !helpPaters[helpManualStep.PaterID].ContainsKey(helpManualStep.SubID))
            {
                helpPaters[helpManualStep.PaterID].Add(helpManualStep.SubID, new List<HelpManualStep>());
            }

            if (helpManualStep.SubID >= 0)
                helpPaters[helpManualStep.PaterID][helpManualStep.SubID].Add(helpManualStep);

        }

        return helpPaters;
    }

    /// <summary>
    /// Shows at most one help panel per call. With isShow true only the special queue is read, and
    /// FuncOpendAct(true) is invoked before the panel opens; with isShow false only the normal
    /// queue is read. An empty queue for the chosen mode does nothing.
    /// </summary>
    public void CheckHelpManual(bool isShow)
    {
        int groupId = 0;

        if (isShow)
        {

            if (manager.SpecialHelpQuestList.Count > 0)
            {
                groupId = manager.SpecialHelpQuestList.Dequeue();

                Rexes.FuncOpendAct.Invoke(true);

                UIManager.Instance.Show("Panel_MainHelp", new OpenParam { GroupID = groupId });
            }
        }
        else if (manager.HelpQuestList.Count > 0)
        {
            groupId = manager.HelpQuestList.Dequeue();

            UIManager.Instance.Show("Panel_MainHelp", new OpenParam { GroupID = groupId });
        }
    }

    /// <summary>
    /// Runs the parked callback only for the group it was parked with, then resets both fields, so
    /// a second call with the same group does not run it again. The queue check below runs in
    /// either case.
    /// </summary>
    public void DoNextActiveOrHelpManual(int GroupID)
    {
        if (haveHelpAction && GroupID == groupID)
        {
            helpNextAction();

            groupID = -1;
            haveHelpAction = false;
        }

        if (manager.HelpQuestList.Count > 0)
        {
            // Signals with false while normal help groups are still queued.
            Rexes.IsShowSpecialHelpManual.Invoke(false);
        }
    }

    /// <summary>
    /// 检查默认解锁的帮助
    /// </summary>
    public void CheckdefaultHelpManual()
    {
        // Switched-on configs are opened when their point is closed. Switched-off configs with a
        // button icon are only queued, and only when their point is already in progress.
        IEnumerable<HelpManualConfigInfo> configs = DataStorage.GetObjects<HelpManualConfigInfo>();

        foreach (HelpManualConfigInfo helpManualConfig in configs)
        {
            if (helpManualConfig.IsOn)
            {

                // GroupIDs is formatted into the point name, so group 3 reads HelpManualGroupID_3;
                // a number with no such enum member makes Enum.Parse throw.
                FunctionOpenType fot = (FunctionOpenType)Enum.Parse(typeof(FunctionOpenType), string.Format("HelpManualGroupID_{0}", helpManualConfig.GroupIDs));

                if (manager.functionOpenMgr.GetOpenPointStateInt(fot) == (int)FunctionState.closed)
                {
                    manager.ChangeOpenPointToServer((int)fot, (int)FunctionState.ing);
                }
            }
            else if (helpManualConfig.BtnIcon.Length > 0)
            {
                FunctionOpenType fot = (FunctionOpenType)Enum.Parse(typeof(FunctionOpenType), string.Format("HelpManualGroupID_{0}", helpManualConfig.GroupIDs));

                if (manager.functionOpenMgr.GetOpenPointStateInt(fot) == (int)FunctionState.ing)
                {
                    // The queued value is one above the config's group; for example, GroupIDs 3 is
                    // queued as 4.
                    manager.SpecialHelpQuestList.Enqueue(helpManualConfig.GroupIDs + 1);
                }
            }
        }
    }

    /// <summary>
    /// For Hand, two configs are checked, and the method returns at the first reward item that
    /// matches either one, so at most one group opens per call. Pick scans all items before
    /// deciding, and Axe, Hoe and Fishing do nothing.
    /// </summary>
    public void CheckFristClickCollect(RewardInfo rewardInfo, CollectActionType type)
    {
        bool isfind = false;
        switch (type)
        {
            case CollectActionType.Hand:
                HelpManualConfigInfo helpManualConfigInfo1 = DataStorage.GetObject<HelpManualConfigInfo>("HelpManualConfig.LingqiCaiJi_Help");
                HelpManualConfigInfo helpManualConfigInfo2 = DataStorage.GetObject<HelpManualConfigInfo>("HelpManualConfig.CaiJi_Help");

                for (int i = 0; i < rewardInfo.Reward.Count; i++)
                {
                    RewardInfoItem item = rewardInfo.Reward[i] as RewardInfoItem;
                    // This match compares the item's Item field, while the next one compares the
                    // ExId of the item object.
                    if (item.InventoryItem.Item == helpManualConfigInfo1.ID)
                    {
                        isfind = true;
                        if (manager.functionOpenMgr.GetOpenPointStateInt(FunctionOpenType.HelpManualGroupID_3) == (int)FunctionState.closed
                            && isfind)
                        {
                            manager.ChangeOpenPointToServer((int)FunctionOpenType.HelpManualGroupID_3, (int)FunctionState.ing);
                        }

                        return;
                    }

                    if (item.InventoryItem.GetItemObject().ExId == helpManualConfigInfo2.ID)
                    {
                        isfind = true;
                        if (manager.functionOpenMgr.GetOpenPointStateInt(FunctionOpenType.HelpManualGroupID_1) == (int)FunctionState.closed
                            && isfind)
                        {
                            manager.ChangeOpenPointToServer((int)FunctionOpenType.HelpManualGroupID_1, (int)FunctionState.ing);
                        }

                        return;
                    }
                }

                break;
            case CollectActionType.Pick:
                {
                    HelpManualConfigInfo helpManualConfigInfo = DataStorage.GetObject<HelpManualConfigInfo>("HelpManualConfig.ToolFuZi_Help");
                    for (int i = 0; i < rewardInfo.Reward.Count; i++)
                    {
                        RewardInfoItem item = rewardInfo.Reward[i] as RewardInfoItem;
                        if (item.InventoryItem.GetItemObject().ExId == helpManualConfigInfo.ID)
                        {
                            isfind = true;
                            break;
                        }
                    }

                    // Group 2 opens only if some item matched and the point is still closed.
                    if (manager.functionOpenMgr.GetOpenPointStateInt(FunctionOpenType.HelpManualGroupID_2) == (int)FunctionState.closed
                            && isfind)
                    {
                        manager.ChangeOpenPointToServer((int)FunctionOpenType.HelpManualGroupID_2, (int)FunctionState.ing);

                    }
                }
                break;
            case CollectActionType.Axe:
            case CollectActionType.Hoe:
            case CollectActionType.Fishing:
                break;
        }
    }

    /// <summary>
    /// The hard-coded case and the config's ID must both equal exId. 2016 opens group 4, 2017 opens
    /// group 5, and any other id does nothing.
    /// </summary>
    public void CheckFristMakeTool(string exId)
    {
        switch (exId)
        {
            case "2016":
                {
                    HelpManualConfigInfo helpManualConfigInfo = DataStorage.GetObject<HelpManualConfigInfo>("HelpManualConfig.MakeFuzi_Help");

                    if (helpManualConfigInfo != null && manager.functionOpenMgr.GetOpenPointStateInt(FunctionOpenType.HelpManualGroupID_4) == (int)FunctionState.closed
                        && exId == helpManualConfigInfo.ID)
                    {
                        manager.ChangeOpenPointToServer((int)FunctionOpenType.HelpManualGroupID_4, (int)FunctionState.ing);
                    }
                }
                break;
            case "2017":
                {
                    HelpManualConfigInfo helpManualConfigInfo = DataStorage.GetObject<HelpManualConfigInfo>("HelpManualConfig.MakeYaoChu_Help");

                    if (helpManualConfigInfo != null && manager.functionOpenMgr.GetOpenPointStateInt(FunctionOpenType.HelpManualGroupID_5) == (int)FunctionState.closed
                        && exId == helpManualConfigInfo.ID)
                    {
                        manager.ChangeOpenPointToServer((int)FunctionOpenType.HelpManualGroupID_5, (int)FunctionState.ing);
                    }
                }
                break;
            default:
                break;

        }

    }


    public void CheckFristChangeMap()
    {
        HelpManualConfigInfo helpManualConfigInfo = DataStorage.GetObject<HelpManualConfigInfo>("HelpManualConfig.ChangeMap_Help");

        // Opens group 7 while its point is closed and the current map differs from the config's
        // ID.
        if (helpManualConfigInfo != null && manager.functionOpenMgr.GetOpenPointStateInt(FunctionOpenType.HelpManualGroupID_7) == (int)FunctionState.closed
                        && manager.currMap != helpManualConfigInfo.ID)
        {
            manager.ChangeOpenPointToServer((int)FunctionOpenType.HelpManualGroupID_7, (int)FunctionState.ing);
        }
    }


    /// <summary>
    /// The point for group 8 works as a counter rather than an open flag. Each call that reads
    /// below 3 sends the current value plus one and defers the callback to
    /// DoNextActiveOrHelpManual; starting from 0, three calls send 1, 2 and 3. Once it reads 3 or
    /// more, the callback runs at once and the pending state is cleared.
    /// </summary>
    public void CheckFristDieTimes(Action down)
    {
        LogHelperClient.Log("帮助册《《帮助8");
        helpNextAction = down;
        haveHelpAction = true;

        HelpManualConfigInfo helpManualConfigInfo = DataStorage.GetObject<HelpManualConfigInfo>("HelpManualConfig.DieTimes_Help");

        if (helpManualConfigInfo != null && manager.functionOpenMgr.GetOpenPointStateInt(FunctionOpenType.HelpManualGroupID_8) < 3)
        {
            groupID = helpManualConfigInfo.GroupIDs;
            manager.ChangeOpenPointToServer((int)FunctionOpenType.HelpManualGroupID_8, manager.functionOpenMgr.GetOpenPointStateInt(FunctionOpenType.HelpManualGroupID_8) + 1);
        }
        else
        {
            down();
            groupID = -1;
            haveHelpAction = false;
        }
    }

    /// <summary>
    /// Parks the callback like CheckFristDieTimes but has no path that runs it at once. If the
    /// config is missing or group 9 is not closed, groupID keeps its previous value, and the
    /// callback runs only if DoNextActiveOrHelpManual is later called with that value.
    /// </summary>
    public void CheckFristNoPower(Action down)
    {
        LogHelperClient.Log("帮助册《《帮助9");
        haveHelpAction = true;
        helpNextAction = down;

        HelpManualConfigInfo helpManualConfigInfo = DataStorage.GetObject<HelpManualConfigInfo>("HelpManualConfig.NoPower_Help");

        if (helpManualConfigInfo != null && manager.functionOpenMgr.GetOpenPointStateInt(FunctionOpenType.HelpManualGroupID_9) == (int)FunctionState.closed)
        {
            groupID = helpManualConfigInfo.GroupIDs;
            manager.ChangeOpenPointToServer((int)FunctionOpenType.HelpManualGroupID_9, (int)FunctionState.ing);
        }
    }

    /// <summary>
    /// Opens group 10 only when the entered zone id equals the config's ID.
    /// </summary>
    public void CheckFristEnterCopy(string fbId)
    {
        HelpManualConfigInfo helpManualConfigInfo = DataStorage.GetObject<HelpManualConfigInfo>("HelpManualConfig.EnterCopy_Help");

        if (helpManualConfigInfo != null && manager.functionOpenMgr.GetOpenPointStateInt(FunctionOpenType.HelpManualGroupID_10) == (int)FunctionState.closed
            && helpManualConfigInfo.ID == fbId)
        {
            manager.ChangeOpenPointToServer((int)FunctionOpenType.HelpManualGroupID_10, (int)FunctionState.ing);
        }
    }

    /// <summary>
    /// Opens group 12 when called with the point closed; no event data is compared.
    /// </summary>
    public void CheckFristTimeVariation()
    {

        HelpManualConfigInfo helpManualConfigInfo = DataStorage.GetObject<HelpManualConfigInfo>("HelpManualConfig.TimeVariation_Help");

        if (helpManualConfigInfo != null)
        {
            if (manager.functionOpenMgr.GetOpenPointStateInt(FunctionOpenType.HelpManualGroupID_12) == (int)FunctionState.closed)
            {
                manager.ChangeOpenPointToServer((int)FunctionOpenType.HelpManualGroupID_12, (int)FunctionState.ing);
            }
        }
    }
}
