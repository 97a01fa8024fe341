/*
 * Applies server push notifications to the client's cached state and then raises Rexes events so
 * listeners can refresh. The cached state includes dataCache.Data, the roleData dictionary,
 * NewBag, Task and CollectPlaceCache. Character pushes share one pattern: an entry whose id equals
 * the current Charater's Info updates that character, and any other entry is inserted or
 * overwritten in roleData; CharacterUpdate, AllCharacterUpdate and UpdateSkillClock follow. Most
 * handlers write state before firing their event, so listeners read the new values. The game-over
 * handler can also queue a PlayerMoveEvent home, chosen by weighted random from dialog pools, and
 * for stamina loss it waits for a tips panel callback before doing so.
 */
using Newtonsoft.Json.Linq;
using Share;
using Melvitor;
using Melvitor.Networking;
using Melvitor.Rex;
using Melvitor.UnityRex;
using Spine.Unity;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using ZalreRen;
using ZalreRen.ClientHelper;
using ZalreRen.Helpers;
using ZalreRen.Models.AnimaWineModels;
using ZalreRen.Models.BattleModels;
using ZalreRen.Models.CityModel;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.GameSystemModel;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.MailModel;
using ZalreRen.Models.MapModels;
using ZalreRen.Models.QuestModels;
using ZalreRen.Models.RecipeModel;
using ZalreRen.Models.RefineEffectModel;
using ZalreRen.Models.SectModels;
using ZalreRen.Models.TalentModels;
using ZalreRen.Models.ViewModels;
using ZalreRen.Models.ZoneModel;

public partial class DataManager : RexSubSystem
{
    #region Notify

    /// <summary>
    /// Stores collect places, new tags and the handbook, then asks the mail sender whether new mail
    /// exists. The reply comes back asynchronously through OnResult. Unlike OnNotifyHandBookUpsert,
    /// it raises no handbook event and has no item keys to record.
    /// </summary>
    void onNotifyHandBook(GenHandBooksResult o)
    {
        
        // The collect places and new tags are recorded before the handbook object itself is
        // replaced.
        foreach (var collectPlace in o.HandBookInfo.CollectPlace)
        {
            CollectPlaceCache.Add(collectPlace);
        }
        foreach (var item in o.HandBookInfo.NewTag)
        {
            AddNewTJ(item);
        }
        dataCache.Data.HandBook = o.HandBookInfo;

        // isHasNew and MailRequest are only set when the reply arrives, so they can be stale until
        // then.
        Get<MailModelSender>().SendCheckHasNewMail(new CheckHasNewMail()).OnResult(e =>
        {
            isHasNew = e.hasNew;
            Rexes.MailRequest.Value = e.hasNew;
        });
    }

    /// <summary>
    /// Both daily values are written before CommonDayInit fires, so its listeners see today's
    /// numbers.
    /// </summary>
    void onNotifyCommonDayInit(CommonDayInitNotify result)
    {
        dataCache.Data.TodayStamina = result.TodayStamina;
        dataCache.Data.TodayFreeRemakeWordSkill = result.TodayFreeRemakeWordSkill;
        Rexes.CommonDayInit.Invoke(new Future<EmptyResult>());
    }

    /// <summary>
    /// CurrencyValues is keyed by currency type. MoneyUpdate only receives the constant 1 as a
    /// signal; listeners read the actual amount from CurrencyValues.
    /// </summary>
    void onNotifyCurrency(CurrencyNotify result)
    {
        dataCache.Data.CurrencyValues.SetValue(result.Type, result.Value);
        Rexes.MoneyUpdate.Value = 1;
    }

    /// <summary>
    /// Merges the characters returned at game over and raises the update, game-over and PathFindEnd
    /// events. If a dead-back object exists, it then arranges the trip home and the tips according
    /// to the game-over type.
    /// </summary>
    void onNotifyGameOver(GameOverNotify o)
    {
        foreach (var character in o.Characters)
        {
            // The current character is replaced by the new object rather than updated in place, so
            // any earlier reference to the old object no longer matches dataCache.
            if (character.Info.Equals(dataCache.Data.Charater.Info))
            {
                dataCache.Data.Charater = character;
            }
            else
            {
                // Other characters are inserted, or overwritten under the same Info key.
                if (!roleData.ContainsKey(character.Info))
                {
                    roleData.Add(character.Info, character);
                }
                else
                {
                    roleData[character.Info] = character;
                }
            }
        }
        // Skill clocks are refreshed only after every character in the push has been merged.
        UpdateSkillClock();
        Rexes.CharacterUpdate.Invoke(o.Characters);
        Rexes.AllCharacterUpdate.Invoke(false);
        Rexes.GamerOverBroadcast.Invoke(Rexes.emptyResult);
        // PathFindEnd is the same event onChallengeNotify raises before it starts a fight.
        Rexes.PathFindEnd.Invoke(Rexes.emptyResult);
        // With no dead-back object, only the events above happen. Game-over types other than the
        // three handled cases match no branch of the switch.
        if (dataCache.Data.GetDeadBackPosObject() != null)
        {
            var triggerObj = dataCache.Data.GetDeadBackPosObject();
            //直接回家
            switch (o.Type)
            {
                case GameOverType.Normal:
                case GameOverType.Fight:
                    {
                        if (triggerObj != null)
                        {
                            if (triggerObj.BackPos != null)
                            {
                                // If BackDialogPool is null, no move event is queued, but the tips
                                // below are still shown.
                                var backList = triggerObj.BackDialogPool;
                                if (backList != null)
                                {
                                    // Weights are added in the same order as backList, so the
                                    // index WeightRandom returns points back into backList.
                                    List<int> weight = new List<int>();
                                    for (int i = 0; i < backList.Count; i++)
                                    {
                                        weight.Add(backList[i].Weight);
                                    }
                                    // WeightRandom is asked for one pick and the first element of
                                    // its result is used.
                                    int index = MathfHelper.WeightRandom(weight, 1)[0];
                                    // The move event targets the map and location key from
                                    // BackPos, and plays the picked dialog on arrival.
                                    PlayerMoveEvent = new MoveToEvent
                                    {
                                        TargetMap = triggerObj.BackPos.Map,
                                        TargetPos = new MapKeyLocation()
                                        {
                                            Key = triggerObj.BackPos.Key,
                                        },
                                        FinishDialog = backList[index].Dialog
                                    };
                                }
                            }
                        }
                        //tip 1
                        var logInfo = DataStorage.GetObject<MsgTipLogInfo>("MsgConfig.MsgTipLog_GameOverTip");
                        // The log tip and the on-screen tip come from two separate config entries;
                        // each is shown only when its entry exists.
                        var taskInfo = DataStorage.GetObject<MsgTipLogInfo>("MsgConfig.MsgTip_GameOverTip");
                        if (logInfo != null)
                        {
                            TipMgr.ShowLogMsg(logInfo.Desc);
                        }
                        if (taskInfo != null)
                        {
                            TipMgr.ShowMsg(taskInfo.Desc);
                        }
                        break;
                    }
                // For stamina loss, the move home is built inside the Panel_PlayerTips action
                // callback, so PlayerMoveEvent is set only once the panel invokes that callback.
                case GameOverType.Stamin:
                    {
                        if (triggerObj != null)
                        {

                            if (triggerObj.BackPos != null)
                            {
                                string msgStr = $"你体力不支，你晕了过去！不明好心人把你背回了家";
                                UIManager.Instance.Show("Panel_PlayerTips", new OpenParam
                                {
                                    msgStr = msgStr,
                                    imagePath = "TlBz01",
                                    imageTitlePath = "TlBz02",
                                    actionCall = str =>
                                    {
                                        // A non-zero open-point state for the help manual group
                                        // builds the move at once. Otherwise the same build runs
                                        // through HelpManualData.CheckFristNoPower, which receives
                                        // it as a callback.
                                        if (functionOpenMgr.GetOpenPointStateInt(FunctionOpenType.HelpManualGroupID_9) != 0)
                                        {
                                            // The stamina case draws from BackStaminDialogPool
                                            // instead of BackDialogPool, but picks the dialog the
                                            // same weighted way.
                                            var backList = triggerObj.BackStaminDialogPool;
                                            if (backList != null)
                                            {
                                                List<int> weight = new List<int>();
                                                for (int i = 0; i < backList.Count; i++)
                                                {
                                                    weight.Add(backList[i].Weight);
                                                }
                                                int index = MathfHelper.WeightRandom(weight, 1)[0];
                                                PlayerMoveEvent = new MoveToEvent
                                                {
                                                    TargetMap = triggerObj.BackPos.Map,
                                                    TargetPos = new MapKeyLocation()
                                                    {
                                                        Key = triggerObj.BackPos.Key,
                                                    },
                                                    FinishDialog = backList[index].Dialog
                                                };
                                            }
                                        }
                                        else
                                        {
                                            // Both branches produce the same move event; only the
                                            // timing differs, since here it waits on the help
                                            // manual check.
                                            HelpManualData.CheckFristNoPower(() =>
                                            {
                                                var backList = triggerObj.BackStaminDialogPool;
                                                if (backList != null)
                                                {
                                                    List<int> weight = new List<int>();
                                                    for (int i = 0; i < backList.Count; i++)
                                                    {
                                                        weight.Add(backList[i].Weight);
                                                    }
                                                    int index = MathfHelper.WeightRandom(weight, 1)[0];
                                                    PlayerMoveEvent = new MoveToEvent
                                                    {
                                                        TargetMap = triggerObj.BackPos.Map,
                                                        TargetPos = new MapKeyLocation()
                                                        {
                                                            Key = triggerObj.BackPos.Key,
                                                        },
                                                        FinishDialog = backList[index].Dialog
                                                    };
                                                }
                                            });
                                        }
                                    }
                                });
                            }
                        }

                        //tip 1
                        var logInfo = DataStorage.GetObject<MsgTipLogInfo>("MsgConfig.MsgTipLog_StaminGameOverTip");
                        // These tips are shown right after the panel is asked to open and do not
                        // wait for its callback.
                        var taskInfo = DataStorage.GetObject<MsgTipLogInfo>("MsgConfig.MsgTip_StaminGameOverTip");
                        if (logInfo != null)
                        {
                            TipMgr.ShowLogMsg(logInfo.Desc);
                        }
                        if (taskInfo != null)
                        {
                            TipMgr.ShowMsg(taskInfo.Desc);
                        }
                        break;
                    }
            }
        }
    }

    /// <summary>
    /// After the items are added, the limited-item cooldown is reset using the server's remote
    /// time.
    /// </summary>
    void onInventoryItemAddNotify(InventoryItemAddNotify Notify)
    {
        NewBag.AddItems(Notify.Items, true);
        ResetLimitItemUpdateCd(getServerTime().RemoteNow);
    }

    void onInventoryItemRemoveNotify(InventoryItemRemoveNotify Notify)
    {
        // RemoveItems returns the removed items. Removing a talent point raises TalentRequest so
        // talent views refresh.
        foreach (var item in NewBag.RemoveItems(Notify.RemoveIds, true))
        {
            if(item.GetItemObject().Id == "ItemConfig.talentPoint")
            {
                Rexes.TalentRequest.Value = 1;
            }
        }

        ResetLimitItemUpdateCd(getServerTime().RemoteNow);
    }

    /// <summary>
    /// The talent-point check runs over the pushed items rather than over a result from the bag.
    /// </summary>
    void onInventoryItemNotify(InventoryItemNotify Notify)
    {
        NewBag.UpdateItems(Notify.Items, true);

        foreach (var item in Notify.Items)
        {
            if (item.GetItemObject().Id == "ItemConfig.talentPoint")
            {
                Rexes.TalentRequest.Value = 1;
            }
        }
        ResetLimitItemUpdateCd(getServerTime().RemoteNow);
    }

    /// <summary>
    /// Compares the hour derived from the old and new action points. Only when the hour changes
    /// does it fire APtimeUpdate and restart the action point coroutine.
    /// </summary>
    void onActionPointNotify(ActionPointNotify a)
    {
        // This comparison must come before CurrentAP is overwritten. Otherwise both sides would
        // use the new value and UpDate would always be false.
        var UpDate = !(ActionPointHelper.GetHour(dataCache.Data.CurrentAP) == ActionPointHelper.GetHour(a.CurrentAP));
        // CheckNeedRefreshOrder runs while CurrentAP still holds the old value.
        onHookDispatchData.CheckNeedRefreshOrder();
        dataCache.Data.CurrentAP = a.CurrentAP;
        if (UpDate)
        {
            Rexes.APtimeUpdate.Invoke(new Future<EmptyResult>());
            //挂机点更新
            if (actionPointCoroutine != null)
            {
                // The running coroutine is stopped first, so only one OnUpdateActionPoint loop is
                // active at a time.
                StopCoroutine(actionPointCoroutine);
            }
            actionPointCoroutine = StartCoroutine(OnUpdateActionPoint());
        }
    }

    void onOnHookDispatchUpsertNotify(OnHookDispatchUpsertNotify o)
    {
        // The whole on-hook dispatch object is replaced, not merged.
        dataCache.Data.OnHookDispatch = o.OnHookPlayer;
        Rexes.UpdatesOnHookDispatch.Invoke(new Future<EmptyResult>());
    }

    void OnActionPointStaminaNotify(ActionPointStaminaNotify result)
    {
        // Stamina is kept in two places, the Stamina member and dataCache.Data.Stamina. Both are
        // written here, and StaminaUpdate then carries the new value itself.
        Stamina = result.Stamina;
        dataCache.Data.Stamina.Value = result.Stamina;
        dataCache.Data.TodayStamina = result.TodayStamina;
        Rexes.StaminaUpdate.Value = Stamina;
    }

    /// <summary>
    /// Add and remove pushes both carry the full wine value and effect list, so this body is the
    /// same as onRemoveAnimaWineEffectNotify.
    /// </summary>
    void onAddAnimaWineEffectNotify(AddAnimaWineEffectNotify result)
    {
        AnimaValue = result.AnimaWine;
        AnimaWineEffects = result.AccelerateEffects;
        Rexes.AnimaWineRequest.Value = 1;
    }

    /// <summary>
    /// Stores the refine value. For the four collect-related types it shows a tip with the value
    /// formatted to two decimals, for example 1.5 becomes "1.50". The other types leave tips empty,
    /// so no tip appears.
    /// </summary>
    void onUnlockNotifyRefineValue(UnlockNotifyRefineValue result)
    {
        dataCache.Data.RefineValue = result.RefineValue;
        string tips = "";
        switch (result.Value.Type)
        {
            case RefineTypes.Collect:
                tips = "采集能力提升了" + result.Value.Value.ToString("F2");
                break;
            case RefineTypes.CollectCount:
                tips = $"采集掉宝数提升" + result.Value.Value.ToString("F2");
                break;
            case RefineTypes.HandCollect:
                tips = $"空手采集等级上限提升" + result.Value.Value.ToString("F2");
                break;
            case RefineTypes.HandCollectCount:
                tips = $"空手采集掉宝数提升" + result.Value.Value.ToString("F2");
                break;
            case RefineTypes.Essence:
                break;
            case RefineTypes.Compound:
                break;
            case RefineTypes.RingInto:
                break;
            case RefineTypes.Copy:
                break;
            case RefineTypes.Essential:
                break;
        }
        if (!string.IsNullOrEmpty(tips))
        {
            TipMgr.ShowMsg(tips);
        }
    }

    /// <summary>
    /// Same body as onAddAnimaWineEffectNotify: both pushes send the complete current state.
    /// </summary>
    void onRemoveAnimaWineEffectNotify(RemoveAnimaWineEffectNotify result)
    {
        AnimaValue = result.AnimaWine;
        AnimaWineEffects = result.AccelerateEffects;
        Rexes.AnimaWineRequest.Value = 1;
    }

    /// <summary>
    /// The activation tip appears only when AddTalent reports a change and the talent config
    /// exists. TalentRequest and RecipeScrollUpdate are sent in every case.
    /// </summary>
    void onTalentUnlockNotify(TalentUnlockNotify result)
    {
        if (AddTalent(result.Talent))
        {
            var config = DataStorage.GetObject<TalentInfo>(result.Talent);
            if (config != null)
            {
                TipMgr.ShowMsg("激活天赋-" + config.Name);
            }
        }
        Rexes.TalentRequest.Value = 1;
        Mapper.Handle(new RecipeScrollUpdate());
    }

    void onUnlockGameSystemNotify(UnlockGameSystemNotify result)
    {
        // TalentRequest is raised after the system opens, just as the talent handlers do.
        OpenSystem(result.GameSystem);

        Rexes.TalentRequest.Value = 1;
    }

    /// <summary>
    /// Applies base info pushes. The current character is updated in place with SetPlayerAttrInfo
    /// instead of being replaced. An unknown role gets a blank PlayerCharacterItem, which is stored
    /// in roleData before its attributes are set.
    /// </summary>
    void onCharactersInfoUpdateNotify(CharactersUpsertInfoNotify a)
    {
        var updateRoles = new List<PlayerCharacterItem>();
        foreach (var item in a.roleBaseInfos)
        {
            if (item.RoleId.Equals(dataCache.Data.Charater.Info))
            {
                dataCache.Data.Charater.SetPlayerAttrInfo(item);
                updateRoles.Add(dataCache.Data.Charater);
            }
            else
            {
                PlayerCharacterItem playerCharacter = null;
                if (!roleData.TryGetValue(item.RoleId, out playerCharacter))
                {
                    // The blank object stored in roleData is the same reference that
                    // SetPlayerAttrInfo fills below, so the dictionary entry ends up populated.
                    playerCharacter = new PlayerCharacterItem();
                    roleData.Add(item.RoleId, playerCharacter);
                }
                updateRoles.Add(playerCharacter);
                playerCharacter.SetPlayerAttrInfo(item);
            }
        }
        Rexes.CharacterUpdate.Invoke(updateRoles);
        Rexes.AllCharacterUpdate.Invoke(false);
        UpdateSkillClock();
    }

    /// <summary>
    /// Applies full attribute pushes the same way. Roles whose BuffAppendAttr is not empty are also
    /// gathered, so that the append-attribute change can be announced.
    /// </summary>
    void onUpdateCharactersAttrsNotify(CharacterAttrAllNotify a)
    {
        var updateRoles = new List<PlayerCharacterItem>();
        var buffRoles = new List<PlayerCharacterItem>();
        foreach (var item in a.roleAllAttrs)
        {
            PlayerCharacterItem playerCharacter = null;
            if (item.RoleId.Equals(dataCache.Data.Charater.Info))
            {
                playerCharacter = dataCache.Data.Charater;
            }
            else
            {
                if (!roleData.TryGetValue(item.RoleId, out playerCharacter))
                {
                    playerCharacter = new PlayerCharacterItem();
                    roleData.Add(item.RoleId, playerCharacter);
                }
            }
            updateRoles.Add(playerCharacter);
            playerCharacter.SetPlayerAttrAll(item);
            if (playerCharacter.BuffAppendAttr.Count > 0)
            {
                buffRoles.Add(playerCharacter);
            }
        }
        //播放广播
        taxiingAreasDic.Clear();
        noTaxiingAreasDic.Clear();
        if (buffRoles.Count > 0)
        {
            Rexes.CharacterAppendAttrChanged.Invoke(buffRoles);
        }
        Rexes.CharacterUpdate.Invoke(updateRoles);
        Rexes.AllCharacterUpdate.Invoke(false);
        UpdateSkillClock();
    }

    /// <summary>
    /// Walks every buff of every listed role. U of 2 triggers CheckTraffic; U of 3 adds the taxiing
    /// and no-taxiing areas of the matching TaxiingInfo, then calls CheckShapeShift. Any other U is
    /// ignored.
    /// </summary>
    void onCharacterAppendAttrChanged(ActionArgument<List<PlayerCharacterItem>> a)
    {
        foreach (var item in a.Arg1)
        {
            for (int i = 0; i < item.BuffAppendAttr.Count; i++)
            {
                var buff = item.BuffAppendAttr[i];
                switch (buff.U)
                {
                    case 2:
                        CheckTraffic();
                        break;
                    case 3:
                        // Takes the first TaxiingInfo config whose Append equals the buff's V; no
                        // match leaves the area sets unchanged.
                        var tInfo = DataStorage.GetObjects<TaxiingInfo>().Where(o => o.Append.Equals(buff.V)).FirstOrDefault();
                        if (tInfo != null)
                        {
                            for (int j = 0; j < tInfo.TaxiingAreas.Count; j++)
                            {
                                // Area sets are only added to here; clearing them happens in
                                // onUpdateCharactersAttrsNotify before the event.
                                taxiingAreasDic.Add(tInfo.TaxiingAreas[j]);
                            }
                            for (int k = 0; k < tInfo.NoTaxiingAreas.Count; k++)
                            {
                                noTaxiingAreasDic.Add(tInfo.NoTaxiingAreas[k]);
                            }
                        }
                        //是否重新加载资源
                        CheckShapeShift();
                        // CheckShapeShift runs for every U of 3 buff, even when no TaxiingInfo
                        // matched.
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Like the game-over merge, the current character is replaced by the pushed object and other
    /// roles are upserted by Info.
    /// </summary>
    void onUpdateCharacters(CharactersUpsertNotify a)
    {
        foreach (var item in a.Characters)
        {
            if (item.Info.Equals(dataCache.Data.Charater.Info))
            {
                dataCache.Data.Charater = item;
            }
            else
            {
                if (!roleData.ContainsKey(item.Info))
                {
                    roleData.Add(item.Info, item);
                }
                else
                {
                    roleData[item.Info] = item;
                }
            }
        }
        Rexes.CharacterUpdate.Invoke(a.Characters);
        Rexes.AllCharacterUpdate.Invoke(false);
        UpdateSkillClock();
    }

    /// <summary>
    /// A single-character push. An update to another role also sets StaminaUpdate to 1, which the
    /// current-character branch does not.
    /// </summary>
    void onUpdateCharacter(CharacterUpsertNotify a)
    {
        if (a.Character.Info.Equals(dataCache.Data.Charater.Info))
        {
            dataCache.Data.Charater = a.Character;
            Rexes.CharacterUpdate.Invoke(new List<PlayerCharacterItem>() { a.Character });
            Rexes.AllCharacterUpdate.Invoke(false);
            UpdateSkillClock();
        }
        else
        {
            if (!roleData.ContainsKey(a.Character.Info))
            {
                roleData.Add(a.Character.Info, a.Character);
            }
            else
            {
                roleData[a.Character.Info] = a.Character;
            }
            Rexes.StaminaUpdate.Value = 1;
            Rexes.CharacterUpdate.Invoke(new List<PlayerCharacterItem>() { a.Character });
            Rexes.AllCharacterUpdate.Invoke(false);
            UpdateSkillClock();
        }
    }

    void OnUpdateSkillLoadItemNotify(UpdateSkillLoadItemNotify result)
    {
        // Replaces one loaded skill entry, found by matching its Item against GongfaId.
        // UpdateRoleSkillLoadItems is set only when both the role and the skill are found.
        var character = GetPlayerCharacter(result.roleId);
        if (character != null)
        {
            var index = character.Skills.FindIndex(o => o.Item.Equals(result.GongfaId));
            if (index >= 0)
            {
                character.Skills[index] = result.Gongfa;
                Rexes.UpdateRoleSkillLoadItems.Value = "";
            }
        }
    }

    void onUpdateCharacterSkill(UpdateCharacterSkillNotify data)
    {
        for (int i = 0; i < data.result.Count; i++)
        {
            CharacterSkill skillData = data.result[i];
            // A roleId not yet cached is skipped so the rest of the push is still applied.
            PlayerCharacterItem info = GetPlayerCharacter(skillData.roleId);
            if (info == null) continue;
            // The four skill lists are replaced wholesale. No event is raised here, so views pick
            // up the change only on their next refresh.
            info.Skills = skillData.skills;
            info.SkillActive = skillData.skillActive;
            info.UseSkills = skillData.UseSkills;
            info.XinFaSkills = skillData.XinFaSkills;
        }
    }

    void onUpdateQuestsAll(QuestsUpdateNotify a)
    {
        // A full quest list update; every quest handler below also signals QuestUpdate after Task
        // has changed.
        Task.UpdateAllQuest(a.Quests);
        Rexes.QuestUpdate.Invoke(new Future<EmptyResult>());
    }

    void onUpdateQuests(QuestsUpsertNotify a)
    {
        Task.UpsertQuests(a.Quests);
        Rexes.QuestUpdate.Invoke(new Future<EmptyResult>());
    }

    void onUpdateQuest(QuestUpsertNotify a)
    {
        Task.UpdateQuest(a.Quest);
        Rexes.QuestUpdate.Invoke(new Future<EmptyResult>());
    }

    void onFindQuest(QuestFinishNotify a)
    {
        Task.OnQuestFinish(a.Quest);
        Rexes.QuestUpdate.Invoke(new Future<EmptyResult>());
    }

    void onCanUpdateQuests(QuestsCanUpdateNotify o)
    {
        // Only sets which quests can be updated; no QuestUpdate event is raised.
        Task.SetCanQuests(o.Quests);
    }

    /// <summary>
    /// Does nothing unless AddRecipes reports a change. The tip and the statistic need a reward
    /// with an item, UnlockRecipe is set whenever the config exists, and an unknown recipe id is
    /// only logged.
    /// </summary>
    void onUnlockRecipeArgs(UnlockNotifyRecipe result)
    {
        if (AddRecipes(result.Recipe))
        {
            var config = DataStorage.GetObject<RecipeInfo>(result.Recipe);
            if (config != null)
            {
                // The recipe's reward is looked up with argument 1, and its item name goes into
                // the tip.
                var reward = config.GetReward(1);
                if (reward != null && !string.IsNullOrEmpty(reward.Item))
                {
                    TipMgr.ShowMsg("解锁新配方-" + reward.GetItemObject().Name);
                    GSdk.Statistic.RecipeActive(config.Id);
                }
                Rexes.UnlockRecipe.Value = result.Recipe;
            }
            else
            {
                LogHelperClient.LogError("解锁配方Id错误:" + result.Recipe);
            }
        }
    }

    /// <summary>
    /// A non-empty unlock list takes priority: if a push carries both lists, only the unlock branch
    /// runs. If both are empty or null, nothing happens.
    /// </summary>
    void onUnlockMaterialLoopArgs(UnlockMaterialLoopNotify result)
    {
        if (result.Loops != null && result.Loops.Count > 0)
        {
            TipMgr.ShowMsg("激活新的材料环");
            AddUnlockLoop(result.Loops, result.AllLoops);
            Rexes.UnlockMaterialLoopInfo.Value = new UnlockMaterialLoopInfo() { Loops = result.Loops, AllLoops = result.AllLoops, IsUnlock = true };
        }
        else if (result.LockLoops != null && result.LockLoops.Count > 0)
        {
            TipMgr.ShowMsg("材料环锁定");
            RemoveUnlockLoop(result.LockLoops);
            Rexes.UnlockMaterialLoopInfo.Value = new UnlockMaterialLoopInfo() { Loops = result.LockLoops, AllLoops = result.AllLoops, IsUnlock = false };
        }
    }

    void OnMainStroyNode(MainNodeUpdate result)
    {
        UpdateMainStoryNode(result);
    }

    /// <summary>
    /// Ends pathfinding, checks that the dungeon id exists and that stamina covers its cost, then
    /// starts the fight. Role data missing from the cache is fetched first.
    /// </summary>
    void onChallengeNotify(onChallengeNotify result)
    {
        Rexes.PathFindEnd.Invoke(Rexes.emptyResult);
        var config = DataStorage.GetObject<ZoneInfo>(result.FbId);
        if (config == null)
        {
            LogHelperClient.LogError("副本Id错误:" + result.FbId);
            return;
        }
        // The cost comes from the config's PlCost evaluated against dataCache, then passed through
        // GetPlCostValue. For example, with stamina 8 and a cost of 10, only the shortage tip is
        // shown.
        var cost = config.GetPlCostValue(config.PlCost.GetCost(dataCache));
        if (dataCache.Data.Stamina.Value < cost)
        {
            TipMgr.ShowMsg("体力不足");
        }
        else
        {
            //无数据的时候拉取数据
            List<string> RoleIds = dataCache.Data.OnBattleRoles;
            // A role counts as missing when it is absent from the cache or has not yet received
            // all attributes (isGetAllAttrs false).
            List<string> NoGetCharacter = new List<string>();
            foreach (var roleId in RoleIds)
            {
                var role = GetPlayerCharacter(roleId);
                if (role == null || !role.isGetAllAttrs)
                {
                    NoGetCharacter.Add(roleId);
                }
            }
            if (NoGetCharacter.Count == 0)
            {
                DoSetFightData(RoleIds, result);
            }
            else
            {
                // RoleIds is the same list object as OnBattleRoles, so the delayed DoSetFightData
                // sees any change made to that list before the fetch completes.
                GetCharactersAllData(NoGetCharacter, () =>
                {
                    DoSetFightData(RoleIds, result);
                });
            }
        }
    }

    void OnAdventureEventsUpdateNotify(AdventureEventsUpdateNotify o)
    {
        // The event list is replaced, and the triggering event is appended to CurrAdventureEvent
        // rather than replacing it.
        dataCache.Data.AdventureEvents = o.AdventureEvents;
        dataCache.Data.CurrAdventureEvent.Add(o.TriggerEvent);
        Rexes.UpdateAdventureEvents.Invoke(new Future<EmptyResult>());
    }

    void OnChangeMapAction(Melvitor.Rex.ActionArgument<Future<EmptyResult>> o)
    {
        // The first-map-change help check runs before adventure events are refreshed.
        HelpManualData.CheckFristChangeMap();
        Rexes.UpdateAdventureEvents.Invoke(new Future<EmptyResult>());
    }

    void OnNotifySectTaskData(SectStatusRewardRefreshNotify o)
    {
        // Stores the monthly salary without raising an event.
        dataCache.Data.SectStatusReward = o.MonthlySalary;
    }

    void OnNotifySectData(SectHasQuestsRefreshNotify o)
    {
        dataCache.Data.SectHasQuests = o.SectHasQuests;
        Rexes.SectHasQuestsRefresh.Invoke(Rexes.emptyResult);
    }

    void onNotifyCityUpsert(CityUpsertNotify city)
    {
        // Any existing city with the same Info is removed and the new one appended, so an updated
        // city moves to the end of the list.
        int index = dataCache.Data.Citys.FindIndex(o => o.Info.Equals(city.City.Info));
        if (index >= 0)
        {
            dataCache.Data.Citys.RemoveAt(index);
        }
        dataCache.Data.Citys.Add(city.City);
        Rexes.CityUpdate.Invoke(new Future<EmptyResult>());
    }

    void onNotifyCitysUpsert(CitysUpsertNotify citys)
    {
        // Replaces the whole city list with the pushed one.
        dataCache.Data.Citys = citys.Citys;
        Rexes.CityUpdate.Invoke(new Future<EmptyResult>());
    }

    void OnNotifyHandBookUpsert(HandBookUpsertNotify o)
    {
        // Collect places and new tags are added before the handbook is swapped, and the event
        // fires after the new handbook is stored, so listeners see the new HandBook.
        foreach (var collectPlace in o.HandBookInfo.CollectPlace)
        {
            CollectPlaceCache.Add(collectPlace);
        }
        foreach (var item in o.HandBookInfo.NewTag)
        {
            AddNewTJ(item);
        }
        // Item keys are recorded only by this handler; onNotifyHandBook has no such list.
        foreach (var item in o.ItemKeyList)
        {
            AddNewItem(item);
        }
        dataCache.Data.HandBook = o.HandBookInfo;
        Rexes.UpdatesHandBook.Invoke(new Future<EmptyResult>());
    }

    #endregion
}
