/*
 * Builds and refreshes the client-side player data that DataManager holds, from server replies and
 * from local data tables. Login results become a new PlayerData and map record stored in the
 * passed cache. Later requests fill in characters, bag items, talents, activities and mail: each
 * sends a message through a model sender and applies the reply in its OnResult callback. Several
 * fetches set a flag after their first reply, so later calls skip the request and only run the
 * completion callback. Two countdowns, fed the elapsed seconds by their caller, poll for expired
 * limited-time items and report stamina use, and fight setup turns the chosen characters into
 * UnitProps before loading the fight scene additively.
 */
using Cinemachine;
using Melvitor.Collections;
using Melvitor.Networking;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.SceneManagement;
using ZalreRen;
using ZalreRen.ClientHelper;
using ZalreRen.Models.BattleModels;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.MailModel;
using ZalreRen.Models.MapModels;
using ZalreRen.Models.ViewModels;
using ZalreRen.Protocols;

public partial class DataManager : Melvitor.UnityRex.RexSubSystem
{
    #region AnimaWine
    /// <summary>
    /// 获取灵酒经验
    /// </summary>
    public void GetAnimaWineExp()
    {
        // Collects one line per role so the lines can also be shown together once the loop ends;
        // the list is created fresh on each call and captured by the callback.
        List<string> msgList = new List<string>();
        Get<ZalreRen.Models.AnimaWineModels.AnimaWineModelSender>().SendGetAnimaWineExp(new ZalreRen.Models.AnimaWineModels.GetAnimaWineExp())
            .OnResult(result =>
            {
                // The reply's wine state replaces the cached one before any messages are built.
                dataCache.Data.AnimaWine = result.AnimaWine;
                for (int i = 0; i < result.ResultMsg.Count; i++)
                {
                    string roleId = result.ResultMsg[i].RoleId;
                    PlayerCharacterItem player = GetPlayerCharacter(roleId);
                    // Roles the client cannot find get no message at all.
                    if (player == null) continue;
                    string value = "";
                    // The main role's line starts with the player name; other roles use their
                    // configured base name.
                    if (roleId == dataCache.Data.Charater.Info)
                        value = dataCache.Data.PlayerName;
                    else
                        value = player.GetInfoObject().BaseInfo.Name;

                    // Tracks whether an experience clause was written, so that a later "full"
                    // clause is joined with a comma. For Exp 30 and IsFull true the line reads
                    // name, the gain clause with 30, a comma, then the full clause. With Exp 0 and
                    // IsFull false the line is just the name, and it is still logged and
                    // collected.
                    bool hasLog = false;
                    if (result.ResultMsg[i].Exp > 0)
                    {
                        value += "饮用灵酒增加" + result.ResultMsg[i].Exp.ToString() + "经验";
                        hasLog = true;
                    }
                    if (result.ResultMsg[i].IsFull)
                    {
                        if(hasLog)
                        {
                            value += "，";
                            hasLog = false;
                        }
                        value += "经验已满。";
                    }
                    if(hasLog)
                    {
                        value += "。";
                    }

                    TipMgr.ShowLogMsg(value);
                    msgList.Add(value);
                }

                // 把所有获取灵酒经验提示连成一条语句
                if (msgList.Count > 0)
                {
                    TipMgr.ShowMsg(msgList);
                }
                // Set after every reply, even when no role produced a line.
                Rexes.AnimaWineRequest.Value = 1;
            });
    }
    #endregion
    /// <summary>
    /// Rebuilds client state after a reconnect from the client's DataCache, closes every UI, drops
    /// any running fight with its additively loaded FightScene, and re-initialises the map.
    /// </summary>
    private void ReconnectReset()
    {
        ClientPlayerDataCache playerData = base.Get<ZalreRen.IZalreRenClient>().DataCache;
        SetPlayerData(playerData);
        UIManager.Instance.CloseAll();
        if (Fight.IsInFight)
        {
            Fight.ResetFight();
            Addressables.UnloadSceneAsync(GetLoadedScene("FightScene"));
        }
        MapManager.Instance.Init();
    }

    #region 地图随机NPC
    /// <summary>
    /// Returns the random walking NPC pool for the current map, or null when the map has none.
    /// </summary>
    public MapRandomNpcPoolInfo GetRandomWalkNpcInfo()
    {
        // The table is read once into a dictionary keyed by MapId on the first call.
        // Dictionary.Add throws if two rows share a MapId.
        if (RandomWalkNpcInfoDic == null)
        {
            RandomWalkNpcInfoDic = new Dictionary<string, MapRandomNpcPoolInfo>();
            foreach (var item in Melvitor.DataStorage.GetObjects<MapRandomNpcPoolInfo>())
            {
                RandomWalkNpcInfoDic.Add(item.MapId, item);
            }
        }
        if (!RandomWalkNpcInfoDic.ContainsKey(currMap))
        {
            return null;
        }
        return RandomWalkNpcInfoDic[currMap];
    }
    #endregion
    /// <summary>
    /// Sets the countdown to the time until the soonest limited-time item expires, capped at 3600
    /// seconds.
    /// </summary>
    private void ResetLimitItemUpdateCd(DateTime now)
    {
        float cd = 3600;
        var items = NewBag.GetBagAllItemList();
        for (int i = 0; i < items.Count; i++)
        {
            var item = items[i];
            // Only items whose template has a nonzero LimtTimeS count. For items expiring in 120 s
            // and 5000 s the countdown becomes 120. An item already past Validtime gives a
            // negative value, so the next UpdateLimitItemUpdateCd call fires at once.
            if (item.GetItemObject().LimtTimeS != 0)
            {
                var t = item.Validtime - now;
                cd = Mathf.Min(cd, (float)t.TotalSeconds);
            }
        }
        LimitItemUpdateCd = cd;
    }

    #region 限时道具
    /// <summary>
    /// Counts the limited-item countdown down by dt seconds and asks the server to check items when
    /// it runs out.
    /// </summary>
    public void UpdateLimitItemUpdateCd(float dt)
    {
        LimitItemUpdateCd -= dt;
        if (LimitItemUpdateCd <= 0)
        {
            // The reply recomputes the countdown from server time. Until that reply arrives, the
            // 10-second value below makes the check repeat.
            Get<ZalreRen.Models.InventoryModels.InventoryModelSender>().SendCheckItem(new ZalreRen.Models.InventoryModels.CheckItem())
                    .OnResult(r =>
                    {
                        ResetLimitItemUpdateCd(this.getServerTime().RemoteNow);
                    });
            // 10秒尝试刷新一次
            LimitItemUpdateCd = 10;
        }
    }
    #endregion
    #region 体力统计
    /// <summary>
    /// 定时发送体力的统计
    /// </summary>
    public void PushStaminaCost(float dt)
    {
        // Reports stamina spent since the last report, once every 600 seconds.
        LimitStaminaCostCd -= dt;
        if (LimitStaminaCostCd <= 0)
        {
            // Only the increase since the last sent total is reported. With TodayStamina 45 and
            // SendTodayStamina 30, 15 is sent and 45 becomes the new baseline. A zero or negative
            // difference sends nothing and keeps the old baseline.
            var cost = dataCache.Data.TodayStamina - SendTodayStamina;
            if (cost > 0)
            {
                SendTodayStamina = dataCache.Data.TodayStamina;
                SendMsgHelper.SendServerStateLog(ServerStateLogType.StaminaCost10M, cost, 0, 0, 0, 0, 0, "");
            }
            // 10*60=10分钟发送一次
            LimitStaminaCostCd = 10 * 60;
        }
    }
    #endregion

    #region 主角境界
    public int GetMainRoleRealm()
    {
        // The main role is identified by the id stored in Charater.Info.
        return GetPlayerCharacter(dataCache.Data.Charater.Info).BreakLv;
    }
    #endregion
    /// <summary>
    /// Stores the player's on/off choice; IsCanAss also needs the tool item to be present.
    /// </summary>
    public void SetAssSwitch(bool isOn)
    {
        _isOnAss = isOn;
    }
    /// <summary>
    /// 有足够物品情况下 开关可以使用自动回退任务
    /// </summary>
    public bool IsCanAss
    {
        get
        {
            return _isOnAss && dataCache.Data.ToolItems.ToolItem4 != null;
        }
    }
    #region 获取role信息

    /// <summary>
    /// 通过role ID获取role实例
    /// </summary>
    public PlayerCharacterItem GetRoleById(string roleId)
    {
        // Returns null when the id is neither the main role nor in roleData. A null roleId throws
        // on Equals.
        var role = (PlayerCharacterItem)null;
        if (roleId.Equals(dataCache.Data.Charater.Info))
        {
            role = dataCache.Data.Charater;
        }
        else if (roleData.ContainsKey(roleId))
        {
            role = roleData[roleId];
        }
        return role;

    }
    #endregion


    #region md5
    /// <summary>
    /// 获取字符串的md5值
    /// </summary>
    public string MakeMD5(string code)
    {

        // Hashes the UTF-8 bytes of the input with MD5.
        var bytes = MD5CryptoServiceProvider.Create().ComputeHash(Encoding.UTF8.GetBytes(code));

        // BitConverter gives pairs like "0A-1B"; removing the dashes leaves 32 uppercase hex
        // characters.
        code = BitConverter.ToString(bytes).Replace("-", "");

        return code;

    }

    /// <summary>
    /// 创建登录md5
    /// </summary>
    public string MakeLoginMD5(string privateKey, string userId, DateTime loginTime)
    {

        // The parts are joined with no separator: userId "u1" and Ticks 100 give "u1100" followed
        // by the key.
        string source = string.Format("{0}{1}{2}", userId, loginTime.Ticks, privateKey);

        return MakeMD5(source);

    }
    #endregion

    #region 聊天记录缓存
    /// <summary>
    /// 对话缓存 保留五十个
    /// </summary>
    public void SetTalkRecordData(DialogInfo dialogInfo)
    {

        // Keeps at most the 50 newest dialog entries; when full, the oldest at index 0 is dropped
        // before the new one is added.
        if (talkRecordDataList.Count < 50)
        {
            talkRecordDataList.Add(dialogInfo);
        }
        else
        {
            talkRecordDataList.RemoveAt(0);
            talkRecordDataList.Add(dialogInfo);
        }
    }
    /// <summary>
    /// 老的
    /// </summary>
    /// <param name="list"></param>
    public void SetOldTalkRecordDataList(List<DialogInfo> list)
    {
        // Copies the list, so later changes to the caller's list do not reach the stored one.
        oldTalkRecordDataList = new List<DialogInfo>(list);
    }

    #endregion
    #region 数据初始化
    public void InitByLoginData(GameLoginResult gameLoginResult, ClientPlayerDataCache cache, string uid)
    {
        // SetLoginBaseAttr hands a new PlayerData to cache.SetData first. SetLoginBaseMap then
        // writes CurrentMap and DeadBackPos onto cache.Data, so the two calls keep this order.
        SetLoginBaseAttr(gameLoginResult.loginBaseAttr, cache);
        SetLoginBaseMap(gameLoginResult.loginBaseMap, cache);
        init();
        UserId = uid;
        // The last login's characters, talk records and fight (another user's after an account
        // switch; a fight left by a logout or switch in it) are not this one's.
        roleData.Clear();
        talkRecordDataList.Clear();
        Fight.ResetFight();
        SetPlayerData(cache);
    }

    /// <summary>
    /// Builds a fresh PlayerData from the login attributes and stores it in the cache. Most lists
    /// are taken over by reference, while money items are copied into InventoryItems.
    /// </summary>
    public void SetLoginBaseAttr(ZalreRen.Models.CoreModels.LoginBaseAttr loginBaseAttr, ClientPlayerDataCache cache)
    {
        PlayerData playerData = new PlayerData();
        playerData.Id = loginBaseAttr.playerId;
        playerData.PlayerName = loginBaseAttr.playerName;
        playerData.Stamina = new PlayerValue();
        playerData.Stamina.Value = loginBaseAttr.stamina;
        playerData.Stamina.MaxValue = loginBaseAttr.maxStamina;
        playerData.TodayStamina = loginBaseAttr.todayStamina;
        playerData.InventoryItems.AddRange(loginBaseAttr.moneyItem);
        playerData.IsCharacterActive = loginBaseAttr.isCharacterActive;
        playerData.ToolItems = loginBaseAttr.toolItems;
        playerData.OnBattleRoles = loginBaseAttr.onBattleRoles;
        playerData.MaxInventorySlot = loginBaseAttr.MaxInventorySlot;
        playerData.InventoryExtensionMax = loginBaseAttr.InventoryExtensionMax;
        playerData.TimberPileCount = loginBaseAttr.TimberPileCount;
        playerData.CollectLv = loginBaseAttr.CollectLv;
        string mainRoleInfo = loginBaseAttr.mainRoleInfo;
        // Only the main role's id is known here; GetCharactersAllData later fills its info and
        // attributes.
        playerData.Charater = new PlayerCharacterItem();
        playerData.Charater.Info = mainRoleInfo;
        playerData.PlayerCharacters = loginBaseAttr.PlayerCharacters;
        playerData.RoutineBag = loginBaseAttr.RoutineBag;
        playerData.LastMainNode = loginBaseAttr.LastMainNode;
        playerData.CurrMainNode = loginBaseAttr.CurrMainNode;
        playerData.AdventureEvents = loginBaseAttr.AdventureEvents;
        playerData.AdventureEventStaminaLog = loginBaseAttr.AdventureEventStaminaLog;
        playerData.CurrAdventureEvent = loginBaseAttr.CurrAdventureEvent;
        playerData.Quests = loginBaseAttr.quests;
        // New managers on each login, so open points and red points from a previous login are not
        // carried over.
        functionOpenMgr = new FunctionOpenMgr();
        redPointMgr = new RedPointMgr();
        functionOpenMgr.AddPoints(loginBaseAttr.openPointDatas);
        functionOpenMgr.AddFuncIds(loginBaseAttr.succeedOpen);
        redPointMgr.AddPoints(loginBaseAttr.redPointDatas);
        cache.SetData(playerData);
    }

    /// <summary>
    /// Stores the map data of the current map only, as the single entry of a new map storage
    /// record.
    /// </summary>
    public void SetLoginBaseMap(ZalreRen.Models.CoreModels.LoginBaseMap loginBaseMap, ClientPlayerDataCache cache)
    {
        PlayerMapStorageData playerMapStorageData = new PlayerMapStorageData();
        playerMapStorageData.Id = loginBaseMap.playerId;
        playerMapStorageData.Maps.Add(loginBaseMap.currentMapData);
        cache.Data.CurrentMap = loginBaseMap.currentMap;
        cache.Data.DeadBackPos = loginBaseMap.deadBackPos;
        cache.SetMapData(playerMapStorageData);
    }
    #endregion
    public void BuyActivateWarehouseGrid(int index)
    {
        // On success the server's activated index and new slot count replace BagWh's, then the
        // warehouse UI is asked to resize.
        Melvitor.IFuture<ActivateWarehouseGridResult> future = Get<CoreModelSender>().SendActivateWarehouseGrid(new ActivateWarehouseGrid() { index = index }).OnResult((o) =>
        {
            BagWh.WarehouseActivated = o.index;
            BagWh.m_maxInventorySlot = o.grid;
            BagWh.OnUiBagWhSizeRequest();
        });
        future.OnError((error) =>
        {
        });
    }
    #region 最新缓存表 角色 登录时请求所有角色id 然后随时跟新
    /// <summary>
    /// 缓存 如果没有加载缓存
    /// </summary>
    public TaxiingInfo SetTaxiingData(int Append)
    {
        if (!taxiingItemsDict.ContainsKey(Append))
        {
            // FirstOrDefault yields null when no row matches. That null is cached too, so a
            // missing value is not searched again.
            var data = Melvitor.DataStorage.GetObjects<TaxiingInfo>().Where(o => o.Append.Equals(Append)).FirstOrDefault();
            taxiingItemsDict.Add(Append, data);
        }

        return taxiingItemsDict[Append];
    }
    /// <summary>
    /// Requests full data for the given role ids and merges it into the main role or into roleData,
    /// creating entries for unknown roles. The callback down runs only after a successful reply.
    /// </summary>
    public void GetCharactersAllData(List<string> RoleIds, Action down)
    {
        Melvitor.IFuture<GetCharactersAllDataResult> future = Get<CoreModelSender>().SendGetCharactersAllData(new ZalreRen.Models.CoreModels.GetCharactersAllData { Characters = RoleIds })
                                    .OnResult(o =>
                                    {
                                        // Only roles listed in roleOtherInfos go into the list
                                        // sent with CharacterUpdate. The attribute pass below
                                        // updates roles without adding them.
                                        List<PlayerCharacterItem> AllRoleItems = new List<PlayerCharacterItem>();
                                        foreach (var item in o.roleOtherInfos)
                                        {
                                            // 主角
                                            if (item.RoleId.Equals(dataCache.Data.Charater.Info))
                                            {
                                                dataCache.Data.Charater.SetPlayerOtherInfo(item);
                                                AllRoleItems.Add(dataCache.Data.Charater);
                                            }
                                            else
                                            {
                                                PlayerCharacterItem pcItem = null;
                                                if (!roleData.TryGetValue(item.RoleId, out pcItem))
                                                {
                                                    pcItem = new PlayerCharacterItem();
                                                    roleData.Add(item.RoleId, pcItem);
                                                }
                                                AllRoleItems.Add(pcItem);
                                                pcItem.SetPlayerOtherInfo(item);
                                            }
                                        }
                                        foreach (var item in o.roleAllAttrs)
                                        {
                                            if (item.RoleId.Equals(dataCache.Data.Charater.Info))
                                            {
                                                dataCache.Data.Charater.SetPlayerAttrAll(item);
                                            }
                                            else
                                            {
                                                PlayerCharacterItem pcItem = null;
                                                if (!roleData.TryGetValue(item.RoleId, out pcItem))
                                                {
                                                    pcItem = new PlayerCharacterItem();
                                                    roleData.Add(item.RoleId, pcItem);
                                                }
                                                pcItem.SetPlayerAttrAll(item);
                                            }
                                        }
                                        // Listeners are notified only after both passes, so they
                                        // see info and attributes together; UpdateSkillClock then
                                        // runs before down.
                                        Rexes.CharacterUpdate.Invoke(AllRoleItems);
                                        Rexes.AllCharacterUpdate.Invoke(false);//这条触发界面全局刷新
                                        Rexes.PlayerHpChanged.Invoke(null);
                                        UpdateSkillClock();
                                        down?.Invoke();
                                    });
        future.OnError(e =>
        {
        });
    }
    #endregion
    #region 战斗信息数据
    /// <summary>
    /// Converts the chosen roles into friendly fight units in list order, hands them to Fight and
    /// loads FightScene on top of the current scene.
    /// </summary>
    public void DoSetFightData(List<string> RoleIds, onChallengeNotify result)
    {
        // Fight receives the full id list, including ids that have no character below.
        Fight.SetFightRoleIds(RoleIds);
        List<UnitProps> heros = new List<UnitProps>();
        // Positions start at 1 and advance only for roles that were found. For ids [A, unknown,
        // B], A gets 1 and B gets 2.
        int pos = 1;
        foreach (string item in RoleIds)
        {
            var data = GetPlayerCharacter(item);
            if (data != null)
            {
                //动态属性 瞬间属性 每次需要重新赋值
                CharacterDynamicAttr attr = null;
                // The source of the dynamic attributes depends on the ExInfo type: the main player
                // uses its first DynamicAttr, NPCs use the game time, partners their level. Any
                // other type leaves attr null, and MyUrl becomes empty.
                if (data.GetInfoObject().ExInfo is MainPlayerExInfo)
                {//主角
                    attr = data.GetInfoObject().BaseInfo.DynamicAttr[0];
                }
                else if (data.GetInfoObject().ExInfo is NpcCharacterExInfo)
                {//动态属性
                    attr = (data.GetInfoObject().ExInfo as NpcCharacterExInfo).GetCurrCharacterDynamicAttr(data.GetInfoObject().BaseInfo, GameTime);
                }
                else if (data.GetInfoObject().ExInfo is PartnerCharacterExInfo)
                {//动态属性
                    attr = (data.GetInfoObject().ExInfo as PartnerCharacterExInfo).GetCurrCharacterDynamicAttr(data.GetInfoObject().BaseInfo, data.Lv);
                }
                //静态属性 Buff
                UnitProps hero = (data as PlayerCharacterItem).GetBattleData();
                // The unit's HP comes from the role's current HP rather than from the battle data.
                hero.Attr.Hp = (data as PlayerCharacterItem).CurHp;
                hero.BattlePos = pos;
                hero.IsEnemy = false;
                hero.RoleId = (data as PlayerCharacterItem).Info;
                hero.MyUrl = attr != null ? attr.FightRes : "";
                hero.Scale = 100;
                hero.Icon = data.RoleShape != null ? data.RoleShape.Default : "cj_zs01";
                hero.Shape = data.RoleShape;
                hero.ShapeAvatar = data.RoleShapeAvatar;
                hero.ShapeBmAvatar = data.RoleShapeBmAvatar;

                //装备技能
                GetUnitLoadItemSkill(hero, data.GetActiveSkillEqs());
                GetUnitLoadDrugItem(hero, ((PlayerCharacterItem)data), data.GetActiveSkillEqs());
                // Units with no attack skill after equipment loading fall back to a fixed skill
                // id.
                if (string.IsNullOrEmpty(hero.Atk))
                {
                    LogHelperClient.Log("角色没有技能 给容错处理");
                    hero.Atk = "SkillInfoConfig.skill01";
                }
                LogHelperClient.Log("角色技能数量：" + hero.RoleSkills.Count);
                //关联套路
                List<PlayerRoutineInfo> routineinfoList = data.GetActiveRoutineList(dataCache);
                for (int j = 0; j < routineinfoList.Count; j++)
                {
                    // Keeps the part after the first dot: "SkillInfoConfig.abc" gives "abc", and
                    // an id without a dot is used whole.
                    var idarrryy = routineinfoList[j].Skilld.Split(new char[] { '.' });
                    if (idarrryy.Length >= 2)
                    {
                        hero.TaoluIds.Add(idarrryy[1]);
                    }
                    else
                    {
                        hero.TaoluIds.Add(idarrryy[0]);
                    }
                }
                // This id is appended to every hero's list after its routines.
                hero.TaoluIds.Add("dundun");
                pos += 1;
                heros.Add(hero);
            }
        }
        Fight.SetFightData(result.FbId, heros, result.TacticsLv, result.DemonizingSkills);
        UIManager.Instance.ChangeScene("FightScene", LoadSceneMode.Additive);
    }
    /// <summary>
    /// 角色战斗单位数据增加 战斗技能
    /// </summary>
    private void GetUnitLoadItemSkill(UnitProps unit, List<PlayerInventoryItem> skillEqs)
    {
        unit.ExtraSkillEffect.Clear();
        unit.ExtraPassivitySkillEffect.Clear();
        for (int i = 0; i < skillEqs.Count; i++)
        {
            // 核心获取方法
            var skillSlotProperties = skillEqs[i].GetPropertiesExInfo<ZalreRen.Models.RefineEffectModel.SkillSlotProperties>();
            if (skillSlotProperties != null)
            {
                for (int j = 0; j < skillSlotProperties.Items.Count; j++)
                {
                    var skillSlot = skillSlotProperties.Items[j];
                    var extraSkillEffect = new ExtraSkillEffect();
                    extraSkillEffect.SkillId = skillSlot.SkillId;
                    var si = Melvitor.DataStorage.GetObject<SkillInfo>(extraSkillEffect.SkillId);
                    for (int k = 0; k < skillSlot.Items.Count; k++)
                    {
                        var item = skillSlot.Items[k];
                        var skillInfo = item.ItemSkill;
                        // Action points of all items in a slot are summed into the slot's effect.
                        extraSkillEffect.ExtraActPoint += item.ItemSkill.ExtraActPoint;
                        // The placeholder skill contributes no main effect group, but its extra
                        // groups are still added.
                        if (skillInfo.Id != "SkillInfoConfig.NullSkill")
                            extraSkillEffect.ExtraEffectGroups.Add(skillInfo.EffectGroup);
                        extraSkillEffect.ExtraEffectGroups.AddRange(skillInfo.ExtraEffectGroups);
                    }
                    // Skill type 5 or 50–59 goes to the passive list: type 55 is passive, while 60
                    // goes to the active list.
                    if (si.Type == 5 || (si.Type >= 50 && si.Type < 60))//被动类型
                        unit.ExtraPassivitySkillEffect.Add(extraSkillEffect);
                    else
                        unit.ExtraSkillEffect.Add(extraSkillEffect);
                }
            }
        }
    }

    /// <summary>
    /// 角色战斗单位数据增加 战斗物品
    /// </summary>
    private void GetUnitLoadDrugItem(UnitProps unit, PlayerCharacterItem role, List<PlayerInventoryItem> skillEqs)
    {
        unit.FightBag.Clear();
        for (int i = 0; i < skillEqs.Count; i++)
        {
            var item = skillEqs[i];
            unit.FightBag.AddRange(role.GetLoadDrugItemsByGongfaId(item.Item));
        }
    }
    #endregion
    #region 背包
    /// <summary>
    /// 全量获取背包数据
    /// </summary>
    public void CheckAndGetAllItems(Action down = null)
    {
        //如果有缓存数据不再请求
        if (NewBag.isGetAllItems)
        {
            down?.Invoke();
            return;
        }

        Get<CoreModelSender>()
            .SendGetAllItems(new GetAllItems())
            .OnResult(r =>
            {
                NewBag.InventoryExtensionMax = r.InventoryExtensionMax;
                var count = r.InventoryExtensionItemIds.Count;
                // The reply's ids are copied into the fixed-length array, and leftover slots are
                // set to null. With 4 slots and 2 ids the array becomes [id0, id1, null, null].
                // Ids beyond the array length are ignored.
                for (var i = 0; i < NewBag.InventoryExtensionItemIds.Length; i++)
                {
                    if (i < count)
                        NewBag.InventoryExtensionItemIds[i] = r.InventoryExtensionItemIds[i];
                    else
                        NewBag.InventoryExtensionItemIds[i] = null;
                }
                NewBag.MaxInventorySlot = r.MaxInventorySlot;
                NewBag.AddItems(r.items, false);
                // Set only in the reply, so calls made before it arrives each send their own
                // request.
                NewBag.isGetAllItems = true;
                NewBag.OnUiBagSizeRequest();
                down?.Invoke();
            });
    }
    #endregion
    #region 登出数据获取
    /// <summary>
    /// Fetches talent, recipe and related data once, then runs down. down must not be null, since
    /// it is invoked without a check.
    /// </summary>
    public void CheckAndGetTalentAllData(Action down)
    {
        if (m_isGetTalentAllData)
        {
            down();
            return;
        }

        Get<CoreModelSender>()
              .SendGetTalentAllData(new GetTalentAllData())
              .OnResult(r =>
              {
                  m_isGetTalentAllData = true;
                  dataCache.Data.GameSystems = r.GameSystems;
                  dataCache.Data.Recipes = r.Recipes;
                  for (int i = 0; i < dataCache.Data.Recipes.Count; i++)
                  {
                      _recipes.Add(dataCache.Data.Recipes[i].RecipeId);
                  }
                  dataCache.Data.RecipesCollect = r.RecipesCollect;
                  dataCache.Data.UnlockTalents = r.UnlockTalents;
                  dataCache.Data.Talents = r.Talents;
                  // _talents is cleared before refilling, so it mirrors the reply's talent list.
                  _talents.Clear();
                  _talents.AddRange(dataCache.Data.Talents);
                  dataCache.Data.RefineValue = r.RefineValue;
                  dataCache.Data.AnimaWineSlots = r.AnimaWineSlots;
                  Rexes.TalentRequest.Value = 1;
                  down();
              });
    }
    /// <summary>
    /// Applies a full bag reply the same way as CheckAndGetAllItems, but sends the request whether
    /// or not the bag was already fetched.
    /// </summary>
    public void CheckAndGetMorePlayerInfo(Action down)
    {
        Get<CoreModelSender>()
            .SendGetAllItems(new GetAllItems())
            .OnResult(r =>
            {
                NewBag.InventoryExtensionMax = r.InventoryExtensionMax;
                var count = r.InventoryExtensionItemIds.Count;
                for (var i = 0; i < NewBag.InventoryExtensionItemIds.Length; i++)
                {
                    if (i < count)
                        NewBag.InventoryExtensionItemIds[i] = r.InventoryExtensionItemIds[i];
                    else
                        NewBag.InventoryExtensionItemIds[i] = null;
                }
                NewBag.MaxInventorySlot = r.MaxInventorySlot;
                NewBag.AddItems(r.items, false);
                NewBag.isGetAllItems = true;
                NewBag.OnUiBagSizeRequest();
                down?.Invoke();
            });
    }

    /// <summary>
    /// 交通工具检查
    /// </summary>
    public void CheckTraffic()
    {
        // Attribute 2 nonzero means a vehicle position is requested, unless the type is already
        // Gharry.
        if (dataCache.Data.Charater.GetAppendAttrValue(2) != 0)
        {
            // Traffics is created on demand here. Later code skips the traffic update while
            // Traffics is null, which happens only when attribute 2 is zero.
            if (dataCache.Data.Traffics == null)
            {
                dataCache.Data.Traffics = new PlayerTraffic();
            }
            if (dataCache.Data.Traffics.Type != TrafficType.Gharry)
            {
                // The reply replaces position and type, then signals TrafficUpdate.
                Get<CoreModelSender>().SendGetTrafficPos(new GetTrafficPos()).OnResult(o =>
                {
                    dataCache.Data.Traffics.X = o.X;
                    dataCache.Data.Traffics.Y = o.Y;
                    dataCache.Data.Traffics.Type = o.Type;
                    Rexes.TrafficUpdate.Value = true;
                });
                // Set right away, so a second call before the reply sends no second request.
                dataCache.Data.Traffics.Type = TrafficType.Gharry;
            }
        }

        // Whatever happened above, the player's vehicle is refreshed when a map manager exists and
        // Traffics is set.
        var mapManager = Get<MapManager>();
        if (mapManager != null)
        {
            var player = mapManager.Player.GetComponent<PlayerContrl>();
            if (player != null && dataCache.Data.Traffics != null)
            {
                player.ReplaceTraffic(dataCache.Data.Traffics.Type);
            }
        }
    }

    /// <summary>
    /// 形变系统 拥有某个角色信物
    /// </summary>
    public void CheckShapeShift()
    {
        // Attribute 3 gives the shape id; zero switches shape-shifting off, and any other value
        // switches it on with that id.
        var id = dataCache.Data.Charater.GetAppendAttrValue(3);
        var mapManager = Get<MapManager>();
        if (mapManager != null)
        {
            var player = mapManager.Player.GetComponent<PlayerContrl>();
            if (player != null)
            {
                if (id != 0)
                {
                    player.ReplaceShapeShift(id, true);
                }
                else
                {
                    player.ReplaceShapeShift(id, false);
                }
            }
        }
    }
    //获取活动表所有数据
    public void CheckAndGetActivityAllData(Action down)
    {
        // Default activities are checked on every call, even when the fetch below is skipped.
        activityValendarData.CheckDefaultActivity();
        if (m_isGetAllData)
        {
            down();
            return;
        }

        // On error a tip is shown, the flag stays false and down is not called, so the next call
        // sends the request again.
        Get<CoreModelSender>()
             .SendSendActivityValendar(new SendActivityValendar())
           .OnResult(o =>
           {
               m_isGetAllData = true;
               down();
           }).OnError(err =>
           {
               TipMgr.ShowMsg("角色等级不足");
           });
    }
    public void CheckAndGetMailAllData(Action down)
    {
        if (m_isGetMailAllData)
        {
            down();
            return;
        }

        // Only mails after MailBag.lastGetMailId are requested; the reply's mails are added to
        // MailBag before down runs.
        Melvitor.IFuture<GetMailsResult> future = Get<MailModelSender>().SendGetMails(new GetMails() { lastGetMailId = MailBag.lastGetMailId })
                                    .OnResult(o =>
                                    {
                                        m_isGetMailAllData = true;
                                        MailBag.AddMails(o.mails);
                                        down();
                                    });
        future.OnError(err =>
        {

        });
    }
    #endregion
}
