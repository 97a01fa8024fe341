/*
 * Tracks the player's beginner-guide progress as numbered open points held by the DataManager's
 * functionOpenMgr, and sends state changes to the server through that manager. InitData must run
 * first, because it stores the manager that every check reads. Group numbers become point names by
 * formatting them as "GuideGroupID_n" and parsing that into FunctionOpenType. The CheckFrist*
 * methods start one group only while no current guide is set. The CheckBattle_* methods start a
 * batch of groups together, and OnforcedendFightGuide marks those same batches with the done state
 * when a guide zone ends.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using ZalreRen.Models.ViewModels;
using ZalreRen.Models.CoreModels;
using DG.Tweening;
using Spine.Unity;
using Spine;
using ZalreRen.ClientHelper;
using Melvitor;

public class GuideData
{
    /// <summary>
    /// Maps each GroupID to the data ids of every GuideConfigInfo in that group, in the order
    /// DataStorage enumerates them; only InitData fills it.
    /// </summary>
    Dictionary<int, List<string>> GuideGroupDic = new Dictionary<int, List<string>>();//GuideID Contrl_ID

    /// <summary>
    /// 当前引导
    /// </summary>
    private string curGuideId = "";

    /// <summary>
    /// Stays null until InitData runs, so calling any check method earlier throws
    /// NullReferenceException.
    /// </summary>
    DataManager manager = null;

    private bool isInit = false;

    public bool IsInitData
    {
        get
        {
            return isInit;
        }
    }

    /// <summary>
    /// Builds the group table from all GuideConfigInfo records, then stores the manager and sets
    /// the flag, so IsInitData reads true only after the whole setup has finished.
    /// </summary>
    public void InitData(DataManager dataManager)
    {
        IEnumerable<GuideConfigInfo> configs = DataStorage.GetObjects<GuideConfigInfo>();

        // Clearing first lets InitData be called again without appending every id a second time to
        // its group list.
        GuideGroupDic.Clear();

        foreach (GuideConfigInfo cainfo in configs)
        {
            if (!GuideGroupDic.ContainsKey(cainfo.GroupID))
            {
                GuideGroupDic.Add(cainfo.GroupID, new List<string>());
            }

            // A group seen for the first time gets an empty list first. For example, records in
            // groups 17, 17 and 20 yield two keys, with two ids under 17.
            GuideGroupDic[cainfo.GroupID].Add(DataStorage.GetDataId(cainfo));
        }

        this.manager = dataManager;
        this.isInit = true;
    }

    #region 新手引导

    /// <summary>
    /// 获取新手引导
    /// </summary>
    /// <returns></returns>
    public GuideConfigInfo GetCurGuide()
    {
        // Null and empty ids are both treated as no guide, and no lookup is made.
        if (curGuideId == null || curGuideId.Length <= 0)
        {
            return null;
        }

        GuideConfigInfo gci = DataStorage.GetObject<GuideConfigInfo>(curGuideId);

        return gci;
    }

    /// <summary>
    /// 设置新手引导
    /// </summary>
    /// <returns></returns>
    public void SetCurGuide(string guideId)
    {
        // Passing null or an empty string clears the current guide, which lets the CheckFrist*
        // methods start a group again.
        curGuideId = guideId;
    }

    /// <summary>
    /// Returns true only when the control config is switched on and the group's point reads 2; a
    /// switched-off control always reads as not done. GroupID is formatted into a name, so 17
    /// becomes GuideGroupID_17, and a number with no such enum member makes Enum.Parse throw
    /// ArgumentException.
    /// </summary>
    public bool CheckGuideDone(string guideContrlId, int GroupID)
    {
        GuideContrlConfigInfo gcci = DataStorage.GetObject<GuideContrlConfigInfo>(guideContrlId);
        if (!gcci.IsOn)
        {
            return false;
        }

        FunctionOpenType fot = (FunctionOpenType)Enum.Parse(typeof(FunctionOpenType), string.Format("GuideGroupID_{0}", GroupID));

        if (manager.functionOpenMgr.GetOpenPointStateInt(fot) == 2)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Same lookup as CheckGuideDone but matches state 1, so for one group at most one of the two
    /// methods returns true.
    /// </summary>
    public bool CheckGuideIng(string guideContrlId, int GroupID)
    {
        GuideContrlConfigInfo gcci = DataStorage.GetObject<GuideContrlConfigInfo>(guideContrlId);
        if (!gcci.IsOn)
        {
            return false;
        }

        FunctionOpenType fot = (FunctionOpenType)Enum.Parse(typeof(FunctionOpenType), string.Format("GuideGroupID_{0}", GroupID));

        if (manager.functionOpenMgr.GetOpenPointStateInt(fot) == 1)
        {
            return true;
        }

        return false;
    }
    #endregion
    #region 战斗
    /// <summary>
    /// Starts guide group 17 only when the Battle_wolf_Guide control is on, no current guide is
    /// set, and the point still reads 0; otherwise it does nothing. Each of the following
    /// CheckFrist* methods repeats these three gates with its own control config and group.
    /// </summary>
    public void CheckFristFight()
    {
        GuideContrlConfigInfo gcci = DataStorage.GetObject<GuideContrlConfigInfo>("GuideConfig.Battle_wolf_Guide");
        if (!gcci.IsOn)
        {
            return;
        }

        // A guide already in progress blocks starting another one.
        if (GetCurGuide() != null)
        {
            return;
        }

        if (manager.functionOpenMgr.GetOpenPointStateInt(FunctionOpenType.GuideGroupID_17) == 0)
        {
            // The point sent is the GuideGroupID_17 checked above; the other CheckFrist* methods
            // pair their points the same way.
            manager.ChangeOpenPointToServer((int)FunctionOpenType.GuideGroupID_17, (int)FunctionState.ing);
        }
    }

    public void CheckFristEatInFight()
    {
        GuideContrlConfigInfo gcci = DataStorage.GetObject<GuideContrlConfigInfo>("GuideConfig.Battle_yao_Guide");
        if (!gcci.IsOn)
        {
            return;
        }

        if (GetCurGuide() != null)
        {
            return;
        }

        if (manager.functionOpenMgr.GetOpenPointStateInt(FunctionOpenType.GuideGroupID_20) == 0)
        {
            manager.ChangeOpenPointToServer((int)FunctionOpenType.GuideGroupID_20, (int)FunctionState.ing);

        }
    }

    public void CheckFristMeetHuaPo()
    {
        GuideContrlConfigInfo gcci = DataStorage.GetObject<GuideContrlConfigInfo>("GuideConfig.Meet_huapo_Guide");
        if (!gcci.IsOn)
        {
            return;
        }

        if (GetCurGuide() != null)
        {
            return;
        }

        if (manager.functionOpenMgr.GetOpenPointStateInt(FunctionOpenType.GuideGroupID_23) == 0)
        {
            manager.ChangeOpenPointToServer((int)FunctionOpenType.GuideGroupID_23, (int)FunctionState.ing);
        }
    }

    public void CheckFristEatOnMap()
    {
        GuideContrlConfigInfo gcci = DataStorage.GetObject<GuideContrlConfigInfo>("GuideConfig.Tuduowan_Guide");
        if (!gcci.IsOn)
        {
            return;
        }

        if (GetCurGuide() != null)
        {
            return;
        }

        if (manager.functionOpenMgr.GetOpenPointStateInt(FunctionOpenType.GuideGroupID_22) == 0)
        {
            manager.ChangeOpenPointToServer((int)FunctionOpenType.GuideGroupID_22, (int)FunctionState.ing);
        }
    }

    public void CheckFristOnCloud()
    {
        GuideContrlConfigInfo gcci = DataStorage.GetObject<GuideContrlConfigInfo>("GuideConfig.Select_HuofuGuide");
        if (!gcci.IsOn)
        {
            return;
        }

        if (GetCurGuide() != null)
        {
            return;
        }

        if (manager.functionOpenMgr.GetOpenPointStateInt(FunctionOpenType.GuideGroupID_24) == 0)
        {
            manager.ChangeOpenPointToServer((int)FunctionOpenType.GuideGroupID_24, (int)FunctionState.ing);
        }
    }

    public void CheckFristOnLevelup()
    {
        GuideContrlConfigInfo gcci = DataStorage.GetObject<GuideContrlConfigInfo>("GuideConfig.lvup_Guide");
        if (!gcci.IsOn)
        {
            return;
        }

        if (GetCurGuide() != null)
        {
            return;
        }

        if (manager.functionOpenMgr.GetOpenPointStateInt(FunctionOpenType.GuideGroupID_26) == 0)
        {
            manager.ChangeOpenPointToServer((int)FunctionOpenType.GuideGroupID_26, (int)FunctionState.ing);
        }
    }

    /// <summary>
    /// Skips when group 30, the last of the pair, is already done; otherwise it sends groups 28 and
    /// 30 as in progress in a single batch. Unlike the CheckFrist* methods, it looks at neither a
    /// control config nor the current guide.
    /// </summary>
    public void CheckBattle_Atk()
    {
        if (manager.functionOpenMgr.GetOpenPointStateInt(FunctionOpenType.GuideGroupID_30) == (int)FunctionState.done)
        {
            return;
        }

        List<Int2> openPoints = new List<Int2>();

        openPoints.Add(new Int2 { U = (int)FunctionOpenType.GuideGroupID_28, V = (int)FunctionState.ing });

        openPoints.Add(new Int2 { U = (int)FunctionOpenType.GuideGroupID_30, V = (int)FunctionState.ing });

        manager.ChangeOpenPointsToServer(openPoints);
    }

    /// <summary>
    /// Marks as done every group that the matching CheckBattle_* method starts. fubenyindao01
    /// covers CheckBattle_Atk, fubenyindao02 covers CheckBattle_SkillAtk and CheckBattle_Combo,
    /// fubenyindao03 covers CheckBattle_Breakout, and xs_out_002 covers CheckBattle_Atk2.
    /// </summary>
    public void OnforcedendFightGuide(string FbId)
    {
        List<Int2> openPoints = new List<Int2>();

        switch (FbId)
        {
            case "ZoneConfig.fubenyindao01":
                openPoints.Add(new Int2 { U = (int)FunctionOpenType.GuideGroupID_28, V = (int)FunctionState.done });
                openPoints.Add(new Int2 { U = (int)FunctionOpenType.GuideGroupID_30, V = (int)FunctionState.done });

                break;
            case "ZoneConfig.fubenyindao02":
                openPoints.Add(new Int2 { U = (int)FunctionOpenType.GuideGroupID_31, V = (int)FunctionState.done });
                openPoints.Add(new Int2 { U = (int)FunctionOpenType.GuideGroupID_32, V = (int)FunctionState.done });
                openPoints.Add(new Int2 { U = (int)FunctionOpenType.GuideGroupID_33, V = (int)FunctionState.done });
                openPoints.Add(new Int2 { U = (int)FunctionOpenType.GuideGroupID_34, V = (int)FunctionState.done });
                openPoints.Add(new Int2 { U = (int)FunctionOpenType.GuideGroupID_35, V = (int)FunctionState.done });
                openPoints.Add(new Int2 { U = (int)FunctionOpenType.GuideGroupID_36, V = (int)FunctionState.done });
                openPoints.Add(new Int2 { U = (int)FunctionOpenType.GuideGroupID_41, V = (int)FunctionState.done });

                break;
            case "ZoneConfig.fubenyindao03":
                openPoints.Add(new Int2 { U = (int)FunctionOpenType.GuideGroupID_37, V = (int)FunctionState.done });
                openPoints.Add(new Int2 { U = (int)FunctionOpenType.GuideGroupID_48, V = (int)FunctionState.done });
                openPoints.Add(new Int2 { U = (int)FunctionOpenType.GuideGroupID_38, V = (int)FunctionState.done });
                openPoints.Add(new Int2 { U = (int)FunctionOpenType.GuideGroupID_39, V = (int)FunctionState.done });
                break;
            case "ZoneConfig.xs_out_002":
                openPoints.Add(new Int2 { U = (int)FunctionOpenType.GuideGroupID_42, V = (int)FunctionState.done });
                openPoints.Add(new Int2 { U = (int)FunctionOpenType.GuideGroupID_43, V = (int)FunctionState.done });
                openPoints.Add(new Int2 { U = (int)FunctionOpenType.GuideGroupID_44, V = (int)FunctionState.done });
                break;
            default:
                break;
        }

        // An unknown zone id leaves the list empty, and then no request is sent.
        if(openPoints.Count > 0)
            manager.ChangeOpenPointsToServer(openPoints);
    }

    /// <summary>
    /// Group 44 stands for the whole 42 to 44 batch. If it reads done, the batch is not sent,
    /// whatever the states of 42 and 43.
    /// </summary>
    public void CheckBattle_Atk2()
    {
        if (manager.functionOpenMgr.GetOpenPointStateInt(FunctionOpenType.GuideGroupID_44) == (int)FunctionState.done)
        {
            return;
        }

        List<Int2> openPoints = new List<Int2>();

        openPoints.Add(new Int2 { U = (int)FunctionOpenType.GuideGroupID_42, V = (int)FunctionState.ing });

        openPoints.Add(new Int2 { U = (int)FunctionOpenType.GuideGroupID_43, V = (int)FunctionState.ing });

        openPoints.Add(new Int2 { U = (int)FunctionOpenType.GuideGroupID_44, V = (int)FunctionState.ing });

        manager.ChangeOpenPointsToServer(openPoints);
    }

    /// <summary>
    /// Group 34, the last of the batch, decides whether groups 31 to 34 are sent.
    /// </summary>
    public void CheckBattle_SkillAtk()
    {
        if (manager.functionOpenMgr.GetOpenPointStateInt(FunctionOpenType.GuideGroupID_34) == (int)FunctionState.done)
        {
            return;
        }

        List<Int2> openPoints = new List<Int2>();

        openPoints.Add(new Int2 { U = (int)FunctionOpenType.GuideGroupID_31, V = (int)FunctionState.ing });

        openPoints.Add(new Int2 { U = (int)FunctionOpenType.GuideGroupID_32, V = (int)FunctionState.ing });

        openPoints.Add(new Int2 { U = (int)FunctionOpenType.GuideGroupID_33, V = (int)FunctionState.ing });

        openPoints.Add(new Int2 { U = (int)FunctionOpenType.GuideGroupID_34, V = (int)FunctionState.ing });

        manager.ChangeOpenPointsToServer(openPoints);
    }

    /// <summary>
    /// Group 41 decides whether groups 35, 36 and 41 are sent together.
    /// </summary>
    public void CheckBattle_Combo()
    {
        if (manager.functionOpenMgr.GetOpenPointStateInt(FunctionOpenType.GuideGroupID_41) == (int)FunctionState.done)
        {
            return;
        }

        List<Int2> openPoints = new List<Int2>();

        openPoints.Add(new Int2 { U = (int)FunctionOpenType.GuideGroupID_35, V = (int)FunctionState.ing });

        openPoints.Add(new Int2 { U = (int)FunctionOpenType.GuideGroupID_36, V = (int)FunctionState.ing });

        openPoints.Add(new Int2 { U = (int)FunctionOpenType.GuideGroupID_41, V = (int)FunctionState.ing });

        manager.ChangeOpenPointsToServer(openPoints);
    }

    /// <summary>
    /// Group 39, the last in the list, decides the batch, which is sent in the order 37, 48, 38,
    /// 39.
    /// </summary>
    public void CheckBattle_Breakout()
    {

        if (manager.functionOpenMgr.GetOpenPointStateInt(FunctionOpenType.GuideGroupID_39) == (int)FunctionState.done)
        {
            return;
        }

        List<Int2> openPoints = new List<Int2>();

        openPoints.Add(new Int2 { U = (int)FunctionOpenType.GuideGroupID_37, V = (int)FunctionState.ing });
        openPoints.Add(new Int2 { U = (int)FunctionOpenType.GuideGroupID_48, V = (int)FunctionState.ing });
        openPoints.Add(new Int2 { U = (int)FunctionOpenType.GuideGroupID_38, V = (int)FunctionState.ing });
        openPoints.Add(new Int2 { U = (int)FunctionOpenType.GuideGroupID_39, V = (int)FunctionState.ing });

        manager.ChangeOpenPointsToServer(openPoints);
    }

    /// <summary>
    /// Sends one point with id 40 and the in-progress state, unless group 40 already reads done.
    /// </summary>
    public void CheckBattle_TacticsLvUp()
    {
        if (manager.functionOpenMgr.GetOpenPointStateInt(FunctionOpenType.GuideGroupID_40) == (int)FunctionState.done)
        {
            return;
        }

        manager.ChangeOpenPointToServer(40, (int)FunctionState.ing);
    }
    #endregion

    /// <summary>
    /// Sends any group with any state as a one-item batch. The default state 2 is the value
    /// CheckGuideDone tests for.
    /// </summary>
    public void SetGuideGroupIDDone(FunctionOpenType GuideGroupID, int state = 2)
    {
        List<Int2> openPoints = new List<Int2>();
        openPoints.Add(new Int2 { U = (int)GuideGroupID, V = state });
        manager.ChangeOpenPointsToServer(openPoints);
    }
}
