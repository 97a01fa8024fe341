/*
 * Drives an NPC on the map: SetMapBlock decides whether the NPC is shown, applies its look,
 * subscribes to events, and refreshes its name, light, quest marker and UI. Event handlers then
 * keep it current: unlocked quests refresh the quest marker, city updates show or hide shop NPCs,
 * and path-finding events together with TargetNpcBlock decide whether reaching the end of a path
 * starts a conversation. It can also walk a supplied path and reset to its birth position.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Melvitor;
using Melvitor.Networking;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.MapModels;
using ZalreRen.Models.ViewModels;
using ZalreRen.Models;
using ZalreRen.ClientHelper;
using ZalreRen.Models.ZoneModel;
using ZalreRen.Models.QuestModels;
using System;
using Melvitor.Rex;

namespace IxmeNo
{
    public class NpcMapBlockContrl : CharacterMapBlockContrl<NpcMapBlockInfo>
    {
        public SpriteRenderer sprite;
        public Canvas canvas;
        public Text NameTxt;
        public SpriteRenderer QuestTip;

        /// <summary>
        /// Null when the base characterSpine is not a CharacterSpine, which the look code checks
        /// before using it.
        /// </summary>
        public CharacterSpine npcCharacterSpine
        {
            get { return characterSpine as CharacterSpine; }
        }

        /// <summary>
        /// Marker sprites that UpdateNpcQuestState puts on QuestTip for quests that can be
        /// accepted, are in progress, or are ready for reward.
        /// </summary>
        public Sprite Has;
        public Sprite Ing;
        public Sprite CanReward;

        /// <summary>
        /// Path-end and path-start handlers; they are created in Start and subscribed in
        /// AddListeners.
        /// </summary>
        Action<ActionArgument<Future<EmptyResult>>> action;
        Action<ActionArgument<Future<EmptyResult>>> startPathAction;

        /// <summary>
        /// True once a look has been applied, which lets a repeat SetMapBlock for the same NPC skip
        /// the rebuild.
        /// </summary>
        private bool isSetShap;

        bool needStartCheck;//是否需要起点检查
        bool needEndCheck;//是否需要终点检查

        public override void SetMapBlock(MapBlockInfo mapBlock)
        {
            // Read before base.SetMapBlock replaces BlockInfo, and kept only when it resolved to
            // an NPC, so the same-NPC check below compares against the previous data.
            MapBlockNpcExInfo LastExInfo = BlockInfo.ExInfo?.GetNpcObject() != null ? BlockInfo.ExInfo : null;

            base.SetMapBlock(mapBlock);

            MapBlockNpcExInfo exInfo = BlockInfo?.ExInfo;
            // The NPC is hidden and both path flags are cleared when there is no NPC data, the
            // block is marked hidden, or the NPC's extra info is not NpcCharacterExInfo.
            if (exInfo == null || !BlockInfo.IsShow || exInfo.Npc == null || exInfo.GetNpcObject() == null || !(exInfo.GetNpcObject().ExInfo is NpcCharacterExInfo))
            {
                gameObject.SetActive(false);
                isSetShap = false;
                needStartCheck = false;
                needEndCheck = false;
                return;
            }

            gameObject.SetActive(true);

            needStartCheck = true;
            // For the same NPC with a look already applied, only the light is refreshed, and only
            // when its key changed; listeners, name and quest marker stay as they were.
            if (LastExInfo != null && LastExInfo.Npc == exInfo.Npc && isSetShap)
            {
                //展示形象一致就只检测更新光源
                if (LastExInfo.Light != exInfo.Light)
                {
                    LightInfo = BlockInfo.ExInfo.GetLightObject();
                }
                return;
            }
            CharacterInfo npcInfo = exInfo.GetNpcObject();
            isSetShap = false;
            // Look priority: a picture path shows a static sprite, else a spine shape with a
            // default, else an animator clip. If none applies, an error is logged and isSetShap
            // stays false, so the next call rebuilds.
            if (BlockInfo.GetCurrAttrInfo() != null)
            {
                RoleShapeInfo roleShape = BlockInfo.GetCurrAttrInfo().GetRoleShapeObject();
                if ((BlockInfo.GetCurrAttrInfo().PicPath != null) && (BlockInfo.GetCurrAttrInfo().PicPath.Length > 0))
                {
                    animator.enabled = false;
                    sprite.gameObject.SetActive(true);
                    TextureLoadHelper.SetSprite(sprite, BlockInfo.GetCurrAttrInfo().PicPath);
                    if (npcCharacterSpine != null)
                    {
                        npcCharacterSpine.isNotSpine = true;
                    }
                    isSetShap = true;
                }
                else if (roleShape != null && roleShape.Default.Length > 0 && npcCharacterSpine != null)
                {
                    npcCharacterSpine.SetData(roleShape, (int)npcInfo.BaseInfo.Sex);
                    npcCharacterSpine.isNotSpine = false;
                    sprite.gameObject.SetActive(false);
                    isSetShap = true;
                }
                else if (BlockInfo.GetCurrAttrInfo().AnimPath != null)
                {
                    animator.enabled = true;
                    SetAnim("",BlockInfo.GetCurrAttrInfo().AnimPath);
                    isSetShap = true;
                }
                else
                {
                    LogHelperClient.LogError(BlockInfo.ExInfo.Npc + "没有形象报错");
                }
            }
            else
            {
                LogHelperClient.LogError(BlockInfo.ExInfo.Npc + "没有AttrInfo");
            }

            // Old subscriptions are disposed before new ones are added, so repeated calls don't
            // stack handlers.
            Listeners?.Dispose();
            AddListeners();

            NpcCharacterExInfo npcExInfo = exInfo.GetNpcObject().ExInfo as NpcCharacterExInfo;

            if (npcExInfo.HasQuestsGet != null && npcExInfo.HasQuestsGet.Count>0)
            {
                // Only NPCs offering quests listen for unlocks, and the refresh is queued through
                // TickMgr rather than run inside the event.
                Listeners += Rexes.UpdateUnLockQuests.AsRexListener().Subscribe(_=> {
                    Get<TickMgr>().AddTick(() => { UpdateNpcQuestState(); });
                });
                

                TaskData data = Get<DataManager>().Task; 
                for (int i = 0; i < npcExInfo.HasQuestsGet.Count; i++)
                {
                    // Each quest this NPC offers is registered with the task data.
                    data.AddQuestCheck(npcExInfo.HasQuestsGet[i].Quest);
                }
            }
            if (NameTxt != null)
            {
                NameTxt.text = npcInfo.BaseInfo.Name;
            }


            // Light, quest marker and UI are refreshed only after the look and listeners are set.
            LightInfo = BlockInfo.ExInfo.GetLightObject();
            UpdateNpcQuestState();
            UpdateDataInfo();
            ShowUI();
        }

        protected override void AddListeners()
        {
            base.AddListeners();
            Listeners += Rexes.PathFindStart
                .AsRexListener()
                .Subscribe(startPathAction);
            Listeners += Rexes.PathFindEnd
                .AsRexListener()
                .Subscribe(action);

            // City updates re-check whether a city-shop NPC should be visible.
            Listeners += Rexes.CityUpdate
                .AsRexListener()
                .Subscribe(o =>
                {
                    UpdateNpcCityShop();
                });
        }

        public void UpdateDataInfo()
        {
        }

        private void Start()
        {
            // At the end of a path, a conversation starts only when this NPC was made the target.
            action = (ActionArgument<Future<EmptyResult>> _) =>
            {
                if (!needEndCheck)//需要进行终点检测
                {
                    return;
                }
                onTalking();
            };
            // At the start of a path the target flag is cleared while this NPC is shown, so
            // TargetNpcBlock must run after the path starts for the conversation at its end to
            // open.
            startPathAction = (ActionArgument<Future<EmptyResult>> _) =>
            {
                if (!needStartCheck)//需要进行起点检测
                {
                    return;
                }
                needEndCheck = false;
            };
        }

        /// <summary>
        /// Marks this NPC as the path's destination; the PathFindEnd handler then calls onTalking.
        /// </summary>
        public void TargetNpcBlock()
        {
            needEndCheck = true;
        }

        private void onTalking()
        {
            // An action registered for this NPC takes over and returns before needEndCheck is
            // cleared.
            Action action = Get<DataManager>().GetTargetNpcAction(BlockInfo.ExInfo.Npc);
            if (action != null)
            {
                action();
                return;
            }
            needEndCheck = false;
            // Opens the first dialog of Love1, and sets isMoveStopToTalk if the NPC is still
            // moving.
            List<DialogPoolCell> dialogs =BlockInfo?.GetCurrAttrInfo()?.GetDialogObject()?.Love1?.Dialogs;
            if (dialogs != null && dialogs.Count > 0)
            {
                UIManager.Instance.Show(ZalreRenPanel.TalkPanel.Name, new OpenParam() { dialogBase = dialogs[0]?.GetDialogObject() });
                if (IsMoving)
                {
                    isMoveStopToTalk = true;
                }
            }
            else
            {
                // Missing dialogs only show a tip naming the NPC key.
                TipMgr.ShowMsg("未找到对话" + BlockInfo.ExInfo.Npc);
            }
        }

        public void ShowUI()
        {
            canvas.gameObject.SetActive(true);
        }

        public void HideUI()
        {
            canvas.gameObject.SetActive(false);
        }

        private void UpdateNpcQuestState()
        {
            // Without NPC extra info, the current block data is re-applied through SetMapBlock,
            // which hides this object if that info is still missing.
            NpcCharacterExInfo npcExInfo = BlockInfo?.ExInfo?.GetNpcObject()?.ExInfo as NpcCharacterExInfo;
            if (npcExInfo == null)
            {
                SetMapBlock(BlockInfo?.mapBlockInfo);
                return;
            }

            if (npcExInfo.HasQuests == null || npcExInfo.HasQuests.Count <= 0)
            {
                QuestTip.gameObject.SetActive(false);
                return;
            }

            TaskData taskData = Get<DataManager>().Task;
            // Marker priority is reward ready, then acceptable from HasQuestsGet, then in
            // progress. DelayTimeTask quests never set a marker, and with none left the marker is
            // hidden.
            NpcQuestInfo npcQuestReward = npcExInfo.HasQuests.Find(
                o => { return taskData.IsCanReward(o.Quest) && o.GetQuestObject().Type != QuestType.DelayTimeTask; });
            if (npcQuestReward != null)
            {
                QuestTip.gameObject.SetActive(true);
                QuestTip.sprite = CanReward;
                return;
            }

            NpcQuestInfo npcQuestCanAccept = npcExInfo.HasQuestsGet?.Find(
                o => { return taskData.IsCan(o.Quest) && o.GetQuestObject().Type != QuestType.DelayTimeTask; });
            if (npcQuestCanAccept != null)
            {
                QuestTip.gameObject.SetActive(true);
                QuestTip.sprite = Has;
                return;
            }

            NpcQuestInfo npcQuestIng = npcExInfo.HasQuests.Find(
                o => { return taskData.IsIng(o.Quest) && o.GetQuestObject().Type != QuestType.DelayTimeTask; });
            if (npcQuestIng != null)
            {
                QuestTip.gameObject.SetActive(true);
                QuestTip.sprite = Ing;
                return;
            }
            QuestTip.gameObject.SetActive(false);
        }

        private void UpdateNpcCityShop()
        {
            MapBlockNpcExInfo exInfo = BlockInfo?.ExInfo;
            // Uses the same hide rule as SetMapBlock, but without the IsShow check.
            if (exInfo == null || exInfo.Npc == null || exInfo.GetNpcObject() == null || !(exInfo.GetNpcObject().ExInfo is NpcCharacterExInfo))
            {
                gameObject.SetActive(false);
                needStartCheck = false;
                needEndCheck = false;
                return;
            }
            NpcCharacterExInfo npcExInfo = exInfo.GetNpcObject().ExInfo as NpcCharacterExInfo;
            // Only NPCs with a city set are affected: they are shown while GetCityShop returns a
            // shop, and hidden with path flags cleared otherwise. Other NPCs keep their state.
            if (npcExInfo?.CityShop != null && npcExInfo.CityShop.City != null && npcExInfo.CityShop.City.Length > 0)
            {//有城镇商店信息
                if (dataManager.GetCityShop(npcExInfo.CityShop.City, npcExInfo.CityShop.Shop) == null)
                {//没有在营业中
                    gameObject.SetActive(false);
                    needStartCheck = false;
                    needEndCheck = false;
                    return;
                }
                gameObject.SetActive(true);
                needStartCheck = true;
                return;
            }
        }

        public void SetAutoPath(AutoPathMoveInfo autoInfo)
        {
            // The callback runs once, after which MoveEndCall clears itself.
            MoveEndCall = () =>
            {
                autoInfo.Callback();
                MoveEndCall = null;
            };

            List<Vector3Int> pathPos = mapSubSystem.Behaviour.GetPath(autoInfo.StartPos, autoInfo.EndPos);
            // The NPC is placed on the start cell before it follows the path from StartPos to
            // EndPos.
            transform.position = mapSubSystem.GetLocalToMapCellPos(autoInfo.StartPos);

            SetPath(pathPos, mapSubSystem.Behaviour.tilemap, false);
        }

        public void ResetPos()
        {
            // Snaps straight to the map cell for BrithPos.
            transform.position = mapSubSystem.GetLocalToMapCellPos(BrithPos);
        }
    }
}
