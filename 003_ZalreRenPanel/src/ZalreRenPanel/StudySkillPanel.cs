/*
 * Unity panel that lets a character learn a skill-equipment item picked from a bag view. Open
 * checks the character, shows its name, icon and element attributes, and fills the bag view. The
 * bag view reports each selection through OnSelectGongfaItem, which stores curItem and calls
 * UpdateInfo to redraw the icon, element needs, middle description box and costs. The study
 * button, or a matching guide step, calls SendStudy. SendStudy checks whether the skill is already
 * learned, then the element aptitude, then the cost, sends the wear request and refreshes the
 * character and bag when the server answers. Pooled description cells are tracked in two lists and
 * recycled before every redraw.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melvitor;
using Melvitor.Rex;
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen;
using ZalreRen.ClientHelper;
using ZalreRen.Models.AttributeModel;
using ZalreRen.Models.BattleModels;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.RefineEffectModel;
using ZalreRen.Models.ViewModels;
using ZalreRenPanel.RoleInfoPage;

namespace ZalreRenPanel
{
    public class StudySkillPanel : BasePanel
    {
        /// <summary>
        /// Static key for this panel, the same kind of value as SkillTypeTipsPanel.Name and
        /// SkillTip.Name that this class passes to UIManager.Instance.Show.
        /// </summary>
        public static string Name = "Panel_NewStudySkill";
        [Header("人物信息")]
        public Text NameTxt;
        public RoleShapeIconView RoleIcon;

        [Header("功法背包")] 
        public RectTransform SkillEqGp;

        [Header("功法信息")] 
        public GameObject infoOgj;
        public Image Icon;
        public Image QImg;
        public Image QBg;
        public Image quality;
        public Text EqNameTxt;
        public Text EqTypeTxt;
        public Text DescTxt;
        public Text NullTxt;
        public GameObject TypeObj;
        public List<Image> Types;
        public Button TpTipBtn;
        public RectTransform NeedEleObj;
        public List<GameObject> NeedEles;
        /// <summary>
        /// UpdateRoleEleAttr casts each slot index to ItemElementTypes, so the slot order follows
        /// that enum's numeric values.
        /// </summary>
        public NewEleAttrObj[] eleAttrObjs = new NewEleAttrObj[5];

        public Text InfoTxt;
        public RectTransform AttrTransform;
        public RectTransform EffectTransform;
        public SkillUpTipView SkillTipPrefab;
        public XinFaAttrCell XinFaInfoPrefab;

        public Text EqDescTxt;

        [Header("背包列表")] 
        public StudySkillBagView bagView;
        
        [Header("学习消耗")] 
        public RectTransform costObj;
        /// <summary>
        /// UpdateInfo fills these slots from EquipCost in order and gives null to any slot past the
        /// end of the cost list.
        /// </summary>
        public CostItemView[] costItems = new CostItemView[2];
        
        public Button StudyBtn;

        private PlayerCharacterItem curCharacter;
        private PlayerInventoryItem curItem;
        /// <summary>
        /// Cells taken from ObjectPool by SetSkillDesc and SetXinFaDesc are kept here so
        /// RecycleSkillCell can return them.
        /// </summary>
        private List<SkillUpTipView> SkillEffectCell = new List<SkillUpTipView>();
        private List<XinFaAttrCell> SkillAttrCell = new List<XinFaAttrCell>();
        /// <summary>
        /// Indexed directly by SkillEquipInventoryExInfo.GenreType in UpdateInfo, so the list must
        /// cover every GenreType value that reaches that branch.
        /// </summary>
        List<string> SkillTypeImgs = new List<string>()
            {"", "ZD_JN02", "ZD_JN03", "ZP_STDK", ""};

        private int roleIndex;
        /// <summary>
        /// UpdateInfo sets this to true before it draws the element needs, and SetNeetEleView
        /// clears it for each need the character falls short of.
        /// </summary>
        private bool isEnoughEle = false;// 灵根资质是否充足

        private void Init()
        {
            // isInit comes from the base class, so the empty-list text is set only once per panel
            // instance even though Open runs again on each call.
            if (isInit) return;
            NullTxt.text = "没有可学习的招式与心法"; //这里特殊处理
            isInit = true;
        }

        public override void Open(OpenParam openParam = null)
        {
            Init();
            // Closes at once when no character is given or the character has no info object,
            // because every display method below reads both.
            if (openParam?.characterItem == null || openParam.characterItem.GetInfoObject() == null)
            {
                Close();
                return;
            }

            curCharacter = openParam.characterItem;
            roleIndex = openParam.roleIndex;

            // curCharacter and roleIndex are set before base.Open and the display calls, because
            // ShowCharacrer and ShowSkillEqBag read them.
            base.Open(openParam);
            ShowCharacrer();
            ShowSkillEqBag();

            // The red-point id is ROLE_INDEX_INTERVAL * roleIndex + 15. With an interval of 100
            // and roleIndex 2 this is 215. Opening the panel clears that point if it is set.
            if (Get<DataManager>().redPointMgr.GetOpenPointStateByInt(GlobalData.Inst.ROLE_INDEX_INTERVAL * roleIndex +
                15))
                Get<DataManager>().redPointMgr.SendClearRedPointState(
                    GlobalData.Inst.ROLE_INDEX_INTERVAL * roleIndex + 15);
        }

        /// <summary>
        /// When the guide reaches the study step, the panel runs the same SendStudy as the button
        /// and then reports the step complete and closes. It does this whether or not SendStudy
        /// returned early on one of its checks.
        /// </summary>
        protected override void GuideActCallback(GuideFunc guideFunc)
        {
            base.GuideActCallback(guideFunc);
            if (guideFunc == GuideFunc.click_role_NewGF_study)
            {
                SendStudy();
                Rexes.GuideFuncActComplete.Invoke(guideFunc);
                Close();
            }
        }

        private void ShowCharacrer()
        {
            // The main player's character is named from PlayerName. Any other character is named
            // from its info object's BaseInfo.Name.
            if (curCharacter.Info.Equals(Data.dataCache.Data.Charater.Info))
                NameTxt.text = Data.dataCache.Data.PlayerName;
            else NameTxt.text = curCharacter.GetInfoObject().BaseInfo.Name;
            RoleIcon.SetMode(ShapeIconViewType.NewStudy,
                curCharacter.Info == Data.dataCache.Data.Charater.Info);
            RoleIcon.SetData(curCharacter.RoleShape);
            UpdateRoleEleAttr();
        }

        public override void AddListeners()
        {
            base.AddListeners();
            // Each subscription is added to Listeners, which lets the base class release the
            // subscriptions together.
            if (maskLayer != null) Listeners += maskLayer.AsRexListener().Subscribe(_ => Close());

            if (closeBtn != null) Listeners += closeBtn.AsRexListener().Subscribe(_ => Close());

            Listeners += StudyBtn.AsRexListener().Subscribe(_ => SendStudy());

            Listeners += Rexes.RedPointChanged.AsRexListener().Subscribe(o => ShowRedPoints());
            // The type-tip button acts only when a selected item has a first skill with at least
            // one type description. It opens SkillTypeTipsPanel keyed by that skill's Id.
            Listeners += TpTipBtn.AsRexListener().Subscribe(_ =>
            {
                if (curItem == null) return;
                List<SkillInfo> skillInfos = curItem.GetSkills();
                if (skillInfos.Count > 0 && skillInfos[0].TypeDescs.Count > 0)
                {
                    UIManager.Instance.Show(SkillTypeTipsPanel.Name, new OpenParam()
                    {
                        keyStr = skillInfos[0].Id
                    });
                }
            });
            // The bag view keeps its own listeners. After this assignment it calls
            // OnSelectGongfaItem whenever a bag entry is chosen.
            bagView.AddListeners();
            bagView.OnSelectSkill = OnSelectGongfaItem;
        }

        public override void RemoveListeners()
        {
            base.RemoveListeners();
            bagView.RemoveListeners();
        }

        private void ShowRedPoints()
        {
            // Uses the same red-point id as Open, so the study button's dot follows the point that
            // Open clears.
            bool state = Get<DataManager>().redPointMgr.GetOpenPointStateByInt(
                GlobalData.Inst.ROLE_INDEX_INTERVAL * roleIndex + 15);
            UIHelper.SetBtnRedPoint(StudyBtn.GetComponent<RectTransform>(), state, new Vector2(-15, -15));
        }

        private void ShowSkillEqBag()
        {
            bagView.SetViewData(curCharacter, roleIndex);
        }


        /// <summary>
        /// Redraws the five element slots with the character's current value and maximum bonus.
        /// Light and Dark leave both at 0.
        /// </summary>
        private void UpdateRoleEleAttr()
        {
            for (int i = 0; i < eleAttrObjs.Length; i++)
            {
                ItemElementTypes type = (ItemElementTypes)i;
                int value = 0;
                int max = 0;
                switch (type)
                {
                    case ItemElementTypes.Gold:
                        value = curCharacter.AllAttr.EleGold;
                        max = curCharacter.AllAttr.EleGoldMaxAdd;
                        break;
                    case ItemElementTypes.Wood:
                        value = curCharacter.AllAttr.EleWood;
                        max = curCharacter.AllAttr.EleWoodMaxAdd;
                        break;
                    case ItemElementTypes.Water:
                        value = curCharacter.AllAttr.EleWater;
                        max = curCharacter.AllAttr.EleWaterMaxAdd;
                        break;
                    case ItemElementTypes.Fire:
                        value = curCharacter.AllAttr.EleFire;
                        max = curCharacter.AllAttr.EleFireMaxAdd;
                        break;
                    case ItemElementTypes.Soil:
                        value = curCharacter.AllAttr.EleSoil;
                        max = curCharacter.AllAttr.EleSoilMaxAdd;
                        break;
                    case ItemElementTypes.Light:
                        break;
                    case ItemElementTypes.Dark:
                        break;
                }

                // colorStare is 0 when no item is selected or the item has no positive need for
                // this element. It is 1 when the need is met and -1 when it is not. For example, a
                // Fire need of 30 against a Fire value of 25 gives -1.
                int colorStare = 0;
                if (curItem != null)
                {
                    ElementItem ItemEleAptitude =
                        curItem.GetPropertiesExInfo<SkillEquipInventoryExInfo>().EleAptitudeNeed.Find(
                            o => o.Type == type);
                    if (ItemEleAptitude != null && ItemEleAptitude.Value > 0)
                    {
                        colorStare = value >= ItemEleAptitude.Value ? 1 : -1;
                    }
                }


                eleAttrObjs[i].SetData(new ElementItem() { Type = type, Value = value }, max, colorStare, 0, false);
            }
        }

        // about item
        private void UpdateInfo()
        {
            // With no item or no item object, the detail area is hidden through ClearInfo instead
            // of being drawn.
            if (curItem?.GetItemObject() == null)
            {
                ClearInfo();
                return;
            }

            EqNameTxt.transform.parent.gameObject.SetActive(true);
            EqNameTxt.text = curItem.GetItemObject().Name;

            var wordSkillCfgModel = curItem.GetPropertiesExInfo<SkillEquipInventoryExInfo>();
            if (wordSkillCfgModel == null)
            {
                ClearInfo();
                return;
            }

            // Recycling before any new cells are made keeps cells from an earlier selection out of
            // the description box.
            RecycleSkillCell();

            EqTypeTxt.text = wordSkillCfgModel.GenreDesc;

            List<SkillInfo> skillInfos = curItem.GetSkills();
            // Items of type lzlx_24 that carry a skill show the skill's icon and a genre marker
            // chosen by GenreType. All other items show their own resource icon with the quality
            // background.
            if (curItem.GetItemObject().HasType(ItemType.lzlx_24) && skillInfos.Count > 0)
            {
                TextureLoadHelper.SetSprite(Icon, skillInfos[0].Icon);
                QBg.gameObject.SetActive(false);
                QImg.gameObject.SetActive(true);
                TextureLoadHelper.SetSprite(QImg, SkillTypeImgs[wordSkillCfgModel.GenreType]);
            }
            else
            {
                TextureLoadHelper.SetSprite(Icon, curItem.GetItemObject().ResourcePath);
                QBg.gameObject.SetActive(true);
                QImg.gameObject.SetActive(false);
            }

            // The quality sprite name is built from QualityLv, so QualityLv 3 loads "ZPXF_TB03".
            TextureLoadHelper.SetSprite(quality,
                "ZPXF_TB0" + curItem.GetItemObject().QualityLv.ToString());
            isEnoughEle = true;
            bool showEleAptitude = false; // 是否存在新机制：灵根消耗
            int num = 0;
            // All need slots are hidden first. Visible slots are then packed from index 0 through
            // num, so null or zero needs leave no gaps. NeedEles must have at least as many
            // entries as there are positive needs.
            for (int i = 0; i < NeedEles.Count; i++)
                NeedEles[i].gameObject.SetActive(false);
            for (int i = 0; i < wordSkillCfgModel.EleAptitudeNeed.Count; i++)
            {
                if (wordSkillCfgModel.EleAptitudeNeed[i] != null && wordSkillCfgModel.EleAptitudeNeed[i].Value > 0)
                {
                    SetNeetEleView(NeedEles[num], wordSkillCfgModel.EleAptitudeNeed[i]);
                    NeedEles[num].gameObject.SetActive(true);
                    num++;
                    showEleAptitude = true;
                }
            }
            NeedEleObj.gameObject.SetActive(showEleAptitude);

            #region 中间框招式介绍(心法)

            // 中间框：招式
            if (skillInfos.Count > 0 && wordSkillCfgModel.GonfaType !=  4)
            {
                // This branch runs for an item that has a skill and whose GonfaType is not 4. It
                // shows the first skill's type tags and one combo cell. All other items use the
                // effect branch below.
                InfoTxt.text = "招式";
                SetSkillTypes(skillInfos[0].TypeDescs);
                SetSkillDesc(skillInfos[0]);
            }
            // 中间框：心法
            else
            {
                // The effect branch fills attribute cells from the item's level info and effect
                // cells from ShowWordSkills, and it hides the type tags.
                InfoTxt.text = "效果";
                XinfaEquipLvInfo curLvInfo =
                    curItem.GetLvInfoByXinfa();
                TypeObj.SetActive(false);
                List<string> Skills = new List<string>();
                SkillEquipEffectExInfo effectExInfo = curItem.GetPropertiesExInfo<SkillEquipEffectExInfo>();
                if (effectExInfo != null)
                {
                    Skills = effectExInfo.ShowWordSkills;
                }
                // Nothing is drawn in this box when the level info is missing, not even the word
                // skills.
                if (curLvInfo != null) SetXinFaDesc(curLvInfo, Skills);
            }

            #endregion
            costObj.gameObject.SetActive(true);
            List<PlayerInventoryItem> cost = wordSkillCfgModel.EquipCost;
            // Each cost slot shows the matching entry of EquipCost. For example, with one cost the
            // first slot shows it and the second slot gets null.
            for (int i = 0; i < costItems.Length; i++)
            {
                if (cost != null&&i < cost.Count)
                {
                    costItems[i].SetData(cost[i]); 
                }
                else
                {
                    costItems[i].SetData(null);
                }
            }
            
            StudyBtn.gameObject.SetActive(true);

            EqDescTxt.text = StringHelper.GetRyanTextLine(curItem.GetItemObject().Desc);

            // The element slots are redrawn last so their colours reflect the newly selected
            // item's needs.
            UpdateRoleEleAttr();
        }
        //设置灵根需求
        private void SetNeetEleView(GameObject obj, ElementItem Ele)
        {
            obj.gameObject.SetActive(true);
            Text num = obj.GetComponentInChildren<Text>();
            // The character's value comes through the attribute mapping below. A Light or Dark
            // need maps to AttrTypes.None.
            if (curCharacter.AllAttr.GetValue(ItemElementTypeChangeAttrEle(Ele.Type)) >= Ele.Value)
            {
                num.text = $"<color=#439b7d>{Ele.Value}</color>";
            }
            else
            {
                isEnoughEle = false;
                num.text = $"<color=#ad614c>{Ele.Value}</color>";
            }
            // 设置对应图标
            Image _img = obj.GetComponentsInChildren<Image>()[1];
            // The icon name comes from the enum's integer value, so a value of 3 loads
            // "TY_WXTB03".
            TextureLoadHelper.SetSprite(_img, $"TY_WXTB0{((int) Ele.Type)}");
        }
        /// <summary>
        /// Maps the five base element kinds to their attribute types. Any other kind, such as Light
        /// or Dark, returns AttrTypes.None.
        /// </summary>
        private AttrTypes ItemElementTypeChangeAttrEle(ItemElementTypes type)
        {
            AttrTypes attrTypes = AttrTypes.None;
            switch (type)
            {
                case ItemElementTypes.Gold:
                    attrTypes = AttrTypes.EleGold;
                    break;
                case ItemElementTypes.Wood:
                    attrTypes = AttrTypes.EleWood;
                    break;
                case ItemElementTypes.Water:
                    attrTypes = AttrTypes.EleWater;
                    break;
                case ItemElementTypes.Fire:
                    attrTypes = AttrTypes.EleFire;
                    break;
                case ItemElementTypes.Soil:
                    attrTypes = AttrTypes.EleSoil;
                    break;
                default:
                    attrTypes = AttrTypes.None;
                    break;
            }

            return attrTypes;
        }

        #region 设置中间描述框
        // 设置招式
        private void SetSkillTypes(List<string> tips)
        {
            // The tag row shows only when there are tips. The number of tips must not exceed the
            // Types list, because each tip uses Types[i].
            TypeObj.SetActive(tips.Count >0);
            for (int i = 0; i < Types.Count; i++)
                Types[i].gameObject.SetActive(false);
                
            // 标记是否存在具体描述
            bool needTip = false;
            for (int i = 0; i < tips.Count; i++)
            {
                // Each tip id is looked up in DataStorage. Its Title labels a tag, and the help
                // button shows if any tip has a non-empty Des.
                SkillTipsDesInfo infoObj = DataStorage.GetObject<SkillTipsDesInfo>(tips[i]);
                Types[i].gameObject.SetActive(true);
                Text TypeDesc = Types[i].GetComponentInChildren<Text>();
                if (TypeDesc != null) TypeDesc.text = infoObj.Title;
                if (!needTip && !string.IsNullOrEmpty(infoObj.Des))
                {
                    needTip = true;
                }
            }

            TpTipBtn.gameObject.SetActive(needTip);
        }

        // 设置心法
        private void SetXinFaDesc(XinfaEquipLvInfo curLvInfo, List<string> Skills = null)
        {
            if (curLvInfo != null)
            {
                for (int i = 0; i < curLvInfo.Attr.Count; i++)
                {
                    XinFaAttrCell AttrCell = ObjectPool.GetInstance().GetObj<XinFaAttrCell>(XinFaInfoPrefab.gameObject,
                        AttrTransform);
                    AttrCell.SetData(curLvInfo.Attr[i], false);
                    SkillAttrCell.Add(AttrCell);
                }
            }

            if (Skills != null)
            {
                for (int i = 0; i < Skills.Count; i++)
                {
                    string Skill = Skills[i];
                    if (string.IsNullOrEmpty(Skill)) continue;
                    SkillInfo curInfo = DataStorage.GetObject<SkillInfo>(Skill);
                    SkillUpTipView EffectCell =
                        ObjectPool.GetInstance().GetObj<SkillUpTipView>(SkillTipPrefab.gameObject, EffectTransform);
                    // Skills without their own level description fall back to the shared default
                    // entry, so the name and background lines below always have data.
                    SkillLvDesc curLvDesc = curInfo.GetLvDescObject();
                    if (curLvDesc == null)
                    {
                        curLvDesc =
                            DataStorage.GetObject<SkillLvDesc>(
                                "SkillInfoConfig.defaultLvDesc");
                    }

                    // The quality marker name comes from the skill's Quality, so a Quality of 2
                    // loads "GF_CZ_QD2".
                    EffectCell.ShowQimg(true, "GF_CZ_QD" + curInfo.Quality);
                    EffectCell.SetLvTitle(curLvDesc.Name, curInfo.Desc, curLvDesc.BgImg);
                    SkillEffectCell.Add(EffectCell);
                }
            }
        }

        // 设置招式
        private void SetSkillDesc(SkillInfo info)
        {
            SkillUpTipView EffectCell =
                ObjectPool.GetInstance().GetObj<SkillUpTipView>(SkillTipPrefab.gameObject, EffectTransform);
            EffectCell.ShowQimg(false, "");
            // The title is the combo count followed by 式, so a Combo of 3 shows "3式". The
            // background sprite is fixed.
            EffectCell.SetLvTitle(info.Combo + "式", info.Desc, "JS_LG_XC04");
            SkillEffectCell.Add(EffectCell);
        }
        #endregion
        

        /// <summary>
        /// Resets the detail area to its no-item state: the info block, cost slots and study button
        /// are hidden and the pooled cells are returned.
        /// </summary>
        private void ClearInfo()
        {
            infoOgj.gameObject.SetActive(false);
            for (int i = 0; i < costItems.Length; i++)
            {
                costItems[i].SetData(null); 
            }
            StudyBtn.gameObject.SetActive(false);
            costObj.gameObject.SetActive(false);
            RecycleSkillCell();
        }

        /// <summary>
        /// Returns both kinds of pooled cells and empties the tracking lists, so a later recycle
        /// does not return the same objects twice.
        /// </summary>
        private void RecycleSkillCell()
        {
            for (int i = 0; i < SkillAttrCell.Count; i++)
            {
                ObjectPool.GetInstance().RecycleObj(SkillAttrCell[i].gameObject);
            }

            SkillAttrCell.Clear();
            for (int i = 0; i < SkillEffectCell.Count; i++)
            {
                ObjectPool.GetInstance().RecycleObj(SkillEffectCell[i].gameObject);
            }

            SkillEffectCell.Clear();
        }


        void OnSelectGongfaItem(PlayerInventoryItem item, int CellIndex)
        {
            // A null selection shows the empty-list text and hides the detail, cost and study
            // areas. It returns without changing curItem.
            if (item == null)
            {
                NullTxt.gameObject.SetActive(true);
                infoOgj.gameObject.SetActive(false);
                costObj.gameObject.SetActive(false);
                StudyBtn.gameObject.SetActive(false);
                return;
            }

            NullTxt.gameObject.SetActive(false);
            infoOgj.gameObject.SetActive(true);
            costObj.gameObject.SetActive(true);
            curItem = item;
            UpdateInfo();
        }

        /// <summary>
        /// Runs its checks in order and stops at the first failure with a message: already learned,
        /// then element aptitude, then cost. Only when all three pass does it send the wear
        /// request.
        /// </summary>
        private void SendStudy()
        {
            if (curCharacter == null) return;
            if (curItem == null) return;

            // 领悟判断
            if (curCharacter.Skills.Find(o => o.Item.Equals(curItem.Item)) != null)
            {
                // This message names the character the same way ShowCharacrer does, followed by
                // the item's name.
                TipMgr.ShowMsg((curCharacter.Info.Equals(Data.dataCache.Data.Charater.Info)
                    ? Data.dataCache.Data.PlayerName
                    : curCharacter.GetInfoObject().BaseInfo.Name) + " 已领悟过 【" + curItem.GetItemObject().Name + "】");
                return;
            }
            #region 灵根判定

            SkillEquipInventoryExInfo wordSkillCfgModel = curItem.GetPropertiesExInfo<SkillEquipInventoryExInfo>();
            // Every listed need must be met, and the loop stops at the first shortfall. For
            // example, with needs Gold 20 and Water 10 and values Gold 25 and Water 8, the check
            // fails on Water. Light and Dark count as 0, so any positive need for them fails.
            if (wordSkillCfgModel.EleAptitudeNeed != null)
            {
                bool IsOk = true;
                foreach (var item in wordSkillCfgModel.EleAptitudeNeed)
                {
                    int value = 0;
                    switch (item.Type)
                    {
                        case ItemElementTypes.Gold:
                            value = curCharacter.AllAttr.EleGold;
                            break;
                        case ItemElementTypes.Wood:
                            value = curCharacter.AllAttr.EleWood;
                            break;
                        case ItemElementTypes.Water:
                            value = curCharacter.AllAttr.EleWater;
                            break;
                        case ItemElementTypes.Fire:
                            value = curCharacter.AllAttr.EleFire;
                            break;
                        case ItemElementTypes.Soil:
                            value = curCharacter.AllAttr.EleSoil;
                            break;
                        case ItemElementTypes.Light:
                            break;
                        case ItemElementTypes.Dark:
                            break;
                    }

                    if (value < item.Value)
                    {
                        IsOk = false;
                        break;
                    }
                }

                if (!IsOk)
                {
                    TipMgr.ShowMsg("灵根资质不足");
                    return;
                }
            }

            #endregion
            // Once the bag holds the cost, the request names the character and the item's NumRid.
            // When the result arrives, the character view and the bag are redrawn.
            if (Data.NewBag.CheckCost(wordSkillCfgModel.EquipCost))
            {
                Get<BattleModelSender>().SendWearSkillEquip(new WearSkillEquip()
                    {Character = curCharacter.Info, NumRid = curItem.NumRid}).OnResult(_ =>
                {
                    ShowCharacrer();
                    ShowSkillEqBag();
                });
            }
            else
            {
                // The failure message names only the first cost item. With no cost items a generic
                // failure message is shown instead.
                if (wordSkillCfgModel.EquipCost.Count > 0)
                {
                    TipMgr.ShowMsg(wordSkillCfgModel.EquipCost[0].GetItemObject().Name + "不足");
                }
                else
                {
                    TipMgr.ShowMsg("学习失败");
                }
            }
            
        }

        /// <summary>
        /// Opens SkillTip for the skill at index in the selected item's skill list, together with
        /// the current character. An index past the end of that list opens nothing.
        /// </summary>
        private void onShowTip(int index)
        {
            SkillEquipInventoryExInfo wordSkillCfgModel = curItem.GetPropertiesExInfo<SkillEquipInventoryExInfo>();
            if (curItem == null || wordSkillCfgModel == null) return;
            List<SkillInfo> skillInfos = curItem.GetSkills();
            if (index >= skillInfos.Count) return;
            UIManager.Instance.Show(SkillTip.Name, new OpenParam()
            {
                skillInfo = skillInfos[index],
                characterItem = curCharacter
            });
        }
    }
}
