/*
 * Keeps the client-side state for characters, talents, skills, stamina and quests in step with the
 * server. Sets such as _talents, _skill and _gameSystems mirror lists in dataCache.Data, and the
 * Add methods write to both only when the set accepts a new key. CheckQuestGetReward registers
 * quest keys into per-map dictionaries keyed by position or NPC. GetSubmissionMoveTo and
 * GetSubmissionNpc read those entries for the current map and prune them. Update only advances
 * timers until init has set _isInit; after that it also queues a tick each frame. Server requests
 * go through model senders with reliable ordered delivery on the request/response channel, and
 * their replies arrive through future callbacks.
 */
using static GSdk;
using DG.Tweening;
using Newtonsoft.Json;
using ZalreRen;
using ZalreRen.ClientHelper;
using ZalreRen.Helpers;
using ZalreRen.Models.BattleModels;
using ZalreRen.Models.CityModel;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.MapModels;
using ZalreRen.Models.QuestModels;
using ZalreRen.Models.RefineEffectModel;
using ZalreRen.Models.TalentModels;
using ZalreRen.Models.ViewModels;
using ZalreRen.Models.ZoneModel;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;

public partial class DataManager : Melvitor.UnityRex.RexSubSystem
{
    /// <summary>
    /// Shows the win or loss dialog, if the zone defines one, and then logs skill experience gains.
    /// For each hp entry that resolves to a player character, it builds one message that starts
    /// with the character's name and appends a line for each skill with positive experience.
    /// </summary>
    private void OnFightEndCall(ZoneInfo FbInfo, bool isWin, List<UnitHp> hps)
    {
        LogHelperClient.Log("FightEndCall");

        // The branches exclusive: a win with no win dialog shows nothing, because the loss branch
        // requires !isWin.
        if (isWin && FbInfo.GetWinDialogObject() != null)
        {
            UIManager.Instance.Show(ZalreRenPanel.TalkPanel.Name, new() { dialogBase = FbInfo.GetWinDialogObject() });
        }
        else if (!isWin && FbInfo.GetLostDialogObject() != null)
        {
            UIManager.Instance.Show(ZalreRenPanel.TalkPanel.Name, new() { dialogBase = FbInfo.GetLostDialogObject() });
        }

        for (int i = 0; i < hps.Count; i++)
        {
            string RoleKey = hps[i].Id;
            var CharacterItem = this.GetPlayerCharacter(RoleKey);
            if (CharacterItem != null)
            {
                string msg = "";
                // The main character is named with PlayerName rather than the name in its info
                // object.
                if (RoleKey == dataCache.Data.Charater.Info)
                {
                    msg = dataCache.Data.PlayerName;
                }
                else
                {
                    msg = CharacterItem.GetInfoObject().BaseInfo.Name;
                }

                // A character whose entries all have zero experience produces no message. For
                // example, entries with Exp 0 and 15 append one line, so the message is shown.
                bool isGiveMsg = false;
                for (int j = 0; j < hps[i].Exp.Count; j++)
                {
                    if (hps[i].Exp[j].Exp > 0)
                    {
                        SkillInfo skillInfo = Melvitor.DataStorage.GetObject<SkillInfo>(hps[i].Exp[j].Skill);
                        msg += $"{skillInfo.Name}功法战斗经验 +{hps[i].Exp[j].Exp}。";
                        isGiveMsg = true;
                    }
                }
                if (isGiveMsg)
                {
                    TipMgr.ShowLogMsg(msg);
                }
            }
        }
    }

    /// <summary>
    /// Repeated calls do nothing once _isInit is set. The flag is set last, so if any step throws,
    /// Update keeps skipping its tick.
    /// </summary>
    public void init()
    {
        if (_isInit) return;

        Statistic.InitSDK(IsOnStatisticSdk);

        AreaId = 1;//当前默认为1服

        // The bag containers are created before _newBag.init and the subsystem InitData calls,
        // which receive this manager.
        _newBag = new NewBagData();
        _mailBag = new MailBagData();
        _bagWarehouse = new BagWarehouse();

        _newBag.init();
        var gameConfig = Get<GameConfigInfo>();
        _mapData.Init();

        Fight.Init();

        Guide.InitData(this);
        HelpManualData.InitData(this);
        onHookDispatchData.InitData(this);
        activityValendarData.InitData(this);
        prosperousData.InitData(this);
        _isInit = true;
    }

    // Update is called once per frame
    void Update()
    {
        // Timers advance even before init, because this line runs ahead of the _isInit check.
        TimerHelper.Update();
        if (!_isInit) return;

        // A new closure is queued every frame, and Time.deltaTime is read when the tick runs, not
        // when it is queued.
        Get<TickMgr>().AddTick(() =>
        {
            float deltaTimer = Time.deltaTime;
            UpdateLimitItemUpdateCd(deltaTimer);
            PushStaminaCost(deltaTimer);
        });
    }

    public Melvitor.RemoteDateTime getServerTime()
    {
        return Get<IZalreRenClient>().ServerTime;
    }

    public long ServerTimeStamp
    {
        // Converted on every read from the client's remote clock, with no caching.
        get
        { return ZalreRen.Helpers.TimeHelper.DateTimeToTimeStamp(getServerTime().RemoteNow); }
    }

    /// <summary>
    /// Waits one second and then checks city quests once; it does not loop.
    /// </summary>
    IEnumerator OnUpdateActionPoint()
    {
        yield return new WaitForSeconds(1);
        CheckCityQuests();
    }

    //检查城池任务是否超时
    void CheckCityQuests()
    {
        // A city is listed when any of its quests has EndTime at or below CurrentAP. For example,
        // quests ending at 5 and 8 with CurrentAP 10 add the city once, because of the break.
        List<PlayerCityItem> citys = dataCache.Data.Citys;
        List<string> cityTimeOuts = new List<string>();
        for (int i = 0; i < citys.Count; i++)
        {
            PlayerCityItem city = citys[i];
            for (int j = 0; j < city.Quests.Count; j++)
            {
                if (city.Quests[j].EndTime <= this.dataCache.Data.CurrentAP)
                {
                    cityTimeOuts.Add(city.Info);
                    break;
                }
            }
        }
        // No request is sent when no city has timed out.
        if (cityTimeOuts.Count > 0)
        {
            Get<QuestModelSender>().SendCityQuestTimeOut(new CityQuestTimeOut()
            {
                City = cityTimeOuts
            }, Melvitor.Networking.NetworkDeliveryMethods.ReliableOrderedWithRepeats,
            (int)Share.Networking.NetworkChannels.RequestResponse)
            .OnResult((CityQuestTimeOutResult result) => {
                List<PlayerBountyQuest> quests = result.Quests;
                for (int i = 0; i < quests.Count; i++)
                {
                    // The tip config is looked up once per returned quest. If it is missing, no
                    // tips are shown.
                    MsgTipLogInfo msgTipLogInfo = Melvitor.DataStorage.GetObject<MsgTipLogInfo>("MsgConfig.MsgTipLog_CityQuestTimeOut");
                    if (msgTipLogInfo != null)
                    {
                        PlayerBountyQuest quest = quests[i];
                        // Only quests still found in the player's quest list produce a tip.
                        if (dataCache.Data.Quests.Find(o => o.Quest.Equals(quest.Quest)) != null)
                        {
                            // A null name or title is formatted as an empty string by
                            // string.Format.
                            string cityName = quest.GetCityObject()?.Name;
                            string questName = quest.GetQuestObject()?.Title;
                            TipMgr.ShowLogMsg(string.Format(msgTipLogInfo.Desc, cityName, questName));
                        }
                    }
                }
            });
        }
    }

    /// <summary>
    /// Equal values count as enough: a stamina of 5 against a cost of 5 returns true.
    /// </summary>
    public bool IsStaminaEnough(int costStamina)
    {
        if (dataCache.Data.Stamina.Value < costStamina)
        {
            return false;
        }
        return true;
    }


    public bool IsStaminaEnough(StaminaCostType type)
    {

        // Only the first config of the type is used; if none exists, the result is false.
        List<StaminaCostConfigInfo> configs = GameConfigInfo.Default.StaminaCostInfo.Where(o => o.Type == type).ToList<StaminaCostConfigInfo>();
        if (configs != null && configs.Count > 0)
        {
            StaminaCostConfigInfo config = configs[0];
            return IsStaminaEnough(config.GetCostValue(dataCache));
        }

        return false;
    }
    /// <summary>
    /// Returns the index of the first step that stamina cannot pay for. Steps are free until
    /// StaminaSteps + i reaches the Move config's Value, and each step from there adds one to the
    /// required cost. A result of 0 means no step is short, no config exists, or steps &lt;= 0.
    /// </summary>
    public int GetMoveSteps(int steps)
    {
        if (steps <= 0)
        {
            return 0;
        }
        StaminaCostConfigInfo config = GameConfigInfo.Default.StaminaCostInfo.Find(o => o.Type == StaminaCostType.Move);
        if(config != null)
        {
            int val = config.Value;
            int count = 0;
            for(int i=0;i< steps; i++)
            {
                // Trace with StaminaSteps 3, Value 5, steps 4 and Stamina 1: i=2 needs 1, which is
                // enough; i=3 needs 2, so the method returns 3.
                if ((dataCache.Data.StaminaSteps + i) >= (val))
                {
                    count += 1;
                    if(!IsStaminaEnough(count))
                    {
                        return i;
                    }
                }
            }
            return 0;
        }
        return 0;
    }

    /// <summary>
    /// The cost is the config's GetCostValue times count. A missing config counts as not enough,
    /// and it also shows the tip when isShowTip is true.
    /// </summary>
    public bool StaminaEnough(StaminaCostType staminaCostType, int count = 1, bool isShowTip = false)
    {
        bool res = false;
        StaminaCostConfigInfo config = GameConfigInfo.Default.StaminaCostInfo.Find(o => o.Type == staminaCostType);
        if (config != null)
        {
            StaminaCostConfigInfo item = config;
            res = IsStaminaEnough(item.GetCostValue(dataCache) * count);
        }
        if (!res && isShowTip)
        {
            TipMgr.ShowMsg("体力不足~!");
        }
        return res;
    }

    public static string formatMoneyString(float number, bool showFloat = true, int floatNum = 2)
    {
        // 小于1W的时候显示什么
        if (number <= 0)
            return "0";
        // Values below 10000 are rounded up and shown without a suffix, so 1234.2 shows as "1235".
        // The K suffix starts at 10000: 25000 gives "25.00K", or "25K" when showFloat is false.
        if (number < 10000)
            return Mathf.Ceil(number).ToString();

        // 小于1000W的时候显示什么
        if (number < 10000000)
            return string.Format("{0}K", (number / 1000.0f).ToString("f" + (showFloat ? floatNum : 0).ToString()));

        // 小于10亿的时候显示什么
        if (number < 1000000000)
            return string.Format("{0}M", (number / 1000000.0f).ToString("f" + (showFloat ? floatNum : 0).ToString()));

        // 小于1万亿的时候显示什么
        if (number < 1000000000000)
            return string.Format("{0}B", (number / 1000000000.0f).ToString("f" + (showFloat ? floatNum : 0).ToString()));

        // 小于1000万亿的时候显示什么
        if (number < 1000000000000000)
            return string.Format("{0}T", (number / 1000000000000.0f).ToString("f" + (showFloat ? floatNum : 0).ToString()));

        // 大于1000万亿
        return string.Format("{0}Q", (number / 1000000000000000.0f).ToString("f" + (showFloat ? floatNum : 0).ToString()));
    }

    public void AddMsg(string msg)
    {
        msgList.Add(msg);
        // Only the last GameMsgLimit entries are kept. Once the log is full, the trim drops the
        // oldest lines.
        if (msgList.Count > GameConfigInfo.Default.GameMsgLimit)
            msgList.RemoveRange(0, msgList.Count - GameConfigInfo.Default.GameMsgLimit);
        // Listeners are notified after the trim. For example, with a limit of 50 and 51 entries,
        // RemoveRange(0, 1) drops the first line.
        Rexes.MsgUpdate.Invoke(new Melvitor.Future<Melvitor.EmptyResult>());
    }

    public string GetMsg()
    {
        // Joins the lines with newlines and no trailing newline; an empty log gives "".
        string txt = "";
        for (int i = 0; i < msgList.Count; i++)
        {
            if (i > 0)
                txt += "\n";
            txt += msgList[i];
        }
        return txt;
    }

    public PlayerCharacterItem GetPlayerCharacterByMain()
    {
        return this.dataCache.Data.Charater;
    }

    /// <summary>
    /// Null or empty keys give null. The main character is matched by its Info key; any other key
    /// falls back to roleData.
    /// </summary>
    public PlayerCharacterItem GetPlayerCharacter(string key)
    {
        if (key == null || key.Length <= 0)
            return null;

        if (key.Equals(dataCache.Data.Charater.Info))
            return this.dataCache.Data.Charater;

        return GetCharacter(key);
    }

    /// <summary>
    /// Matches by substring and tests "QiuZi" first, so an id containing both strings gives 1; no
    /// match gives 0.
    /// </summary>
    public int GetPlayerCharacterIdNoById(string RoleId)
    {
        if (RoleId.Contains("QiuZi"))
        {
            return 1;

        }
        else if (RoleId.Contains("ShengQiuYu"))
        {
            return 2;
        }
        else
        {
            return 0;
        }
    }

    PlayerCharacterItem GetCharacter(string key)
    {
        if (roleData.ContainsKey(key))
            return roleData[key];
        return null;
    }
    /// <summary>
    /// Found characters are returned in key order, and missing ones are skipped.
    /// </summary>
    public List<PlayerCharacterItem> GetPlayerCharacters(List<string> keys, bool isFull = false)
    {
        List<PlayerCharacterItem> roles = new List<PlayerCharacterItem>();
        bool isUpRole = false;
        foreach (var v in keys)
        {
            PlayerCharacterItem role = GetPlayerCharacter(v);
            if (role == null)
            {
                isUpRole = true;
            }
            else
            {
                roles.Add(role);
            }
        }

        // With isFull, one missing key makes the method request info for the whole key list. The
        // list is returned without waiting, so this call still lacks the missing characters.
        if (isUpRole && isFull)
        {
            Get<CoreModelSender>().SendGenCharactersInfo(new GenCharactersInfo() { Characters = keys }, Melvitor.Networking.NetworkDeliveryMethods.ReliableOrderedWithRepeats, (int)Share.Networking.NetworkChannels.RequestResponse);
        }
        return roles;
    }

    public List<PlayerCharacterItem> GetMyPlayerList()
    {
        return GetPlayerCharacters(dataCache.Data.PlayerCharacters, true);
    }

    public List<PlayerCharacterItem> GetApcPlayerList()
    {
        return GetPlayerCharacters(dataCache.Data.AssistPlayerCharacters, true);
    }

    /// <summary>
    /// Chooses the attributes by the runtime type of ExInfo. Main and date characters use the first
    /// DynamicAttr entry, or a new empty one. NPCs use level 0, and partners use the character's
    /// Lv. A null or other ExInfo type gives null.
    /// </summary>
    public CharacterDynamicAttr GetDynamicAttr(PlayerCharacterItem character)
    {
        if (character?.GetInfoObject() == null)
        {
            return null;
        }

        CharacterBaseInfo baseInfo = character.GetInfoObject().BaseInfo;
        CharacterExInfo exInfo = character.GetInfoObject().ExInfo;

        switch (exInfo)
        {
            case MainPlayerExInfo:
                {
                    if (baseInfo.DynamicAttr.Count > 0)
                    {
                        //  没有Domain没有下一级 返回当前
                        return baseInfo.DynamicAttr[0];
                    }
                    else
                    {
                        return new();
                    }

                }
            case NpcCharacterExInfo:
                {
                    NpcCharacterExInfo item = exInfo as NpcCharacterExInfo;
                    return item.GetCurrCharacterDynamicAttr(baseInfo, 0);
                }

            case PartnerCharacterExInfo:
                {
                    PartnerCharacterExInfo item = exInfo as PartnerCharacterExInfo;
                    int currLv = character.Lv;
                    return item.GetCurrCharacterDynamicAttr(baseInfo, currLv);
                }
            case DateCharacterExInfo:
                {
                    if (baseInfo.DynamicAttr.Count > 0)
                    {
                        //  没有Domain没有下一级 返回当前
                        return baseInfo.DynamicAttr[0];
                    }
                    else
                    {
                        return new();
                    }

                }
        }
        return null;
    }

    /// <summary>
    /// Matches the item overload, except that partner characters give null, because no character
    /// level is passed in.
    /// </summary>
    public CharacterDynamicAttr GetDynamicAttr(CharacterInfo characterInfo)
    {
        if (characterInfo == null)
        {
            return null;
        }

        CharacterBaseInfo baseInfo = characterInfo.BaseInfo;
        CharacterExInfo exInfo = characterInfo.ExInfo;

        switch (exInfo)
        {
            case MainPlayerExInfo:
                {
                    if (baseInfo.DynamicAttr.Count > 0)
                    {
                        //  没有Domain没有下一级 返回当前
                        return baseInfo.DynamicAttr[0];
                    }
                    else
                    {
                        return new();
                    }

                }
            case NpcCharacterExInfo:
                {
                    NpcCharacterExInfo item = exInfo as NpcCharacterExInfo;
                    return item.GetCurrCharacterDynamicAttr(baseInfo, 0);
                }

            case PartnerCharacterExInfo:
                {
                    return null;
                }
            case DateCharacterExInfo:
                {
                    if (baseInfo.DynamicAttr.Count > 0)
                    {
                        //  没有Domain没有下一级 返回当前
                        return baseInfo.DynamicAttr[0];
                    }
                    else
                    {
                        return new();
                    }

                }
        }

        return null;
    }

    /// <summary>
    /// Dequeue consumes the action, so each queued action is returned once; an emptied queue
    /// gives none (the NPC's own talk then shows).
    /// </summary>
    public System.Action GetTargetNpcAction(string npcKey)
    {


        // Gives null when the current map has no entry, the NPC has no queue, or the queue is
        // empty.
        if (TargetNpcAction.ContainsKey(this.currMap))
        {
            if (TargetNpcAction[currMap].ContainsKey(npcKey) && TargetNpcAction[currMap][npcKey].Count > 0)
            {
                return TargetNpcAction[currMap][npcKey].Dequeue();
            }
        }
        return null;
    }

    public bool ContainsTalent(string talent)
    {
        // An empty talent counts as owned, so a talent with no precondition passes
        // ContainsTalentPrecondition.
        if (string.IsNullOrEmpty(talent))
            return true;
        return _talents.Contains(talent);
    }

    public bool IsUnlockTalent(string talent)
    {
        if (string.IsNullOrEmpty(talent))
        {
            return true;
        }
        // Checks the permanent unlock list in dataCache, not the _talents set.
        return dataCache.Data.UnlockTalents.Contains(talent);
    }


    /// <summary>
    /// 检查当前天赋前置是否解锁
    /// </summary>
    /// <param name="talent"></param>
    /// <returns></returns>
    public bool ContainsTalentPrecondition(string talent)
    {
        string pre = this.dataCache.GetPrecondition(talent);
        return ContainsTalent(pre);
    }

    /// <summary>
    /// 检查当前天赋 突破等级是否到达指定的境界
    /// </summary>
    public bool IsTalentRealm(string talent)
    {
        // An unknown talent key gives false. Otherwise the main character's BreakLv must be at
        // least RealmLimit: BreakLv 3 against a limit of 3 passes.
        TalentInfo talentInfo = Melvitor.DataStorage.GetObject<TalentInfo>(talent);
        if (null == talentInfo)
        {
            return false;
        }
        if (this.GetPlayerCharacter(this.dataCache.Data.Charater.Info).BreakLv < talentInfo.RealmLimit)
            return false;

        return true;
    }


    protected bool AddTalent(string talent)
    {
        // The set rejects duplicates first, so the dataCache list gets the talent only once.
        if (_talents.Add(talent))
        {
            this.dataCache.Data.Talents.Add(talent);
            //UI界面更新放在调用方
            return true;
        }
        return false;
    }

    /// <summary>
    /// 增加永久解锁的天赋
    /// </summary>
    /// <param name="talent"></param>
    public void AddUnlockTalent(string talent)
    {
        // Has no duplicate check, so each call appends another entry.
        this.dataCache.Data.UnlockTalents.Add(talent);
    }


    protected bool OpenSystem(GameSystemType systemType)
    {
        // The same set-first pattern as AddTalent keeps _gameSystems and the cached list in step.
        if (_gameSystems.Add(systemType))
        {
            dataCache.Data.GameSystems.Add(systemType);
            return true;
        }
        return false;
    }
    public bool ContainsSystem(GameSystemType systemType)
    {
        // None never counts as an open system.
        if (systemType == GameSystemType.None)
            return false;
        return _gameSystems.Contains(systemType);
    }

    public bool IsQuestTrace(PlayerQuest quest)
    {
        if (quest == null) { return false; }
        return quest.IsTrace;
    }

    /// <summary>
    /// A null quest gives false. An already traced quest only raises QuestTraceUpdate, with no
    /// request. Otherwise the flag is set locally right after sending, without waiting for the
    /// reply, and then the trace list is refreshed.
    /// </summary>
    public bool SetQuestTrace(PlayerQuest quest)
    {
        if (quest == null)
        {
            return false;
        }
        if (IsQuestTrace(quest))
        {
            Rexes.QuestTraceUpdate.Invoke(new Melvitor.Future<Melvitor.EmptyResult>());
            return true;
        }

        Get<QuestModelSender>().SendSetQuestTrace(new SetQuestTrace()
        {
            Quest = quest.Quest,
            IsTrace = true
        }, Melvitor.Networking.NetworkDeliveryMethods.ReliableOrderedWithRepeats,
            (int)Share.Networking.NetworkChannels.RequestResponse);

        quest.IsTrace = true;

        Task.UpdateQuestTrace();
        return true;
    }

    /// <summary>
    /// The quest must not be null. The request is sent even when the quest is not traced.
    /// </summary>
    public void RemoveQuestTrace(PlayerQuest quest)
    {
        quest.IsTrace = false;

        Get<QuestModelSender>().SendSetQuestTrace(new SetQuestTrace()
        {
            Quest = quest.Quest,
            IsTrace = false
        }, Melvitor.Networking.NetworkDeliveryMethods.ReliableOrderedWithRepeats,
            (int)Share.Networking.NetworkChannels.RequestResponse);

        Task.UpdateQuestTrace();
    }

    public List<PlayerQuest> GetQuestTraceList()
    {
        return Task.GetQuestTraceList();
    }

    public void CheckQuestsNow()
    {
        // The list is taken now, while the request goes out 0.5 seconds later through a DOTween
        // delayed call. Quests added in between are not included.
        List<string> list = Task.GetNeedCheckList();
        DOVirtual.DelayedCall(0.5f, () =>
        {
            var future = Get<QuestModelSender>().SendCheckQuestCan(new CheckQuestCan() { Quest = list },
                Melvitor.Networking.NetworkDeliveryMethods.ReliableOrderedWithRepeats,
                (int)Share.Networking.NetworkChannels.RequestResponse);
            future.OnResult(o =>
            {
                Task.SetCanQuests(o.Quest);
            });
        });
    }

    public void CheckQuestGetReward(PlayerQuest Quest)
    {
        // Does nothing when no MapManager exists. Only completed quests whose reward has not been
        // taken are handled, and submission types not listed below are ignored.
        if (MapManager.Instance == null)
            return;
        QuestInfo info = Quest.GetQuestObject();
        if (Quest.GetIsCompleted() && !Quest.IsGetReward)
        {
            switch (info.QuestSubmission)
            {
                // Auto submission claims the reward at once and logs the pass to the server.
                case SubmissionAuto:
                    {
                        SendGetQuestReward(Quest.Quest);
                        SendMsgHelper.SendServerStateLog(ServerStateLogType.QuestPass, Quest.Quest);
                    }
                    break;
                case SubmissionAutoDialog submissionAutoDialog:
                    {
                        UIManager.Instance.Show(ZalreRenPanel.TalkPanel.Name, new() { dialogBase = submissionAutoDialog.GetDialogObject() });
                    }
                    break;
                case SubmissionMoveTo submissionMoveTo:
                    {
                        // Builds the map, then position, then quest-key nesting on demand; the
                        // IndexOf check stops a quest from being listed twice.
                        if (!SubmissionMoveToDic.ContainsKey(submissionMoveTo.TargetMap))
                        {
                            SubmissionMoveToDic.Add(submissionMoveTo.TargetMap, new Dictionary<string, List<string>>());
                        }
                        if (!SubmissionMoveToDic[submissionMoveTo.TargetMap].ContainsKey(submissionMoveTo.TargetPos))
                        {
                            SubmissionMoveToDic[submissionMoveTo.TargetMap].Add(submissionMoveTo.TargetPos, new List<string>());
                        }
                        if (SubmissionMoveToDic[submissionMoveTo.TargetMap][submissionMoveTo.TargetPos].IndexOf(Quest.Quest) < 0)
                        {
                            SubmissionMoveToDic[submissionMoveTo.TargetMap][submissionMoveTo.TargetPos].Add(Quest.Quest);
                        }
                    }
                    break;
                case SubmissionNpc submissionNpc:
                    {
                        if (!SubmissionNpcDic.ContainsKey(submissionNpc.TargetNpc.TargetMap))
                        {
                            SubmissionNpcDic.Add(submissionNpc.TargetNpc.TargetMap, new Dictionary<string, List<string>>());
                        }
                        // An NPC target with a null Npc is grouped under the key "underfine".
                        if (!SubmissionNpcDic[submissionNpc.TargetNpc.TargetMap].ContainsKey(submissionNpc.TargetNpc.Npc ?? "underfine"))
                        {
                            SubmissionNpcDic[submissionNpc.TargetNpc.TargetMap].Add(submissionNpc.TargetNpc.Npc ?? "underfine", new List<string>());
                        }
                        if (SubmissionNpcDic[submissionNpc.TargetNpc.TargetMap][submissionNpc.TargetNpc.Npc ?? "underfine"].IndexOf(Quest.Quest) < 0)
                        {
                            SubmissionNpcDic[submissionNpc.TargetNpc.TargetMap][submissionNpc.TargetNpc.Npc ?? "underfine"].Add(Quest.Quest);
                        }
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Looks only at the current map. Walking backwards lets RemoveAt drop quests that are gone or
    /// already rewarded without skipping entries. For example, [A, B, C] with B rewarded becomes
    /// [A, C] and returns A.
    /// </summary>
    public string GetSubmissionMoveTo(string posKey)
    {
        if (!SubmissionMoveToDic.ContainsKey(currMap))
            return null;
        if (!SubmissionMoveToDic[currMap].ContainsKey(posKey))
            return null;
        List<string> items = SubmissionMoveToDic[currMap][posKey];
        for (int i = items.Count - 1; i >= 0; i--)
        {
            PlayerQuest quest = Task.GetQuestData(items[i]);
            if (quest == null || quest.IsGetReward)
            {
                // This prunes the shared list in place, so later lookups skip the removed quests.
                items.RemoveAt(i);
            }
        }
        if (items.Count <= 0)
            return null;
        return items[0];
    }

    /// <summary>
    /// Follows the same pruning and earliest-first rule as GetSubmissionMoveTo, keyed by NPC.
    /// </summary>
    public string GetSubmissionNpc(string npc)
    {
        if (!SubmissionNpcDic.ContainsKey(currMap))
            return null;
        if (!SubmissionNpcDic[currMap].ContainsKey(npc))
            return null;
        List<string> items = SubmissionNpcDic[currMap][npc];
        for (int i = items.Count - 1; i >= 0; i--)
        {
            PlayerQuest quest = Task.GetQuestData(items[i]);
            if (quest == null || quest.IsGetReward)
            {
                items.RemoveAt(i);
            }
        }
        if (items.Count <= 0)
            return null;
        return items[0];
    }

    public void FinishQuestMoveCondition(string posKey)
    {
        // The move is reported only when the current map's position manager knows posKey.
        if (Map.currMapManager.mapKeyPosManager.GetTargetPos(posKey) != null)
        {
            Get<QuestModelSender>().SendFinishQuestMove(new FinishQuestMove()
            { Pos = posKey },
            Melvitor.Networking.NetworkDeliveryMethods.ReliableOrderedWithRepeats,
            (int)Share.Networking.NetworkChannels.RequestResponse);
        }
    }

    public PlayerAdventureEventItem GetAdventureEventItem(string eventKey)
    {
        // Returns the first event whose Info equals the key, or null.
        return dataCache.Data.AdventureEvents.Find(o => o.Info.Equals(eventKey));
    }

    public void SendGetQuestReward(string questKey, UnityAction succeedCallback = null, UnityAction failCallback = null,
        UnityAction notEnoughBagSpaceCallback = null)
    {
        // An unknown quest returns silently, and none of the callbacks run.
        PlayerQuest Quest = Task.GetQuestData(questKey);
        if (Quest == null)
            return;
        // Take-item submissions send no request here: the task bag panel receives the item,
        // quality, count and the three callbacks instead.
        if (Quest.GetQuestObject().QuestSubmission is SubmissionTakeItems)
        {
            SubmissionTakeItems SubmissionTakeItems = Quest.GetQuestObject().QuestSubmission as SubmissionTakeItems;

            UIManager.Instance.Show("Panel_TaskBag", new() { SelectTaskBagParam = new() { ExId = SubmissionTakeItems.TargetItem.GetItemObject().ExId, Quality = SubmissionTakeItems.TargetQuality, QuestKey = questKey, Count = SubmissionTakeItems.TargetItem.Count, succeedCallback = succeedCallback, failCallback = failCallback, notEnoughBagSpaceCallback = notEnoughBagSpaceCallback } });
            return;
        }

        var future = Get<QuestModelSender>().SendGetQuestReward(new GetQuestReward() { Quest = questKey },
            Melvitor.Networking.NetworkDeliveryMethods.ReliableOrderedWithRepeats,
            (int)Share.Networking.NetworkChannels.RequestResponse);

        future.OnResult(o => {
            succeedCallback?.Invoke();
        }).OnError(o => {
            failCallback?.Invoke();
            if (o.StatusCode.Equals(GameStatusCode.NotEnoughBagSpace) || o.StatusCode.Equals("NotEnoughBagSpace"))
            {
                // 如果是背包满了 可以有特殊处理
                notEnoughBagSpaceCallback?.Invoke();
                return;
            }
        });
    }
    protected bool AddSkill(string skill)
    {
        // Uses the same set-first pattern as AddTalent for skills.
        if (_skill.Add(skill))
        {
            dataCache.Data.Skills.Add(skill);
            return true;
        }
        return false;
    }


    /// <summary>
    /// 检查主角是否有该技能
    /// </summary>
    /// <param name="skill"></param>
    /// <returns></returns>
    public bool ContainsSkill(string skill)
    {
        // An empty skill gives false, unlike ContainsTalent, which treats an empty key as owned.
        if (string.IsNullOrEmpty(skill))
            return false;
        return _skill.Contains(skill);
    }

    public void UpdateSkillClock()
    {
        // Both collections are rebuilt from scratch on each call.
        skillClockItems.Clear();
        skillItemPlayerDic.Clear();
        foreach (var roleKey in dataCache.Data.PlayerCharacters)
        {
            var role = GetPlayerCharacter(roleKey);
            if (role != null)
            {
                foreach (var item in role.Skills)
                {
                    LogHelperClient.Log("SkillItem：" + item);
                    if (item != null)
                    {
                        LogHelperClient.Log("SkillItem Id：" + item.Item);
                    }
                    var skillEx = item.GetPropertiesExInfo<SkillEquipEffectExInfo>();
                    // A skill with inventory equip info but no effect info gets one attached with
                    // IsShowed true, so it is never queued below.
                    if (skillEx == null && item.GetPropertiesExInfo<SkillEquipInventoryExInfo>() != null)
                    {
                        EffectInfo effectInfo = new EffectInfo();
                        skillEx = new SkillEquipEffectExInfo();
                        effectInfo.ExInfo = skillEx;
                        skillEx.IsShowed = true;
                        effectInfo.IsAffix = false;
                        item.AddProperties(effectInfo, false);
                    }

                    // Only skills whose effect is not yet shown and that have level info, directly
                    // or through Xinfa, are queued along with their owner's key.
                    if (skillEx != null && !skillEx.IsShowed)
                    {
                        if (item.GetLvInfo() != null || item.GetLvInfoByXinfa() != null)
                        {
                            skillClockItems.Add(item);
                            this.skillItemPlayerDic.Add(item, role.Info);
                        }
                    }
                }
            }

            // This check sits inside the per-character loop, so it runs after each character while
            // the queue is not empty. Each time it schedules CheckSkillLvUp with a one-second
            // delay.
            if (skillClockItems.Count > 0)
            {
                this.berunCheckSkillLvUp = true;
                this.Invoke("CheckSkillLvUp", 1);
            }

            if (role != null)
            {
                // A pending break event with a dialog opens the break panel for that character.
                if (role.CurBreakEvent != null && role.CurBreakEvent.GetDialogObject() != null)
                {
                    UIManager.Instance.Show(ZalreRenPanel.BreakLvEventPanel.Name, new() { dialogBase = role.CurBreakEvent.GetDialogObject(), characterItem = role });
                }
            }
        }
    }
}
