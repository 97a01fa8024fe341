/*
 * Drives the game's main HUD panel: it shows stamina, HP, experience, currency, time, quests,
 * collector tools and the party, and routes HUD buttons to other panels or SDK calls. Awake hides
 * the canvas, AddListeners subscribes every reactive update and button into the shared Listeners
 * collection, and Open refreshes the view and makes the canvas visible. Display refreshes run as a
 * coroutine that spreads work over several frames and then starts a guide-polling loop. Function
 * unlocks are played one at a time from a queue owned by DataManager. The isFuncOpenPlay flag
 * keeps a second playback from starting while one is running.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using Melvitor;
using Melvitor.Rex;
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using ZalreRen;
using ZalreRen.ClientHelper;
using ZalreRen.Helpers;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.MapModels;
using ZalreRen.Models.QuestModels;
using ZalreRen.Models.ViewModels;
using static ZalreRen.SDK.SdkParams;
using ZalreRen.System;
using ZalreRen.Models.AttributeModel;
/// <summary>
/// 主界面
/// </summary>
public class MainPanel : BasePanel
{
    /// <summary>
    /// Hidden in Awake and shown in Open, so the HUD is invisible and ignores input until it is
    /// first opened.
    /// </summary>
    public CanvasGroup canvas;


    [Header("界面组件")]
    public Slider strongBar;

    /// <summary>
    /// Fill image of the stamina bar; it is hidden when stamina is zero so an empty bar draws no
    /// sliver.
    /// </summary>
    public RectTransform SliderImg;
    public Text strongTx;
    public Button strongBtn;

    public Slider hpBar;
    public Text hpTx;
    /// <summary>
    /// Needs an EventTrigger component for the press-and-hold party view; without one, AddListeners
    /// returns before adding the pointer entries.
    /// </summary>
    public Transform hpBarImg;

    public Text RealmTx;
    public Slider RealmAmount;
    /// <summary>
    /// Target of the short pulse tween played by ShowExpBtnTween after each experience refresh.
    /// </summary>
    public GameObject RealmObj;
    /// <summary>
    /// Shown only when current level experience has reached the level cap; tapping it opens the
    /// role panel on tab index 1.
    /// </summary>
    public Button TxObj;
    public Text Tx;

    public Text DiamondTx;
    public Button DiamondBtn;

    public Text Gold;
    public Button GoldBtn;

    public Button leaveTraffic;

    public Image PLIcon;
    /// <summary>
    /// Indexed by the current power level from GameConfigInfo, clamped to the last entry when the
    /// level is past the array.
    /// </summary>
    public Sprite[] PL_Sprs;
    public Button PLBtn;
    /// <summary>
    /// Its child 0 holds three Text children filled with the Lv1 to Lv3 descriptions by GetLPDesc;
    /// the root also acts as a button that hides it.
    /// </summary>
    public GameObject plDescList;

    public Button SetitngBnt;
    public Button RoleBtn;
    public Button HandBookBtn;
    public Button BagBtn;
    public Button TalentBtn;
    public Button feedBackBtn;
    public Button CalabashBtn;
    public Button activityBtn;
    public Button SpecialHelpManualBtn;

    public Button DirImgBtn;
    public RectTransform Gp_TaskInfo;
    public Button TaskBtn;
    /// <summary>
    /// Fixed set of quest slots; OnUpdateQuest fills them in order and clears any slot it has no
    /// quest for.
    /// </summary>
    public QuestInfoObj[] questInfos;

    public Text timeTx;

    /// <summary>
    /// Created lazily on the first party refresh and refilled from the object pool each time.
    /// </summary>
    List<MainPlayerTeamCell> MainPlayerTeamList;
    public Transform PlayerTeambg;

    private Queue<string> funcOpenDataList = new Queue<string>();
    private EventTrigger eventTigger;

    public GameObject MainPlayerTeamCell;

    public Button toolBtn;
    public Button MailBtn;
    public GameObject mailRedPoint;
    public Image toolbg;
    public Image toolImg0;
    public Image toolImg1;
    public Image toolImg2;
    public Image toolImg3;
    public Image toolImg4;
    /// <summary>
    /// Position in this list selects the tool slot: index 1 to 4 map to ToolItem1 to ToolItem4, and
    /// index 0 to ToolItem0.
    /// </summary>
    public List<Button> toolBtns;


    public Text MapTitleTxt;
    public Text MapNameTipTxt;
    public HyperlinkText MsgTxt;

    /// <summary>
    /// Single reusable cell that flies from the centre to the unlocked button; it is reparented
    /// during the animation and put back under FuncItemCellPar afterwards.
    /// </summary>
    public FunctionOpenCell FuncItemCell;

    public Transform FuncItemCellPar;

    [Header("Sdk Btns")]
    public Button QGroupBtn;
    public Button CscBtn;
    public Button UserCenterBtn;

    /// <summary>
    /// True while ShowFuncAct is working through the unlock queue; it is cleared only when the
    /// queue is empty.
    /// </summary>
    private bool isFuncOpenPlay = false;

    /// <summary>
    /// Shown only when tool slot 4 holds an item; its state is read from Data.IsCanAss on refresh
    /// and written back through Data.SetAssSwitch.
    /// </summary>
    public Toggle AssSwitch;

    protected override void Awake()
    {
        base.Awake();
        // Alpha 0 keeps the panel invisible until Open sets it back to 1.
        canvas.alpha = 0;
    }

    protected override void Start()
    {
        base.Start();

        // Refreshes the tool icons whenever a CollectorToolUpdate message is handled by this
        // panel.
        ProvideHandler<CollectorToolUpdate>(o => { OnCollectorToolUpdate(); });

        CharacterLvInfo lvInfo = Data.dataCache.Data.Charater.GetLvInfo();
        RealmTx.text = lvInfo.TypeName + lvInfo.Name;

        timeTx.text = GetTimeStr();

        // Rebuilds the in-game date and hour text on each action-point time update.
        Listeners += Rexes.APtimeUpdate.AsRexListener().Subscribe(_ => { timeTx.text = GetTimeStr(); });

        // Both popups start closed; the tool tray is toggled by toolBtn and the party strip opens
        // only while the HP bar is held.
        toolbg.gameObject.SetActive(false);
        PlayerTeambg.gameObject.SetActive(false);

        // Unlock states are applied half a second after Start; this call resizes or hides the
        // function buttons instantly.
        DOVirtual.DelayedCall(0.5f, () => { GetAllMainFuncOpen(); });

        GetLPDesc();
    }

    public override void AddListeners()
    {
        base.AddListeners();
        // Each subscription is added to Listeners so the base panel owns it together with every
        // other handler registered here.
        Listeners += Rexes.StaminaUpdate.AsRexListener().Subscribe(_ => { UpdateStamina(); });
        Listeners += Rexes.PlayerHpChanged.AsRexListener().Subscribe(_ => { UpdateHp(); });
        Listeners += Rexes.ItemCountUpdate.AsRexListener().Subscribe(_ => { UpdateDisplay(); });
        Listeners += Rexes.QuestTraceUpdate.AsRexListener().Subscribe(_ => { OnUpdateQuest(); });
        Listeners += Rexes.QuestUpdate.AsRexListener().Subscribe(_ => { OnUpdateQuest(); });
        Listeners += Rexes.MsgUpdate.AsRexListener().Subscribe(_ => { UpdateMsg(); });
        Listeners += Rexes.TrafficUpdate.AsRexListener().Subscribe(o => { UpdateTraffic(o); });
        Listeners += Rexes.UpdatesOnHookOrder.AsRexListener().Subscribe(o =>
        {
            // Asks the server to refresh the idle dispatch whenever the on-hook order changes; the
            // result and error callbacks ignore what comes back.
            var request = Get<CoreModelSender>().SendSendOnHookDispatch(
                new SendOnHookDispatch {IsRefresh = true});
            
            request.OnResult(a => { }).OnError(err =>
                {
                    
                });
        });


        Listeners += Rexes.CharacterExpChanged.AsRexListener().Subscribe(o => { SetExpUI(); });
        Listeners += Rexes.CharacterLvUp.AsRexListener().Subscribe(o => { SetExpUI(); });
        Listeners += TxObj.AsRexListener().Subscribe(_ =>
        {
            // The role panel needs every character attribute, so when they are not cached yet they
            // are fetched first and the panel opens in the callback.
            if (!Data.dataCache.Data.Charater.isGetAllAttrs)
            {
                Data.GetCharactersAllData(Data.dataCache.Data.PlayerCharacters, () =>
                {
                    UIManager.Instance.Show(ZalreRenPanel.RoleInfoPanel.Name,
                        new OpenParam {index = 1});
                });
            }
            else
            {
                UIManager.Instance.Show(ZalreRenPanel.RoleInfoPanel.Name,
                    new OpenParam {index = 1});
            }
        });

        // Same load-then-open order as TxObj, but opens the role panel with no parameters, so on
        // its default tab.
        Listeners += RoleBtn.AsRexListener().Subscribe(_ =>
        {
            if (!Data.dataCache.Data.Charater.isGetAllAttrs)
            {
                Data.GetCharactersAllData(Data.dataCache.Data.PlayerCharacters,
                    () => { UIManager.Instance.Show(ZalreRenPanel.RoleInfoPanel.Name, null); });
            }
            else
            {
                UIManager.Instance.Show(ZalreRenPanel.RoleInfoPanel.Name, null);
            }
        });

        Listeners += plDescList.GetComponent<Button>().AsRexListener().Subscribe(_ => plDescList.SetActive(false));
        Listeners += PLBtn.AsRexListener().Subscribe(_ => plDescList.SetActive(true));
        Listeners += HandBookBtn.AsRexListener().Subscribe(_ => UIManager.Instance.Show("Panel_HandBook", null));

        // Takes the player off the current vehicle: tells the server the drop point, moves the
        // avatar there and reports the new map position half a second later.
        Listeners += leaveTraffic.AsRexListener().Subscribe(_ =>
        {
            var player = Data.Map.currMapManager.Player.GetComponent<PlayerContrl>();
            // Vehicle coordinates are stored scaled by 10000, so X = 123456 puts the avatar at
            // world x 12.3456; the server receives the unscaled values.
            float tx = Data.dataCache.Data.Traffics.X * 0.0001f;
            float ty = Data.dataCache.Data.Traffics.Y * 0.0001f;

            var coreModelSender = Get<CoreModelSender>();
            if (coreModelSender != null)
            {
                coreModelSender.SendSetTrafficPos(new SetTrafficPos
                {
                    X = Data.dataCache.Data.Traffics.X,
                    Y = Data.dataCache.Data.Traffics.Y,
                    Type = TrafficType.OutsideScene
                });
            }

            // Clears the traffic state, which, through the TrafficUpdate subscription, also hides
            // this leave button.
            Rexes.TrafficUpdate.Value = false;
            player.transform.position = new Vector3(tx, ty, 0);

            Rexes.PathFindStart.Invoke(new Future<EmptyResult>());
            DOVirtual.DelayedCall(0.5f, () =>
            {
                // Integer half of the map size plus one shifts player map coordinates to the
                // server grid; a map 41 wide gives 41 / 2 + 1 = 21, so mapPos.x of -20 is sent as
                // U = 1.
                int halfMapU = (Data.Map.currMapManager.MapSize.x) / 2 + 1;
                int halfMapV = (Data.Map.currMapManager.MapSize.y) / 2 + 1;

                Get<MapModelSender>().SendUpdateMapPosition(new UpdateMapPosition
                {
                    CharacterU = player.mapPos.x + halfMapU ,
                    CharacterV = player.mapPos.y + halfMapV ,
                    FogsOpened = Data.GetCurrentFogData(halfMapU, halfMapV),
                    Steps = Data.StepsCache,
                    MapArea = MapAreaType.InCurTerr
                }).OnResult(o =>
                {
                    // Stores the server's step count and clears the pending list of changed map
                    // cells, since the server now has the current fog state.
                    Data.dataCache.Data.TempSteps = o.Steps;
                    this.Get<MapManager>().MapKnowChangeList.Clear();
                });
            }, true);
            // Path finding is ended right away; the map position update above runs later from its
            // own delayed call.
            Rexes.PathFindEnd.Invoke(Rexes.emptyResult);
            // Swaps the avatar's vehicle state after its position has been set and traffic
            // cleared.
            player.ReplaceTraffic(TrafficType.OutsideScene);

        });


        Listeners += DirImgBtn.AsRexListener().Subscribe(_ =>
        {
            // Opens the city map for the city under the player; outside any city the string key
            // "CityConfig.Citry_01" is used.
            string key = Data.Map.currMapManager.GetCityByPlayerPos();
            if (string.IsNullOrEmpty(key))
            {
                key = "CityConfig.Citry_01";
            }

            UIManager.Instance.Show("Panel_CityMap", new OpenParam() {CityKey = key});
        });

        Listeners += BagBtn.AsRexListener().Subscribe(_ => { UIManager.Instance.Show("Panel_Bag", null); });
        Listeners += SpecialHelpManualBtn.AsRexListener().Subscribe(_ =>
        {
            // The manual opens only when there is at least one special help quest; otherwise the
            // tap does nothing.
            if (Data.SpecialHelpQuestList.Count > 0)
            {
                Rexes.IsShowSpecialHelpManual.Invoke(true);
            }
        });
        
        Listeners += feedBackBtn.AsRexListener().Subscribe(_ =>
        {
            UIManager.Instance.Show("Panel_FeedBack", new OpenParam{toggleIndex = 0});
        });

        Listeners += activityBtn.AsRexListener().Subscribe(_ =>
        {
            // Each of these buttons first makes sure its data is loaded through DataManager, and
            // opens its panel only in the completion callback.
            Get<DataManager>().CheckAndGetActivityAllData(() =>
            {
                UIManager.Instance.Show("Panel_ActivityValendar", null);
            });
        });

        Listeners += TalentBtn.AsRexListener().Subscribe(_ =>
        {
            Get<DataManager>().CheckAndGetTalentAllData(() =>
            {
                UIManager.Instance.Show("Panel_Talent", null);
            });
        });

        Listeners += CalabashBtn.AsRexListener().Subscribe(_ =>
        {
            // The calabash panel waits on the same talent data check as the talent panel before it
            // opens.
            Get<DataManager>().CheckAndGetTalentAllData(() =>
            {
                UIManager.Instance.Show("Panel_Calabash", null);
            });
        });
        Listeners += SetitngBnt.AsRexListener().Subscribe(_ => { UIManager.Instance.Show("Panel_Setting", null); });


        Listeners += DiamondBtn.AsRexListener().Subscribe(_ => TipMgr.ShowMsg("这是元宝"));

        Listeners += Rexes.AddQuest.AsRexListener()
            .Subscribe(o => { DOVirtual.DelayedCall(0.4f, ShowTaskBtnTween, true); });
        Listeners += TaskBtn.AsRexListener().Subscribe(o => { UIManager.Instance.Show(ZalreRenPanel.QuestIIPanel.Name, null); });
        Listeners += toolBtn.AsRexListener().Subscribe(o => { toolbg.gameObject.SetActive(!toolbg.gameObject.activeInHierarchy); });
        Listeners += Rexes.FuncOpendAct.AsRexListener().Subscribe(o =>
        {
            // Re-evaluates the special help button and starts unlock playback; ShowFuncItem does
            // nothing if playback is already running.
            SpecialHelpManualBtn.gameObject.SetActive(Data.SpecialHelpQuestList.Count > 0);
            
            ShowFuncItem();
        });



        for (int i = 0; i < toolBtns.Count; i++)
        {
            // Copies the loop counter so each lambda keeps its own slot index instead of sharing
            // the final value of i.
            int index = i;
            Listeners += toolBtns[i].AsRexListener().Subscribe(o => { ShowItemTips(index); });
        }


        // Raised with false on HP bar press and true on release; both rebuild the party strip and
        // the whole display.
        Listeners += Rexes.AllCharacterUpdate.AsRexListener().Subscribe(_ =>
        {
            OnPlayerTeamUpdate();
            UpdateDisplay();
        });

        Listeners += Rexes.CharacterUpdate.AsRexListener().Subscribe(_ =>
        {
            // At half HP or less, e.g. 500 of 1000, and with at least one bag item of ex id
            // "2002", the guide may show its first-eat hint on the map.
            if (Data.dataCache.Data.Charater.CurHp <=
                (Data.dataCache.Data.Charater.AllAttr.Hp * 0.5f))
            {
                if (Data.NewBag.GetBagItemCountByItemExId("2002") > 0)
                {
                    Data.Guide.CheckFristEatOnMap();
                }
            }
        });

        Listeners += MailBtn.AsRexListener().Subscribe(_ =>
        {
            Get<DataManager>().CheckAndGetMailAllData(() =>
            {
                // The mail red point is cleared only after the mail data has loaded and the panel
                // has been shown.
                UIManager.Instance.Show("Panel_Mail", null);
                Data.isHasNew = false;
                mailRedPoint.SetActive(Data.isHasNew);
            });
        });

        Listeners += Rexes.MailRequest.AsRexListener().Subscribe(a => { mailRedPoint.SetActive(Data.isHasNew); });

        Listeners += Rexes.RedPointChanged.AsRexListener().Subscribe(o => { ShowRedPoints(); });

        Listeners += Rexes.SdkChangeUsnSucess.AsRexListener().Subscribe(o =>
        {
            // After the SDK reports an account change, a confirm-only dialog closes the
            // login-server connection if open and returns to the login scene.
            TipMgr.ShowConfirmTip(new ConfirmParams()
            {
                MsgStr = "游戏已登出",
                isShowCancel = false,
                CloseCall = () =>
                {
                    if (Get<NetworkSubSystem>().isConnectLoginServer)
                    {
                        Get<NetworkSubSystem>().Client.Close("返回登录");
                    }

                    UIManager.Instance.ChangeScene("LoginScene", LoadSceneMode.Single);
                }
            });
        });

        Listeners += Rexes.SdkLoginOutSucess.AsRexListener().Subscribe(o =>
        {
            TipMgr.ShowConfirmTip(new ConfirmParams()
            {
                MsgStr = "游戏已登出",
                isShowCancel = false,
                CloseCall = () =>
                {
                    // Same as the account change path, but also stops the network layer from
                    // reconnecting on its own after the close.
                    if (Get<NetworkSubSystem>().isConnectLoginServer)
                    {
                        Get<NetworkSubSystem>().Client.Close("返回登录");
                        Get<NetworkSubSystem>().isNeedReConnect = false;
                    }

                    UIManager.Instance.ChangeScene("LoginScene", LoadSceneMode.Single);
                }
            });
        });


        Listeners += CscBtn.AsRexListener().Subscribe(o =>
        {
            // Customer service is opened with empty game, zone and role names.
            GSdk.Ins.StartCsc(new StartCscParams {gameName = "", zoneName = "", roleName = ""});
        });

        Listeners += UserCenterBtn.AsRexListener().Subscribe(o => { GSdk.Ins.ShowAccountCenter(); });

        Listeners += QGroupBtn.AsRexListener().Subscribe(o => { GSdk.Ins.JoinQQGroup(); });

        Listeners += AssSwitch.AsRexListener().Subscribe(isOn => { Data.SetAssSwitch(isOn); });

        eventTigger = hpBarImg.GetComponent<EventTrigger>();
        // Without an EventTrigger on the HP bar, no press-and-hold handlers are added; everything
        // above is already registered.
        if (eventTigger == null) return;

        // Press and release entries are appended to the trigger's existing list, so entries set up
        // elsewhere keep running.
        UnityAction<BaseEventData> callMouseDown = new UnityAction<BaseEventData>(OnMouseDown);
        var entryMouseDown = new EventTrigger.Entry();
        entryMouseDown.eventID = EventTriggerType.PointerDown;
        entryMouseDown.callback.AddListener(callMouseDown);
        eventTigger.triggers.Add(entryMouseDown);

        UnityAction<BaseEventData> callMouseUp = new UnityAction<BaseEventData>(OnTouchUp);
        var entryMouseUp = new EventTrigger.Entry();
        entryMouseUp.eventID = EventTriggerType.PointerUp;
        entryMouseUp.callback.AddListener(callMouseUp);
        eventTigger.triggers.Add(entryMouseUp);
    }


    /// <summary>
    /// Runs guide steps by invoking the matching button's onClick, as a tap would, then reports the
    /// step as done. Guide steps with no branch here only reach the base handler.
    /// </summary>
    protected override void GuideActCallback(GuideFunc guideFunc)
    {
        base.GuideActCallback(guideFunc);

        if (guideFunc == GuideFunc.OpenPackage)
        {
            BagBtn.onClick.Invoke();
            Rexes.GuideFuncActComplete.Invoke(guideFunc);
        }

        if (guideFunc == GuideFunc.GetTalent)
        {
            TalentBtn.onClick.Invoke();
            Rexes.GuideFuncActComplete.Invoke(guideFunc);
        }

        if (guideFunc == GuideFunc.OpenPartner)
        {
            RoleBtn.onClick.Invoke();
            Rexes.GuideFuncActComplete.Invoke(guideFunc);
        }

        if (guideFunc == GuideFunc.AddCCTY)
        {
            TxObj.onClick.Invoke();
            Rexes.GuideFuncActComplete.Invoke(guideFunc);
        }
    }

    /// <summary>
    /// Refreshes the whole display, then shows the map name tip for one second before fading it,
    /// and only at the end makes the canvas visible and interactive.
    /// </summary>
    public override void Open(OpenParam openParam = null)
    {
        base.Open(openParam);
        UpdateDisplay();

        // Null-safe: with no map object, GetRyanTextLine receives null.
        MapNameTipTxt.text = (Data.dataCache.CurrentMapData.GetMapObject()?.Name).GetRyanTextLine();
        MapNameTipTxt.color = Color.white;

        // The tip's first child is a second text line that fades along with the main title.
        Text MapNameTipSubTxt = MapNameTipTxt.transform.GetChild(0).GetComponent<Text>();
        MapNameTipSubTxt.color = Color.white;


        mailRedPoint.SetActive(Data.isHasNew);
        DOVirtual.DelayedCall(1f, () =>
        {
            // CrossFadeAlpha fades both texts to zero over one second, ignoring time scale, once
            // the one second delay has passed.
            MapNameTipTxt.CrossFadeAlpha(0, 1, false);
            MapNameTipSubTxt.CrossFadeAlpha(0, 1, false);

            onFightResult();
        }, true);

        // The unlock animation container stays hidden until ShowFuncAct has a cell to play.
        FuncItemCellPar.gameObject.SetActive(false);

        SetExpUI();
        plDescList.SetActive(false);

        canvas.alpha = 1;
        canvas.interactable = true;
        canvas.blocksRaycasts = true;
    }


    /// <summary>
    /// Starting a coroutine on an inactive object fails in Unity, so an inactive panel is not
    /// refreshed here.
    /// </summary>
    public override void UpdateDisplay()
    {
        if (gameObject.activeInHierarchy)
        {
            StartCoroutine(StepToUpdateDisplay());
        }
    }

    public void UpdateStamina()
    {
        int maxStamina = Data.MaxStamina;
        int stamina = Data.Stamina; //当前耐力值
        strongTx.text = stamina + "/" + maxStamina;
        // Float division gives the fill ratio, e.g. 30 of 120 stamina is 0.25; at 0 the fill image
        // is hidden.
        float sliderValue = stamina / (float) maxStamina;
        SliderImg.gameObject.SetActive(sliderValue > 0);
        strongBar.value = sliderValue;
    }

    public void UpdateHp()
    {
        // HP is stored in hundredths and rounded up for display, so 12345 shows as 124 and 1 shows
        // as 1.
        int max = Mathf.CeilToInt(Data.MaxPlayersHP / 100f); //最大Hp
        int hp = Mathf.CeilToInt(Data.NewPlayersHP / 100f); //当前hp

        // A displayed HP of zero is shown as full, so the bar reads max/max instead of empty.
        if (hp == 0)
        {
            hp = max;
        }

        hpTx.text = hp + "/" + max;
        float sliderValue = hp * 1.0f / max;
        hpBar.value = sliderValue;
    }

    void SetExpUI()
    {
        // Picks the level record for the current character and level; its LvExp is the experience
        // needed to finish that level and sets the bar maximum.
        var lvInfo = DataStorage.GetObjects<CharacterLvInfo>()
            .Where(o => o.Character != null && o.Character.Equals(Data.dataCache.Data.Charater.Info) &&
                        o.Lv == Data.dataCache.Data.Charater.Lv).FirstOrDefault();
        RealmAmount.minValue = 0;
        RealmAmount.maxValue = lvInfo.LvExp;
        int currentExp = lvInfo.Lv == Data.dataCache.Data.Charater.Lv
            ? Data.dataCache.Data.Charater.LvExp
            : lvInfo.LvExp;
        RealmAmount.value = currentExp;

        string title = "";
        bool isShowRedPoint = false;
        // When experience reaches the cap, the label reads breakthrough if the level has break
        // costs, otherwise level up, and the guide may show its first level-up step.
        if (Data.dataCache.Data.Charater.LvExp >= lvInfo.LvExp)
        {
            if (lvInfo.BreakCost.Count > 0)
            {
                title = "可突破";
            }
            else
            {
                title = "可升级";
            }
        
            isShowRedPoint = true;


            Data.Guide.CheckFristOnLevelup();
        }

        TxObj.gameObject.SetActive((Data.dataCache.Data.Charater.LvExp >= lvInfo.LvExp));
        TxObj.GetComponent<RectTransform>()
            .SetBtnRedPoint(isShowRedPoint, new Vector2(0, -5));

        Tx.text = title;

        ShowExpBtnTween();
    }

    void GetLPDesc()
    {
        // Fills the three description lines by child index, so the layout under plDescList must
        // keep that order.
        plDescList.transform.GetChild(0).GetChild(0).GetComponent<Text>().text =
            GameConfigInfo.Default.PL_Desc.Lv1;
        plDescList.transform.GetChild(0).GetChild(1).GetComponent<Text>().text =
            GameConfigInfo.Default.PL_Desc.Lv2;
        plDescList.transform.GetChild(0).GetChild(2).GetComponent<Text>().text =
            GameConfigInfo.Default.PL_Desc.Lv3;
    }

    void ShowExpBtnTween()
    {
        // Kills any running pulse first so repeated calls restart from white and full scale
        // instead of stacking tweens.
        DOTween.Kill(RealmObj.GetComponent<Image>());
        DOTween.Kill(RealmObj.transform);

        RealmObj.GetComponent<Image>().color = Color.white;
        RealmObj.transform.localScale = Vector3.one;
        // Fades to 0.6 alpha and shrinks to 95 percent in 0.3 second loops; the delayed call stops
        // it after 0.6 seconds, about two loops.
        RealmObj.GetComponent<Image>().DOFade(0.6f, 0.3F).SetLoops(-1);
        RealmObj.transform.DOScale(new Vector3(0.95f, 0.95f, 1f), 0.3F).SetLoops(-1);
        DOVirtual.DelayedCall(0.6F, () =>
        {
            // Unity's overloaded equality makes a destroyed panel compare equal to null, so the
            // callback stops if the panel was destroyed during the delay.
            if (this == null || gameObject == null) return;

            DOTween.Kill(RealmObj.GetComponent<Image>());
            DOTween.Kill(RealmObj.transform);

            RealmObj.GetComponent<Image>().color = Color.white;
            RealmObj.transform.localScale = Vector3.one;
        }, true);
    }


    /// <summary>
    /// Spreads the refresh over several frames with yield return null, so values are updated in
    /// this order: red points, stamina, HP, currency, tools, level, power icon, quests, messages,
    /// traffic, and last the guide loop.
    /// </summary>
    IEnumerator StepToUpdateDisplay()
    {
        ShowRedPoints();

        UpdateStamina();
        UpdateHp();

        // The diamond label is set from GetMoney on the bag.
        DiamondTx.text = Data.NewBag.GetMoney().ToString() ?? "";

        AssSwitch.isOn = Data.IsCanAss;


        yield return null;

        OnCollectorToolUpdate();

        yield return null;

        CharacterLvInfo lvInfo = Data.dataCache.Data.Charater.GetLvInfo();
        RealmTx.text = lvInfo.TypeName + lvInfo.Name;

        MapTitleTxt.text = Data.dataCache.CurrentMapData.GetMapObject()?.Name;

        // The power level is cast to an int and clamped, e.g. level 5 with 3 sprites uses index 2.
        int pl = (int) GameConfigInfo.Default.PL_Lv.GetCurrPL(Data.dataCache);
        pl = pl >= PL_Sprs.Length ? PL_Sprs.Length - 1 : pl;
        PLIcon.sprite = PL_Sprs[pl];
        PLIcon.SetNativeSize();
        
        yield return null;
        OnUpdateQuest();

        yield return null;
        UpdateMsg();

        // A non-zero OutsideScene attribute means the player is on a vehicle, so the leave button
        // is shown.
        int outside = Data.dataCache.Data.Charater.GetAppendAttrValue((int) AttrTypes.OutsideScene);

        UpdateTraffic(outside != 0);

        yield return null;
        // Started by name, so it can be stopped by the same string; it never ends by itself.
        StartCoroutine("CheckGuideFix");
    }

    protected override void CheckGuide()
    {
        // Skips guide checks while more than two panels are displayed, so guides start only when
        // the main view is mostly uncovered.
        if (UIManager.Instance?.DisplayCount > 2)
        {
            return;
        }

        base.CheckGuide();
    }

    IEnumerator CheckGuideFix()
    {
        // Polls every 2 seconds while no guide is active and backs off to 10 seconds while one is
        // running.
        while (true)
        {
            if (Data.Guide.GetCurGuide() == null)
            {
                CheckGuide();
                yield return new WaitForSeconds(2f);
            }
            else
            {
                yield return new WaitForSeconds(10f);
            }
        }
    }

    string GetTimeStr()
    {
        // Month and day are shifted by one for display while the hour is not; a month value of 0
        // shows as 1月.
        return "时间:" + (ActionPointHelper.GetMonth(Data.GameTime) + 1) + "月"+
               (ActionPointHelper.GetDate(Data.GameTime) + 1) + "日" + 
               ActionPointHelper.GetHour(Data.GameTime) + "时";
    }

    void ShowItemTips(int index)
    {
        // Slot 0 is the default, so any index outside 1 to 4 shows ToolItem0.
        var itemInfo = Data.dataCache.Data.ToolItems.ToolItem0;
        switch (index)
        {
            case 1:
                itemInfo = Data.dataCache.Data.ToolItems.ToolItem1;
                break;
            case 2:
                itemInfo = Data.dataCache.Data.ToolItems.ToolItem2;
                break;
            case 3:
                itemInfo = Data.dataCache.Data.ToolItems.ToolItem3;
                break;
            case 4:
                itemInfo = Data.dataCache.Data.ToolItems.ToolItem4;
                break;
        }

        // An equipped tool opens a tip for one of that item; an empty slot shows a message and
        // opens the bag so a tool can be equipped.
        if (itemInfo != null && !string.IsNullOrEmpty(itemInfo.Item))
        {
            TipMgr.ShowItem(new PlayerInventoryItem
            {
                Item = itemInfo.Item,
                Count = 1
            }, true);
        }
        else
        {
            TipMgr.ShowMsg("未装备工具");
            UIManager.Instance.Show("Panel_Bag", null);
        }
    }


    void OnCollectorToolUpdate()
    {

        // If slot 0 is null the method returns before any icon is updated.
        var itemInfo = Data.dataCache.Data.ToolItems.ToolItem0;
        

        if (itemInfo == null) return;

        // Each icon is shown only when its slot holds an item id, and its sprite is loaded from
        // that item's resource path.
        toolImg0.gameObject.SetActive(!string.IsNullOrEmpty(itemInfo.Item));
        if (!string.IsNullOrEmpty(itemInfo.Item))
        {
            TextureLoadHelper.SetSprite(toolImg0, itemInfo.GetItemObject().ResourcePath);
        }
        
        itemInfo = Data.dataCache.Data.ToolItems.ToolItem1;
        toolImg1.gameObject.SetActive(!string.IsNullOrEmpty(itemInfo.Item));
        if (!string.IsNullOrEmpty(itemInfo.Item))
        {
            TextureLoadHelper.SetSprite(toolImg1, itemInfo.GetItemObject().ResourcePath);
        }
        
        itemInfo = Data.dataCache.Data.ToolItems.ToolItem2;
        toolImg2.gameObject.SetActive(!string.IsNullOrEmpty(itemInfo.Item));
        if (!string.IsNullOrEmpty(itemInfo.Item))
        {
            TextureLoadHelper.SetSprite(toolImg2, itemInfo.GetItemObject().ResourcePath);
        }
        
        itemInfo = Data.dataCache.Data.ToolItems.ToolItem3;
        toolImg3.gameObject.SetActive(!string.IsNullOrEmpty(itemInfo.Item));
        if (!string.IsNullOrEmpty(itemInfo.Item))
        {
            TextureLoadHelper.SetSprite(toolImg3, itemInfo.GetItemObject().ResourcePath);
        }
        
        itemInfo = Data.dataCache.Data.ToolItems.ToolItem4;
        // Slot 4 is null-checked separately and also controls AssSwitch, which is hidden whenever
        // slot 4 is empty or missing.
        if (itemInfo != null)
        {
            toolImg4.gameObject.SetActive(!string.IsNullOrEmpty(itemInfo.Item));
            AssSwitch.gameObject.SetActive(!string.IsNullOrEmpty(itemInfo.Item));
            if (!string.IsNullOrEmpty(itemInfo.Item))
            {
                TextureLoadHelper.SetSprite(toolImg4, itemInfo.GetItemObject().ResourcePath);
            }
        }
        else
        {
            toolImg4.gameObject.SetActive(false);
            AssSwitch.gameObject.SetActive(false);
        }

        ResHelper.GetItemTypeIconPath(ItemType.Tool);
    }

    void OnUpdateQuest()
    {
        // Traced quests come first, filling slots in order; e.g. two traced quests with three
        // slots leaves the third slot cleared.
        var traceQuests = Data.GetQuestTraceList();
        if (traceQuests.Count > 0)
        {
            for (int i = 0; i < questInfos.Length; i++)
            {
                if (i < traceQuests.Count)
                {
                    questInfos[i].SetData(traceQuests[i]);
                }
                else
                {
                    questInfos[i].SetData(null);
                }
            }
        }
        else
        {
            // With nothing traced, only the first main quest whose reward is not yet taken goes in
            // slot 0; Find returns null if there is none.
            var quests = Data.Task.GetQuestListByType(QuestType.MainQuest, false);
            if (quests.Count > 0)
            {
                var quest = quests.Find(o => !o.IsGetReward);
                for (int i = 0; i < questInfos.Length; i++)
                {
                    if (i < 1)
                    {
                        questInfos[i].SetData(quest);
                    }
                    else
                    {
                        questInfos[i].SetData(null);
                    }
                }
            }
            else
            {
                for (int i = 0; i < questInfos.Length; i++)
                {
                    questInfos[i].SetData(null);
                }
            }
        }
    }

    void UpdateMsg()
    {
        MsgTxt.text = Data.GetMsg().GetRyanTextLine();
    }

    void UpdateTraffic(bool isShow)
    {
        // Shown only while the player is on a vehicle; the value comes from TrafficUpdate or the
        // OutsideScene attribute.
        leaveTraffic.gameObject.SetActive(isShow);
    }

    void ShowTaskBtnTween()
    {
        // Kills tweens on the button, its image and its transform so the pulse restarts cleanly
        // and lasts three seconds.
        DOTween.Kill(TaskBtn);
        DOTween.Kill(TaskBtn.GetComponent<Image>());
        DOTween.Kill(TaskBtn.transform);

        TaskBtn.GetComponent<Image>().color = Color.white;
        TaskBtn.transform.localScale = Vector3.one;
        TaskBtn.GetComponent<Image>().DOFade(0.6f, 0.3F).SetLoops(-1);
        TaskBtn.transform.DOScale(new Vector3(0.95f, 0.95f, 1f), 0.3F).SetLoops(-1);
        DOVirtual.DelayedCall(3F, () =>
        {
            if (this == null || gameObject == null) return;
            DOTween.Kill(TaskBtn);
            DOTween.Kill(TaskBtn.GetComponent<Image>());
            DOTween.Kill(TaskBtn.transform);

            TaskBtn.GetComponent<Image>().color = Color.white;
            TaskBtn.transform.localScale = Vector3.one;
        }, true);
    }

    /// <summary>
    /// Starts unlock playback only if it is not already running; ShowFuncAct clears the flag again
    /// when the queue is empty.
    /// </summary>
    void ShowFuncItem()
    {
        if (!isFuncOpenPlay)
        {
            isFuncOpenPlay = true;

            ShowFuncAct();
        }
    }


    /// <summary>
    /// Takes one unlock id at a time off DataManager's queue and plays it, then calls itself to
    /// take the next. Ids with no config entry, no animation type or no matching button are skipped
    /// right away.
    /// </summary>
    void ShowFuncAct()
    {
        if (Get<DataManager>().funcOpenQuestList.Count > 0)
        {
            var funcOpenId = Get<DataManager>().funcOpenQuestList.Dequeue();
            var item = DataStorage.GetObjects<FuncOpenInfo>()
                .Where(o => DataStorage.GetDataId(o) == funcOpenId).FirstOrDefault();
            if (item != null && item.AnimationType != AnimationType.None)
            {

                string funcId = DataStorage.GetDataId(item);
                bool isOpen = false;

                // Target defaults to the talent button's parent; each known function id sets the
                // button whose position the cell flies to, with forge and the other Calabash-group
                // ids sharing CalabashBtn.
                Transform par = TalentBtn.transform.parent;
                var pos = Vector3.zero;
                switch (funcId)
                {
                    case "FunctionConfig.TalentFunc":
                        isOpen = true;
                        pos = TalentBtn.transform.position;
                        par = TalentBtn.transform.parent;
                        break;
                    case "FunctionConfig.IllustrationsFunc":
                        isOpen = true;
                        pos = HandBookBtn.transform.position;
                        par = HandBookBtn.transform.parent;
                        break;
                    case "FunctionConfig.CalabashFunc":
                        isOpen = true;
                        pos = CalabashBtn.transform.position;
                        par = CalabashBtn.transform.parent;
                        break;
                    case "FunctionConfig.TaskFunc":
                        isOpen = true;
                        pos = TaskBtn.transform.position;
                        par = TaskBtn.transform.parent;
                        break;
                    
                    case "FunctionConfig.ToolFunc":
                        isOpen = true;
                        pos =  toolBtn.transform.position;
                        par =  toolBtn.transform.parent;
                        break;
                    case "FunctionConfig.MapFunc":
                        isOpen = true;
                        pos =  DirImgBtn.transform.position;
                        par =  DirImgBtn.transform.parent;
                        break;
                    case "FunctionConfig.ForgeFunc":
                        isOpen = true;
                        pos =  CalabashBtn.transform.position;
                        par =  CalabashBtn.transform.parent;
                        break;
                    case "FunctionConfig.Func_LingJiu":
                        isOpen = true;
                        pos =  CalabashBtn.transform.position;
                        par =  CalabashBtn.transform.parent;
                        break;
                }



                FuncItemCellPar.gameObject.SetActive(isOpen);

                if (isOpen)
                {
                    // Timeline: the cell fades in over 0.4 seconds; at 1.2 seconds its text and
                    // effect hide while it shrinks and flies to the button over 1.3 seconds; at
                    // 2.2 seconds the buttons open; at 3.2 seconds the next item starts.
                    FuncItemCell.SetData(item);
                    FuncItemCell.transform.SetParent(par);
                    FuncItemCell.root.DOFade(1,0.4f);

                    TweenCallback callback = () =>
                    {
                        FuncItemCell.textRoot.gameObject.SetActive(false);
                        FuncItemCell.effect.gameObject.SetActive(false);

                        FuncItemCell.transform.DOScale(new Vector3(0,0,0),1.3f);
                        RectTransform posItem = FuncItemCell.GetComponent<RectTransform>();

                        FuncItemCell.transform.DOMove(pos, 1.3f);
                        DOVirtual.DelayedCall(1f, () =>
                            {
                                foreach (var openPoint in item.OpenPoints)
                                {
                                    SetFuncOpen(openPoint, true, item.AnimationType);
                                }

                                DOVirtual.DelayedCall(1f,
                                    () =>
                                    {
                                        ShowFuncAct();
                                        // The cell returns under its container only after the next
                                        // item has started, which may already have reparented and
                                        // hidden it.
                                        FuncItemCell.transform.SetParent(FuncItemCellPar);
                                    }, true);
                            }, true);
                    };
                    DOVirtual.DelayedCall(1.2f, callback, true);
                    
                    return;
                }
            }

            ShowFuncAct();
        }
        else
        {
            // Empty queue ends playback: the container hides and a later unlock event can start a
            // new run.
            FuncItemCellPar.gameObject.SetActive(false);
            isFuncOpenPlay = false;
        }
    }

    /// <summary>
    /// Shows or collapses the button that belongs to an open point. Types not listed leave par null
    /// and change nothing.
    /// </summary>
    void SetFuncOpen(FunctionOpenType functionOpenType, bool funcOpenValue, AnimationType animationType)
    {
        Transform par = null;
        // Default open size is 108 by 118; the quest button uses 39 by 39.
        int width = 108;
        int height = 118;

        switch (functionOpenType)
        {
            case FunctionOpenType.Talent:
                par = TalentBtn.transform;
                break;

            case FunctionOpenType.Illustrations:
                par = HandBookBtn.transform;
                break;

            case FunctionOpenType.Calabash:
                par = CalabashBtn.transform;
                break;

            case FunctionOpenType.Task:
                par = TaskBtn.transform;
                width = 39;
                height = 39;
                break;

            case FunctionOpenType.Tool:
                par = toolBtn.transform;
                break;
            case FunctionOpenType.WorldMap:
                par = DirImgBtn.transform;
                break;

        }

        if (par != null)
        {
            // AnimationType1 shows the button and grows it to full size over 0.6 seconds;
            // AnimationType2 sets the size at once. Other animation types leave the button
            // unchanged.
            if (funcOpenValue == true && isOpen == true)
            {
                if (animationType == AnimationType.AnimationType1)
                {
                    par.gameObject.SetActive(true);
                    par.GetComponent<RectTransform>()
                        .DOSizeDelta(new Vector2(width, height), 0.6f);
                }
                else if (animationType == AnimationType.AnimationType2)
                {
                    par.GetComponent<RectTransform>().sizeDelta = new Vector2(width, height);
                    par.gameObject.SetActive(true);
                }
            }
            else
            {
                // A closed point has its width set to zero before it is hidden, so a later
                // AnimationType1 opening grows it from nothing.
                par.GetComponent<RectTransform>().sizeDelta = new Vector2(0, height);
                par.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Applies the current open or closed state of every open point in the config, instantly, with
    /// no fly-in animation.
    /// </summary>
    void GetAllMainFuncOpen()
    {
        foreach (var openData in DataStorage.GetObjects<FuncOpenInfo>())
        {
            foreach (var openPoint in openData.OpenPoints)
            {
                bool funcOpenValue = Data.functionOpenMgr.GetOpenPointState(openPoint);
                SetFuncOpen(openPoint, funcOpenValue, AnimationType.AnimationType2);
            }
        }
    }

    private void onFightResult()
    {
    }


    override protected void OnDestroy()
    {
        base.OnDestroy();
        // Stops every active DOTween tween, including the delayed calls scheduled by this panel,
        // so none runs against a destroyed panel.
        DOTween.KillAll();
    }


    void OnPlayerTeamUpdate()
    {
        var list = Data.GetMyPlayerList();
        if (MainPlayerTeamList == null)
        {
            MainPlayerTeamList = new List<MainPlayerTeamCell>();
        }

        // Walks backwards so removing items does not skip any, and returns each cell to the pool
        // under the key used when it was taken.
        for (int i = MainPlayerTeamList.Count - 1; i >= 0; i--)
        {
            var item = MainPlayerTeamList[i];
            ObjectPool.GetInstance().RecycleObj(item.gameObject, "MainPlayerTeamCell");
            MainPlayerTeamList.Remove(item);
        }


        // Detaches any remaining children so the strip holds only the cells added below.
        PlayerTeambg.DetachChildren();
        for (int i = 0; i < list.Count; i++)
        {
            var trans = list[i];
            // Only characters in the on-battle roles list get a cell, in the order of the player
            // list.
            if (Data.dataCache.Data.OnBattleRoles.Contains(trans.Info))
            {
                GameObject itemObj = ObjectPool.GetInstance()
                    .GetObj("MainPlayerTeamCell", MainPlayerTeamCell);
                itemObj.transform.SetParent(PlayerTeambg, false);
                var MainPlayerTeam = itemObj.GetComponent<MainPlayerTeamCell>();
                MainPlayerTeam.SetData(trans);
                MainPlayerTeamList.Add(MainPlayerTeam);
            }
        }
    }

    void ShowRedPoints()
    {
        // Checks each character's role red point at ROLE_INDEX_INTERVAL * i + 1 and stops at the
        // first one that is open; otherwise the last check sets the button.
        for (int i = 0; i < Data.GetMyPlayerList().Count; i++)
        {
            // 角色侧 红点
            bool isOpen =
                Data.redPointMgr.GetOpenPointStateByInt(GlobalData.Inst.ROLE_INDEX_INTERVAL * i + 1);
            RoleBtn.GetComponent<RectTransform>().SetBtnRedPoint(isOpen, new Vector2(-15F, -15F));
            if (isOpen)
            {
                break;
            }
        }

        // The feedback button stays visible unless the flow-back reward red point state is exactly
        // 2.
        feedBackBtn.gameObject.SetActive(Data.redPointMgr.GetOpenPointStateInt(RedPointType.FlowBackReward) != 2);
    }


    /// <summary>
    /// Holding the HP bar shows the party strip and raises AllCharacterUpdate, which rebuilds the
    /// strip through the subscription in AddListeners.
    /// </summary>
    public void OnMouseDown(BaseEventData data)
    {
        PlayerTeambg.gameObject.SetActive(true);

        Rexes.AllCharacterUpdate.Invoke(false);
    }

    /// <summary>
    /// Releasing hides the strip and raises the update again, this time with true.
    /// </summary>
    public void OnTouchUp(BaseEventData data)
    {
        PlayerTeambg.gameObject.SetActive(false);
        Rexes.AllCharacterUpdate.Invoke(true);
    }
}
