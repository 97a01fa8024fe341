/*
 * Keeps the player's quests grouped by quest type. Init loads them from the data cache, and
 * UpdateAllQuest, UpsertQuests and UpdateQuest merge later changes. While merging each quest,
 * UpdateQuest registers map-position callbacks through DataManager for move-to conditions and
 * move-to submissions, and records talk-to-NPC dialogs per map and NPC, so later map and NPC
 * interactions can find the quests waiting on them. Separately it builds menu lookup tables from
 * QuestMenuInfo and MainQuestMenuInfo records, evaluates menu lock conditions, derives display
 * state codes 0 to 3 and keeps a trace list capped at three. Init must run first, since only Init
 * assigns dataManager and UpdateQuest dereferences it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EnumsNET;
using Melvitor;
using UnityEngine;
using ZalreRen.Models.CityModel;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.QuestModels;
using ZalreRen.Models.SectModels;
using ZalreRen.Models.ViewModels;
using IxmeNo;

public class TaskData
{
    /// <summary>
    /// Created together with this object and exposed read-only through Manager.
    /// </summary>
    private QuestIIPanelManager _manager = new QuestIIPanelManager();

    /// <summary>
    /// <任务类型,数据>
    /// </summary>
    private Dictionary<QuestType, List<PlayerQuest>> _data = new Dictionary<QuestType, List<PlayerQuest>>();

    /// <summary>
    /// Quest keys queued by AddQuestCheck, each key at most once, and read back through
    /// GetNeedCheckList.
    /// </summary>
    private List<string> checkQuests = new List<string>();

    /// <summary>
    /// Replaced as a whole by SetCanQuests; IsCan treats null as no quest being available.
    /// </summary>
    private List<string> canQuests = new List<string>();

    /// <summary>
    /// 任务追踪列表
    /// </summary>
    private List<PlayerQuest> questTraceList = new List<PlayerQuest>();

    /// <summary>
    /// When UpdateQuestTrace gathers more traced quests than this, it asks dataManager to untrace
    /// one non-main quest.
    /// </summary>
    private const int QuestTraceMax = 3;

    /// <summary>
    /// Key position name to the keys of quests with an unfinished move-to condition at that
    /// position on the current map. CheckQuestMove completes the condition only while the list is
    /// non-empty. UpdateAllQuest clears it.
    /// </summary>
    private Dictionary<string, List<string>> moveListeners = new Dictionary<string, List<string>>();

    /// <summary>
    /// Map key, then NPC key, then quest key, to the dialog for an unfinished talk-to-NPC
    /// condition. UpdateAllQuest clears only _data and moveListeners, so entries here stay until
    /// the matching item is seen completed.
    /// </summary>
    private Dictionary<string, Dictionary<string, Dictionary<string, DialogBase>>> talkToNpcConditions = new Dictionary<string, Dictionary<string, Dictionary<string, DialogBase>>>();
    /// <summary>
    /// Map cell to the keys of completed but unrewarded quests whose submission is a move to that
    /// cell on the current map.
    /// </summary>
    private Dictionary<Vector3Int, List<string>> moveSubmissionListeners = new Dictionary<Vector3Int, List<string>>();

    private DataManager dataManager;

    /// <summary>
    /// Quest key to its menu record. When a key appears twice, the first record read is kept.
    /// </summary>
    private Dictionary<string, QuestMenuInfo> QuestMenuDic;

    /// <summary>
    /// ListId to that list's ListSortIds, sorted ascending once MenuInfoInit finishes.
    /// </summary>
    private Dictionary<int, List<int>> QuestByMenuListIdDic;

    /// <summary>
    /// ListId, then ListSortId, to quest key. This is the lookup behind GetMenuListQuestId.
    /// </summary>
    private Dictionary<int, Dictionary<int, string>> QuestByListSortIdDic;

    /// <summary>
    /// Group to sorted SortIds. It merges the SortIds of QuestMenuInfo and MainQuestMenuInfo
    /// records, so one list holds both kinds.
    /// </summary>
    private Dictionary<int, List<int>> MenuSortIdListDic;

    /// <summary>
    /// Group, then SortId, to quest key. Only QuestMenuInfo records with ListId 0 are stored here.
    /// </summary>
    private Dictionary<int, Dictionary<int, string>> QuestByMenuSortIdDic;

    /// <summary>
    /// Group, then SortId, to MainQuestMenuInfo. These share the SortId lists in MenuSortIdListDic
    /// with QuestMenuDic entries.
    /// </summary>
    private Dictionary<int, Dictionary<int, MainQuestMenuInfo>> MainQuestMenuByMenuSortIdDic;

    public QuestIIPanelManager Manager
    {
        get { return _manager; }
    }

    /// <summary>
    /// Read from the global config on each access. It can be null, which GetQuestTypeList checks
    /// before sorting.
    /// </summary>
    public QuestTypeConst QuestTypeConst
    {
        get { return GameConfigInfo.Default.QusetConstConfig; }
    }

    public void Init(DataManager data)
    {
        // Assigned before the quest merge, because UpdateQuest calls into dataManager for rewards,
        // tracing and map events.
        dataManager = data;
        UpdateAllQuest(data.dataCache.Data.Quests);
        MenuInfoInit();
    }

    /// <summary>
    /// Rebuilds every menu table from scratch. A record with a non-zero ListId goes only to the
    /// list tables; otherwise a SortId above zero puts it in the group tables. A repeated
    /// ListSortId within one list, or a repeated SortId within one group, makes Dictionary.Add
    /// throw. For example, records with ListId 5 and ListSortIds 3 then 1 give
    /// QuestByMenuListIdDic[5] = [1, 3] after sorting.
    /// </summary>
    private void MenuInfoInit()
    {
        List<QuestMenuInfo> infos = DataStorage.GetObjects<QuestMenuInfo>().ToList();
        QuestMenuDic = new Dictionary<string, QuestMenuInfo>();

        QuestByMenuListIdDic = new Dictionary<int, List<int>>();
        MenuSortIdListDic = new Dictionary<int, List<int>>();
        QuestByMenuSortIdDic = new Dictionary<int, Dictionary<int, string>>();
        MainQuestMenuByMenuSortIdDic = new Dictionary<int, Dictionary<int, MainQuestMenuInfo>>();

        QuestByListSortIdDic = new Dictionary<int, Dictionary<int, string>>();
        for (int i = 0; i < infos.Count; i++)
        {
            QuestMenuInfo info = infos[i];

            // Records without a quest key are skipped entirely, since the key is needed for every
            // table.
            if (info.Quest == null)
            {
                continue;
            }

            if (!QuestMenuDic.ContainsKey(info.Quest))
            {
                QuestMenuDic.Add(info.Quest, info);
            }

            if (info.ListId != 0)
            {
                if (!QuestByMenuListIdDic.ContainsKey(info.ListId))
                {
                    QuestByMenuListIdDic.Add(info.ListId, new List<int>());
                    QuestByListSortIdDic.Add(info.ListId, new Dictionary<int, string>());
                }

                QuestByMenuListIdDic[info.ListId].Add(info.ListSortId);
                QuestByListSortIdDic[info.ListId].Add(info.ListSortId, info.Quest);
                // A list entry is not also put into the group tables.
                continue;
            }

            if (info.SortId > 0)
            {
                if (!MenuSortIdListDic.ContainsKey(info.Group))
                {
                    MenuSortIdListDic.Add(info.Group, new List<int>());
                    QuestByMenuSortIdDic.Add(info.Group, new Dictionary<int, string>());
                }

                MenuSortIdListDic[info.Group].Add(info.SortId);
                QuestByMenuSortIdDic[info.Group].Add(info.SortId, info.Quest);
            }
        }

        // Main quest menu entries join the same per-group SortId lists. A caller looking at a
        // SortId tells the two kinds apart by which lookup returns non-null. For example, a quest
        // menu record at group 2, SortId 4 and a main record at group 2, SortId 1 give [1, 4].
        // GetMenuGroupQuestId(2, 1) is then null, while GetMainQuestMenuInfo(2, 1) returns the
        // main record.
        var mainInfo = DataStorage.GetObjects<MainQuestMenuInfo>().ToList();
        for (int i = 0; i < mainInfo.Count; i++)
        {
            var info = mainInfo[i];
            if (info.SortId > 0)
            {
                if (!MenuSortIdListDic.ContainsKey(info.Group))
                {
                    MenuSortIdListDic.Add(info.Group, new List<int>());
                }

                if (!MainQuestMenuByMenuSortIdDic.ContainsKey(info.Group))
                {
                    MainQuestMenuByMenuSortIdDic.Add(info.Group, new Dictionary<int, MainQuestMenuInfo>());
                }

                MenuSortIdListDic[info.Group].Add(info.SortId);
                MainQuestMenuByMenuSortIdDic[info.Group].Add(info.SortId, info);
            }
        }

        // Sorting runs after both sources are added, so SortIds from the two record kinds
        // interleave in ascending order.
        foreach (List<int> sortIds in MenuSortIdListDic.Values)
        {
            sortIds.Sort();
        }

        foreach (List<int> sortIds in QuestByMenuListIdDic.Values)
        {
            sortIds.Sort();
        }
    }

    public QuestMenuInfo GetQuestMenuInfo(string questId)
    {
        // Checked here because Dictionary lookups throw on a null key.
        if (questId == null)
        {
            return null;
        }

        if (QuestMenuDic.ContainsKey(questId))
        {
            return QuestMenuDic[questId];
        }

        return null;
    }

    public List<int> GetMainMenuListSortIds(int listId)
    {
        // Returns the stored list itself, so a caller changing it changes the table.
        if (QuestByMenuListIdDic.ContainsKey(listId))
        {
            return QuestByMenuListIdDic[listId];
        }

        return null;
    }

    public List<int> GetMenuSortIds(int group)
    {
        if (MenuSortIdListDic.ContainsKey(group))
        {
            return MenuSortIdListDic[group];
        }

        return null;
    }

    public string GetMenuListQuestId(int listId, int sort)
    {
        if (QuestByListSortIdDic.ContainsKey(listId) && QuestByListSortIdDic[listId].ContainsKey(sort))
        {
            return QuestByListSortIdDic[listId][sort];
        }

        return null;
    }

    public string GetMenuGroupQuestId(int group, int sort)
    {
        if (QuestByMenuSortIdDic.ContainsKey(group) && QuestByMenuSortIdDic[group].ContainsKey(sort))
        {
            return QuestByMenuSortIdDic[group][sort];
        }

        return null;
    }

    public MainQuestMenuInfo GetMainQuestMenuInfo(int group, int sort)
    {
        if (MainQuestMenuByMenuSortIdDic.ContainsKey(group) && MainQuestMenuByMenuSortIdDic[group].ContainsKey(sort))
        {
            return MainQuestMenuByMenuSortIdDic[group][sort];
        }

        return null;
    }

    /// <summary>
    /// 获取前置条件进度
    /// </summary>
    /// <param name="cond"></param>
    /// <returns></returns>
    public int GetPreQuestMenuCondProgess(PreQuestMenuInfo cond)
    {
        // Condition kinds are tried in a fixed order: role, quest, city, then sect. The first that
        // resolves decides the progress value, which CheckPreQuestMenu compares against
        // cond.Value.
        PlayerCharacterItem role = dataManager.GetPlayerCharacter(cond.Role);
        if (role != null)
        {
            return role.Lv;
        }

        QuestInfo quest = cond.GetQuestObject();
        if (quest != null)
        {
            int state = GetQuestState(cond.Quest);
            // A quest condition counts as 1 only at state 3, meaning reward taken. A completed
            // quest whose reward is still pending gives 0.
            return state == 3 ? 1 : 0;
        }

        PlayerCityItem city = dataManager.GetCityData(cond.City);
        if (city != null)
        {
            return city.Lv;
        }

        var sect = cond.GetSectObject();
        if (sect != null)
        {
            // For a sect condition, the player's current sect access level is the progress, and it
            // is 0 when the player has no sect status.
            SectStatus status = dataManager.dataCache.Data.Charater.GetCurSectStatusObject();
            if (status == null)
            {
                return 0;
            }

            return status.AccessLevel;
        }

        return 0;
    }

    /// <summary>
    /// 检查前置任务解锁
    /// </summary>
    /// <param name="questId"></param>
    /// <returns></returns>
    public bool CheckPreQuestMenu(string questId)
    {
        // A quest with no menu record, or with HasLock other than 1, is unlocked. Otherwise every
        // lock condition must reach its Value. For example, a role condition with Value 10 fails
        // while that role's Lv is 8.
        QuestMenuInfo menu = GetQuestMenuInfo(questId);
        if (menu == null || menu.HasLock != 1)
        {
            return true;
        }

        for (int i = 0; i < menu.LockCond.Count; i++)
        {
            PreQuestMenuInfo cond = menu.GetLockCondInfo(i);
            if (GetPreQuestMenuCondProgess(cond) < cond.Value)
            {
                return false;
            }
        }

        return true;
    }

    public void UpdateAllQuest(List<PlayerQuest> playerQuests)
    {
        // Only the quest buckets and move listeners are reset. Talk entries and submission
        // listeners are kept.
        if (_data != null)
        {
            _data.Clear();
            moveListeners.Clear();
        }

        foreach (var playerQuest in playerQuests)
        {
            UpdateQuest(playerQuest);
        }

        // The trace list is rebuilt once, after all quests are merged.
        UpdateQuestTrace();
    }

    /// <summary>
    /// Merges the given quests without clearing existing data and without rebuilding the trace
    /// list.
    /// </summary>
    public void UpsertQuests(List<PlayerQuest> playerQuests)
    {
        foreach (var playerQuest in playerQuests)
        {
            UpdateQuest(playerQuest);
        }
    }

    public void UpdateQuest(PlayerQuest playerQuest)
    {
        // Recreated when null, so merging works even if _data was never set.
        if (_data == null)
        {
            _data = new Dictionary<QuestType, List<PlayerQuest>>();
        }

        // Quests whose key has no QuestInfo config are ignored, with no bucket, event or listener.
        QuestInfo info = playerQuest.GetQuestObject();
        if (info == null)
        {
            return;
        }

        if (!_data.ContainsKey(info.Type))
        {
            _data.Add(info.Type, new List<PlayerQuest>());
        }

        // Quests are matched by key within their type's bucket. A new quest is stored and
        // announced, except tutorials. An existing one has its Progress, IsGetReward and IsTrace
        // copied into the stored object, so references already handed out see the update.
        PlayerQuest temp = _data[info.Type].Find((o) => o.Quest.Equals(playerQuest.Quest));
        if (temp == null)
        {
            _data[info.Type].Add(playerQuest);
            if (playerQuest.GetQuestObject().Type != QuestType.Tutorial)
            {
                Rexes.AddQuest.Invoke(playerQuest);
            }
        }
        else
        {
            temp.Progress = playerQuest.Progress;
            temp.IsGetReward = playerQuest.IsGetReward;
            temp.IsTrace = playerQuest.IsTrace;
        }

        // Runs for both new and existing quests. Unrewarded main quests are always passed to
        // SetQuestTrace.
        dataManager.CheckQuestGetReward(playerQuest);
        if (info.Type == QuestType.Main && !playerQuest.IsGetReward)
        {
            dataManager.SetQuestTrace(playerQuest);
        }

        // Rewarded quests register no listeners here.
        if (playerQuest.IsGetReward)
        {
            return;
        }

        // Incomplete quest: each unfinished item registers its conditions, and each completed item
        // removes this quest from any listeners.
        if (!playerQuest.GetIsCompleted())
        {
            for (int i = 0; i < info.Items.Count; i++)
            {
                // An item with no Progress entry yet counts as unfinished. For example, 3 items
                // with a Progress count of 1 treats items 1 and 2 as unfinished.
                if (playerQuest.Progress.Count <= i || playerQuest.Progress[i].Completed == false)
                {
                    foreach (var condition in info.Items[i].Conditions)
                    {
                        if (condition is ConditionMoveTo)
                        {
                            ConditionMoveTo moveTo = condition as ConditionMoveTo;
                            // Only conditions on the current map are registered, since target
                            // positions are resolved through the current map's key position
                            // manager.
                            if (!dataManager.currMap.Equals(moveTo.TargetMap))
                            {
                                continue;
                            }

                            MapKeyPosContrl keyPosContrl = dataManager.Map.currMapManager.mapKeyPosManager
                                .GetTargetPos(moveTo.TargetPos);
                            Vector3Int? pos = keyPosContrl?.mapPos;

                            bool isArea = keyPosContrl != null && keyPosContrl.BlockInfo.IsArea;

                            if (!pos.HasValue)
                            {
                                continue;
                            }

                            // The first quest waiting on a key position registers the map
                            // callback. Later ones register again only if DataManager reports no
                            // event at that map cell. The callback shows the condition's dialog,
                            // if any, and then runs CheckQuestMove.
                            if (!moveListeners.ContainsKey(moveTo.TargetPos))
                            {
                                moveListeners.Add(moveTo.TargetPos, new List<string>());
                                dataManager.AddMapPosEvent(pos.Value, () =>
                                {
                                    if (moveTo.GetDialogObject() != null)
                                    {
                                        UIManager.Instance.Show(ZalreRenPanel.TalkPanel.Name,
                                            new OpenParam() { dialogBase = moveTo.GetDialogObject() });
                                    }

                                    return CheckQuestMove(moveTo.TargetPos);
                                }, isArea);
                            }
                            else
                            {
                                if (!dataManager.HasMapPosEvent(moveTo.TargetMap, pos.Value))
                                {
                                    dataManager.AddMapPosEvent(pos.Value, () =>
                                    {
                                        if (moveTo.GetDialogObject() != null)
                                        {
                                            UIManager.Instance.Show(ZalreRenPanel.TalkPanel.Name,
                                                new OpenParam() { dialogBase = moveTo.GetDialogObject() });
                                        }

                                        return CheckQuestMove(moveTo.TargetPos);
                                    }, isArea);
                                }
                            }

                            // After a move-to condition is registered, the break ends this item's
                            // condition loop. Any later conditions of the same item, including
                            // talk-to-NPC ones, are not reached.
                            moveListeners[moveTo.TargetPos].Add(playerQuest.Quest);
                            break;
                        }

                        if (condition is ConditionTalkToNpc)
                        {
                            ConditionTalkToNpc talkToNpc = condition as ConditionTalkToNpc;

                            if (!talkToNpcConditions.ContainsKey(talkToNpc.TargetNpc.TargetMap))
                            {
                                talkToNpcConditions.Add(talkToNpc.TargetNpc.TargetMap,
                                    new Dictionary<string, Dictionary<string, DialogBase>>());
                            }

                            if (!talkToNpcConditions[talkToNpc.TargetNpc.TargetMap]
                                    .ContainsKey(talkToNpc.TargetNpc.Npc))
                            {
                                talkToNpcConditions[talkToNpc.TargetNpc.TargetMap]
                                    .Add(talkToNpc.TargetNpc.Npc, new Dictionary<string, DialogBase>());
                            }

                            // For a quest already present under this map and NPC, the dialog
                            // stored first is kept.
                            if (!talkToNpcConditions[talkToNpc.TargetNpc.TargetMap][talkToNpc.TargetNpc.Npc].ContainsKey(
                                    playerQuest.Quest))
                            {
                                talkToNpcConditions[talkToNpc.TargetNpc.TargetMap][talkToNpc.TargetNpc.Npc].Add(
                                    playerQuest.Quest,
                                    talkToNpc.GetDialogObject());
                            }
                        }
                    }
                }
                else
                {
                    // The item is finished, so this quest leaves the move and talk listeners. The
                    // map event stays registered, but CheckQuestMove returns false once no quest
                    // remains for that position.
                    foreach (var condition in info.Items[i].Conditions)
                    {
                        if (condition is ConditionMoveTo)
                        {
                            ConditionMoveTo moveTo = condition as ConditionMoveTo;
                            if (!dataManager.currMap.Equals(moveTo.TargetMap))
                            {
                                continue;
                            }

                            Vector3Int? pos = dataManager.Map.currMapManager.mapKeyPosManager
                                .GetTargetPos(moveTo.TargetPos)?.mapPos;

                            if (!pos.HasValue)
                            {
                                continue;
                            }

                            if (!moveListeners.ContainsKey(moveTo.TargetPos))
                            {
                                continue;
                            }

                            if (!moveListeners[moveTo.TargetPos].Contains(playerQuest.Quest))
                            {
                                continue;
                            }

                            moveListeners[moveTo.TargetPos].Remove(playerQuest.Quest);
                        }

                        if (condition is ConditionTalkToNpc)
                        {
                            ConditionTalkToNpc talkToNpc = condition as ConditionTalkToNpc;
                            if (talkToNpcConditions.ContainsKey(talkToNpc.TargetNpc.TargetMap) &&
                                talkToNpcConditions[talkToNpc.TargetNpc.TargetMap]
                                    .ContainsKey(talkToNpc.TargetNpc.Npc) &&
                                talkToNpcConditions[talkToNpc.TargetNpc.TargetMap][talkToNpc.TargetNpc.Npc].ContainsKey(
                                    playerQuest.Quest))
                            {
                                talkToNpcConditions[talkToNpc.TargetNpc.TargetMap][talkToNpc.TargetNpc.Npc]
                                    .Remove(playerQuest.Quest);
                            }
                        }
                    }
                }
            }
        }
        else
        {
            // Completed but unrewarded: a move-to submission on the current map registers the
            // quest at the target cell, so reaching it opens the submission dialog.
            if (info.QuestSubmission is SubmissionMoveTo)
            {
                SubmissionMoveTo moveTo = info.QuestSubmission as SubmissionMoveTo;
                if (moveTo.TargetMap.Equals(dataManager.currMap))
                {
                    MapKeyPosContrl keyPosContrl = dataManager.Map.currMapManager.mapKeyPosManager
                        .GetTargetPos(moveTo.TargetPos);
                    Vector3Int? pos = keyPosContrl?.mapPos;
                    bool isArea = keyPosContrl != null && keyPosContrl.BlockInfo.IsArea;
                    if (pos.HasValue)
                    {
                        // The callback is added when the cell has no list or an empty one.
                        // Otherwise it is added only if DataManager reports no event there.
                        if (!moveSubmissionListeners.ContainsKey(pos.Value) ||
                            moveSubmissionListeners[pos.Value].Count <= 0)
                        {
                            if (!moveSubmissionListeners.ContainsKey(pos.Value))
                            {
                                moveSubmissionListeners.Add(pos.Value, new List<string>());
                            }

                            // The lambda captures pos and isArea, so the callback always checks
                            // the cell it was registered for.
                            dataManager.AddMapPosEvent(pos.Value, () => { return CheckQuestMoveSubmission(pos.Value, isArea); }, isArea);
                        }
                        else
                        {
                            if (!dataManager.HasMapPosEvent(moveTo.TargetMap, pos.Value))
                            {
                                dataManager.AddMapPosEvent(pos.Value, () =>
                                {
                                    return CheckQuestMoveSubmission(pos.Value, isArea);
                                }, isArea);
                            }
                        }

                        moveSubmissionListeners[pos.Value].Add(playerQuest.Quest);
                    }
                }
            }
        }
    }

    private bool CheckQuestMove(string keyPos)
    {
        // Returns true only when at least one quest waits on this key position, after DataManager
        // finishes the move condition.
        if (!moveListeners.ContainsKey(keyPos))
        {
            return false;
        }

        if (moveListeners[keyPos].Count > 0)
        {
            dataManager.FinishQuestMoveCondition(keyPos);
            return true;
        }

        return false;
    }

    private bool CheckQuestMoveSubmission(Vector3Int pos, bool isArea = false)
    {
        if (!moveSubmissionListeners.ContainsKey(pos))
        {
            return false;
        }

        // Walks from the end so removing rewarded quests does not shift entries not yet visited.
        for (int i = moveSubmissionListeners[pos].Count - 1; i >= 0; i--)
        {
            string questKey = moveSubmissionListeners[pos][i];
            PlayerQuest playerQuest = GetQuestData(questKey);
            // The first unrewarded quest found ends the scan with true. When its submission is a
            // move-to, the same cell's callback is registered again while listeners remain, and
            // the submission dialog is shown. It also returns true when the quest's config is
            // missing or its submission is of another kind.
            if (playerQuest != null && !playerQuest.IsGetReward)
            {
                var quest = playerQuest.GetQuestObject();
                if (quest != null)
                {
                    var moveTo = quest.QuestSubmission as SubmissionMoveTo;
                    if (moveTo != null)
                    {
                        if (moveSubmissionListeners[pos].Count > 0)
                        {
                            dataManager.AddMapPosEvent(pos, () => { return CheckQuestMoveSubmission(pos, isArea); }, isArea);
                        }

                        UIManager.Instance.Show(ZalreRenPanel.TalkPanel.Name,
                            new OpenParam() { dialogBase = moveTo.GetDialogObject() });
                        return true;
                    }
                }

                return true;
            }

            // Rewarded move-to quests are dropped from the cell. For example, with [A rewarded, B
            // unrewarded], B's dialog is shown and A stays. Once B is also rewarded, both are
            // removed and the method returns false.
            if (playerQuest != null && playerQuest.IsGetReward)
            {
                var quest = playerQuest.GetQuestObject();
                if (quest != null && quest.QuestSubmission is SubmissionMoveTo)
                {
                    if (moveSubmissionListeners[pos].Contains(questKey))
                    {
                        moveSubmissionListeners[pos].Remove(questKey);
                    }
                }
            }
        }

        return false;
    }

    public void OnQuestFinish(PlayerQuest playerQuest)
    {
        // Incomplete quests are ignored, so neither the merge nor the completion tip happens.
        if (!playerQuest.GetIsCompleted())
        {
            return;
        }

        UpdateQuest(playerQuest);

        var info = playerQuest.GetQuestObject();
        if (info.Type != QuestType.Tutorial)
        {
            // The tip is built from the type's configured name plus the quest title. Tutorial
            // quests get no tip.
            TipMgr.ShowMsg(QuestTypeConst.GetInfo(info.Type).Name + "《" + info.Title + "》完成");
        }
    }

    public List<PlayerQuest> GetQuestListByType(QuestType type, bool isIng = false)
    {
        // Side also includes SpSide quests, returned in a new concatenated list. For example, 2
        // Side and 1 SpSide give 3 entries. Other types return the stored bucket itself when isIng
        // is false.
        if (_data.ContainsKey(type) || (type == QuestType.Side && _data.ContainsKey(QuestType.SpSide)))
        {
            if (type == QuestType.Side && _data.ContainsKey(QuestType.SpSide))
            {
                var list = _data.ContainsKey(type) ? _data[type] : new List<PlayerQuest>();
                list = list.Concat(_data[QuestType.SpSide]).ToList();
                if (!isIng)
                {
                    return list;
                }

                // isIng keeps only quests whose reward has not been taken, including completed
                // ones awaiting reward.
                return list.FindAll((o) => !            o.IsGetReward);
            }

            if (!isIng)
            {
                return _data[type];
            }


            return _data[type].FindAll((o) => !o.IsGetReward);
        }

        return new List<PlayerQuest>();
    }

    public List<string> GetSectHasQuestListByType(SectQustSubType subType)
    {
        List<string> quests = new List<string>();
        // Keys from the cache with no QuestInfo config, or with no SectQuestExInfo, are skipped.
        foreach (var questKey in dataManager.dataCache.Data.SectHasQuests)
        {
            var quest = DataStorage.GetObject<QuestInfo>(questKey);
            if (quest?.ExInfo is SectQuestExInfo extra && extra.SubType == subType)
            {
                quests.Add(questKey);
            }
        }

        return quests;
    }

    /// <summary>
    /// 获取玩家已有任务类型列表
    /// </summary>
    /// <returns></returns>
    public List<QuestTypeItemVO> GetQuestTypeList()
    {
        // One entry per type held. Tutorial is left out, and Side and SpSide collapse into a
        // single Side entry. Entries are ordered by each type's SortIndex when the config exists.
        List<QuestTypeItemVO> list = new List<QuestTypeItemVO>();
        if (_data == null)
        {
            return list;
        }

        foreach (var key in _data.Keys)
        {
            if (key == QuestType.Tutorial)
            {
                continue;
            }

            if (key == QuestType.SpSide || key == QuestType.Side)
            {
                if (list.Find((o) => o.type == QuestType.Side) == null)
                {
                    list.Add(new QuestTypeItemVO() { type = QuestType.Side });
                }

                continue;
            }

            list.Add(new QuestTypeItemVO() { type = key });
        }

        if (QuestTypeConst != null)
        {
            list.Sort((a, b) => QuestTypeConst.GetInfo(a.type).SortIndex.CompareTo(QuestTypeConst.GetInfo(b.type).SortIndex));
        }

        return list;
    }

    /// <summary>
    /// 获取玩家已有门派任务类型列表
    /// </summary>
    /// <returns></returns>
    public List<SectQuestTypeItemVO> GetSectQuestTypeList()
    {
        List<SectQuestTypeItemVO> list = new List<SectQuestTypeItemVO>();
        // A subtype is listed only if at least one of the player's sect quests has it, so each
        // subtype re-scans the cached sect quest keys.
        foreach (SectQustSubType subType in Enums.GetValues<SectQustSubType>())
        {
            if (GetSectHasQuestListByType(subType).Count > 0)
            {
                list.Add(new SectQuestTypeItemVO() { type = subType });
            }
        }

        return list;
    }

    public void AddQuestCheck(string questKey)
    {
        // A null list or a key already present leaves the queue unchanged.
        if (checkQuests != null && !checkQuests.Contains(questKey))
        {
            checkQuests.Add(questKey);
        }
    }

    public List<string> GetNeedCheckList()
    {
        return checkQuests ?? new List<string>();
    }

    public void SetCanQuests(List<string> quests)
    {
        // The given list is stored as is, then listeners are told the unlocked quests changed.
        canQuests = quests;
        Rexes.UpdateUnLockQuests.Invoke(new Future<EmptyResult>());
    }

    public bool IsCan(string questKey)
    {
        if (canQuests == null)
        {
            return false;
        }

        // A quest counts as available only when listed and not in progress. A quest with no player
        // record is not in progress.
        return canQuests.Contains(questKey) && !IsIng(questKey);
    }

    /// <summary>
    /// 获取任务数据
    /// </summary>
    /// <param name="questKey"></param>
    /// <returns></returns>
    public PlayerQuest GetQuestData(string questKey)
    {
        // The bucket comes from the quest's configured type, so a key with no QuestInfo config
        // returns null even if stored data exists.
        QuestInfo info = DataStorage.GetObject<QuestInfo>(questKey);
        if (_data == null || info == null || !_data.ContainsKey(info.Type))
        {
            return null;
        }

        return _data[info.Type].Find((o) => o.Quest.Equals(questKey));
    }

    public bool IsCanReward(string questKey)
    {
        PlayerQuest data = GetQuestData(questKey);
        if (data == null)
        {
            return false;
        }

        // True only when completed and not yet rewarded, which is state 2 of GetQuestState.
        return data.GetIsCompleted() && !data.IsGetReward;
    }

    /// <summary>
    /// 是否有进行中的任务
    /// </summary>
    /// <param name="questKey"></param>
    public bool IsIng(string questKey)
    {
        PlayerQuest data = GetQuestData(questKey);
        if (data == null)
        {
            return false;
        }

        // Completed quests are not in progress, whether or not their reward is taken.
        return !data.GetIsCompleted();
    }

    public Dictionary<string, DialogBase> GetNpcQuestTalk(string mapKey, string npcKey)
    {
        // Returns the stored inner map of quest key to dialog, or null when the map or NPC has no
        // entries.
        if (talkToNpcConditions.ContainsKey(mapKey) && talkToNpcConditions[mapKey].ContainsKey(npcKey))
        {
            return talkToNpcConditions[mapKey][npcKey];
        }

        return null;
    }

    /// <summary>
    /// 获取任务追踪列表
    /// </summary>
    /// <returns></returns>
    public List<PlayerQuest> GetQuestTraceList()
    {
        // Returns the live list, which UpdateQuestTrace clears and refills in place.
        return questTraceList;
    }

    /// <summary>
    /// 刷新任务追踪列表
    /// </summary>
    public void UpdateQuestTrace()
    {
        // Collects traced, unrewarded quests from every type.
        questTraceList.Clear();

        foreach (List<PlayerQuest> quests in _data.Values)
        {
            List<PlayerQuest> list = quests.FindAll((o) => o.IsTrace && !o.IsGetReward);
            questTraceList.AddRange(list);
        }

        // Over the cap, the first non-main quest is handed to RemoveQuestTrace and the method
        // returns without raising QuestTraceUpdate. For example, traced Main, Main, Side, Daily
        // removes Side. If all traced quests are main, the list is kept over the cap and the
        // update is raised.
        if (questTraceList.Count > QuestTraceMax)
        {
            for (int i = 0; i < questTraceList.Count; i++)
            {
                if (questTraceList[i].GetQuestObject().Type != QuestType.Main)
                {
                    dataManager.RemoveQuestTrace(questTraceList[i]);
                    return;
                }
            }
        }

        Rexes.QuestTraceUpdate.Invoke(new Future<EmptyResult>());
    }

    /// <summary>
    /// 获取任务显示状态
    /// </summary>
    /// <param name="questKey"></param>
    /// <returns></returns>
    public int GetQuestState(string questKey)
    {
        // 0 means no player data, 1 in progress, 2 completed with reward pending, 3 reward taken.
        PlayerQuest quest = GetQuestData(questKey);
        if (quest == null)
        {
            return 0;
        }

        if (!quest.GetIsCompleted())
        {
            return 1;
        }

        if (!quest.IsGetReward)
        {
            return 2;
        }

        return 3;
    }
}
