/*
 * Connects this DataManager part to the server notices and UI signals it must answer once the game
 * system is running. When the SystemStarted signal reports true, a chain of requests loads the
 * battle characters, the handbook and the new-mail flag, and each request starts inside the result
 * callback of the one before it. On the first such signal it also subscribes a long list of
 * handlers. Most of them read a notice raised through dataCache, write the new values into
 * dataCache.Data, roleData, the bags or a manager, and then raise Rexes signals so the views
 * refresh. The handlers share roleData, the main character in dataCache.Data.Charater, the taxiing
 * area sets and the action point coroutine, and some depend on order: the attribute handlers clear
 * the area sets before the append-attribute signal refills them.
 */
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using Melvitor;
using Melvitor.Networking;
using Melvitor.Rex;
using Melvitor.UnityRex;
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
    /// <summary>
    /// Handle of the running OnUpdateActionPoint coroutine. The action point handler stops it
    /// before starting a new one, so at most one of these coroutines runs at a time.
    /// </summary>
    private Coroutine actionPointCoroutine;
    /// <summary>
    /// Set on the first true SystemStarted value and never cleared here. It keeps the notice
    /// handlers from being subscribed a second time.
    /// </summary>
    bool _noticeHandlersAdded;

    /// <summary>
    /// Registers the provider and subscribes every server notice handler; all handlers are attached
    /// once, when the system-started signal first reports true.
    /// </summary>
    protected override void OnSystemStart()
    {
        // The base start runs first. The init flag and the provider registration follow, and both
        // are in place before any SystemStarted listener below can fire.
        base.OnSystemStart();
        GlobalData.Inst.IsInit = true;
        // Registers this instance as the DataManager that other systems look up through
        // Get<DataManager>.
        Provide<DataManager>(this);
        // Where(v => v) drops false values, so the body runs only when the signal turns true. It
        // runs once at the first login and again at each later true value.
        Listeners += Rexes.SystemStarted.AsRexListener().Where(v => v).Subscribe(v =>
        {
            // This sender is captured by the closures below. Both the attribute-changed handler
            // and the warehouse request handler reuse it long after this callback returns.
            CoreModelSender coreSender = Get<CoreModelSender>();
            // The startup requests are nested, so they run one after another: the handbook request
            // goes out only after the characters result arrives, and the mail check only after the
            // handbook result. If a request fails before its OnResult fires, the later requests
            // are never sent.
            coreSender.SendGenCharactersInfo(
                    new GenCharactersInfo { Characters = dataCache.Data.OnBattleRoles },
                    default(NetworkDeliveryMethods), 1)
                .OnResult(charactersResult =>
                {
                    coreSender.SendGenHandBooks(new GenHandBooks(), default(NetworkDeliveryMethods), 1)
                        .OnResult(handBooks =>
                        {
                            // Merges each collect place from the server handbook into
                            // CollectPlaceCache. The handbook upsert notice repeats this same
                            // work.
                            foreach (CollectPlace place in handBooks.HandBookInfo.CollectPlace)
                            {
                                CollectPlaceCache.Add(place);
                            }

                            // Every tag the server marks as new goes through AddNewTJ before the
                            // handbook object is stored on the next lines.
                            foreach (string tag in handBooks.HandBookInfo.NewTag)
                            {
                                AddNewTJ(tag);
                            }

                            // This replaces the whole handbook object rather than merging into the
                            // old one.
                            dataCache.Data.HandBook = handBooks.HandBookInfo;
                            Get<MailModelSender>()
                                .SendCheckHasNewMail(new CheckHasNewMail(), default(NetworkDeliveryMethods), 1)
                                .OnResult(mail =>
                                {
                                    // The mail answer sets both the local flag and the MailRequest
                                    // signal, so views bound to either one see the same value.
                                    isHasNew = mail.hasNew;
                                    Rexes.MailRequest.Value = mail.hasNew;
                                });
                        });
                });

            // A login again in the same game sets the signal again: the handlers below, added at the
            // first login, stay and read the same cache; only the startup requests above run again.
            if (_noticeHandlersAdded) return;
            // The flag is set before any Subscribe call below. If one of those calls throws, a
            // later login still skips the whole block.
            _noticeHandlersAdded = true;

            // Day-reset notice. It copies today's stamina and free-remake counters into the cache
            // and only then raises CommonDayInit, so listeners read the new values.
            Listeners += dataCache.CommonDayInitNotifyUpdated.AsRexListener().Subscribe(result =>
            {
                var cache = dataCache;
                cache.Data.TodayStamina = result.TodayStamina;
                cache.Data.TodayFreeRemakeWordSkill = result.TodayFreeRemakeWordSkill;
                Rexes.CommonDayInit.Invoke(new Future<EmptyResult>());
            });

            Listeners += dataCache.CurrencyNotifyUpdated.AsRexListener().Subscribe(result =>
            {
                // One currency changes per notice, keyed by its type. MoneyUpdate is always set to
                // 1 as a change signal; the value carries no amount.
                dataCache.Data.CurrencyValues.SetValue(result.Type, result.Value);
                Rexes.MoneyUpdate.Value = 1;
            });

            // Game-over notice. It takes in the server's character copies, refreshes views, and
            // then may send the player home, choosing a dialog by the game-over type.
            Listeners += dataCache.GameOverNotifyUpdated.AsRexListener().Subscribe(o =>
            {
                var cache = dataCache;
                foreach (PlayerCharacterItem character in o.Characters)
                {
                    // Each character matching the main character's Info replaces the main
                    // character object. Any other character is added to roleData or overwrites its
                    // entry there, so no duplicate keys appear.
                    if (character.Info.Equals(cache.Data.Charater.Info))
                    {
                        cache.Data.Charater = character;
                    }
                    else if (!roleData.ContainsKey(character.Info))
                    {
                        roleData.Add(character.Info, character);
                    }
                    else
                    {
                        roleData[character.Info] = character;
                    }
                }

                // The skill clock and the character signals run before the hotel lookup. Views are
                // refreshed and path finding is ended even when no return point exists.
                UpdateSkillClock();
                Rexes.CharacterUpdate.Invoke(o.Characters);
                Rexes.AllCharacterUpdate.Invoke(false);
                Rexes.GamerOverBroadcast.Invoke(Rexes.emptyResult);
                Rexes.PathFindEnd.Invoke(Rexes.emptyResult);

                // If no dead-back hotel is found, the handler stops here. No move event is set and
                // no game-over tip is shown.
                HotelInfo hotel = cache.Data.GetDeadBackPosObject();
                if (hotel == null)
                {
                    return;
                }

                // Local helper that turns a dialog pool into PlayerMoveEvent. It targets the
                // hotel's back map and key and finishes with a dialog drawn by weight from the
                // pool.
                void MoveBackHome(List<DialogPoolCell> pool)
                {
                    // The weights are built in pool order, so the index returned by WeightRandom
                    // points back into the same pool. With weights 5 and 1, the first dialog comes
                    // out about five times as often as the second.
                    var weights = new List<int>();
                    for (int i = 0; i < pool.Count; i++)
                    {
                        weights.Add(pool[i].Weight);
                    }

                    // Asks for one draw and takes element 0. An empty pool yields no weights, and
                    // the outcome of this call then depends on WeightRandom.
                    int index = MathfHelper.WeightRandom(weights, 1)[0];
                    PlayerMoveEvent = new MoveToEvent
                    {
                        TargetMap = hotel.BackPos.Map,
                        TargetPos = new MapKeyLocation { Key = hotel.BackPos.Key },
                        FinishDialog = pool[index].Dialog
                    };
                }

                // Only the Fight, Normal and Stamin types are handled. Any other game-over type
                // falls through with no move and no tip.
                switch (o.Type)
                {
                    case GameOverType.Fight:
                    case GameOverType.Normal:
                    {
                        // Fight and Normal move the player at once, using BackDialogPool. The move
                        // is skipped when the hotel has no back position or no pool, but the tips
                        // below are still shown.
                        if (hotel.BackPos != null)
                        {
                            List<DialogPoolCell> pool = hotel.BackDialogPool;
                            if (pool != null)
                            {
                                MoveBackHome(pool);
                            }
                        }

                        // The log tip and the pop-up tip are looked up separately from config.
                        // Each one is shown only if its entry exists, so either can be missing
                        // without affecting the other.
                        MsgTipLogInfo logTip = DataStorage.GetObject<MsgTipLogInfo>("MsgConfig.MsgTipLog_GameOverTip");
                        MsgTipLogInfo tip = DataStorage.GetObject<MsgTipLogInfo>("MsgConfig.MsgTip_GameOverTip");
                        if (logTip != null)
                        {
                            TipMgr.ShowLogMsg(logTip.Desc);
                        }

                        if (tip != null)
                        {
                            TipMgr.ShowMsg(tip.Desc);
                        }

                        break;
                    }
                    case GameOverType.Stamin:
                    {
                        // Stamin game overs first show a tips panel. The move home waits for the
                        // panel's action callback and uses BackStaminDialogPool instead of
                        // BackDialogPool.
                        if (hotel.BackPos != null)
                        {
                            string message = "你体力不支，你晕了过去！不明好心人把你背回了家";
                            UIManager.Instance.Show("Panel_PlayerTips", new OpenParam
                            {
                                msgStr = message,
                                imagePath = "TlBz01",
                                imageTitlePath = "TlBz02",
                                actionCall = c =>
                                {
                                    // If the help-manual open point has a nonzero state, the
                                    // player moves right away. Otherwise the move is handed to
                                    // CheckFristNoPower as a callback, so it runs only when that
                                    // helper calls back.
                                    if (functionOpenMgr.GetOpenPointStateInt(FunctionOpenType.HelpManualGroupID_9) != 0)
                                    {
                                        List<DialogPoolCell> pool = hotel.BackStaminDialogPool;
                                        if (pool != null)
                                        {
                                            MoveBackHome(pool);
                                        }
                                    }
                                    else
                                    {
                                        HelpManualData.CheckFristNoPower(() =>
                                        {
                                            List<DialogPoolCell> pool = hotel.BackStaminDialogPool;
                                            if (pool != null)
                                            {
                                                MoveBackHome(pool);
                                            }
                                        });
                                    }
                                }
                            });
                        }

                        // These tips are shown straight away and do not wait for the panel
                        // callback above. They also show when the hotel has no back position.
                        MsgTipLogInfo logTip = DataStorage.GetObject<MsgTipLogInfo>("MsgConfig.MsgTipLog_StaminGameOverTip");
                        MsgTipLogInfo tip = DataStorage.GetObject<MsgTipLogInfo>("MsgConfig.MsgTip_StaminGameOverTip");
                        if (logTip != null)
                        {
                            TipMgr.ShowLogMsg(logTip.Desc);
                        }

                        if (tip != null)
                        {
                            TipMgr.ShowMsg(tip.Desc);
                        }

                        break;
                    }
                }
            });

            // New-item notice. It first merges entries with the same config Id, then shows a
            // pickup dialog and tips for each merged item.
            Listeners += dataCache.InventoryItemNewNotifyUpdated.AsRexListener().Subscribe(notify =>
            {
                var newItems = new List<PlayerInventoryItem>();
                foreach (PlayerInventoryItem item in notify.Items)
                {
                    // Duplicates are matched by config Id and the larger count is kept, not the
                    // sum. For example A×2, A×5 and B×1 become A×5 and B×1.
                    PlayerInventoryItem existing = newItems.Find(t => t.GetItemObject().Id == item.GetItemObject().Id);
                    if (existing == null)
                    {
                        newItems.Add(item);
                    }
                    else if (existing.Count < item.Count)
                    {
                        // This writes the count onto the item object already held in newItems,
                        // which is the first matching entry taken from the notice.
                        existing.Count = item.Count;
                    }
                }

                foreach (PlayerInventoryItem bagItem in newItems)
                {
                    LogHelperClient.Log(bagItem.GetItemObject().Name + ":" + bagItem.Count);
                    // Items whose config has a get-dialog open the talk panel with that dialog.
                    // This is separate from the tip below, so one item can trigger both.
                    if (bagItem.GetItemObject()?.GetGetDialogObject() != null)
                    {
                        UIManager.Instance.Show(ZalreRenPanel.TalkPanel.Name,
                            new OpenParam { dialogBase = bagItem.GetItemObject().GetGetDialogObject() });
                    }

                    if (bagItem != null && !bagItem.GetItemObject().IsUnShowTip)
                    {
                        TipMgr.ShowMsg(bagItem, bagItem.Count);
                        // The get-item tip update runs one second later. In DOTween the final true
                        // makes the delay ignore Unity's time scale. The callback reads bagItem's
                        // Item and Count when it fires, not when it is scheduled.
                        DOVirtual.DelayedCall(1f, () =>
                        {
                            Rexes.UpdateGetItemTips.Invoke(new PlayerInventoryItem { Item = bagItem.Item, Count = bagItem.Count });
                        }, true);
                    }
                }
            });

            Listeners += dataCache.InventoryItemAddNotifyUpdated.AsRexListener().Subscribe(notify =>
            {
                // The main bag takes the added items with the flag set to true, and the limit-item
                // cooldown is then reset from the server's remote time.
                NewBag.AddItems(notify.Items, true);
                ResetLimitItemUpdateCd(getServerTime().RemoteNow);
            });

            Listeners += dataCache.InventoryItemRemoveNotifyUpdated.AsRexListener().Subscribe(notify =>
            {
                // RemoveItems returns the removed entries. If any of them is the talent point
                // item, the talent views are asked to refresh.
                foreach (PlayerInventoryItem item in NewBag.RemoveItems(notify.RemoveIds, true))
                {
                    if (item.GetItemObject().Id == "ItemConfig.talentPoint")
                    {
                        Rexes.TalentRequest.Value = 1;
                    }
                }

                ResetLimitItemUpdateCd(getServerTime().RemoteNow);
            });

            Listeners += dataCache.InventoryItemNotifyUpdated.AsRexListener().Subscribe(notify =>
            {
                // The bag is updated first. The talent point check then runs over the notice's
                // items rather than over the bag contents.
                NewBag.UpdateItems(notify.Items, true);
                foreach (PlayerInventoryItem item in notify.Items)
                {
                    if (item.GetItemObject().Id == "ItemConfig.talentPoint")
                    {
                        Rexes.TalentRequest.Value = 1;
                    }
                }

                ResetLimitItemUpdateCd(getServerTime().RemoteNow);
            });

            Listeners += dataCache.ActionPointNotifyUpdated.AsRexListener().Subscribe(a =>
            {
                var cache = dataCache;
                // The old hour is read before CurrentAP is overwritten on the following lines, so
                // both hours can be compared. Only a change in hour refreshes the AP time views
                // and restarts the coroutine.
                bool hourChanged = ActionPointHelper.GetHour(cache.Data.CurrentAP) != ActionPointHelper.GetHour(a.CurrentAP);
                // The dispatch order check runs before the new action points are stored, so it
                // still sees the previous CurrentAP.
                onHookDispatchData.CheckNeedRefreshOrder();
                cache.Data.CurrentAP = a.CurrentAP;
                if (hourChanged)
                {
                    Rexes.APtimeUpdate.Invoke(new Future<EmptyResult>());
                    if (actionPointCoroutine != null)
                    {
                        // Any earlier coroutine is stopped before the new one starts, so two
                        // update loops never run at once.
                        StopCoroutine(actionPointCoroutine);
                    }

                    actionPointCoroutine = StartCoroutine(OnUpdateActionPoint());
                }
            });

            Listeners += dataCache.OnHookDispatchUpsertNotifyUpdated.AsRexListener().Subscribe(o =>
            {
                // The whole dispatch record is replaced, and then UpdatesOnHookDispatch is raised.
                dataCache.Data.OnHookDispatch = o.OnHookPlayer;
                Rexes.UpdatesOnHookDispatch.Invoke(new Future<EmptyResult>());
            });

            Listeners += dataCache.ActionPointStaminaNotifyUpdated.AsRexListener().Subscribe(result =>
            {
                var cache = dataCache;
                // Stamina is written to the manager field, the cache's observable value and the
                // signal. Listeners on any of the three see the same number.
                Stamina = result.Stamina;
                cache.Data.Stamina.Value = result.Stamina;
                cache.Data.TodayStamina = result.TodayStamina;
                Rexes.StaminaUpdate.Value = Stamina;
            });

            Listeners += dataCache.AddAnimaWineEffectNotifyUpdated.AsRexListener().Subscribe(result =>
            {
                // Adding an anima wine effect and removing one both replace the wine value and the
                // effect list with the server's, and both raise AnimaWineRequest.
                AnimaValue = result.AnimaWine;
                AnimaWineEffects = result.AccelerateEffects;
                Rexes.AnimaWineRequest.Value = 1;
            });

            Listeners += dataCache.UnlockNotifyRefineValueUpdated.AsRexListener().Subscribe(result =>
            {
                // The refine value is stored whatever its type. A tip is built only for the four
                // collect types, using the value with two decimals, so 1.5 shows as "1.50". Other
                // types leave message empty and show nothing.
                dataCache.Data.RefineValue = result.RefineValue;
                string message = "";
                switch (result.Value.Type)
                {
                    case RefineTypes.Collect:
                        message = "采集能力提升了" + result.Value.Value.ToString("F2");
                        break;
                    case RefineTypes.CollectCount:
                        message = "采集掉宝数提升" + result.Value.Value.ToString("F2");
                        break;
                    case RefineTypes.HandCollect:
                        message = "空手采集等级上限提升" + result.Value.Value.ToString("F2");
                        break;
                    case RefineTypes.HandCollectCount:
                        message = "空手采集掉宝数提升" + result.Value.Value.ToString("F2");
                        break;
                }

                if (!string.IsNullOrEmpty(message))
                {
                    TipMgr.ShowMsg(message);
                }
            });

            Listeners += dataCache.RemoveAnimaWineEffectNotifyUpdated.AsRexListener().Subscribe(result =>
            {
                AnimaValue = result.AnimaWine;
                AnimaWineEffects = result.AccelerateEffects;
                Rexes.AnimaWineRequest.Value = 1;
            });

            Listeners += dataCache.TalentUnlockNotifyUpdated.AsRexListener().Subscribe(result =>
            {
                // The activation tip appears only when AddTalent returns true and the talent
                // config exists. The talent refresh and recipe scroll update run in every case,
                // even for a talent already known.
                if (AddTalent(result.Talent))
                {
                    TalentInfo talent = DataStorage.GetObject<TalentInfo>(result.Talent);
                    if (talent != null)
                    {
                        TipMgr.ShowMsg("激活天赋-" + talent.Name);
                    }
                }

                Rexes.TalentRequest.Value = 1;
                Mapper.Handle(new RecipeScrollUpdate());
            });

            // Only a refresh signal is raised; nothing is stored from this notice.
            Listeners += dataCache.TalentUnlockNotifyCollectLvUpdated.AsRexListener().Subscribe(result =>
            {
                Rexes.TalentRequest.Value = 1;
            });

            Listeners += dataCache.UnlockGameSystemNotifyUpdated.AsRexListener().Subscribe(result =>
            {
                // The system is opened before the talent refresh signal, so the talent views read
                // the newly opened state.
                OpenSystem(result.GameSystem);
                Rexes.TalentRequest.Value = 1;
            });

            // Base-info notice. The main character is updated in place. Any other unknown role
            // gets a fresh PlayerCharacterItem in roleData before its info is set, so later
            // notices find it.
            Listeners += dataCache.CharactersUpsertInfoNotifyUpdated.AsRexListener().Subscribe(a =>
            {
                var cache = dataCache;
                var updated = new List<PlayerCharacterItem>();
                foreach (LoginRoleBaseInfo info in a.roleBaseInfos)
                {
                    if (info.RoleId.Equals(cache.Data.Charater.Info))
                    {
                        cache.Data.Charater.SetPlayerAttrInfo(info);
                        updated.Add(cache.Data.Charater);
                    }
                    else
                    {
                        PlayerCharacterItem character = null;
                        if (!roleData.TryGetValue(info.RoleId, out character))
                        {
                            character = new PlayerCharacterItem();
                            roleData.Add(info.RoleId, character);
                        }

                        updated.Add(character);
                        character.SetPlayerAttrInfo(info);
                    }
                }

                Rexes.CharacterUpdate.Invoke(updated);
                Rexes.AllCharacterUpdate.Invoke(false);
                UpdateSkillClock();
            });

            // Full-attribute notice. It resolves each role the same way as the info notice,
            // applies all attributes and collects the roles that have buff append attributes.
            Listeners += dataCache.CharacterAttrAllNotifyUpdated.AsRexListener().Subscribe(a =>
            {
                var cache = dataCache;
                var updated = new List<PlayerCharacterItem>();
                var withAppendAttr = new List<PlayerCharacterItem>();
                foreach (CharacterAttrChanged attr in a.roleAllAttrs)
                {
                    PlayerCharacterItem character = null;
                    if (attr.RoleId.Equals(cache.Data.Charater.Info))
                    {
                        character = cache.Data.Charater;
                    }
                    else if (!roleData.TryGetValue(attr.RoleId, out character))
                    {
                        character = new PlayerCharacterItem();
                        roleData.Add(attr.RoleId, character);
                    }

                    updated.Add(character);
                    character.SetPlayerAttrAll(attr);
                    if (character.BuffAppendAttr.Count > 0)
                    {
                        withAppendAttr.Add(character);
                    }
                }

                // The taxiing area sets are emptied before CharacterAppendAttrChanged is raised,
                // because that signal's handler refills them from the current buffs. If it is not
                // raised, the sets stay empty.
                taxiingAreasDic.Clear();
                noTaxiingAreasDic.Clear();
                if (withAppendAttr.Count > 0)
                {
                    Rexes.CharacterAppendAttrChanged.Invoke(withAppendAttr);
                }

                Rexes.CharacterUpdate.Invoke(updated);
                Rexes.AllCharacterUpdate.Invoke(false);
                UpdateSkillClock();
            });

            // Partial attribute notice. It works like the full one, but a role whose partial
            // update cannot be applied is queued for a full fetch.
            Listeners += dataCache.CharacterAttrChangedNotifyUpdated.AsRexListener().Subscribe(a =>
            {
                var cache = dataCache;
                var updated = new List<PlayerCharacterItem>();
                var withAppendAttr = new List<PlayerCharacterItem>();
                var incomplete = new List<string>();
                foreach (CharacterAttrChanged attr in a.characters)
                {
                    PlayerCharacterItem character = null;
                    if (attr.RoleId.Equals(cache.Data.Charater.Info))
                    {
                        character = cache.Data.Charater;
                    }
                    else if (!roleData.TryGetValue(attr.RoleId, out character))
                    {
                        character = new PlayerCharacterItem();
                        roleData.Add(attr.RoleId, character);
                    }

                    updated.Add(character);
                    // SetPlayerAttrChanged returns false when the change cannot be applied to this
                    // character. Those role ids are gathered, and a single request fetches them
                    // all: three roles with one failure send one request naming that one role.
                    if (!character.SetPlayerAttrChanged(attr))
                    {
                        incomplete.Add(attr.RoleId);
                    }

                    taxiingAreasDic.Clear();
                    noTaxiingAreasDic.Clear();
                    if (character.BuffAppendAttr.Count > 0)
                    {
                        withAppendAttr.Add(character);
                    }
                }

                if (incomplete.Count > 0)
                {
                    // Only the request is sent here. No result callback is attached, so the full
                    // attributes come back through the full-attribute notice handled above.
                    coreSender.SendGetCharactersAllAttr(new GetCharactersAllAttr { Characters = incomplete },
                        default(NetworkDeliveryMethods), 1);
                }

                if (withAppendAttr.Count > 0)
                {
                    Rexes.CharacterAppendAttrChanged.Invoke(withAppendAttr);
                }

                Rexes.CharacterUpdate.Invoke(updated);
                Rexes.AllCharacterUpdate.Invoke(false);
                UpdateSkillClock();
            });

            // Rebuilds traffic and shape-shift state from each character's buff append attributes.
            // Each buff is an Int2: U picks the kind and V the value.
            Listeners += Rexes.CharacterAppendAttrChanged.AsRexListener().Subscribe(a =>
            {
                foreach (PlayerCharacterItem character in a.Arg1)
                {
                    for (int i = 0; i < character.BuffAppendAttr.Count; i++)
                    {
                        Int2 buff = character.BuffAppendAttr[i];
                        // U equal to 2 runs CheckTraffic. U equal to 3 looks up the TaxiingInfo
                        // whose Append matches V, adds its allowed and blocked areas, and then
                        // calls CheckShapeShift even if no TaxiingInfo matched.
                        if (buff.U == 2)
                        {
                            CheckTraffic();
                        }
                        else if (buff.U == 3)
                        {
                            // A linear search over all TaxiingInfo configs for each such buff.
                            // FirstOrDefault returns the first match or null.
                            TaxiingInfo taxiing = DataStorage.GetObjects<TaxiingInfo>()
                                .FirstOrDefault(o => o.Append.Equals(buff.V));
                            if (taxiing != null)
                            {
                                for (int j = 0; j < taxiing.TaxiingAreas.Count; j++)
                                {
                                    taxiingAreasDic.Add(taxiing.TaxiingAreas[j]);
                                }

                                for (int k = 0; k < taxiing.NoTaxiingAreas.Count; k++)
                                {
                                    noTaxiingAreasDic.Add(taxiing.NoTaxiingAreas[k]);
                                }
                            }

                            CheckShapeShift();
                        }
                    }
                }
            });

            // Character list upsert. Server objects replace local ones whole, following the same
            // split between the main character and roleData as the game-over handler.
            Listeners += dataCache.CharactersUpsertNotifyUpdated.AsRexListener().Subscribe(a =>
            {
                var cache = dataCache;
                foreach (PlayerCharacterItem character in a.Characters)
                {
                    if (character.Info.Equals(cache.Data.Charater.Info))
                    {
                        cache.Data.Charater = character;
                    }
                    else if (!roleData.ContainsKey(character.Info))
                    {
                        roleData.Add(character.Info, character);
                    }
                    else
                    {
                        roleData[character.Info] = character;
                    }
                }

                Rexes.CharacterUpdate.Invoke(a.Characters);
                Rexes.AllCharacterUpdate.Invoke(false);
                UpdateSkillClock();
            });

            Listeners += dataCache.CharacterUpsertNotifyUpdated.AsRexListener().Subscribe(a =>
            {
                var cache = dataCache;
                // If the upserted character is the main character, it replaces the cached one and
                // the handler returns early, so StaminaUpdate is not raised for it.
                if (a.Character.Info.Equals(cache.Data.Charater.Info))
                {
                    cache.Data.Charater = a.Character;
                    Rexes.CharacterUpdate.Invoke(new List<PlayerCharacterItem> { a.Character });
                    Rexes.AllCharacterUpdate.Invoke(false);
                    UpdateSkillClock();
                    return;
                }

                if (!roleData.ContainsKey(a.Character.Info))
                {
                    roleData.Add(a.Character.Info, a.Character);
                }
                else
                {
                    roleData[a.Character.Info] = a.Character;
                }

                // StaminaUpdate is set to 1 only when a non-main character is upserted.
                Rexes.StaminaUpdate.Value = 1;
                Rexes.CharacterUpdate.Invoke(new List<PlayerCharacterItem> { a.Character });
                Rexes.AllCharacterUpdate.Invoke(false);
                UpdateSkillClock();
            });

            Listeners += dataCache.UpdateSkillLoadItemNotifyUpdated.AsRexListener().Subscribe(result =>
            {
                PlayerCharacterItem character = GetPlayerCharacter(result.roleId);
                if (character != null)
                {
                    // The loaded skill is found by its Item id and replaced in the list. If the
                    // role or skill is not found, nothing changes and no signal is raised.
                    int index = character.Skills.FindIndex(o => o.Item.Equals(result.GongfaId));
                    if (index >= 0)
                    {
                        character.Skills[index] = result.Gongfa;
                        Rexes.UpdateRoleSkillLoadItems.Value = "";
                    }
                }
            });

            Listeners += dataCache.UpdateCharacterSkillNotifyUpdated.AsRexListener().Subscribe(data =>
            {
                for (int i = 0; i < data.result.Count; i++)
                {
                    CharacterSkill skill = data.result[i];
                    PlayerCharacterItem character = GetPlayerCharacter(skill.roleId);
                    // Roles that cannot be resolved are skipped. This handler replaces all four
                    // skill lists for each known role and raises no refresh signal.
                    if (character == null) continue;
                    character.Skills = skill.skills;
                    character.SkillActive = skill.skillActive;
                    character.UseSkills = skill.UseSkills;
                    character.XinFaSkills = skill.XinFaSkills;
                }
            });

            Listeners += dataCache.QuestsUpdateNotifyUpdated.AsRexListener().Subscribe(a =>
            {
                // The quest handlers update Task first and then raise QuestUpdate, so listeners
                // read the new quest state.
                Task.UpdateAllQuest(a.Quests);
                Rexes.QuestUpdate.Invoke(new Future<EmptyResult>());
            });

            Listeners += dataCache.QuestsUpsertNotifyUpdated.AsRexListener().Subscribe(a =>
            {
                Task.UpsertQuests(a.Quests);
                Rexes.QuestUpdate.Invoke(new Future<EmptyResult>());
            });

            Listeners += dataCache.QuestUpsertNotifyUpdated.AsRexListener().Subscribe(a =>
            {
                Task.UpdateQuest(a.Quest);
                // A single-quest upsert also refreshes the quest trace, which the list handlers
                // above do not do.
                Task.UpdateQuestTrace();
                Rexes.QuestUpdate.Invoke(new Future<EmptyResult>());
            });

            Listeners += dataCache.QuestFinishNotifyUpdated.AsRexListener().Subscribe(a =>
            {
                Task.OnQuestFinish(a.Quest);
                Rexes.QuestUpdate.Invoke(new Future<EmptyResult>());
            });

            Listeners += dataCache.QuestsCanUpdateNotifyUpdated.AsRexListener().Subscribe(o =>
            {
                // Only the list of quests that can be taken is stored; no refresh signal is
                // raised.
                Task.SetCanQuests(o.Quests);
            });

            Listeners += dataCache.UnlockNotifyRecipeUpdated.AsRexListener().Subscribe(result =>
            {
                // All work depends on AddRecipes returning true, so an already known recipe shows
                // nothing. The tip and statistic need a reward with an item. UnlockRecipe is
                // raised whenever the recipe config exists, and the error is logged only when it
                // does not.
                if (AddRecipes(result.Recipe))
                {
                    RecipeInfo recipe = DataStorage.GetObject<RecipeInfo>(result.Recipe);
                    if (recipe != null)
                    {
                        PlayerInventoryItem reward = recipe.GetReward(1);
                        if (reward != null && !string.IsNullOrEmpty(reward.Item))
                        {
                            TipMgr.ShowMsg("解锁新配方-" + reward.GetItemObject().Name);
                            GSdk.Statistic.RecipeActive(recipe.Id);
                        }

                        Rexes.UnlockRecipe.Value = result.Recipe;
                        return;
                    }

                    LogHelperClient.LogError("解锁配方Id错误:" + result.Recipe);
                }
            });

            Listeners += dataCache.UpdateRefineRewardNotifyUpdated.AsRexListener().Subscribe(result =>
            {
                Rexes.UpdateRefineRewardInfo.Value = result.Item;
            });

            Listeners += Rexes.UpdateDiscoverRecipe.AsRexListener().Subscribe(result =>
            {
                // Works like the unlock handler without the AddRecipes gate. Every discover signal
                // shows the tip and sets DiscoverRecipeTips when the config exists.
                RecipeInfo recipe = DataStorage.GetObject<RecipeInfo>(result.Recipe);
                if (recipe != null)
                {
                    PlayerInventoryItem reward = recipe.GetReward(1);
                    if (reward != null && !string.IsNullOrEmpty(reward.Item))
                    {
                        TipMgr.ShowMsg("发现新配方-" + reward.GetItemObject().Name);
                    }

                    Rexes.DiscoverRecipeTips.Value = result.Recipe;
                    return;
                }

                LogHelperClient.LogError("发现配方Id错误:" + result.Recipe);
            });

            Listeners += Rexes.UnlockMaterialLoop.AsRexListener().Subscribe(result =>
            {
                // Unlocking takes priority. If the signal carries both new loops and locked loops,
                // only the unlock branch runs and the locked loops are ignored.
                if (result.Loops != null && result.Loops.Count > 0)
                {
                    TipMgr.ShowMsg("激活新的材料环");
                    AddUnlockLoop(result.Loops, result.AllLoops);
                    Rexes.UnlockMaterialLoopInfo.Value = new UnlockMaterialLoopInfo
                    {
                        Loops = result.Loops,
                        AllLoops = result.AllLoops,
                        IsUnlock = true
                    };
                    return;
                }

                if (result.LockLoops != null && result.LockLoops.Count > 0)
                {
                    TipMgr.ShowMsg("材料环锁定");
                    RemoveUnlockLoop(result.LockLoops);
                    // The same info object reports both cases, and IsUnlock tells listeners which
                    // one happened.
                    Rexes.UnlockMaterialLoopInfo.Value = new UnlockMaterialLoopInfo
                    {
                        Loops = result.LockLoops,
                        AllLoops = result.AllLoops,
                        IsUnlock = false
                    };
                }
            });

            Listeners += dataCache.MainNodeUpdateUpdated.AsRexListener().Subscribe(result =>
            {
                UpdateMainStoryNode(result);
            });

            Listeners += dataCache.onChallengeNotifyUpdated.AsRexListener().Subscribe(result =>
            {
                // Path finding is stopped before any check, so a rejected challenge also ends the
                // current path.
                Rexes.PathFindEnd.Invoke(Rexes.emptyResult);
                ZoneInfo zone = DataStorage.GetObject<ZoneInfo>(result.FbId);
                if (zone == null)
                {
                    LogHelperClient.LogError("副本Id错误:" + result.FbId);
                    return;
                }

                var cache = dataCache;
                // The stamina cost is taken from the zone's cost rule for the current cache. If
                // stamina is below it, the challenge is refused with a tip.
                int cost = zone.GetPlCostValue(zone.PlCost.GetCost(cache));
                if (cache.Data.Stamina.Value < cost)
                {
                    TipMgr.ShowMsg("体力不足");
                    return;
                }

                List<string> roleIds = cache.Data.OnBattleRoles;
                var missingRoleIds = new List<string>();
                foreach (string roleId in roleIds)
                {
                    PlayerCharacterItem character = GetPlayerCharacter(roleId);
                    // A battle role counts as missing when it cannot be found or its full
                    // attributes have not been fetched. The fight data is set at once only when no
                    // role is missing, and otherwise after GetCharactersAllData calls back.
                    if (character == null || !character.isGetAllAttrs)
                    {
                        missingRoleIds.Add(roleId);
                    }
                }

                if (missingRoleIds.Count == 0)
                {
                    DoSetFightData(roleIds, result);
                    return;
                }

                GetCharactersAllData(missingRoleIds, () => DoSetFightData(roleIds, result));
            });

            Listeners += dataCache.AdventureEventsUpdateNotifyUpdated.AsRexListener().Subscribe(o =>
            {
                var cache = dataCache;
                // The event list is replaced, but the triggered event is appended to
                // CurrAdventureEvent, so that list grows by one with each notice.
                cache.Data.AdventureEvents = o.AdventureEvents;
                cache.Data.CurrAdventureEvent.Add(o.TriggerEvent);
                Rexes.UpdateAdventureEvents.Invoke(new Future<EmptyResult>());
            });

            Listeners += Rexes.InitSceneComplete.AsRexListener().Subscribe(o =>
            {
                // After each scene load, the first-map-change help check runs and the adventure
                // events views are refreshed.
                HelpManualData.CheckFristChangeMap();
                Rexes.UpdateAdventureEvents.Invoke(new Future<EmptyResult>());
            });

            Listeners += dataCache.SectStatusRewardRefreshNotifyUpdated.AsRexListener().Subscribe(o =>
            {
                dataCache.Data.SectStatusReward = o.MonthlySalary;
            });

            Listeners += dataCache.SectHasQuestsRefreshNotifyUpdated.AsRexListener().Subscribe(o =>
            {
                dataCache.Data.SectHasQuests = o.SectHasQuests;
                Rexes.SectHasQuestsRefresh.Invoke(Rexes.emptyResult);
            });

            Listeners += dataCache.CityUpsertNotifyUpdated.AsRexListener().Subscribe(city =>
            {
                var cache = dataCache;
                // An existing city with the same Info is removed and the new one is appended. The
                // replaced city therefore moves to the end of the list.
                int index = cache.Data.Citys.FindIndex(o => o.Info.Equals(city.City.Info));
                if (index >= 0)
                {
                    cache.Data.Citys.RemoveAt(index);
                }

                cache.Data.Citys.Add(city.City);
                Rexes.CityUpdate.Invoke(new Future<EmptyResult>());
            });

            Listeners += dataCache.CitysUpsertNotifyUpdated.AsRexListener().Subscribe(citys =>
            {
                // The bulk city notice replaces the whole list instead of merging.
                dataCache.Data.Citys = citys.Citys;
                Rexes.CityUpdate.Invoke(new Future<EmptyResult>());
            });

            Listeners += dataCache.HandBookUpsertNotifyUpdated.AsRexListener().Subscribe(o =>
            {
                // Handbook upsert. It repeats the startup handbook merge and also marks each
                // listed item key as new.
                foreach (CollectPlace place in o.HandBookInfo.CollectPlace)
                {
                    CollectPlaceCache.Add(place);
                }

                foreach (string tag in o.HandBookInfo.NewTag)
                {
                    AddNewTJ(tag);
                }

                // The book object is stored before the update signal, so listeners raised by that
                // signal see the new book.
                foreach (string itemKey in o.ItemKeyList)
                {
                    AddNewItem(itemKey);
                }

                dataCache.Data.HandBook = o.HandBookInfo;
                Rexes.UpdatesHandBook.Invoke(new Future<EmptyResult>());
            });

            Listeners += dataCache.MapDemNotifyUpdated.AsRexListener().Subscribe(o =>
            {
                var cache = dataCache;
                // Only the current map's cache takes the demonization fields. A notice for another
                // map changes nothing, yet MapDemUpdate is still raised.
                if (cache.CurrentMapData.Map.Equals(o.Map))
                {
                    cache.CurrentMapData.DemonizationSortId = o.DemonizationSortId;
                    cache.CurrentMapData.DemonizationLocations = o.DemonizationLocations;
                    cache.CurrentMapData.DemonizationMapBlocks = o.DemonizationMapBlocks;
                    cache.CurrentMapData.LastDemonizationTime = o.LastDemonizationTime;
                    cache.CurrentMapData.DemonizationLv = o.DemonizationLv;
                    cache.CurrentMapData.DemonizationSkill = o.DemonizationSkill;
                    // Stage messages and effects are handled only when the stage number changes,
                    // and this runs before DemonizationNum is overwritten at the end of the block.
                    if (cache.CurrentMapData.DemonizationNum != o.DemonizationNum)
                    {
                        DemonizationInfo demInfo = cache.CurrentMapData.GetCurrDemInfo();
                        if (demInfo != null)
                        {
                            // Checks the current stage's message log. The entry whose Num equals
                            // the new stage is shown and its effect played. If no entry has a
                            // lower Num, the map effect is ended. With logs 1, 2, 3 and a new
                            // stage of 1, the effect ends; with a new stage of 2, the stage-2
                            // message shows and the effect stays.
                            bool hasLowerStage = false;
                            for (int i = 0; i < demInfo.MsgLog.Count; i++)
                            {
                                DemonizationMsgLogInfo msgLog = demInfo.MsgLog[i];
                                if (o.DemonizationNum == msgLog.Num)
                                {
                                    TipMgr.ShowLogMsg(msgLog.GetMsgObject().Desc);
                                    UIManager.Instance.PlayEff(msgLog.Eff, false, null, false);
                                }

                                if (!hasLowerStage && msgLog.Num < o.DemonizationNum)
                                {
                                    hasLowerStage = true;
                                }
                            }

                            if (!hasLowerStage)
                            {
                                UIManager.Instance.EffEnd(ViewEffType.MapDem, true);
                            }
                        }
                    }

                    cache.CurrentMapData.DemonizationNum = o.DemonizationNum;
                }

                Rexes.MapDemUpdate.Invoke(new Future<EmptyResult>());
            });

            Listeners += Rexes.UnlockRecipeByFunId.AsRexListener().Subscribe(funId =>
            {
                // Empty ids and unknown function configs are ignored. Otherwise an unlock request
                // is sent for the recipe tied to that function.
                if (!string.IsNullOrEmpty(funId))
                {
                    FuncOpenInfo funcOpen = DataStorage.GetObject<FuncOpenInfo>(funId);
                    if (funcOpen != null)
                    {
                        Get<RecipeModelSender>().SendUnlockRecipe(new UnlockRecipe { Recipe = funcOpen.RecipeId },
                            default(NetworkDeliveryMethods), 1);
                    }
                }
            });

            Listeners += dataCache.GameStatusCodeNotifyUpdated.AsRexListener().Subscribe(error =>
            {
                TipMgr.ShowErrorCode(error.ErrorCode);
            });

            Listeners += Rexes.NetworkError.AsRexListener().Subscribe(tp =>
            {
                // A value of 1 shows the wait panel and any other value hides it. Both go through
                // QueuedAction.
                if (tp == 1)
                {
                    QueuedAction.Do(() => UIManager.Instance.Show("Panel_Wait", null));
                    return;
                }

                QueuedAction.Do(() => UIManager.Instance.Hide("Panel_Wait"));
            });

            Listeners += Rexes.Reconnect.AsRexListener().Subscribe(_ =>
            {
                QueuedAction.Do(() => ReconnectReset());
            });

            Listeners += dataCache.CharactersUpsertExpNotifyUpdated.AsRexListener().Subscribe(a =>
            {
                var updated = new List<PlayerCharacterItem>();
                foreach (ExpChanged exp in a.ExpChangeds)
                {
                    // Unknown roles are skipped. CharacterExpChanged is set once per changed role,
                    // so after the loop it holds the last change in the notice.
                    PlayerCharacterItem character = GetRoleById(exp.RoleId);
                    if (character != null)
                    {
                        character.LvExp = exp.LvExp;
                        updated.Add(character);
                        Rexes.CharacterExpChanged.Value = exp;
                    }
                }

                Rexes.CharacterUpdate.Invoke(updated);
                UpdateSkillClock();
            });

            Listeners += dataCache.SkillsExpChangedNotifyUpdated.AsRexListener().Subscribe(a =>
            {
                var updated = new List<PlayerCharacterItem>();
                foreach (RoleSkillsExpChanged roleSkills in a.allRoleSkills)
                {
                    PlayerCharacterItem character = GetRoleById(roleSkills.RoleId);
                    if (character != null)
                    {
                        // Only active skill equipment is searched. For each reported skill, the
                        // first equipment whose Item matches gets the new experience, and the
                        // inner loop then stops.
                        List<PlayerInventoryItem> activeSkills = character.GetActiveSkillEqs();
                        foreach (SkillExpChanged skillExp in roleSkills.skills)
                        {
                            foreach (PlayerInventoryItem skill in activeSkills)
                            {
                                if (skillExp.skillId.Equals(skill.Item))
                                {
                                    skill.GetPropertiesExInfo<SkillEquipEffectExInfo>().CurrExp = skillExp.skillExp;
                                    break;
                                }
                            }
                        }

                        updated.Add(character);
                    }
                }

                Rexes.CharacterUpdate.Invoke(updated);
                UpdateSkillClock();
            });

            Listeners += dataCache.CharacterSkillNotifyUpdated.AsRexListener().Subscribe(a =>
            {
                PlayerCharacterItem character = GetPlayerCharacter(a.roleId);
                // This handler reads the role's skill data without checking for null, unlike the
                // load-item and buff handlers.
                character.SkillActive = a.skillActive;
                character.Skills = a.skills;
                character.UseSkills = a.UseSkills;
                character.XinFaSkills = a.XinFaSkills;
                Rexes.CharacterUpdate.Invoke(new List<PlayerCharacterItem> { character });
                UpdateSkillClock();
            });

            Listeners += dataCache.HpChangedNotifyUpdated.AsRexListener().Subscribe(a =>
            {
                var updated = new List<PlayerCharacterItem>();
                foreach (HpChanged hp in a.hpChangeds)
                {
                    // Health is written only to roles that are found. PlayerHpChanged still
                    // receives the full notice list, unknown roles included.
                    PlayerCharacterItem character = GetRoleById(hp.RoleId);
                    if (character != null)
                    {
                        character.CurHp = hp.curHp;
                        updated.Add(character);
                    }
                }

                Rexes.PlayerHpChanged.Invoke(a.hpChangeds);
                Rexes.CharacterUpdate.Invoke(updated);
            });

            Listeners += dataCache.AddNormalBuffNotifyUpdated.AsRexListener().Subscribe(a =>
            {
                // Buff notices for unknown roles are dropped without an error.
                PlayerCharacterItem character = GetPlayerCharacter(a.roleId);
                if (character == null)
                {
                    return;
                }

                character.NormalBuffMgr.AddBuff(a.buff);
            });

            Listeners += dataCache.RemoveNormalBuffNotifyUpdated.AsRexListener().Subscribe(a =>
            {
                PlayerCharacterItem character = GetPlayerCharacter(a.roleId);
                if (character == null)
                {
                    return;
                }

                character.NormalBuffMgr.RemoveBuff(a.buffId);
            });

            Listeners += Rexes.UiBagItemRequest.AsRexListener().Subscribe(request =>
            {
                // If the bag cannot answer the request yet, all items are fetched and the same
                // request is made again in the callback.
                if (!NewBag.OnUiBagItemRequest(request.Item1, request.Item2))
                {
                    CheckAndGetAllItems(() => NewBag.OnUiBagItemRequest(request.Item1, request.Item2));
                }
            });

            Listeners += Rexes.UiBagSizeRequest.AsRexListener().Subscribe(a =>
            {
                NewBag.OnUiBagSizeRequest();
            });

            Listeners += dataCache.InventoryItemAddWhNotifyUpdated.AsRexListener().Subscribe(notify =>
            {
                // The warehouse bag handlers mirror the main bag ones but leave the limit-item
                // cooldown and talent checks alone.
                BagWh.AddItems(notify.Items, true);
            });

            Listeners += dataCache.InventoryItemRemoveWhNotifyUpdated.AsRexListener().Subscribe(notify =>
            {
                BagWh.RemoveItems(notify.RemoveIds, true);
            });

            Listeners += dataCache.InventoryItemWhNotifyUpdated.AsRexListener().Subscribe(notify =>
            {
                BagWh.UpdateItems(notify.Items, true);
            });

            Listeners += Rexes.UiBagWhSizeRequest.AsRexListener().Subscribe(a =>
            {
                BagWh.OnUiBagWhSizeRequest();
            });

            Listeners += Rexes.UiBagWhItemRequest.AsRexListener().Subscribe(rects =>
            {
                if (!BagWh.OnUiBagWhItemRequest(rects))
                {
                    // When the warehouse cannot answer, its full contents are fetched. The slot
                    // limit and activation flag are stored, the items are added with the flag
                    // false, and the warehouse is marked loaded. The size request and then the
                    // original item request are replayed.
                    coreSender.SendGetAllItemsWh(new GetAllItemsWh(), default(NetworkDeliveryMethods), 1).OnResult(r =>
                    {
                        BagWh.m_maxInventorySlot = r.MaxInventorySlot;
                        BagWh.WarehouseActivated = r.WarehouseActivated;
                        BagWh.AddItems(r.items, false);
                        BagWh.isGetAllItems = true;
                        BagWh.OnUiBagWhSizeRequest();
                        BagWh.OnUiBagWhItemRequest(rects);
                    });
                }
            });

            Listeners += dataCache.FuncOpenPointsNotifyUpdated.AsRexListener().Subscribe(notify =>
            {
                // Points and the function id are added to the manager before the help quest and
                // tip pushes run, so those pushes see the new open state. FuncOpenPointChanged is
                // set last.
                functionOpenMgr.AddPoints(notify.funcPoints);
                functionOpenMgr.AddFuncId(notify.funcOpenId);
                PushHelpIDQuest(notify.funcPoints);
                PushLingGentips(notify.funcPoints);
                Rexes.UpdateHelpManualInfo.Invoke(new Future<EmptyResult>());
                PushFuncOpenIdQuest(notify.funcOpenId);
                Rexes.FuncOpenPointChanged.Value = notify.funcPoints;
            });

            Listeners += dataCache.RedPointsNotifyUpdated.AsRexListener().Subscribe(notify =>
            {
                // New red points are added, and the changed flag is then set so red-point views
                // refresh.
                redPointMgr.AddPoints(notify.redPoints);
                Rexes.RedPointChanged.Value = true;
            });

            Listeners += dataCache.HasNewMailNotifyUpdated.AsRexListener().Subscribe(notify =>
            {
                // Marks the cached mail data as stale so it is fetched again. The new-mail flag
                // and signal are both set to true.
                m_isGetMailAllData = false;
                isHasNew = true;
                Rexes.MailRequest.Value = true;
            });

            Listeners += dataCache.UpdateSkillRoutineNotifyUpdated.AsRexListener().Subscribe(o =>
            {
                // The routine bag is replaced whole from the notice before RoutineSkillDataUpdate
                // is raised.
                dataCache.Data.RoutineBag = o.RoutineBag;
                Rexes.RoutineSkillDataUpdate.Invoke(Rexes.emptyResult);
            });
        }).Push();
    }
}
