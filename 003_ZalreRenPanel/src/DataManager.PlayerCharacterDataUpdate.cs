/*
 * Keeps the client's player, role, inventory, quest and map caches in step with the server. It
 * also turns server pushes and local Rexes signals into UI updates. onPlayerCharacterDataUpdate
 * first sends three chained requests: character info for the on-battle roles, then the handbook,
 * then the new-mail check. Each request is sent only from the previous reply's callback. It then
 * subscribes one handler per notify stream on dataCache and per Rexes signal, collecting every
 * subscription in Listeners. The player's own character lives in dataCache.Data.Charater and every
 * other role in roleData, keyed by its Info or RoleId; most handlers write there and then fire a
 * Rexes signal for the UI.
 */
using Melvitor.UnityRex;
using DG.Tweening;
using Newtonsoft.Json;
using Share;
using Melvitor;
using Melvitor.Helpers;
using Melvitor.NodeQuery;
using Melvitor.Rex;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using ZalreRen;
using ZalreRen.ClientHelper;
using ZalreRen.Helpers;
using ZalreRen.Models;
using ZalreRen.Models.AnimaWineModels;
using ZalreRen.Models.BattleModels;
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
using ZalreRen.Models.CityModel;
using Melvitor.Networking;
using System.Diagnostics.Eventing.Reader;
using UnityEngine.EventSystems;
using Cinemachine;
using UnityEngine.SceneManagement;

public partial class DataManager : RexSubSystem
{

    private void onPlayerCharacterDataUpdate(bool v)
    {
        // coreSender is captured by the closures below, so the attribute-changed and warehouse
        // handlers reuse this same sender long after this method returns.
        var coreSender = Get<CoreModelSender>();
        // The nesting fixes the order: the handbook is requested only once the character info
        // reply arrives, and mail is checked only after the handbook has been stored.
        coreSender.SendGenCharactersInfo(new GenCharactersInfo()
        {
            Characters = dataCache.Data.OnBattleRoles
        }).OnResult((o) =>
        {
            coreSender.SendGenHandBooks(new GenHandBooks()).OnResult((a) =>
            {
                // Collect places and new tags from the reply are merged into CollectPlaceCache and
                // through AddNewTJ before HandBook itself is replaced.
                foreach (var v in a.HandBookInfo.CollectPlace)
                {
                    CollectPlaceCache.Add(v);
                }
                foreach (var p in a.HandBookInfo.NewTag)
                {
                    AddNewTJ(p);
                }
                dataCache.Data.HandBook = a.HandBookInfo;
                // The mail reply sets both isHasNew and MailRequest to the same flag, so code
                // reading either one sees the result.
                Get<MailModelSender>().SendCheckHasNewMail(new CheckHasNewMail()).OnResult((e) =>
                {
                    isHasNew = e.hasNew;
                    Rexes.MailRequest.Value = e.hasNew;
                });
            });
        });

        // The daily reset copies only today's stamina and free remake count, then fires
        // CommonDayInit with a fresh future so listeners reread them.
        Listeners += dataCache.CommonDayInitNotifyUpdated.AsRexListener().Subscribe(result =>
        {
            dataCache.Data.TodayStamina = result.TodayStamina;
            dataCache.Data.TodayFreeRemakeWordSkill = result.TodayFreeRemakeWordSkill;
            Rexes.CommonDayInit.Invoke(new Melvitor.Future<EmptyResult>());
        });

        Listeners += dataCache.CurrencyNotifyUpdated.AsRexListener().Subscribe(result =>
        {
            // CurrencyValues is keyed by currency type. MoneyUpdate is set to the constant 1, so
            // listeners must read the amount back from CurrencyValues.
            dataCache.Data.CurrencyValues.SetValue(result.Type, result.Value);
            Rexes.MoneyUpdate.Value = 1;
        });

        Listeners += dataCache.GameOverNotifyUpdated.AsRexListener().Subscribe(o =>
        {
            
            // Each returned character replaces the stored object outright: Charater when its Info
            // matches the player's, otherwise the roleData entry, which is added or overwritten.
            // Code still holding the old object no longer sees later updates.
            foreach (var v in o.Characters)
            {
                if (v.Info.Equals(dataCache.Data.Charater.Info))
                {
                    dataCache.Data.Charater = v;
                }
                else
                {
                    if (!roleData.ContainsKey(v.Info))
                    {
                        roleData.Add(v.Info, v);
                    }
                    else
                    {
                        roleData[v.Info] = v;
                    }
                }
            }      
            // These signals fire only after every character is stored, so listeners reading
            // Charater or roleData see the new objects.
            UpdateSkillClock();
            Rexes.CharacterUpdate.Invoke(o.Characters);
            Rexes.AllCharacterUpdate.Invoke(false);
            Rexes.GamerOverBroadcast.Invoke(Rexes.emptyResult);
            Rexes.PathFindEnd.Invoke(Rexes.emptyResult);
            // Only when a return hotel exists is any of this done. Without one, no move event is
            // set and no tip is shown, whatever the type.
            if (dataCache.Data.GetDeadBackPosObject() != null)
            {
                HotelInfo hotelData = dataCache.Data.GetDeadBackPosObject();
                // Normal and Fight share one branch. Stamin shows a panel first and moves only
                // from its callback. Story does nothing here.
                switch (o.Type)
                {
                    case GameOverType.Normal:
                    case GameOverType.Fight:
                        {
                            if (hotelData.BackPos != null)
                            {
                                // Weights are copied in list order, and the single index from
                                // WeightRandom indexes the same list. listT must therefore stay
                                // aligned with BackDialogPool.
                                var list = hotelData.BackDialogPool;
                                if (list != null)
                                {
                                    List<int> listT = new List<int>();
                                    for (int i = 0; i < list.Count; i++)
                                    {
                                        listT.Add(list[i].Weight);
                                    }
                                    int result = MathfHelper.WeightRandom(listT, 1)[0];
                                    // PlayerMoveEvent is only stored here. The move to BackPos.Map
                                    // and BackPos.Key, and the chosen dialog, happen wherever
                                    // PlayerMoveEvent is later read.
                                    PlayerMoveEvent = new MoveToEvent()
                                    {
                                        TargetMap = hotelData.BackPos.Map,
                                        TargetPos = new MapKeyLocation()
                                        {
                                            Key = hotelData.BackPos.Key,
                                        },
                                        FinishDialog = list[result].Dialog //界面初始化完毕后播放剧情动画
                                    };
                                }
                            }
                            //触发对白
                            var msgLog = Melvitor.DataStorage.GetObject<MsgTipLogInfo>("MsgConfig.MsgTipLog_GameOverTip");
                            // The log tip and the popup tip are looked up separately, and each is
                            // shown only if its config exists. They show even when BackPos is
                            // null.
                            var msg = Melvitor.DataStorage.GetObject<MsgTipLogInfo>("MsgConfig.MsgTip_GameOverTip");
                            if (msgLog != null)
                            {
                                TipMgr.ShowLogMsg(msgLog.Desc);
                            }
                            if (msg != null)
                            {
                                TipMgr.ShowMsg(msg.Desc);
                            }
                        }
                        break;
                    case GameOverType.Stamin:
                        {
                            if (hotelData.BackPos != null)
                            {
                                // Panel_PlayerTips is shown with this message and two image paths.
                                // The move event is only set inside actionCall, after the player
                                // acts on the panel.
                                string context = "你体力不支，你晕了过去！不明好心人把你背回了家";
                                UIManager.Instance.Show("Panel_PlayerTips", new OpenParam() { msgStr = context, imagePath = "TlBz01", imageTitlePath = "TlBz02", actionCall = (e) => {
                                    // A nonzero state for the HelpManualGroupID_9 open point picks
                                    // the return dialog at once. Otherwise the same pick is passed
                                    // to HelpManualData.CheckFristNoPower as a callback.
                                    if (0 != functionOpenMgr.GetOpenPointStateInt(FunctionOpenType.HelpManualGroupID_9))
                                    {
                                        var list = hotelData.BackStaminDialogPool;
                                        if (list != null)
                                        {
                                            List<int> listT = new List<int>();
                                            for (int i = 0; i < list.Count; i++)
                                            {
                                                listT.Add(list[i].Weight);
                                            }
                                            int result = MathfHelper.WeightRandom(listT, 1)[0];
                                            PlayerMoveEvent = new MoveToEvent()
                                            {
                                                TargetMap = hotelData.BackPos.Map,
                                                TargetPos = new MapKeyLocation()
                                                {
                                                    Key = hotelData.BackPos.Key,
                                                },
                                                FinishDialog = list[result].Dialog //界面初始化完毕后播放剧情动画
                                            };
                                        }
                                    }
                                    else
                                    {
                                        HelpManualData.CheckFristNoPower(()=> {
                                            //背回家
                                            var list = hotelData.BackStaminDialogPool;
                                            if (list != null)
                                            {
                                                List<int> listT = new List<int>();
                                                for (int i = 0; i < list.Count; i++)
                                                {
                                                    listT.Add(list[i].Weight);
                                                }
                                                int result = MathfHelper.WeightRandom(listT, 1)[0];
                                                PlayerMoveEvent = new MoveToEvent()
                                                {
                                                    TargetMap = hotelData.BackPos.Map,
                                                    TargetPos = new MapKeyLocation()
                                                    {
                                                        Key = hotelData.BackPos.Key,
                                                    },
                                                    FinishDialog = list[result].Dialog //界面初始化完毕后播放剧情动画
                                                };
                                            }
                                        });
                                    }} });
                            }
                            //触发对白
                            var msgLog = Melvitor.DataStorage.GetObject<MsgTipLogInfo>("MsgConfig.MsgTipLog_StaminGameOverTip");
                            // These tips are shown right away, before the panel callback above has
                            // run.
                            var msg = Melvitor.DataStorage.GetObject<MsgTipLogInfo>("MsgConfig.MsgTip_StaminGameOverTip");
                            if (msgLog != null)
                            {
                                TipMgr.ShowLogMsg(msgLog.Desc);
                            }
                            if (msg != null)
                            {
                                TipMgr.ShowMsg(msg.Desc);
                            }
                        }
                        break;
                    case GameOverType.Story:
                        break;
                }
            }
        });

        // Entries with the same item id are merged first, keeping the highest count. For example,
        // A×2, A×5, B×1 becomes the first A object with Count raised to 5, then B×1. The incoming
        // object itself is changed.
        Listeners += dataCache.InventoryItemNewNotifyUpdated.AsRexListener().Subscribe((InventoryItemNewNotify Notify) =>
        {
            List<PlayerInventoryItem> items = new List<PlayerInventoryItem>();
            foreach (var bagItem in Notify.Items)
            {
                var item = items.Find((t) => { return t.GetItemObject().Id == bagItem.GetItemObject().Id; });
                if (null == item)
                {
                    items.Add(bagItem);
                }
                else
                {
                    if (item.Count < bagItem.Count)
                    {
                        item.Count = bagItem.Count;
                    }
                }
            }
            foreach (var bagItem in items)
            {
                LogHelperClient.Log(bagItem.GetItemObject().Name + ":" + bagItem.Count.ToString());
                // A get-dialog opens TalkPanel for that item whether or not IsUnShowTip is set.
                if (bagItem.GetItemObject()?.GetGetDialogObject() != null)
                {
                    UIManager.Instance.Show(ZalreRenPanel.TalkPanel.Name, new OpenParam() { dialogBase = bagItem.GetItemObject().GetGetDialogObject() });
                }

                if (null != bagItem && (false == bagItem.GetItemObject().IsUnShowTip))
                {
                    TipMgr.ShowMsg(bagItem, bagItem.Count);
                    // The item tip event fires one second later. Its PlayerInventoryItem is built
                    // when the delay ends, so it reads bagItem's Item and Count at that moment.
                    DOVirtual.DelayedCall(1, () =>
                    {
                        Rexes.UpdateGetItemTips.Invoke(new PlayerInventoryItem { Item = bagItem.Item, Count = bagItem.Count });
                    });
                }
            }
        });

        Listeners += dataCache.InventoryItemAddNotifyUpdated.AsRexListener().Subscribe((InventoryItemAddNotify Notify) =>
        {
            // The add, remove and update handlers all pass true to NewBag and then reset the
            // limited-item update cooldown from the server's RemoteNow.
            NewBag.AddItems(Notify.Items,true);
            ResetLimitItemUpdateCd(getServerTime().RemoteNow);
        });

        Listeners += dataCache.InventoryItemRemoveNotifyUpdated.AsRexListener().Subscribe((InventoryItemRemoveNotify Notify) =>
        {
            // RemoveItems returns the removed items. If a talent point item is among them,
            // TalentRequest is raised so the talent view refreshes.
            var items = NewBag.RemoveItems(Notify.RemoveIds, true);
            foreach (var v in items)
            {
                if (v.GetItemObject().Id == "ItemConfig.talentPoint")
                {
                    Rexes.TalentRequest.Value = 1;
                }
            }
            ResetLimitItemUpdateCd(getServerTime().RemoteNow);
        });

        Listeners += dataCache.InventoryItemNotifyUpdated.AsRexListener().Subscribe((InventoryItemNotify Notify) =>
        {
            // As with removal, any talent point item in the update raises TalentRequest.
            NewBag.UpdateItems(Notify.Items,true);
            foreach (var v in Notify.Items)
            {
                if (v.GetItemObject().Id == "ItemConfig.talentPoint")
                {
                    Rexes.TalentRequest.Value = 1;
                }
            }
            ResetLimitItemUpdateCd(getServerTime().RemoteNow);
        });

        Listeners += dataCache.ActionPointNotifyUpdated.AsRexListener().Subscribe(a =>
        {
            // The hour is compared before CurrentAP is overwritten, and CheckNeedRefreshOrder also
            // runs against the old value. A change within the same hour skips the signal and
            // leaves the coroutine running.
            var isHourChange = ActionPointHelper.GetHour(dataCache.Data.CurrentAP) != ActionPointHelper.GetHour(a.CurrentAP);
            onHookDispatchData.CheckNeedRefreshOrder();
            dataCache.Data.CurrentAP = a.CurrentAP;
            if (isHourChange)
            {
                Rexes.APtimeUpdate.Invoke(new Melvitor.Future<EmptyResult>());
                // The running coroutine is stopped before a new one starts, so at most one
                // OnUpdateActionPoint is tracked by actionPointCoroutine.
                if (actionPointCoroutine != null)
                {
                    StopCoroutine(actionPointCoroutine);
                }
                actionPointCoroutine = StartCoroutine(OnUpdateActionPoint());
            }
        });

        Listeners += dataCache.OnHookDispatchUpsertNotifyUpdated.AsRexListener().Subscribe(o =>
        {
            // The whole OnHookDispatch record is replaced by the pushed one rather than merged.
            dataCache.Data.OnHookDispatch = o.OnHookPlayer;
            Rexes.UpdatesOnHookDispatch.Invoke(new Melvitor.Future<EmptyResult>());
        });

        Listeners += dataCache.ActionPointStaminaNotifyUpdated.AsRexListener().Subscribe(result =>
        {
            // Stamina is kept in both this field and dataCache.Data.Stamina. StaminaUpdate carries
            // the amount itself, unlike MoneyUpdate.
            this.Stamina = result.Stamina;
            dataCache.Data.Stamina.Value = result.Stamina;
            dataCache.Data.TodayStamina = result.TodayStamina;
            Rexes.StaminaUpdate.Value = this.Stamina;
        });

        Listeners += dataCache.AddAnimaWineEffectNotifyUpdated.AsRexListener().Subscribe(result =>
        {
            // The add and remove anima wine handlers are identical. Each takes the server's full
            // wine value and effect list as they now stand.
            this.AnimaValue = result.AnimaWine;
            this.AnimaWineEffects = result.AccelerateEffects;
            Rexes.AnimaWineRequest.Value = 1;
        });

        Listeners += dataCache.UnlockNotifyRefineValueUpdated.AsRexListener().Subscribe(result =>
        {
            // RefineValue is stored for every type, but a tip is built only for the four collect
            // types. F2 formats 0.5 as "0.50". Other types leave tip empty, so no message is
            // shown.
            dataCache.Data.RefineValue = result.RefineValue;
            string tip = "";
            switch (result.Value.Type)
            {
                case RefineTypes.Collect:
                    {
                        tip = "采集能力提升了" + result.Value.Value.ToString("F2");
                    }
                    break;
                case RefineTypes.CollectCount:
                    {
                        tip = "采集掉宝数提升"+ result.Value.Value.ToString("F2");
                    }
                    break;
                case RefineTypes.HandCollect:
                    {
                        tip = "空手采集等级上限提升" + result.Value.Value.ToString("F2");
                    }
                    break;
                case RefineTypes.HandCollectCount:
                    {
                        tip = "空手采集掉宝数提升" + result.Value.Value.ToString("F2");
                    }
                    break;
                case RefineTypes.Essence:
                    {
                    }
                    break;
                case RefineTypes.Compound:
                    {
                    }
                    break;
                case RefineTypes.RingInto:
                    {

                    }
                    break;
                case RefineTypes.Copy:
                    {

                    }
                    break;
                case RefineTypes.Essential:
                    {

                    }
                    break;
            }
            if (!string.IsNullOrEmpty(tip))
            {
                TipMgr.ShowMsg(tip);
            }
        });

        Listeners += dataCache.RemoveAnimaWineEffectNotifyUpdated.AsRexListener().Subscribe(result =>
        {
            this.AnimaValue = result.AnimaWine;
            this.AnimaWineEffects = result.AccelerateEffects;
            Rexes.AnimaWineRequest.Value = 1;
        });

        Listeners += dataCache.TalentUnlockNotifyUpdated.AsRexListener().Subscribe(result =>
        {
            // The tip needs both AddTalent returning true and a found config. TalentRequest and
            // the RecipeScrollUpdate sent through Mapper fire in every case.
            if (AddTalent(result.Talent))
            {
                var config = Melvitor.DataStorage.GetObject<TalentInfo>(result.Talent);
                if (config != null)
                {
                    TipMgr.ShowMsg("激活天赋-" + config.Name);
                }
            }
            Rexes.TalentRequest.Value = 1;
            Mapper.Handle<ZalreRen.RecipeScrollUpdate>(new ZalreRen.RecipeScrollUpdate());
        });

        Listeners += dataCache.TalentUnlockNotifyCollectLvUpdated.AsRexListener().Subscribe(result =>
        {
            Rexes.TalentRequest.Value = 1;
        });

        // The system is opened before TalentRequest fires, so the refreshed talent view sees it.
        Listeners += dataCache.UnlockGameSystemNotifyUpdated.AsRexListener().Subscribe(result =>
        {
            OpenSystem(result.GameSystem);
            Rexes.TalentRequest.Value = 1;
        });

        // Attribute info is applied in place through SetPlayerAttrInfo rather than by replacing
        // objects. An unknown role id gets a new, empty PlayerCharacterItem in roleData, which is
        // then filled.
        Listeners += dataCache.CharactersUpsertInfoNotifyUpdated.AsRexListener().Subscribe(a =>
        {
            var changed = new List<PlayerCharacterItem>();
            foreach (var v in a.roleBaseInfos)
            {
                if (v.RoleId.Equals(dataCache.Data.Charater.Info))
                {
                    dataCache.Data.Charater.SetPlayerAttrInfo(v);
                    changed.Add(dataCache.Data.Charater);
                }
                else
                {
                    PlayerCharacterItem role = null;
                    if (!roleData.TryGetValue(v.RoleId, out role))
                    {
                        role = new PlayerCharacterItem();
                        roleData.Add(v.RoleId, role);
                    }
                    changed.Add(role);
                    role.SetPlayerAttrInfo(v);
                }
            }
            Rexes.CharacterUpdate.Invoke(changed);
            Rexes.AllCharacterUpdate.Invoke(false);
            UpdateSkillClock();
        });

        // Every listed role gets its full attributes. Roles left with any BuffAppendAttr are
        // collected so their extra effects can be rebuilt.
        Listeners += dataCache.CharacterAttrAllNotifyUpdated.AsRexListener().Subscribe(a =>
        {
            var changed = new List<PlayerCharacterItem>();
            var appendChanged = new List<PlayerCharacterItem>();
            foreach (var v in a.roleAllAttrs)
            {
                PlayerCharacterItem role = null;
                if (v.RoleId.Equals(dataCache.Data.Charater.Info))
                {
                    role = dataCache.Data.Charater;
                }
                else
                {
                    if (!roleData.TryGetValue(v.RoleId, out role))
                    {
                        role = new PlayerCharacterItem();
                        roleData.Add(v.RoleId, role);
                    }
                }
                changed.Add(role);
                role.SetPlayerAttrAll(v);
                if (role.BuffAppendAttr.Count > 0)
                {
                    appendChanged.Add(role);
                }
            }
            // The taxiing area sets are emptied before CharacterAppendAttrChanged fires, so its
            // handler rebuilds them only from the roles passed in this round.
            taxiingAreasDic.Clear();
            noTaxiingAreasDic.Clear();
            if (appendChanged.Count > 0)
            {
                Rexes.CharacterAppendAttrChanged.Invoke(appendChanged);
            }
            Rexes.CharacterUpdate.Invoke(changed);
            Rexes.AllCharacterUpdate.Invoke(false);
            UpdateSkillClock();

        });

        // SetPlayerAttrChanged returning false puts that role's id in getAllAttrRoles, which
        // triggers a full-attribute request below.
        Listeners += dataCache.CharacterAttrChangedNotifyUpdated.AsRexListener().Subscribe(a =>
        {
            var changed = new List<PlayerCharacterItem>();
            var appendChanged = new List<PlayerCharacterItem>();
            var getAllAttrRoles = new List<string>();
            foreach (var v in a.characters)
            {
                PlayerCharacterItem role = null;
                if (v.RoleId.Equals(dataCache.Data.Charater.Info))
                {
                    role = dataCache.Data.Charater;
                }
                else
                {
                    if (!roleData.TryGetValue(v.RoleId, out role))
                    {
                        role = new PlayerCharacterItem();
                        roleData.Add(v.RoleId, role);
                    }
                }
                changed.Add(role);
                if (!role.SetPlayerAttrChanged(v))
                {
                    getAllAttrRoles.Add(v.RoleId);
                }

                // The same clearing as in the all-attributes handler, so the append handler below
                // refills the sets from scratch.
                taxiingAreasDic.Clear();
                noTaxiingAreasDic.Clear();

                if (role.BuffAppendAttr.Count > 0)
                {
                    appendChanged.Add(role);
                }
            }

            if (getAllAttrRoles.Count > 0)
            {
                // The full-attribute request is sent without waiting for its reply. The signals
                // below fire with the partial state already applied.
                coreSender.SendGetCharactersAllAttr(new GetCharactersAllAttr()
                {
                    Characters = getAllAttrRoles
                });
            }

            if (appendChanged.Count > 0)
            {
                Rexes.CharacterAppendAttrChanged.Invoke(appendChanged);
            }
            Rexes.CharacterUpdate.Invoke(changed);
            Rexes.AllCharacterUpdate.Invoke(false);
            UpdateSkillClock();
        });

        // Rebuilds the effects of appended attributes. For each role and each entry, U selects the
        // action: 2 calls CheckTraffic, 3 adds taxiing areas and reshapes, and 0, 1 or any other
        // value does nothing.
        Listeners += Rexes.CharacterAppendAttrChanged.AsRexListener().Subscribe(a =>
        {
            foreach (var item in a.Arg1)
            {
                for (int i = 0; i < item.BuffAppendAttr.Count; i++)
                {
                    var buff = item.BuffAppendAttr[i];
                    switch (buff.U)
                    {
                        case 0:
                            {

                            }
                            break;
                        case 1:
                            {

                            }
                            break;
                        case 2://增加传送
                            {
                                CheckTraffic();
                            }
                            break;
                        case 3://增加变形
                            {
                                // Only the first TaxiingInfo whose Append equals V is used. Its
                                // allowed and forbidden areas go into the two sets that the
                                // attribute handlers cleared.
                                var appendConfig = Melvitor.DataStorage.GetObjects<TaxiingInfo>().Where(o => o.Append.Equals(buff.V)).FirstOrDefault();
                                if (appendConfig != null)
                                {
                                    for (int j = 0; j < appendConfig.TaxiingAreas.Count; j++)
                                    {
                                        taxiingAreasDic.Add(appendConfig.TaxiingAreas[j]);
                                    }
                                    for (int j = 0; j < appendConfig.NoTaxiingAreas.Count; j++)
                                    {
                                        noTaxiingAreasDic.Add(appendConfig.NoTaxiingAreas[j]);
                                    }
                                }
                                // CheckShapeShift runs even when no TaxiingInfo matched.
                                CheckShapeShift();
                            }
                            break;
                    }
                }
            }
        });

        // Like the game-over handler, this replaces stored character objects whole rather than
        // updating them in place.
        Listeners += dataCache.CharactersUpsertNotifyUpdated.AsRexListener().Subscribe(a =>
        {
            foreach (var v in a.Characters)
            {
                if (v.Info.Equals(dataCache.Data.Charater.Info))
                {
                    dataCache.Data.Charater = v;
                }
                else
                {
                    if (!roleData.ContainsKey(v.Info))
                    {
                        roleData.Add(v.Info, v);
                    }
                    else
                    {
                        roleData[v.Info] = v;
                    }
                }
            }
            Rexes.CharacterUpdate.Invoke(a.Characters);
            Rexes.AllCharacterUpdate.Invoke(false);
            UpdateSkillClock();
        });

        // Of the two branches, only the branch for another role also sets StaminaUpdate to 1. Both
        // replace the stored object and fire the same character signals.
        Listeners += dataCache.CharacterUpsertNotifyUpdated.AsRexListener().Subscribe(a =>
        {
            if (a.Character.Info.Equals(dataCache.Data.Charater.Info))
            {
                dataCache.Data.Charater = a.Character;
                Rexes.CharacterUpdate.Invoke(new List<PlayerCharacterItem>(){a.Character});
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
        });

        Listeners += dataCache.UpdateSkillLoadItemNotifyUpdated.AsRexListener().Subscribe(result =>
        {
            // Nothing changes if the owner is missing or owns no skill whose Item equals GongfaId.
            // UpdateRoleSkillLoadItems is set to an empty string as the change signal.
            var owner = GetPlayerCharacter(result.roleId);
            if (owner != null)
            {
                var index = owner.Skills.FindIndex(o => o.Item.Equals(result.GongfaId));
                if (index >= 0)
                {
                    owner.Skills[index] = result.Gongfa;
                    Rexes.UpdateRoleSkillLoadItems.Value = "";
                }
            }
        });

        // Roles not found are skipped. This handler fires no Rexes signal and does not refresh the
        // skill clock.
        Listeners += dataCache.UpdateCharacterSkillNotifyUpdated.AsRexListener().Subscribe(data =>
        {
            for (int i = 0; i < data.result.Count; i++)
            {
                var skill = data.result[i];
                var owner = GetPlayerCharacter(skill.roleId);
                if (owner == null) continue;
                owner.Skills = skill.skills;
                owner.SkillActive = skill.skillActive;
                owner.UseSkills = skill.UseSkills;
                owner.XinFaSkills = skill.XinFaSkills;
            }
        });

        // Quest state is held by the Task member. Each quest change is passed to it and then
        // announced through QuestUpdate.
        Listeners += dataCache.QuestsUpdateNotifyUpdated.AsRexListener().Subscribe(a =>
        {
            Task.UpdateAllQuest(a.Quests);
            Rexes.QuestUpdate.Invoke(new Melvitor.Future<EmptyResult>());
        });

        Listeners += dataCache.QuestsUpsertNotifyUpdated.AsRexListener().Subscribe(a =>
        {
            Task.UpsertQuests(a.Quests);
            Rexes.QuestUpdate.Invoke(new Melvitor.Future<EmptyResult>());
        });

        Listeners += dataCache.QuestUpsertNotifyUpdated.AsRexListener().Subscribe(a =>
        {

            Task.UpdateQuest(a.Quest);
            Rexes.QuestUpdate.Invoke(new Melvitor.Future<EmptyResult>());
        });

        Listeners += dataCache.QuestFinishNotifyUpdated.AsRexListener().Subscribe(a =>
        {
            Task.OnQuestFinish(a.Quest);
            Rexes.QuestUpdate.Invoke(new Melvitor.Future<EmptyResult>());
        });

        Listeners += dataCache.QuestsCanUpdateNotifyUpdated.AsRexListener().Subscribe(o =>
        {
            // Setting the can-accept quest list fires no QuestUpdate, unlike the other quest
            // handlers.
            Task.SetCanQuests(o.Quests);
        });

        Listeners += dataCache.UnlockNotifyRecipeUpdated.AsRexListener().Subscribe(result =>
        {
            // The recipe is processed only when AddRecipes returns true. A recipe already added
            // shows no tip and fires no UnlockRecipe.
            if (AddRecipes(result.Recipe))
            {
                var recipeConfig = Melvitor.DataStorage.GetObject<RecipeInfo>(result.Recipe);
                if (recipeConfig != null)
                {
                    // The tip and the statistic need reward 1 with a non-empty Item. UnlockRecipe
                    // is set whenever the config exists.
                    var reward = recipeConfig.GetReward(1);
                    if (reward != null && false == string.IsNullOrEmpty(reward.Item))
                    {
                        TipMgr.ShowMsg("解锁新配方-" + reward.GetItemObject().Name);
                        GSdk.Statistic.RecipeActive(recipeConfig.Id);
                    }
                    Rexes.UnlockRecipe.Value = result.Recipe;
                }
                else
                {
                    LogHelperClient.LogError("解锁配方Id错误:" + result.Recipe);
                }
            }
        });

        Listeners += dataCache.UpdateRefineRewardNotifyUpdated.AsRexListener().Subscribe(result =>
        {
            Rexes.UpdateRefineRewardInfo.Value = result.Item;
        });

        // Discovery shows its tip without an AddRecipes check, so it can repeat for the same
        // recipe.
        Listeners += Rexes.UpdateDiscoverRecipe.AsRexListener().Subscribe((result) =>
        {
            var recipe = Melvitor.DataStorage.GetObject<RecipeInfo>(result.Recipe);
            if (recipe != null)
            {
                var reward = recipe.GetReward(1);
                if (reward != null && false == string.IsNullOrEmpty(reward.Item))
                {
                    TipMgr.ShowMsg("发现新配方-" + reward.GetItemObject().Name);
                }
                Rexes.DiscoverRecipeTips.Value = result.Recipe;
            }
            else
            {
                LogHelperClient.LogError("发现配方Id错误:" + result.Recipe);
            }
        });

        Listeners += Rexes.UnlockMaterialLoop.AsRexListener().Subscribe((result) =>
        {
            // Unlocking wins: when both Loops and LockLoops are non-empty, only the unlock is
            // applied and LockLoops is ignored.
            if (result.Loops != null && result.Loops.Count>0)
            {
                TipMgr.ShowMsg("激活新的材料环");
                AddUnlockLoop(result.Loops, result.AllLoops);
                Rexes.UnlockMaterialLoopInfo.Value = new UnlockMaterialLoopInfo() { Loops = result.Loops, AllLoops = result.AllLoops, IsUnlock = true };
            }
            else if(result.LockLoops != null && result.LockLoops.Count > 0)
            {
                TipMgr.ShowMsg("材料环锁定");
                RemoveUnlockLoop(result.LockLoops);
                Rexes.UnlockMaterialLoopInfo.Value = new UnlockMaterialLoopInfo() { Loops = result.LockLoops, AllLoops = result.AllLoops, IsUnlock = false };
            }

        });

        Listeners += dataCache.MainNodeUpdateUpdated.AsRexListener().Subscribe(result =>
        {
            UpdateMainStoryNode(result);
        });

        // PathFindEnd fires first, even when the challenge is then refused.
        Listeners += dataCache.onChallengeNotifyUpdated.AsRexListener().Subscribe(result =>
        {
            Rexes.PathFindEnd.Invoke(Rexes.emptyResult);

            var zoneObj = Melvitor.DataStorage.GetObject<ZoneInfo>(result.FbId);
            if (zoneObj == null)
            {
                LogHelperClient.LogError("副本Id错误:" + result.FbId);
                return;
            }

            // The stamina cost is read from the zone's PlCost against the current cache and
            // converted through GetPlCostValue.
            var zoneCost = zoneObj.GetPlCostValue(zoneObj.PlCost.GetCost(dataCache));
            if (this.dataCache.Data.Stamina.Value < zoneCost)
            {
                TipMgr.ShowMsg("体力不足");
                return;
            }

            // Before the fight data is set, each on-battle role must exist and have isGetAllAttrs
            // set. For roles [a, b] with only b incomplete, GetCharactersAllData([b]) runs first,
            // then DoSetFightData([a, b]).
            var RoleIds = dataCache.Data.OnBattleRoles;

            var RoleIdsAllAttr = new List<string>();
            foreach (var roleId in RoleIds)
            {
                var role = GetPlayerCharacter(roleId);
                if (role == null || false == role.isGetAllAttrs)
                {
                    RoleIdsAllAttr.Add(roleId);
                }
            }

            if (RoleIdsAllAttr.Count == 0)
            {
                DoSetFightData(RoleIds, result);
            }
            else
            {
                GetCharactersAllData(RoleIdsAllAttr, () =>
                {
                    DoSetFightData(RoleIds, result);
                });
            }
        });

        Listeners += dataCache.AdventureEventsUpdateNotifyUpdated.AsRexListener().Subscribe(o =>
        {
            // The event list is replaced, and the triggering event is appended to
            // CurrAdventureEvent.
            dataCache.Data.AdventureEvents = o.AdventureEvents;
            dataCache.Data.CurrAdventureEvent.Add(o.TriggerEvent);
            Rexes.UpdateAdventureEvents.Invoke(new Melvitor.Future<EmptyResult>());
        });

        Listeners += Rexes.InitSceneComplete.AsRexListener().Subscribe(o =>
        {
            // On every completed scene init, the first-map-change help is checked and the
            // adventure events are announced again.
            HelpManualData.CheckFristChangeMap();
            Rexes.UpdateAdventureEvents.Invoke(new Melvitor.Future<EmptyResult>());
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
            // Only the first city with the same Info is removed, and the new one is appended. An
            // updated city therefore moves to the end of Citys.
            var index = dataCache.Data.Citys.FindIndex((o) => { return o.Info.Equals(city.City.Info); });
            if (index >= 0)
            {
                dataCache.Data.Citys.RemoveAt(index);
            }
            dataCache.Data.Citys.Add(city.City);
            Rexes.CityUpdate.Invoke(new Melvitor.Future<EmptyResult>());
        });

        Listeners += dataCache.CitysUpsertNotifyUpdated.AsRexListener().Subscribe(citys =>
        {
            // The bulk city push replaces the whole list rather than merging into it.
            dataCache.Data.Citys = citys.Citys;
            Rexes.CityUpdate.Invoke(new Melvitor.Future<EmptyResult>());
        });

        Listeners += dataCache.HandBookUpsertNotifyUpdated.AsRexListener().Subscribe(o =>
        {
            foreach (var v in o.HandBookInfo.CollectPlace)
            {
                CollectPlaceCache.Add(v);
            }
            foreach (var v in o.HandBookInfo.NewTag)
            {
                AddNewTJ(v);
            }
            // Unlike the startup reply, this push also registers each item key through AddNewItem.
            foreach (var v in o.ItemKeyList)
            {
                AddNewItem(v);
            }
            // Listeners are told after HandBook is replaced, so a handler that reads
            // dataCache.Data.HandBook straight away sees the new book.
            dataCache.Data.HandBook = o.HandBookInfo;
            Rexes.UpdatesHandBook.Invoke(new Melvitor.Future<EmptyResult>());
        });

        Listeners += dataCache.MapDemNotifyUpdated.AsRexListener().Subscribe(o =>
        {
            // Fields are copied only for the current map. MapDemUpdate fires for any map.
            if (dataCache.CurrentMapData.Map.Equals(o.Map))
            {
                dataCache.CurrentMapData.DemonizationSortId = o.DemonizationSortId;
                dataCache.CurrentMapData.DemonizationLocations = o.DemonizationLocations;
                dataCache.CurrentMapData.DemonizationMapBlocks = o.DemonizationMapBlocks;
                dataCache.CurrentMapData.LastDemonizationTime = o.LastDemonizationTime;
                dataCache.CurrentMapData.DemonizationLv = o.DemonizationLv;
                dataCache.CurrentMapData.DemonizationSkill = o.DemonizationSkill;
                // When the count changes, the entry whose Num equals the new count shows its log
                // and effect. With entries 1, 3 and 5 and a new count of 3, entry 3 plays and
                // entry 1 keeps the effect. With a new count of 1, nothing is lower, so MapDem
                // ends.
                if (dataCache.CurrentMapData.DemonizationNum != o.DemonizationNum)
                {
                    var demInfo = dataCache.CurrentMapData.GetCurrDemInfo();
                    if (demInfo != null)
                    {
                        bool checkNext = false;
                        for (int i = 0; i < demInfo.MsgLog.Count; i++)
                        {
                            var info = demInfo.MsgLog[i];
                            if (o.DemonizationNum == info.Num)
                            {
                                TipMgr.ShowLogMsg(info.GetMsgObject().Desc);
                                UIManager.Instance.PlayEff(info.Eff, false);
                            }
                            else if (info.Num < o.DemonizationNum)
                            {
                                checkNext = true;
                            }
                        }
                        if (!checkNext)
                        {
                            UIManager.Instance.EffEnd(ViewEffType.MapDem);
                        }
                    }
                }
                // DemonizationNum is written last, so the comparison above saw the old count.
                dataCache.CurrentMapData.DemonizationNum = o.DemonizationNum;
            }
            Rexes.MapDemUpdate.Invoke(new Melvitor.Future<EmptyResult>());
        });

        Listeners += Rexes.UnlockRecipeByFunId.AsRexListener().Subscribe(funId =>
        {
            // An empty id or missing FuncOpenInfo sends nothing. The UnlockRecipe request is sent
            // without a reply handler.
            if (false == string.IsNullOrEmpty(funId))
            {
                var config = Melvitor.DataStorage.GetObject<FuncOpenInfo>(funId);
                if (config != null)
                {
                    Get<RecipeModelSender>().SendUnlockRecipe(new UnlockRecipe()
                    {
                        Recipe = config.RecipeId
                    });
                }
            }
        });

        Listeners += dataCache.GameStatusCodeNotifyUpdated.AsRexListener().Subscribe(error =>
        {
            TipMgr.ShowErrorCode(error.ErrorCode);
        });

        Listeners += Rexes.NetworkError.AsRexListener().Subscribe((tp) =>
        {
            // A value of 1 shows Panel_Wait and any other value hides it. Both go through
            // QueuedAction.Do.
            if (tp == 1)
            {
                Melvitor.QueuedAction.Do(() =>
                    {
                        UIManager.Instance.Show("Panel_Wait");
                    });
            }
            else
            {
                Melvitor.QueuedAction.Do(() =>
                {
                    UIManager.Instance.Hide("Panel_Wait");
                });
            }
        });

        Listeners += Rexes.Reconnect.AsRexListener().Subscribe((_) =>
        {
            Melvitor.QueuedAction.Do(() =>
            {
                // ReconnectReset is queued the same way rather than run inside the signal.
                ReconnectReset();
            });
        });

        Listeners += dataCache.CharactersUpsertExpNotifyUpdated.AsRexListener().Subscribe(a =>
        {
            var changed = new List<PlayerCharacterItem>();
            foreach (var v in a.ExpChangeds)
            {
                // Roles not found are skipped. CharacterExpChanged is set once per found entry, so
                // the last one is what remains. AllCharacterUpdate is not fired.
                var role = GetRoleById(v.RoleId);
                if (role != null)
                {
                    role.LvExp = v.LvExp;
                    changed.Add(role);
                    Rexes.CharacterExpChanged.Value = v;
                }
            }
            Rexes.CharacterUpdate.Invoke(changed);
            UpdateSkillClock();
        });

        Listeners += dataCache.SkillsExpChangedNotifyUpdated.AsRexListener().Subscribe(a =>
        {
            var changed = new List<PlayerCharacterItem>();
            foreach (var v in a.allRoleSkills)
            {
                var role = GetRoleById(v.RoleId);
                if (role != null)
                {
                    // Each skill's exp goes to the first active equipped skill with the same Item.
                    // Skills that are not equipped are ignored, yet the role is still reported as
                    // changed.
                    var skillEqs = role.GetActiveSkillEqs();
                    foreach (var v2 in v.skills)
                    {
                        foreach (var v3 in skillEqs)
                        {
                            if (v2.skillId.Equals(v3.Item))
                            {
                                v3.GetPropertiesExInfo<SkillEquipEffectExInfo>().CurrExp = v2.skillExp;
                                break;
                            }
                        }
                    }
                    changed.Add(role);
                }
            }
            Rexes.CharacterUpdate.Invoke(changed);
            UpdateSkillClock();
        });

        Listeners += dataCache.CharacterSkillNotifyUpdated.AsRexListener().Subscribe(a =>
        {
            // Applies the same four skill fields as the bulk skill handler for one role, then
            // announces it and refreshes the skill clock.
            var role = GetPlayerCharacter(a.roleId);
            role.SkillActive = a.skillActive;
            role.Skills = a.skills;
            role.UseSkills = a.UseSkills;
            role.XinFaSkills = a.XinFaSkills;
            Rexes.CharacterUpdate.Invoke(new List<PlayerCharacterItem>{ role });
            UpdateSkillClock();
        });

        Listeners += dataCache.HpChangedNotifyUpdated.AsRexListener().Subscribe(a =>
        {
            var changed = new List<PlayerCharacterItem>();
            foreach (var v in a.hpChangeds)
            {
                var role = GetRoleById(v.RoleId);
                if (role != null)
                {
                    role.CurHp = v.curHp;
                    changed.Add(role);
                }
            }
            // PlayerHpChanged receives the whole list, including roles not found here.
            // CharacterUpdate receives only the roles that were updated.
            Rexes.PlayerHpChanged.Invoke(a.hpChangeds);
            Rexes.CharacterUpdate.Invoke(changed);
        });

        Listeners += dataCache.AddNormalBuffNotifyUpdated.AsRexListener().Subscribe(a =>
        {
            var role = GetPlayerCharacter(a.roleId);
            if(null == role)
            {
                return;
            }
            // Buffs are added to and removed from the role's NormalBuffMgr. Pushes for roles not
            // found are dropped.
            role.NormalBuffMgr.AddBuff(a.buff);
        });

        Listeners += dataCache.RemoveNormalBuffNotifyUpdated.AsRexListener().Subscribe(a =>
        {
            var role = GetPlayerCharacter(a.roleId);
            if (null == role)
            {
                return;
            }
            role.NormalBuffMgr.RemoveBuff(a.buffId);
        });

        Listeners += Rexes.UiBagItemRequest.AsRexListener().Subscribe(_ =>
        {
            // When NewBag cannot answer yet, all items are fetched and the request is retried
            // once. The retry's result is not checked.
            if (false == NewBag.OnUiBagItemRequest(_.Item1, _.Item2))
            {
                CheckAndGetAllItems(() =>
                {
                    NewBag.OnUiBagItemRequest(_.Item1, _.Item2);
                });
            }
        });

        Listeners += Rexes.UiBagSizeRequest.AsRexListener().Subscribe(_ =>
        {
            NewBag.OnUiBagSizeRequest();
        });

        Listeners += dataCache.InventoryItemAddWhNotifyUpdated.AsRexListener().Subscribe((InventoryItemAddWhNotify Notify) =>
        {
            // Warehouse pushes go to BagWh with true, mirroring NewBag, but without the cooldown
            // reset.
            BagWh.AddItems(Notify.Items, true);
        });

        Listeners += dataCache.InventoryItemRemoveWhNotifyUpdated.AsRexListener().Subscribe((InventoryItemRemoveWhNotify Notify) =>
        {
            BagWh.RemoveItems(Notify.RemoveIds, true);
        });

        Listeners += dataCache.InventoryItemWhNotifyUpdated.AsRexListener().Subscribe((InventoryItemWhNotify Notify) =>
        {
            BagWh.UpdateItems(Notify.Items, true);
        });

        Listeners += Rexes.UiBagWhSizeRequest.AsRexListener().Subscribe(_ =>
        {
            BagWh.OnUiBagWhSizeRequest();
        });

        Listeners += Rexes.UiBagWhItemRequest.AsRexListener().Subscribe(_ =>
        {
            if (false == BagWh.OnUiBagWhItemRequest(_))
            {
                // On a miss, the full warehouse is fetched. Slot count and activation are set
                // first, and the items are added with false. The bag is marked fully loaded, then
                // the size and the original request are answered in that order.
                coreSender.SendGetAllItemsWh(new GetAllItemsWh()).OnResult(r =>
                {
                    BagWh.m_maxInventorySlot = r.MaxInventorySlot;
                    BagWh.WarehouseActivated = r.WarehouseActivated;
                    BagWh.AddItems(r.items, false);
                    BagWh.isGetAllItems = true;
                    BagWh.OnUiBagWhSizeRequest();
                    BagWh.OnUiBagWhItemRequest(_);
                });
            }
        });

        Listeners += dataCache.FuncOpenPointsNotifyUpdated.AsRexListener().Subscribe(Notify =>
        {
            // Points and the open id are stored before the help, spirit root and quest pushes, so
            // those read the new state. FuncOpenPointChanged fires last.
            functionOpenMgr.AddPoints(Notify.funcPoints);
            functionOpenMgr.AddFuncId(Notify.funcOpenId);
            PushHelpIDQuest(Notify.funcPoints);
            PushLingGentips(Notify.funcPoints);
            Rexes.UpdateHelpManualInfo.Invoke(new Melvitor.Future<EmptyResult>());
            PushFuncOpenIdQuest(Notify.funcOpenId);
            Rexes.FuncOpenPointChanged.Value = Notify.funcPoints;
        });

        Listeners += dataCache.RedPointsNotifyUpdated.AsRexListener().Subscribe(Notify =>
        {
            redPointMgr.AddPoints(Notify.redPoints);
            Rexes.RedPointChanged.Value = true;
        });

        Listeners += dataCache.HasNewMailNotifyUpdated.AsRexListener().Subscribe(Notify =>
        {
            // A new-mail push sets the same isHasNew and MailRequest pair as the startup check,
            // and also clears m_isGetMailAllData.
            m_isGetMailAllData = false;
            isHasNew = true;
            Rexes.MailRequest.Value = true;
        });

        Listeners += dataCache.UpdateSkillRoutineNotifyUpdated.AsRexListener().Subscribe(o =>
        {
            // The routine bag is replaced whole, then RoutineSkillDataUpdate is fired.
            dataCache.Data.RoutineBag = o.RoutineBag;
            Rexes.RoutineSkillDataUpdate.Invoke(Rexes.emptyResult);
        });
    }
}
