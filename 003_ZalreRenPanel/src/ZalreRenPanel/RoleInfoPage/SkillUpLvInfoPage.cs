/*
 * Shows one selected skill-type inventory item of the current character and lets the player level
 * it up or break it through. The scroll view reports a choice through OnSelectSkillItem, which
 * stores the page index, cell index and item. UpdateView then fills the header, break marks,
 * element requirements, cost views and pooled description cells, branching on PageIndex: page 2
 * takes the Xinfa break path, page 3 shows plain item data, and other pages take the experience
 * path, where a one-second timer switches among the max, ready and waiting panels. The buttons and
 * the add slider feed SendLvUp, SendXinFaUp and SetCurrAddPer, which rely on the state UpdateView
 * left behind.
 */
using DG.Tweening;
using Melvitor;
using Melvitor.Rex;
using Melvitor.UnityRex;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen;
using ZalreRen.ClientHelper;
using ZalreRen.Helpers;
using ZalreRen.Models.BattleModels;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;

namespace ZalreRenPanel.RoleInfoPage
{
    /// <summary>
    /// Page under InfoPageBase whose view state comes from curSkill, curCharacter and PageIndex,
    /// and is rebuilt as a whole by UpdateView instead of being updated field by field.
    /// </summary>
    public class SkillUpLvInfoPage : InfoPageBase
    {
        public SkillUpLvInfoScrollView ScrollView;
        public GameObject SkillView;
        /// <summary>
        /// Icon_Q is shown only when the current page has no entry in SkillTypeImgs; otherwise
        /// SkillType carries that image.
        /// </summary>
        public Image Icon_Q, Icon, SkillType,qualityImg2;
        public Text NameTxt, LvTxt, GenreTxt;
        /// <summary>
        /// Break-level marks, filled from index 0 upward; only the first min(max break level,
        /// Count) entries are ever shown.
        /// </summary>
        public List<Image> BrackLv;
        public GameObject TypeObj;
        public List<Image> Types;
        public Button TpTipBtn;
        public Text DescTxt;
        public RectTransform SkillObj;
        /// <summary>
        /// These panels are switched through SetModelActive, so they stay active objects and are
        /// only faded and made non-interactive.
        /// </summary>
        public CanvasGroup UpmaxObj,UpWaitObj;
        public Button MaxTipBtn,WaitBtn;
        public Text MaxTip,WaitTip,DescTx1,DescTx2;
        public Slider WaitSlider;

        public CanvasGroup UpLvObj;
        public Slider TotalPerSlider, AddPerSlider;
        public Button LvUpBtn;
        public Text TotalPerTxt, CurrPerTxt;
        public Image LvBgImg;
        public Text LvName;
        public CanvasGroup MaxLvObj;

        public RectTransform XinfaObj;
        public Button XinfaLvUpBtn;
        public RectTransform NeedEleObj;
        /// <summary>
        /// Requirement slots filled in order by non-empty element entries, so there must be at
        /// least as many slots as positive entries in a level's BreakElementValue.
        /// </summary>
        public List<GameObject> NeedEles;
        public Text BreakTip;
        public RectTransform XinFaMaxObj, XinFaUpObj;

        /// <summary>
        /// Parents for pooled description cells: current-level cells go under LvTransform, and
        /// next-level or skill-list cells go under NextTransform.
        /// </summary>
        public RectTransform LvTransform,NextTransform;
        public SkillUpTipView SkillTipPrefab;
        public XinFaInfoCell XinFaInfoPrefab;


        private PlayerCharacterItem curCharacter;
        private PlayerInventoryItem curSkill;

        /// <summary>
        /// PageIndex both picks the branch in UpdateView and indexes SkillTypeImgs, so it must stay
        /// within 0..3; CellIndex is only handed back to the scroll view to restore the selection.
        /// </summary>
        private int PageIndex,CellIndex;
        public CostItemView[] costItems = new CostItemView[2];
        public CostItemView[] XinfacostItems = new CostItemView[2];
        /// <summary>
        /// These three lists track every pooled cell that is currently shown, so RecycleSkillDesc
        /// can return all of them before the next build.
        /// </summary>
        private List<SkillUpTipView> SkillLvDesc = new List<SkillUpTipView>();
        private List<SkillUpTipView> SkillNextLvDesc = new List<SkillUpTipView>();
        private List<XinFaInfoCell> XinFaDesc = new List<XinFaInfoCell>();
        /// <summary>
        /// Indexed by PageIndex; the empty entry at index 2 is what makes page 2 show Icon_Q
        /// instead of a skill type image.
        /// </summary>
        private List<string> SkillTypeImgs = new List<string>() { "ZD_JN02", "ZD_JN03", "", "ZP_STDK" };
        public Button WordSkillRemakeBtn;
        /// <summary>
        /// Holds the pending one-second refresh so a new selection can kill it before starting a
        /// fresh timer.
        /// </summary>
        private Tween currTween = null;
        /// <summary>
        /// Reset to true before the requirement slots are filled; SetNeetEleView sets it false when
        /// the character falls short on any element.
        /// </summary>
        private bool isEnoughEle;
        /// <summary>
        /// Whole-number amount read from AddPerSlider; it scales each cost and is sent with the
        /// level-up request.
        /// </summary>
        private int currAddPer;

        protected override void Awake()
        {
            base.Awake();
        }

        /// <summary>
        /// Subscriptions added to Listeners follow the base class's listener lifetime; the scroll
        /// view also gets its own listeners here and loses them in Hide.
        /// </summary>
        protected override void AddListener()
        {
            base.AddListener();
            ScrollView.AddListeners();//添加监听
            // Routes every selection in the scroll view into this page, which is the only place
            // curSkill is set to a new item.
            ScrollView.OnSelectSkill = OnSelectSkillItem;
            Listeners += WordSkillRemakeBtn.AsRexListener().Subscribe(_ =>
            {
                UIManager.Instance.Show(WordSkillRemakePanel.Name, new OpenParam() { itemData = curSkill, characterItem = curCharacter });
            });
            Listeners += Rexes.RedPointChanged.AsRexListener().Subscribe(o =>
            {
                SetRedPoint();
            });

            Listeners += LvUpBtn.AsRexListener().Subscribe(_ =>
            {
                SendLvUp();
            });
            Listeners += XinfaLvUpBtn.AsRexListener().Subscribe(_ =>
            {
                SendXinFaUp();
            });
            // Opens the type-tips panel only when the first skill has type descriptions; the panel
            // is keyed by that skill's Id.
            Listeners += TpTipBtn.AsRexListener().Subscribe(_=>
            {
                if (curSkill == null)
                {
                    return;
                }
                var list = curSkill.GetSkills();
                if(list.Count > 0 && list[0].TypeDescs.Count > 0) {
                    UIManager.Instance.Show(SkillTypeTipsPanel.Name, new OpenParam() { 
                        keyStr = list[0].Id,
                    });
                }
            });
            // Registered directly on the Unity event rather than through Listeners, so every drag
            // of the slider recomputes the costs and the total text.
            AddPerSlider.onValueChanged.AddListener(num =>
            {
                SetCurrAddPer(num);
            });
        }
        /// <summary>
        /// Looks the character up again in DataManager by its Info, so the page works on the stored
        /// player record instead of the passed-in instance; null clears the character.
        /// </summary>
        public void SetCharacter(PlayerCharacterItem character)
        {
            if (character != null)
            {
                //重新获取一遍玩家
                curCharacter = Get<DataManager>().GetPlayerCharacter(character.Info);
            }
            else
            {
                curCharacter = null;
            }
        }

        /// <summary>
        /// The order matters: the character is refreshed first, then the scroll view is given the
        /// saved page and cell so it can restore the selection, and only then is the detail side
        /// redrawn.
        /// </summary>
        public override void UpdateDisplay()
        {
            base.UpdateDisplay();
            SetCharacter(DisplayedData);
            ScrollView.SetViewData(curCharacter,PageIndex,roleIndex,CellIndex);
            UpdateView();
        }

        /// <summary>
        /// Clearing curSkill makes UpdateView return early until the scroll view reports a new
        /// selection.
        /// </summary>
        public override void Hide()
        {
            base.Hide();
            ScrollView.RemoveListeners();
            curSkill = null;
        }

        /// <summary>
        /// Does nothing unless both an item and a character are set. Every conditional element is
        /// first hidden, and then each branch turns on only what applies to it, so nothing from a
        /// previous item stays visible.
        /// </summary>
        public void UpdateView()
        {
            if (curSkill == null || curCharacter == null)
            {
                return;
            }
            //隐藏所有Image
            for (int i = 0; i < BrackLv.Count; i++)
            {
                BrackLv[i].gameObject.SetActive(false);
            }
            TypeObj.SetActive(false);
            TpTipBtn.gameObject.SetActive(false);
            XinfaObj.gameObject.SetActive(false);
            SkillObj.gameObject.SetActive(false);

            //技能图标 和品阶图标
            var mainSprite = "";
            var name = "";
            int breaklv = 0;
            // Read before branching; an empty entry later selects Icon_Q over the SkillType image.
            string skillTypeImg = SkillTypeImgs[PageIndex];
            if(PageIndex == 3)
            {
                XinfaObj.gameObject.SetActive(false);
                mainSprite = curSkill.GetItemObject().ResourcePath;
                var qualityIcon = ResHelper.GetItemQualityMarkResPath(curSkill.GetItemObject().QualityLv);
                name = curSkill.GetItemObject().Name;
            }else if (PageIndex == 2)
            {
                DescTx1.text = "属性";
                DescTx2.text = "效果";

                XinfaObj.gameObject.SetActive(true);
                mainSprite = curSkill.GetItemObject().ResourcePath;
                name = curSkill.GetItemObject().Name;
                var PropertyInfo = curSkill.GetPropertiesExInfo<ZalreRen.Models.RefineEffectModel.SkillEquipInventoryExInfo>();
                GenreTxt.text = PropertyInfo.GenreDesc;
                 var currLvInfo = curSkill.GetLvInfoByXinfa();

                LvTxt.text = "修为:"+ currLvInfo.LvName;
                int currMaxbreak = curSkill.XinFaMaxBreakLv;
                breaklv = currLvInfo.BreakLv;
                // Example: a max break level of 5 with 3 mark images shows 3 marks; a max break
                // level of 2 shows only 2.
                int num = Mathf.Min(currMaxbreak, BrackLv.Count);
                for (int j = 0; j < num; j++)
                {
                    BrackLv[j].gameObject.SetActive(true);
                    // Marks below the reached break level get the filled sprite; for example,
                    // breaklv 2 fills marks 0 and 1 and leaves the rest with the other sprite.
                    if (breaklv > j)
                    {
                        TextureLoadHelper.SetSprite(BrackLv[j], "GF_JJie02");
                    }
                    else
                    {
                        TextureLoadHelper.SetSprite(BrackLv[j], "GF_JJie01");
                    }
                }
                // A null next level means the item is at its top level, so the max panel replaces
                // the upgrade panel and no requirements or costs are filled.
                var nextLvInfo = curSkill.GetNextLvInfoByXinfa();
                XinFaMaxObj.gameObject.SetActive(nextLvInfo == null);
                XinFaUpObj.gameObject.SetActive(nextLvInfo != null);
                for (int j = 0; j < NeedEles.Count; j++)
                {
                    NeedEles[j].gameObject.SetActive(false);
                }
                if (nextLvInfo != null)
                {
                    isEnoughEle = true;
                    bool haveShowEle = false;
                    int index = 0;
                    // Null or zero entries are skipped and do not use a slot, so the shown slots
                    // stay packed from index 0.
                    for (int i = 0; i < currLvInfo.BreakElementValue.Count; i++)
                    {
                        if (currLvInfo.BreakElementValue[i] != null && currLvInfo.BreakElementValue[i].Value > 0)
                        {
                            SetNeetEleView(NeedEles[index], currLvInfo.BreakElementValue[i]);
                            index++;
                            haveShowEle = true;
                        }
                    }
                    NeedEleObj.gameObject.SetActive(haveShowEle);

                    // Cost slots beyond the level's UpCost list are cleared with null, which is
                    // also how SendXinFaUp tells an empty slot from an unmet cost.
                    for (int j = 0; j < XinfacostItems.Length; j++)
                    {
                        if (j < currLvInfo.UpCost.Count)
                        {
                            var item = currLvInfo.UpCost[j]; XinfacostItems[j]?.SetData(new PlayerInventoryItem()
                            {
                                Item = item.Item,
                                Count = item.Count,
                            });
                        }
                        else
                        {
                            XinfacostItems[j].SetData(null);
                        }
                    }
                    // The probability is on a 10000 scale, and 0 is treated as certain: 2500 shows
                    // 25%, and 0 or 10000 shows 100%.
                    var rate = currLvInfo.BreakProbability == 0 ? 10000 : currLvInfo.BreakProbability;
                    BreakTip.text = string.Format("突破成功率{0}%", rate / 10000f * 100);

                }
                var xinFaExInfo = curSkill.GetPropertiesExInfo<ZalreRen.Models.RefineEffectModel.SkillEquipEffectExInfo>();
                // Runs even when nextLvInfo is null, so the current-level cell and the skill list
                // are still rebuilt at max level.
                SetXinFaDesc(currLvInfo, nextLvInfo, xinFaExInfo.WordSkills, xinFaExInfo.ShowWordSkills);
                
            }
            else
            {
                SkillObj.gameObject.SetActive(true);
                DescTx1.text = "详情";
                DescTx2.text = "修为";

                var infos = curSkill.GetSkills();
                // An item with no skill info falls through to plain item data, and no timer or
                // slider is set up.
                if (infos.Count > 0)
                {
                    var lvinfo = curSkill.GetLvInfo();

                    mainSprite = infos[0].Icon;
                    name = infos[0].Name;
                    SetSkillTypes(infos[0].TypeDescs);
                    SetSkillDesc(infos[0], curSkill.GetNextInfo());
                    //刷新标签时间
                    currTween?.Kill();
                    DoSecUpdate();
                    currTween = DOVirtual.DelayedCall(1, DoSecUpdate);
                    var propertyInfo = curSkill.GetPropertiesExInfo<ZalreRen.Models.RefineEffectModel.SkillEquipInventoryExInfo>();
                    GenreTxt.text = propertyInfo.GenreDesc;
                    var exInfo = curSkill.GetPropertiesExInfo<ZalreRen.Models.RefineEffectModel.SkillEquipEffectExInfo>();


                    // Worked trace: TotalExp 500, last-level exp 200 and Exp 350 give max 500, min
                    // 200, value 500-350+200 = 350, and CurrPerTxt shows 350-200 = 150. A null
                    // lvinfo falls back to a max of 100.
                    TotalPerSlider.maxValue = lvinfo?.TotalExp ?? 100;
                    TotalPerSlider.minValue = curSkill.GetLastLvExp();
                    TotalPerSlider.value = TotalPerSlider.maxValue - exInfo.Exp + TotalPerSlider.minValue;
                    CurrPerTxt.text = (exInfo.Exp - TotalPerSlider.minValue).ToString() + "/";

                    // With the numbers above, the add range is 0..150 (500-350), and it starts at
                    // 0.
                    AddPerSlider.maxValue = TotalPerSlider.maxValue - exInfo.Exp;
                    AddPerSlider.minValue = 0;
                    AddPerSlider.value = 0;
                    // Called by hand because a slider that already holds 0 raises no change event,
                    // and the cost views and total text would keep the previous item's values.
                    SetCurrAddPer(0);
                    LvName.text = lvinfo.LvName;
                    LvTxt.text = "修为:" + lvinfo.LvName;

                    isEnoughEle = true;
                    bool haveShowEle = false;
                    int index = 0;
                    for (int i = 0; i < lvinfo.BreakElementValue.Count; i++)
                    {
                        if (lvinfo.BreakElementValue[i] != null && lvinfo.BreakElementValue[i].Value > 0)
                        {
                            SetNeetEleView(NeedEles[index], lvinfo.BreakElementValue[i]);
                            index++;
                            haveShowEle = true;
                        }
                    }
                    NeedEleObj.gameObject.SetActive(haveShowEle);

                    
                }
                else
                {
                    TypeObj.SetActive(false);
                    mainSprite = curSkill.GetItemObject().ResourcePath;
                    name = curSkill.GetItemObject().Name;
                }
            }

            //技能图标 和品阶图标
            TextureLoadHelper.SetSprite(Icon, mainSprite);
            // Only one of Icon_Q and SkillType is shown: the type image when the page has one, the
            // plain quality mark otherwise.
            if (!string.IsNullOrEmpty(skillTypeImg))
            {
                Icon_Q.gameObject.SetActive(false);
                TextureLoadHelper.SetSprite(SkillType, skillTypeImg);
            }
            else
            {
                Icon_Q.gameObject.SetActive(true);
            }
            SkillType.gameObject.SetActive(!string.IsNullOrEmpty(skillTypeImg));
            // The quality sprite name is built by appending the item's QualityLv to a fixed
            // prefix.
            TextureLoadHelper.SetSprite(qualityImg2, "ZPXF_TB0" + curSkill.GetItemObject().QualityLv.ToString());
            NameTxt.text = name;
            DescTxt.text = curSkill.GetItemObject().Desc;

            //红点
            SetRedPoint();

        }

        /// <summary>
        /// Returns every tracked pooled cell to ObjectPool and empties the lists. Both description
        /// builders call it first, so cells never pile up across selections.
        /// </summary>
        private void RecycleSkillDesc()
        {
            for(int i = 0; i < SkillLvDesc.Count; i++)
            {
                ObjectPool.GetInstance().RecycleObj(SkillLvDesc[i].gameObject);
            }
            SkillLvDesc.Clear();
            for (int i = 0; i < SkillNextLvDesc.Count; i++)
            {
                ObjectPool.GetInstance().RecycleObj(SkillNextLvDesc[i].gameObject);
            }
            SkillNextLvDesc.Clear();
            for (int i = 0; i < XinFaDesc.Count; i++)
            {
                ObjectPool.GetInstance().RecycleObj(XinFaDesc[i].gameObject);
            }
            XinFaDesc.Clear();
        }

        /// <summary>
        /// Shows one Types image per tip id with its Title as text. The number of tips must not
        /// exceed Types.Count, because each tip indexes Types directly. The tip button appears only
        /// if at least one tip has a non-empty Des.
        /// </summary>
        private void SetSkillTypes(List<string> tips)
        {
            TypeObj.SetActive(tips.Count > 0);
            for (int i = 0; i < Types.Count; i++)
            {
                Types[i].gameObject.SetActive(false);
            }
            bool haveTipsDes = false;
            for (int i = 0; i < tips.Count; i++)
            {
                var info = DataStorage.GetObject<SkillTipsDesInfo>(tips[i]);
                Types[i].gameObject.SetActive(true);
                var text = Types[i].GetComponentInChildren<Text>();
                if (text != null)
                {
                    text.text = info.Title;
                }
                if(!haveTipsDes && !string.IsNullOrEmpty(info.Des))
                {
                    haveTipsDes = true;
                }
            }
            TpTipBtn.gameObject.SetActive(haveTipsDes);
        }

        /// <summary>
        /// Builds one current-level cell from the skill's Combo and Desc under LvTransform, then
        /// one cell under NextTransform for each NextLvDescs entry of the next level's skill, when
        /// a next level exists.
        /// </summary>
        private void SetSkillDesc(SkillInfo info, SkillEquipLvInfo nextInfo)
        {
            RecycleSkillDesc();
            var skill = Get<DataManager>().GetSkillsByGSkillId(info.SkillId);
            SkillUpTipView tip = ObjectPool.GetInstance().GetObj<SkillUpTipView>(SkillTipPrefab.gameObject, LvTransform);
            tip.ShowQimg(false);
            tip.SetLvTitle(info.Combo + "式", info.Desc, "JS_LG_XC04");
            SkillLvDesc.Add(tip);

            if(nextInfo != null && nextInfo.GetSkillInfo() != null)
            {
                var nextInfoo = nextInfo.GetSkillInfo();
                for (int i = 0; i < nextInfoo.NextLvDescs.Count; i++)
                {
                    var nextLv = nextInfoo.NextLvDescs[i];
                    SkillUpTipView nextTip = ObjectPool.GetInstance().GetObj<SkillUpTipView>(SkillTipPrefab.gameObject, NextTransform);
                    var lvinfo = nextLv.GetLvDescObject();
                    nextTip.ShowQimg(false);
                    nextTip.SetLvTitle(lvinfo.Name, nextLv.Desc, lvinfo.BgImg);
                    SkillNextLvDesc.Add(nextTip);
                }
            }
             
 
        }
        /// <summary>
        /// Adds a current cell and, if present, a next-level cell under LvTransform, then one cell
        /// per ShowSkills entry under NextTransform. Entry i uses Skills[i] when Skills has that
        /// many entries and ShowSkills[i] otherwise; the latter get a red suffix. Example: 2 Skills
        /// and 4 ShowSkills give two plain entries and two marked ones.
        /// </summary>
        private void SetXinFaDesc(XinfaEquipLvInfo curLvInfo, XinfaEquipLvInfo NextLvInfo, List<string> Skills, List<string> ShowSkills)
        {
            RecycleSkillDesc();
            if(curLvInfo != null)
            {
                XinFaInfoCell tip = ObjectPool.GetInstance().GetObj<XinFaInfoCell>(XinFaInfoPrefab.gameObject, LvTransform);
                tip.SetData(curLvInfo, false);
                XinFaDesc.Add(tip);
            }
            if(NextLvInfo != null)
            {
                XinFaInfoCell tip = ObjectPool.GetInstance().GetObj<XinFaInfoCell>(XinFaInfoPrefab.gameObject, LvTransform);
                tip.SetData(NextLvInfo, true);
                XinFaDesc.Add(tip);
            }

            for(int i = 0; i < ShowSkills.Count; i++)
            {
                var skillId = Skills.Count > i ? Skills[i] : ShowSkills[i];
                if (!string.IsNullOrEmpty(skillId))
                {
                    var info = DataStorage.GetObject<SkillInfo>(skillId);
                    SkillUpTipView nextTip = ObjectPool.GetInstance().GetObj<SkillUpTipView>(SkillTipPrefab.gameObject, NextTransform);
                    var lvinfo = info.GetLvDescObject();
                    if(lvinfo == null)
                    {
                        // Skills with no level description of their own fall back to a shared
                        // default entry looked up by a fixed key.
                        lvinfo = DataStorage.GetObject<SkillLvDesc>("SkillInfoConfig.defaultLvDesc");
                    }
                    nextTip.ShowQimg(true,"GF_CZ_QD"+info.Quality);
                    string name = info.Desc;
                    if(Skills.Count <= i)
                    {
                        name = name + "<color=#FF1600>(未激活)</color>";
                    }
                    nextTip.SetLvTitle(lvinfo.Name, name, lvinfo.BgImg);
                    SkillNextLvDesc.Add(nextTip);
                }
            }
        }

        public override void SetRedPoint()
        {
            base.SetRedPoint();
            // The red-point key is the role's block plus the word-skill type; for example, an
            // interval of 100 and roleIndex 2 give 200 plus the enum's int value.
            var RedPoint = Get<DataManager>().redPointMgr.GetOpenPointStateByInt(GlobalData.Inst.ROLE_INDEX_INTERVAL * roleIndex + (int)GameEnum.UIModelTypes.Role_WordSkill);
            ZalreRen.ClientHelper.UIHelper.SetBtnRedPoint(ScrollView.NewSkillBtn.GetComponent<RectTransform>(), RedPoint, new Vector2(-15, -15));
        }


        /// <summary>
        /// Stores the page and cell index even for an empty selection, so UpdateDisplay can restore
        /// it. A null item hides the whole detail area and recycles the cells, but keeps the
        /// previous curSkill.
        /// </summary>
        private void OnSelectSkillItem(PlayerInventoryItem skill,int pageindex,int cellIndex)
        {
            PageIndex = pageindex;
            CellIndex = cellIndex;
            if (skill == null)
            {
                SkillView.SetActive(false);
                SetModelActive(UpmaxObj, false);
                SetModelActive(UpLvObj, false);
                SetModelActive(UpWaitObj, false);
                SetModelActive(MaxLvObj, false);
                XinfaObj.gameObject.SetActive(false);
                SkillObj.gameObject.SetActive(false);
                RecycleSkillDesc();
                return;
            }
            SkillView.SetActive(true);
            curSkill = skill;
            UpdateView();
        }

        /// <summary>
        /// Sends nothing while the add amount is 0. A slot with data that cannot be paid stops the
        /// request with a message; slots cleared to null are ignored.
        /// </summary>
        private void SendLvUp()
        {
            if(currAddPer > 0)
            {
                for (int i = 0; i < costItems.Length; i++)
                {
                    if (costItems[i].DisplayedData != null && !costItems[i].IsEnought)
                    {
                        TipMgr.ShowMsg("道具不足");
                        return;
                    }
                }

                var sender = Get<BattleModelSender>();
                sender.SendLvUpSkillEquip(new LvUpSkillEquip() {
                    Character = curCharacter.Info,
                    Item = curSkill.Item,
                    AddPer = currAddPer,
                });
            }
        }

        /// <summary>
        /// Only the cost slots are checked here; the element requirements shown on the page are not
        /// checked before the request is sent.
        /// </summary>
        private void SendXinFaUp()
        {
            for (int i = 0; i < XinfacostItems.Length; i++)
            {
                if (XinfacostItems[i].DisplayedData != null && !XinfacostItems[i].IsEnought)
                {
                    TipMgr.ShowMsg("道具不足");
                    return;
                }
            }
            if (curSkill != null)
            {
                var sender = Get<BattleModelSender>();
                sender.SendLvUpXinFaEquip(new LvUpXinFaEquip() { 
                    Character = curCharacter.Info,
                    Item = curSkill.Item,
                });
            }
        }

        /// <summary>
        /// Sets currAddPer by truncating the slider value, then shows the level's span with the
        /// added amount. Each cost is scaled by it: 3 per unit with an add amount of 5 shows 15.
        /// </summary>
        private void SetCurrAddPer(float num)
        {
            var curLvInfo = curSkill.GetLvInfo();
            currAddPer = (int)num;
            // This is the total exp span of the level (max minus min), not the remaining amount;
            // 500 and 200 give 300.
            var totalNum = TotalPerSlider.maxValue - TotalPerSlider.minValue;
            if (currAddPer > 0)
            {
                TotalPerTxt.text = $"{totalNum} <color=#439e72>+{currAddPer}</color>";
            }
            else
            {
                TotalPerTxt.text = $"{totalNum}";
            }
            for (int i = 0; i < costItems.Length; i++)
            {
                if (i < curLvInfo.UpCost.Count)
                {
                    var curPerItem = curLvInfo.UpCost[i];
                    costItems[i]?.SetData(new PlayerInventoryItem()
                    {
                        Item = curPerItem.Item,
                        Count = curPerItem.Count * currAddPer,
                    });
                }
                else
                {
                    costItems[i].SetData(null);
                }
            }
        }
        /// <summary>
        /// Picks one of three panels. The max panel shows when there is no item, no UpCost or no
        /// next level. The level-up panel shows once LastEndTime has passed. Otherwise the waiting
        /// panel shows and the method schedules itself again in one second, so the ticks stop by
        /// themselves once the wait is over.
        /// </summary>
        private void DoSecUpdate()
        {
            if(curSkill == null || curSkill.GetLvInfo().UpCost == null || curSkill.GetLvInfo().UpCost.Count <= 0 || curSkill.GetNextInfo() == null)
            {
                SetModelActive(UpmaxObj, true);
                SetModelActive(UpLvObj, false);
                SetModelActive(UpWaitObj, false);
                return;
            }

            var exInfo = curSkill.GetPropertiesExInfo<ZalreRen.Models.RefineEffectModel.SkillEquipEffectExInfo>();
            var timeStamp = Get<DataManager>().ServerTimeStamp;
            if(exInfo.LastEndTime <= timeStamp)
            {
                SetModelActive(UpmaxObj, false);
                SetModelActive(UpLvObj, true);
                SetModelActive(UpWaitObj, false);
            }
            else
            {
                SetModelActive(UpmaxObj, false);
                SetModelActive(UpLvObj, false);
                SetModelActive(UpWaitObj, true);
                // Example: start 1000, end 1600 and now 1300 give a slider of 0..600 at 300, and
                // the text formats the remaining 300.
                WaitSlider.maxValue = exInfo.LastEndTime - exInfo.LastStartTime;
                WaitSlider.minValue = 0;
                WaitSlider.value = timeStamp - exInfo.LastStartTime;
                var Txt = WaitSlider.GetComponentInChildren<Text>();
                if(Txt != null)
                {
                    Txt.text = TimeHelper.TimeStampToStr(exInfo.LastEndTime - timeStamp);
                }
                currTween = DOVirtual.DelayedCall(1, DoSecUpdate);
            }
        }
        /// <summary>
        /// Hides a panel without deactivating it: it becomes fully transparent, stops taking input
        /// and no longer blocks raycasts.
        /// </summary>
        private void SetModelActive(CanvasGroup canvasGroup, bool isActive)
        {
            canvasGroup.alpha = isActive ? 1 : 0;
            canvasGroup.interactable = isActive;
            canvasGroup.blocksRaycasts = isActive;
        }
        /// <summary>
        /// Turns the slot on and colours the required value by whether the character's matching
        /// element attribute reaches it. The element icon goes on the second Image found in the
        /// slot's hierarchy, with a sprite name built from the element's int value.
        /// </summary>
        private void SetNeetEleView(GameObject obj, ElementItem Ele)
        {
            obj.gameObject.SetActive(true);
            var text = obj.GetComponentInChildren<Text>();
            if(curCharacter.AllAttr.GetValue(ItemElementTypeChangeAttrEle(Ele.Type)) >= Ele.Value)
            {
                text.text = $"<color=#439b7d>{Ele.Value}</color>";
            }
            else
            {
                isEnoughEle = false;
                text.text = $"<color=#ad614c>{Ele.Value}</color>";
            }
            TextureLoadHelper.SetSprite(obj.GetComponentsInChildren<Image>()[1], "TY_WXTB0" + ((int)Ele.Type).ToString());
        }

        /// <summary>
        /// Maps each of the five item element types to its matching attribute type; any other value
        /// gives 0.
        /// </summary>
        private ZalreRen.Models.AttributeModel.AttrTypes ItemElementTypeChangeAttrEle(ItemElementTypes type)
        {
            ZalreRen.Models.AttributeModel.AttrTypes curType = ZalreRen.Models.AttributeModel.AttrTypes.EleGold;
            switch (type)
            {
                case ItemElementTypes.Gold:
                    curType = ZalreRen.Models.AttributeModel.AttrTypes.EleGold;
                    break;
                case ItemElementTypes.Wood:
                    curType = ZalreRen.Models.AttributeModel.AttrTypes.EleWood;
                    break;
                case ItemElementTypes.Water:
                    curType = ZalreRen.Models.AttributeModel.AttrTypes.EleWater;
                    break;
                case ItemElementTypes.Fire:
                    curType = ZalreRen.Models.AttributeModel.AttrTypes.EleFire;
                    break;
                case ItemElementTypes.Soil:
                    curType = ZalreRen.Models.AttributeModel.AttrTypes.EleSoil;
                    break;
                default:
                    curType = 0;
                    break;
            }
            return curType;
        }
    }
}
