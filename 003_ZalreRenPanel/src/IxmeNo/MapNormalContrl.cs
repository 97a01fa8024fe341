/*
 * Shows one map block's event buttons, icon or frame animation and an NPC quest marker, and opens
 * its panel when the player walks to it. SetMapBlock rebuilds buttons and subscriptions only when
 * the block's events, icon or action change. Subscriptions all go into the shared Listeners, which
 * is disposed before each rebuild. Start must run before listeners are added, because AddListeners
 * subscribes the two path handlers that Start assigns. needStartCheck and needEndCheck connect
 * TargetMapBlock, the path-find start and end events, and ShowUI.
 */
using IxmeNo;
using UnityEngine;
using ZalreRen;
using ZalreRen.Models;
using ZalreRen.Models.MapModels;
using ZalreRen.Models.QuestModels;
using System.Collections.Generic;
using UnityEngine.UI;
using Melvitor;
using Melvitor.Rex;
using Melvitor.UnityRex;
using DG.Tweening;
using ZalreRen.ClientHelper;
using System;
using System.Linq;
using ZalreRenPanel;
namespace IxmeNo
{
    public class MapNormalContrl : BaseMapBlockContrl<MapNormalInfo>
    {
        public Canvas canvas;
        public RectTransform panel;
        public RectTransform seachPanel;
        /// <summary>
        /// Quest marker; UpdateNpcQuestState picks CanReward, Has or Ing for it, in that order of
        /// priority.
        /// </summary>
        public SpriteRenderer QuestTip;
        public Sprite Has;
        public Sprite Ing;
        public Sprite CanReward;

        public Image fillAmount;
        public RectTransform btnGp;
        public GameObject Circle;
        public GameObject MapButton;
        public SpriteRenderer animator;

        Action<ActionArgument<Future<EmptyResult>>> action;
        Action<ActionArgument<Future<EmptyResult>>> startPathAction;

        /// <summary>
        /// needStartCheck is true while the block has events, letting a path start hide this
        /// block's UI; needEndCheck is set by TargetMapBlock and consumed by the next path end.
        /// </summary>
        bool needStartCheck;
        bool needEndCheck;


        List<Button> MapButtons = new List<Button>();
        public override void SetMapBlock(MapBlockInfo mapBlock)
        {
            // Read before the base call replaces BlockInfo, so the old and new data can be
            // compared.
            var oldInfo = BlockInfo.ExInfo;
            base.SetMapBlock(mapBlock);
            var info = BlockInfo.ExInfo;
            if (info == null || info.Event == null)
            {
                this.gameObject.SetActive(false);
                needStartCheck = false;
                needEndCheck = false;
                return;
            }
            else
            {
                this.gameObject.SetActive(true);
                needStartCheck = true;
            }
            // Unchanged events, icon and action skip the whole rebuild, including the light and
            // quest setup below, and keep the existing listeners.
            if (oldInfo != null && oldInfo.Event != null && oldInfo.Event.Count == info.Event.Count &&
                oldInfo.Icon == info.Icon && oldInfo.Action == info.Action &&
                oldInfo.Event.Equals(info.Event))
                return;
            // Drops every earlier subscription, button and quest handler alike, before they are
            // subscribed again.
            Listeners?.Dispose();
            
            ClearMapButtons();

            AddListeners();

            for (int i = 0; i < info.Event.Count; i++)
            {
                Button button = Instantiate(MapButton).GetComponent<Button>();
                button.GetComponentInChildren<Text>().text = info.Event[i].Name;
                button.transform.SetParent(btnGp, false);
           
               MapButtons.Add(button);
               // Copies the loop index so each button's handler opens its own event's dialog, not
               // the index left after the loop.
               var j = i;
                Listeners += button.AsRexListener().Subscribe((_) =>
                {
                    panel.gameObject.SetActive(false);
                    UIManager.Instance.Show(TalkPanel.Name, new OpenParam() { dialogBase = info.Event[j].GetDialogObject() });
                });
            }
            if (info.Icon!=null && info.Icon.Length>0&& info.Event.Count > 0) {
                Circle.GetComponent<SpriteRenderer>().color = Color.white;
                ResHelper.LoadAssetAsyncSprite(info.Icon, (Result) =>
                {        
                    Circle.GetComponent<SpriteRenderer>().sprite = Result;
                });
            }
            else
            {
                Circle.GetComponent<SpriteRenderer>().color = Color.clear;
            }
            if (info.Action != null && info.Action.Length > 0&&info.Event.Count>0)
            {
                // An action animation hides the static icon even when an icon was loaded just
                // above.
                Circle.GetComponent<SpriteRenderer>().color = Color.clear;
                List<string> icons = new List<string>();
                // Builds frame names by appending a two-digit number. For Action "a" and
                // AnimResCount 3 this gives "a01", "a02" and "a03"; index 9 gives "a10", with no
                // added zero. Line breaks are then stripped from each name.
                for (var i = 0; i < info.AnimResCount; i++)
                {
                    var icon = info.Action;
                    if (i< 9) {
                       icon +=0.ToString();
                    }
                    icon += (i + 1).ToString();
                    icon = icon.Replace("\r","");
                    icon = icon.Replace("\n", "");
                    icons.Add(icon);
                }
                if (icons.Count>0)
                {
                    TextureLoadHelper.SetSprite(animator, icons[0]);
                    animator.GetComponent<SpriteAnimation>().SetKeys(icons, Color.white);
                }
            }
            else
            {
                animator.GetComponent<SpriteAnimation>().Stop();
                animator.color = Color.clear;
            }
            this.LightInfo = this.BlockInfo.ExInfo.GetLightObject();
            var hasQuest = false;
            // Each NPC with quests still to get registers them with the task checker. One such NPC
            // is enough to subscribe for quest unlocks.
            for (int i = 0; i < info.NpcList.Count; i++)
            {
                var data = info.NpcList[i].GetObject().ExInfo as ZalreRen.Models.CoreModels.NpcCharacterExInfo;
                if (data.HasQuestsGet != null && data.HasQuestsGet.Count > 0)
                {
                    hasQuest = true;
                    var Task = Get<DataManager>().Task;
                    foreach (var item in data.HasQuestsGet)
                    {
                        Task.AddQuestCheck(item.Quest);
                    }
                }
            }
            if (hasQuest)
            {
                Listeners += Rexes.UpdateUnLockQuests.AsRexListener().Subscribe((o) =>
                {              
                    // The marker refresh is queued on TickMgr, not run inside the unlock event.
                    Get<TickMgr>().AddTick(() =>
                    {
                        UpdateNpcQuestState();
                    });
                });
            }
        }
        protected override void AddListeners()
        {
            base.AddListeners();
            // Subscribes whatever startPathAction and action hold at this moment, which is why
            // Start has to have assigned them first.
            Listeners += Rexes.PathFindStart.AsRexListener().Subscribe(startPathAction);
            Listeners += Rexes.PathFindEnd.AsRexListener().Subscribe(action);
            // Every block receives the search update; OnClickSeach filters it by the player's
            // distance.
            Listeners += Rexes.SeachUpdate.AsRexListener().Subscribe((o) =>
            {
                OnClickSeach();
            });
        }
        void Start()
        {
            canvas.gameObject.SetActive(false);
            // On path end, the panel opens only if TargetMapBlock armed this block, and the flag
            // is reset so it opens once.
            action = (_) => {
                if (!needEndCheck)
                    return;
                needEndCheck = false;
                ShowUI();
            };
            // A path start cancels any armed end check. So TargetMapBlock has to run after the
            // latest path start for the panel to open at the end.
            startPathAction = (_) =>
            {
                if (!needStartCheck)
                    return;
                HideSeach();
                needEndCheck = false;
                canvas.gameObject.SetActive(false);
            };
        }
        private void Update()
        {
            // Keeps the panel the same size as the button group, which changes as buttons are
            // added or destroyed.
            if (!panel.sizeDelta.Equals(btnGp.sizeDelta))
            {
                panel.sizeDelta = btnGp.sizeDelta;
            }
        }

        public void TargetMapBlock()
        {
            // Blocks marked IsUnClick never arm the end check, so their panel never opens from
            // pathing.
            if (BlockInfo.ExInfo.IsUnClick)
                return;
            needEndCheck = true;
        }
        public void OnClickSeach()
        {
            var player = MapManager.Instance.Player.GetComponent<PlayerContrl>();
            // Acts only when the player stands on this block or on one of its neighbours within
            // 1.5.
            if (player.mapPos.Equals(this.mapPos)|| player.GetNeighbors(1.5f).Contains(this.mapPos))
            {
                fillAmount.fillAmount = 0;
                seachPanel.gameObject.SetActive(true);
                // The bar fills from 0 to 1 over 2 seconds. When it finishes, the cached dialog is
                // shown if there is one, and the cache is cleared either way.
                fillAmount.DOFillAmount(1, 2f).OnComplete(() => {
                    seachPanel.gameObject.SetActive(false);
                    if (Get<DataManager>().nextCacheDialog != null)
                    {
                        UIManager.Instance.Show(TalkPanel.Name, new OpenParam() { dialogBase = Get<DataManager>().nextCacheDialog });
                    }
                    Get<DataManager>().nextCacheDialog = null;
       
                });
            }
        }

        public void HideSeach()
        {
            seachPanel.gameObject.SetActive(false);
            // Killing the tween without completing it skips OnComplete, so the cached dialog stays
            // cached.
            fillAmount.DOKill();
        }

        private void ShowUI() {
            canvas.gameObject.SetActive(true);
            panel.gameObject.SetActive(true);
            seachPanel.gameObject.SetActive(false);
        }
        private void ClearMapButtons() {
            // Destroy is deferred to the end of the frame, so indexing the children by a fixed
            // count still reaches each one.
            int count = btnGp.childCount;
            for (int i = 0; i < count; i++)
            {            
                Destroy(btnGp.GetChild(i).gameObject);
            }
        }

        /// <summary>
        /// Reset to no sprite, then walk the NPCs so that the marker can be raised but never
        /// lowered. Example: NPC A has an in-progress quest, which sets Ing; NPC B has a rewardable
        /// one, which raises it to CanReward. A later NPC with a gettable quest then cannot lower
        /// it to Has. StackBook quests never count.
        /// </summary>
        private void UpdateNpcQuestState()
        {
            var blockInfo = BlockInfo?.ExInfo;
            bool isShow = false;
            QuestTip.sprite = null;
            for (int i = 0; i < blockInfo.NpcList.Count; i++)
            {
                var data = blockInfo.NpcList[i].GetObject()?.ExInfo as ZalreRen.Models.CoreModels.NpcCharacterExInfo;
                // NPCs without HasQuests are skipped, even for the HasQuestsGet check below.
                if (data != null && (data.HasQuests != null && data.HasQuests.Count > 0))
                {
                    var Task = Get<DataManager>().Task;
                    if (QuestTip.sprite != CanReward)
                    {
                        var find = data.HasQuests.Find(o => Task.IsCanReward(o.Quest) && o.GetQuestObject().Type != QuestType.StackBook);
                        if (find != null)
                        {
                            QuestTip.sprite = CanReward;
                            isShow = true;
                        }
                        else
                        {
                            if (QuestTip.sprite != Has)
                            {
                                var find1 = data.HasQuestsGet?.Find(o => Task.IsCan(o.Quest) && o.GetQuestObject().Type != QuestType.StackBook);
                                if (find1 != null)
                                {
                                    QuestTip.sprite = Has;
                                    isShow = true;
                                }
                                else 
                                {
                                    if (QuestTip.sprite != Ing)
                                    {
                                        var find3 = data.HasQuests.Find(o => Task.IsIng(o.Quest) && o.GetQuestObject().Type != QuestType.StackBook);
                                        if (find3 != null)
                                        {
                                            QuestTip.sprite = Ing;
                                            isShow = true;
                                        }
                                    }
                                }
                            }
                   
                        }

                    }
               

                }
            }
            // The marker stays hidden unless one of the three checks found a quest.
            QuestTip.gameObject.SetActive(isShow);

        }
    }
}
