/*
 * Runs a flower-meeting conversation with one date character as a chain of dialog steps, and the
 * panel is reopened for each step. Open takes the character from OpenParam, and ShowDialog
 * dispatches on the step type. ShowView types the text and picks either the speaker or the
 * main-content layout, then a step method builds option buttons and sets nextDialog. Close applies
 * the current step's side effects, then ends the talk when nextDialog is null, or reopens the
 * panel on nextDialog after 0.1 seconds. The fields currInfo, isDrink, isQuestTrue and Count carry
 * choices forward to later steps, and server replies replace characterItem.ExInfo.
 */
using DG.Tweening;
using EnumsNET;
using Melvitor;
using Melvitor.Rex;
using Melvitor.UnityRex;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using ZalreRen;
using ZalreRen.ClientHelper;
using ZalreRen.Helpers;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.ViewModels;

namespace ZalreRenPanel
{

    public partial class FlowerMeetingTalkPanel : TalkPanelBase
    {
        //对话面板
        public static string Name = "Panel_FlowerMeetingTalk";

        /// <summary>
        /// Root of the speaker layout (name, head image, role icon). ShowView turns it on or off by
        /// owner type, and its resulting active state decides which layout and option group the
        /// whole step uses.
        /// </summary>
        [Header("说话的人"), SerializeField]
        public GameObject Type1;
        [SerializeField] public HyperlinkText TextView;
        [SerializeField] public Transform OptionGp;
        [SerializeField] public Image HeadImg;
        [SerializeField] public RoleShapeIconView RoleIcon;
        [Space, Header("主内容")]
        public GameObject Type2;
        [SerializeField] public HyperlinkText TextView2;
        [SerializeField] public Transform OptionGp2;
        /// <summary>
        /// The first Text found under Title receives the speaker name through TitleTxt.
        /// </summary>
        [Space, Header("标题")]
        [SerializeField] public GameObject Title;

        [Header("背景图"), SerializeField] public Image BgImg;

        /// <summary>
        /// Hidden on every Open and shown only by steps whose Time is above zero, where SetTimer
        /// writes the countdown into TimerTxt.
        /// </summary>
        [Header("定时器"), SerializeField] public GameObject TimerObj;
        [SerializeField] public Text TimerTxt;
        /// <summary>
        /// Shown only while isDrink is true; ShowView then fills it with the player's drink item
        /// sprite and name.
        /// </summary>
        [Header("两杯酒"), SerializeField] public Image DrinkItemImg;
        [SerializeField] public Text DrinkItemTxt;

        /// <summary>
        /// Searches Title's children on every access rather than caching, so it returns whichever
        /// Text is first under Title at that moment.
        /// </summary>
        protected Text TitleTxt
        {
            get
            {
                return Title.GetComponentInChildren<Text>();
            }
        }

        /// <summary>
        /// The date character for the whole meeting; taken from OpenParam and passed on again each
        /// time Close reopens the panel for the next step.
        /// </summary>
        private PlayerCharacterItem characterItem = null;
        /// <summary>
        /// The topic picked at meeting start, by button or by timeout;
        /// ShowDialogFlowerCheckInterest reads its probabilities and outcome lists.
        /// </summary>
        private DateCharacterDialogInfo currInfo;
        /// <summary>
        /// Set by the Third step's buttons. It decides whether a drink step is shown or skipped,
        /// whether the drink item is displayed, and which dialog follows an end step.
        /// </summary>
        private bool isDrink = false;
        /// <summary>
        /// Records whether the chosen quest answer was marked true; ShowDialogFlowerDrink picks the
        /// OnTrue or OnFalse outcome set from it.
        /// </summary>
        private bool isQuestTrue = false;
        /// <summary>
        /// Round counter reset to 1 by the First/Second/Third steps. End steps increment it while
        /// it is below 3, so from 1 the game dialog repeats twice, and the third end step moves on.
        /// </summary>
        private int Count = 0;
        /// <summary>
        /// True until the first Open of a talk, and set back to true when the talk fully ends, so
        /// the role icon is hidden only at the start of each talk.
        /// </summary>
        private bool isTalkInit = true;

        /// <summary>
        /// NAME is assigned before base.Start so it is already set while base.Start runs; the head
        /// image starts hidden.
        /// </summary>
        protected override void Start()
        {
            NAME = Name;
            base.Start();
            HeadImg.gameObject.SetActive(false);
        }

        /// <summary>
        /// Both text views send hyperlink clicks to the same handler, since either one can be the
        /// active text view depending on layout.
        /// </summary>
        public override void AddListeners()
        {
            base.AddListeners();
            TextView.AddOnClick(OnHyperlinkTextInfo);
            TextView2.AddOnClick(OnHyperlinkTextInfo);
        }

        /// <summary>
        /// Each dialog step passes through here. On the first step it comes from outside, and on
        /// later steps it comes from Close with the same characterItem and the next dialog.
        /// </summary>
        public override void Open(OpenParam openParam = null)
        {
            characterItem = openParam != null ? openParam.characterItem : null;
            // Without a character nothing can be shown; clearing nextDialog makes Close take its
            // full end-of-talk path instead of chaining.
            if (characterItem == null)
            {
                nextDialog = null;
                Close();
                return;
            }

            TimerObj.SetActive(false);
            // Only the first step of a talk hides the role icon; later steps keep whatever
            // ShowView last set.
            if (isTalkInit == true)
            {
                RoleIcon.gameObject.SetActive(false);
                isTalkInit = false;
            }
            // Option buttons from the previous step are detached here, before base.Open shows the
            // step, whose Show method creates its buttons fresh under currOptionGp.
            OptionGp.DetachChildren();
            OptionGp2.DetachChildren();
            base.Open(openParam);
            //开场清空按钮
            TextView.raycastTarget = false;
            TextView2.raycastTarget = false;
            RoleIcon.SetMode(ShapeIconViewType.Half);
        }


        /// <summary>
        /// Ends the current step. Pending timers and typing state are cleared, the step's side
        /// effects and closeCall handlers run, and then either the talk ends or the next step
        /// opens.
        /// </summary>
        public override void Close()
        {
            // Stops any SetTimer countdown, so a timeout callback cannot fire after a button has
            // already moved the talk on.
            StopAllCoroutines();
            // Emptied so the next ShowView loads its own dialog text instead of reusing this
            // step's.
            changeTxt = "";
            closeCall.Invoke();
            // Side effects belong to the step being left, not the next one, so they are checked
            // against currDialog before it is replaced.
            if (currDialog is DialogMainNext || currDialog is BlackDialogEndAndMainNext)
            {
                Get<CoreModelSender>().SendMainStoryToNext(new MainStoryToNext());
            }
            if (currDialog is DialogMove)
            {
                // A move step hands its move data to Data.PlayerMoveEvent for the map side to act
                // on.
                Data.PlayerMoveEvent = (currDialog as DialogMove).Move;
            }
            //触发战斗
            if (currDialog is DialogFight)
            {
                string taskid = (currDialog as DialogFight).Item;
                // A fight step starts a challenge using the step's Item as the task id.
                Data.Fight.OnChallengeFb(taskid, null, 0);
            }

            // A null nextDialog means the talk is over, so listeners, auto mode and the on-talk
            // flag are reset and the end-of-talk event is raised. Otherwise the chain continues.
            if (nextDialog == null)
            {
                if (bg != null)
                {
                    bg.DOKill(false);
                }
                CloseAction(null);
                RemoveListeners();
                IsAuto = false;
                isTalkInit = true;
                MapManager.Instance.IsOnTalk = false;
                Rexes.OnTalkEndCall.Invoke(new Future<EmptyResult>());
            }
            else
            {
                // The next step opens 0.1 seconds later, after this step's button subscriptions
                // and hyperlink listeners have been removed, so old buttons cannot fire into the
                // new step.
                DOVirtual.DelayedCall(0.1f, delegate
                {
                    Listeners?.Dispose();
                    //点击对话框的右键关闭TargetView的所有按钮监听
                    TextView.RemoveListeners();
                    TextView2.RemoveListeners();
                    Open(new OpenParam { dialogBase = nextDialog, characterItem = characterItem });
                });
            }
        }

        /// <summary>
        /// Dispatches on the concrete step type. Most branches call ShowView first because it sets
        /// currOptionGp, and the step methods create their buttons under currOptionGp.
        /// </summary>
        protected override void ShowDialog()
        {
            base.ShowDialog();
            switch (currDialog)
            {
                case DialogFlowerMeetingStart dlgFlowerMeetingStart:
                    ShowDialogFlowerMeetingStart(dlgFlowerMeetingStart);
                    break;
                case DialogFlowerCheckInterest dlgCheckInterest:
                    ShowView(dlgCheckInterest.Info);
                    ShowDialogFlowerCheckInterest();
                    break;
                case DialogFlowerEnd dlgFlowerEnd:
                    ShowView(dlgFlowerEnd.Info);
                    ShowDialogFlowerEnd(dlgFlowerEnd);
                    break;
                case DialogFlowerMeetingQuest dlgFlowerMeetingQuest:
                    ShowDialogFlowerMeetingQuest(dlgFlowerMeetingQuest);
                    break;
                case DialogFlowerDrink dlgFlowerDrink:
                    // When the player did not choose to drink, this step is skipped without being
                    // shown: nextDialog becomes the NotDrink branch and the panel closes straight
                    // away.
                    if (isDrink == false)
                    {
                        nextDialog = dlgFlowerDrink.NotDrink;
                        Close();
                    }
                    else
                    {
                        ShowView(dlgFlowerDrink.Info);
                        ShowDialogFlowerDrink();
                    }
                    break;
                case DialogFlowerDrinkEnd dlgFlowerDrinkEnd:
                    ShowView(dlgFlowerDrinkEnd.Info);
                    ShowDialogFlowerDrinkEnd(dlgFlowerDrinkEnd);
                    break;
                case DialogFlowerFirst dlgFlowerFirst:
                    ShowView(dlgFlowerFirst.Info);
                    ShowDialogFlowerFirst(dlgFlowerFirst);
                    break;
                case DialogFlowerSecond dlgFlowerSecond:
                    ShowView(dlgFlowerSecond.Info);
                    ShowDialogFlowerSecond(dlgFlowerSecond);
                    break;
                case DialogFlowerThrid dlgFlowerThrid:
                    ShowView(dlgFlowerThrid.Info);
                    ShowDialogFlowerThrid(dlgFlowerThrid);
                    break;
            }
        }

        /// <summary>
        /// Renders one line of dialog. It resolves the speaker name, icon and layout, types the
        /// text with a tween, and arranges what happens when typing ends, when it is skipped, and
        /// when the panel closes.
        /// </summary>
        protected override void ShowView(DialogInfo info)
        {
            var playerExInfo = (characterItem.ExInfo as PlayerDateCharacterItem);
            var exInfo = (characterItem.GetInfoObject()?.ExInfo as DateCharacterExInfo);

            // When the Appearance info is not in the player's unlocked list, the icon comes from
            // the character's dynamic role shape default icon; once it is unlocked, the date
            // character's configured Appearance is used.
            string currIconName = !playerExInfo.UnLockInfo.Contains(DateCharacterInfoType.Appearance) ?
                Data.GetDynamicAttr(characterItem)?.GetRoleShapeObject()?.GetIconName(RoleShapeLocationType.Default) : exInfo.Info.Appearance;

            IsTextEnd = false;
            currDialogInfo = info;
            TextView2.DOKill(false);
            TextView.DOKill(false);
            ClearBtn();
            HyperlinkText TargetView = TextView;
            //动画播放过程可以被点击跳过
            string icon = "";
            // changeTxt is only filled from info.Text when empty. Close empties it, so each step
            // normally types its own text.
            if (changeTxt.Length <= 0)
            {
                changeTxt = info.Text;
            }
            DrinkItemImg.gameObject.SetActive(isDrink);
            if (isDrink)
            {
                TextureLoadHelper.SetSprite(DrinkItemImg, playerExInfo.GetDrinkItemObject().ResourcePath);
                DrinkItemTxt.text = playerExInfo.GetDrinkItemObject().Name;
            }
            RoleIcon.SetMode(ShapeIconViewType.Half, info.OwerType == DialogOwerType.Me);
            // The owner type picks the speaker. None hides the speaker layout, Me shows the
            // player, OtherPeople shows the date character, and any other value only marks the
            // text as finished.
            switch (info.OwerType)
            {
                case DialogOwerType.None:
                    Type1.SetActive(false);
                    break;
                case DialogOwerType.Me:
                    Type1.SetActive(true);
                    info.Ower = Data.dataCache.Data.PlayerName;
                    if (Data.dataCache.Data.Charater.GetInfoObject() != null)
                    {
                        var characterDynamic = Data.GetDynamicAttr(Data.dataCache.Data.Charater);
                        if (characterDynamic != null)
                        {
                            if (info.OwerIcon == null || info.OwerIcon.Length <= 0)
                            {
                                info.OwerIcon = characterDynamic.DialogIcon.GetValue(info.OwerIconType);
                            }
                        }
                    }
                    // If neither the dialog data nor the player's dynamic attributes supplied an
                    // icon, a fixed default icon name is used so the head image is never empty.
                    if (info.OwerIcon == null || info.OwerIcon.Length <= 0)
                    {
                        info.OwerIcon = "npc_005";
                    }
                    icon = ResHelper.GetNpcHalfImg(info.OwerIcon);
                    RoleIcon.gameObject.SetActive(true);
                    RoleIcon.SetData(Data.dataCache.Data.Charater.RoleShape);
                    break;
                case DialogOwerType.OtherPeople:
                    Type1.SetActive(true);
                    RoleShapeInfo roleShapeInfo = null;
                    // The shown name is the date character's configured Name once Name is
                    // unlocked, otherwise the owner's base name. A role shape is taken only when
                    // the step had no icon of its own and dynamic attributes exist.
                    if (info.GetOwerCharacterObject() != null)
                    {
                        var ower = info.GetOwerCharacterObject();
                        info.Ower = playerExInfo.UnLockInfo.Contains(DateCharacterInfoType.Name) ? exInfo.Info.Name : ower.BaseInfo.Name;
                        var characterDynamicAttr = Data.GetDynamicAttr(Data.GetPlayerCharacter(info.OwerCharacter));
                        if (characterDynamicAttr != null)
                        {
                            if (info.OwerIcon == null || info.OwerIcon.Length <= 0)
                            {
                                info.OwerIcon = characterDynamicAttr.DialogIcon.GetValue(info.OwerIconType);
                                roleShapeInfo = characterDynamicAttr.GetRoleShapeObject();
                            }
                        }
                    }
                    // The head image for another speaker always uses currIconName, whatever
                    // OwerIcon was resolved above.
                    icon = currIconName;
                    // Without a role shape from dynamic attributes, a minimal shape is built whose
                    // Default is currIconName, so the role icon still shows something.
                    if (roleShapeInfo == null)
                    {
                        roleShapeInfo = new RoleShapeInfo()
                        {
                            Default = currIconName
                        };
                    }
                    RoleIcon.gameObject.SetActive(true);
                    RoleIcon.SetData(roleShapeInfo);
                    break;
                default:
                    // Type1 is not touched here, so the layout below follows whatever state Type1
                    // already had.
                    IsTextEnd = true;
                    break;
            }
            TitleTxt.text = StringHelper.GetRyanTextLine(info.Ower);
            // Layout follows Type1's real active state. With a speaker, the head and icon are
            // drawn at full color. Without one, the character is shown dimmed to 0.3 grey behind
            // the main text.
            if (Type1.activeInHierarchy)
            {
                Type2.SetActive(false);
                TargetView = TextView;
                currOptionGp = OptionGp;
                TextureLoadHelper.SetSprite(HeadImg, icon);
                HeadImg.SetNativeSize();
                HeadImg.color = Color.white;
                RoleIcon.SetColorDefault();
            }
            else
            {
                if (characterItem != null)
                {
                    TextureLoadHelper.SetSprite(HeadImg, currIconName);
                    HeadImg.color = new Color(0.3f, 0.3f, 0.3f);
                    RoleIcon.SetColor(new Color(0.3f, 0.3f, 0.3f));
                }
                Type2.SetActive(true);
                TargetView = TextView2;
                currOptionGp = OptionGp2;
            }
            TargetView.text = "";
            // Dialogs with an event animation hide this panel through its CanvasGroup, play the
            // animation in CharactDialogEventPanel, and start typing only in that panel's
            // callback.
            if (info.GetEventAnimInfoObject() != null)
            {
                var cg = GetComponent<CanvasGroup>();
                cg.alpha = 0;
                cg.interactable = false;
                cg.blocksRaycasts = false;
                UIManager.Instance.Show(CharactDialogEventPanel.Name, new OpenParam()
                {
                    index = info.EndIndex,
                    CharactEventInfo = info.GetEventAnimInfoObject(),
                    callBack = delegate
                    {
                        cg.alpha = 1;
                        cg.interactable = true;
                        cg.blocksRaycasts = true;
                        var txt = SetTxt(changeTxt);
                        // Typing time scales with text length; for example, if GetAWordTime gave
                        // 0.05 seconds, a 40-character line would take 2 seconds.
                        TargetView.DOText(txt, GetAWordTime() * txt.Length).OnComplete(delegate
                        {
                            IsTextEnd = true;
                            if (IsAuto)
                            {
                                // In auto mode, any option button in either group means the player
                                // must choose, so auto mode is switched off; with no buttons, the
                                // panel closes after AutoWait.
                                if (OptionGp.childCount > 0 || OptionGp2.childCount > 0)
                                {
                                    IsAuto = false;
                                }
                                else
                                {
                                    DOVirtual.DelayedCall(AutoWait, delegate
                                    {
                                        Close();
                                    });
                                }
                            }
                        });
                        if (info.Eff != ViewEffType.None)
                        {
                            UIManager.Instance.PlayEff(info.Eff, false);
                        }
                    }
                });
                // This early return means the animation path assigns no TextEndCallback and adds
                // no tip handlers to closeCall for this step.
                return;
            }
            var txt2 = SetTxt(changeTxt);
            TargetView.DOText(txt2, GetAWordTime() * txt2.Length).OnComplete(delegate
            {
                IsTextEnd = true;
                if (IsAuto)
                {
                    if (OptionGp.childCount > 0 || OptionGp2.childCount > 0)
                    {
                        IsAuto = false;
                    }
                    else
                    {
                        DOVirtual.DelayedCall(AutoWait, delegate
                        {
                            Close();
                        });
                    }
                }
            });
            // Lets the base panel finish typing at once when invoked: the tween is killed, the
            // full text is written, and the same auto-mode check as normal completion is applied.
            TextEndCallback = delegate
            {
                TargetView.DOKill(false);
                TargetView.text = txt2;
                IsTextEnd = true;
                if (IsAuto)
                {
                    if (OptionGp.childCount > 0 || OptionGp2.childCount > 0)
                    {
                        IsAuto = false;
                    }
                    else
                    {
                        DOVirtual.DelayedCall(AutoWait, delegate
                        {
                            Close();
                        });
                    }
                }
            };
            if (info.Eff != ViewEffType.None)
            {
                UIManager.Instance.PlayEff(info.Eff, false);
            }
            //因为一些极为高明的原因，这里需要延迟处理
            closeCall += () =>
            {
                // When Close invokes closeCall, ViewTip goes to the log message and MsgTip to the
                // popup message, each only when not empty.
                if (info.ViewTip.Length > 0)
                {
                    TipMgr.ShowLogMsg(info.ViewTip);
                }
                if (info.MsgTip.Length > 0)
                {
                    TipMgr.ShowMsg(info.MsgTip);
                }
            };
        }

        /// <summary>
        /// Offers up to three talk topics. Topics come from stored dialog infos for this character
        /// whose FavorabilityLv is at or below the character's current favorability level, drawn by
        /// weight.
        /// </summary>
        private void ShowDialogFlowerMeetingStart(DialogFlowerMeetingStart dialogFlowerMeetingStart)
        {
            ShowView(dialogFlowerMeetingStart.Info);
            var characterDynamicExInfo = characterItem?.ExInfo as PlayerDateCharacterItem;
            var favorabilityLvInfo = characterItem.GetDateCharacterFavorabilityLvInfo();
            List<DateCharacterDialogInfo> infos = new List<DateCharacterDialogInfo>();
            if (characterDynamicExInfo != null && favorabilityLvInfo != null)
            {
                // If the character has no date extra info or no favorability level info, the list
                // stays empty and no topic buttons are made.
                List<DateCharacterDialogInfo> list = DataStorage.GetObjects<DateCharacterDialogInfo>().Where(o => o.Character.Equals(characterItem.Info) && o.FavorabilityLv <= favorabilityLvInfo.Lv).ToList();
                var weights = new List<int>();
                for (int i = 0; i < list.Count; i++)
                {
                    weights.Add(list[i].Weight);
                }
                if (weights.Count > 0)
                {
                    // The weights list has the same order as list, so every returned index maps
                    // straight back to a topic.
                    var indexs = MathfHelper.WeightRandom(weights, 3);
                    for (int i = 0; i < indexs.Count; i++)
                    {
                        infos.Add(list[indexs[i]]);
                    }
                }
            }
            for (int i = 0; i < infos.Count; i++)
            {
                DateCharacterDialogInfo info = infos[i];
                // Each topic button stores its topic in currInfo before closing, which the
                // following interest check depends on.
                Button button = Instantiate(OptionBtn, currOptionGp);
                button.GetComponentInChildren<Text>().text = StringHelper.GetRyanTextLine(info.Title);
                Listeners += button.AsRexListener().Subscribe(_ =>
                {
                    nextDialog = info.GetDialogObject();
                    currInfo = info;
                    Close();
                });
            }

            // On timeout one shown topic is picked uniformly at random; if there were none, the
            // timer ends without moving the talk on.
            if (dialogFlowerMeetingStart.Time > 0)
            {
                TimerObj.SetActive(true);
                StartCoroutine(SetTimer(dialogFlowerMeetingStart.Time, () =>
                {
                    if (infos.Count > 0)
                    {
                        var dialogInfo = infos[Random.Range(0, infos.Count)];
                        nextDialog = dialogInfo.GetDialogObject();
                        currInfo = dialogInfo;
                        Close();
                    }
                }));
            }
        }

        /// <summary>
        /// Decides whether the character liked the chosen topic and sets nextDialog to a weighted
        /// pick from the Interest or Unconcern list. It creates no buttons.
        /// </summary>
        private void ShowDialogFlowerCheckInterest()
        {
            if (currInfo == null)
            {
                nextDialog = null;
                return;
            }
            // Random.Range with ints excludes the upper bound, so prob is 0 to 9999. For example,
            // InterestProb 2500 matches the values 0 through 2500, which is 2501 of the 10000
            // outcomes.
            int prob = Random.Range(0, 10000);
            if (prob <= currInfo.InterestProb)
            {
                List<int> interestWeight = new List<int>();
                // If the chosen list is empty, nextDialog is left as it was.
                for (int i = 0; i < currInfo.Interest.Count; i++)
                {
                    interestWeight.Add(currInfo.Interest[i].Weight);
                }
                if (interestWeight.Count > 0)
                {
                    var index = MathfHelper.WeightRandom(interestWeight, 1);
                    var dialog = currInfo.Interest[index[0]].GetDialogObject();
                    nextDialog = dialog;
                }
            }
            else
            {
                List<int> unConcernWeight = new List<int>();
                for (int i = 0; i < currInfo.Unconcern.Count; i++)
                {
                    unConcernWeight.Add(currInfo.Unconcern[i].Weight);
                }
                if (unConcernWeight.Count > 0)
                {
                    var index = MathfHelper.WeightRandom(unConcernWeight, 1);
                    var dialog = currInfo.Unconcern[index[0]].GetDialogObject();
                    nextDialog = dialog;
                }
            }
        }

        /// <summary>
        /// Shows quest answer buttons. Each button records whether its answer is marked true and
        /// moves to that answer's dialog.
        /// </summary>
        private void ShowDialogFlowerMeetingQuest(DialogFlowerMeetingQuest dialogFlowerMeetingQuest)
        {
            ShowView(dialogFlowerMeetingQuest.Info);
            if (dialogFlowerMeetingQuest.Options.Count > 0)
            {
                for (int i = 0; i < dialogFlowerMeetingQuest.Options.Count; i++)
                {
                    DialogQuestSwichInfo optionInfo = dialogFlowerMeetingQuest.Options[i];
                    string option = optionInfo.TextOption;
                    var dialog = optionInfo.GetOptionObject();
                    // Answers leading to a sect branch tag are shown only when the tag's sect
                    // matches the player's current sect, so fewer buttons than Options can appear.
                    if (dialog is DialoogSectBranchTag && !(dialog as DialoogSectBranchTag).Sect.Equals(Data.dataCache.Data.Charater.CurSect))
                    {
                        continue;
                    }
                    Button button = Instantiate(OptionBtn, currOptionGp);
                    button.GetComponentInChildren<Text>().text = StringHelper.GetRyanTextLine(option);
                    Listeners += button.AsRexListener().Subscribe(_ =>
                    {
                        nextDialog = dialog;
                        isQuestTrue = optionInfo.IsTrue;
                        Close();
                    });
                }
                if (dialogFlowerMeetingQuest.Time > 0)
                {
                    TimerObj.SetActive(true);
                    var dialogInfos = dialogFlowerMeetingQuest.Options;
                    // Timing out does not pick a shown answer; it follows EndOption and takes
                    // EndOption's IsTrue.
                    StartCoroutine(SetTimer(dialogFlowerMeetingQuest.Time, () =>
                    {
                        if (dialogInfos.Count > 0)
                        {
                            nextDialog = dialogFlowerMeetingQuest.EndOption.GetOptionObject();
                            isQuestTrue = dialogFlowerMeetingQuest.EndOption.IsTrue;
                            Close();
                        }
                    }));
                }
            }
        }

        /// <summary>
        /// Picks what follows an end step and reports the flower gain to the server. nextDialog is
        /// set right away, while the server reply later replaces characterItem.ExInfo.
        /// </summary>
        private void ShowDialogFlowerEnd(DialogFlowerEnd dialogFlowerEnd)
        {
            var exInfo = (characterItem.GetInfoObject().ExInfo as DateCharacterExInfo);
            var favorabilityLvInfo = characterItem.GetDateCharacterFavorabilityLvInfo();
            if (isDrink == true)
            {
                nextDialog = exInfo.GetDrinkOnEndObject();
            }
            else
            {
                // Without drinking, the game dialog repeats while Count is below 3, then the
                // favorability level's end dialog follows. With Count starting at 1, that gives
                // two repeats before the end dialog.
                if (Count < 3)
                {
                    Count++;
                    nextDialog = favorabilityLvInfo?.GetGameDialogObject();
                }
                else
                {
                    nextDialog = favorabilityLvInfo?.GetOnEndDialogObject();
                }
            }
            Get<CoreModelSender>().SendRoleFlowerAdd(new RoleFlowerAdd
            {
                Character = characterItem.Info,
                UnLockInfo = dialogFlowerEnd.UnLockInfo,
                AddNum = dialogFlowerEnd.AddNum,
            }).OnResult(o =>
            {
                characterItem.ExInfo = o.exItem;
            });
        }

        /// <summary>
        /// Draws one drink action by weight from the OnTrue or OnFalse set, chosen by isQuestTrue.
        /// It sends that action to the server and follows its dialog.
        /// </summary>
        private void ShowDialogFlowerDrink()
        {
            var exInfo = (characterItem.GetInfoObject().ExInfo as DateCharacterExInfo);
            List<int> weights = new List<int>();
            List<DialogBase> dialogList = new List<DialogBase>();
            List<FlowerDrinkActionType> drinkActionTypes = new List<FlowerDrinkActionType>();
            if (isQuestTrue == true)
            {
                // The three lists are filled in step, so one weighted index selects the matching
                // weight, dialog and action type; enum values other than these three add nothing.
                foreach (var item in Enums.GetValues<FlowerDrinkActionType>())
                {
                    switch (item)
                    {
                        case FlowerDrinkActionType.Toothful:
                            weights.Add(exInfo.OnTrue.Toothful.Weight);
                            dialogList.Add(exInfo.OnTrue.Toothful.GetDialogObject());
                            drinkActionTypes.Add(item);
                            break;
                        case FlowerDrinkActionType.Gulp:
                            weights.Add(exInfo.OnTrue.Gulp.Weight);
                            dialogList.Add(exInfo.OnTrue.Gulp.GetDialogObject());
                            drinkActionTypes.Add(item);
                            break;
                        case FlowerDrinkActionType.ACup:
                            weights.Add(exInfo.OnTrue.ACup.Weight);
                            dialogList.Add(exInfo.OnTrue.ACup.GetDialogObject());
                            drinkActionTypes.Add(item);
                            break;
                    }
                }
            }
            else
            {
                foreach (var item in Enums.GetValues<FlowerDrinkActionType>())
                {
                    switch (item)
                    {
                        case FlowerDrinkActionType.Toothful:
                            weights.Add(exInfo.OnFalse.Toothful.Weight);
                            dialogList.Add(exInfo.OnFalse.Toothful.GetDialogObject());
                            drinkActionTypes.Add(item);
                            break;
                        case FlowerDrinkActionType.Gulp:
                            weights.Add(exInfo.OnFalse.Gulp.Weight);
                            dialogList.Add(exInfo.OnFalse.Gulp.GetDialogObject());
                            drinkActionTypes.Add(item);
                            break;
                        case FlowerDrinkActionType.ACup:
                            weights.Add(exInfo.OnFalse.ACup.Weight);
                            dialogList.Add(exInfo.OnFalse.ACup.GetDialogObject());
                            drinkActionTypes.Add(item);
                            break;
                    }
                }
            }
            // Only when at least one action was collected is a dialog chosen and the drink
            // reported.
            if (weights.Count > 0)
            {
                int index = MathfHelper.WeightRandom(weights, 1)[0];
                nextDialog = dialogList[index];
                Get<CoreModelSender>().SendRoleFlowerDrinkAdd(new RoleFlowerDrinkAdd
                {
                    Character = characterItem.Info,
                    AddType = drinkActionTypes[index],
                });
            }
        }

        /// <summary>
        /// Repeats the game dialog while Count is below 3 and the player's drink count is still
        /// below the configured end value; otherwise it follows the step's over dialog.
        /// </summary>
        private void ShowDialogFlowerDrinkEnd(DialogFlowerDrinkEnd dialogFlowerDrinkEnd)
        {
            var exInfo = (characterItem.GetInfoObject().ExInfo as DateCharacterExInfo);
            var characterDynamicExInfo = characterItem?.ExInfo as PlayerDateCharacterItem;
            var favorabilityLvInfo = characterItem.GetDateCharacterFavorabilityLvInfo();
            if (Count < 3 && characterDynamicExInfo.DrinkNum < exInfo.DrinkNum.End)
            {
                Count++;
                nextDialog = favorabilityLvInfo?.GetGameDialogObject();
            }
            else
            {
                nextDialog = dialogFlowerDrinkEnd.GetOnOverObject();
            }
        }

        /// <summary>
        /// Resets the meeting state, then offers a talk button and a run button. The game dialog is
        /// resolved now from the current favorability level, before any button is pressed.
        /// </summary>
        private void ShowDialogFlowerFirst(DialogFlowerFirst dialogFlowerFirst)
        {
            isDrink = false;
            Count = 1;
            var favorabilityLvInfo = characterItem.GetDateCharacterFavorabilityLvInfo();
            var dialog = favorabilityLvInfo?.GetGameDialogObject();
            var str = dialogFlowerFirst.TalkTitle;
            Button button = Instantiate(OptionBtn, currOptionGp);
            button.GetComponentInChildren<Text>().text = StringHelper.GetRyanTextLine(str);
            Listeners += button.AsRexListener().Subscribe(_ =>
            {
                // The next step opens only after the server confirms the meeting start, and the
                // reply's ExInfo replaces the character's before moving on.
                var starFuture = Get<CoreModelSender>().SendRoleFlowerMeetStart(new RoleFlowerMeetStart
                {
                    Character = characterItem.Info,
                    IsDrink = false,
                });
                starFuture.OnResult(o =>
                {
                    characterItem.ExInfo = o.exItem;
                    nextDialog = dialog;
                    isDrink = false;
                    Close();
                });
            });
            // The run option comes from the step's RunTitle and RunDialog, and AddDialogBtn
            // receives the fixed key given here.
            AddDialogBtn(dialogFlowerFirst.RunTitle, dialogFlowerFirst.RunDialog, "DH_AN");
        }

        /// <summary>
        /// Behaves the same as the First step, with its own titles and run dialog.
        /// </summary>
        private void ShowDialogFlowerSecond(DialogFlowerSecond dialogFlowerSecond)
        {
            isDrink = false;
            Count = 1;
            var favorabilityLvInfo = characterItem.GetDateCharacterFavorabilityLvInfo();
            var dialog = favorabilityLvInfo?.GetGameDialogObject();
            var str = dialogFlowerSecond.TalkTitle;
            Button button = Instantiate(OptionBtn, currOptionGp);
            button.GetComponentInChildren<Text>().text = StringHelper.GetRyanTextLine(str);
            Listeners += button.AsRexListener().Subscribe(_ =>
            {
                var starFuture = Get<CoreModelSender>().SendRoleFlowerMeetStart(new RoleFlowerMeetStart
                {
                    Character = characterItem.Info,
                    IsDrink = false,
                });
                starFuture.OnResult(o =>
                {
                    characterItem.ExInfo = o.exItem;
                    nextDialog = dialog;
                    isDrink = false;
                    Close();
                });
            });
            AddDialogBtn(dialogFlowerSecond.RunTitle, dialogFlowerSecond.RunDialog, "DH_AN");
        }

        /// <summary>
        /// Like the First step, but adds a second button named after the player's drink item, which
        /// starts the meeting with drinking and sets isDrink.
        /// </summary>
        private void ShowDialogFlowerThrid(DialogFlowerThrid dialogFlowerThrid)
        {
            isDrink = false;
            Count = 1;
            var favorabilityLvInfo = characterItem.GetDateCharacterFavorabilityLvInfo();
            var dialog = favorabilityLvInfo?.GetGameDialogObject();
            var str = dialogFlowerThrid.TalkTitle;
            Button button = Instantiate(OptionBtn, currOptionGp);
            button.GetComponentInChildren<Text>().text = StringHelper.GetRyanTextLine(str);
            Listeners += button.AsRexListener().Subscribe(_ =>
            {
                var starFuture = Get<CoreModelSender>().SendRoleFlowerMeetStart(new RoleFlowerMeetStart
                {
                    Character = characterItem.Info,
                    IsDrink = false,
                });
                starFuture.OnResult(o =>
                {
                    characterItem.ExInfo = o.exItem;
                    nextDialog = dialog;
                    isDrink = false;
                    Close();
                });
            });
            // The drink button's label is read from the current ExInfo at show time.
            str = (characterItem.ExInfo as PlayerDateCharacterItem).GetDrinkItemObject().Name;
            button = Instantiate(OptionBtn, currOptionGp);
            button.GetComponentInChildren<Text>().text = StringHelper.GetRyanTextLine(str);
            Listeners += button.AsRexListener().Subscribe(_ =>
            {
                var starFuture = Get<CoreModelSender>().SendRoleFlowerMeetStart(new RoleFlowerMeetStart
                {
                    Character = characterItem.Info,
                    IsDrink = true,
                });
                starFuture.OnResult(o =>
                {
                    characterItem.ExInfo = o.exItem;
                    nextDialog = dialog;
                    isDrink = true;
                    Close();
                });
            });
            AddDialogBtn(dialogFlowerThrid.RunTitle, dialogFlowerThrid.RunDialog, "DH_AN");
        }


        /// <summary>
        /// Counts down once per second, showing time, time-1 and so on down to 0, and runs callback
        /// after the last wait. Close can stop it before the callback through StopAllCoroutines.
        /// </summary>
        private IEnumerator SetTimer(int time, UnityEngine.Events.UnityAction callback)
        {
            // The loop runs time+1 times; for example, time 3 shows 3, 2, 1, 0 and calls back
            // after about 4 seconds.
            for (int i = 0; i <= time; i++)
            {
                TimerTxt.text = (time - i).ToString();
                yield return new WaitForSeconds(1);
            }
            callback?.Invoke();
        }
    }
}
