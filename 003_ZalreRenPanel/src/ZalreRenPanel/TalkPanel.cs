/*
 * Runs a story dialogue panel that shows one dialogue step at a time, in one of two modes: a
 * portrait view with speaker name and typed text, or a full-screen black text card. Open rejects
 * empty parameters, resets portraits unless a talk is already running, and starts a timer for the
 * dialogue ids in logPointKeys; then the base class drives the sequence. ShowDialog switches on
 * the type of currDialog, sets nextDialog, and picks ShowView, ShowBlackView, a treasure-map
 * picture, or a Close that hands off to a fight or another panel. Root and BlackDialog are always
 * toggled opposite to each other. Close sends the elapsed time to the server once nextDialog is
 * null.
 */
namespace ZalreRenPanel
{
    using System;
    using System.Linq;
    using DG.Tweening;
    using UnityEngine;
    using UnityEngine.UI;
    using Melvitor.UnityRex;
    using Melvitor;
    using ZalreRen;
    using ZalreRen.Models.CityModel;
    using ZalreRen.Models.CoreModels;
    using ZalreRen.Models.ViewModels;
    using ZalreRen.ClientHelper;

    public class TalkPanel : TalkPanelBase
    {
        public static string Name = "Panel_Talk";

        /// <summary>
        /// Shows the picture from DialogInfo.Pic; when a dialog has no picture it is hidden by
        /// setting its colour to clear rather than being deactivated.
        /// </summary>
        public Image OtherImg;

        public Button SpeedBtn;
        public Text SpeedBtnTxt;

        public CanvasGroup Title;
        public CanvasGroup Title_R;
        public CanvasGroup Root;


        /// <summary>
        /// pic holds the treasure-map image; picActive is the image that zooms in when a black card
        /// starts.
        /// </summary>
        public GameObject pic;
        public GameObject picActive;
        public HyperlinkText TextView;

        public Transform OptionGp;

        public CanvasGroup Role_L;
        public RoleShapeIconView RoleIcon;

        public CanvasGroup Role_R;
        public RoleShapeIconView RoleIcon_R;

        /// <summary>
        /// Full-screen text card; its visibility is always set opposite to Root's, by ShowView and
        /// ShowBlackView.
        /// </summary>
        public CanvasGroup BlackDialog;
        public Text BlackDialogTxt;

        [Range(0, 1)]
        public float IconUnActiveAlpha = 0.4f;
        /// <summary>
        /// Tint applied to the portrait on the side that is not speaking, if that side is visible.
        /// </summary>
        public Color IconUnActiveColor = new Color(0.5f, 0.5f, 0.5f);

        /// <summary>
        /// Typing-speed multipliers; Data.curTalkSpeedIndex indexes into this array, and
        /// GetAWordTime divides the base per-word time by the chosen entry.
        /// </summary>
        public int[] Speeds = new int[] { 1 };
        /// <summary>
        /// Looks up the Text under the left title canvas group on every access; TitleTxt_R does the
        /// same for the right title.
        /// </summary>
        protected Text TitleTxt
        {
            get { return this.Title.GetComponentInChildren<Text>(); }
        }

        protected Text TitleTxt_R
        {
            get { return this.Title_R.GetComponentInChildren<Text>(); }
        }

        /// <summary>
        /// Write-only: stores the index in Data and refreshes the speed button label immediately.
        /// </summary>
        public int SpeedIndex
        {
            set
            {
                Data.curTalkSpeedIndex = value;
                UpdateSpeedBtnDisplay();
            }
        }

        // 对话写日志
        string[] logPointKeys = new string[] { "main3-1.jeidian31002", "main3-1-1.jeidian31105", "main3-1-2.jeidian31202", "main3-1-4.jeidian31406", "main4-1-0.jeidian41002" };
        /// <summary>
        /// An empty Key means no timed dialogue is in progress; Close checks the key's length
        /// before it sends a log.
        /// </summary>
        TalkPointLog currTalkPointLog = new TalkPointLog() { Key = "" };

        /// <summary>
        /// Sprite 1 of AutoSpr marks auto-play on and sprite 0 marks it off.
        /// </summary>
        protected override bool IsAuto
        {
            get { return _isAuto; }
            set
            {
                _isAuto = value;
                AutoBtn.transform.GetChild(0).GetComponent<Image>().sprite = value ? AutoSpr[1] : AutoSpr[0];
            }
        }

        /// <summary>
        /// Reads Data.IsAuto rather than the _isAuto field, so the icon follows the stored setting.
        /// </summary>
        protected override void SetAutoBtnTxt()
        {
            AutoBtn.transform.GetChild(0).GetComponent<Image>().sprite = Data.IsAuto ? AutoSpr[1] : AutoSpr[0];
        }

        protected override void Start()
        {
            // The panel name is assigned before base.Start is called.
            NAME = Name;
            base.Start();
            SkipBtn.gameObject.SetActive(false);
        }

        public override void AddListeners()
        {
            base.AddListeners();

            Listeners += BlackDialog.GetComponent<Button>().AsRexListener().Subscribe(
                _ =>
                {
                    // Clicks are ignored while ClickMask is not interactable; OnClickBlackDialog
                    // clears it for its 0.5 s fade, so repeated clicks during that time do
                    // nothing.
                    if (!ClickMask.interactable)
                        return;

                    OnClickBlackDialog();
                });

            Listeners += SpeedBtn.AsRexListener().Subscribe(
                    _ =>
                    {
                        // Steps through the speeds and wraps around: with three entries, index 2
                        // becomes (2 + 1) % 3 = 0.
                        Data.SpeedIndex = (Data.curTalkSpeedIndex + 1) % Speeds.Length;
                        UpdateSpeedBtnDisplay();
                    });
        }

        public override void Open(OpenParam openParam = null)
        {
            // Without a parameter or a first dialog there is nothing to show, so the panel closes
            // at once.
            if (openParam == null || openParam.dialogBase == null)
            {
                Close();
                return;
            }

            // Text clicks stay off by default; only DialogChallengeRewardShow turns them back on.
            TextView.raycastTarget = false;

            curTextView = TextView;
            currOptionGp = OptionGp;
            pic.gameObject.SetActive(false);

            // Portraits and option buttons are cleared only when no talk is running, so a dialogue
            // opened during a talk keeps the current portraits.
            if (!MapManager.Instance.IsOnTalk)
            {
                ClearIcons();
                ClearBtn();
                UpdateSpeedBtnDisplay();
            }

            RoleIcon.SetMode(ShapeIconViewType.Half);
            RoleIcon_R.SetMode(ShapeIconViewType.Half);

            // Only the dialogue ids listed in logPointKeys are timed; their start time is kept
            // until the chain ends in Close.
            var dataId = DataStorage.GetDataId(openParam.dialogBase);
            if (logPointKeys.Contains(dataId))
            {
                currTalkPointLog.Key = dataId;
                currTalkPointLog.StartTime = System.DateTime.Now;
            }

            base.Open(openParam);
        }

        public override void Close()
        {
            pic.gameObject.SetActive(false);

            base.Close();

            // Logging waits until nextDialog is null, so a Close in the middle of a chain does not
            // send it; clearing Key afterwards keeps the same run from being sent twice.
            if (nextDialog == null && currTalkPointLog.Key.Length > 0)
            {
                currTalkPointLog.EndTime = DateTime.Now;
                AddServerStateLog();
                currTalkPointLog.Key = "";
            }
        }

        private void AddServerStateLog()
        {
            // The duration is cut to whole seconds: a run of 12.8 s is reported as 12.
            var useTime = (int)(currTalkPointLog.EndTime - currTalkPointLog.StartTime).TotalSeconds;
            SendMsgHelper.SendServerStateLog(ZalreRen.Models.CoreModels.ServerStateLogType.StoryLine, currTalkPointLog.Key, useTime, 0, 0, 0, 0, 0);
        }

        protected override void NextDialog()
        {
            // Hyperlink handlers on the current text are removed before the next dialog sets up
            // its own.
            TextView.RemoveListeners();
            base.NextDialog();
        }

        protected override void ShowDialog()
        {
            base.ShowDialog();

            // The base class runs first; then the concrete dialog type chooses the following
            // dialog and the view. Types that match no case get only the base behaviour.
            switch (currDialog)
            {
                // The start card keeps a clear backdrop and zooms picActive from 1.3 to 1 over 0.5
                // s; the item and end cards below use a black backdrop and hide picActive.
                case BlackDialogStart d:
                    nextDialog = d.Next;
                    ShowBlackView(d.Info);
                    BlackDialog.GetComponent<Image>().color = Color.clear;
                    picActive.gameObject.SetActive(true);
                    picActive.transform.localScale = new Vector3(1.3f, 1.3f, 1f);
                    picActive.transform.DOScale(new Vector3(1f, 1f, 1f), 0.5f);
                    break;
                case BlackDialogItem d:
                    BlackDialog.GetComponent<Image>().color = Color.black;
                    picActive.gameObject.SetActive(false);
                    nextDialog = d.Next;
                    ShowBlackView(d.Info);
                    break;
                case BlackDialogEnd d:
                    BlackDialog.GetComponent<Image>().color = Color.black;
                    picActive.gameObject.SetActive(false);
                    nextDialog = d.Next;
                    ShowBlackView(d.Info);
                    break;
                case BlackDialogEndAndMainNext d:
                    BlackDialog.GetComponent<Image>().color = Color.black;
                    picActive.gameObject.SetActive(false);
                    nextDialog = d.Next;
                    ShowBlackView(d.Info);
                    break;
                case DialogChallengeRewardShow d:
                    nextDialog = d.Next;
                    // Makes the text receive clicks for this reward dialog; Open resets it to
                    // false.
                    TextView.raycastTarget = true;
                    changeTxt = ShowDialogChallenRewardReplace(d);
                    ShowView(d.Info);
                    break;
                case TreasureMapInfo d:
                    ShowView(d.Info);
                    ShowDialogTreasureMap(d);
                    nextDialog = d.Next;
                    break;
                case DialogPlayChallenge d:
                    ShowDialogPlayChallenge(d);
                    ShowView(d.Info);
                    break;
                case ChallenLevelReplace d:
                    // The chain stops here; further choices come from ShowDialogSwitchEx with
                    // AtPresentOver.
                    nextDialog = null;
                    changeTxt = ShowDialogChallenLevelReplace(d);
                    ShowView(d.Info);
                    ShowDialogSwitchEx(d.AtPresentOver);
                    break;
                case ChallenApplyReplace d:
                    nextDialog = null;
                    changeTxt = ShowDialogChallenApplyReplace(d);
                    ShowView(d.Info);
                    // Adds two option buttons taken from the linked PlayChallenge, each with the
                    // "DH_AN" argument.
                    AddDialogBtn(d.PlayChallenge.TextOption1, d.PlayChallenge.Option1, "DH_AN");
                    AddDialogBtn(d.PlayChallenge.TextOption2, d.PlayChallenge.Option2, "DH_AN");
                    ShowSelectDialogBtn(false);
                    break;
                case OpenChallenge d:
                    // nextDialog is cleared before Close, so the timing log, if one is active, is
                    // sent before the fight starts.
                    nextDialog = null;
                    Close();
                    ShowDialogChallengeFight(d);
                    break;
                case DialogChallenGetRewardForWeek d:
                    nextDialog = null;
                    Close();
                    ShowDialogChallengeRewardForWeek(d);
                    break;
                case DialogChallenWinResult d:
                {
                    nextDialog = d.Next;
                    ShowView(d.Info);
                    // Reports a win for the city; the follow-up fight starts only when the request
                    // returns a result, and errors are ignored.
                    this.Get<CityModelSender>().SendChallengeChallenges(new ChallengeChallenges()
                    {
                        City = d.City,
                        IsWin = true,
                    }).OnResult(o =>
                    {
                        ContinuousChallengeFight(d);
                    }).OnError(o =>
                    {
                    });
                    break;
                }

                case DialogChallenLostResult d:
                {
                    nextDialog = d.Next;
                    ShowView(d.Info);
                    // A loss is reported after a 0.5 s delay, and its result is not handled.
                    DOVirtual.DelayedCall(0.5f, () =>
                    {
                        this.Get<CityModelSender>().SendChallengeChallenges(new ChallengeChallenges()
                        {
                            City = d.City,
                            IsWin = false,
                        });
                    });
                    break;
                }

                case DialogChallengeExplain d:
                    nextDialog = d.Next;
                    ShowView(d.Info);
                    break;

                case DialogChangeChallen d:
                {
                    // Finds the city whose Info equals d.City and uses its challenge dialog as the
                    // next step; Close then proceeds with that dialog.
                    var dialog = Data.dataCache.Data.Citys.Where(o => o.Info.Equals(d.City)).FirstOrDefault()
                        .GetCityChallengeInfo().GetDialogTxtObject();
                    nextDialog = dialog;
                    Close();
                    break;
                }

                case DialogGoTimberPile d:
                    // At the cap the chain moves to OnCountMax; for example, with a maximum of 5
                    // and a count of 5 no fight starts. Below the cap the city level's TimberPile
                    // fight starts, and fb is null when the city has no level info.
                    if (Data.dataCache.Data.TimberPileCount >= GameConfigInfo.Default.TimberPileCountMax)
                    {
                        nextDialog = d.OnCountMax;
                    }
                    else
                    {
                        nextDialog = null;
                        var fb = Data.GetCityData(d.City).GetLvInfo()?.TimberPile;
                        Data.Fight.OnChallengeFb(fb);
                    }
                    Close();
                    break;
                case DialogShowStudyAchievement d:
                {
                    nextDialog = null;
                    // Opens the achievement panel for d.GroupId and ends the dialogue.
                    UIManager.Instance.Show(StudyAchievementPanel.Name, new OpenParam() { index = d.GroupId });
                    Close();
                    break;
                }
            }
        }

        /// <summary>
        /// Portrait mode: hides the black card, shows Root, then lets the base class show the text
        /// before the picture, portraits and speaker title are filled in.
        /// </summary>
        protected override void ShowView(DialogInfo info)
        {
            curTextView = TextView;
            currOptionGp = OptionGp;

            BlackDialog.DOKill();
            BlackDialog.alpha = 0;
            BlackDialog.interactable = false;
            BlackDialog.blocksRaycasts = false;

            TextView.DOKill();
            Root.alpha = 1;
            Root.interactable = true;
            Root.blocksRaycasts = true;
            curTextView.gameObject.SetActive(true);

            base.ShowView(info);

            // A null or empty Pic hides the picture.
            if (info.Pic != null && info.Pic.Length > 0)
            {
                TextureLoadHelper.SetSprite(OtherImg, info.Pic);
            }
            else
            {
                OtherImg.color = Color.clear;
            }

            if (info.IsClearLastRole)
            {
                ClearIcons();
            }

            // IsRight chooses the portrait side; the second argument is true only when the player
            // is speaking.
            if (info.IsRight)
            {
                RoleIcon_R.SetMode(ShapeIconViewType.Half, info.OwerType == DialogOwerType.Me);
            }
            else
            {
                RoleIcon.SetMode(ShapeIconViewType.Half, info.OwerType == DialogOwerType.Me);
            }

            // The speaker is resolved from OwerType; Me always shows the player's name and uses
            // the given icon or else the player's RoleShape.
            switch (info.OwerType)
            {
                case DialogOwerType.Me:
                    info.Ower = Data.dataCache.Data.PlayerName;
                    if (info.OwerIcon != null && info.OwerIcon.Length > 0)
                    {
                        SetIcon(info.OwerIcon, info.IsRight);
                    }
                    else
                    {
                        SetIcon(Data.dataCache.Data.Charater.RoleShape, info.IsRight);
                    }
                    break;
                case DialogOwerType.OtherPeople:
                    {
                        // For other speakers, a missing name comes from the character's BaseInfo.
                        // Attributes are taken from the player's copy of the character first and
                        // then from the base character. A missing icon is read from the attributes
                        // by OwerIconType, with the RoleShape kept as a fallback.
                        RoleShapeInfo roleShape = null;
                        if (info.GetOwerCharacterObject() != null)
                        {
                            var chara = info.GetOwerCharacterObject();

                            if (info.Ower == null || info.Ower.Length <= 0)
                            {
                                info.Ower = chara.BaseInfo.Name;
                            }

                            var attr = Data.GetDynamicAttr(Data.GetPlayerCharacter(info.OwerCharacter));
                            if (attr == null)
                                attr = Data.GetDynamicAttr(info.GetOwerCharacterObject());

                            if (attr != null)
                            {
                                if (info.OwerIcon == null || info.OwerIcon.Length <= 0)
                                {
                                    // This writes into info, so showing the same info again finds
                                    // OwerIcon set and skips this lookup.
                                    info.OwerIcon = attr.DialogIcon.GetValue(info.OwerIconType);
                                    roleShape = attr.GetRoleShapeObject();
                                }
                            }
                        }

                        if (info.OwerIcon != null && info.OwerIcon.Length > 0)
                        {
                            SetIcon(info.OwerIcon, info.IsRight);
                        }
                        else
                        {
                            SetIcon(roleShape, info.IsRight);
                        }
                        break;
                    }
                case DialogOwerType.None:
                    break;

                default:
                    // For an unknown speaker type no portrait is set and the text is marked
                    // finished.
                    IsTextEnd = true;
                    break;
            }

            // Only the title on the speaking side is rewritten; the other side's text stays as it
            // was.
            if (info.IsRight)
            {
                TitleTxt_R.text = StringHelper.GetRyanTextLine(info.Ower);
            }
            else
            {
                TitleTxt.text = StringHelper.GetRyanTextLine(info.Ower);
            }
        }

        /// <summary>
        /// Card mode, the opposite of ShowView: the card is shown, Root is hidden, and the text is
        /// marked finished at once, since it fades in instead of being typed.
        /// </summary>
        protected void ShowBlackView(DialogInfo info)
        {
            BlackDialog.alpha = 1;
            BlackDialog.interactable = true;
            BlackDialog.blocksRaycasts = true;
            IsTextEnd = true;
            SetAutoBtnTxt();
            currDialogInfo = info;

            TextView.DOKill();
            Root.alpha = 0;
            Root.interactable = false;
            Root.blocksRaycasts = false;

            BlackDialogTxt.DOKill();
            // The whole panel's canvas group is made visible again, because OnClickBlackDialog
            // sets its alpha to 0 after a BlackDialogEnd.
            var cgroup = GetComponent<CanvasGroup>();
            cgroup.alpha = 1;
            cgroup.interactable = true;
            cgroup.blocksRaycasts = true;
            ClickMask.interactable = true;

            if (!isClick)
            {
                ClearBtn();
                isClick = false;
            }

            if (info.Pic != null && info.Pic.Length > 0)
            {
                TextureLoadHelper.SetSprite(OtherImg, info.Pic);
            }
            else
            {
                OtherImg.color = Color.clear;
            }

            // With an event animation the panel hides itself and opens CharactDialogEventPanel;
            // the card text and the effect appear only in that panel's callback.
            if (info.GetEventAnimInfoObject() != null)
            {
                gameObject.SetActive(false);
                UIManager.Instance.Show(CharactDialogEventPanel.Name, new OpenParam()
                {
                    index = info.EndIndex,
                    CharactEventInfo = info.GetEventAnimInfoObject(),
                    callBack = () =>
                    {
                        gameObject.SetActive(true);
                        var dialogtxt = BlackDialogTxt;
                        // "{playerName}" in the text is replaced with the player's name before it
                        // is shown.
                        var txt = StringHelper.GetRyanTextLine(info.Text.Replace("{playerName}", Data.dataCache.Data.PlayerName));
                        dialogtxt.text = txt;
                        // Sets alpha to 0 at once so the 1 s fade always starts from invisible.
                        dialogtxt.DOFade(0, 0);
                        dialogtxt.DOFade(1, 1);
                        if (info.Eff != ViewEffType.None)
                        {
                            UIManager.Instance.PlayEff(info.Eff, callback: null);
                        }
                    }
                });
            }
            else
            {
                var dialogtxt = BlackDialogTxt;
                var txt = StringHelper.GetRyanTextLine(info.Text.Replace("{playerName}", Data.dataCache.Data.PlayerName));
                dialogtxt.text = txt;
                dialogtxt.DOFade(0, 0);
                dialogtxt
                    .DOFade(1, 1);
                if (info.Eff != ViewEffType.None)
                {
                    UIManager.Instance.PlayEff(info.Eff, callback: null);
                }

                // Tips are added to closeCall and shown only when the panel closes; this happens
                // only in the branch without an event animation.
                closeCall += () =>
                {
                    if (info.ViewTip.Length > 0)
                    {
                        TipMgr.ShowLogMsg(info.ViewTip);
                    }

                    if (info.MsgTip.Length > 0)
                    {
                        TipMgr.ShowMsg(info.MsgTip);
                    }
                };

                // Cards marked IsClose close themselves 0.1 s later.
                if (info.IsClose)
                {
                    DOVirtual.DelayedCall(0.1f, () =>
                    {
                        Close();
                    });
                }
            }
        }

        /// <summary>
        /// Hides the portrait view and shows the map picture from the dialog's Pic.
        /// </summary>
        protected void ShowDialogTreasureMap(TreasureMapInfo treasureMapInfo)
        {
            Root.alpha = 0;
            Root.interactable = false;
            Root.blocksRaycasts = false;

            pic.gameObject.SetActive(true);
            TextureLoadHelper.SetSprite(pic.GetComponent<Image>(), treasureMapInfo.Info.Pic);
        }

        /// <summary>
        /// Locks clicks, fades the card text, and zooms picActive back out to 1.3 over 0.5 s. After
        /// 0.5 s it unlocks and closes; an end card also hides the whole panel first.
        /// </summary>
        protected void OnClickBlackDialog()
        {
            ClickMask.interactable = false;
            BlackDialogTxt.DOFade(0f, BlackDialogTxt.color.a);
            picActive.transform.DOScale(new Vector3(1.3f, 1.3f, 1.3f), 0.5f);

            DOVirtual.DelayedCall(.5f, () =>
            {
                if (currDialog is BlackDialogEnd)
                    GetComponent<CanvasGroup>().alpha = 0;
                ClickMask.interactable = true;
                Close();
            });
        }

        /// <summary>
        /// Loads the image only when the path changes, and otherwise just restores full colour. It
        /// shows the portrait and title on this side and tints the other side if that side is
        /// visible.
        /// </summary>
        protected void SetIcon(string icon, bool isRight)
        {
            if (isRight)
            {
                if (RoleIcon_R.ImgIconPath != icon)
                {
                    RoleIcon_R.SetImg(icon);
                }
                else
                {
                    RoleIcon_R.SetColorDefault();
                }
                Role_R.alpha = 1;
                Title_R.alpha = 1;

                if (Role_L.alpha > 0)
                {
                    RoleIcon.SetColor(IconUnActiveColor);
                }
            }
            else
            {
                if (RoleIcon.ImgIconPath != icon)
                {
                    RoleIcon.SetImg(icon);
                }
                else
                {
                    RoleIcon.SetColorDefault();
                }

                Role_L.alpha = 1;
                Title.alpha = 1;

                if (Role_R.alpha > 0)
                {
                    RoleIcon_R.SetColor(IconUnActiveColor);
                }
            }
        }

        /// <summary>
        /// Same as the string version, but it compares the displayed RoleShapeInfo by reference.
        /// </summary>
        protected void SetIcon(RoleShapeInfo iconInfo, bool isRight)
        {
            if (isRight)
            {
                if (RoleIcon_R.DisplayedData != iconInfo)
                {
                    RoleIcon_R.SetData(iconInfo);
                }
                else
                {
                    RoleIcon_R.SetColorDefault();
                }
                Role_R.alpha = 1;
                Title_R.alpha = 1;

                if (Role_L.alpha > 0)
                {
                    RoleIcon.SetColor(IconUnActiveColor);
                }
            }
            else
            {
                if (RoleIcon.DisplayedData != iconInfo)
                {
                    RoleIcon.SetData(iconInfo);
                }
                else
                {
                    RoleIcon.SetColorDefault();
                }

                Role_L.alpha = 1;
                Title.alpha = 1;

                if (Role_R.alpha > 0)
                {
                    RoleIcon_R.SetColor(IconUnActiveColor);
                }
            }
        }

        /// <summary>
        /// Hides both portraits and titles and clears what they show, so the next SetIcon on either
        /// side loads afresh.
        /// </summary>
        protected void ClearIcons()
        {
            Role_L.alpha = 0;
            RoleIcon.ClearDisplay();
            Role_R.alpha = 0;
            RoleIcon_R.ClearDisplay();

            Title.alpha = 0;
            Title_R.alpha = 0;
        }

        protected void UpdateSpeedBtnDisplay()
        {
            // Shows the current multiplier, for example "2倍速" for a speed of 2.
            SpeedBtnTxt.text = string.Format("{0}倍速", Speeds[Data.curTalkSpeedIndex]);
        }

        protected override float GetAWordTime()
        {
            // A higher multiplier shortens the delay: a base time of 0.1 at speed 2 gives 0.05.
            return AWordTime / Speeds[Data.curTalkSpeedIndex];
        }
    }
}
