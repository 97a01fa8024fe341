/*
 * Applies server notifications and UI requests to the client's cached game state, then signals the
 * change through Rexes so that listeners can refresh. The cached state covers the current map, the
 * character items in dataCache and roleData, the bag and the warehouse, the function-open and
 * red-point managers, and the mail flags. Character handlers look up roles by id and skip any id
 * that is not found, except the attribute handler, which creates missing roles. Most of the
 * character handlers end with UpdateSkillClock. Bag and warehouse requests first let the local
 * container answer. When it returns false, they fetch all items from the server and then replay
 * the same request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melvitor;
using Melvitor.Networking;
using Melvitor.Synchonizing;
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.Tilemaps;
using ZalreRen;
using ZalreRen.ClientHelper;
using ZalreRen.Models.BattleModels;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.MailModel;
using ZalreRen.Models.MapModels;
using ZalreRen.Models.RecipeModel;
using ZalreRen.Models.RefineEffectModel;
using ZalreRen.Models.TalentModels;
using ZalreRen.Models.ViewModels;
using DG.Tweening;
using EnhancedUI.EnhancedScroller;
using Newtonsoft.Json;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Melvitor.Rex;

public partial class DataManager : RexSubSystem
{
    /// <summary>
    /// The map fields are only overwritten when the notify is for the current map, but MapDemUpdate
    /// fires in every case.
    /// </summary>
    private void MapDemNotifyReceived(MapDemNotify o)
    {
        if (dataCache.CurrentMapData.Map.Equals(o.Map))
        {
            dataCache.CurrentMapData.DemonizationSortId = o.DemonizationSortId;
            dataCache.CurrentMapData.DemonizationLocations = o.DemonizationLocations;
            dataCache.CurrentMapData.DemonizationMapBlocks = o.DemonizationMapBlocks;
            dataCache.CurrentMapData.LastDemonizationTime = o.LastDemonizationTime;
            dataCache.CurrentMapData.DemonizationLv = o.DemonizationLv;
            dataCache.CurrentMapData.DemonizationSkill = o.DemonizationSkill;
            // When the demonization number changes, every log entry whose Num equals the new
            // number shows its message and plays its effect. isHave records whether any entry has
            // a Num below the new number, and if none does, the MapDem effect is ended. For
            // example, with log Nums 1, 2 and 3: a new number of 1 plays entry 1, finds nothing
            // below 1, and so ends the effect. A new number of 3 plays entry 3 and keeps the
            // effect, because entries 1 and 2 are below it.
            if (dataCache.CurrentMapData.DemonizationNum != o.DemonizationNum)
            {
                DemonizationInfo demInfo = dataCache.CurrentMapData.GetCurrDemInfo();
                if (demInfo != null)
                {
                    bool isHave = false;
                    for (int i = 0; i < demInfo.MsgLog.Count; i++)
                    {
                        DemonizationMsgLogInfo itemInfo = demInfo.MsgLog[i];
                        if (o.DemonizationNum == itemInfo.Num)
                        {
                            TipMgr.ShowLogMsg(itemInfo.GetMsgObject().Desc);
                            UIManager.Instance.PlayEff(itemInfo.Eff);
                        }

                        if (isHave == false && itemInfo.Num < o.DemonizationNum)
                        {
                            isHave = true;
                        }
                    }

                    if (!isHave)
                    {
                        UIManager.Instance.EffEnd(ViewEffType.MapDem,true);
                    }
                }
            }
            
            // This is stored only after the comparison above, so that the check still sees the old
            // number.
            dataCache.CurrentMapData.DemonizationNum = o.DemonizationNum;
        }
        Rexes.MapDemUpdate.Invoke(new Future<EmptyResult>());
    }
    /// <summary>
    /// Sends an unlock request for the recipe tied to a function-open id. An empty id, or an id
    /// with no FuncOpenInfo, sends nothing.
    /// </summary>
    void FuncOpenIDReceived(string funId)
    {
        if (!string.IsNullOrEmpty(funId))
        {
            FuncOpenInfo funcOpenInfo = DataStorage.GetObject<FuncOpenInfo>(funId);
            if (funcOpenInfo != null)
            {
               Get<RecipeModelSender>().SendUnlockRecipe(new UnlockRecipe() {Recipe = funcOpenInfo.RecipeId});
            }
        }
    } 

    private void OnSelfClientMessageReceived(int a)
    {
        // The argument is ignored; the reset is queued through QueuedAction rather than run inside
        // this callback.
        QueuedAction.Do(() => { ReconnectReset(); });
    }

    private void OnCharactersUpsertExpNotify(CharactersUpsertExpNotify a)
    {
        List<PlayerCharacterItem> list = new List<PlayerCharacterItem>();
        foreach (var item in a.ExpChangeds)
        {
            PlayerCharacterItem playerCharacter = GetRoleById(item.RoleId);
            if (playerCharacter != null)
            {
                playerCharacter.LvExp = item.LvExp;
                list.Add(playerCharacter);
                
                // This is overwritten for each matched entry, so it ends up holding the last
                // changed item.
                Rexes.CharacterExpChanged.Value = item;
            }
        }
        // Only roles that were found go into the update list; entries for unknown roles are
        // dropped silently.
        Rexes.CharacterUpdate.Invoke(list);
        UpdateSkillClock();
    }

    private void OnSkillsExpChanged(SkillsExpChangedNotify a)
    {
        List<PlayerCharacterItem> list = new List<PlayerCharacterItem>();
        foreach (var item in a.allRoleSkills)
        {
            PlayerCharacterItem playerCharacter = GetRoleById(item.RoleId);
            if (playerCharacter != null)
            {
                List<PlayerInventoryItem> lists = playerCharacter.GetActiveSkillEqs();
                // Each skill exp entry is matched by skill id against the role's active skill
                // equipment. Only the first match takes the exp, and skills that are not equipped
                // are ignored.
                foreach (var skillExp in item.skills)
                {
                    foreach (var bagItem in lists)
                    {
                        if (skillExp.skillId.Equals(bagItem.Item))
                        {
                            bagItem.GetPropertiesExInfo<SkillEquipEffectExInfo>().CurrExp = skillExp.skillExp;
                            break;
                        }    
                    }
                }
                list.Add(playerCharacter);
            }
        }
        Rexes.CharacterUpdate.Invoke(list);
        UpdateSkillClock();
    }

    private void OnCharacterSkillNotify(CharacterSkillNotify a)
    {
        PlayerCharacterItem playerCharacter = GetPlayerCharacter(a.roleId);
        if (playerCharacter == null)
            return;
        // The skill lists are replaced as whole values, not merged with the existing ones.
        playerCharacter.SkillActive = a.skillActive;
        playerCharacter.Skills = a.skills;
        playerCharacter.UseSkills = a.UseSkills;
        playerCharacter.XinFaSkills = a.XinFaSkills;
        Rexes.CharacterUpdate.Invoke(new List<PlayerCharacterItem>(){playerCharacter});
        UpdateSkillClock();
    }

    private void OnHpChangedNotify(HpChangedNotify a)
    {
        List<PlayerCharacterItem> list = new List<PlayerCharacterItem>();
        foreach (var item in a.hpChangeds)
        {
            PlayerCharacterItem playerCharacter = GetRoleById(item.RoleId);
            if (playerCharacter != null)
            {
                playerCharacter.CurHp = item.curHp;
                list.Add(playerCharacter);
            }
        }
        // PlayerHpChanged receives every entry, including roles not found locally, while
        // CharacterUpdate receives only the roles that were updated.
        Rexes.PlayerHpChanged.Invoke(a.hpChangeds);
        Rexes.CharacterUpdate.Invoke(list);
    }

    private void OnAddNormalBuffNotify(AddNormalBuffNotify a)
    {
        PlayerCharacterItem playerCharacter = GetPlayerCharacter(a.roleId);
        if (playerCharacter == null)
            return;
        // Buff changes go only to the character's buff manager, and no Rexes signal is raised
        // here.
        playerCharacter.NormalBuffMgr.AddBuff(a.buff);
    }

    private void OnRemoveNormalBuffNotify(RemoveNormalBuffNotify a)
    {
        PlayerCharacterItem playerCharacter = GetPlayerCharacter(a.roleId);
        if (playerCharacter == null)
            return;
        playerCharacter.NormalBuffMgr.RemoveBuff(a.buffId);
    }

    void OnUiBagItemRequest((string,List<UnityEngine.RectInt>) _)
    {
        // Item1 and Item2 are passed through to NewBag. If it cannot answer yet, all items are
        // fetched once and the request is replayed, without checking the second result.
        if (!NewBag.OnUiBagItemRequest(_.Item1,_.Item2))
        {
            CheckAndGetAllItems(() =>
            {
                NewBag.OnUiBagItemRequest(_.Item1 , _.Item2);
            });
        }
    }

    private void OnUiBagSizeRequest(int a)
    {
        NewBag.OnUiBagSizeRequest();
    }
    
    void OnGetCharactersInfoResult(GenCharactersInfoResult o)
    {
        // A successful character info result triggers a handbook request, whose reply goes to
        // onNotifyHandBook.
        Get<CoreModelSender>().SendGenHandBooks(new GenHandBooks()).OnResult(onNotifyHandBook); ;
    }

    void OnCharacterAttrChangedNotify(CharacterAttrChangedNotify a)
    {
        List<PlayerCharacterItem> playerCharacters = new List<PlayerCharacterItem>();

        List<PlayerCharacterItem> playerCharactersNew = new List<PlayerCharacterItem>();

        List<string> list = new List<string>();

        foreach (var item in a.characters)
        {
            PlayerCharacterItem playerCharacter = null;
            // The main character is matched by comparing RoleId with Charater.Info. Any other role
            // is taken from roleData, or added there as an empty item so the change is not lost.
            if (item.RoleId.Equals(dataCache.Data.Charater.Info))
            {
                playerCharacter = dataCache.Data.Charater;
            }
            else if (!roleData.TryGetValue(item.RoleId, out playerCharacter))
            {
                playerCharacter = new PlayerCharacterItem();
                roleData.Add(item.RoleId,playerCharacter);
            }
            playerCharacters.Add(playerCharacter);
            // When SetPlayerAttrChanged returns false, the role is queued for a full attribute
            // fetch.
            if (!playerCharacter.SetPlayerAttrChanged(item))
            {
                list.Add(item.RoleId);
            }

            // These caches are cleared on every pass of the loop, so any attribute change clears
            // them.
            taxiingAreasDic.Clear();
            noTaxiingAreasDic.Clear();
            if (playerCharacter.BuffAppendAttr.Count > 0)
            {
                playerCharactersNew.Add(playerCharacter);
            }
        }

        if (list.Count > 0)
        {
            // All roles that need a full fetch go in one batched request.
            Get<CoreModelSender>().SendGetCharactersAllAttr(new GetCharactersAllAttr()
            {
                Characters = list
            });
        }

        if (playerCharactersNew.Count > 0)
        {
            Rexes.CharacterAppendAttrChanged.Invoke(playerCharactersNew);
        }
        // CharacterUpdate gets every role in the notify, while CharacterAppendAttrChanged only
        // gets roles that have appended buff attributes.
        Rexes.CharacterUpdate.Invoke(playerCharacters);
        Rexes.AllCharacterUpdate.Invoke(false);
        UpdateSkillClock();
    }

    private void OnInventoryItemNewNotify(InventoryItemNewNotify Notify)
    {
        List<PlayerInventoryItem> newList = new List<PlayerInventoryItem>();
        foreach (var bagItem in Notify.Items)
        {
            // Entries are merged by item definition Id, and the merge keeps the largest Count
            // rather than the sum. For example, counts 3 and 5 for the same item give a single
            // entry of 5. The kept entry is the first notify object, which is changed in place.
            PlayerInventoryItem bItem = newList.Find(t => t.GetItemObject().Id == bagItem.GetItemObject().Id);
            
            if (bItem == null)
            {
                newList.Add(bagItem);
            }
            else
            {
                if (bItem.Count < bagItem.Count)
                {
                    bItem.Count = bagItem.Count;
                }
            }
        }

        foreach (var bagItem in newList)
        {
            LogHelperClient.Log(bagItem.GetItemObject().Name + ":" + bagItem.Count);
            
            // An item with a get-dialog opens the talk panel with that dialog before its tip is
            // shown.
            if (bagItem.GetItemObject()?.GetGetDialogObject() != null)
            {
                UIManager.Instance.Show(ZalreRenPanel.TalkPanel.Name ,new OpenParam(){dialogBase = bagItem.GetItemObject().GetGetDialogObject()});    
            }
            
            if (bagItem != null && !bagItem.GetItemObject().IsUnShowTip)
            {
                TipMgr.ShowMsg(bagItem , bagItem.Count);
                
                // One second later, a new inventory item carrying only Item and Count is published
                // for the get-item tips.
                DOVirtual.DelayedCall(1f , () =>
                {
                    Rexes.UpdateGetItemTips.Invoke(new PlayerInventoryItem()
                        {Item = bagItem.Item,Count = bagItem.Count});
                }); 
            }
        }
    }

    void OnTalentUnlockNotifyCollectLv(TalentUnlockNotifyCollectLv result)
    {
        Rexes.TalentRequest.Value = 1;
    }
    
    void OnUpdateRefineRewardNotify(UpdateRefineRewardNotify result)
    {
        Rexes.UpdateRefineRewardInfo.Value = result.Item;
    }

    void OnDiscoverRecipeNotify(DiscoverRecipeNotify result)
    {
        
        var objRecipeInfo = DataStorage.GetObject<RecipeInfo>(result.Recipe);
        if (objRecipeInfo != null)
        {
            // The reward for quantity 1 is used only to name the recipe in the tip.
            // DiscoverRecipeTips is set even when there is no reward item, and an unknown recipe
            // id only logs an error.
            PlayerInventoryItem playerInventoryItem = objRecipeInfo.GetReward(1);
                    
            if (playerInventoryItem != null && !string.IsNullOrEmpty(playerInventoryItem.Item))
            {
                TipMgr.ShowMsg("发现新配方-" + playerInventoryItem.GetItemObject().Name); 
            }
            
            Rexes.DiscoverRecipeTips.Value = result.Recipe;
            return;
        }
        LogHelperClient.LogError("发现配方Id错误:" + result.Recipe);
    }
    
    #region ErrorCodeHandle

    void OnGameStatusCodeNotify(GameStatusCodeNotify error)
    {
        TipMgr.ShowErrorCode(error.ErrorCode);
    }
    
    void OnWaitState(int tp)
    {
        // Only a value of 1 shows the wait panel; any other value hides it.
        if (tp == 1)
        {
            QueuedAction.Do(() => { UIManager.Instance.Show("Panel_Wait", null); });
        }
        else
        {
            QueuedAction.Do(() => { UIManager.Instance.Hide("Panel_Wait"); });
        }
    }
    

    #endregion

    void OnUiBagWhItemRequest(List<UnityEngine.RectInt> _)
    {
        if (!BagWh.OnUiBagWhItemRequest(_))
        {
            // The fetch result sets the slot limit and the activation flag, loads the items, and
            // marks the warehouse as fully loaded. It then refreshes the size before replaying the
            // original item request.
            Get<CoreModelSender>().SendGetAllItemsWh(new GetAllItemsWh()).OnResult(r =>
            {
                BagWh.m_maxInventorySlot = r.MaxInventorySlot;
                BagWh.WarehouseActivated = r.WarehouseActivated;
                BagWh.AddItems(r.items, false);
                BagWh.isGetAllItems = true;
                BagWh.OnUiBagWhSizeRequest();
                BagWh.OnUiBagWhItemRequest(_);
            });
        }
    }
    
    
    private void OnInventoryItemAddWhNotify(InventoryItemAddWhNotify Notify)
    {
        // The warehouse change notifies pass true, while the full load above passes false.
        BagWh.AddItems(Notify.Items, true);
    }
    private void OnInventoryItemRemoveWhNotify(InventoryItemRemoveWhNotify Notify)
    {
        BagWh.RemoveItems(Notify.RemoveIds, true);
    }
    private void OnInventoryItemWhNotify(InventoryItemWhNotify Notify)
    {
        BagWh.UpdateItems(Notify.Items, true);
    }
    
    void OnUiBagWhSizeRequest(int arg) { BagWh.OnUiBagWhSizeRequest(); }

    private void OnFuncOpenPointsNotify(FuncOpenPointsNotify Notify)
    {
        // Points must be stored before the function id, because AddFuncId checks each
        // FuncOpenInfo's open points before it publishes a recipe unlock. FuncOpenPointChanged is
        // set last, after the quests, tips and help manual update have been pushed.
        functionOpenMgr.AddPoints(Notify.funcPoints);
        functionOpenMgr.AddFuncId(Notify.funcOpenId);
        PushHelpIDQuest(Notify.funcPoints);
        PushLingGentips(Notify.funcPoints);
        Rexes.UpdateHelpManualInfo.Invoke(new Future<EmptyResult>());
        PushFuncOpenIdQuest(Notify.funcOpenId);
        Rexes.FuncOpenPointChanged.Value = Notify.funcPoints;
    }
    
    
    private void OnRedPointsNotify(RedPointsNotify Notify)
    {
        redPointMgr.AddPoints(Notify.redPoints);
        Rexes.RedPointChanged.Value = true;
    }

    private void OnHasNewMailNotify(HasNewMailNotify Notify)
    {
        // Marks the cached mail data as incomplete and flags new mail before raising MailRequest.
        m_isGetMailAllData = false;
        isHasNew = true;
        Rexes.MailRequest.Value = true;
    }
    
    
    private void OnUpdateSkillRoutineNotify(UpdateSkillRoutineNotify o)
    {
        // The routine bag is replaced as a whole.
        dataCache.Data.RoutineBag = o.RoutineBag;
        Rexes.RoutineSkillDataUpdate.Invoke(Rexes.emptyResult);
    }
}
