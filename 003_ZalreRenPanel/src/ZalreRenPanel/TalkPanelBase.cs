/*
 * Runs a talk panel that walks a chain of dialog nodes one at a time. Open takes a DialogBase, and
 * ShowDialog switches on its concrete type to pick nextDialog, run side effects such as server
 * requests, panel openings, camera or path moves, and usually call ShowView to type the line out
 * with a tween. A click on the mask either finishes the typing through TextEndCallback or calls
 * Close. Close runs closeCall, fires type-specific outcomes such as a main-story advance, fights
 * or moves, and then either ends the talk or, after a short delay, reopens the panel on nextDialog
 * through NextDialog. currDialog, nextDialog, closeCall, isWaitClose, changeTxt and
 * ClickMask.interactable are shared and rewritten by many async callbacks, so the order in which
 * Open resets them and Close consumes them matters.
 */
using DG.Tweening;
using Melvitor;
using Melvitor.UnityRex;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using ZalreRen;
using ZalreRen.Helpers;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.ViewModels;
using EnumsNET;
using ZalreRen.Models.CityModel;
using System.Data;
using ZalreRen.Models.QuestModels;
using ZalreRen.Models.MapModels;
using ZalreRen.ClientHelper;
using System.Threading.Tasks;
using ZalreRen.Models.AttributeModel;
using SRDebugger;
using Melvitor.Rex;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.SectModels;
using Melvitor.Networking;
using IxmeNo;

namespace ZalreRenPanel
{
    public class TalkPanelBase : BasePanel
    {
        /// <summary>
        /// Template cloned under currOptionGp for every choice; AddDialogBtn expects its first
        /// child to be a selection marker that it activates on click, and it fills the first Text
        /// found below it.
        /// </summary>
        public Button OptionBtn;
        /// <summary>
        /// Full-panel click target. Besides advancing the talk, its interactable flag acts as the
        /// re-entrancy guard for Close, so code that disables it must re-enable it before calling
        /// Close.
        /// </summary>
        public Button ClickMask;
        public Button AutoBtn, RecordBtn;
        /// <summary>
        /// Index 0 is shown while auto mode is off and index 1 while it is on, so at least two
        /// sprites are required.
        /// </summary>
        public Sprite[] AutoSpr;
        public Button SkipBtn;

        /// <summary>
        /// currDialog is the node on screen; nextDialog is where Close continues, and null there
        /// ends the talk.
        /// </summary>
        protected DialogBase currDialog, nextDialog;
        protected DialogInfo currDialogInfo;
        /// <summary>
        /// IsTextEnd is true once the typewriter tween finished or was cut short; the mask click
        /// reads it to choose between finishing the text and closing.
        /// </summary>
        protected bool isClick, IsTextEnd = true;
        /// <summary>
        /// Parent of the option buttons; ClearBtn and the auto-close checks test it for null before
        /// reading its children.
        /// </summary>
        protected Transform currOptionGp;

        protected HyperlinkText curTextView;
        /// <summary>
        /// Seconds per character; the typing tween lasts this value times the text length, e.g.
        /// 0.05 for a 40-character line gives 2 seconds.
        /// </summary>
        [Range(0, 1f)]
        public float AWordTime;

        //自动后等待时间
        [Range(0, 3f)]
        public float AutoWait;

        protected bool _isAuto;
        /// <summary>
        /// The setter swaps the auto button sprite with the flag; the handlers in this class read
        /// and toggle Data.IsAuto instead of this property.
        /// </summary>
        protected virtual bool IsAuto
        {
            get
            {
                return _isAuto;
            }
            set
            {
                _isAuto = value;
                AutoBtn.GetComponent<Image>().sprite = value ? AutoSpr[1] : AutoSpr[0];
            }
        }

        /// <summary>
        /// Syncs the auto button sprite with the shared Data.IsAuto flag rather than with the local
        /// _isAuto field.
        /// </summary>
        protected virtual void SetAutoBtnTxt()
        {
            AutoBtn.GetComponent<Image>().sprite = Data.IsAuto ? AutoSpr[1] : AutoSpr[0];
        }

        /// <summary>
        /// Subscribes the four fixed buttons into Listeners. Open disposes Listeners just before
        /// calling this, so each open holds exactly one subscription per fixed button plus whatever
        /// option buttons are added later.
        /// </summary>
        public override void AddListeners()
        {
            base.AddListeners();
            Listeners += ClickMask.AsRexListener().Subscribe((a) =>
            {
                var isAuto = Data.IsAuto;
                // While text is still typing, a click only completes it via TextEndCallback; a
                // second click, with IsTextEnd now true, closes the node.
                if (!IsTextEnd)
                {
                    TextEndCallback?.Invoke();
                }
                else
                {
                    Close();
                }
            });
            Listeners += AutoBtn.AsRexListener().Subscribe((_) =>
            {
                // Flips the shared auto flag and refreshes the sprite; when typing has already
                // ended, a Close is scheduled after AutoWait whichever way the flag was flipped.
                Data.IsAuto = !Data.IsAuto;
                SetAutoBtnTxt();
                if (IsTextEnd)
                {
                    DOVirtual.DelayedCall(AutoWait, () =>
                    {
                        Close();
                    });
                }
            });
            // Skip jumps over plain line nodes, see OnSkip.
            Listeners += SkipBtn.AsRexListener().Subscribe((_) =>
            {
                OnSkip();
            });
            // The records panel is opened by its key string, independent of this panel's state.
            Listeners += RecordBtn.AsRexListener().Subscribe((_) =>
            {
                UIManager.Instance.Show("Panel_TalkRecords", null);
            });
        }

        /// <summary>
        /// When true, Close runs closeCall and then returns with the panel kept open, so a server
        /// reply can choose the next node; ShowDialogGetOnlyReward sets it and its reply callbacks
        /// clear it.
        /// </summary>
        protected bool isWaitClose;
        /// <summary>
        /// Actions run at the start of every Close. Open resets it to a no-op before ShowDialog,
        /// ShowView appends tip display, and several cases append to it or replace it outright from
        /// reply callbacks.
        /// </summary>
        protected Action closeCall = null;
        /// <summary>
        /// Assigned only by ShowView's direct typing path; Open clears it, and for event-animation
        /// nodes it stays null, so a click during that typing does nothing through the
        /// null-conditional call.
        /// </summary>
        protected Action TextEndCallback;



        /// <summary>
        /// Reparents, resets per-node state, rebuilds listeners and dispatches the node. Listeners
        /// are disposed before AddListeners so option buttons of the previous node lose their
        /// subscriptions, and closeCall is reset before ShowDialog so the cases can append to a
        /// fresh chain.
        /// </summary>
        public override void Open(OpenParam openParam = null)
        {
            // Makes sure the panel lives under the PopUI layer whichever layer it was shown from.
            if (transform.parent != UIManager.Instance.GetUiLayer(LayerType.PopUI))
            {
                transform.SetParent(UIManager.Instance.GetUiLayer(LayerType.PopUI));
            }

            base.Open(openParam);
            Listeners?.Dispose();
            closeCall = () => { };
            AddListeners();
            // With no node to show, the panel closes at once; currDialog is nulled first so none
            // of Close's type-specific outcomes fire for a stale node.
            if (openParam == null || openParam.dialogBase == null)
            {
                currDialog = null;
                Close();
                return;
            }
            nextDialog = null;
            // A talk left open (a trial fight starts from its line) takes the new dialog's text.
            changeTxt = "";

            currDialog = openParam.dialogBase;
            // Cleared so a click or link before ShowView assigns new handlers cannot act on the
            // previous node's text.
            TextEndCallback = null;
            HyperlinkCallBack = null;

            isWaitClose = false;
            // The talk flag is raised for every node; only the ending paths in Close lower it
            // again.
            MapManager.Instance.IsOnTalk = true;
            ShowDialog();
        }

        /// <summary>
        /// Ends the current node. It runs closeCall, stops early when isWaitClose is set, then
        /// clears buttons, fires the outcome of currDialog's type, and either ends the whole talk
        /// when nextDialog is null or schedules NextDialog 0.1 seconds later.
        /// </summary>
        public override void Close()
        {
            // Re-entrancy guard: a Close already in progress has disabled the mask, so nested or
            // repeated calls return here until the mask is re-enabled.
            if (!ClickMask.interactable) return;
            ClickMask.interactable = false;
            // Emptying changeTxt makes the next ShowView take its text from the node's DialogInfo
            // again.
            changeTxt = "";

            // closeCall runs before the isWaitClose check and before nextDialog is read, so
            // callbacks in it can still change both.
            closeCall?.Invoke();

            // Waiting mode keeps the panel open and re-enables the mask; the reply that ends the
            // wait drives what happens next.
            if (isWaitClose)
            {
                ClickMask.interactable = true;
                return;
            }

            ClearBtn();

            // Main-story nodes advance the story on the server as the node closes, whatever
            // nextDialog is.
            if (currDialog is DialogMainNext || currDialog is BlackDialogEndAndMainNext)
            {
                // 下一段主线
                Get<CoreModelSender>().SendMainStoryToNext(new MainStoryToNext());
            }
            if (currDialog is DialogMove) {
                // A move node hands its Move to Data.PlayerMoveEvent only when its text closes.
                Data.PlayerMoveEvent = (currDialog as DialogMove).Move;
            }
            // The fight starts when the line is dismissed; ShowDialog left nextDialog null for
            // this type, so the talk also ends here.
            if (currDialog is DialogFight) {
                var fb = (currDialog as DialogFight).Item;
                LogHelperClient.Log("对话进战斗副本ID：" + fb);
                Data.Fight.OnChallengeFb(fb);
            }
            // Picks the zone whose LvLimit range, Value to MaxValue inclusive, contains the
            // character level; later matches overwrite earlier ones, so the last matching zone in
            // list order wins. Example: zones 1–10 and 5–20 with level 7 give the second zone.
            if (currDialog is DialogFight1)
            {
                var zone = (currDialog as DialogFight1).GetItemObject();
                if (zone != null)
                {
                    var lst = zone.ZoneList;
                    string fbKey = "";
                    for (int i = 0; i < lst.Count; i++)
                    {
                        var it = lst[i];
                        if (it.LvLimit.Value <= Data.dataCache.Data.Charater.Lv && it.LvLimit.MaxValue >= Data.dataCache.Data.Charater.Lv)
                        {
                            fbKey = it.ZoneID;
                        }
                    }
                    LogHelperClient.Log("对话进战斗副本ID：" + fbKey);
                    Data.Fight.OnChallengeFb(fbKey);
                }
            }

            // This branch does not return, so for this type both its 0.1-second end check and the
            // delayed NextDialog further down are scheduled.
            if (currDialog is BlackDialogStart || currDialog is BlackDialogStart)
            {
                DOVirtual.DelayedCall(0.1f, () =>
                {
                    if (nextDialog == null)
                    {
                        base.Close();
                        MapManager.Instance.IsOnTalk = false;
                        ClickMask.interactable = true;
                        Rexes.OnTalkEndCall.Invoke(new Future<EmptyResult>());
                    }
                });
            } else if (nextDialog == null)
            {
                MapManager.Instance.IsOnTalk = false;
                ClickMask.interactable = true;
                ShowFuncOpen();
                Get<DataManager>().talkRecordTime = Data.GameTime;
                Get<DataManager>().SetOldTalkRecordDataList(Get<DataManager>().talkRecordDataList);
                base.Close();
                Rexes.OnTalkEndCall.Invoke(new Future<EmptyResult>());
                return;
            }
            // Continuing path: the mask stays disabled during the 0.1-second delay, so clicks
            // cannot start another Close before the next node is opened.
            DOVirtual.DelayedCall(0.1f, () =>
            {
                ClickMask.interactable = true;
                NextDialog();
            });
        }
        /// <summary>
        /// Reopens this same panel on nextDialog; virtual so a derived panel can continue
        /// differently.
        /// </summary>
        protected virtual void NextDialog()
        {
            Listeners?.Dispose();
            Open(new OpenParam()
            {
                dialogBase = nextDialog
            });
        }
        /// <summary>
        /// Hook for derived panels to vary the per-character typing time.
        /// </summary>
        protected virtual float GetAWordTime()
        {
            return AWordTime;
        }
        /// <summary>
        /// Signals that function openings may be shown, and when help quests are pending also
        /// invokes the special help manual event with false.
        /// </summary>
        void ShowFuncOpen()
        {
            Rexes.FuncOpendAct.Invoke(true);
            if (Data.HelpQuestList.Count > 0)
            {
                Rexes.IsShowSpecialHelpManual.Invoke(false);
            }
        }

        /// <summary>
        /// Dispatches on the node's concrete type: sets nextDialog, starts that type's side effects
        /// and usually shows its text. Because C# takes the first matching case, a type deriving
        /// from another listed type is handled by whichever case comes first. Unlisted types leave
        /// nextDialog null from Open, so the talk ends on the next Close.
        /// </summary>
        protected virtual void ShowDialog()
        {
            switch (currDialog)
            {
                case DialogItem Item:
                    nextDialog = Item.Next;
                    ShowView(Item.Info);
                    break;
                // The hotel node shows its line and then appends sleep and bind buttons under the
                // option group.
                case DialogHotel Hotel:
                    nextDialog = Hotel.Next;
                    ShowView(Hotel.Info);
                    ShowDialogHotel(Hotel);
                    break;
                // Switch nodes set nextDialog to the current node, so dismissing with the mask
                // replays the same choice; pressing an option overwrites nextDialog before
                // closing.
                case DialogSwitch2 Switch2:
                    ShowView(Switch2.Info);
                    ShowDialogSwitch2(Switch2);
                    break;
                case DialogSwitch3 Switch3:
                    ShowView(Switch3.Info);
                    ShowDialogSwitch3(Switch3);
                    break;
                case DialogSwitchEx SwitchEx:
                    ShowView(SwitchEx.Info);
                    ShowDialogSwitchEx(SwitchEx);
                    break;
                // Quest request goes out before the text is shown; its error callback may close
                // the node later.
                case DialogGetQuest GetQuest:
                    ShowDialogGetQuest(GetQuest);
                    ShowView(GetQuest.Info);
                    break;
                case DialogSubmissionQuest DialogSubmissionQuest:
                    ShowView(DialogSubmissionQuest.Info);
                    ShowDialogSubmissionQuest(DialogSubmissionQuest);
                    break;
                case DialogNpcShow DialogNpcShow:
                    ShowView(DialogNpcShow.Info);
                    ShowDialogNpcShow(DialogNpcShow);
                    break;
                case DialogMove DialogMove:
                    ShowView(DialogMove.Info);
                    break;
                case DialogMainNext DialogMainNext:
                    nextDialog = DialogMainNext.Next;
                    ShowView(DialogMainNext.Info);
                    break;
                case DialogAddItem DialogAddItem:
                    // Items are granted only when the node is closed. Close then continues with
                    // nextDialog still null and ends the talk, and the reply reopens the talk
                    // panel by name 0.2 seconds later on the node it picks.
                    closeCall += () =>
                    {
                        var argItem = new List<ItemOperatorAgr>();
                        foreach (var item in DialogAddItem.Item)
                        {
                            argItem.Add(new ItemOperatorAgr()
                            {
                                Item = item.Item,
                                Count = item.Count,
                            });
                        }
                        Get<CoreModelSender>().SendAddItems(new AddItems()
                        {
                            Items = argItem
                        }).OnResult(o =>
                        {
                            // Success continues the talk on Next in the reopened panel.
                            nextDialog = DialogAddItem.Next;
                            isWaitClose = false;
                            closeCall = () => { };
                            DOVirtual.DelayedCall(0.2f, () =>
                            {
                                UIManager.Instance.Show(TalkPanel.Name, new OpenParam()
                                {
                                    dialogBase = nextDialog
                                });
                            });
                        }).OnError(o =>
                        {
                            // The status is matched both against the enum constant and against its
                            // string name, so either form of a full bag leads to the OnBagNot
                            // node, whose closing shows the bag-full message.
                            if (o.StatusCode.Equals(GameStatusCode.NotEnoughBagSpace) || o.StatusCode.Equals(("NotEnoughBagSpace")))
                            {
                                nextDialog = DialogAddItem.OnBagNot;
                                isWaitClose = false;
                                closeCall = () =>
                                {
                                    TipMgr.ShowBagNotEnoughtMsg();
                                };
                                DOVirtual.DelayedCall(0.2f, () =>
                                {
                                    UIManager.Instance.Show(TalkPanel.Name, new OpenParam()
                                    {
                                        dialogBase = nextDialog
                                    });
                                });
                            }
                            else
                            {
                                // Any other error leaves nextDialog null and reopens nothing, so
                                // the talk stays ended.
                                nextDialog = null;
                                isWaitClose = false;
                                closeCall = () => { };
                            }
                        });
                    };
                    ShowView(DialogAddItem.Info);
                    break;
                case DialogCostItem DialogCostItem:
                    // Items are removed only if the bag holds enough by extended id; otherwise the
                    // talk moves to UnCost without a request. Until the removal reply arrives
                    // nextDialog stays null from Open, so closing before the reply ends the talk.
                    if (Data.NewBag.CheckCostExId(DialogCostItem.Item))
                    {
                        List<ItemOperatorAgr> argItem1 = new List<ItemOperatorAgr>();

                        for (int i = 0; i < DialogCostItem.Item.Count; i++)
                        {
                            var it = DialogCostItem.Item[i];
                            var itemExId = it.GetItemObject()?.ExId;
                            var cost = it.Count;
                            // Each required item's cost is spread over the matching stacks in bag
                            // order.
                            List<PlayerInventoryItem> exBagItem = Data.NewBag.GetBagItemByItemExId(itemExId);
                            for (int j = 0; j < exBagItem.Count; j++)
                            {
                                // Takes the smaller of the stack size and the remaining cost.
                                // Example: cost 5 over stacks of 3 and 4 takes 3, then 2, and
                                // stops.
                                var costcount = exBagItem[j].Count > cost ? cost : exBagItem[j].Count;
                                argItem1.Add(new ItemOperatorAgr()
                                {
                                    NumRid = exBagItem[j].NumRid,
                                    Item = exBagItem[j].Item,
                                    Count = costcount,
                                });
                                cost -= costcount;
                                if (cost <= 0)
                                {
                                    break;
                                }
                            }
                        }
                        Get<InventoryModelSender>().SendRemoveInventoryItems(new RemoveInventoryItems()
                        {
                            Items = argItem1
                        }).OnResult(o => {
                            nextDialog = DialogCostItem.Next;
                        }).OnError(o => {
                            nextDialog = DialogCostItem.UnCost;
                        });
                    }
                    else
                    {
                        nextDialog = DialogCostItem.UnCost;
                    }

                    ShowView(DialogCostItem.Info);
                    break;
                case DialogFight DialogFight:
                    // Fight nodes always end the talk; Close starts the fight.
                    nextDialog = null;
                    ShowView(DialogFight.Info);
                    break;
                case DialogFight1 DialogFight1:
                    nextDialog = null;
                    ShowView(DialogFight1.Info);
                    break;
                case DialogAddCharacter DialogAddCharacter:
                    nextDialog = DialogAddCharacter.Next;
                    // Next is set without waiting; the reply only refreshes the cached roster and
                    // on-battle roles.
                    Get<CoreModelSender>().SendJoinInCharacters(new JoinInCharacters() { Characters = DialogAddCharacter.Characters }).OnResult(o =>
                    {
                        Data.dataCache.Data.PlayerCharacters = o.Characters;
                        Data.dataCache.Data.OnBattleRoles = o.OnBattleRoles;
                    });
                    ShowView(DialogAddCharacter.Info);
                    break;
                case DialogAddApcCharacter DialogAddApcCharacter:
                    nextDialog = DialogAddApcCharacter.Next;
                    Get<CoreModelSender>().SendJoinInApcCharacters(new JoinInApcCharacters { Characters = DialogAddApcCharacter.Characters }).OnResult(o =>
                    {
                        Data.dataCache.Data.AssistPlayerCharacters = o.Characters;
                    });
                    ShowView(DialogAddApcCharacter.Info);
                    break;
                case DialogTeamLimitBranch DialogTeamLimitBranch:
                    // Finish when the on-battle roles do not exceed Limit. Example: Limit 3 with 3
                    // roles gives Finish, with 4 gives UnFinish.
                    nextDialog = Data.dataCache.Data.OnBattleRoles.Count <= DialogTeamLimitBranch.Limit ?
                    DialogTeamLimitBranch.Finish : DialogTeamLimitBranch.UnFinish;
                    ShowView(DialogTeamLimitBranch.Info);
                    break;
                case DialogTeamEnoughtBranch DialogTeamEnoughtBranch:
                    // The opposite test: Finish when at least Limit roles are on battle, e.g.
                    // Limit 2 with 1 role gives UnFinish.
                    nextDialog = Data.dataCache.Data.OnBattleRoles.Count >= DialogTeamEnoughtBranch.Limit ?
                        DialogTeamEnoughtBranch.Finish : DialogTeamEnoughtBranch.UnFinish;
                    ShowView(DialogTeamEnoughtBranch.Info);
                    break;
                case DialogQuestTalkToNpc DialogQuestTalkToNpc:
                    // Fire-and-forget completion request; the talk continues to Next without
                    // waiting for a reply.
                    Get<QuestModelSender>().SendFinishQuestTalkToNpc(new FinishQuestTalkToNpc()
                    {
                        Npc = DialogQuestTalkToNpc.Npc,
                        Quest = DialogQuestTalkToNpc.Quest,
                    });
                    nextDialog = DialogQuestTalkToNpc.Next;
                    ShowView(DialogQuestTalkToNpc.Info);
                    break;
                case DialogNpcShowAndStory DialogNpcShowAndStory:
                    ShowView(DialogNpcShowAndStory.Info);
                    ShowDialogNpcShowAndStory(DialogNpcShowAndStory);
                    break;
                case DialogNpcShowAndStoryList DialogNpcShowAndStoryList:
                    ShowView(DialogNpcShowAndStoryList.Info);
                    ShowDialogNpcShowAndStoryList(DialogNpcShowAndStoryList);
                    break;
                case DialogRemoveCharacter DialogRemoveCharacter:
                    nextDialog = DialogRemoveCharacter.Next;
                    Get<CoreModelSender>().SendRemoveCharacters(new RemoveCharacters()
                    {
                        Characters = DialogRemoveCharacter.Characters
                    }).OnResult(o =>
                    {
                        Data.dataCache.Data.PlayerCharacters = o.PlayerCharacters;
                        Data.dataCache.Data.AssistPlayerCharacters = o.AssistPlayerCharacters;
                        Data.dataCache.Data.OnBattleRoles = o.OnBattleRoles;
                    });
                    ShowView(DialogRemoveCharacter.Info);
                    break;
                case DialogRandomBranch DialogRandomBranch:
                    // Each option's weight starts from Weight. If it has a non-empty Nlms
                    // expression, {Weight} and every {AttrName} placeholder are replaced by
                    // numbers and the text is evaluated with DataTable.Compute. Example:
                    // "{Weight}*2" with Weight 5 becomes "5*2", giving 10.
                    var dialogs = DialogRandomBranch.Next.Dialogs;
                    if (dialogs != null)
                    {
                        List<int> weights = new List<int>();
                        for (int i = 0; i < dialogs.Count; i++)
                        {
                            var w = dialogs[i].Weight;
                            var val = dialogs[i].GetNlmsObject()?.Nlms;
                            if (val != null && val.Length > 0)
                            {
                                val = val.Replace("{Weight}", w.ToString());
                                var attr = Data.dataCache.Data.Charater.AllAttr;
                                // EnumsNET lists every AttrTypes value, and AsString yields its
                                // name for the placeholder.
                                foreach (var item in Enums.GetValues<AttrTypes>())
                                {
                                    val = val.Replace("{" + item.AsString() + "}", attr.GetValue(item).ToString());
                                }
                                // Convert.ToInt32 rounds fractional results to the nearest even
                                // integer, so 2.5 becomes 2 and 3.5 becomes 4.
                                w = Convert.ToInt32(new System.Data.DataTable().Compute(val, ""));
                            }
                            weights.Add(w);
                        }
                        // The first element of WeightRandom's result indexes into dialogs, so
                        // weights must stay aligned with the dialogs list order.
                        var index = MathfHelper.WeightRandom(weights, 1)[0];
                        nextDialog = dialogs[index].GetDialogObject();
                    }
                    else
                    {
                        // Without an option list the talk ends after this line.
                        nextDialog = null;
                    }
                    ShowView(DialogRandomBranch.Info);
                    break;
                case DialogAttrLimitBranch DialogAttrLimitBranch:
                    // The attribute check runs before the text is shown and fixes nextDialog
                    // synchronously.
                    ShowDialogAttrLimitBranch(DialogAttrLimitBranch);
                    ShowView(DialogAttrLimitBranch.Info);
                    break;
                case DialogRemoveAdventureEvents DialogRemoveAdventureEvents:
                    nextDialog = DialogRemoveAdventureEvents.Next;
                    ShowView(DialogRemoveAdventureEvents.Info);
                    // The line is shown before the request; the reply replaces the cached event
                    // list and fires the update event.
                    Get<QuestModelSender>().SendRemoveAdventureEvents(new RemoveAdventureEvents()
                    {
                        Quest = DialogRemoveAdventureEvents.AdventureEvents,
                    }).OnResult(o =>
                    {
                        Get<DataManager>().dataCache.Data.CurrAdventureEvent = o.CurrAdventureEvents;
                        Rexes.UpdateAdventureEvents.Invoke(new Future<EmptyResult>());
                    });
                    break;
                case DialogJoinSectLimitBranch DialogJoinSectLimitBranch:
                    ShowDialogJoinSectLimitBranch(DialogJoinSectLimitBranch);
                    ShowView(DialogJoinSectLimitBranch.Info);
                    break;
                case DialogJoinSect DialogJoinSect:
                    nextDialog = DialogJoinSect.Next;
                    ShowView(DialogJoinSect.Info);
                    // Next is set right away; the reply applies the new sect locally only when
                    // IsPass, but always replaces the cached test tickets.
                    Get<SectModelSender>().SendJoinInSect(new JoinInSect()
                    {
                        Sect = DialogJoinSect.Sect,
                    }).OnResult(o =>
                    {
                        if (o.IsPass)
                        {
                            var cha = Data.dataCache.Data.Charater;
                            cha.CurSect = DialogJoinSect.Sect;
                            cha.CurSectStatus = o.CurSectStatus;
                        }
                        Data.dataCache.Data.SectTestTickets = o.SectTestTickets;
                    });
                    break;
                case DialogSectUsher DialogSectUsher:
                    ShowDialogSectUsher(DialogSectUsher);
                    ShowView(DialogSectUsher.Info);
                    break;
                case DialogQuitSect DialogQuitSect:
                    // The local sect state and sect caches are cleared only when the server
                    // reports IsPass.
                    nextDialog = DialogQuitSect.Next;
                    ShowView(DialogQuitSect.Info);
                    Get<SectModelSender>().SendQuitSect(new QuitSect()).OnResult(o =>
                    {
                        if (o.IsPass)
                        {
                            Data.dataCache.Data.Charater.CurSect = null;
                            Data.dataCache.Data.Charater.CurSectStatus = null;
                            Data.dataCache.Data.SectTestTickets.Clear();
                            Data.dataCache.Data.SectStatusReward.Clear();
                        }
                    });
                    break;
                case DialogSectStatusUpLimit DialogSectStatusUpLimit:
                    ShowDialogSectStatusUpLimit(DialogSectStatusUpLimit);
                    ShowView(DialogSectStatusUpLimit.Info);
                    break;
                case DialogSectStatusUp DialogSectStatusUp:
                    nextDialog = DialogSectStatusUp.Next;
                    ShowView(DialogSectStatusUp.Info);
                    // The status-up request is sent with an empty reply handler; the talk moves on
                    // to Next.
                    Get<SectModelSender>().SendGetSectStatusUp(new GetSectStatusUp()).OnResult(o =>
                    {

                    });
                    break;
                case DialogSectShop DialogSectShop:
                    // Shop nodes end the talk at once; the shop panel opens only after shop data
                    // arrives, and a failure shows a tip instead.
                    nextDialog = null;
                    Close();
                    Get<CoreModelSender>().SendGetShopData(new GetShopData() { Shop = DialogSectShop.Shop })
                        .OnResult(o =>
                        {
                            Data.Shop.soldItems = o.SoldList;
                            Data.Shop.SetProto(o.ShopData);
                            nextDialog = null;
                            Close();
                            UIManager.Instance.Show(SectShop.Name, new OpenParam()
                            {
                                ShopKey = DialogSectShop.Shop
                            });
                        })
                        .OnError(err =>
                        {
                            TipMgr.ShowMsg("打开商店失败");
                        });
                    break;
                case DialogSectSkillShop DialogSectSkillShop:
                    nextDialog = null;
                    Close();
                    Get<CoreModelSender>().SendGetShopData(new GetShopData() { Shop = DialogSectSkillShop.Shop })
                        .OnResult(o =>
                        {
                            Data.Shop.soldItems = o.SoldList;
                            Data.Shop.SetProto(o.ShopData);
                            nextDialog = null;
                            Close();
                            UIManager.Instance.Show(SectSkillShop.Name, new OpenParam()
                            {
                                ShopKey = DialogSectSkillShop.Shop
                            });
                        })
                        .OnError(err =>
                        {
                            TipMgr.ShowMsg("打开商店失败");
                        });
                    break;
                case DialogMeditation DialogMeditation:
                    // Closes the talk and opens the meditation panel on the node's meditation
                    // object.
                    nextDialog = null;
                    Close();
                    UIManager.Instance.Show(SectMeditationPanel.Name, new OpenParam
                    {
                        meditationPlace= DialogMeditation.GetMeditationObject()
                    });
                    break;
                case DialogSectQuestLobby DialogSectQuestLobby:
                    nextDialog = null;
                    Close();
                    // The quest lobby opens only while the character belongs to a sect.
                    if (Data.dataCache.Data.Charater.GetCurSectObject() != null)
                    {
                        UIManager.Instance.Show(SectQuestPanel.Name);
                    }
                    break;
                case DialogSectStatusUpFight DialogSectStatusUpFight:
                    // Text is shown and the status-up fight is started immediately, not on close.
                    nextDialog = null;
                    ShowView(DialogSectStatusUpFight.Info);
                    ShowDialogSectStatusUpFight(DialogSectStatusUpFight);
                    break;
                case DialoogSectBranchTag DialoogSectBranchTag:
                    // Sect-tag nodes are plain lines here; AddDialogBtn filters them by sect when
                    // they are offered as options.
                    nextDialog = DialoogSectBranchTag.Next;
                    ShowView(DialoogSectBranchTag.Info);
                    break;
                case DialogGetSectStatusReward DialogGetSectStatusReward:
                    nextDialog = DialogGetSectStatusReward.Next;
                    ShowView(DialogGetSectStatusReward.Info);
                    // The reward request is sent when the node is closed, not when it is shown.
                    closeCall += () => {
                        Get<SectModelSender>().SendGetSectStatusReward(new GetSectStatusReward());
                    };
                    break;
                case DialogProsperous DialogProsperous:
                    // Ends the talk and opens the prosperity panel for the node's city.
                    nextDialog = null;
                    Close();
                    UIManager.Instance.Show("Panel_Prosperous", new OpenParam()
                    {
                        CityKey = DialogProsperous.City
                    });
                    break;
                case DialogShowCityQuest DialogShowCityQuest:
                    nextDialog = null;
                    UIManager.Instance.Show(CommunityBoardPanel.Name);
                    Close();
                    break;
                case DialogYiZhan DialogYiZhan:
                    ShowView(DialogYiZhan.Info);
                    ShowDialogYiZhan(DialogYiZhan);
                    break;
                // Closes first; when the courier station needs a higher city level a tip is shown,
                // and the return leaves ShowDialog without opening the map.
                case OpenYiZhan OpenYiZhan:
                    nextDialog = null;
                    Close();
                    var city = Data.GetCityData(OpenYiZhan.City);
                    if (city.GetCourierStationInfoInfo().LimitLevel > city.Lv)
                    {
                        TipMgr.ShowMsg("繁荣度不足");
                        return;
                    }
                    UIManager.Instance.Show("Panel_CityMap", new OpenParam()
                    {
                        CityKey = OpenYiZhan.City,
                    });
                    break;
                case UpgradYiZhan UpgradYiZhan:
                    nextDialog = null;
                    Close();
                    // Same level gate as opening; when it passes, the gold cost decides between
                    // sending the donate request and a shortage tip.
                    var city1 = Data.GetCityData(UpgradYiZhan.City);
                    var station = city1.GetCourierStationInfoInfo();
                    if (station.LimitLevel > city1.Lv)
                    {
                        TipMgr.ShowMsg("繁荣度不足");
                        return;
                    }
                    if (Data.NewBag.CheckCost(station.Gold))
                    {
                        var sender = Get<CityModelSender>();
                        if (station.Exp == 0)
                        {
                            //满级
                            TipMgr.ShowMsg("等级已满");
                        }
                        if (sender != null)
                        {
                            sender.SendCityDonate(new CityDonate()
                            {
                                City = UpgradYiZhan.City,
                                Variety = CityDonateVariety.CourierStationLv,
                            }).OnResult(o => {
                                TipMgr.ShowMsg("升级成功");
                            });
                        }
                    }
                    else
                    {
                        TipMgr.ShowMsg("金币不足");
                    }
                    break;
                case OpenFlowerMeeting OpenFlowerMeeting:
                    // The flower meeting panel is opened with a fixed city key.
                    nextDialog = null;
                    UIManager.Instance.Show(FlowerMeetingPanel.Name, new OpenParam()
                    {
                        CityKey = "CityConfig.Citry_01"
                    });
                    Close();
                    break;
                case DialogGetOnlyReward DialogGetOnlyReward:
                    // Shows the line and arms the reward request that fires when the node is
                    // closed.
                    ShowView(DialogGetOnlyReward.Info);
                    ShowDialogGetOnlyReward(DialogGetOnlyReward);
                    break;
                case ChangeTraffic ChangeTraffic:
                    nextDialog = null;
                    MapManager mapData = Melvitor.Rex.Mapping.RexMapper.Global.Get<MapManager>();
                    PlayerContrl player = mapData.Player.GetComponent<PlayerContrl>();
                    // World positions are stored as fixed-point integers scaled by 10000 and
                    // truncated by the cast, e.g. x 12.34567 becomes 123456.
                    Get<CoreModelSender>()?.SendSetTrafficPos(new SetTrafficPos()
                    {
                        X = (int)(player.transform.position.x * 10000),
                        Y = (int)(player.transform.position.y * 10000),
                        Type = TrafficType.Ship
                    }).OnResult(o =>
                    {
                        Data.dataCache.Data.Traffics.X = o.X;
                        Data.dataCache.Data.Traffics.Y = o.Y;
                    });

                    // Half a second later the player's map position is sent with a half-map
                    // offset; integer division gives MapSize.x 40 a sizeX of 21, so mapPos.x -3 is
                    // sent as U 18.
                    DOVirtual.DelayedCall(0.5f, () =>
                    {
                        int sizeX = Data.Map.currMapManager.MapSize.x / 2 + 1;
                        int sizeY = Data.Map.currMapManager.MapSize.y / 2 + 1;

                        Get<MapModelSender>().SendUpdateMapPosition(new UpdateMapPosition()
                        {
                            CharacterU = player.mapPos.x + sizeX,
                            CharacterV = player.mapPos.y + sizeY,
                            FogsOpened = Data.GetCurrentFogData(sizeX, sizeY),
                            Steps = Data.StepsCache,
                            MapArea = MapAreaType.Normal
                        }).OnResult(o =>
                        {
                            Data.dataCache.Data.TempSteps = o.Steps;
                            Get<MapManager>().MapKnowChangeList.Clear();
                        });
                    });

                    // Ends path finding, raises the traffic flag and closes, ending the talk.
                    Data.PlayerMoveEvent = ChangeTraffic.Move;
                    Rexes.PathFindEnd.Invoke(Rexes.emptyResult);
                    Rexes.TrafficUpdate.Value = true;
                    Close();
                    break;
                case SeachDialong SeachDialong:
                    // Instead of continuing here, Next is parked in DataManager.nextCacheDialog
                    // and the talk ends.
                    Rexes.SeachUpdate.Invoke(Rexes.emptyResult);
                    Get<DataManager>().nextCacheDialog = SeachDialong.Next;
                    nextDialog = null;
                    Close();
                    break;
                case DialogSetValue DialogSetValue:
                    // The values are sent immediately, the node's tips are shown on close, and the
                    // talk jumps straight to Next without showing text.
                    Get<CoreModelSender>().SendSetKeyValue(new SetKeyValue() { Values = DialogSetValue.Values });
                    closeCall += () => {
                        if (DialogSetValue.Info.ViewTip.Length > 0)
                        {
                            TipMgr.ShowLogMsg(DialogSetValue.Info.ViewTip);
                        }
                        if (DialogSetValue.Info.MsgTip.Length > 0)
                        {
                            TipMgr.ShowMsg(DialogSetValue.Info.MsgTip);
                        }
                    };
                    nextDialog = DialogSetValue.Next;
                    Close();
                    break;
                case DialogOpenPanel DialogOpenPanel:
                    // The panel is looked up by its configured key; the talk ends.
                    UIManager.Instance.Show(DialogOpenPanel.GetPanelKeyObject()?.PanelName);
                    nextDialog = null;
                    Close();
                    break;
                case DialogLvCheck DialogLvCheck:
                    // Option1 when the character's level reaches Lv, Option2 otherwise, e.g. Lv 10
                    // needed: level 10 gives Option1, level 9 gives Option2; a missing character
                    // ends the talk.
                    var character = Data.GetPlayerCharacter(DialogLvCheck.Character);
                    if (character == null)
                    {
                        nextDialog = null;
                    }
                    else
                    {
                        nextDialog = character.Lv >= DialogLvCheck.Lv ? DialogLvCheck.Option1 : DialogLvCheck.Option2;
                    }
                    Close();
                    break;
                case DialogChangeCameraTarget DialogChangeCameraTarget:
                    // Camera nodes show no text; the camera callback closes the node.
                    ShowDialogCameraTargetChange(DialogChangeCameraTarget);
                    break;
                case DialogResetCamera DialogResetCamera:
                    ShowDialogCameraTargetReset(DialogResetCamera);
                    break;
                case DialogCheckItems DialogCheckItems:
                    // Routes on whether the bag holds the listed items by extended id, without
                    // consuming them.
                    if (Data.NewBag.CheckCostExId(DialogCheckItems.Values))
                    {
                        nextDialog = DialogCheckItems.Next;
                    }
                    else
                    {
                        nextDialog = DialogCheckItems.NotEnought;
                    }
                    Close();
                    break;
                case DialogPathMove DialogPathMove:
                    ShowDialogPathMove(DialogPathMove);
                    break;
                case DialogNpcPathMove DialogNpcPathMove:
                    ShowDialogNpcPathMove(DialogNpcPathMove);
                    break;
                case DialogNpcResetPos DialogNpcResetPos:
                    ShowDialogNpcResetPos(DialogNpcResetPos);
                    break;
                case DialogOnHookDispatch DialogOnHookDispatch:
                    // Opens the dispatch panel without touching nextDialog or closing this node.
                    UIManager.Instance.Show("Panel_OnHookDispatch");
                    break;
                case DialogCheckBagSpace DialogCheckBagSpace:
                    // Routes on whether the bag has room for the listed values, without adding
                    // anything.
                    if (Data.NewBag.IsBagSpaceEnought(DialogCheckBagSpace.Values))
                    {
                        nextDialog = DialogCheckBagSpace.Next;
                    }
                    else
                    {
                        nextDialog = DialogCheckBagSpace.NotEnought;
                    }
                    Close();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Fills {playerName} before GetRyanTextLine processes the line, then fills
        /// {SectStatesUpLimit} with the current sect status Info, or nothing when the character has
        /// no status.
        /// </summary>
        protected string SetTxt(string infoTxt)
        {
            infoTxt = StringHelper.GetRyanTextLine(infoTxt.Replace("{playerName}", Get<DataManager>().dataCache.Data.PlayerName));
            var sectStatus = Get<DataManager>().dataCache.Data.Charater.GetCurSectStatusObject();
            infoTxt = infoTxt.Replace("{SectStatesUpLimit}", sectStatus == null ? "" : sectStatus.Info);
            return infoTxt;
        }

        /// <summary>
        /// Shows one line. It makes the panel visible, clears buttons, captures the text once into
        /// changeTxt and records it. An event-animation node hides the panel and types only in the
        /// event panel's callback; otherwise it types at once, arms TextEndCallback, plays the
        /// effect, adds tips to closeCall and honours IsClose.
        /// </summary>
        protected virtual void ShowView(DialogInfo info)
        {
            IsTextEnd = false;
            currDialogInfo = info;
            CanvasGroup cg = GetComponent<CanvasGroup>();
            ClearBtn();

            // Text is taken and recorded only while changeTxt is empty, so a node whose text is
            // already captured is not recorded twice.
            if (changeTxt.Length<=0)
            {
                changeTxt = info.Text;
                Get<DataManager>().SetTalkRecordData(info);
            }
            // Emptied so the typewriter tween starts from a blank line.
            curTextView.text = "";

            cg.alpha = 1;
            cg.interactable = true;
            cg.blocksRaycasts = true;
            ClickMask.interactable = true;

            if (info.GetEventAnimInfoObject() != null)
            {
                // The talk panel is hidden and ignores input while the event panel plays; the
                // callback restores it before typing.
                cg.alpha = 0;
                cg.interactable = false;
                cg.blocksRaycasts = false;

                UIManager.Instance.Show(CharactDialogEventPanel.Name, new OpenParam()
                {
                    index = info.EndIndex,
                    CharactEventInfo = info.GetEventAnimInfoObject(),
                    callBack = () =>
                    {
                        cg.alpha = 1;
                        cg.interactable = true;
                        cg.blocksRaycasts = true;
                        var txt = SetTxt(changeTxt);

                        // Typing duration grows with the length after substitution, e.g. 30
                        // characters at 0.05 gives 1.5 seconds.
                        curTextView.DOText(txt, GetAWordTime() * txt.Length)
                        .OnComplete(() =>
                        {
                            IsTextEnd = true;
                            if (Data.IsAuto)
                            {
                                // With option buttons present, auto mode waits for a choice
                                // instead of closing.
                                if (currOptionGp != null && currOptionGp.childCount > 0)
                                {
                                    return;
                                }
                                DOVirtual.DelayedCall(AutoWait, () =>
                                {
                                    Close();
                                });
                            }
                        });
                        if (info.Eff != ViewEffType.None)
                        {
                            UIManager.Instance.PlayEff(info.Eff);
                        }
                    }
                });

                // Returning here skips TextEndCallback, the tip actions in closeCall and the
                // IsClose check below for event-animation nodes.
                return;
            }

            var txt1 = SetTxt(changeTxt);
            curTextView.DOText(txt1, GetAWordTime() * txt1.Length)
            .OnComplete(() =>
            {
                IsTextEnd = true;
                if (Data.IsAuto)
                {
                    if (currOptionGp != null && currOptionGp.childCount > 0)
                    {
                        return;
                    }
                    DOVirtual.DelayedCall(AutoWait, () =>
                    {
                        Close();
                    });
                }
            });

            // Kills the tween, writes the full substituted text at once and applies the same
            // auto-close rules as a completed tween.
            TextEndCallback = () =>
            {
                curTextView.DOKill();
                curTextView.text = txt1;
                IsTextEnd = true;
                if (Data.IsAuto)
                {
                    if (currOptionGp != null && currOptionGp.childCount > 0)
                    {
                        return;
                    }
                    DOVirtual.DelayedCall(AutoWait, () =>
                    {
                        Close();
                    });
                }
            };

            if (info.Eff != ViewEffType.None)
            {
                UIManager.Instance.PlayEff(info.Eff);
            }

            // Tips are queued to appear when the node closes; checks allow null or empty tip
            // strings.
            closeCall += () =>
            {
                if (info.ViewTip != null && info.ViewTip.Length > 0)
                {
                    TipMgr.ShowLogMsg(info.ViewTip);
                }
                if (info.MsgTip != null && info.MsgTip.Length > 0)
                {
                    TipMgr.ShowMsg(info.MsgTip);
                }
            };

            // Auto-closing nodes close 0.1 seconds after showing, whether or not the text has
            // finished typing.
            if (info.IsClose)
            {
                DOVirtual.DelayedCall(0.1f, () =>
                {
                    Close();
                });
            }
        }

        /// <summary>
        /// Adds one choice button. A sect-tag target whose Sect is not the character's current sect
        /// is silently skipped. A click sets nextDialog to the captured target, lights the marker
        /// child, schedules ClearBtn after 0.6 seconds and closes.
        /// </summary>
        protected void AddDialogBtn(string title, DialogBase dialogBase, string btnIcon = AnText.DH_AN)
        {
            if (dialogBase is DialoogSectBranchTag)
            {
                if (!(dialogBase as DialoogSectBranchTag).Sect.Equals(Data.dataCache.Data.Charater.CurSect))
                {
                    return;
                }
            }
            Button btn = Instantiate(OptionBtn, currOptionGp);
            TextureLoadHelper.SetSprite(btn.GetComponent<Image>(), btnIcon, true);
            btn.GetComponentInChildren<Text>().text = StringHelper.GetRyanTextLine(title);

            // Local copy captured by the click handler.
            DialogBase dialog = dialogBase;
            Listeners += btn.AsRexListener().Subscribe((_) =>
            {
                nextDialog = dialog;
                btn.transform.GetChild(0).gameObject.SetActive(true);
                DOVirtual.DelayedCall(0.6f, () =>
                {
                    ClearBtn();
                });
                Close();
            });
        }
        /// <summary>
        /// Shows or hides the marker on the first option button: shown when isClick is false.
        /// </summary>
        protected void ShowSelectDialogBtn(bool isClick)
        {
            if (currOptionGp.transform.childCount > 0)
            {
                currOptionGp.transform.GetChild(0).GetChild(0).gameObject.SetActive(!isClick);
            }
        }
        protected void ShowDialogSwitch2(DialogSwitch2 dialogSwitch2)
        {
            nextDialog = currDialog;
            AddDialogBtn(dialogSwitch2.TextOption1, dialogSwitch2.Option1, AnText.DH_AN);
            AddDialogBtn(dialogSwitch2.TextOption2, dialogSwitch2.Option2, AnText.DH_AN);
        }
        protected void ShowDialogSwitch3(DialogSwitch3 dialogSwitch3)
        {
            nextDialog = currDialog;
            // Three-way switches use fixed button labels instead of texts from the node.
            AddDialogBtn("选项1", dialogSwitch3.Option1, AnText.DH_AN);
            AddDialogBtn("选项2", dialogSwitch3.Option2, AnText.DH_AN);
            AddDialogBtn("选项3", dialogSwitch3.Option3, AnText.DH_AN);
        }
        protected void ShowDialogSwitchEx(DialogSwitchEx dialogSwitchEx)
        {
            nextDialog = currDialog;
            for (int i = 0; i < dialogSwitchEx.Options.Count; i++)
            {
                AddDialogBtn(dialogSwitchEx.Options[i].TextOption, dialogSwitchEx.Options[i].GetOptionObject(), AnText.DH_AN);
            }
        }
        /// <summary>
        /// Next is set before the request. On success main quests are reported to statistics, while
        /// other quests show a tip naming the type and title and become the traced quest; the start
        /// is logged either way. On error a full bag leads to OnBagNot with the bag message,
        /// anything else ends the talk.
        /// </summary>
        protected void ShowDialogGetQuest(DialogGetQuest dialogGetQuest)
        {
            nextDialog = dialogGetQuest.Next;
            var argKey = dialogGetQuest.Quest;
            Get<QuestModelSender>()?.SendGetQuest(new GetQuest()
            {
                Quest = dialogGetQuest.Quest
            }).OnResult(o => {
                var quest = dialogGetQuest.GetQuestObject();
                if (quest?.Type == QuestType.Main)
                {
                    GSdk.Statistic.TakeTheTask(dialogGetQuest.Quest, dialogGetQuest.GetQuestObject()?.Title);
                }

                var questObj = dialogGetQuest.GetQuestObject();
                if (questObj.Type != QuestType.Main)
                {
                    TipMgr.ShowMsg($"{Data.Task.QuestTypeConst.GetInfo(questObj.Type)?.Name} {questObj.Title}");
                    Data.SetQuestTrace(Data.Task.GetQuestData(argKey));
                }

                SendMsgHelper.SendServerStateLog(ServerStateLogType.QuestStart, dialogGetQuest.Quest, 0, 0, 0, 0, 0, 0);

            }).OnError(o => {
                // Matches the bag-full status in both its enum and string forms, as in the
                // add-item case.
                if (o.StatusCode.Equals(GameStatusCode.NotEnoughBagSpace) || o.StatusCode.Equals(("NotEnoughBagSpace"))) {
                    nextDialog = dialogGetQuest.OnBagNot;
                    isWaitClose = false;
                    closeCall = () => {
                        TipMgr.ShowBagNotEnoughtMsg();
                    };
                    Close();
                } else {
                    nextDialog = null;
                    isWaitClose = false;
                    closeCall = () => { };
                    Close();
                }
            });
        }
        /// <summary>
        /// A completed quest asks for its reward. For take-items submissions the talk is closed
        /// first and the reply reopens the talk panel on Finish or UnFinish; for other submissions
        /// the callbacks only set nextDialog for this still-open node. The third callback shows the
        /// bag-full message.
        /// </summary>
        protected void ShowDialogSubmissionQuest(DialogSubmissionQuest dialogSubmissionQuest)
        {
            var quest = Data.Task.GetQuestData(dialogSubmissionQuest.Quest);
            if (quest != null && quest.GetIsCompleted())
            {
                if (quest.GetQuestObject().QuestSubmission is SubmissionTakeItems) {
                    nextDialog = null;
                    Close();
                }
                Data.SendGetQuestReward(dialogSubmissionQuest.Quest, () =>
                {
                    SendMsgHelper.SendServerStateLog(ServerStateLogType.QuestPass, dialogSubmissionQuest.Quest, 0, 0, 0, 0, 0, 0);
                    nextDialog = dialogSubmissionQuest.Finish;
                    if (quest.GetQuestObject().QuestSubmission is SubmissionTakeItems) {
                        UIManager.Instance.Show(TalkPanel.Name, new OpenParam()
                        {
                            dialogBase = nextDialog
                        });
                    }
                }, () =>
                {
                    nextDialog = dialogSubmissionQuest.UnFinish;
                    if (quest.GetQuestObject().QuestSubmission is SubmissionTakeItems) {
                        UIManager.Instance.Show(TalkPanel.Name, new OpenParam()
                        {
                            dialogBase = nextDialog
                        });
                    }
                }, () =>
                {
                    TipMgr.ShowBagNotEnoughtMsg();
                });
            }
            else
            {
                // An unknown or incomplete quest leads to UnFinish, and take-items submissions
                // reopen on it at once.
                nextDialog = dialogSubmissionQuest.UnFinish;
                if (quest != null && quest.GetQuestObject().QuestSubmission is SubmissionTakeItems) {
                    UIManager.Instance.Show(TalkPanel.Name, new OpenParam()
                    {
                        dialogBase = nextDialog
                    });
                }
            }
        }

        /// <summary>
        /// Builds an NPC's choice buttons in fixed order: completed but unrewarded quests, quests
        /// that can be taken, rewarded quests, talk-triggered quests on the current map, then shop,
        /// city shop and the Canwu panel. Quest labels are the title plus the type's SubName, and
        /// main quests use the DH_AN02 icon instead of DH_AN.
        /// </summary>
        void NpcShow(NpcCharacterExInfo npc, string npcKey)
        {
            if (npc.HasQuests != null && npc.HasQuests.Count > 0)
            {
                foreach (var questInfo in npc.HasQuests)
                {
                    var quest = Data.Task.GetQuestData(questInfo.Quest);
                    if (quest != null && quest.GetIsCompleted() && !quest.IsGetReward)
                    {
                        var txt = questInfo.GetQuestObject().Title + GameConfigInfo.Default.QusetConstConfig.GetInfo(questInfo.GetQuestObject().Type)?.SubName;
                        AddDialogBtn(txt, questInfo.GetDialogObject(), questInfo.GetQuestObject().Type == QuestType.Main ? AnText.DH_AN02 : AnText.DH_AN);
                    }
                }
            }

            if (npc.HasQuestsGet != null && npc.HasQuestsGet.Count > 0) {
                foreach (var it in npc.HasQuestsGet) {
                    if (Data.Task.IsCan(it.Quest)) {
                        var txt = it.GetQuestObject().Title + GameConfigInfo.Default.QusetConstConfig.GetInfo(it.GetQuestObject().Type)?.SubName;
                        AddDialogBtn(txt, it.GetDialogObject(), it.GetQuestObject().Type == QuestType.Main ? AnText.DH_AN02 : AnText.DH_AN);
                    }
                }
            }

            //已完成任务列表
            if (npc.HasQuestsFinish != null && npc.HasQuestsFinish.Count > 0)
            {
                foreach (var questInfo in npc.HasQuestsFinish)
                {
                    var quest = Data.Task.GetQuestData(questInfo.Quest);
                    if (quest != null && quest.GetIsCompleted() && quest.IsGetReward)
                    {
                        AddDialogBtn(questInfo.Title, questInfo.GetDialogObject(), questInfo.GetQuestObject().Type == QuestType.Main ? AnText.DH_AN02 : AnText.DH_AN);
                    }
                }
            }


            //通过剧情对话触发的任务列表
            var questLst = Data.Task.GetNpcQuestTalk(Data.currMap, npcKey);
            if (questLst != null)
            {
                foreach (var qK in questLst)
                {
                    var quest = Data.Task.GetQuestData(qK.Key);
                    if (quest != null && !quest.IsGetReward)
                    {
                        var txt = quest.GetQuestObject().Title + GameConfigInfo.Default.QusetConstConfig.GetInfo(quest.GetQuestObject().Type)?.SubName;
                        AddDialogBtn(txt, qK.Value, quest.GetQuestObject().Type == QuestType.Main ? AnText.DH_AN02 : AnText.DH_AN);
                    }
                }
            }

            // Shop buttons are built directly rather than through AddDialogBtn, so they keep the
            // template's icon and have no sect filter.
            if (npc.GetShopObject() != null)
            {
                Button zbBtn = Instantiate(OptionBtn, currOptionGp);
                zbBtn.GetComponentInChildren<Text>().text = StringHelper.GetRyanTextLine(npc.GetShopObject().Title);

                Listeners += zbBtn.AsRexListener().Subscribe((_) =>
                {
                    // Ends the talk before the shop data request; the reply closes again and opens
                    // the shop panel, and a failure shows a tip.
                    nextDialog = null;
                    Close();
                    Get<CoreModelSender>().SendGetShopData(new GetShopData() { Shop = npc.Shop })
                        .OnResult(o =>
                        {
                            Data.Shop.soldItems = o.SoldList;
                            Data.Shop.SetProto(o.ShopData);
                            nextDialog = null;
                            Close();
                            UIManager.Instance.Show(ShopPanel.Name, new OpenParam()
                            {
                                ShopKey = npc.Shop
                            });
                        })
                        .OnError(err => {
                            TipMgr.ShowMsg("打开商店失败");
                        });
                });
            }

            // The city shop button appears only when the city key is non-empty and
            // Data.GetCityShop finds that shop.
            if (npc.CityShop != null && npc.CityShop.City != null && npc.CityShop.City.Length > 0
                && Data.GetCityShop(npc.CityShop.City, npc.CityShop.Shop) != null)
            {
                Button zbBtn = Instantiate(OptionBtn, currOptionGp);
                zbBtn.GetComponentInChildren<Text>().text = StringHelper.GetRyanTextLine(npc.CityShop.GetShopObject().Title);

                Listeners += zbBtn.AsRexListener().Subscribe((_) =>
                {
                    nextDialog = null;
                    Close();
                    UIManager.Instance.Show(CityShopPanel.Name, new OpenParam()
                    {
                        CityKey = npc.CityShop.City,
                        ShopKey = npc.CityShop.Shop
                    });
                });
            }

            // The Canwu button needs both a configured open point and that point being open in the
            // function-open manager.
            if (npc.GetCanwuOpenIdObject() != null && Data.functionOpenMgr.GetFuncOpenPointState(npc.CanwuOpenId))
            {
                Button zbBtn = Instantiate(OptionBtn, currOptionGp);
                zbBtn.GetComponentInChildren<Text>().text = "研习配方";

                Listeners += zbBtn.AsRexListener().Subscribe((_) =>
                {
                    nextDialog = null;
                    Close();

                    UIManager.Instance.Show(CanwuPanel.Name, new OpenParam()
                    {
                        characterItem = Data.GetPlayerCharacter(npcKey)
                    });
                });
            }
        }

        /// <summary>
        /// Plain NPC menu: only the buttons built by NpcShow.
        /// </summary>
        protected void ShowDialogNpcShow(DialogNpcShow dialogNpcShow)
        {
            NpcCharacterExInfo no = dialogNpcShow.GetNpcObject().ExInfo as NpcCharacterExInfo;
            NpcShow(no, dialogNpcShow.Npc);
        }

        /// <summary>
        /// NPC menu with one extra story option appended after NpcShow's buttons.
        /// </summary>
        protected void ShowDialogNpcShowAndStory(DialogNpcShowAndStory dialogNpcShowAndStory)
        {
            NpcCharacterExInfo no = dialogNpcShowAndStory.GetNpcObject().ExInfo as NpcCharacterExInfo;
            NpcShow(no, dialogNpcShowAndStory.Npc);
            if (dialogNpcShowAndStory.Story != null)
            {
                AddDialogBtn(dialogNpcShowAndStory.Story.Title, dialogNpcShowAndStory.Story.GetDialogObject(), AnText.DH_AN);
            }
        }

        /// <summary>
        /// NPC menu followed by every story option, then the quest-limited options whose limit
        /// quest state equals 1.
        /// </summary>
        protected void ShowDialogNpcShowAndStoryList(DialogNpcShowAndStoryList dialogNpcShowAndStoryList)
        {
            NpcCharacterExInfo no = dialogNpcShowAndStoryList.GetNpcObject().ExInfo as NpcCharacterExInfo;
            NpcShow(no, dialogNpcShowAndStoryList.Npc);
            if (dialogNpcShowAndStoryList.Story != null && dialogNpcShowAndStoryList.Story.Count > 0)
            {
                for (int i = 0; i < dialogNpcShowAndStoryList.Story.Count; i++)
                {
                    StoryDialogInfo story = dialogNpcShowAndStoryList.Story[i];
                    {
                        AddDialogBtn(story.Title, story.GetDialogObject(), AnText.DH_AN);
                    }
                }
            }
            if (dialogNpcShowAndStoryList.Quests != null && dialogNpcShowAndStoryList.Quests.Count > 0)
            {
                for (int i = 0; i < dialogNpcShowAndStoryList.Quests.Count; i++)
                {
                    QuestLimitDialogInfo dialog = dialogNpcShowAndStoryList.Quests[i];
                    var questState = Data.Task.GetQuestState(dialog.LimitQuest);
                    if (questState == 1)
                    {
                        AddDialogBtn(dialog.Title, dialog.GetDialogObject(), AnText.DH_AN);
                    }
                }
            }

        }

        /// <summary>
        /// Offers three sleep options, each labelled from a message template with the matching
        /// cost, and a bind-return button when the hotel allows it. A missing hotel leaves only the
        /// line. Choosing a sleep option ends the talk and passes the option index 0, 1 or 2 to the
        /// sleep panel.
        /// </summary>
        protected void ShowDialogHotel(DialogHotel dialogHotel)
        {
            HotelInfo hotel = dialogHotel.GetHotelObject();
            if (hotel == null)
            {
                return;
            }

            List<string> txt = new List<string>();

            string word1 = TipMgr.GetMsgInfoTxt("sleephoteltext1");
            string word2 = TipMgr.GetMsgInfoTxt("sleephoteltext2");
            string word3 = TipMgr.GetMsgInfoTxt("sleephoteltext3");

            // A cost shows as its count immediately followed by the item name in parentheses; a
            // missing cost, missing item or zero count fills the template with an empty argument.
            txt.Add(hotel.SleepCost == null || hotel.SleepCost.GetItemObject() == null || hotel.SleepCost.Count == 0 ?
                string.Format(word1, "") :
                string.Format(word1, $"({hotel.SleepCost.Count}{hotel.SleepCost.GetItemObject().Name})"));
            txt.Add(hotel.SleepCost1 == null || hotel.SleepCost1.GetItemObject() == null || hotel.SleepCost1.Count == 0 ?
                string.Format(word2, "") :
                string.Format(word2, $"({hotel.SleepCost1.Count}{hotel.SleepCost1.GetItemObject().Name})"));
            txt.Add(hotel.SleepCost2 == null || hotel.SleepCost2.GetItemObject() == null || hotel.SleepCost2.Count == 0 ?
                string.Format(word3, "") :
                string.Format(word3, $"({hotel.SleepCost2.Count}{hotel.SleepCost2.GetItemObject().Name})"));

            for (int i = 0; i < txt.Count; i++)
            {
                Button zbBtn = Instantiate(OptionBtn, currOptionGp);
                zbBtn.GetComponentInChildren<Text>().text = (txt[i]);
                // Per-iteration copy so each button passes its own index rather than the final
                // loop value.
                var argi = i;
                Listeners += zbBtn.AsRexListener().Subscribe((_) =>
                {
                    nextDialog = null;
                    Close();
                    UIManager.Instance.Show(HotelSleepPanel.Name, new OpenParam
                    {
                        keyStr = dialogHotel.Hotel,
                        Hotel = hotel,
                        index = argi
                    });
                });
            }
            if (hotel.IsCanBack)
            {
                Button zbBtn = Instantiate(OptionBtn, currOptionGp);
                zbBtn.GetComponentInChildren<Text>().text = ("绑定返回点");

                bool isBind = Data.dataCache.Data.DeadBackPos.Equals(dialogHotel.Hotel);
                Listeners += zbBtn.AsRexListener().Subscribe((_) =>
                {
                    Get<CoreModelSender>().SendBindBackPos(new BindBackPos() { Hotel = dialogHotel.Hotel }).OnResult(o =>
                    {
                        Data.dataCache.Data.DeadBackPos = dialogHotel.Hotel;
                        // After a successful bind the hotel node is replayed, so its menu shows
                        // again.
                        nextDialog = currDialog;
                        TipMgr.ShowMsg("成功绑定返回点");
                        Close();
                    });
                });
            }
        }

        /// <summary>
        /// Finish only if every equal-limit matches exactly, every less-limit is strictly below and
        /// every greater-limit is strictly above; the first failure skips the remaining lists.
        /// Example: a less-limit of 10 fails for a value of 10.
        /// </summary>
        protected void ShowDialogAttrLimitBranch(DialogAttrLimitBranch dialogAttrLimitBranch)
        {
            bool isFinish = true;
            AllAttrValue attrValue = Data.dataCache.Data.Charater.AllAttr;
            //属性等于
            for (int i = 0; i < dialogAttrLimitBranch.LimitEqual.Count; i++)
            {
                AttrItem item = dialogAttrLimitBranch.LimitEqual[i];
                if (attrValue.GetValue(item.Type) != item.Value)
                {
                    isFinish = false;
                    break;
                }
            }
            if (isFinish)
            {
                for (int i = 0; i < dialogAttrLimitBranch.LimitLess.Count; i++)
                {
                    AttrItem item = dialogAttrLimitBranch.LimitLess[i];
                    if (attrValue.GetValue(item.Type) >= item.Value)
                    {
                        isFinish = false;
                        break;
                    }
                }
            }
            if (isFinish)
            {
                for (int i = 0; i < dialogAttrLimitBranch.LimitGreater.Count; i++)
                {
                    AttrItem item = dialogAttrLimitBranch.LimitGreater[i];
                    if (attrValue.GetValue(item.Type) <= item.Value)
                    {
                        isFinish = false;
                        break;
                    }
                }
            }
            nextDialog = isFinish ? dialogAttrLimitBranch.Finish : dialogAttrLimitBranch.UnFinish;
        }

        /// <summary>
        /// A missing sect gives UnPass. Otherwise nextDialog is set at once from the JoinLimit
        /// minimums, each value must be at least the limit, and the ticket request's reply later
        /// overwrites it with the server's IsPass and refreshes the cached tickets.
        /// </summary>
        protected void ShowDialogJoinSectLimitBranch(DialogJoinSectLimitBranch dialogJoinSectLimitBranch)
        {
            if (dialogJoinSectLimitBranch.GetSectObject() == null)
            {
                nextDialog = dialogJoinSectLimitBranch.UnPass;
                return;
            }
            bool isFinish = true;
            AllAttrValue attrValue = Data.dataCache.Data.Charater.AllAttr;
            var limitAttr = dialogJoinSectLimitBranch.GetSectObject().JoinLimit;
            if (isFinish)
            {
                for (int i = 0; i < limitAttr.Count; i++)
                {
                    AttrItem item = limitAttr[i];
                    if (attrValue.GetValue(item.Type) < item.Value)
                    {
                        isFinish = false;
                        break;
                    }
                }

                Get<SectModelSender>().SendGetJoinInSectTicket(new GetJoinInSectTicket()
                {
                    Sect = dialogJoinSectLimitBranch.Sect
                }).OnResult(o => {
                    Data.dataCache.Data.SectTestTickets = o.SectTestTickets;
                    nextDialog = o.IsPass ?
                dialogJoinSectLimitBranch.Pass : dialogJoinSectLimitBranch.UnPass;
                });
            }
            nextDialog = isFinish ?
            dialogJoinSectLimitBranch.Pass : dialogJoinSectLimitBranch.UnPass;
        }

        /// <summary>
        /// Without a sect, holding a test ticket for this sect gives CanJoin, otherwise HasnotSect;
        /// with a sect, it is Joined for the same sect and OtherSect for any other.
        /// </summary>
        protected void ShowDialogSectUsher(DialogSectUsher dialogSectUsher)
        {
            if (Data.dataCache.Data.Charater.GetCurSectObject() == null)
            {
                nextDialog = Data.dataCache.Data.SectTestTickets.Contains(dialogSectUsher.Sect) ?
                dialogSectUsher.CanJoin : dialogSectUsher.HasnotSect;
            }
            else
            {
                if (Data.dataCache.Data.Charater.CurSect.Equals(dialogSectUsher.Sect))
                {
                    nextDialog = dialogSectUsher.Joined;
                }
                else
                {
                    nextDialog = dialogSectUsher.OtherSect;
                }
            }
        }

        /// <summary>
        /// The next rank is the sect status with the lowest Sort above the current one, e.g.
        /// current 2 with sorts 1, 3 and 4 picks 3. Pass needs every attribute at or above that
        /// rank's limits; with no higher rank the node leads to Top.
        /// </summary>
        protected void ShowDialogSectStatusUpLimit(DialogSectStatusUpLimit dialogSectStatusUpLimit)
        {
            var character = Data.dataCache.Data.Charater;
            var sectStates = Melvitor.DataStorage.GetObjects<SectStatus>().Where(o => o.Sect.Equals(character.CurSect) && o.Sort > character.GetCurSectStatusObject().Sort).ToList();
            sectStates.Sort((a, b) => a.Sort.CompareTo(b.Sort));
            if (sectStates.Count > 0)
            {
                var status = sectStates[0];
                bool isPass = true;
                for (int i = 0; i < status.Limit.Count; i++)
                {
                    if (character.AllAttr.GetValue(status.Limit[i].Type) < status.Limit[i].Value)
                    {
                        isPass = false;
                        break;
                    }
                }
                nextDialog = isPass ? dialogSectStatusUpLimit.Pass : dialogSectStatusUpLimit.UnPass;
            }
            else
            {
                nextDialog = dialogSectStatusUpLimit.Top;
            }
        }
        /// <summary>
        /// Starts the next rank's UpFight; does nothing without a sect or above the top rank.
        /// </summary>
        protected void ShowDialogSectStatusUpFight(DialogSectStatusUpFight dialogSectStatusUpFight)
        {
            if (Data.dataCache.Data.Charater.GetCurSectObject() == null)
            {
                return;
            }
            var sectStates = Melvitor.DataStorage.GetObjects<SectStatus>().Where(o => o.Sect.Equals(Data.dataCache.Data.Charater.CurSect) && o.Sort >Data.dataCache.Data.Charater.GetCurSectStatusObject().Sort).ToList();
            sectStates.Sort((a, b) => a.Sort.CompareTo(b.Sort));
            if (sectStates.Count > 0)
            {
                var key = sectStates[0].UpFight;
                Data.Fight.OnChallengeFb(key);
            }
        }

        /// <summary>
        /// Looks up the player's city, stops when it has no contest, and selects the challenge info
        /// matching the city's recorded events. If the gold cost is affordable by extended id, the
        /// stacks are consumed as in the cost-item case and the contest fight starts only after
        /// removal succeeds; otherwise a shortage tip appears.
        /// </summary>
        protected void ShowDialogChallengeFight(OpenChallenge openChallenge) {
            var city = Data.dataCache.Data.Citys.Where(o =>  o.Info.Equals(openChallenge.City)).FirstOrDefault();
            if (city.GetCityChallengeInfo().Contest == null) {
                return;
            }
            var cityChallengeInfo = Melvitor.DataStorage.GetObjects<CityChallengeInfo>().Where(o => o.City == openChallenge.City && city.EventsRecorded == o.Recorded)
                                    .FirstOrDefault();
            if (Data.NewBag.CheckCostExId(cityChallengeInfo.Gold)) {
                List<ItemOperatorAgr> argItem1 = new List<ItemOperatorAgr>();

                for (int i = 0; i < cityChallengeInfo.Gold.Count; i++)
                {
                    var it = cityChallengeInfo.Gold[i];
                    var itemExId = it.GetItemObject()?.ExId;
                    var cost = it.Count;
                    var exBagItem = Data.NewBag.GetBagItemByItemExId(itemExId);
                    for (int j = 0; j < exBagItem.Count; j++) {
                        var costcount = exBagItem[j].Count > cost ? cost : exBagItem[j].Count;
                        argItem1.Add(new ItemOperatorAgr() {
                            NumRid = exBagItem[j].NumRid,
                            Item = exBagItem[j].Item,
                            Count = costcount,
                        });
                        cost -= costcount;
                        if (cost <= 0) {
                            break;
                        }
                    }
                }
                Get<InventoryModelSender>().SendRemoveInventoryItems(new RemoveInventoryItems()
                {
                    Items = argItem1
                }).OnResult(o => {
                    Data.Fight.OnChallengeFb(city.GetCityChallengeInfo().Contest);
                }).OnError(o => {
                    
                });
            } else
            {
                TipMgr.ShowMsg("消耗不足");
            }
        }

        /// <summary>
        /// Same cost-then-fight flow as ShowDialogChallengeFight, run only while the city allows
        /// continuing the challenge.
        /// </summary>
        protected void ContinuousChallengeFight(DialogChallenWinResult dialogChallenWinResult) {
            var city = Data.dataCache.Data.Citys.Where(o => o.Info.Equals(dialogChallenWinResult.City)).FirstOrDefault();
            if(city.GetCityChallengeInfo() == null || city.GetCityChallengeInfo().Contest == null) {
                return;
            }
            if (city.IsChallengeContinue) {
                var cityChallengeInfo = Melvitor.DataStorage.GetObjects<CityChallengeInfo>().Where(o => o.City == dialogChallenWinResult.City && city.EventsRecorded == o.Recorded)
                                   .FirstOrDefault();
                if (Data.NewBag.CheckCostExId(cityChallengeInfo.Gold)) {
                    List<ItemOperatorAgr> argItem1 = new List<ItemOperatorAgr>();

                    for (int i = 0; i < cityChallengeInfo.Gold.Count; i++) {
                        var it = cityChallengeInfo.Gold[i];
                        var itemExId = it.GetItemObject()?.ExId;
                        var cost = it.Count;
                        var exBagItem = Data.NewBag.GetBagItemByItemExId(itemExId);
                        for (int j = 0; j < exBagItem.Count; j++) {
                            var costcount = exBagItem[j].Count > cost ? cost : exBagItem[j].Count;
                            argItem1.Add(new ItemOperatorAgr() {
                                NumRid = exBagItem[j].NumRid,
                                Item = exBagItem[j].Item,
                                Count = costcount,
                            });
                            cost -= costcount;
                            if (cost <= 0) {
                                break;
                            }
                        }
                    }
                    Get<InventoryModelSender>().SendRemoveInventoryItems(new RemoveInventoryItems() {
                        Items = argItem1
                    }).OnResult(o => {
                        Data.Fight.OnChallengeFb(city.GetCityChallengeInfo().Contest);
                    }).OnError(o => {
                        
                    });
                } else {
                    TipMgr.ShowMsg("消耗不足");
                }
            }
        }
        /// <summary>
        /// Routes on the city's OpenPost quest: none gives NotAcceptTask; rewarded gives
        /// OpenAndUpgrade while the station is below MaxLv, Open once it reaches it; accepted but
        /// unrewarded gives AcceptTask.
        /// </summary>
        protected void ShowDialogYiZhan(DialogYiZhan dialogYiZhan)
        {
            var city = Data.dataCache.Data.Citys.Where(o => o.Info.Equals(dialogYiZhan.City)).FirstOrDefault();
            var quest = Data.Task.GetQuestData(dialogYiZhan.GetCityObject().OpenPost);
            if (quest == null)
            {
                nextDialog = dialogYiZhan.NotAcceptTask;
                return;
            }
            else
            {
                if (quest.IsGetReward)
                {
                    if (city.CourierStationLv < dialogYiZhan.GetCityObject().MaxLv)
                    {
                        nextDialog = dialogYiZhan.OpenAndUpgrade;
                    }
                    else
                    {
                        nextDialog = dialogYiZhan.Open;
                    }
                }
                else
                {
                    if (!quest.IsGetReward)
                    {
                        nextDialog = dialogYiZhan.AcceptTask;
                    }
                }
            }
        }
        /// <summary>
        /// Routes a challenge request: UpperLimit when continuing is not allowed, NotUnlock below
        /// the city's OpenChallenge level, AllThrough at the maximum challenge level, otherwise
        /// PlayChallenge or AtPresentOver depending on whether the city level meets the current
        /// challenge's LimitLevel.
        /// </summary>
        protected void ShowDialogPlayChallenge(DialogPlayChallenge dialogPlayChallenge) {
            var playerCity = Data.dataCache.Data.Citys.Where(o => o.Info.Equals(dialogPlayChallenge.City)).FirstOrDefault();
            if (!playerCity.IsChallengeContinue) {
                nextDialog = dialogPlayChallenge.UpperLimit;
            } else {
                if (playerCity.Lv >= dialogPlayChallenge.GetCityObject().OpenChallenge) {
                    if (playerCity.IsCityChallengeMaxLevel()) {
                        nextDialog = dialogPlayChallenge.AllThrough;
                    } else {
                        if (playerCity.IsCityChallengeMaxRecorded() && playerCity.GetCityChallengeInfo() == null) {
                            if (playerCity.GetCityChallengeInfo().LimitLevel <= playerCity.Lv) {
                                nextDialog = dialogPlayChallenge.PlayChallenge;
                            } else {
                                nextDialog = dialogPlayChallenge.AtPresentOver;
                            }
                        } else {
                            if (playerCity.GetCityChallengeInfo().LimitLevel <= playerCity.Lv) {
                                nextDialog = dialogPlayChallenge.PlayChallenge;
                            } else {
                                nextDialog = dialogPlayChallenge.AtPresentOver;
                            }
                        }
                    }
                } else {
                    nextDialog = dialogPlayChallenge.NotUnlock;
                }
            }
        }

        /// <summary>
        /// Shows a tip when the weekly reward cannot be taken; otherwise requests the current
        /// challenge's reward items with empty reply handlers.
        /// </summary>
        protected void ShowDialogChallengeRewardForWeek(DialogChallenGetRewardForWeek dialogChallenGetRewardForWeek) {
            var playerCity = Data.dataCache.Data.Citys.Where(o => o.Info.Equals(dialogChallenGetRewardForWeek.City)).FirstOrDefault();
            if (!playerCity.IsGetChallengeReward) {
                TipMgr.ShowMsg("未能领取");
            } else {
                if(playerCity.GetCityChallengeInfo() != null && playerCity.GetCityChallengeInfo().Reward != null) {
                    List<ItemOperatorAgr> argItem = new List<ItemOperatorAgr>();
                    foreach (var item in playerCity.GetCityChallengeInfo().Reward) {
                        argItem.Add(new ItemOperatorAgr() {
                            Item = item.Item,
                            Count = item.Count,
                        });
                    }
                    Get<CoreModelSender>().SendAddItems(new AddItems() {
                        Items = argItem
                    }).OnResult(o => {
                        
                    }).OnError(o => {
                        
                    });
                }
            }
        }

        /// <summary>
        /// Turns the node into a two-step close. The first Close only sends the reward request and
        /// keeps the panel open via isWaitClose. The reply picks Get or UnGet, OnBagNot for a full
        /// bag, or null on other errors, clears the wait and asks UIManager after 0.2 seconds to
        /// show the talk panel on that node.
        /// </summary>
        protected void ShowDialogGetOnlyReward(DialogGetOnlyReward dialogGetOnlyReward)
        {
            isWaitClose = true;
            closeCall += () =>
            {
                Get<CoreModelSender>().SendGetLimitReward(new GetLimitReward()
                {
                    LimitReward = dialogGetOnlyReward.Reward,
                })
                .OnResult(o =>
                {
                    nextDialog = o.IsGet ? dialogGetOnlyReward.Get : dialogGetOnlyReward.UnGet;
                    isWaitClose = false;
                    closeCall = () => { };
                    DOVirtual.DelayedCall(0.2f, () =>
                    {
                        UIManager.Instance.Show(TalkPanel.Name, new OpenParam()
                        {
                            dialogBase = nextDialog
                        });
                    });
                })
                .OnError(o =>
                {
                    if (o.StatusCode.Equals(GameStatusCode.NotEnoughBagSpace) || o.StatusCode.Equals(("NotEnoughBagSpace")))
                    {
                        nextDialog = dialogGetOnlyReward.OnBagNot;
                        isWaitClose = false;
                        closeCall = () =>
                        {
                            TipMgr.ShowBagNotEnoughtMsg();
                        };
                        DOVirtual.DelayedCall(0.2f, () =>
                        {
                            UIManager.Instance.Show(TalkPanel.Name, new OpenParam()
                            {
                                dialogBase = nextDialog
                            });
                        });
                    }
                    else
                    {
                        nextDialog = null;
                        isWaitClose = false;
                        closeCall = () => { };
                        DOVirtual.DelayedCall(0.2f, () =>
                        {
                            UIManager.Instance.Show(TalkPanel.Name, new OpenParam()
                            {
                                dialogBase = nextDialog
                            });
                        });
                    }
                });
            };
        }

        /// <summary>
        /// Puts the city's name, wrapped in corner brackets, in place of {ReplaceTxt} in the node's
        /// text.
        /// </summary>
        protected string ShowDialogChallenLevelReplace(ChallenLevelReplace challenLevelReplace) {
            var city = Data.dataCache.Data.Citys.Where(o => o.Info.Equals(challenLevelReplace.City)).FirstOrDefault();
            var showTxt = challenLevelReplace.Info.Text.Replace("{ReplaceTxt}", "【" + city.GetInfoObject().Name + "】");
            return showTxt;
        }

        /// <summary>
        /// Returns the current challenge's RewardShow text and sets HyperlinkCallBack so a link
        /// opens an item tip for the linked key with count 1; an unknown city gives an empty string
        /// and leaves the callback unchanged.
        /// </summary>
        protected string ShowDialogChallenRewardReplace(DialogChallengeRewardShow dialogChallengeRewardShow) {
            string txt = "";
            var city = Data.dataCache.Data.Citys.Where(o => o.Info.Equals(dialogChallengeRewardShow.City)).FirstOrDefault();
            if (city == null) {
                return txt;
            }
            txt = city.GetCityChallengeInfo().RewardShow;
            HyperlinkCallBack = key => {
                UIManager.Instance.Show(ItemTipPanel.Name, new OpenParam() {
                    itemData = new PlayerInventoryItem() {
                        Item = key,
                        Count = 1
                    }
                });
            };
            return txt;
        }

        /// <summary>
        /// The loop keeps the last Gold entry's count, so costs of 5 and 10 put "10" in place of
        /// {ReplaceTxt}.
        /// </summary>
        protected string ShowDialogChallenApplyReplace(ChallenApplyReplace challenApplyReplace) {
            int cost = 0;
            foreach(var it in Data.dataCache.Data.Citys.Where(o => o.Info.Equals(challenApplyReplace.City)).FirstOrDefault().GetCityChallengeInfo().Gold) {
                cost = it.Count;
            }
            var showTxt = challenApplyReplace.Info.Text.Replace("{ReplaceTxt}", cost.ToString());
            return showTxt;
        }

        /// <summary>
        /// Hides the panel while still blocking raycasts, and disables the mask so the camera move
        /// cannot be clicked away. The target defaults to the player; an NPC or key point replaces
        /// it when found, and its fog opens after ShowFogDelay divided by 10 seconds, e.g. 15 gives
        /// 1.5 seconds.
        /// </summary>
        protected void ShowDialogCameraTargetChange(DialogChangeCameraTarget dialogChangeCameraTarget)
        {
            var cg = GetComponent<CanvasGroup>();
            cg.alpha = 0;
            cg.interactable = true;
            cg.blocksRaycasts = true;
            ClickMask.interactable = false;

            var mapData = Data.Map.currMapManager;
            Transform target = mapData.Player.transform;
            switch (dialogChangeCameraTarget.Type)
            {
                case CameraTargetType.Npc:
                    var npc = mapData.npcPosManager.GetTargetNpc(dialogChangeCameraTarget.TargetNpcID);
                    if (npc != null)
                    {
                        target = npc.transform;
                        DOVirtual.DelayedCall(dialogChangeCameraTarget.ShowFogDelay/10f, () =>
                        {
                            mapData.SetTempShowFogTarget(npc, dialogChangeCameraTarget.ShowFogSize);
                        });
                    }
                    break;
                case CameraTargetType.KeyPoint:
                    var keyPos = mapData.mapKeyPosManager.GetTargetPos(dialogChangeCameraTarget.TargetKeyID);
                    if (keyPos != null)
                    {
                        target = keyPos.transform;
                        DOVirtual.DelayedCall(dialogChangeCameraTarget.ShowFogDelay/10f, () =>
                        {
                            mapData.SetTempShowFogTarget(keyPos, dialogChangeCameraTarget.ShowFogSize);
                        });
                    }
                    break;
            }

            Rexes.ChangeCarmeraTargetObj.Invoke(new CameraTargetChangeParam()
            {
                Target = target,
                AnimType = dialogChangeCameraTarget.Anim,
                Callback = () =>
                {
                    // The mask is re-enabled before Close, since Close returns at once while the
                    // mask is disabled.
                    nextDialog = dialogChangeCameraTarget.Next;
                    ClickMask.interactable = true;
                    Close();
                }
            });
        }

        /// <summary>
        /// Clears the temporary fog reveal and moves the camera back to the player, continuing on
        /// Next when the move ends.
        /// </summary>
        protected void ShowDialogCameraTargetReset(DialogResetCamera dialogResetCamera)
        {
            var cg = GetComponent<CanvasGroup>();
            cg.alpha = 0;
            cg.interactable = true;
            cg.blocksRaycasts = true;
            ClickMask.interactable = false;

            var mapData = Data.Map.currMapManager;
            Transform target = mapData.Player.transform;
            mapData.TempShowFogReset();

            Rexes.ChangeCarmeraTargetObj.Invoke(new CameraTargetChangeParam()
            {
                Target = target,
                AnimType = dialogResetCamera.Anim,
                Callback = () =>
                {
                    nextDialog = dialogResetCamera.Next;
                    ClickMask.interactable = true;
                    Close();
                }
            });
        }

        /// <summary>
        /// Hands an automatic path to the player: start at the start key point or the player's
        /// current map position, end at the end key point or, when it is missing, at the start,
        /// which means no distance. The talk continues on Next in the path callback.
        /// </summary>
        protected void ShowDialogPathMove(DialogPathMove dialogPathMove)
        {
            var cg = GetComponent<CanvasGroup>();
            cg.alpha = 0;
            cg.interactable = true;
            cg.blocksRaycasts = true;
            ClickMask.interactable = false;

            var mapData = Data.Map.currMapManager;
            AutoPathMoveInfo autoPathMoveInfo = new AutoPathMoveInfo();

            var sMapKeyPosContrl = mapData.mapKeyPosManager.GetTargetPos(dialogPathMove.StartKey);
            autoPathMoveInfo.StartPos = sMapKeyPosContrl != null ? sMapKeyPosContrl.mapPos : mapData.Player.GetComponent<PlayerContrl>().mapPos;

            var eMapKeyPosContrl = mapData.mapKeyPosManager.GetTargetPos(dialogPathMove.EndKey);
            autoPathMoveInfo.EndPos = eMapKeyPosContrl != null ? eMapKeyPosContrl.mapPos : autoPathMoveInfo.StartPos;
            autoPathMoveInfo.Callback = () =>
            {
                nextDialog = dialogPathMove.Next;
                ClickMask.interactable = true;
                Close();
            };
            autoPathMoveInfo.IsMove = false;

            Data.PlayerAutoPathMove = autoPathMoveInfo;
        }

        /// <summary>
        /// Same as the player path move but for an NPC; when the NPC is not found as an
        /// NpcMapBlockContrl the talk ends immediately. On arrival an alpha restore is queued into
        /// closeCall and the talk continues on Next.
        /// </summary>
        protected void ShowDialogNpcPathMove(DialogNpcPathMove dialogNpcPathMove)
        {
            var cg = GetComponent<CanvasGroup>();
            cg.alpha = 0;
            cg.interactable = true;
            cg.blocksRaycasts = true;
            ClickMask.interactable = false;

            var mapData = Data.Map.currMapManager;
            if (!(mapData.npcPosManager.GetTargetNpc(dialogNpcPathMove.Npc) is NpcMapBlockContrl target))
            {
                nextDialog = null;
                ClickMask.interactable = true;
                Close();
                return;
            }

            AutoPathMoveInfo overcastMoveInfo = new AutoPathMoveInfo();

            var sMapKeyPosContrl = mapData.mapKeyPosManager.GetTargetPos(dialogNpcPathMove.StartKey);
            overcastMoveInfo.StartPos = sMapKeyPosContrl != null ? sMapKeyPosContrl.mapPos : target.mapPos;

            var eMapKeyPosContrl = mapData.mapKeyPosManager.GetTargetPos(dialogNpcPathMove.EndKey);
            overcastMoveInfo.EndPos = eMapKeyPosContrl != null ? eMapKeyPosContrl.mapPos : overcastMoveInfo.StartPos;

            
            overcastMoveInfo.Callback = () =>
            {
                nextDialog = dialogNpcPathMove.Next;
                closeCall += () => {
                    cg.alpha = 1;
                };
                ClickMask.interactable = true;
                Close();
            };
            overcastMoveInfo.IsMove = false;
            target.SetAutoPath(overcastMoveInfo);
        }

        /// <summary>
        /// Resets the NPC's position when found; the talk continues on Next either way.
        /// </summary>
        protected void ShowDialogNpcResetPos(DialogNpcResetPos dialogNpcResetPos)
        {
            var cg = GetComponent<CanvasGroup>();
            cg.alpha = 0;
            cg.interactable = true;
            cg.blocksRaycasts = true;
            ClickMask.interactable = false;

            var mapData = Data.Map.currMapManager;
            if (!(mapData.npcPosManager.GetTargetNpc(dialogNpcResetPos.Npc) is NpcMapBlockContrl target))
            {
                nextDialog = dialogNpcResetPos.Next;
                ClickMask.interactable = true;
                Close();
                return;
            }
            target.ResetPos();
            nextDialog = dialogNpcResetPos.Next;
            ClickMask.interactable = true;
            Close();
        }

        /// <summary>
        /// With no adventure events the talk goes to HasNot; otherwise Random.Range with an int
        /// upper bound excludes lst.Count, so any event may be picked and its tip dialog becomes
        /// next.
        /// </summary>
        protected void ShowDialogAdvEventTipCheck(DialogAdventureEventTip dialogAdventureEventTip)
        {
            var lst = Data.dataCache.Data.AdventureEvents;
            if (lst.Count <= 0)
            {
                nextDialog = dialogAdventureEventTip.HasNot;
                Close();
                return;
            }
            var index = UnityEngine.Random.Range(0, lst.Count);
            nextDialog = lst[index].GetInfoObject()?.GetTipDialogObject();
            Close();
        }

        /// <summary>
        /// Follows Next through consecutive plain line nodes, starting from nextDialog, and stops
        /// at the first node of any other type, which then becomes nextDialog before Close.
        /// Example: line A, line B, then a switch gives the switch; the current node's own close
        /// outcome still fires.
        /// </summary>
        protected void OnSkip()
        {
            while (nextDialog != null)
            {
                bool isBreak = false;
                switch (nextDialog)
                {
                    case DialogItem Item:
                        nextDialog = Item.Next;
                        break;
                    
                    case DialogSwitch2 Switch2:
                        isBreak = true;
                        break;
                    case DialogSwitch3 Switch3:
                        isBreak = true;
                        break;
                    default:
                        isBreak = true;
                        break;
                }
                if (isBreak) break;
            }
            Close();
        }

        /// <summary>
        /// Destroys option buttons from last to first; Unity defers Object.Destroy to the end of
        /// the frame, so indexes stay valid throughout the loop.
        /// </summary>
        protected void ClearBtn()
        {
            if (currOptionGp == null) return;
            for (int i = currOptionGp.transform.childCount - 1; i >= 0; i--)
            {
                Destroy(currOptionGp.transform.GetChild(i).gameObject);
            }
        }

        /// <summary>
        /// Matches &lt;a href=KEY&gt;label&lt;/a&gt;: group 1 is the key, which cannot contain
        /// spaces, newlines or '&gt;', the label is matched lazily, and Singleline lets it span
        /// lines.
        /// </summary>
        protected static readonly Regex s_HrefRegex = new Regex(@"<a href=([^>\n\s]+)>(.*?)(</a>)", RegexOptions.Singleline);
        protected Action<string> HyperlinkCallBack;
        protected string changeTxt = "";
        /// <summary>
        /// Calls HyperlinkCallBack once per link, in text order, with the link key; Invoke is
        /// called without a null check, so the callback must be set beforehand.
        /// </summary>
        protected void OnHyperlinkTextInfo(string info)
        {
            foreach (Match match in s_HrefRegex.Matches(info))
            {
                var v = match.Groups[1];
                HyperlinkCallBack.Invoke(v.Value);
            }
        }
    }
}
