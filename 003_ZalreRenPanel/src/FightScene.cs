/*
 * Runs one turn-based fight panel. It places ally and enemy units from Data.Fight and moves each
 * unit's head along a speed bar every tick. When a head reaches the end of its bar, the panel
 * either opens the skill buttons for the player or picks an enemy skill. Status and NextStatus
 * form a state machine that the Update tick drives: BattleFeatures turns each action into
 * UnitActInfo entries in the shared actList, and OnPlaySkillEffect plays them one step at a time
 * while maxActionTime counts down. Each played step queues delayed FightUnitDataUpdate entries,
 * which UpdateUnitInfo later applies to hit points, buffs, action points and bar pulls. Combo
 * chains, tutorial guide steps, item use, the environment index and the end-of-fight handlers all
 * work by setting the same status fields.
 */
using Melvitor.Collections;
using Melvitor.Extensions.Unity;
using System;
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening.Core;
using Melvitor;
using Melvitor.Rex;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using ZalreRen;
using ZalreRen.ClientHelper;
using ZalreRen.Features;
using ZalreRen.Models.BattleModels;
using ZalreRen.Models.CityModel;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.ViewModels;
using ZalreRen.Models.ZoneModel;
using ZalreRen.System;
using ZalreRenFight.Unit;
using Melvitor.UnityRex;



public class FightScene : BasePanel
{
    #region 组件
    /// <summary>
    /// Its sprite is loaded in Open from Data.Fight.FightBgPath each time a fight starts.
    /// </summary>
    [Header("副本战斗背景")] public Image FightBg;
    /// <summary>
    /// Shown only while an environment index is active: SetDomanialByAllUnit loads its sprite from
    /// the environment's BgRes and RemoveDomanialByAllUnit hides it again.
    /// </summary>
    [Header("环境背景")] public Image FieldImg;
    #region 环境指数UI
    /// <summary>
    /// The button, icon and count text appear only while an environment index is set; the text
    /// starts with the full index and is later rewritten with the remaining value after hits.
    /// </summary>
    [Header("环境指数")] public Button DomanialBtn;
    public Image DomanialIcon;
    public Text DomanialTx;
    /// <summary>
    /// Indexed by the environment's DomanialType minus one in SetDomanialByAllUnit; a type above
    /// the list length falls back to the last sprite.
    /// </summary>
    public List<Sprite> DomanialIcons;
    #endregion
    /// <summary>
    /// 动画预设
    /// </summary>
    [Header("动画组件预设")]
    public BattleSkillEffect skillEffectPrefab;

    //动画层
    public RectTransform bLayer;//动画层
    /// <summary>
    /// bLayer, mLayer and sLayer are handed to BattleSkillEffectHelp.Init in Init and to each
    /// pooled BattleSkillEffect before it plays, and pooled effects are taken out under bLayer.
    /// </summary>
    public RectTransform mLayer;//动画层
    public RectTransform sLayer;//动画层

    #region 功能按钮组件

    [Header("功能按钮")]
    public Button SpeedBtn;//战斗快慢速度

    public Button SettingBtn;

    public Button SupportBtn;
    /// <summary>
    /// Shown together with the skill panel in OnShowSkillGroup and hidden on every path that closes
    /// the panel; its click fills ItemBag from the acting unit's FightBag.
    /// </summary>
    public Button DrugBtn;
    #endregion

    #region 技能按钮相关
    
    /// <summary>
    /// SkillGroup holds AtkBtn and SkillBtns; hiding it is how every path ends the player's input
    /// for a turn.
    /// </summary>
    [Header("技能按钮")]
    public GameObject SkillGroup;
    public Image SkillBg1;
    public Image SkillBg2;
    public FightSkillBtn AtkBtn;
    /// <summary>
    /// SkillBtns are addressed by a role skill's Pos minus one, and only the first two get click
    /// listeners and keyboard shortcuts, so Pos values of 1 and 2 are the ones this panel drives.
    /// </summary>
    public List<FightSkillBtn> SkillBtns;
    #endregion
    [Header("速度条")]
    #region 速度条

    public RectTransform enemyStartPos;
    /// <summary>
    /// Each bar runs from a start anchor to an end anchor. A head counts as arrived once its local
    /// y is at or below the end anchor's y, and InitSpeed turns each start and end pair into a
    /// per-second velocity.
    /// </summary>
    public RectTransform enemyEndPos;
    public RectTransform StartPos;
    public RectTransform EndPos;
    public RectTransform HeadLayer;
    [Header("头像")]
    public RectTransform headLayer;
    /// <summary>
    /// UpdateSpeedHead shows headLayer or headSortLayer, never both at once, depending on
    /// ChangeHeadLayer.
    /// </summary>
    public RectTransform headSortLayer;
    #endregion
    /// <summary>
    /// Each tap flips ChangeHeadLayer, switching between the moving heads and the sorted head list.
    /// </summary>
    public Button headLayerBtn;


    #region 战术等级
    [Header("战术等级")]

    public Text TacticsTx;
    public Image TacticsImg;
    public Image blockImg;
    public int TacticsImgWidth;
    /// <summary>
    /// Fed by UpdateTacticsBarView with the current tactics points, the level table entry and the
    /// tactics level.
    /// </summary>
    public ActSlider TacticsSlider;
    #endregion

    #region 行动点
    [Header("行动点")]

    public List<Image> actPoints;
    /// <summary>
    /// UpdateActPoint moves one actPoints image per character of the action point count into
    /// PointGroup and parks the rest in PointGroupf, so actPoints needs as many images as the
    /// longest count string, minus sign included.
    /// </summary>
    public RectTransform PointGroup;
    public RectTransform PointGroupf;
    /// <summary>
    /// One fire per point up to Data.Fight.MaxActPoint; fires beyond that count are hidden by
    /// UpdateActPoint.
    /// </summary>
    public List<IndexedImage> actPointFires;
    public Image actPointImg;
    /// <summary>
    /// Shows the count as "x" followed by the number, for example x-2 during an overdraft.
    /// </summary>
    public Text ActPointTxt;


    #endregion

    /// <summary>
    /// Every floating number and label in the fight, from damage and healing to buff names and
    /// combo results, goes through FtxManage.
    /// </summary>
    [Header("飘血字体")]
    public FloatingTextManage FtxManage;

    /// <summary>
    /// SelectImg marks the single current target, placed 1.2 world units above the unit, and
    /// SelectAllImg is shown alongside the target aims when the chosen skill hits all units.
    /// </summary>
    public Image SelectImg;
    public Image SelectAllImg;

    /// <summary>
    /// ShowTipsText shows this text and HideTipsText hides it; after a win, the BattleEnd tick
    /// rewrites it every frame with the exit countdown.
    /// </summary>
    [Header("提示文字")]
    public Text TipsTx;


    #region 连击提示框
    /// <summary>
    /// Only comboFrames[0] is filled by OnUpdateViewSkillBtn; OnSelectSkill asks every frame
    /// whether it holds the pressed skill and hides those that do not.
    /// </summary>
    [Header("连击提示框")]

    public List<FightComboFrame> comboFrames;
    #endregion

    #region 行动条特效
    /// <summary>
    /// ApAnimator plays the action point reward animation started by UpdateTacticsBar and hides
    /// itself when it ends; both animators start hidden in Init.
    /// </summary>
    [Header("行动条特效")]

    public FrameAnimator ApAnimator;

    public FrameAnimator UiAnimator;

    #endregion
    private Vector3 ApBarEffectPos;
    private Vector3 ApLvEffectPos;

    #region 战斗背包
    /// <summary>
    /// Its onUseItemSkill and TouchTips callbacks are wired in Init to OnUseItemSkill and
    /// OnUesItemTip, so using an item resolves in this panel.
    /// </summary>
    [Header("战斗背包")]

    public FightItemBag ItemBag;

    #endregion

    #region 环境信息提示
    /// <summary>
    /// Both DomanialBtn and DomanialCloseBtn toggle this object; DomanialTip holds the description
    /// text of the environment.
    /// </summary>
    [Header("环境信息提示")]

    public RectTransform DomanialObj;
    public Text DomanialTip;
    public Button DomanialCloseBtn;
    #endregion

    #region 角色位置
    //角色
    [Header("角色")]
    public List<UnitProp> UnitList = new List<UnitProp>();
    //敌人
    [Header("敌人")]
    public List<EnemyUnitProp> EnemyList = new List<EnemyUnitProp>();

    /// <summary>
    /// Holds AtkBtn followed by every SkillBtns entry and is built once in Init; combo bars are
    /// started and stopped on all of these buttons together.
    /// </summary>
    List<FightSkillBtn> AllSkillBtns = new List<FightSkillBtn>();
    #endregion

    #region 速度条相关
    //速度排序
    public List<FightHeadSpeed> headList = new List<FightHeadSpeed>();
    /// <summary>
    /// headList holds one head per fight unit, and those heads move along the bar; headSortList is
    /// a display copy that UpdateHeadSortView refills in bar order with living units only.
    /// </summary>
    public List<FightHeadSpeed> headSortList = new List<FightHeadSpeed>();
    #endregion

    public List<Image> TacticsSwayImgList=new List<Image>();

    /// <summary>
    /// Holds the pulls that UpdateUnitInfo collects, keyed by battle position plus side. They are
    /// applied at the end of any tick that gets past the status switch, and the dictionary is then
    /// cleared, so several pulls on one head before that point are summed into one move.
    /// </summary>
    Dictionary<string,FightUnitPullSpeed> pullSpeeds=new Dictionary<string, FightUnitPullSpeed>();

    #region 怪物信息面板
    [Header("怪物信息面板")]
    public FightMonsterInfo fightMonsterInfo;
    #endregion

    #region 瞄准
    [Header("瞄准")]
    public List<FightUnitAim> EnemyAims = new List<FightUnitAim>();
    /// <summary>
    /// Both aim lists are indexed by BattlePos minus one. Init sets each aim to call
    /// OnSelectUnitFunciton when tapped.
    /// </summary>
    public List<FightUnitAim> UnitAims = new List<FightUnitAim>();
    #endregion

    #region 位置层
    [Header("战术等级位置提示")]
    public RectTransform TacticsTipsLayer;
    /// <summary>
    /// FtxManage places combo success and perfect labels under ComboTipsLayer, and places action
    /// point reward labels at TacticsTipsLayer.
    /// </summary>
    [Header("连击位置提示")]
    public RectTransform ComboTipsLayer;
    #endregion
    #endregion

    /// <summary>
    /// Lists every pooled BattleSkillEffect currently taken out. An entry goes back to the pool
    /// when some effect reports its end and this one is no longer playing, or when the fight ends,
    /// which returns all of them at once.
    /// </summary>
    private List<BattleSkillEffect> SkillEffectList = new List<BattleSkillEffect>();

    /// <summary>
    /// The skill id the player last pressed. It is empty at the start of each ally turn, and
    /// SetDefaultSelected then picks a plain enemy target.
    /// </summary>
    private  string CurSelectSkillId ="";

    private Vector3[,] UnitPos;
    private Vector3[] EnemyUnitPos;
    /// <summary>
    /// Every unit in the fight, dead or alive, from Data.Fight.GetFightData; the alive and side
    /// filters near the end of the class all read this list.
    /// </summary>
    List<UnitProps> AllUnitList;
    /// <summary>
    /// The time in seconds a head at MaxSpeed needs to cross its bar, from
    /// BattleSetting.AtkInterval given in milliseconds.
    /// </summary>
    private float AtkInterval;
    /// <summary>
    /// Per-second bar velocities for enemies and allies at full speed ratio; OnBattleSpeed scales
    /// them by each unit's ratio to MaxSpeed.
    /// </summary>
    private Vector3 EnemySpeedPos;
    private Vector3 SpeedPos;
    private BattleStatus _Status;

    /// <summary>
    /// The Update tick's switch reads this value; handlers hand control to the next stage by
    /// assigning it.
    /// </summary>
    public BattleStatus Status
    {
        get { return _Status; }
        set
        {
            _Status = value;
        }
    }

    /// <summary>
    /// The stage to enter when actList runs out during PlaySkill: OnPlaySkillEffect copies it into
    /// Status and resets it to None.
    /// </summary>
    private BattleStatus NextStatus;

    /// <summary>
    /// Seconds left before PlaySkill plays the next actList entry. The end-of-fight check in Update
    /// also waits until it is zero or below.
    /// </summary>
    private float maxActionTime;

    /// <summary>
    /// The unit whose turn it is. The skill buttons, item bag, action point costs and skill use all
    /// read it.
    /// </summary>
    private UnitProps SelectUnit;
    /// <summary>
    /// The chosen target of the player's skill, kept across turns until it dies or another target
    /// is picked.
    /// </summary>
    private UnitProps TargetUnit;

    /// <summary>
    /// Delayed effects of played actions, which UpdateUnitInfo applies in place once their delay
    /// runs out.
    /// </summary>
    private List<FightUnitDataUpdate> FightUnitDatas = new List<FightUnitDataUpdate>();
  
    /// <summary>
    /// Enemy skills waiting for their delay; OnUpdateEnemyUnitActionCalls fires each one once and
    /// then removes it.
    /// </summary>
    private List<EmemyUnitActionCall> EnemyUnitActionCalls = new List<EmemyUnitActionCall>();

   
    /// <summary>
    /// Set at the moment the fight ends. It is true only if every enemy is dead and at least one
    /// ally is alive.
    /// </summary>
    private bool isWin;

    /// <summary>
    /// The key of the enemy last pressed, read by MouseOnClickShowTip after its two-second wait.
    /// </summary>
    private string monsterKey;
    private bool isShowInfo;
    private int timeNum;
    private HandBookInfo handBookInfo;

    private Vector3[,] ComboPos;

    private DomanialSceneInfo domanialData;

    /// <summary>
    /// Set to false only by the MonsterLogBook end, which shows its own panel in place of the
    /// countdown text.
    /// </summary>
    private bool isShowEndClock = true;
    private float ExitCd = 3f;

    /// <summary>
    /// Set when the player confirms quitting. It stops the Update tick and makes OnCloseCall skip
    /// the defeat panel.
    /// </summary>
    private bool ClickClose;


    private bool ChangeHeadLayer;

    private bool IsInit;
    /// <summary>
    /// Counts ally turns started in OnBattleSpeed; some guide steps wait until it reaches 2 or 6.
    /// </summary>
    private int MyselfActCount;
    /// <summary>
    /// Time.time of the last accepted skill button click; clicks within 0.3 seconds of it are
    /// ignored.
    /// </summary>
    private float touchTime;
    private float InBattleTime;
    /// <summary>
    /// The shared queue of actions in play. OnPlaySkillEffect removes its first entry at each step,
    /// and GetActionOverList results are appended after a skill's own actions.
    /// </summary>
    private List<UnitActInfo> actList;
    /// <summary>
    /// The head of the unit whose turn it is, set when that head reaches the end of its bar.
    /// </summary>
    private FightHeadSpeed _selectHead;
    /// <summary>
    /// Set in the CarryOut stage. While it is true, the enemy skips its ready animation and
    /// floating skill name and is sent back at once.
    /// </summary>
    private bool IsEnemyBanning;
    /// <summary>
    /// The pending tween that runs ComboFail on timeout; it is killed when a skill is pressed in
    /// time or when the fight resets.
    /// </summary>
    private Tween ComboFailCall;
    /// <summary>
    /// A per-target hit counter for multi-hit effects within one OnPlaySkillEffect step. Keys are
    /// the battle position, an underscore, then 1 for enemies or 0 for allies.
    /// </summary>
    private Dictionary<string, int> MultiBeatk = new Dictionary<string, int>();
    /// <summary>
    /// Written to Time.timeScale when a fight starts and by the battle_Breakout4 guide step.
    /// </summary>
    private float FightSpeed = 1f;
    /// <summary>
    /// The skill id recorded in the combo success, perfect and fail lists of Data.Fight and in
    /// SkillFrame.
    /// </summary>
    private string CurUseSkillId = "";
    private int speedcut = 6;
    /// <summary>
    /// Whether each button can be used right now: index 0 is the attack button, and 1 and 2 are the
    /// first two skill buttons. OnUpPeculiaritiesObj checks it before a tap counts.
    /// </summary>
    private bool[] isCanSkill = new bool[4];
    /// <summary>
    /// Scratch lists that OnUpdateViewSkillBtn fills with the skills usable in one refresh and
    /// clears at its end; the two lists are kept in step by index.
    /// </summary>
    private List<string> CurComboSkills = new List<string>();
    private List<SkillInfo> CurComboSkillInfos = new List<SkillInfo>();
    /// <summary>
    /// The follow-up skills still open for the current combo. While it is not empty, normal button
    /// clicks are blocked if FightSetting.Combo is 1, and acting units are kept from returning to
    /// their places.
    /// </summary>
    private List<string> ComboSkills = new List<string>();
    /// <summary>
    /// A queue of effect groups that PlaySkillEnumerator plays one group at a time.
    /// </summary>
    private List<List<BattleEffectData>> effectDataList = new List<List<BattleEffectData>>();


    /// <summary>
    /// Runs once per panel instance, guarded by IsInit. Start and Open both call it, so whichever
    /// runs first builds the button list, hides the overlays and wires the aim and item bag
    /// callbacks.
    /// </summary>
    void Init()
    {
        if (IsInit) return;
        // Row r of ComboPos holds r + 1 x offsets, one for each slot when there are r + 1 slots;
        // cells past that stay at zero.
        ComboPos = new Vector3[4, 4];
        ComboPos[0, 0] = new Vector3(0, 0);
        ComboPos[1, 0] = new Vector3(-150, 0);
        ComboPos[1, 1] = new Vector3(262, 0);
        ComboPos[2, 0] = new Vector3(0, 0);
        ComboPos[2, 1] = new Vector3(-311, 0);
        ComboPos[2, 2] = new Vector3(311, 0);
        ComboPos[3, 0] = new Vector3(-406, 0);
        ComboPos[3, 1] = new Vector3(-140, 0);
        ComboPos[3, 2] = new Vector3(165, 0);
        ComboPos[3, 3] = new Vector3(448, 0);
        // The attack button goes in first, so AllSkillBtns starts with AtkBtn, followed by the
        // skill buttons in list order.
        AllSkillBtns.Add(AtkBtn);
        foreach (var btn in SkillBtns)
        {
            AllSkillBtns.Add(btn);
        }
       
        HideTipsText();
        SelectImg.gameObject.SetActive(false);
        SelectAllImg.gameObject.SetActive(false);
        // Both aim lists route taps to OnSelectUnitFunciton, which finds the target by battle
        // position and side.
        foreach (var a in EnemyAims)
        {
            a.Hide();
            a.SelectUnitCall = OnSelectUnitFunciton;
        }

        foreach (var a in UnitAims)
        {
            a.Hide();
            a.SelectUnitCall = OnSelectUnitFunciton;
        }

        foreach (var f in comboFrames)
        {
            f.Init();
        }

        ApBarEffectPos = new Vector3(33.4f, -40.3f);
        ApLvEffectPos = new Vector3(-132f, -37.8f);
        ApAnimator.gameObject.SetActive(false);
        UiAnimator.gameObject.SetActive(false);


        fightMonsterInfo.gameObject.SetActive(false);
        ItemBag.gameObject.SetActive(false);
        ItemBag.onUseItemSkill = OnUseItemSkill;
        ItemBag.TouchTips = OnUesItemTip;
        FieldImg.gameObject.SetActive(false);
        DomanialBtn.gameObject.SetActive(false);
        DomanialObj.gameObject.SetActive(false);
        CheckHelpManual(false);

        BattleSkillEffectHelp.Init(bLayer, mLayer, sLayer);
        IsInit = true;
    }

    /// <summary>
    /// Hides and clears every unit, head and sorted head, closes the skill panel, and wipes the
    /// combo counters and the environment index. After this, InitBattleUnit can fill the slots for
    /// the next fight. SetData(null) matters because GetUnitProp and GetFightHead only match slots
    /// whose DisplayedData is not null.
    /// </summary>
    public void ResetUnit()
    {
        foreach (var u in UnitList)
        {
            u.gameObject.SetActive(false);
            u.SetData(null);
        }

        foreach (var u in EnemyList)
        {
            u.gameObject.SetActive(false);
            u.SetData(null);
            // SetBattleUnit sets the callback again for each enemy it places, so slots the next
            // fight leaves empty keep no callback.
            u.SelectUnitCall = null;
        }

        foreach (var u in headList)
        {
            u.gameObject.SetActive(false);
            u.SetData(null);
        }

        foreach (var u in headSortList)
        {
            u.gameObject.SetActive(false);
        }

        SkillGroup.gameObject.SetActive(false);
        DrugBtn.gameObject.SetActive(false);
        // The exit countdown is restored to its full length because the BattleEnd state used it up in
        // the last fight.
        ExitCd = 3f;

        // Combo stage and touch counters are per fight; both dictionaries start empty and fill
        // again on lookup.
        ResetSkillComboIndex();
        ResetSkillComboTouchCount();
        domanialData = null;
    }




    protected override void  Start()
    {
        base.Start();
        // Covers a panel that starts before it is first opened; Init returns at once if Open
        // already ran it.
        Init();
    }


    // Update is called once per frame
    void Update()
    {
        // All per-frame fight logic runs in a callback passed to TickMgr.AddTick. That callback
        // reads Time.deltaTime, which Time.timeScale scales, so dt is zero while a guide has time
        // frozen.
        Get<TickMgr>().AddTick(() =>
        {
            float dt = Time.deltaTime;

            if (Status == BattleStatus.StepUp)
            {
                // InBattleTime grows only while Status is StepUp. The 30-second limit below
                // therefore counts time spent in that state, not total fight time.
                InBattleTime += dt;
            }

            // Quitting stops everything below, including pending unit updates and enemy action
            // calls.
            if (ClickClose || Status == BattleStatus.StepUp) return;
            // Pending unit updates and enemy action calls advance before the status switch, so a
            // status they set is handled in the same tick.
            UpdateUnitInfo(dt);
            OnUpdateEnemyUnitActionCalls(dt);

            // The fight ends on the time limit, or when all action playback is finished and one
            // side is wiped out. The Status != BattleEnd guard keeps the second path from firing again
            // on later frames. The end handlers reset InBattleTime to 0.
            if (InBattleTime > 30f ||
                (maxActionTime <= 0f
                 && GetIsBattleEnd()
                 && Status != BattleStatus.BattleEnd)
            )
            {
                // On time-out, the fight counts as a win only if every enemy is already dead and
                // an ally is alive; otherwise it is a loss.
                isWin = GetAllEnemyDead() && !GetMyTeamDead();
                Status = BattleStatus.BattleEnd;
                OnBattleEnd();
            }

            #region 判断战斗状态

            switch (Status)
            {
                case BattleStatus.None:
                    return;
                case BattleStatus.StepUp:
                    return;
                case BattleStatus.RunFor:
                    // RunFor is the only stage in which heads move.
                    OnBattleSpeed(dt);
                    break;
                case BattleStatus.SelectSkillAndTarget:
                    // Keyboard shortcuts are read only while the player is choosing a skill.
                    GetInputKeyDown();
                    #region 出招等待
                    // isWaitSelectSkill is raised when a unit's turn begins. Clearing it here
                    // makes the combo counters, touch counts and usingSkills reset once when the
                    // turn opens, not on every frame of the choice.
                    if (isWaitSelectSkill)
                    {
                        isTouchSkill = false;
                        isWaitSelectSkill = false;
                        ResetSkillComboIndex();
                        ResetSkillComboTouchCount();
                        usingSkills.Clear();
                        OnCarryOutSelectSkill();
                    }
                    #endregion
                    break;
                case BattleStatus.Combo:
                    bool isGuide = false;
                    // In the fight with this CurFbId, while that guide is not done and the player
                    // has had at least six turns, the combo waits on the guide. The first frame
                    // shows the guide and freezes time 0.2 seconds later; later frames do nothing
                    // until the battle_ComboIng step calls OnGotoCombo.
                    if ("ZoneConfig.fubenyindao02" == Data.Fight.CurFbId &&
                        !Data.Guide.CheckGuideDone("GuideConfig.Battle_Combo1", 21) && MyselfActCount >= 6)
                    {
                        if (!isGuideCombo)
                        {
                            SetGuideFingerPos = true;
                            CheckGuide();
                            Invoke(nameof(OnStopTimeSpeed), 0.2f);
                        }

                        isGuide = true;
                        isGuideCombo = true;
                    }

                    if (!isGuide)
                    {
                        // OnGotoCombo either reopens the skill panel for the next combo step or
                        // returns to the speed bar.
                        OnGotoCombo();
                    }

                    break;
                case BattleStatus.CarryOut:
                    // A unit that can change form, in a fight that allows it, changes form instead
                    // of acting. ChangeUnit sends the flow back to CarryOut after its passives
                    // have played.
                    if (_selectHead.DisplayedData.IsChange() && Data.Fight.isChangeMonster)
                    {
                        ChangeUnit(_selectHead.DisplayedData);
                    }
                    else
                    {
                        ComboSkills.Clear();
                        // Moving the head to the last sibling keeps it drawn above the others
                        // while it acts.
                        _selectHead.transform.SetAsLastSibling();
                        _selectHead.SetFinish();
                        // The unit is looked up on the enemy side. CarryOut is entered from the
                        // enemy branch of OnBattleSpeed and from ChangeUnit.
                        var unit = GetUnitProp(_selectHead.DisplayedData.BattlePos, true);
                        IsEnemyBanning = BattleFeatures.Instance.IsBanningAction(unit.DisplayedData);
                        if (!IsEnemyBanning)
                        {
                            OnReadyAction(_selectHead.DisplayedData.BattlePos, true);
                        }

                        // Runs whether or not the unit is barred from acting.
                        // OnEnemyUnitActionSkill sends a barred unit straight back.
                        OnCarryOutUnit(_selectHead.DisplayedData.BattlePos, _selectHead.DisplayedData.IsEnemy);
                    }

                    break;
                // ActEnd hands control back to CarryOut with no follow-up state queued.
                case BattleStatus.ActEnd:
                    Status = BattleStatus.CarryOut;
                    NextStatus = BattleStatus.None;
                    break;
                case BattleStatus.PlaySkill:
                    // OnPlaySkillEffect sets maxActionTime to the longest queued delay plus a
                    // short wait. When it runs out, the next actList entry plays, and once the
                    // list is empty Status moves on to NextStatus. Example: target delays of 0.5
                    // and 0.8 seconds give 0.8 + 0.3 = 1.1 seconds before the next step.
                    maxActionTime -= dt;
                    if (maxActionTime <= 0f)
                    {
                        OnPlaySkillEffect(actList);
                    }
                    else if (maxActionTime <= 0f)
                    {
                        Status = NextStatus;
                        NextStatus = BattleStatus.None;
                    }

                    break;
                case BattleStatus.BattleEnd:
                    #region 退出战斗
                    // ExitCd only counts down here. The panel actually closes from the DelayedCall
                    // that the end handlers start. The cast truncates, so 2.7 seconds left shows
                    // as 2.
                    ExitCd -= dt;
                    if (isWin && isShowEndClock)
                    {
                        ShowTipsText($"退出战斗场景剩余{(int)ExitCd}秒");
                    }

                    #endregion
                    return;
            }

            #endregion

            // Pulls gathered in this tick are applied after the switch. Stages that return from
            // the switch leave them queued until a later tick gets this far.
            if (pullSpeeds.Count>0)
            {
                foreach (var pull in pullSpeeds.Values)
                {
                    PullSpeedBar(pull.percent,pull.head,pull.floatMsg);
                }
                pullSpeeds.Clear();
            }
        });
    }

    /// <summary>
    /// Maps Space to the attack button and 1 or keypad 1, and 2 or keypad 2, to the first two skill
    /// buttons by invoking their onClick. Only the first matching key in that order acts in a
    /// frame.
    /// </summary>
    private void GetInputKeyDown()
    {

        if(Input.GetKeyDown(KeyCode.Space))
        {
            AtkBtn.btn.onClick.Invoke();
        }
        else if(Input.GetKeyDown(KeyCode.Keypad1)|| Input.GetKeyDown(KeyCode.Alpha1))
        {
            SkillBtns[0].btn.onClick.Invoke();
        }
        else if (Input.GetKeyDown(KeyCode.Keypad2) || Input.GetKeyDown(KeyCode.Alpha2))
        {
            SkillBtns[1].btn.onClick.Invoke();
        }
    }

    /// <summary>
    /// Subscriptions added to Listeners are handled by the base class. The pointer down, hold and
    /// up handlers on the skill buttons are attached separately at the end and removed in
    /// RemoveListeners.
    /// </summary>
    public override void AddListeners()
    {
        base.AddListeners();
        Listeners += Rexes.SdkLoginOutSucess.AsRexListener().Subscribe((o) =>
        {
            // After an SDK logout, a confirm tip with no cancel button appears. Closing it drops
            // the connection to the login server if connected, turns off reconnecting and switches
            // to LoginScene.
            TipMgr.ShowConfirmTip(new ConfirmParams()
            {
                MsgStr = "游戏已登出",
                isShowCancel = false,
                CloseCall = () =>
                {
                    if (Get<NetworkSubSystem>().isConnectLoginServer)
                    {
                        Get<NetworkSubSystem>().Client.Close("返回登录");
                        Get<NetworkSubSystem>().isNeedReConnect = false;
                    }

                    UIManager.Instance.ChangeScene("LoginScene");
                }
            });
        });


        // For the first skill button, a click is ignored if it comes within 0.3 seconds of the
        // last accepted one, if the button is disabled, if a combo is pending while
        // FightSetting.Combo is 1, or if a skill is already in progress. The cost of the skill's
        // current combo stage plus the buff change is charged before OnSelectSkill runs.
        Listeners += SkillBtns[0].btn.AsRexListener().Subscribe( (_) =>
        {
            float CurTime = Time.time;
            if (CurTime - touchTime < 0.3f  || !SkillBtns[0].BtnEnabled) return;
            if (ComboSkills.Count > 0 && Data.dataCache.Data.FightSetting.Combo == 1) return;
            if (isTouchSkill) return;
            #region 消耗行动点
#pragma warning disable CS0618
            // The first skill entry of the first equipped role skill is the id used for both the
            // cost and the selection.
            string skillId = SelectUnit.RoleSkills[0].EquipItem.GetSkills()[0].Id;
#pragma warning restore CS0618
            touchTime = CurTime;
            int buffApCost = SelectUnit.GetBuffApCost(21, BuffFlagType.ApCost);
            int cost = BattleFeatures.Instance.GetFuBoxCostApCount(skillId, SelectUnit, BattleFeatures.Instance.GetSkillActPoint(skillId, GetSkillComboIndex(skillId))) + buffApCost;
            // Every CostActPoint call in this panel is passed the negated cost.
            Data.Fight.CostActPoint(-cost);
            #endregion
            OnSelectSkill(skillId);
        });

        // Works the same as the first button but for RoleSkills[1], with its own argument to
        // GetBuffApCost.
        Listeners += SkillBtns[1].btn.AsRexListener().Subscribe((_) =>
        {
            float CurTime = Time.time;
            if (CurTime - touchTime < 0.3f  || !SkillBtns[1].BtnEnabled) return;
            if (ComboSkills.Count > 0 && Data.dataCache.Data.FightSetting.Combo == 1) return;
            if (isTouchSkill) return;
            #region 消耗行动点
#pragma warning disable CS0618
            string skillId = SelectUnit.RoleSkills[1].EquipItem.GetSkills()[0].Id;
#pragma warning restore CS0618
            touchTime = CurTime;
            int buffApCost = SelectUnit.GetBuffApCost(22, BuffFlagType.ApCost);
            int cost = BattleFeatures.Instance.GetFuBoxCostApCount(skillId, SelectUnit, BattleFeatures.Instance.GetSkillActPoint(skillId, GetSkillComboIndex(skillId))) + buffApCost;
            Data.Fight.CostActPoint(-cost);
            #endregion
            OnSelectSkill(skillId);
        });

        // The attack button has the same guards as the skill buttons but charges no action point
        // cost before OnSelectSkill.
        Listeners += AtkBtn.btn.AsRexListener().Subscribe((_) =>
        {
            float CurTime = Time.time;
            if (CurTime - touchTime < 0.3f || !AtkBtn.BtnEnabled) return;
            if (ComboSkills.Count > 0 && Data.dataCache.Data.FightSetting.Combo == 1) return;
            if (isTouchSkill) return;
            touchTime = CurTime;
            Data.Fight.AddActPoint(0);
#pragma warning disable CS0618
            OnSelectSkill(SelectUnit.Atk);
#pragma warning restore CS0618
        });

        // Ignored while a skill is in progress.
        Listeners += DrugBtn.AsRexListener().Subscribe((_) =>
        {
            if (isTouchSkill) return;
            // Before its items are loaded, the bag gets the points available including overdraft,
            // the drug text, and the extra cost from passive box skills plus buff changes.
            ItemBag.Ap = Data.Fight.GetActPointAndOverdraftLimit();
            ItemBag.SetDrugTx(BattleFeatures.Instance.GetDrugBox(SelectUnit.PassivitySkills));
            ItemBag.ExtraAp = BattleFeatures.Instance.GetDrugBoxCostApCount(SelectUnit.PassivitySkills)
                + SelectUnit.GetBuffApCost(1, BuffFlagType.DrugCost);
            // The bag is filled only after CheckAndGetAllItems calls back, so the item list
            // reflects loaded items.
            Data.CheckAndGetAllItems(() =>
            {
                ItemBag.SetData(SelectUnit.FightBag);
            });
        });

        Listeners += DomanialBtn.AsRexListener().Subscribe((_) =>
        {
            // Toggles the environment description panel; DomanialCloseBtn below does the same.
            bool isActive = !DomanialObj.gameObject.activeSelf;
            DomanialObj.gameObject.SetActive(isActive);
        });
        
        Listeners += headLayerBtn.AsRexListener().Subscribe((_) =>
        {
            ChangeHeadLayer = !ChangeHeadLayer;
            // Applies the new flag to the two head layers at once.
            UpdateSpeedHead();
        });

        Listeners += SettingBtn.AsRexListener().Subscribe((_) =>
        {
            UIManager.Instance.Show("Panel_FightSetting");
        });


        Listeners += DomanialCloseBtn.AsRexListener().Subscribe((_) =>
        {
            bool isActive = !DomanialObj.gameObject.activeSelf;
            DomanialObj.gameObject.SetActive(isActive);
        });

        // Pointer handlers give the skill buttons and the attack button a long-press skill tip and
        // a short-tap path to using the skill; RemoveListeners takes them off.
        foreach (var btn in SkillBtns)
        {
            EventTriggerListener.Get(btn.gameObject).onDown += OnDownPeculiaritiesObj;
            EventTriggerListener.Get(btn.gameObject).onHold += OnHoldPeculiaritiesObj;
            EventTriggerListener.Get(btn.gameObject).onUp += OnUpPeculiaritiesObj;
        }
        EventTriggerListener.Get(AtkBtn.gameObject).onDown += OnDownPeculiaritiesObj;
        EventTriggerListener.Get(AtkBtn.gameObject).onHold += OnHoldPeculiaritiesObj;
        EventTriggerListener.Get(AtkBtn.gameObject).onUp += OnUpPeculiaritiesObj;

        #region 快捷方式

        // Shows a guide after dt seconds in two tutorial fights, chosen by CurFbId and by which
        // guides are not yet done.
        Listeners += Rexes.OnSkillComboGuide.AsRexListener().Subscribe((dt) =>
        {

            if ("ZoneConfig.fubenyindao02" == Data.Fight.CurFbId &&
                !Data.Guide.CheckGuideDone("GuideConfig.Battle_Combo2", 26) && MyselfActCount >= 6)
            {
                Invoke(nameof(ShowBattle_Combo1), dt);
            }
            else if ("ZoneConfig.fubenyindao03" == Data.Fight.CurFbId &&
                     !Data.Guide.CheckGuideDone("GuideConfig.Battle_Breakout2", 23))
            {
                Invoke(nameof(ShowBattle_Breakout2), dt);
            }
        });

        // When the talk ends in that fight, the guide step is marked done, tactics level is set to
        // 1 with full action points, and the bar, points and skill buttons refresh before the
        // guide is checked again 0.2 seconds later.
        Listeners += Rexes.OnTalkEndCall.AsRexListener().Subscribe((_) =>
        {
            if ("ZoneConfig.fubenyindao03" == Data.Fight.CurFbId)
            {
                Rexes.GuideFuncActComplete.Invoke(GuideFunc.battle_Breakout2);

                Data.Guide.SetGuideGroupIDDone(FunctionOpenType.GuideGroupID_23, 2);
                Data.Fight.SetTacticsLvAndFullAp(1);
                UpdateActPoint();
                UpdateTacticsBar();
                OnUpdateViewSkillBtn(false);
                Invoke(nameof(CheckGuide), 0.2f);
            }
        });

        #endregion
    }

    /// <summary>
    /// Restores the time scale that OnStopTimeSpeed set to zero, then shows the next combo guide.
    /// </summary>
    void ShowBattle_Combo1()
    {
        Time.timeScale = 1;
        ShowGuideView("GuideConfig.Battle_Combo2", 26);
    }

    void ShowBattle_Breakout2()
    {
        ShowGuideView("GuideConfig.Battle_Breakout2", 23);
    }

    /// <summary>
    /// Opens the guide panel only if this guide is in progress and has a current step; otherwise it
    /// falls back to CheckGuide.
    /// </summary>
    void ShowGuideView(string GuideId, int GroupId, bool isSetFingerPos = false)
    {
        if (Data.Guide.CheckGuideIng(GuideId, GroupId) && Data.Guide.GetCurGuide() != null)
        {
            UIManager.Instance.Show(ZalreRenPanel.GuidePanel.Name, new OpenParam { isLook = isSetFingerPos });
        }
        else
        {
            CheckGuide();
        }
    }


    /// <summary>
    /// Runs the base guide check only while a fight is open, and only in the listed tutorial fights
    /// or while the tactics level guide is in progress.
    /// </summary>
    protected override void CheckGuide()
    {
        if (!isOpenFight)
        {
            return;
        }
        if (Data.Fight.CurFbId == "ZoneConfig.fubenyindao01" || Data.Fight.CurFbId == "ZoneConfig.fubenyindao02" || Data.Fight.CurFbId == "ZoneConfig.fubenyindao03"
            || Data.Fight.CurFbId == "ZoneConfig.xs_out_002" || Data.Guide.CheckGuideIng("GuideConfig.Battle_TacticsLvUp", 25))
        {
            base.CheckGuide();
        }
    }


    /// <summary>
    /// Each guide step performs the action the player is told to take, such as a button click or
    /// target selection, in the fight the step belongs to, then reports the step complete. A step
    /// that matched no block is still reported complete at the end, so the guide is not left
    /// waiting on this panel.
    /// </summary>
    protected override void GuideActCallback(GuideFunc guideFunc)
    {
        base.GuideActCallback(guideFunc);
        if (Data.Fight.CurFbInfo == null)
        {
            return;
        }
        bool isContinue = false;

        if (guideFunc == GuideFunc.battle_attck1)
        {
            if (Data.Fight.CurFbId == "ZoneConfig.fubenyindao01" || Data.Fight.CurFbId == "ZoneConfig.xs_out_002")
            {
                // Invoking onClick runs the same checks and cost as a player's click.
                AtkBtn.btn.onClick.Invoke();
                isContinue = true;

                Rexes.GuideFuncActComplete.Invoke(guideFunc);
            }
        }

        if (guideFunc == GuideFunc.battle_select)
        {
            if (Data.Fight.CurFbId == "ZoneConfig.fubenyindao01" || Data.Fight.CurFbId == "ZoneConfig.xs_out_002")
            {
                // Acts as a tap on the enemy at battle position 1, which resolves the selected
                // skill on it.
                OnSelectUnitFunciton(1, true);
                isContinue = true;

                Rexes.GuideFuncActComplete.Invoke(guideFunc);
            }
        }

        if (guideFunc == GuideFunc.battle_select2)
        {
            if (Data.Fight.CurFbId == "ZoneConfig.fubenyindao01" || Data.Fight.CurFbId == "ZoneConfig.xs_out_002")
            {
                // Moves the target marker to the enemy at battle position 5 without using a skill.
                OnChangeEnemyTerget(5, true);
                isContinue = true;

                Rexes.GuideFuncActComplete.Invoke(guideFunc);
            }
        }

        if (guideFunc == GuideFunc.battle_select3)
        {
            if (Data.Fight.CurFbId == "ZoneConfig.fubenyindao01" || Data.Fight.CurFbId == "ZoneConfig.xs_out_002")
            {
                isContinue = true;

                Rexes.GuideFuncActComplete.Invoke(guideFunc);
            }
        }

        if (guideFunc == GuideFunc.battle_attck2)
        {
            if (Data.Fight.CurFbId == "ZoneConfig.fubenyindao02")
            {
                AtkBtn.btn.onClick.Invoke();
                isContinue = true;
                Rexes.GuideFuncActComplete.Invoke(guideFunc);
            }
        }

        if (guideFunc == GuideFunc.battle_attckEnd2)
        {
            if (Data.Fight.CurFbId == "ZoneConfig.fubenyindao02")
            {
                OnSelectUnitFunciton(2, true);
                isContinue = true;
                Rexes.GuideFuncActComplete.Invoke(guideFunc);
            }
        }

        if (guideFunc == GuideFunc.battle_attckEnd)
        {
            if (Data.Fight.CurFbId == "ZoneConfig.fubenyindao02")
            {
                SkillBtns[0].btn.onClick.Invoke();
                isContinue = true;
                Rexes.GuideFuncActComplete.Invoke(guideFunc);
            }
        }

        if (guideFunc == GuideFunc.battle_attck3)
        {
            if (Data.Fight.CurFbId == "ZoneConfig.fubenyindao02")
            {
                AtkBtn.btn.onClick.Invoke();
                isContinue = true;
                Rexes.GuideFuncActComplete.Invoke(guideFunc);
            }
        }

        if (guideFunc == GuideFunc.battle_ComboStart)
        {
            if (Data.Fight.CurFbId == "ZoneConfig.fubenyindao02")
            {
                SkillBtns[0].btn.onClick.Invoke();
                isContinue = true;
                Rexes.GuideFuncActComplete.Invoke(guideFunc);
            }
        }

        if (guideFunc == GuideFunc.battle_ComboIng)
        {
            if (Data.Fight.CurFbId == "ZoneConfig.fubenyindao02")
            {
                // Time was frozen for the combo guide, so it is restored before OnGotoCombo shows
                // the combo panel.
                Time.timeScale = 1f;
                OnGotoCombo();
                isContinue = true;
                Rexes.GuideFuncActComplete.Invoke(guideFunc);
            }
        }

        if (guideFunc == GuideFunc.battle_ComboEnd)
        {
            if (Data.Fight.CurFbId == "ZoneConfig.fubenyindao02")
            {
                // Clearing isGuideCombo lets later combo refreshes schedule their timeout again.
                isGuideCombo = false;
                SkillBtns[0].btn.onClick.Invoke();
                Time.timeScale = 1f;
                isContinue = true;
                Rexes.GuideFuncActComplete.Invoke(guideFunc);
            }
        }

        if (guideFunc == GuideFunc.battle_Breakout2)
        {
            if (Data.Fight.CurFbId == "ZoneConfig.fubenyindao03")
            {
                isContinue = true;
                Rexes.GuideFuncActComplete.Invoke(guideFunc);
            }
        }

        if (guideFunc == GuideFunc.battle_Breakout3)
        {
            if (Data.Fight.CurFbId == "ZoneConfig.fubenyindao03")
            {
                SkillBtns[0].btn.onClick.Invoke();
                // Setting isGuideCombo keeps OnUpdateViewSkillBtn from scheduling the combo
                // timeout while the guide runs.
                isGuideCombo = true;
                isContinue = true;
                Rexes.GuideFuncActComplete.Invoke(guideFunc);
            }
        }

        if (guideFunc == GuideFunc.battle_Breakout4)
        {
            if (Data.Fight.CurFbId == "ZoneConfig.fubenyindao03")
            {
                Time.timeScale = FightSpeed;
                SkillBtns[0].btn.onClick.Invoke();
                isContinue = true;
                Rexes.GuideFuncActComplete.Invoke(guideFunc);
            }
        }

        if (guideFunc == GuideFunc.battle_BreakoutEnd)
        {
            if (Data.Fight.CurFbId == "ZoneConfig.fubenyindao03")
            {
                isGuideCombo = false;
                SkillBtns[0].btn.onClick.Invoke();
                isContinue = true;
                Rexes.GuideFuncActComplete.Invoke(guideFunc);
            }
        }

        // This step and the next are not limited to a fight id.
        if (guideFunc == GuideFunc.battle_TacticsLvUp)
        {
            SkillBtns[0].btn.onClick.Invoke();
            isContinue = true;
            Rexes.GuideFuncActComplete.Invoke(guideFunc);
        }

        if (guideFunc == GuideFunc.battle_attck_yao)
        {
            DrugBtn.onClick.Invoke();
            isContinue = true;
            Rexes.GuideFuncActComplete.Invoke(guideFunc);
        }

        if (!isContinue)
        {
            Rexes.GuideFuncActComplete.Invoke(guideFunc);
        }
    }

    #region 连击指导
    /// <summary>
    /// Sets the time scale to zero. Update's dt then becomes zero, so bars, delays and countdowns
    /// stop until a guide step restores time.
    /// </summary>
    void OnStopTimeSpeed()
    {
        Time.timeScale = 0;
    }
    #endregion

    /// <summary>
    /// Removes the pointer handlers that AddListeners attached to the skill and attack buttons.
    /// </summary>
    public override void RemoveListeners()
    {
        base.RemoveListeners();
        foreach (var btn in SkillBtns)
        {
            EventTriggerListener.Remove(btn.gameObject);
        }

        EventTriggerListener.Remove(AtkBtn.gameObject);
    }


    /// <summary>
    /// Exactly one of the two head layers is active.
    /// </summary>
    void UpdateSpeedHead()
    {
        headSortLayer.gameObject.SetActive(!ChangeHeadLayer);
        headLayer.gameObject.SetActive(ChangeHeadLayer);
    }

    /// <summary>
    /// Init runs before ResetUnit so the lists are built on the first open. The StepUp status
    /// keeps Update from running the battle until the opening passives have played.
    /// </summary>
    public override void Open(OpenParam openParam = null)
    {
        base.Open(openParam);
        Init();
        // Each fight opens with headLayer showing.
        ChangeHeadLayer = true;
        UpdateSpeedHead();
        
        ClickClose = false;
        TargetUnit = null;
        // The end handlers disable closeBtn, so it is enabled again here for the new fight.
        closeBtn.enabled = true;
        Status = BattleStatus.StepUp;
        InBattleTime = 0;
        HideTipsText();
        ResetUnit();
        TextureLoadHelper.SetSprite(FightBg, Data.Fight.FightBgPath);
        // Places the units and starts the opening passives; this must follow ResetUnit, which
        // clears the slots it fills.
        InitBattleUnit();
        timeNum = 0;
        isOpenFight = true;
        isGuideCombo = false;
    }

    /// <summary>
    /// Loads the unit list, places the units, resets the turn count and applies FightSpeed as the
    /// time scale.
    /// </summary>
    void InitBattleUnit()
    {
        AllUnitList = Data.Fight.GetFightData();
        SetBattleUnit();
        MyselfActCount = 0;
        Time.timeScale = FightSpeed;
    }

    /// <summary>
    /// 设置战斗单位
    /// </summary>
    void SetBattleUnit()
    {
        // Places each unit of AllUnitList into a slot and aim, sets up the tactics bar, speed bar
        // and action points, applies an environment if the fight has one, and then plays the
        // opening passives.
        int EnemyCount = 0;
        int UnitCount = 0;
        
        foreach (var unit in AllUnitList)
        {
            if (unit.IsEnemy)
            {
                // Enemy slots are BattlePos minus one, and Math.Max puts position 0 in slot 0.
                // Example: BattlePos 3 fills EnemyList[2] and EnemyAims[2].
                int index = Math.Max(0, unit.BattlePos - 1);
                LineupData lineup = Data.Fight.GetLineupDataByPos(unit.BattlePos);
                EnemyList[index].SetData(unit);
                EnemyList[index].UpdateActPoint();
                EnemyList[index].gameObject.SetActive(true);
                EnemyAims[index].SetData(unit);
                EnemyAims[index].transform.localPosition = EnemyList[index].transform.localPosition;
                EnemyList[index].SelectUnitCall = OnChangeEnemyTerget;
                // A lineup entry overrides the slot's scene position and scale; the aim is moved
                // again afterward so it stays on the unit.
                if (lineup != null)
                {
                    Vector3 pos = Vector3.one;
                    pos.x = lineup.X;
                    pos.y = lineup.Y;
                    EnemyList[index].GetComponent<RectTransform>().anchoredPosition = pos;
                    EnemyList[index].pos = pos;
                    EnemyList[index].SetScale(lineup.Scale);
                    EnemyAims[index].transform.localPosition = EnemyList[index].transform.localPosition;
                }

                var go = EnemyList[index].btn.gameObject;
                // Holding an enemy starts MouseOnClickShowTip, which shows its handbook entry
                // after two seconds; releasing earlier stops it. The coroutine is started by name
                // so StopCoroutine with the same name can stop it.
                EventTriggerListener.Get(go).onDown += (obj) =>
                {
                    monsterKey = unit.Key;
                    StartCoroutine(nameof(MouseOnClickShowTip));
                };
                EventTriggerListener.Get(go).onUp += (obj) =>
                {
                    StopCoroutine(nameof(MouseOnClickShowTip));
                };
                #region 设置怪物
                EnemyCount++;
                #endregion
            }
            else
            {
                // Allies are numbered 1, 2, 3 in list order, which overwrites their BattlePos, so
                // ally positions line up with UnitList and UnitAims indexes.
                unit.BattlePos = UnitCount + 1;
                UnitList[UnitCount].SetData(unit);
                UnitList[UnitCount].gameObject.SetActive(true);
                UnitAims[UnitCount].SetData(unit);
                UnitAims[UnitCount].transform.localPosition = UnitList[UnitCount].transform.localPosition;
                UnitAims[UnitCount].SelectUnitCall = OnSelectUnitFunciton;
                UnitCount++;
            }
        }

        SkillGroup.gameObject.SetActive(false);
        DrugBtn.gameObject.SetActive(false);
        #region 战术等级
        UpdateTacticsBar();
        #endregion
        #region 速度条
        InitSpeed();
        OnInitHeadList();
        #endregion

        #region 战术
        UpdateActPoint();
        #endregion

        #region 环境信息
        // An environment set for the fight applies to every living unit before any passive runs.
        if (!string.IsNullOrEmpty(Data.Fight.DomanialId))
        {
            DomanialInfo stage = DataStorage.GetObject<DomanialInfo>(Data.Fight.DomanialId);

            SetDomanialByAllUnit(stage);
            SetDomanialLevelAttrByAllUnit();
            UpdateViewByAllUnit();
        }
        #endregion

        #region 被动技能
        // Opening passives play through PlaySkill, then the speed bar starts. Each call
        // site passes its own id range to OnCarryOutPassiveSkill.
        Status = BattleStatus.PlaySkill;
        NextStatus = BattleStatus.RunFor;
        actList = BattleFeatures.Instance.OnCarryOutPassiveSkill(
           GetAliveUnits().ToList(), Data.Fight.TacticsLv, null, AllUnitList, 1000, 2000);
        OnPlaySkillEffect(actList);
        #endregion
    }

    private bool isOpenFight;
    private bool isGuideCombo;

    /// <summary>
    /// 点击技能
    /// </summary>
    /// <param name="index"></param>
    void OnSelectUnitFunciton(int index,bool isEnemy)
    {
        // Runs when the player taps an aim after choosing a skill that needs a target. It uses
        // CurSelectSkillId on that target and books the use in Data.Fight. It then queues a combo
        // when GetSkillComboCount returns follow-ups and IsTaolu or IsComboSkill accepts
        // usingSkills; otherwise it appends the end-of-turn actions and returns to the speed bar.
        UnitPropBase unit = GetUnitProp(index, isEnemy);
        TargetUnit = unit.DisplayedData;

        HideTipsText();
        foreach (var item in EnemyAims)
        {
            item.Hide();
        }
        foreach (var item in UnitAims)
        {
            item.Hide();
        }

        SelectAllImg.gameObject.SetActive(false);
        // The marker is shown only for a living enemy target, and it sits 1.2 units above that
        // unit's hit point bar.
        SelectImg.gameObject.SetActive(TargetUnit!=null&&!TargetUnit.IsDeath&& TargetUnit.IsEnemy); 
        Vector3 pos=unit.HpBar.transform.position;
        pos.y += 1.2f;
        SelectImg.transform.position = pos;

        HideTipsText();
        SkillGroup.gameObject.SetActive(false);
        DrugBtn.gameObject.SetActive(false);
        #region 技能计算
        // The actions are computed against a snapshot of the living units, since ToList copies the
        // filtered list before the skill changes anyone.
        actList = BattleFeatures.Instance.OnUseSkill(CurSelectSkillId, SelectUnit, TargetUnit, GetAliveUnits().ToList(), AllUnitList, Data.Fight.TacticsLv);
        CurUseSkillId = CurSelectSkillId;
        usingSkills.Add(CurSelectSkillId);
        Data.Fight.AddUnitUseSkillCount(SelectUnit.UnitUid, CurSelectSkillId);
        Data.Fight.AddTacticsPoint(CurSelectSkillId);
        ShowSkillFloatText(CurSelectSkillId, SelectUnit);
        AddSkillComboIndex(CurSelectSkillId);
        Data.Fight.AddUnitUseSkill(SelectUnit.RoleId, CurSelectSkillId);
        SelectImg.gameObject.SetActive(TargetUnit != null && TargetUnit.IsEnemy && TargetUnit.IsDeath == false);

        int apCount = Data.Fight.GetActPointAndOverdraftLimit();

        #region 设置当前角色所有技能
        // CurUnitAllSkill is rebuilt as the unit's skills plus its basic attack, so
        // GetSkillComboCount can choose follow-ups from all of them.
        CurUnitAllSkill.Clear();
        List<string> curSkills = SelectUnit.Skills;
        CurUnitAllSkill = CurUnitAllSkill.Concat(curSkills).ToList();
        CurUnitAllSkill.Add(SelectUnit.Atk);
        #endregion

        Status = BattleStatus.PlaySkill;

        UpdateTacticsBar();
        UpdateActPoint();
        bool IsBanningAction = BattleFeatures.Instance.IsBanningAction(SelectUnit);
        bool isTaolu = BattleFeatures.Instance.IsTaolu(usingSkills, SelectUnit);
        if (!isTaolu)
        {
            isTaolu = BattleFeatures.Instance.IsComboSkill(usingSkills);
        }
        ComboSkills = BattleFeatures.Instance.GetSkillComboCount(CurSelectSkillId, SkillComboIndexDic, usingSkills,
            Data.Fight.TacticsLv, CurUnitAllSkill, apCount, SkillComboTouchCountDic, SelectUnit);
        // A unit barred from acting gets no follow-ups.
        if (IsBanningAction)
        {
            ComboSkills.Clear();
        }
            if (ComboSkills.Count >0&& isTaolu)
        {

            NextStatus = BattleStatus.Combo;
        }
        else
        {
            actList.AddRange(BattleFeatures.Instance.GetActionOverList(SelectUnit, TargetUnit, GetAliveUnits().ToList(),
                AllUnitList, Data.Fight.TacticsLv));
            ComboSkills.Clear();

            NextStatus = BattleStatus.RunFor;

            // BattleActCount rises here and on the other paths that end a player's turn without a
            // combo.
            Data.Fight.BattleActCount += 1;

        }
        OnPlaySkillEffect(actList);
        #endregion
    }

    /// <summary>
    /// 更新战术等级
    /// </summary>
    void UpdateTacticsBar()
    {
        // Checks for a tactics level up first. A reward of action points plays the bar animation
        // and floats a reward label, and in that case the bar view updates only when the animation
        // ends, through ApAnimatorEndCall.
        Data.Fight.CheckTacticsAndUpLv();
        if (Data.Fight.RewardActPoint > 0)
        {
            RewardActPoint = Data.Fight.RewardActPoint;
            ApAnimator.PlayActFrame(ResHelper.GetUiEffectResPath("xingdongtiao"), 5, ApAnimatorEndCall);
            ApAnimator.gameObject.SetActive(true);
            Vector3 pos = TacticsTipsLayer.position;
            FtxManage.AddFloatImgAndText("行动点奖励+"+RewardActPoint, $"zdjm_tz02", pos, TacticsTipsLayer);
        }
        else
        {
            UpdateTacticsBarView();
        }
    }

    private int RewardActPoint;

    /// <summary>
    /// Called by ApAnimator when the reward animation ends; it hides the animator and shows the new
    /// bar values.
    /// </summary>
    void ApAnimatorEndCall(int value)
    {
        ApAnimator.gameObject.SetActive(false);
        UpdateTacticsBarView();
    }

    /// <summary>
    /// Shows the tactics points against the current level's value together with the level itself.
    /// </summary>
    void UpdateTacticsBarView()
    {
        var lv = Data.Fight.Tactics;
        ApAnimator.gameObject.SetActive(false);
        TacticsSlider.SetValue(Data.Fight.TacticsPoint, lv.Value);
        TacticsSlider.SetLv(lv, Data.Fight.TacticsLv);
    }

    void OnUpdateSpeedBtn()
    {

    }


    /// <summary>
    /// Assigns heads in AllUnitList order, so headList needs at least one entry per unit. Each head
    /// starts at its side's start anchor.
    /// </summary>
    void OnInitHeadList()
    {
        #region layer
        foreach (var item in headSortList)
        {
            item.gameObject.SetActive(false);
        }
        #endregion

        int index = 0;
        foreach (var item in AllUnitList)
        {
            headList[index].SetData(item);
            headList[index].gameObject.SetActive(true);
            headList[index].SetStart(item.IsEnemy ? enemyStartPos.anchoredPosition : StartPos.anchoredPosition);
            index++;
        }
        UpdateHeadSortView();
    }

    /// <summary>
    /// Finds the head by battle position and side, skipping heads with no data; List.Find returns
    /// null when none matches.
    /// </summary>
    FightHeadSpeed GetFightHead(int pos, bool isEnemy)
    {
        return headList.Find((o) =>
        {
            return o.DisplayedData != null && o.DisplayedData.BattlePos == pos && o.DisplayedData.IsEnemy == isEnemy;
        });
    }

    /// <summary>
    /// Finds the fastest unit and turns each bar's length into a per-second velocity. Example:
    /// start y 0, end y -600 and an AtkInterval of 2 seconds give -300 per second, so a unit at
    /// MaxSpeed crosses in 2 seconds and one at half that speed in 4.
    /// </summary>
    void InitSpeed()
    {
        MaxSpeed = 0;
        foreach (var item in AllUnitList)
        {
            // Dead units are included, so MaxSpeed stays the fastest speed at the start of the
            // fight.
            MaxSpeed = Mathf.Max(item.Attr.Speed, MaxSpeed);
        }

        AtkInterval = GameConfigInfo.Default.BattleSetting.AtkInterval / 1000.0f;
        Vector2 enemyStart = enemyStartPos.anchoredPosition;
        Vector2 enemyEnd = enemyEndPos.anchoredPosition;
        EnemySpeedPos = new Vector3((enemyEnd.x - enemyStart.x) / AtkInterval,
            (enemyEnd.y - enemyStart.y) / AtkInterval);
        Vector2 start = StartPos.anchoredPosition;
        Vector2 end = EndPos.anchoredPosition;
        SpeedPos = new Vector3((end.x - start.x) / AtkInterval,
            (end.y - start.y) / AtkInterval);
    }

    /// <summary>
    /// Moves a head along its bar by percent of the full bar length, starting from its current
    /// place or, if it already sits at the end, from the start. Example: with a bar of -600 in y,
    /// percent 0.25 moves it 150 further toward the end, and percent -0.2 moves it 120 back. A move
    /// that would reach or pass the start stops at the start.
    /// </summary>
    void PullSpeedBar(float percent, FightHeadSpeed head,string floatMsg)
    {
        Vector2 endPos = Vector2.zero;
        Vector3 curPos = head.transform.localPosition;
        Vector2 enemyStart = enemyStartPos.anchoredPosition;
        Vector2 enemyEnd = enemyEndPos.anchoredPosition;

        if (!head.DisplayedData.IsEnemy)
        {
            enemyStart = StartPos.anchoredPosition;
            enemyEnd = EndPos.anchoredPosition;
        }

        bool IsEnd = IsEndPos(head);
        Vector2 endMax = enemyEnd - enemyStart;
        if (IsEnd)
        {
            curPos = enemyStart;
        }
        endPos.x = curPos.x + endMax.x * percent;
        endPos.y = curPos.y + endMax.y * percent;
       
        // A head at the end is snapped to the start first, so the tween begins there.
        if (IsEnd)
        {
            head.SetPos(enemyStart);
        }
        else if (enemyStart.y <= endPos.y)
        {
            endPos = enemyStart;
        }

        // The move is tweened over 0.4 seconds, not set at once.
        head.GotoPos(endPos, 0.4f);

        // The float text appears over the unit the head belongs to.
        if (!string.IsNullOrEmpty(floatMsg))
        {
            var unit = GetUnitProp(head.DisplayedData.BattlePos, head.DisplayedData.IsEnemy);
            FtxManage.AddFloatingTx(floatMsg, unit.transform.position);
        }
    }

    /// <summary>
    /// Gives a speed's ratio to the fastest unit's speed. MaxSpeed is an int but Speed is a float,
    /// so the division is done in floating point. Example: 150 over 200 gives 0.75.
    /// </summary>
    float GetSpeedRota(float Speed)
    {
        float rota = (Speed) / MaxSpeed;
        return rota;
    }

    /// <summary>
    /// 速度条
    /// </summary>
    private int MaxSpeed;
    /// <summary>
    /// Advances every living head by its side's velocity times dt times its speed ratio. The loop
    /// stops at the first head that reaches its end, in headList order, which UpdateHeadSortView
    /// keeps sorted by local y from lowest up.
    /// </summary>
    void OnBattleSpeed(float dt)
    {
        foreach (var head in headList)
        {
            if (head.DisplayedData != null && !head.DisplayedData.IsDeath)
            {
                Vector3 pos = head.transform.localPosition;
                Vector3 addSpeed = head.DisplayedData.IsEnemy ? EnemySpeedPos : SpeedPos;
                Vector2 endPos = head.DisplayedData.IsEnemy ? enemyEndPos.anchoredPosition : EndPos.anchoredPosition;
                float Speed = head.DisplayedData.Attr.Speed;
                if (!head.DisplayedData.IsEnemy)
                {
                    // Ally speed is cut by a fight-wide percentage. Example: a speed of 200 with
                    // 0.25 becomes 150.
                    Speed -= Speed * Data.Fight.GetReduceSpeedPercent();
                }
                pos += addSpeed * dt * GetSpeedRota(Speed);
                head.SetPos(pos);
                // An ally at the end starts the player's turn. Its turn-start passives play first,
                // then SelectSkillAndTarget opens the skill panel.
                if (pos.y <= endPos.y && !head.DisplayedData.IsEnemy)
                {
                    MyselfActCount++;
                    #region 等待玩家输入选择
                    _selectHead = head;
                    Status = BattleStatus.PlaySkill;
                    NextStatus = BattleStatus.SelectSkillAndTarget;
                    isWaitSelectSkill = true;
                    CurSelectSkillId = "";

                    UnitProps unitData = GetUnitPropData(head.DisplayedData.BattlePos, head.DisplayedData.IsEnemy);
                    actList = BattleFeatures.Instance.OnCarryOutPassiveSkill(
                        GetAliveUnits().ToList(), Data.Fight.TacticsLv, unitData, AllUnitList, 2000, 5000);
                    OnPlaySkillEffect(actList);
                    #endregion
                    // break ends the loop, so only one unit's turn starts per tick and the heads
                    // after it in the list do not move in that tick.
                    break;
                }
                else if (pos.y <= endPos.y)
                {
                    #region 等待敌人行动
                    // Enemy turns go through the same passive step, and then CarryOut picks and
                    // queues the enemy's skill.
                    isWaitSelectSkill = true;
                    _selectHead = head;
                    Status = BattleStatus.PlaySkill;
                    NextStatus = BattleStatus.CarryOut;
                    UnitProps unitData = GetUnitPropData(head.DisplayedData.BattlePos, head.DisplayedData.IsEnemy);
                    actList = BattleFeatures.Instance.OnCarryOutPassiveSkill(
                        GetAliveUnits().ToList(), Data.Fight.TacticsLv, unitData, AllUnitList, 2000, 5000);
                    OnPlaySkillEffect(actList);
                    break;
                    #endregion
                }



            }
        }

        // The sorted view is refreshed even in the tick a turn starts, which keeps the acting unit
        // marked as finished.
        UpdateHeadSortView();
    }

    /// <summary>
    /// Returns true only during PlaySkill, SelectSkillAndTarget or CarryOut, and only for the unit
    /// whose head is acting, matched by battle position and side.
    /// </summary>
    bool isSelectUnit(UnitProps a)
    {
        if (Status == BattleStatus.PlaySkill||
            Status == BattleStatus.SelectSkillAndTarget
            || Status == BattleStatus.CarryOut)
        {
            if (a == null || _selectHead == null)
            {
                return false;
            }
            else
            {
                return a.BattlePos == _selectHead.DisplayedData.BattlePos
                       && a.IsEnemy == _selectHead.DisplayedData.IsEnemy;
            }
        }
        return false;
    }



    /// <summary>
    /// Sorts headList by local y ascending and copies the living heads into headSortList in that
    /// order, marking the acting unit as finished. headSortList needs as many entries as there are
    /// living units.
    /// </summary>
    void UpdateHeadSortView()
    {
        // List.Sort is not stable, so heads at the same y may swap places between calls.
        headList.Sort((a, b) =>
        {
            Vector3 av = a.transform.localPosition;
            Vector3 bv = b.transform.localPosition;
            if (av.y < bv.y)
                return -1;
            else if (av.y > bv.y)
                return 1;
            return 0;
        });

        foreach (var item in headSortList)
        {
            item.gameObject.SetActive(false);
        }
        int index = 0;
        for (int i=0;i< headList.Count;i++)
        {
            FightHeadSpeed headSpeed = headList[i];
            if (headSpeed.DisplayedData != null && !headSpeed.DisplayedData.IsDeath)
            {
                headSortList[index].SetData(headSpeed.DisplayedData);
                headSortList[index].gameObject.SetActive(true);
                if (isSelectUnit(headSpeed.DisplayedData))
                {
                    headSortList[index].SetFinish();
                }
                else
                {
                    headSortList[index].SetStart();
                }
                index++;
            }
        }
    }

    /// <summary>
    /// 战斗行动前
    /// </summary>
    void OnOnCarryOutActBefore()
    {
        Status = BattleStatus.ActBefore;

    }

    private bool isWaitSelectSkill;
    /// <summary>
    /// True from a skill press until a combo step reopens input. While it is set, clicks, taps and
    /// the drug button are ignored.
    /// </summary>
    private bool isTouchSkill;

    /// <summary>
    /// 执行角色选择
    /// </summary>
    void OnCarryOutSelectSkill()
    {

        // Starts an ally's turn once its turn-start passives have played, either acting at once or
        // opening the skill panel and any tutorial guide due.
        if (_selectHead == null) return;
        _selectHead.SetFinish();
        _selectHead.transform.SetAsLastSibling();
        UnitProps unitData = GetUnitPropData(_selectHead.DisplayedData.BattlePos,
            _selectHead.DisplayedData.IsEnemy);
        // A unit barred from acting makes a basic attack at once, with no player input.
        if (BattleFeatures.Instance.IsBanningAction(unitData))
        {
            SelectUnit = unitData;
            SelectUnit.isKillTarget = false;
            SelectUnit.ClearOtValue();
            OnShowDefaultSelected();
            OnSelectSkill(SelectUnit.Atk);
            return;
        }

        // A unit that died during its turn-start passives skips the turn: OnCarryOutPassiveSkill
        // is called with 12000 and 12999, and the bar then resumes.
        if (unitData.IsDeath)
        {
            _selectHead.SetStart();
            SkillGroup.gameObject.SetActive(false);
            Status = BattleStatus.PlaySkill;
            NextStatus = BattleStatus.RunFor;
            actList = BattleFeatures.Instance.OnCarryOutPassiveSkill(
                GetAliveUnits().ToList(), Data.Fight.TacticsLv, null, AllUnitList, 12000, 12999);
            OnPlaySkillEffect(actList);
        }
        else
        {
            Status = BattleStatus.SelectSkillAndTarget;
            ShowTipsText("选择使用的技能");
            OnShowSkillGroup(_selectHead.DisplayedData.BattlePos,_selectHead.DisplayedData.IsEnemy);
            OnShowDefaultSelected();
            // isEnemy is false here, so the ready animation plays on the ally slot.
            OnReadyAction(_selectHead.DisplayedData.BattlePos,false);

            #region 指引判断
            // Each tutorial fight shows the first of its guides that is not done yet, in the order
            // listed.
            if ("ZoneConfig.fubenyindao01" == Data.Fight.CurFbId)
            {
                if (!Data.Guide.CheckGuideDone("GuideConfig.Battle_Atk1", 13))
                {
                    ShowGuideView("GuideConfig.Battle_Atk1", 13);
                }
                else if (!Data.Guide.CheckGuideDone("GuideConfig.Battle_Atk3", 15))
                {
                    ShowGuideView("GuideConfig.Battle_Atk3", 15);
                }
            }
            else if ("ZoneConfig.xs_out_002" == Data.Fight.CurFbId)
            {
                if (!Data.Guide.CheckGuideDone("GuideConfig.Battle2_Atk1", 27))
                {
                    ShowGuideView("GuideConfig.Battle2_Atk1", 27);
                }
                else if (!Data.Guide.CheckGuideDone("GuideConfig.Battle2_Atk2", 28))
                {
                    ShowGuideView("GuideConfig.Battle2_Atk2", 28);
                }
                else if (!Data.Guide.CheckGuideDone("GuideConfig.Battle2_Atk3", 29))
                {
                    ShowGuideView("GuideConfig.Battle2_Atk3", 29);
                }
            }
            else if ("ZoneConfig.fubenyindao02" == Data.Fight.CurFbId)
            {
                if (!Data.Guide.CheckGuideDone("GuideConfig.Battle_SkillAtk1", 16))
                {
                    ShowGuideView("GuideConfig.Battle_SkillAtk1", 16);
                }
                else if (!Data.Guide.CheckGuideDone("GuideConfig.Battle_SkillAtk2", 17))
                {
                    ShowGuideView("GuideConfig.Battle_SkillAtk2", 17);
                }
                else if (!Data.Guide.CheckGuideDone("GuideConfig.Battle_SkillAtk3", 18))
                {
                    ShowGuideView("GuideConfig.Battle_SkillAtk3", 18);
                }
                else if (!Data.Guide.CheckGuideDone("GuideConfig.Battle_SkillAtk4", 19))
                {
                    ShowGuideView("GuideConfig.Battle_SkillAtk4", 19);
                }
                else if (!Data.Guide.CheckGuideDone("GuideConfig.Battle_Combo", 20) && MyselfActCount >= 6)
                {
                    ShowGuideView("GuideConfig.Battle_Combo", 20);
                }
            }
            else if ("ZoneConfig.fubenyindao03" == Data.Fight.CurFbId)
            {
                if (!Data.Guide.CheckGuideDone("GuideConfig.Battle_Breakout1", 22) && (MyselfActCount >= 2))
                {
                    DialogBase d = DataStorage.GetObject<DialogBase>("GeneralDialog.yindaozhanyibaoqi");
                    UIManager.Instance.Show(ZalreRenPanel.TalkPanel.Name,
                        new OpenParam { dialogBase = d });
                }
                else if (!Data.Guide.CheckGuideDone("GuideConfig.Battle_Breakout3", 24) && (MyselfActCount >= 2))
                {
                    ShowGuideView("GuideConfig.Battle_Breakout3", 24);
                }
            }

            // The tactics level guide is checked in every fight once the level reaches 3.
            if (Data.Fight.TacticsLv >= 3)
            {
                Data.Guide.CheckBattle_TacticsLvUp();
            }
            #endregion
        }
    }

    /// <summary>
    /// Makes the unit at this position SelectUnit, clears its per-turn kill flag and extra values,
    /// and shows its buttons.
    /// </summary>
    void OnShowSkillGroup(int pos, bool isEnemy)
    {
        SelectUnit = GetUnitPropData(pos, isEnemy);
        SelectUnit.isKillTarget = false;
        SelectUnit.ClearOtValue();
        OnUpdateViewSkillBtn();
        SkillGroup.gameObject.SetActive(true);
        DrugBtn.gameObject.SetActive(true);
    }

    /// <summary>
    /// 执行Ai行动
    /// </summary>
    void OnCarryOutUnit(int pos, bool isEnemy)
    {
        // Picks the enemy's skill, counts the action, and queues the skill to fire after 0.2
        // seconds.
        SelectUnit = GetUnitPropData(pos, isEnemy);
        SelectUnit.ClearOtValue();
        SelectUnit.isKillTarget = false;
        SkillGroup.gameObject.SetActive(false);
        DrugBtn.gameObject.SetActive(false);

        var skillId = GetEnemySkill(SelectUnit);

        Status = BattleStatus.PlaySkill;
        SelectUnit.AddActCount(1);
        #region 技能加入计数
        // Only non-attack skills raise the use count.
        if (SelectUnit.Atk != skillId)
        {
            SelectUnit.AddUseSkillCount(1);
        }
        #endregion
        // A maxActionTime of 1 holds PlaySkill while the queued call waits its 0.2 seconds. When
        // the call fires, OnEnemyUnitActionSkill replaces maxActionTime through OnPlaySkillEffect.
        maxActionTime = 1f;
        EnemyUnitActionCalls.Add(new EmemyUnitActionCall
        {
            AtkUnit = SelectUnit,
            Target = null,
            delay = 0.2f,
            SkillId = skillId,
        });
    }

    /// <summary>
    /// 获得敌人要出的招数
    /// </summary>
    string GetEnemySkill(UnitProps UnitData)
    {
        // Enemies with skills and no silence gain one point per turn and use the skill at the
        // front of their list once the points reach its cost. Example: if that skill costs 3, the
        // enemy attacks on turns one and two and uses the skill on turn three; the points then
        // reset to 0 and the skill moves to the back of the list.
        string Skill = UnitData.Atk;
        var sys = BattleFeatures.Instance;
        if (UnitData.Skills != null&&UnitData.Skills.Count>0 && !sys.IsSilence(UnitData))
        {
            UnitData.ActPoint += 1;
            var unitProp = (EnemyUnitProp)GetUnitProp(UnitData.BattlePos, UnitData.IsEnemy);
            unitProp.UpdateActPoint();
            SkillInfo skillInfo = DataStorage.GetObject<SkillInfo>(UnitData.Skills[0]);
            // MaxActPoint follows the cost of the skill at the front, so the enemy's point display
            // shows progress toward it.
            UnitData.MaxActPoint = skillInfo.ActPoint;
            if (UnitData.ActPoint>=skillInfo.ActPoint)
            {
                Skill = UnitData.Skills[0];
                UnitData.ActPoint = 0;
                UnitData.Skills.RemoveAt(0);
                #region 战斗技能计次
                List<string> useSkills = UnitData.UseSkills.FindAll((o) =>
                {
                    return o == Skill;
                });
                int limit = UnitData.GetSkillUseLimitBySkillId(skillInfo.Id);
                // A limit of 0 means no limit. Otherwise the skill goes back into the rotation
                // only while UseSkills holds fewer uses of it than the limit, and is dropped from
                // the list for good once the limit is reached.
                if (limit == 0 || (limit != 0 && useSkills.Count < limit))
                {
                    UnitData.Skills.Add(Skill);
                }
                #endregion
            }

            // An NPC's own tactics level rises by one on each such turn, capped at
            // Data.Fight.MaxTacticsLv.
            if (UnitData.IsNpc)
            {
                UnitData.TacticsLv = Mathf.Min(UnitData.TacticsLv+1, Data.Fight.MaxTacticsLv);
            }
        }

        return Skill;
    }


    UnitProps GetUnitPropData(int pos, bool isEnemy)
    {

        var unit = GetUnitProp(pos, isEnemy);
        return unit.DisplayedData;
    }

    /// <summary>
    /// Matches on BattlePos within one side's list, skipping slots with no data, and returns null
    /// when nothing matches.
    /// </summary>
    UnitPropBase GetUnitProp(int pos, bool isEnemy)
    {
        UnitPropBase unit = null;
        if (isEnemy)
        {
            unit = EnemyList.Find((o) => { return o.DisplayedData != null && o.DisplayedData.BattlePos == pos; });
        }
        else
        {
            unit = UnitList.Find((o) => { return o.DisplayedData != null && o.DisplayedData.BattlePos == pos; });
        }

        return unit;
    }

    /// <summary>
    /// Plays the unit's ready-to-attack pose; that flag later makes UpdateUnitInfo send the unit
    /// back.
    /// </summary>
    void OnReadyAction(int pos, bool isEnemy)
    {
        var unit = GetUnitProp(pos, isEnemy);
        unit.SetReadyAtk();
    }

    /// <summary>
    /// 刷新技能按钮
    /// </summary>
    void OnUpdateViewSkillBtn(bool isCombo = false)
    {
        #region 刷新技能按钮
        // Refreshes the attack button and up to two skill buttons for SelectUnit, setting each
        // one's data, gray state and enabled state. In combo mode it also starts the combo frame
        // and timeout for the buttons that are still usable.
        var skills = SelectUnit.RoleSkills;
        bool isSilence = BattleFeatures.Instance.IsSilence(SelectUnit);
        foreach (var btn in SkillBtns)
        {
            btn.gameObject.SetActive(false);
        }
        #region 普通技能
        SkillInfo atkInfo = DataStorage.GetObject<SkillInfo>(SelectUnit.Atk);
        var atkCombInfo = BattleFeatures.Instance.GetNextComboSkillInfo(SelectUnit.Atk, GetSkillComboIndex(SelectUnit.Atk));
        // The attack button is usable when GetActivateSkill accepts it and IsShowComboTouch allows
        // it; in combo mode it must also be in ComboSkills. It has no action point check.
        bool active = BattleFeatures.Instance.GetActivateSkill(atkInfo,
            CurSelectSkillId, SkillComboIndexDic, Data.Fight.TacticsLv, GetSkillComboTouchCount(atkCombInfo.Id),SelectUnit);
        CurComboSkills.Clear();
        CurComboSkillInfos.Clear();
        bool isShowComboTouch = BattleFeatures.Instance.IsShowComboTouch(SelectUnit.Atk, CurSelectSkillId,
            SkillComboIndexDic, SkillComboTouchCountDic);
        if (isCombo && isShowComboTouch)
        {
            isShowComboTouch = ComboSkills.FindIndex((Id) => { return Id == SelectUnit.Atk; }) >= 0;
        }
        AtkBtn.SetEnabled(active && isShowComboTouch);
        AtkBtn.SetData(atkCombInfo);
        AtkBtn.SetGray(!active || !isShowComboTouch);
        isCanSkill[0] = (active && isShowComboTouch);
        if (active && isShowComboTouch)
        {
            CurComboSkillInfos.Add(atkCombInfo);
            CurComboSkills.Add(SelectUnit.Atk);
        }
        #endregion
        int apCount = Data.Fight.GetActPointAndOverdraftLimit();
        #region 技能
        // At most the first two role skills are shown, each on the button at its Pos minus one.
        int Length = Mathf.Min(2, skills.Count);
        for (int i = 0;i< Length; i++)
        {
            var item = skills[i];
#pragma warning disable CS0618
            SkillInfo skillData = item.EquipItem.GetSkills()[0];
#pragma warning restore CS0618
            SkillInfo d = skillData;
            int index = GetSkillComboIndex(skillData.Id);
            SkillInfo curSkill = null;
            // The button shows the skill's current combo stage: ComboSkills[index] while index is
            // within that list, else the base skill. Example: with two combo entries and index 2,
            // the base skill is shown.
            if (d.ComboSkills != null && d.ComboSkills.Count > index)
            {
                curSkill = DataStorage.GetObject<SkillInfo>(d.ComboSkills[index]);
            }
            else
            {
                curSkill = d;
            }
            // The buff change looked up by the stage's type is shown on the button and added to
            // its cost.
            int buffApCost = SelectUnit.GetBuffApCost(curSkill.Type, BuffFlagType.ApCost);
            SkillBtns[item.Pos - 1].SetApCost(buffApCost);
            SkillBtns[item.Pos - 1].SetData(curSkill);
            SkillBtns[item.Pos - 1].gameObject.SetActive(true);
            bool isActive = BattleFeatures.Instance.GetActivateSkill(d,
            CurSelectSkillId, SkillComboIndexDic, Data.Fight.TacticsLv, GetSkillComboTouchCount(curSkill.Id),SelectUnit);
            int curUseApPoint = BattleFeatures.Instance.GetSkillActPoint(d.Id, index) + buffApCost;
            isShowComboTouch = BattleFeatures.Instance.IsShowComboTouch(skillData.Id, CurSelectSkillId,
            SkillComboIndexDic, SkillComboTouchCountDic) && !isSilence;
            if (isCombo && isShowComboTouch)
            {
                isShowComboTouch = ComboSkills.FindIndex((Id) => { return Id == skillData.Id; }) >= 0;
            }
            // A skill is usable only when its stage cost plus buff change fits in the points
            // available including overdraft, it is active, and it may show a combo touch. Silence
            // blocks every skill button but not the attack button.
            SkillBtns[item.Pos - 1].SetGray(curUseApPoint > apCount || !isActive||!isShowComboTouch);
            SkillBtns[item.Pos-1].SetEnabled(apCount >= curUseApPoint && isActive && isShowComboTouch);
            if (apCount >= curUseApPoint && isActive && isShowComboTouch)
            {
               
                CurComboSkillInfos.Add(curSkill);
                CurComboSkills.Add(curSkill.Id);
            }
            isCanSkill[i + 1] = (apCount >= curUseApPoint && isActive && isShowComboTouch);
        }
        #endregion
        #endregion
        // In combo mode with at least one usable button, the skill is recorded in SkillFrame,
        // comboFrames[0] is set up with the combo GetComboSkill chose, the bars start on all
        // buttons, and ComboFail is scheduled unless the combo is guided.
        if (isCombo && CurComboSkills.Count > 0)
        {
            Data.Fight.SkillFrame.Add(CurUseSkillId);
            float minTime = 0f;
            ComboFrameData frameData = BattleFeatures.Instance.GetComboSkill(usingSkills, CurComboSkills, SkillComboIndexDic,
           Data.Fight.TacticsLv, SelectUnit);
            for (int i = 0; i < CurComboSkills.Count; i++)
            {
                int count = GetSkillComboTouchCount(CurComboSkills[i]);
                SkillInfo info = CurComboSkillInfos[i];
                var speedList = info.GetComboCdTimeList();
                // The timeout is the longest window among the usable skills at their current touch
                // counts, in milliseconds. Example: windows of 800 and 1200 give a 1.2 second
                // timeout.
                minTime = Mathf.Max(minTime,speedList.GetIListItemMinMax(count));
                if (frameData.ComboSkill.Contains(CurComboSkills[i]))
                {
                    frameData.SkillInfos.Add(info);
                }
            }

            List<ComboTipTouch> items = BattleFeatures.Instance.GetComboTipTouch(usingSkills,
                Data.Fight.TacticsLv);
            comboFrames[0].SetAllPurpose(frameData.type == 0);
            comboFrames[0].SetData(frameData.ComboSkill);
            comboFrames[0].SetTipImg(items);
            comboFrames[0].onComboTouchSkill = OnComboIcon;
            comboFrames[0].OnPlay(frameData.SkillInfos, GetSkillComboTouchIndex(frameData.ComboSkill));

            foreach (var play in AllSkillBtns)
            {
                play.PlayComboBar(CurComboSkills);
            }

            if (minTime > 0&&!isGuideCombo)
            {
                ComboFailCall = DOVirtual.DelayedCall(minTime / 1000, () =>
                {
                    ComboFail();
                });
            }
        }
        else
        {
            // Outside a combo, every frame is hidden and every button bar stopped.
            foreach (var combo in comboFrames)
            {
                combo.OnHide();
            }

            foreach (var play in AllSkillBtns)
            {
                play.OnKillPlay();
            }
        }
        // The scratch lists are cleared so the next refresh starts empty.
        CurComboSkills.Clear();
        CurComboSkillInfos.Clear();
    }



    /// <summary>
    /// Ends a combo that timed out. isTouchSkill stays true, so no further press counts; the acting
    /// unit and its head go back, the frames show their timeout, and the bar resumes after 0.3
    /// seconds.
    /// </summary>
    void ComboFail()
    {
        ShowTipsText("");
        isTouchSkill = true;
        FtxManage.AddFloatingTx("连击超时", transform.position);
        UpdateTacticsBar();
        UpdateActPoint();
        SelectImg.gameObject.SetActive(TargetUnit != null && TargetUnit.IsEnemy && TargetUnit.IsDeath == false);
        SelectAllImg.gameObject.SetActive(false);
        OnSelectUnitActEnd(SelectUnit);
        #region 发起普通攻击
        Status = BattleStatus.RunFor;
        maxActionTime = 0.3f;
        foreach (var combo in comboFrames)
        {
            combo.Timeout();
        }
        ComboSkills.Clear();

        foreach (var play in AllSkillBtns)
        {
            play.OnKillPlay();
        }

        SkillGroup.gameObject.SetActive(false);
        DrugBtn.gameObject.SetActive(false);
        #endregion
    }

    /// <summary>
    /// 默认选择目标
    /// </summary>
    /// <returns></returns>
    bool SetDefaultSelected()
    {
        // Picks a default target only when exactly one enemy is alive or the current target is
        // dead, and returns whether it did. With no skill chosen yet, the first living enemy
        // becomes the target; otherwise GetMainNodeTarget picks it for the skill.
        var enmeyUnits = GetAllEmemUnitAndAliveList();
        if (enmeyUnits.Count == 1 || (TargetUnit != null && TargetUnit.IsDeath))
        {
            if (string.IsNullOrEmpty(CurSelectSkillId))
            {
                if (SelectUnit.TargetUnit != null)
                {
                    SelectUnit.TargetUnit.Clear();
                }
                else
                {
                    SelectUnit.TargetUnit = new List<UnitProps>();
                }
                SelectUnit.TargetUnit.Add(enmeyUnits[0]);
                TargetUnit = enmeyUnits[0];
            }
            else
            {
                // In this branch SelectUnit.TargetUnit holds the first living enemy, while
                // TargetUnit becomes the skill's first main target.
                List<UnitProps> target =
                    BattleFeatures.Instance.GetMainNodeTarget(CurSelectSkillId, SelectUnit, null, GetAliveUnits().ToList());
                if (SelectUnit.TargetUnit != null)
                {
                    SelectUnit.TargetUnit.Clear();
                }
                else
                {
                    SelectUnit.TargetUnit = new List<UnitProps>();
                }
                SelectUnit.TargetUnit.Add(enmeyUnits[0]);
                TargetUnit = target[0];
            }
            return true;
        }

        return false;
    }

    /// <summary>
    /// 显示默认目标
    /// </summary>
    void OnShowDefaultSelected(bool IsCombo = false)
    {
        // Makes sure a living target is marked. In combo mode a dead or missing target is replaced
        // by the skill's main target, and the marker's visibility follows FightSetting.Select
        // being 0.
        if (TargetUnit == null || TargetUnit.IsDeath)
        {

            // When no default applies, the marker is hidden and TargetUnit keeps its current
            // value.
            if (SetDefaultSelected() == false)
            {
                SelectImg.gameObject.SetActive(false);
                return;
            }
        }
        var targetUnit = TargetUnit;

        if(IsCombo)
        {
            if (targetUnit == null || targetUnit.IsDeath)
            {
                targetUnit = BattleFeatures.Instance.GetMainNodeTarget(CurSelectSkillId, SelectUnit, null, GetAliveUnits().ToList())[0];
            }
            TargetUnit = targetUnit;
            // 判断是不是设置开启了选中显示
            bool isSelectDisPlay = Data.dataCache.Data.FightSetting.Select == 0 ? true : false;
            SelectImg.gameObject.SetActive(isSelectDisPlay);
            var unit = GetUnitProp(targetUnit.BattlePos, targetUnit.IsEnemy);
            HideTipsText();
            Vector3 pos = unit.transform.position;
            pos.y += 1.2f;
            SelectImg.transform.position = pos;
        }
        else
        {
            // Outside a combo, a dead or missing target is dropped and the marker hidden.
            if (targetUnit != null && !targetUnit.IsDeath)
            {
                // 判断是不是设置开启了选中显示
                bool isSelectDisPlay = Data.dataCache.Data.FightSetting.Select == 0 ? true : false;
                SelectImg.gameObject.SetActive(isSelectDisPlay);
                TargetUnit = targetUnit;
                Vector3 pos = GetUnitProp(targetUnit.BattlePos, targetUnit.IsEnemy).transform.position;
                pos.y += 1.2f;
                SelectImg.transform.position = pos;
            }
            else
            {
                TargetUnit = null;
                SelectImg.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// 选中技能
    /// </summary>
    void OnSelectSkill(string touchSkillId, UnitProps target = null)
    {
        // Handles a press of the attack button, a skill button or a combo icon. It works out
        // whether the press belongs to a combo frame and how the touch went, then either continues
        // the chain, ends it, or uses the skill on a target, asking the player for one if needed.
        ShowTipsText("");
        if (target == null  && TargetUnit != null && !TargetUnit.IsDeath)
        {
            target = TargetUnit;
        }
        isTouchSkill = true;
        CurSelectSkillId = touchSkillId;
        bool IsAddBlood = BattleFeatures.Instance.IsFriend(touchSkillId);
        int touthType = -1;
        int waitTime = 0;
        bool isCombo = false;
        Vector3 waitPos = Vector3.zero;
        // skillId is the combo stage of the pressed skill at its current combo index. touthType
        // stays -1 when no frame holds the pressed skill; otherwise it takes OnTouch's result: 0
        // for a failed touch, 1 for success, 2 for perfect.
        string skillId=BattleFeatures.Instance.GetComboSkillId(touchSkillId, GetSkillComboIndex(touchSkillId));
        foreach (var combo in comboFrames)
        {
            if (combo.DisplayedData != null && combo.DisplayedData.Contains(touchSkillId))
            {
                touthType = combo.OnTouch(skillId);
                waitTime = combo.GetWaitTime();
                waitPos = combo.GetComponent<RectTransform>().localPosition;
            }
            else
            {
                combo.OnHide();
            }
        }

        foreach (var play in AllSkillBtns)
        {
            play.OnKillPlay();
        }
        // A press in time cancels the pending combo timeout.
        if (ComboFailCall != null && ComboFailCall.IsPlaying())
        {
            ComboFailCall.Kill();
        }
        // A failed touch ends the combo as a timeout does, records the skill in SkillComboFail,
        // and resumes the bar after 0.3 seconds.
        if (touthType == 0)
        {
            FtxManage.AddFloatingTx("连击技能失败", transform.position);
            UpdateTacticsBar();
            UpdateActPoint();
            SelectImg.gameObject.SetActive(TargetUnit != null && TargetUnit.IsEnemy && TargetUnit.IsDeath == false);
            SelectAllImg.gameObject.SetActive(false);
            OnSelectUnitActEnd(SelectUnit);
            #region 发起普通攻击
            Status = BattleStatus.RunFor;
            maxActionTime = 0.3f;
            SkillGroup.gameObject.SetActive(false);
            DrugBtn.gameObject.SetActive(false);
            Data.Fight.SkillComboFail.Add(CurUseSkillId);
            ComboSkills.Clear();
            #endregion
        }
        else
        {
            SkillInfo skillAgin = DataStorage.GetObject<SkillInfo>(skillId);
            // The touch count rises on every press, including the first press outside a combo.
            AddSkillComboTouchCount(skillAgin.Id);
            // For the same resolved skill id with a combo count of 3: the first press outside a
            // frame makes the count 1 and uses the skill; a successful frame press makes it 2,
            // which is below 3, so only the frame advances; the next successful press makes it 3
            // and uses the skill.
            if (touthType > 0 && GetSkillComboTouchCount(skillAgin.Id) < skillAgin.GetComboCount())
            {
                if (touthType == 1 || touthType == 2)
                {
                    isCombo = true;
                    if (touthType == 2)
                    {

                        FtxManage.AddFloatingTx("完美", Vector3.zero, false, ComboTipsLayer);
                        PlayUiEffect("dj002", 6, waitPos);
                        if (BattleFeatures.Instance.IsAddUnitUseSkillCount(usingSkills, SelectUnit, skillId))
                        {
                            Data.Fight.AddUnitUseSkillCount(SelectUnit.UnitUid,
                            CurSelectSkillId + Data.Fight.PerfectKey, 1, isCombo);
                        }
                        // 连击技能完美展现
                        Data.Fight.SkillComboPerfect.Add(CurUseSkillId);
                    }
                    else
                    {
                        FtxManage.AddFloatingTx("成功", Vector3.zero, false, ComboTipsLayer);
                        PlayUiEffect("dj001", 6, waitPos);
                        if (BattleFeatures.Instance.IsAddUnitUseSkillCount(usingSkills, SelectUnit, skillId))
                        {
                            Data.Fight.AddUnitUseSkillCount(SelectUnit.UnitUid,
                            CurSelectSkillId + Data.Fight.SuccKey, 1, isCombo);
                        }
                        // 连击技能成功展现
                        Data.Fight.SkillComboSucc.Add(CurUseSkillId);
                    }
                }
                isTouchSkill = false;
                SkillGroup.gameObject.SetActive(false);
                DrugBtn.gameObject.SetActive(false);
                // After the frame's wait time in milliseconds, the buttons are refreshed in combo
                // mode and the panel shown again; the drug button stays hidden.
                DOVirtual.DelayedCall(waitTime / 1000f, () =>
                {
                    OnUpdateViewSkillBtn(true);
                    SkillGroup.gameObject.SetActive(true);
                });
                return;
            }
            else
#region 发起防御
            {
                if (touthType == 1 || touthType == 2)
                {
                    isCombo = true;
                    if (touthType == 2)
                    {
                        FtxManage.AddFloatingTx("连击技能完美", Vector3.zero, false, ComboTipsLayer);
                        PlayUiEffect("dj002", 6, waitPos);
                        if (BattleFeatures.Instance.IsAddUnitUseSkillCount(usingSkills, SelectUnit, skillId))
                        {
                            Data.Fight.AddUnitUseSkillCount(SelectUnit.UnitUid,
                            CurSelectSkillId + Data.Fight.PerfectKey, 1, isCombo);
                        }
                        // 连击技能完美展现
                        Data.Fight.SkillComboPerfect.Add(CurUseSkillId);
                    }
                    else
                    {
                        FtxManage.AddFloatingTx("连击技能成功", Vector3.zero, false, ComboTipsLayer);
                        PlayUiEffect("dj001", 6, waitPos);
                        if (BattleFeatures.Instance.IsAddUnitUseSkillCount(usingSkills, SelectUnit, skillId))
                        {
                            Data.Fight.AddUnitUseSkillCount(SelectUnit.UnitUid,
                            CurSelectSkillId + Data.Fight.SuccKey, 1, isCombo);
                        }
                        // 连击技能成功展现
                        Data.Fight.SkillComboSucc.Add(CurUseSkillId);
                    }
                }

                // With FightSetting.Select at 1, a press outside a combo always asks the player
                // for a target.
                bool isNot=false;
                if (Data.dataCache.Data.FightSetting.Select == 1&&!isCombo)
                {
                    isNot = true;
                }
                // The skill acts at once only with a target on the side it is meant for: an enemy
                // for damage skills, an ally for IsFriend skills.
                if (TargetUnit!=null&&TargetUnit.IsEnemy != IsAddBlood&&!isNot)
                {
                    SkillGroup.gameObject.SetActive(false);
                    DrugBtn.gameObject.SetActive(false);
                    UnitPropBase unit = GetUnitProp(SelectUnit.BattlePos, SelectUnit.IsEnemy);
                    CurUseSkillId = skillId;
                    // The skill is resolved only after the unit's attack move, inside
                    // OnAtkAction's callback, so actList and Status change when that callback
                    // runs, not during this call.
                    unit.OnAtkAction(() =>
                    {
                        usingSkills.Add(skillId);
                        actList = BattleFeatures.Instance.OnUseSkill(skillId, SelectUnit, target,
                            GetAliveUnits().ToList(),
                            AllUnitList, Data.Fight.TacticsLv, ComboSkills.Count>0);
                        Data.Fight.AddUnitUseSkillCount(SelectUnit.UnitUid, CurSelectSkillId, 1, isCombo);

                        bool IsBanningAction = BattleFeatures.Instance.IsBanningAction(SelectUnit);
                        if (!IsBanningAction)
                        {
                            ShowSkillFloatText(skillId, SelectUnit, touthType >= 1);
                        }

                        Data.Fight.AddTacticsPoint(skillId);
                        AddSkillComboIndex(touchSkillId);
                        Data.Fight.AddUnitUseSkill(SelectUnit.RoleId, CurSelectSkillId);
                        int apCount = Data.Fight.GetActPointAndOverdraftLimit();

                        #region 设置当前角色所有技能
                        CurUnitAllSkill.Clear();
                        List<string> curSkills = SelectUnit.Skills;
                        CurUnitAllSkill = CurUnitAllSkill.Concat(curSkills).ToList();
                        CurUnitAllSkill.Add(SelectUnit.Atk);
                        #endregion

                        Status = BattleStatus.PlaySkill;


                        UpdateTacticsBar();
                        UpdateActPoint();

                        SelectImg.gameObject.SetActive(TargetUnit != null &&TargetUnit.IsEnemy && !TargetUnit.IsDeath);
                        SelectAllImg.gameObject.SetActive(false);

                        bool isTaolu = BattleFeatures.Instance.IsTaolu(usingSkills, SelectUnit);
                        if (!isTaolu)
                        {
                            isTaolu = BattleFeatures.Instance.IsComboSkill(usingSkills);
                        }
                        ComboSkills = BattleFeatures.Instance.GetSkillComboCount(touchSkillId, SkillComboIndexDic, usingSkills,
                            Data.Fight.TacticsLv
                            , CurUnitAllSkill, apCount, SkillComboTouchCountDic, SelectUnit);
                        if (IsBanningAction)
                        {
                            // Marking a barred unit ready makes UpdateUnitInfo send it back to its
                            // place.
                            unit.IsReadyAtk = true;
                            ComboSkills.Clear();
                        }
                        if (ComboSkills.Count > 0 && isTaolu)
                        {
                            NextStatus = BattleStatus. Combo;
                        }
                        else
                        {
                            actList.AddRange(BattleFeatures.Instance.GetActionOverList(SelectUnit, target,
                                GetAliveUnits().ToList(),
                                AllUnitList, Data.Fight.TacticsLv));
                            ComboSkills.Clear();

                            NextStatus = BattleStatus.RunFor;

                            Data.Fight.BattleActCount += 1;
                        }
                        OnPlaySkillEffect(actList);
                    });

                }
                else
                {
                    // Otherwise the player picks a target: aims play on every living ally for a
                    // friendly skill, or on every living enemy otherwise, and the tapped aim calls
                    // OnSelectUnitFunciton.
                    ShowTipsText("选择目标");
                    SelectAllImg.gameObject.SetActive(BattleFeatures.Instance.IsAtkAll(touchSkillId));
                    if (IsAddBlood)
                    {
                        foreach (var unitdata in GetSelfUnitAndAlive())
                        {
                            UnitAims[unitdata.BattlePos - 1].OnPlay();
                        }
                    }
                    else
                    {
                        foreach (var unitdata in GetAllEmemUnitAndAlive())
                        {
                            EnemyAims[unitdata.BattlePos - 1].OnPlay();
                        }
                    }
                }
            }

            #endregion

        }
    }

    /// <summary>
    /// 进入下一次连击（自动追击）
    /// </summary>
    void OnGotoCombo()
    {
        // Runs when the Combo stage is reached. It asks GetSkillComboCount again with the current
        // points; if follow-ups remain and the skills used qualify, input reopens for the next
        // step, and otherwise the bar resumes.
        int apCount = Data.Fight.GetActPointAndOverdraftLimit();
        int skillPoint = BattleFeatures.Instance.GetSkillActPoint(CurSelectSkillId,GetSkillComboIndex(
            CurSelectSkillId));
        #region 设置当前角色所有技能
        CurUnitAllSkill.Clear();
        List<string> curSkills = SelectUnit.Skills;
        CurUnitAllSkill = CurUnitAllSkill.Concat(curSkills).ToList();
        CurUnitAllSkill.Add(SelectUnit.Atk);
        #endregion
        bool isTaolu = BattleFeatures.Instance.IsTaolu(usingSkills, SelectUnit);
        if (!isTaolu)
        {
            isTaolu = BattleFeatures.Instance.IsComboSkill(usingSkills);
        }
        ComboSkills = BattleFeatures.Instance.GetSkillComboCount(CurSelectSkillId, SkillComboIndexDic,
            usingSkills, Data.Fight.TacticsLv, CurUnitAllSkill
            , apCount, SkillComboTouchCountDic, SelectUnit);
        if (ComboSkills.Count > 0 && isTaolu)
        {
            // 如果自动进入连击
            isTouchSkill = false;
            Status = BattleStatus.SelectSkillAndTarget;
            NextStatus = BattleStatus.PlaySkill;
            OnUpdateViewSkillBtn(true);
            SkillGroup.gameObject.SetActive(true);
            // The drug button stays hidden during a combo step.
            DrugBtn.gameObject.SetActive(false);
            OnShowDefaultSelected(true);
        }
        else
        {
            ComboSkills.Clear();
            Status = BattleStatus.RunFor;
            NextStatus = BattleStatus. None;
        }
    }

    /// <summary>
    /// Plays one step of actInfoList. It removes the first entry, plays the attacker's effect on
    /// the first attacked target (or on each one when the action's first step is marked PlayEvery),
    /// then plays each target's own effect. Every played effect returns delays, which become queued
    /// FightUnitDataUpdate entries; an empty or null list moves Status to NextStatus at once.
    /// </summary>
    void OnPlaySkillEffect(List<UnitActInfo> actInfoList)
    {
        // AddSimpleMeter gets the list as it stands, before this step's entry is removed, so later
        // steps pass only what remains.
        Data.Fight.AddSimpleMeter(actInfoList);
        if (actInfoList != null && actInfoList.Count > 0)
        {
            float delay = 0;
            UnitActInfo atkUnitData = actInfoList[0];
            float firstDelay = 0;
            bool IsMutil = false;
            actInfoList.RemoveAt(0);


            #region 发出技能伤害并得到回退时间

            if (atkUnitData.AtkUnit != null)
            {
                bool isContinue = false;
                var steps = BattleHelper.GetSkillStepItemGroup(atkUnitData.AtkUnit.ActionId);
                bool isEvery = false;
                if (steps != null && steps.Count >= 1)
                {
                    isEvery = steps[0].PlayEvery;
                }

                IsMutil = atkUnitData.AtkUnit.IsMulti;
                foreach (var item in atkUnitData.TargetUnit)
                {
                    if (item.BeAttacked)
                    {
                        var messageUnit = GetUnitProp(atkUnitData.AtkUnit.Unit.BattlePos, atkUnitData.AtkUnit.Unit.IsEnemy);
                        UnitProps targetUnitData = item.Unit;
                        var atkedUnit = GetUnitProp(targetUnitData.BattlePos, targetUnitData.IsEnemy);
                        // Once isKillTarget is true it stays true for the rest of the step.
                        if (messageUnit.DisplayedData.isKillTarget== false)
                        {
                            messageUnit.DisplayedData.isKillTarget = item.isKillTarget;
                        }
                        messageUnit.DisplayedData.AddOtValue(item.OtSkillId, item.OtValue);
                        messageUnit.DisplayedData.AddSkillTypeHarmValue(item.SkillHarmType.ToString(), item.SkillHarmTypeValue);
                        if (item.LastDamage != 0)
                        {
                            messageUnit.DisplayedData.LastDamage = item.LastDamage;
                        }

                        var bei = GetBattleSkillEffect();
                        bei.Init(this.bLayer, this.mLayer, this.sLayer);
                        bei.EndCall = RecycleBattleSkillEffect;
                        #region 战斗动画播放
                        List<float> data = bei.OnPlaySkillEffect(
                            atkUnitData.AtkUnit.ActionId, messageUnit,
                            atkedUnit, 0f, false);
                        // A second returned value is the hit time by which the target effects are
                        // delayed.
                        if (data.Count > 1)
                        {
                            firstDelay = data[1];
                        }

                        FightUnitDatas.Add(new FightUnitDataUpdate()
                        {
                            delay = data[0],
                            dataInfo = atkUnitData.AtkUnit,
                            isAtk = true
                        });
                        #endregion
                        isContinue = true;
                        if (!isEvery)
                        {
                            break;
                        }
                    }
                }
                // An attacker with no attacked target still gets its update, after 0.1 seconds.
                if (!isContinue)
                {
                    FightUnitDatas.Add(new FightUnitDataUpdate()
                    {
                        delay = 0.1f,
                        dataInfo = atkUnitData.AtkUnit,
                        isAtk = true
                    });
                }
            }
            #endregion

            #region 播放目标动画
            bool isObj = true;
            #region 转移播放目标动画
            int skillCount = 0;
            List<float> backData = new List<float>();
            MultiBeatk.Clear();
            foreach (var item in atkUnitData.TargetUnit)
            {
                #region 计算动画开关
                var steps = BattleHelper.GetSkillStepItemGroup(item.ActionId);
                if (steps != null && steps.Count >= 1)
                {
                    isObj = steps[0].PlayEvery;
                }
                #endregion
                // skillCount only ever jumps to 999, so after a target whose first step is not
                // PlayEvery, later targets play no effect and reuse the last returned delays.
                if (skillCount < atkUnitData.TargetUnit.Count)
                {
                    var bei = GetBattleSkillEffect();
                    bei.Init(this.bLayer, this.mLayer, this.sLayer);
                    bei.EndCall = RecycleBattleSkillEffect;
                    int index = 0;
                    var targetUnit = GetUnitProp(item.Unit.BattlePos, item.Unit.IsEnemy);
                    // Counting hits per target lets a multi-hit action offset each repeat on the
                    // same unit.
                    string key = $"{item.Unit.BattlePos}_{(item.Unit.IsEnemy ? 1 : 0)}";
                    if (!MultiBeatk.ContainsKey(key))
                    {
                        MultiBeatk.Add(key, 0);
                    }
                    index = MultiBeatk[key];
                    #region 战斗动画播放
                    backData = bei.OnPlaySkillEffect(item.ActionId, targetUnit, targetUnit, firstDelay,
                        IsMutil, index);
                    #endregion
                    if (!isObj)
                    {
                        skillCount = 999;
                    }

                    if (IsMutil)
                    {
                        MultiBeatk[key] += 1;
                    }
                }

                // The step lasts as long as the slowest target update.
                delay = Mathf.Max(delay, backData[0]);
                FightUnitDatas.Add(new FightUnitDataUpdate
                {
                    delay = backData[0],
                    dataInfo = item
                });
            }

            // A short step gets a shorter tail. Example: a longest delay of 0.8 gives
            // maxActionTime 1.1, and 0.2 gives 0.35.
            float waitT = 0.3f;
            if (delay < 0.3f)
            {
                waitT = 0.15f;
            }
            maxActionTime = delay + waitT;
            #endregion
            #endregion
        }
        else
        {
            Status = NextStatus;
            NextStatus = BattleStatus.None;
            maxActionTime = 0;
        }
    }

    /// <summary>
    /// 更新角色信息
    /// </summary>
    /// <param name="dt"></param>
    void UpdateUnitInfo(float dt)
    {
        // Applies each queued update whose delay has run out: stats and shields, extra skills,
        // death, floating text, point and tactics gains, buffs, bar pulls, environment changes and
        // the unit's return to place, then a display refresh. Entries are removed in place with
        // i-- so the next one is not skipped. isPullSpeed resets per call, so at most 0.5 seconds
        // is added per call.
        isPullSpeed = false;

        for (int i=0;i< FightUnitDatas.Count;i++)
        {
            FightUnitDataUpdate unitData = FightUnitDatas[i];
            unitData.delay -= dt;
            if (unitData.delay <= 0)
            {
                var lastUnitData = GetUnitProp(unitData.dataInfo.Unit.BattlePos,
                    unitData.dataInfo.Unit.IsEnemy);
                if (unitData.dataInfo.Attr != null)
                {
                    // Attr holds a change to add. The shield drops by the absolute value of
                    // ViewValue, so a -500 hit takes 500 off it.
                    lastUnitData.DisplayedData.Attr.Add(unitData.dataInfo.Attr);
                    lastUnitData.DisplayedData.ReduceShieldValue(Math.Abs(unitData.dataInfo.ViewValue));
                }
                // A negative HuangtiaoCd means no change.
                if (unitData.dataInfo.HuangtiaoCd >= 0)
                {
                    lastUnitData.DisplayedData.HuangtiaoCd = unitData.dataInfo.HuangtiaoCd;
                }
                if (unitData.dataInfo != null)
                {
                    lastUnitData.DisplayedData.SkillTypeSort.AddRange(unitData.dataInfo.SkillTypeSort);
                }

                #region 添加技能
                if (unitData.dataInfo.Type == SkillDamageType.AddAttr)
                {
                    var attr = unitData.dataInfo.PassiveSkillAttr;
                    lastUnitData.DisplayedData.AddExtraSkills(attr.Skill,attr.AttrList);
                }
                #endregion

                #region 删除技能
                if (unitData.dataInfo.Type == SkillDamageType.RemoveAttr)
                {
                    var attr = unitData.dataInfo.PassiveSkillAttr;
                    lastUnitData.DisplayedData.RemoveExtraSkills(attr.Skill, attr.AttrList);
                }
                #endregion

                if (unitData.dataInfo.Unit.UseSkills != null)
                {
                    lastUnitData.DisplayedData.UseSkills = unitData.dataInfo.Unit.UseSkills;
                }

                FightHeadSpeed head = GetFightHead(lastUnitData.DisplayedData.BattlePos, unitData.dataInfo.Unit.IsEnemy);

                #region 死亡
                // A unit at or below zero hit points has its head marked dead, its speed set to
                // zero and the head hidden, so OnBattleSpeed and UpdateHeadSortView skip it.
                if (lastUnitData.DisplayedData.Attr.Hp <= 0)
                {
                    head.DisplayedData.IsDeath = true;
                    head.DisplayedData.Attr.Speed = 0;
                    head.gameObject.SetActive(false);
                }
                #endregion


                #region 文字飘动
                #region 技能免疫判定

#pragma warning disable CS0618
                // A buff or skill id without the skill flag floats a name: a buff's FloatName for
                // Buff entries and its TriggerFloatTx for others, or a skill's FloatName when the
                // id is not a buff.
                if (!string.IsNullOrEmpty(unitData.dataInfo.SkillBuffId) && !unitData.dataInfo.isSkill)
                {
                    string SkillBuffId = unitData.dataInfo.SkillBuffId;
                    string tx = "";
                    BuffInfo d = DataStorage.GetObject<BuffInfo>(SkillBuffId);
                    if (d != null)
                    {
                        tx = unitData.dataInfo.Type == SkillDamageType.Buff ? d.FloatName : d.TriggerFloatTx;
                    }
                    else
                    {
                        SkillInfo skillInfo = DataStorage.GetObject<SkillInfo>(SkillBuffId);
                        if (skillInfo != null)
                        {
                            tx = skillInfo.FloatName;
                        }
                    }
                    if (!string.IsNullOrEmpty(tx))
                    {
                        FtxManage.AddFloatingTx(tx, lastUnitData.transform.position, unitData.dataInfo.Type == SkillDamageType.Buff);
                    }
                }
#pragma warning restore CS0618
                #endregion
                #endregion

                #region 血量扣减显示
                

                // A negative ViewValue is damage. The unit plays its hit reaction, the environment
                // index is updated by the hit's type and removed once it is zero or below, and the
                // value is floated divided by 100 with integer division. Example: -1234 shows as
                // -12.
                if (unitData.dataInfo.ViewValue < 0)
                {
                    lastUnitData.OnBeAtkAction();
                    if (domanialData!=null)
                    {
                        domanialData.SetNeutralizeIndex(unitData.dataInfo.Type);
                        DomanialTx.text = Mathf.Max(domanialData.DomanialMax, 0).ToString();
                        SetDomanialLevelAttrByAllUnit();
                        UpdateViewByAllUnit();
                        if (domanialData.DomanialMax <= 0)
                        {
                            RemoveDomanialByAllUnit();
                        }
                    }

                    if (unitData.dataInfo.IsCrit)
                    {
                        FtxManage.AddFloatingTx("<color=#ff0000FF>暴击" + (unitData.dataInfo.ViewValue / 100) +
                                                "</color>", lastUnitData.transform.position);
                    }
                    else
                    {
                        string format = FloatTxByType(unitData.dataInfo.Type);
                        FtxManage.AddFloatingTx(string.Format(format, unitData.dataInfo.ViewValue / 100),
                            lastUnitData.transform.position);
                    }
                }
                else
                {
                    // With no damage, a miss floats its label, a positive value floats as a heal
                    // in the type's format, and otherwise a positive BuffTipState floats one of
                    // two labels, the other one for state 1.
                    if (unitData.dataInfo.IsMiss)
                    {
                        FtxManage.AddFloatingTx("躲避", lastUnitData.transform.position);

                    }
                    else
                    {
                        if (unitData.dataInfo.ViewValue > 0)
                        {
                            string format = FloatTxByType(unitData.dataInfo.Type);
                            FtxManage.AddFloatingTx(string.Format(format, unitData.dataInfo.ViewValue / 100),
                                lastUnitData.transform.position);
                        }
                        else if (unitData.dataInfo.BuffTipState > 0)
                        {
                            string state = "免疫";
                            if (unitData.dataInfo.BuffTipState == 1)
                            {
                                state = "抵御";
                            }

                            FtxManage.AddFloatingTx(state,
                                lastUnitData.transform.position);
                        }
                    }
                }


                #endregion
                // Action point and tactics gains on an ally go to the shared fight pool and
                // refresh the bars; an action point gain on an enemy raises its own ActPoint,
                // capped at its MaxActPoint.
                if (unitData.dataInfo.Type == SkillDamageType.AddActPoint&&!lastUnitData.DisplayedData.IsEnemy)
                {
                    Data.Fight.AddActPoint(unitData.dataInfo.TypeParam);
                    string format = FloatTxByType(unitData.dataInfo.Type);
                    FtxManage.AddApFloatText(string.Format(format,
                        unitData.dataInfo.TypeParam), new Vector3(7,-4.2f)+transform.position);
                    UpdateActPoint();
                }
                else if (unitData.dataInfo.Type == SkillDamageType.AddTacticsExp&&!lastUnitData.DisplayedData.IsEnemy)
                {
                    Data.Fight.AddTacticsPoint(unitData.dataInfo.TypeParam);
                    string format = FloatTxByType(unitData.dataInfo.Type);
                    FtxManage.AddApFloatText(string.Format(format
                        , unitData.dataInfo.TypeParam), new Vector3(7, -4.5f) + transform.position);
                    UpdateTacticsBar();
                    UpdateActPoint();
                }
                else if (unitData.dataInfo.Type == SkillDamageType.AddActPoint)
                {
                    lastUnitData.DisplayedData.ActPoint =
                        Mathf.Min(lastUnitData.DisplayedData.MaxActPoint,
                            lastUnitData.DisplayedData.ActPoint + unitData.dataInfo.TypeParam);
                }
#pragma warning disable CS0618
                #region buff剩余次数
                if (unitData.dataInfo.Type == SkillDamageType.Buff)
                {
                    UnitProps atkUnit = null;
                    if (unitData.dataInfo.AtkUnitPos > 0)
                    {
                        atkUnit = GetUnitPropData(unitData.dataInfo.AtkUnitPos, unitData.dataInfo.AtkUnitIsEnemy);
                    }
                    string buffId = unitData.dataInfo.Buff;
                    UnitProps unitBuffData = lastUnitData.DisplayedData;
                    // A TypeParam of zero counts as 1.
                    int actTypeParam = 1;
                    if (unitData.dataInfo.TypeParam != 0)
                    {
                        actTypeParam = unitData.dataInfo.TypeParam;
                    }
                    switch (unitData.dataInfo.BuffType)
                    {
                        case BuffActPointType.Create:
                            BattleFeatures.Instance.CreateBuff(buffId, unitBuffData, atkUnit, actTypeParam);
                            unitBuffData.AddShieldOrCount(unitData.dataInfo.Shield);
                            break;
                        case BuffActPointType.Add:
                            BattleFeatures.Instance.AddBuff(buffId, unitBuffData,atkUnit, AllUnitList, actTypeParam);
                            unitBuffData.AddShieldOrCount(unitData.dataInfo.Shield);
                            break;
                        case BuffActPointType.Reduce:
                            BattleFeatures.Instance.ReduceBuff(buffId, unitBuffData, actTypeParam);
                            unitBuffData.ReduceShieldCount(buffId);
                            break;
                        case BuffActPointType.Replace:
                            string removeBuffId = unitData.dataInfo.ReplaceBuffId;
                            if (!string.IsNullOrEmpty(removeBuffId))
                            {
                                BattleFeatures.Instance.RemoveBuff(removeBuffId, unitBuffData);
                            }
                            BattleFeatures.Instance.CreateBuff(buffId, unitBuffData, atkUnit, actTypeParam);
                            unitBuffData.ReplaceShieldCount(unitData.dataInfo.Shield, removeBuffId);
                            break;
                        // Update sets the buff's remaining count from TypeParam and bumps the
                        // unit's control or abnormal counter for that buff. When a shield comes
                        // with it, the shield is replaced and the count set to -1.
                        case BuffActPointType.Update:
                            UnitBuffInfo unitBuffInfo = unitBuffData.GetBuffInfo(buffId);
                            if (unitData.dataInfo.TypeParam >= 0)
                            {
                                if (unitBuffInfo != null)
                                {
                                    unitBuffInfo.ActCount = unitData.dataInfo.TypeParam;
                                    var buff = DataStorage.GetObject<BuffInfo>(buffId);
                                    if (buff.IsControl > 0)
                                    {
                                        unitBuffData.ControlCount[buff.IsControl] += 1;
                                    }
                                    else if (buff.IsAbnormal > 0)
                                    {
                                        unitBuffData.AbnormalCount[buff.IsAbnormal] += 1;
                                    }
                                }
                            }
                            if (unitBuffInfo != null && unitData.dataInfo != null && unitData.dataInfo.Shield != null)
                            {
                                unitBuffData.ReplaceShieldCount(unitData.dataInfo.Shield, buffId);
                                unitBuffInfo.ActCount = -1;
                            }
                            break;
                        case BuffActPointType.Remove:
                            BattleFeatures.Instance.RemoveBuff(buffId, unitBuffData);
                            unitBuffData.RemoveSkillShieldBySkillId(buffId);
                            break;
                        // Trigger sets the hit count of the first buff with this id, from a
                        // non-negative TypeParam; a negative one leaves it unchanged.
                        case BuffActPointType.Trigger:
                            if (!string.IsNullOrEmpty(buffId))
                            {
                                for (int bi = 0; bi < unitBuffData.Buff.Count; bi++)
                                {
                                    if (unitBuffData.Buff[bi].Buff.Equals(buffId))
                                    {
                                        if (unitData.dataInfo.BeAttacked && unitData.dataInfo.TypeParam >= 0)
                                        {
                                            unitBuffData.Buff[bi].BeAtkCount = unitData.dataInfo.TypeParam;
                                            break;
                                        }
                                        else
                                        {
                                            if (unitData.dataInfo.TypeParam < 0)
                                            {
                                                break;
                                            }
                                            unitBuffData.Buff[bi].BeAtkCount = unitData.dataInfo.TypeParam;
                                            break;
                                        }
                                    }
                                }
                            }
                            break;
                    }
                }
                #endregion
#pragma warning restore CS0618

                #region 增加拉动条
                // TypeParam is in ten-thousandths of the bar. Example: 2500 becomes 0.25, and a
                // second pull of -1000 on the same head before the pulls are applied sums to 0.15.
                if (unitData.dataInfo.Type == SkillDamageType.PullSpeed)
                {
                    float percent = ((float)unitData.dataInfo.TypeParam) / 10000.0f;
                    // The key ends in 0 for enemies and 1 for allies.
                    string key = unitData.dataInfo.Unit.BattlePos.ToString()
                                                   + "+" + (unitData.dataInfo.Unit.IsEnemy ? 0 : 1);
                    if (pullSpeeds.ContainsKey(key))
                    {
                        pullSpeeds[key].percent += percent;
                    }
                    else
                    {
                        pullSpeeds.Add(key,new FightUnitPullSpeed
                        {
                            head=head,
                            percent = percent,
                            floatMsg = percent > 0 ? "提速" : "击退",
                        }); 
                    }

                    if (!isPullSpeed)
                    {
                        maxActionTime += 0.5f;
                        isPullSpeed= true;
                    }
                }
                #endregion

                // A new environment replaces the current one on all living units and floats its
                // name.
                if (unitData.dataInfo.Type == SkillDamageType.Domanial)
                {
                    RemoveDomanialByAllUnit();
                    DomanialInfo stage = DataStorage.GetObject<DomanialInfo>(unitData.dataInfo.SkillBuffId);
                    SetDomanialByAllUnit(stage, true);
                    SetDomanialLevelAttrByAllUnit();
                    UpdateViewByAllUnit();
                }

                #region 让对应的单位回去
                // The attacker goes back to its place and its head restarts, unless a combo is
                // pending or the action grants another action. A head already at the end is reset
                // to its side's start anchor; other heads get SetStart with no position.
                if (unitData.isAtk || lastUnitData.IsReadyAtk)
                {
                    if (ComboSkills.Count <= 0 && !unitData.dataInfo.AgainAction)
                    {
                        lastUnitData.OnBack(0.3f);
                        if (IsEndPos(head))
                        {
                            head.SetStart(head.DisplayedData.IsEnemy
                                ? enemyStartPos.anchoredPosition
                                : StartPos.anchoredPosition);
                        }
                        else
                        {
                            head.SetStart();
                        }
                    }
                }
                #endregion

                #region 刷新单位

                lastUnitData.UpdateDisplay();

                #endregion

                FightUnitDatas.RemoveAt(i);
                i--;
            }
        }
    }
    /// <summary>
    /// True once the head's local y is at or below its side's end anchor.
    /// </summary>
    bool IsEndPos(FightHeadSpeed head)
    {
        Vector3 pos = head.transform.localPosition;
        Vector2 enemyStart = enemyStartPos.anchoredPosition;
        Vector2 enemyEnd = enemyEndPos.anchoredPosition;
        if (!head.DisplayedData.IsEnemy)
        {
            enemyStart = StartPos.anchoredPosition;
            enemyEnd = EndPos.anchoredPosition;
        }

        if (pos.y <= enemyEnd.y)
        {
            return true;
        }

        return false;
    }

    private bool isPullSpeed;

    /// <summary>
    /// Sends the unit back and puts its head on its side's start anchor; a null unit is ignored.
    /// </summary>
    void OnSelectUnitActEnd(UnitProps unitData)
    {
        if (unitData == null) return;
        var unitProp = GetUnitProp(unitData.BattlePos, unitData.IsEnemy);
        unitProp.OnBack(0.3f);
        FightHeadSpeed head = GetFightHead(unitData.BattlePos, unitData.IsEnemy);
        head.SetStart(head.DisplayedData.IsEnemy
            ? enemyStartPos.anchoredPosition
            : StartPos.anchoredPosition);
    }

    #region 敌人技能执行
    /// <summary>
    /// 技能调用
    /// </summary>
    /// <param name="dt"></param>
    void OnUpdateEnemyUnitActionCalls(float dt)
    {
        // Counts down each queued enemy call and fires it once its delay runs out, removing it in
        // place with i--.
        for (int i=0;i< EnemyUnitActionCalls.Count;i++)
        {
            EmemyUnitActionCall call= EnemyUnitActionCalls[i];
            if (call != null)
            {
                call.delay -= dt;
                if (call.delay <= 0)
                {
                    OnEnemyUnitActionSkill(call.SkillId, call.AtkUnit, call.Target);
                    EnemyUnitActionCalls.RemoveAt(i);
                    i--;
                }
            }
        }
    }

    /// <summary>
    /// Resolves the enemy skill with the unit's own tactics level, appends its end-of-turn actions,
    /// and plays them. With no actions at all, the bar resumes at once.
    /// </summary>
    void OnEnemyUnitActionSkill(string SkillId, UnitProps AtkUnit, UnitProps target)
    {
        actList = BattleFeatures.Instance.OnUseSkill(SkillId, AtkUnit, target,
            GetAliveUnits().ToList(), AllUnitList, AtkUnit.TacticsLv);
                
        Data.Fight.AddUnitUseSkillCount(AtkUnit.UnitUid, SkillId);
        NextStatus = BattleStatus.RunFor;
        Status = BattleStatus.PlaySkill;
        UnitPropBase unit = GetUnitProp(AtkUnit.BattlePos, AtkUnit.IsEnemy);
        FightHeadSpeed head= GetFightHead(AtkUnit.BattlePos, AtkUnit.IsEnemy);
        if (IsEnemyBanning)
        {
            unit.OnBack(0.2f);
            head.SetStart(head.DisplayedData.IsEnemy
                ? enemyStartPos.anchoredPosition
                : StartPos.anchoredPosition);
        }
        actList.AddRange(BattleFeatures.Instance.GetActionOverList(AtkUnit, target, GetAliveUnits().ToList(),
                AllUnitList, AtkUnit.TacticsLv));
        

        if (actList.Count > 0)
        {
            if (!IsEnemyBanning)
            {
                ShowSkillFloatText(SkillId, AtkUnit);
            }
            OnPlaySkillEffect(actList);
        }
        else
        {
            NextStatus = BattleStatus.None;

            maxActionTime = 0;

            Status = BattleStatus.RunFor;
        }
    }
    #endregion

    /// <summary>
    /// Returns a deferred query. Callers use ToList to snapshot it before skill code changes who is
    /// dead.
    /// </summary>
    IEnumerable<UnitProps> GetAliveUnits()
    {
        return AllUnitList.Where((o) => { return !o.IsDeath; });
    }


    /// <summary>
    /// 战斗状态切换
    /// </summary>
    void BattleStatusChange(float dt)
    {
        // Counts maxActionTime down while Status differs from NextStatus. At zero it plays the
        // next actList entry in PlaySkill; otherwise it ends the fight through a delayed
        // OnCloseCall if a side is wiped out, or moves to NextStatus. Either way it then clears
        // NextStatus.
        if (Status != NextStatus && maxActionTime > 0)
        {
            maxActionTime -= dt;
            if (maxActionTime <= 0)
            {
                if (actList.Count > 0 &&Status== BattleStatus.PlaySkill)
                {
                    OnPlaySkillEffect(actList);
                }
                else
                {
                    if (GetIsBattleEnd())
                    {
                        isWin = GetAllEnemyDead() && !GetMyTeamDead();

                        Status = BattleStatus.BattleEnd;
                        float t = ExitCd;
                        closeBtn.enabled = false;
                        DOVirtual.DelayedCall(t, () =>
                        {
                            OnCloseCall();
                        });
                    }
                    else
                    {
                        Status = NextStatus;
                    }
                }
                NextStatus = BattleStatus.None;
            }
        }
        else
        {
            if (Status == BattleStatus.SelectSkillAndTarget)
            {
                if (isWaitSelectSkill)
                {
                    isWaitSelectSkill = false;

                }
            }
        }
    }

    /// <summary>
    /// 敌人全部死亡
    /// </summary>
    /// <returns></returns>
    bool GetAllEnemyDead()
    {
        // Enumerable.All is true for an empty sequence, so a fight with no enemies counts as all
        // enemies dead.
        return AllUnitList.Where((o) => { return o.IsEnemy; }).All((o) => { return o.IsDeath; });
    }

    bool GetMyTeamDead()
    {
        return AllUnitList.Where((o) => { return o.IsEnemy == false; }).All((o) => { return o.IsDeath; });
    }

    /// <summary>
    /// True when either side has no living unit.
    /// </summary>
    bool GetIsBattleEnd()
    {
        return GetAllEnemyDead() || GetMyTeamDead();
    }

    IEnumerable<UnitProps> GetAllEmemUnitAndAlive()
    {
        return AllUnitList.Where((o) => { return o.IsEnemy && o.IsDeath == false; });
    }

    IEnumerable<UnitProps> GetSelfUnitAndAlive()
    {
        return AllUnitList.Where((o) => { return o.IsEnemy == false && o.IsDeath == false; });
    }

    List<UnitProps> GetAllEmemUnitAndAliveList()
    {
        return AllUnitList.Where((o) => { return o.IsEnemy && o.IsDeath == false; }).ToList();
    }

    #region 对象池动画处理
    /// <summary>
    /// 取出动画
    /// </summary>
    /// <returns></returns>
    BattleSkillEffect GetBattleSkillEffect()
    {
        // Takes an effect from the pool under bLayer and tracks it so it can be returned later.
        BattleSkillEffect bei = ObjectPool.Instance.GetObj<BattleSkillEffect>(skillEffectPrefab.gameObject, bLayer);
        SkillEffectList.Add(bei);
        return bei;
    }

    /// <summary>
    /// 归还
    /// </summary>
    private void RecycleBattleSkillEffect(int value)
    {
        // Called when any effect ends; it returns every tracked effect that is no longer playing,
        // not just the one that ended.
        for (int i = 0; i < SkillEffectList.Count; i++)
        {
            if (!SkillEffectList[i].IsPlaying)
            {
                ObjectPool.Instance.RecycleObj(SkillEffectList[i].gameObject);
                SkillEffectList[i].Reset();
                SkillEffectList.RemoveAt(i);
                i--;
            }
        }
    }
    #endregion

    /// <summary>
    /// Starts at 0, so the overdraft image can float the first time the count goes negative.
    /// </summary>
    private int LastActPoint;// 上一次行动点数值

    void UpdateActPoint()
    {
        // The overdraft image floats only on the change from zero or more to below zero.
        if (LastActPoint >= 0 && Data.Fight.ActPoint < 0)
        {
            FtxManage.AddFloatingImg("zdjm_tz", new Vector3(4.92f, -3.2f) + transform.position);
        }
        int point = Data.Fight.ActPoint;
        LastActPoint = point;
        string str = point.ToString();
        int len = str.Length;
        // Digit images use indexes 0 to 9 for a positive count, 10 to 19 for digits of a negative
        // count, and 20 for the minus sign. Example: -3 gives images 20 then 13, and 12 gives 1
        // then 2.
        int addLess = 0;
        if (point < 0)
        {
            addLess = 10;
        }
        int index = 0;
        foreach (var item in actPoints)
        {
            item.transform.SetParent(PointGroupf, false);
        }
        for (int i = 0; i < len; i++)
        {
            char item = str[i];
            if (item.Equals('-'))
            {
                index = 20;
            }
            else
            {
                index = int.Parse(item.ToString()) + addLess;
            }
            actPoints[i].transform.SetParent(PointGroup, false);
            ChangeActPointImgIndex(actPoints[i], index);
        }

        // Example: 3 of 5 points fills 0.6; counts above the maximum are capped at 1.
        float fillAmount = Mathf.Min((float)point / Data.Fight.MaxActPoint, 1);
        actPointImg.fillAmount = fillAmount;

        // Fires use state 1 for a positive count and 2 otherwise, lit up to the absolute count.
        // Example: -2 with 5 max lights the first two fires in state 2.
        int index1 = point > 0 ? 1 : 2;
        int fillPoint = Mathf.Abs(point);
        for (int i = 0; i < actPointFires.Count; i++)
        {
            actPointFires[i].gameObject.SetActive(i < Data.Fight.MaxActPoint);
            actPointFires[i].UpdateIndex(i < fillPoint ? index1 : 0);
        }

        // With at least 2 points and the ally at position 1 hurt, the first eat-in-fight guide is
        // checked once the items are loaded.
        UnitProps unitProp = GetUnitPropData(1, false);
        if (point >= 2 && unitProp.Attr.Hp < unitProp.Attr.HpMax)
        {
            Data.CheckAndGetAllItems(() =>
            {
                if (Data.NewBag.GetBagItemByTag(ItemTag.Usebel).Count > 0)
                {
                    Data.Guide.CheckFristEatInFight();
                }
            });
        }

        ActPointTxt.text = string.Format("x{0}", point);
    }

    /// <summary>
    /// Only images carrying an IndexedImage change; others are left as they are.
    /// </summary>
    void ChangeActPointImgIndex(Image img, int index)
    {
        IndexedImage eig = img.GetComponent<IndexedImage>();
        if (eig)
        {
            eig.UpdateIndex(index);
        }
    }

    void ShowTipsText(string tx)
    {
        TipsTx.gameObject.SetActive(true);
        TipsTx.text = tx;
    }

    void HideTipsText()
    {
        TipsTx.gameObject.SetActive(false);
    }

    List<string> CurUnitAllSkill = new List<string>();

    /// <summary>
    /// Closing asks for confirmation first. The fight ends only through CloseConfirm, which runs
    /// base.Close.
    /// </summary>
    public override void Close()
    {
        string tx = StringHelper.GetRyanTextLine("是否退出战斗?");
        string tx1 = "(注意：退出战斗默认是失败哦)";
        UIManager.Instance.Show("Panel_ConfirmTips",
            new OpenParam
            {
                msgStr = tx,
                msgStr2 = tx1,
                ActionParam = 1.ToString(),
                actionCall = CloseConfirm
            }
        );
    }

    /// <summary>
    /// Marking BattleEnd and ClickClose stops the Update tick before the base close runs.
    /// </summary>
    void CloseConfirm(string s)
    {
        Status = BattleStatus.BattleEnd;
        ClickClose = true;
        base.Close();
    }

    /// <summary>
    /// On a loss that was not a quit, shows the defeat panel; its action runs SetReast directly
    /// once the help manual open state is above 3, and otherwise after the first-death check. A win
    /// or a quit goes straight to SetReast.
    /// </summary>
    protected override void OnCloseCall()
    {

        if (!isWin && !ClickClose)
        {
            UIManager.Instance.Show("Panel_PlayerTips", new OpenParam
            {
                msgStr = "你在比试中落败，多加练习再来挑战吧！",
                imagePath = $"ZdSb01",
                imageTitlePath = $"ZdSb02",
                actionCall = o =>
                {
                    if (Data.functionOpenMgr.GetOpenPointStateInt(FunctionOpenType.HelpManualGroupID_8)>3)
                    {
                        SetReast();
                        return;
                    }
                    Data.HelpManualData.CheckFristDieTimes(()=>
                    {
                        SetReast();
                    });
                }
            });
        }
        else
        {

            SetReast();
        }
    }

    /// <summary>
    /// Cancels the combo timeout, drops pending pulls, reports the result to Data.Fight, clears the
    /// units and overlays, returns all effects to the pool, and leaves the fight.
    /// </summary>
    void SetReast()
    {
        if (ComboFailCall != null)
        {
            ComboFailCall.Kill();
        }
        pullSpeeds.Clear();
        ComboFailCall = null;

        Data.Fight.isFightWin = isWin;
        Data.Fight.isFightOver = GetMyTeamDead();
        Data.Fight.OnFightResult(isWin, GetMyTeamDead(), null);
        ResetUnit();
        fightMonsterInfo.gameObject.SetActive(false);
        ItemBag.gameObject.SetActive(false);
        Status = BattleStatus.BattleEnd;
        for (int i = 0; i < SkillEffectList.Count; i++)
        {
            ObjectPool.Instance.RecycleObj(SkillEffectList[i].gameObject);
            SkillEffectList[i].Reset();
        }
        SkillEffectList.Clear();
        ExitFight();
    }

    /// <summary>
    /// Restores the time scale to 1 so guide freezes do not outlive the fight, unloads the fight
    /// scene, shows the main UI, and then runs the fight's exit callback if one is set.
    /// </summary>
    void ExitFight()
    {
        isOpenFight = false;
        isGuideCombo = false;
        Data.Guide.OnforcedendFightGuide(Data.Fight.CurFbId);
        Time.timeScale = 1f;
        Data.SceneName = Data.LastSceneName;
        Addressables.UnloadSceneAsync(Data.GetLoadedScene("FightScene"), true);
        UIManager.Instance.ShowMainUI();
        if (Data.Fight.FightExitCall != null)
        {
            Data.Fight.FightExitCall.Invoke();
        }
    }

    /// <summary>
    /// The combo stage of each skill this turn, counted by AddSkillComboIndex each time the skill
    /// is used; OnCarryOutSelectSkill clears it at the start of each ally turn.
    /// </summary>
    Dictionary<string, int> SkillComboIndexDic = new Dictionary<string, int>();

    void AddSkillComboIndex(string SkillId)
    {
        if (!SkillComboIndexDic.ContainsKey(SkillId))
        {
            SkillComboIndexDic.Add(SkillId, 0);
        }
        SkillComboIndexDic[SkillId] += 1;
    }

    /// <summary>
    /// An unknown skill is added with 0, so the lookup never misses and later increments start from
    /// 0.
    /// </summary>
    int GetSkillComboIndex(string SkillId)
    {
        if (!SkillComboIndexDic.ContainsKey(SkillId))
        {
            SkillComboIndexDic.Add(SkillId, 0);
        }

        return SkillComboIndexDic[SkillId];
    }

    void ResetSkillComboIndex()
    {
        SkillComboIndexDic.Clear();
    }

    /// <summary>
    /// The number of presses per resolved skill id this turn; OnSelectSkill compares it with the
    /// skill's combo count.
    /// </summary>
    Dictionary<string, int> SkillComboTouchCountDic = new Dictionary<string, int>();

    void AddSkillComboTouchCount(string SkillId)
    {
        if (!SkillComboTouchCountDic.ContainsKey(SkillId))
        {
            SkillComboTouchCountDic.Add(SkillId, 0);
        }
        SkillComboTouchCountDic[SkillId] += 1;
    }

    int GetSkillComboTouchCount(string SkillId)
    {
        if (!SkillComboTouchCountDic.ContainsKey(SkillId))
        {
            SkillComboTouchCountDic.Add(SkillId, 0);
        }

        return SkillComboTouchCountDic[SkillId];
    }

    /// <summary>
    /// Returns the touch counts in the same order as the ids given, adding 0 for ids not seen yet.
    /// </summary>
    List<int> GetSkillComboTouchIndex(List<string> SkillIds)
    {
        List<int> indexs = new List<int>();
        for (int i = 0; i < SkillIds.Count; i++)
        {
             indexs.Add(GetSkillComboTouchCount(SkillIds[i]));
        }
        return indexs;
    }

    void ResetSkillComboTouchCount()
    {
        SkillComboTouchCountDic.Clear();
    }

    /// <summary>
    /// The skills used so far this turn, in order; IsTaolu, IsComboSkill and GetSkillComboCount
    /// read it to decide on combos.
    /// </summary>
    List<string> usingSkills=new List<string>();

    /// <summary>
    /// 技能飘动
    /// </summary>
    /// <param name="SkillId">技能Id</param>
    void ShowSkillFloatText(string SkillId, UnitProps Unity, bool isCombo = false)
    {
        // Floats the skill's name over the unit, except during a combo step or when the skill has
        // no float name.
        SkillInfo info = DataStorage.GetObject<SkillInfo>(SkillId);
        if (!string.IsNullOrEmpty(info.FloatName) && isCombo == false)
        {
            UnitPropBase unitType = null;
            unitType = GetUnitProp(Unity.BattlePos, Unity.IsEnemy);
            FtxManage.AddFloatingTx(info.FloatName, unitType.transform.position, true);
        }
    }

    #region 连击图标按下(说明此处是透明按钮按下，不直接掉用技能是因为需要判断所选技能是否是当前按下图标所代表的技能)
    void OnComboIcon(string SkillId)
    {
        // A tap on a combo icon counts as a skill press only when FightSetting.Combo is 1 or more.
        if (Data.dataCache.Data.FightSetting.Combo >= 1)
        {
            OnSelectSkill(SkillId);
        }
    }
    #endregion

    #region 播放动画
    /// <summary>
    /// 播放
    /// </summary>
    /// <param name="key"></param>
    /// <param name="Count"></param>
    /// <param name="pos"></param>
    /// <param name="EndCall"></param>
    void PlayUiEffect(string key, int Count, Vector3 pos, OnFrameAnimatorEnd EndCall = null)
    {
    }
    #endregion

    /// <summary>
    /// 浮动字体颜色
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    string FloatTxByType(SkillDamageType type)
    {
        // Returns the float format for a damage type: colored rich-text tags for typed damage and
        // healing, "+" prefixed for heals and gains, and the plain value otherwise.
        string floatTyx = "";
        switch (type)
        {
            case SkillDamageType.AtkDamage:
                floatTyx = "{0}";
                break;
            case SkillDamageType.AbnormalDamage:
                floatTyx = "<color=#DD0EFFff>{0}</color>";
                break;
            case SkillDamageType.TrueDamage:
                floatTyx = "<color=#FFCB0Dff>{0}</color>";
                break;
            case SkillDamageType.FentanDamage:
                floatTyx = "<color=#FF760Dff>{0}</color>";
                break;
            case SkillDamageType.ArmourDamage:
                floatTyx = "<color=#FF0DCEff>{0}</color>";
                break;
            case SkillDamageType.RecoverLife:
                floatTyx = "<color=#87ff6bff>+{0}</color>";
                break;
            case SkillDamageType.RecoverHp:
                floatTyx = "<color=#FFC40Dff>+{0}</color>";
                break;
            case SkillDamageType.AddTempAttr:
                floatTyx = "{0}";
                break;
            case SkillDamageType.ChangeTempAtkAttr:
                floatTyx = "{0}";
                break;
            case SkillDamageType.AddAttr:
                floatTyx = "{0}";
                break;
            case SkillDamageType.Shield:
                floatTyx = "{0}";
                break;
            case SkillDamageType.AddActPoint:
                floatTyx = "<color=#fffbcfff>+{0}</color>";
                break;
            case SkillDamageType.AddTacticsExp:
                floatTyx = "<color=#fffbcfff>+{0}</color>";
                break;
            case SkillDamageType.Buff:
                floatTyx = "{0}";
                break;
            case SkillDamageType.GoldHarm:
                floatTyx = "<color=#ffba01ff>{0}</color>";
                break;
            case SkillDamageType.WoodHarm:
                floatTyx = "<color=#249b30ff>{0}</color>";
                break;
            case SkillDamageType.WaterHarm:
                floatTyx = "<color=#41e6fcff>{0}</color>";
                break;
            case SkillDamageType.FireHarm:
                floatTyx = "<color=#FF0000ff>{0}</color>";
                break;
            case SkillDamageType.SoilHarm:
                floatTyx = "<color=#b98534ff>{0}</color>";
                break;
            case SkillDamageType.None:
                floatTyx = "{0}";
                break;
            case SkillDamageType.PullSpeed:
                floatTyx = "{0}";
                break;
            default:
                floatTyx = "{0}";
                break;
        }
        return floatTyx;
    }

    #region 使用道具回调
    /// <summary>
    /// Resolves an item used from the bag: it works out the point cost, uses the item's skill on
    /// TargetUnit, spends the item, charges the points, adds tactics points equal to the charged
    /// cost, and plays the actions before the bar resumes.
    /// </summary>
    void OnUseItemSkill(SkillInfo info,string ItemId,int NumRid,bool isFightItem)
    {
        // Example: ActPoint 2, ExtraActPoint 1 and a box cost of 1 give drugCost 4; a buff change
        // of -5 makes apCost max(-1, 0) = 0, so no points are charged.
        int cost = BattleFeatures.Instance.GetDrugBoxCostApCount(SelectUnit.PassivitySkills); // 巨省需要消耗的行动点数量
        int buffCost = SelectUnit.GetBuffApCost(1,BuffFlagType.DrugCost);
        int drugCost = info.ActPoint + info.ExtraActPoint + cost; // 巨省的行动点技能消耗+药剂消耗
        int apCost = Mathf.Max(info.ActPoint + info.ExtraActPoint + cost+buffCost, 0); // 巨省的行动点技能消耗+药剂消耗+buff的变化
        #region 技能计算
        actList = BattleFeatures.Instance.OnUseSkill(info, SelectUnit, TargetUnit,
            GetAliveUnits().ToList(), AllUnitList, drugCost, Data.Fight.TacticsLv, (ComboSkills.Count > 0));
        if (isFightItem)
        {
            Data.Fight.AddUnitUseSkillCount(SelectUnit.UnitUid, info.Id, 1, false, isFightItem);
        }

        // For a bag item, the first action's isNotCostItem flag can spare the item.
        var isCost = true;
        if (isFightItem == false)
        {
            if (actList[0]!=null&&actList[0].AtkUnit!=null)
            {
                isCost = !actList[0].AtkUnit.isNotCostItem;
            }
        }
        #region 物品消耗
        // Bag items lose one from the unit's FightBag and are dropped at zero; fight items are
        // spent through CostSkillItem further down.
        if (isCost && isFightItem == false)
        {
            int index = SelectUnit.FightBag.FindIndex((i) =>
            {
                return i.Item == ItemId;
            });
            SelectUnit.FightBag[index].Count -= 1;
            if (SelectUnit.FightBag[index].Count <= 0)
            {
                SelectUnit.FightBag.RemoveAt(index);
            }
            Data.Fight.AddUnitUseSkillItem(SelectUnit.RoleId, ItemId);
        }
        #endregion
        Data.Fight.CostActPoint(-apCost);
        if (actList.Count > 0 && actList[0].AtkUnit != null)
        {
            ShowSkillFloatText(info.Id, SelectUnit);
        }
        Data.Fight.AddTacticsPoint(apCost);
        actList.AddRange(BattleFeatures.Instance.GetActionOverList(SelectUnit, TargetUnit, GetAliveUnits().ToList(),
                AllUnitList, Data.Fight.TacticsLv));
        Status = BattleStatus.PlaySkill;
        OnPlaySkillEffect(actList);
        UpdateTacticsBar();
        UpdateActPoint();

        SelectImg.gameObject.SetActive(TargetUnit != null && TargetUnit.IsEnemy && TargetUnit.IsDeath == false);
        SelectAllImg.gameObject.SetActive(false);

        NextStatus = BattleStatus.RunFor;
        #region 消耗物品
        if (isCost && isFightItem)
        {
            BattleFeatures.Instance.CostSkillItem(ItemId,NumRid);
        }
        #endregion
        Data.Fight.BattleActCount += 1;
        #endregion
    }
    #endregion
    /// <summary>
    /// Floats the bag's tip text at the panel's position.
    /// </summary>
    void OnUesItemTip(string msg)
    {
        FtxManage.AddFloatingTx(msg, transform.position);
    }


    #region 角色状态变化
    /// <summary>
    /// 角色状态转换
    /// </summary>
    /// <param name="unitData"></param>
    void ChangeUnit(UnitProps unitData)
    {
        // Switches the unit to its other form, refreshes its head and slot, floats the change
        // label, and plays that unit's passives with 13000 and 14000 before returning to CarryOut.
        if (unitData == null)
        {
            return;
        }
        FightHeadSpeed head = GetFightHead(unitData.BattlePos, unitData.IsEnemy);
        UnitPropBase unit = GetUnitProp(unitData.BattlePos, unitData.IsEnemy);
        unitData.ChangeUnitData();
        if (head != null)
        {
            head.SetData(unitData);
        }
        if (unit!=null)
        {
            unit.SetData(unitData);
        }
        FtxManage.AddFloatingTx("<color=#ffFFFFFF>形态转换</color>", transform.position);
        Status = BattleStatus.PlaySkill;
        NextStatus = BattleStatus.CarryOut;
        List<UnitProps> unitProps = new List<UnitProps>();
        unitProps.Add(unitData);
        actList = BattleFeatures.Instance.OnCarryOutPassiveSkill(
           unitProps, Data.Fight.TacticsLv, unitData, AllUnitList, 13000, 14000);
        OnPlaySkillEffect(actList);
    }
    #endregion

    #region 环境指数
    /// <summary>
    /// 设置环境指数
    /// </summary>
    /// <param name="info"></param>
    void SetDomanialByAllUnit(DomanialInfo info,bool isTips = false)
    {
        // Applies the environment to every living unit, floats its name when isTips is set, and
        // shows its background, index and icon. A null environment does nothing.
        if (info == null) return;
        DomanialTip.text = StringHelper.GetRyanTextLine(info.Desc);
        List<UnitProps> unitDatas = GetAliveUnits().ToList();
        for (int i = 0; i < unitDatas.Count; i++)
        {
            unitDatas[i].SetDomanialAndAddAttr(info.Id);
        }
        if (domanialData == null)
        {
            domanialData = new DomanialSceneInfo();
        }
        if (isTips)
        {
            FtxManage.AddFloatingTx("<color=#FFFFFFFF>" + info.Name + "</color>",
                transform.position, true);
        }
        domanialData.SetDomanialInfo(info);
        TextureLoadHelper.SetSprite(FieldImg, info.BgRes);
        FieldImg.gameObject.SetActive(true);
        DomanialTx.text = "指数:" + domanialData.DomanialMax.ToString();
        DomanialBtn.gameObject.SetActive(true);
        // Example: with four icons, type 2 uses index 1 and type 6 uses index 3.
        int iconIndex = info.DomanialType > DomanialIcons.Count ? DomanialIcons.Count - 1 : info.DomanialType - 1;
        DomanialIcon.sprite = DomanialIcons[iconIndex];
    }

    /// <summary>
    /// 移除环境指数
    /// </summary>
    void RemoveDomanialByAllUnit()
    {
        // Clears the environment bonus and level from every living unit, both in the list and in
        // its slot's data, then hides the environment views.
        List<UnitProps> unitProps = GetAliveUnits().ToList();
        for (int i = 0; i < unitProps.Count; i++)
        {
            UnitPropBase unitBase = GetUnitProp(unitProps[i].BattlePos, unitProps[i].IsEnemy);
            if (unitBase)
            {
                unitBase.DisplayedData.RemoveDomanialAndAddAttr();
                unitBase.DisplayedData.SetDomanialLevelAttrs(0);
                unitBase.UpdateDisplay();
            }
            unitProps[i].RemoveDomanialAndAddAttr();
            unitProps[i].SetDomanialLevelAttrs(0);
        }
        domanialData = null;
        FieldImg.gameObject.SetActive(false);
        DomanialBtn.gameObject.SetActive(false);
    }

    /// <summary>
    /// 设置环境指数等级加成
    /// </summary>
    void SetDomanialLevelAttrByAllUnit()
    {
        // Reapplies the environment level from the current index to every living unit and
        // refreshes its slot; it does nothing when no environment is active.
        if (domanialData == null) return;
        List<UnitProps> unitDatas = GetAliveUnits().ToList();
        for (int i = 0; i < unitDatas.Count; i++)
        {
            unitDatas[i].SetDomanialLevelAttrs(domanialData.DomanialMax);
            UnitPropBase unitBase = GetUnitProp(unitDatas[i].BattlePos, unitDatas[i].IsEnemy);
            if (unitBase)
            {
                unitBase.DisplayedData.SetDomanialLevelAttrs(domanialData.DomanialMax);
                unitBase.UpdateDisplay();
            }
        }
    }
    /// <summary>
    /// 刷新环境指数
    /// </summary>
    void UpdateViewByAllUnit()
    {
        
    }
    #endregion

    /// <summary>
    /// Moves the target marker to the unit at this position and highlights the matching head,
    /// without using a skill.
    /// </summary>
    void OnChangeEnemyTerget(int index, bool isEnemy = true)
    {
        UnitPropBase unit = GetUnitProp(index, isEnemy);
        TargetUnit = unit.DisplayedData;
        SelectImg.gameObject.SetActive(true);
        Vector3 pos = unit.transform.position;
        pos.y += 1.2f;
        SelectImg.transform.position = pos;
        foreach (var obj in headList)
        {
            obj.SetSelectTarget(obj.DisplayedData == TargetUnit);
        }
    }

    #region 长按查看怪物信息
    /// <summary>
    /// Counts calls while isShowInfo is set and, after more than ten, shows the handbook entry for
    /// monsterKey if one has not been found yet.
    /// </summary>
    void MouseOnClick()
    {
        if (isShowInfo)
        {
            timeNum++;

            if (timeNum > 10 && handBookInfo == null)
            {
                // 找到怪物图鉴记录信息
                handBookInfo = DataStorage.GetObjects<HandBookInfo>().FirstOrDefault(o => o.Monster != null && o.Monster.Equals(monsterKey));
                if (handBookInfo!=null)
                {
#pragma warning disable CS0618
                    HandBookCellData cellInfo = new HandBookCellData();
                    cellInfo.Cell = DataStorage.GetDataId(handBookInfo);
#pragma warning restore CS0618
                    cellInfo.Type = handBookInfo.Type;
                    cellInfo.Index = 1;
                    fightMonsterInfo.SetData(cellInfo);
                    fightMonsterInfo.gameObject.SetActive(true);
                }
                
            }
        }
    }

    /// <summary>
    /// After two seconds of holding, shows the handbook entry whose Monster matches monsterKey;
    /// nothing shows if none matches.
    /// </summary>
    IEnumerator MouseOnClickShowTip()
    {
        yield return new WaitForSeconds(2);
        // 找到怪物图鉴记录信息
        handBookInfo = DataStorage.GetObjects<HandBookInfo>().FirstOrDefault(o => o.Monster != null && o.Monster.Equals(monsterKey));
        if (handBookInfo != null)
        {
#pragma warning disable CS0618
            HandBookCellData cellInfo = new HandBookCellData();
            cellInfo.Cell = DataStorage.GetDataId(handBookInfo);
#pragma warning restore CS0618
            cellInfo.Type = handBookInfo.Type;
            cellInfo.Index = 1;
            fightMonsterInfo.SetData(cellInfo);
            fightMonsterInfo.gameObject.SetActive(true);
        }
    }


    #region 按下
    /// <summary>
    /// Records when a press starts, for the hold and tap timing below.
    /// </summary>
    void OnDownPeculiaritiesObj(GameObject obj)
    {
        clickTime = Time.time;
    }
    #endregion

    private float clickTime;


    #region 长按
    // 技能长按显示
    void OnHoldPeculiaritiesObj(GameObject obj)
    {
        // After a 0.3 second hold, shows the skill tip once per press. btnIndex 10 marks the
        // attack button, and a skill button's index is matched to a role skill by Pos minus one.
        float curTime = Time.time;
        
        if (isHoldSkillBtn || curTime - clickTime<0.3f) return;
        int btnIndex = 0;
        for (int i = 0; i < SkillBtns.Count; i++)
        {
            if (SkillBtns[i].gameObject == obj)
            {
                btnIndex = i;
                break;
            }
            else if (AtkBtn.gameObject == obj)
            {
                btnIndex = 10;
                break;
            }
        }
        string skillId = "";
        if (btnIndex == 10)
        {
#pragma warning disable CS0618
            skillId = SelectUnit.Atk;
#pragma warning restore CS0618
        }
        else
        {
            skillId = SelectUnit.RoleSkills.Find((o) =>
            {
                return o.Pos - 1 == btnIndex;
            }).EquipItem.GetSkills()[0].Id;
        }

        TipMgr.ShowSkillTip(skillId);
        isHoldSkillBtn = true;
    }

    private bool isHoldSkillBtn = false;
    #endregion

    #region 松开
    void OnUpPeculiaritiesObj(GameObject obj)
    {
        // Releasing ends a shown tip. Otherwise, a release within 0.3 seconds of the press acts as
        // a tap: the same guards and cost as a click apply, plus the isCanSkill check for that
        // button.
        float curTime = Time.time;
        
        if (isHoldSkillBtn)
        {
            UIManager.Instance.Hide(ZalreRenPanel.SkillTip.Name);
            isHoldSkillBtn = false;
        }
        else
        {
            if (curTime - clickTime < 0.3f)
            {
                int btnIndex = 0;
                for (int i = 0; i < SkillBtns.Count; i++)
                {
                    if (SkillBtns[i].gameObject == obj)
                    {
                        btnIndex = i;
                        break;
                    }
                    else if (AtkBtn.gameObject == obj)
                    {
                        btnIndex = 10;
                        break;
                    }
                }
                string skillId = "";
                if (btnIndex == 10)
                {
                    if (isTouchSkill || !isCanSkill[0]) return;
#pragma warning disable CS0618
                    skillId = SelectUnit.Atk;
#pragma warning restore CS0618
                    if (ComboSkills.Count > 0 && Data.dataCache.Data.FightSetting.Combo == 1) return;
                    Data.Fight.AddActPoint(0);
                    OnSelectSkill(skillId);
                }
                else
                {
                    if (isTouchSkill || !isCanSkill[btnIndex + 1]) return;
                    skillId = SelectUnit.RoleSkills.Find((o) =>
                     {
                         return o.Pos - 1 == btnIndex;
                     }).EquipItem.GetSkills()[0].Id;
                    if (ComboSkills.Count > 0 && Data.dataCache.Data.FightSetting.Combo == 1) return;
#pragma warning disable CS0618
                    SkillInfo info = DataStorage.GetObject<SkillInfo>(skillId);
#pragma warning restore CS0618
                    int buffApCost = 0;
                    if (info != null)
                    {
                        buffApCost = SelectUnit.GetBuffApCost((int)info.Type, BuffFlagType.ApCost);
                    }
                    int cost = BattleFeatures.Instance.GetFuBoxCostApCount(skillId, SelectUnit, BattleFeatures.Instance.GetSkillActPoint(skillId, GetSkillComboIndex(skillId)))
                        + buffApCost;
                    Data.Fight.CostActPoint(-cost);

                    OnSelectSkill(skillId);
                }
            }
        }
    }
    #endregion

    #endregion

    /// <summary>
    /// Sends the unit back and puts its head on its side's start anchor.
    /// </summary>
    void SetUnitBack(UnitProps Unit)
    {
        UnitPropBase unit = GetUnitProp(Unit.BattlePos, Unit.IsEnemy);
        FightHeadSpeed head = GetFightHead(Unit.BattlePos, Unit.IsEnemy);
        unit.OnBack(0.2f);
        head.SetStart(head.DisplayedData.IsEnemy
            ? enemyStartPos.anchoredPosition
            : StartPos.anchoredPosition);
    }

    /// <summary>
    /// Plays each queued effect group in turn. Type 1 spawns an effect at EndPos, type 2 also aims
    /// it by Dir and tweens it to EndPos, and type 0 only waits. Each effect is followed by its own
    /// wait time, and the group is recycled 0.8 seconds after its last effect.
    /// </summary>
    IEnumerator PlaySkillEnumerator()
    {
        while (effectDataList.Count > 0)
        {
            List<BattleEffectData> effectData = effectDataList[0];
            effectDataList.RemoveAt(0);

            for (int i = 0; i < effectData.Count; i++)
            {
                int type = effectData[i].type;
                // index copies i so each pool callback keeps its own entry; a lambda capturing the
                // for loop's i would see its later value.
                int index = i;
                switch (type)
                {
                    case 1:
                        ObjectPool.Instance.GetObj(effectData[index].Url, (obj) =>
                        {
                            if (obj!=null)
                            {
                                effectData[index].obj = obj;
                                obj.transform.Rotate(effectData[index].Rota);
                                obj.transform.localScale = effectData[index].Scale;
                                obj.transform.position = effectData[index].EndPos;
                                Animator an = obj.GetComponent<Animator>();
                                if (an != null)
                                {
                                    an.SetTrigger("play");
                                }
                            }
                        }, effectData[index].Layer);
                        break;
                    case 2:
                        ObjectPool.Instance.GetObj(effectData[index].Url, (obj) =>
                        {
                            if (obj != null)
                            {
                                effectData[index].obj = obj;
                                obj.transform.Rotate(effectData[index].Rota);
                                obj.transform.localScale = effectData[index].Scale;
                                obj.transform.position = effectData[index].EndPos;
                                Animator an = obj.GetComponent<Animator>();
                                if (an != null)
                                {
                                    an.SetTrigger("play");
                                }

                                obj.transform.up = effectData[index].Dir;
                                obj.transform.DOMove(effectData[index].EndPos, effectData[index].time);
                            }
                        }, effectData[index].Layer);
                        break;
                    case 0:
                        break;
                }

                yield return new WaitForSeconds(effectData[i].time);
            }

            yield return new WaitForSeconds(0.8f);
            RecycleBattleEffect(effectData);
        }
    }

    /// <summary>
    /// Returns every spawned object to the pool, resets each entry and empties the group.
    /// </summary>
    void RecycleBattleEffect(List<BattleEffectData> effectData)
    {
        foreach (var item in effectData)
        {
            if (item.obj != null)
            {
                ObjectPool.Instance.RecycleObj(item.obj);
            }
            item.reset();
        }
        effectData.Clear();
    }

    /// <summary>
    /// Chooses the end handler by zone type; a fight with no zone info uses the default end.
    /// </summary>
    private void OnBattleEnd()
    {
        ZoneInfo zone = Data.Fight.CurFbInfo;
        if (zone != null)
        {
            switch (zone.ZoneType)
            {
                case ZoneTypeEnum.Challenge:
                    DefaultEnd();
                    break;

                case ZoneTypeEnum.None:
                    DefaultEnd();
                    break;

                case ZoneTypeEnum.MonsterLogBook:
                    MonsterLogbookEnd();
                    break;

                case ZoneTypeEnum.TimberPile:
                    TimberPileEnd();
                    break;

                default:
                    DefaultEnd();
                    break;
            }
        }
        else
        {
            DefaultEnd();
        }
    }

    void DefaultEnd()
    {
        isShowEndClock = true;
        // A win waits the full ExitCd so the countdown shows; a loss closes at once.
        float t = isWin ? ExitCd : 0;
        InBattleTime = 0f;
        closeBtn.enabled = false;
        DOVirtual.DelayedCall(t, () => { OnCloseCall(); });
    }

    void MonsterLogbookEnd()
    {
        // Hides the countdown, resets the fight immediately, and leaves the exit to the end panel
        // shown once Data.Fight reports rewards; only inventory items from the reward list are
        // passed to it.
        isShowEndClock = false;
        InBattleTime = 0f;
        closeBtn.enabled = false;
        if (ComboFailCall != null)
        {
            ComboFailCall.Kill();
        }
        pullSpeeds.Clear();
        ComboFailCall = null;

        Data.Fight.isFightWin = isWin;
        Data.Fight.isFightOver = GetMyTeamDead();
        Data.Fight.OnFightResult(isWin, GetMyTeamDead(), (o) =>
        {
            var list = new ZalreRen.Models.CoreModels.RewardInfo();
            for (int i = 0; i < o.Count; i++)
            {
                list.Add(o[i]);
            }

            var itemList = new List<PlayerInventoryItem>();
            //判断是否是物品
            foreach (var item in list.Reward)
            {
                if (item is ZalreRen.Models.CoreModels.RewardInfoItem tempData)
                    itemList.Add(tempData.InventoryItem);
            }

            FightEndParams fightEndParams = new FightEndParams
            {
                IsWin = isWin,
                FightRewards = itemList,
                OnCloseCall = () => ExitFight(),
            };

            UIManager.Instance.Show(ZalreRenPanel.MonsterLogbookFightEndPanel.Name,
                new OpenParam { FightEnd = fightEndParams });
            
        });
        ResetUnit();
        fightMonsterInfo.gameObject.SetActive(false);
        ItemBag.gameObject.SetActive(false);
        Status = BattleStatus.BattleEnd;
        for (int i = 0; i < SkillEffectList.Count; i++)
        {
            ObjectPool.Instance.RecycleObj(SkillEffectList[i].gameObject);
            SkillEffectList[i].Reset();
        }

        SkillEffectList.Clear();
    }

    void TimberPileEnd()
    {
        isShowEndClock = true;
        float t = isWin ? ExitCd : 0;
        InBattleTime = 0f;
        closeBtn.enabled = false;
        // Waits ExitCd on a win, then reports the result and, in the result callback, refreshes
        // the stored TimberPileCount before leaving the fight.
        DOVirtual.DelayedCall(t, () =>
        {
            if (ComboFailCall != null)
            {
                ComboFailCall.Kill();
            }
            pullSpeeds.Clear();
            ComboFailCall = null;

            Data.Fight.isFightWin = isWin;
            Data.Fight.isFightOver = GetMyTeamDead();
            Data.Fight.OnFightResult(isWin, GetMyTeamDead(), (o) =>
            {
                Get<CityModelSender>().SendGetTimberPileCount(new GetTimberPileCount()).OnResult(
                    a => { Data.dataCache.Data.TimberPileCount = a.TimberPileCount; });
                ExitFight();
            });
            ResetUnit();
            fightMonsterInfo.gameObject.SetActive(false);
            ItemBag.gameObject.SetActive(false);
            Status = BattleStatus.BattleEnd;
            for (int i = 0; i < SkillEffectList.Count; i++)
            {
                ObjectPool.Instance.RecycleObj(SkillEffectList[i].gameObject);
                SkillEffectList[i].Reset();
            }

            SkillEffectList.Clear();
        });
    }
}
