/*
 * Fills a tooltip for a skill-equip inventory item, or for a bare SkillInfo through SetSkillView.
 * UpdateDisplay reads the item's SkillEquipInventoryExInfo, and its GonfaType picks the quality
 * sprite and the branch: 4 builds the XinFa view, 1–2 build the technique view, 0 with skills
 * builds the weapon-skill view, and 3 only shows the level label. Attribute and effect rows come
 * from ObjectPool and are tracked in two lists, which RecycleSkillCell returns to the pool before
 * each rebuild. The effect toggles set Page, which decides whether the technique view shows the
 * detail row or the upgrade list. SetCharacterItem should be called before display, because the
 * hero decides the equipped state and the element requirement colours.
 */
using System;
using System.Collections.Generic;
using Melvitor.Rex;
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen;
using ZalreRen.ClientHelper;
using ZalreRen.Models.BattleModels;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;
using ZalreRenPanel.RoleInfoPage;
using ZalreRen.Models.RefineEffectModel;
using System.Linq;
using DG.Tweening;

namespace ZalreRenPanel
{
    public class SkillInfoTipView : ViewBehaviour<PlayerInventoryItem>
    {
        [Header("图标")]
        public Image        Icon;
        public Image        Qimg;
        public Image        QFrame;
        public Image        Qimg2;
        [Header("行动点")]
        public RectTransform ActPointObj;
        public Text          ActPointTx;
        [Header("需求元素")]
        public RectTransform        NeedEleObj;
        public List<GameObject>     NeedEles;
        [Header("名字流派")]
        public Text          NameTx;
        public Text          GenreTx;
        public Text          LvTx;
        [Header("技能类型")]
        public GameObject TypeObj;
        public List<Image> Types;
        public Button      TpTipBtn;
        public Text        DescTx;

        [Header("属性")]
        public RectTransform        AttrTransform;

        [Header("效果详情")]
        public RectTransform EffectTxObj;
        public Text          EffectTx;
        public RectTransform EffectTransform;
        public Image EffectBg;
        public RectTransform      EffectToggleObj;
        public List<Toggle>       EffectToggles;
        public List<Text>         EffectToggleTxs;

        [Header("装载道具")]
        public RectTransform                    LoadItemObj;
        public List<SkillLoadItem> ItemLoads;

        [Header("按钮")]
        public RectTransform btnGroup;

        [Header("预设")]
        public SkillUpTipView SkillTipPrefab;
        public XinFaAttrCell XinFaInfoPrefab;

        /// <summary>
        /// Pooled rows created by the current display; RecycleSkillCell empties both lists before a
        /// redraw.
        /// </summary>
        List<SkillUpTipView> SkillEffectCell = new List<SkillUpTipView>();
        List<XinFaAttrCell> SkillAttrCell = new List<XinFaAttrCell>();

        /// <summary>
        /// Indexed directly by GonfaType, so values outside 0–4 throw at the lookup in
        /// UpdateDisplay; index 4 is also used by SetSkillView.
        /// </summary>
        List<string> SkillTypeImgs = new List<string>()
        {
            "ZD_JN01",
            "ZD_JN02",
            "ZD_JN03",
            "ZP_STDK",
            "BB_kuan00"
        };

        /// <summary>
        /// Set in Init: DownColor colours the selected toggle's text and UpColor the rest.
        /// </summary>
        Color UpColor;
        Color DownColor;
        int   Page;
        PlayerInventoryItem curItem;
        PlayerCharacterItem characterItem;
        SkillInfo  sInfo;

        bool isInit = false;

        protected override void Awake()
        {
            base.Awake();
            Init();
        }

        void Init()
        {
            // Both Awake and SetData call Init; the flag makes every call after the first do
            // nothing.
            if (isInit) return;
            LoadItemObj.gameObject.SetActive(false);
            btnGroup.gameObject.SetActive(false);
            EffectTx.text = "效果";
            TypeObj.SetActive(false);
            TpTipBtn.gameObject.SetActive(false);
            NeedEleObj.gameObject.SetActive(false);
            ActPointObj.gameObject.SetActive(false);
            EffectToggleObj.gameObject.SetActive(false);
            EffectBg.color = Color.clear;
            EffectTxObj.gameObject.SetActive(false);
            EffectToggleTxs[0].text = StringHelper.GetRyanTextLine("详\n情");
            EffectToggleTxs[1].text = StringHelper.GetRyanTextLine("升\n级");
            ColorUtility.TryParseHtmlString("#7D634F", out DownColor);
            ColorUtility.TryParseHtmlString("#EFE7D8", out UpColor);
            isInit = true;
        }

        public void AddListeners()
        {
			Listeners += TpTipBtn.AsRexListener().Subscribe((_) =>
            {
                // Uses sInfo first, otherwise the item's first skill, and opens the type tips only
                // if that skill has type descriptions.
                if (curItem == null && sInfo == null) { return; }
                SkillInfo info = null;
                if (sInfo != null) info = sInfo;
                else if (curItem != null && curItem.GetSkills().Count > 0) info = curItem.GetSkills()[0];
                if (info != null && info.TypeDescs.Count > 0)
                    UIManager.Instance.Show(SkillTypeTipsPanel.Name, new OpenParam { keyStr = info.Id });
			});

            for (int i = 0; i < EffectToggles.Count; i++)
            {
                // Copies the loop index so each closure keeps its own toggle index instead of the
                // final loop value.
                int index = i;
                var toggle = EffectToggles[i];
                Listeners += toggle.AsRexListener().Subscribe((isOn) =>
                {
                    var _toggle = EffectToggles[index];
                    // The text colour follows every change, including switching off, but only
                    // switching on changes Page and redraws.
                    EffectToggleTxs[index].color = isOn ? DownColor : UpColor;
                    if (!_toggle.isOn) { return; }
                    Page = index;
                    UpdateDisplay();
                });
                
            }
		}

        public void RemoveListeners() { if (Listeners != null) Listeners.Dispose(); }

        public void SetCharacterItem(PlayerCharacterItem role)
        {
            characterItem = role;
        }

        public override void SetData(PlayerInventoryItem displayedData)
        {
            Init();
            // Selects the toggle for the current Page without firing its listener, then colours
            // each label to match.
            EffectToggles[Page].SetIsOnWithoutNotify(true);
            for (int i = 0; i < EffectToggleTxs.Count; i++)
            { 
                EffectToggleTxs[i].color = Page == i ? DownColor : UpColor;
            }
            base.SetData(displayedData);
        }

		public override void UpdateDisplay()
        {
            base.UpdateDisplay();
            curItem = base.DisplayedData;
            // A null item or missing ex info returns early and leaves the previous content on
            // screen.
            if (curItem == null)
            {
                return;
            }
            var _property = curItem.GetPropertiesExInfo<SkillEquipInventoryExInfo>();
            if (_property == null)
            {
				return;
			}
            // Cleared so the type-tip button falls back to the item's first skill unless the
            // weapon branch sets it again.
            sInfo = null;
            string qName = SkillTypeImgs[_property.GonfaType];
			DescTx.text = curItem.GetItemObject().Desc;
			ActPointObj.gameObject.SetActive(false);
            // GonfaType 4 skips the sprite load and hides Qimg.
            if (_property.GonfaType != 4) TextureLoadHelper.SetSprite(Qimg, qName);
            Qimg.gameObject.SetActive(_property.GonfaType != 4);
            GenreTx.text = _property.GenreDesc;
            // The sprite name appends the quality level, e.g. QualityLv 3 gives "ZPXF_TB03".
            TextureLoadHelper.SetSprite(Qimg2, "ZPXF_TB0" + curItem.GetItemObject().QualityLv);
            for (int i = 0; i < NeedEles.Count; i++)
            {
                NeedEles[i].gameObject.SetActive(false);
            }
            TypeObj.SetActive(false);
            TpTipBtn.gameObject.SetActive(false);
            EffectToggleObj.gameObject.SetActive(false);
            EffectTxObj.gameObject.SetActive(false);
            EffectBg.color = Color.clear;
            // Old rows go back to the pool before any branch adds new ones, so rows don't pile up
            // across redraws.
            RecycleSkillCell();
            if (_property.GonfaType == 4)
            {
                SetXinFaView();
            }
            else if (_property.GonfaType < 3 && _property.GonfaType > 0)
            {
                SetGongfa();
            }
            else if (_property.GonfaType == 0 && curItem.GetSkills().Count > 0)
            {
                var info = curItem.GetSkills()[0];
                sInfo = info;
                GenreTx.text = "武技";
                SetWeaponSkill(info);
            }
            else if (_property.GonfaType == 3)
            {
                SetSuperSkillView();
            }
		}

        /// <summary>
        /// Entry point for a skill without an inventory item; it does the same shared reset as
        /// UpdateDisplay, then draws the weapon-skill view, and keeps the info for the type-tip
        /// button.
        /// </summary>
        public void SetSkillView(SkillInfo info)
        {
            sInfo = info;
            string qName = SkillTypeImgs[4];
            DescTx.text = info.Desc;
            ActPointObj.gameObject.SetActive(false);
            TextureLoadHelper.SetSprite(Qimg, qName);
            Qimg.gameObject.SetActive(false);
            GenreTx.text = "武技";
            TextureLoadHelper.SetSprite(Qimg2, "ZPXF_TB0" + info.Quality);
            for (int i = 0; i < NeedEles.Count; i++)
            {
                NeedEles[i].gameObject.SetActive(false);
            }
            TypeObj.SetActive(false);
            TpTipBtn.gameObject.SetActive(false);
            EffectToggleObj.gameObject.SetActive(false);
            EffectTxObj.gameObject.SetActive(false);
            EffectBg.color = Color.clear;
            RecycleSkillCell();
            SetWeaponSkill(info);
        }

        void SetXinFaView()
        {
            XinfaEquipLvInfo curLvInfo = curItem.GetLvInfoByXinfa();
            TextureLoadHelper.SetSprite(Icon, curItem.GetItemObject().ResourcePath);
            NameTx.text = curItem.GetItemObject().Name;
            LvTx.gameObject.SetActive(true);
            LvTx.text = curLvInfo.LvName;
            var isUse = false;
            if (characterItem != null)
            {
                // The item counts as equipped if any of the hero's skills refers to the same Item;
                // with no hero it never does.
                isUse = characterItem.Skills.FindIndex((o) => { return o.Item == curItem.Item; }) >= 0;
            }
            var isNeedEle = false;
            var eChildCount = 0;
            // Each requirement with a positive value takes the next free NeedEles slot, so values
            // [0, 5, null, 3] fill slots 0 and 1; NeedEles needs as many slots as there are
            // positive entries.
            for (int i = 0; i < curLvInfo.BreakElementValue.Count; i++)
            {
                if (curLvInfo.BreakElementValue[i] != null && curLvInfo.BreakElementValue[i].Value > 0)
                {
                    SetNeetEleView(NeedEles[eChildCount], curLvInfo.BreakElementValue[i]);
                    eChildCount++;
                    isNeedEle = true;
                }
            }
            // Requirements show only when the item isn't equipped and at least one requirement
            // exists.
            NeedEleObj.gameObject.SetActive(!isUse && isNeedEle);
            var _property = curItem.GetPropertiesExInfo<SkillEquipEffectExInfo>();
            SetXinFaDesc(curLvInfo, _property.WordSkills, _property.ShowWordSkills);
        }

        void SetGongfa()
        {
            SkillEquipLvInfo curLvInfo = curItem.GetLvInfo();
            LvTx.gameObject.SetActive(true);
            LvTx.text = curLvInfo.LvName;
            var isNeedEle = false;
            var eChildCount = 0;
            var isUse = false;
            if (characterItem != null)
            {
                isUse = characterItem.Skills.FindIndex((o) => { return o.Item == curItem.Item; }) >= 0;
            }
            for (int i = 0; i < curLvInfo.BreakElementValue.Count; i++)
            {
                if (curLvInfo.BreakElementValue[i] != null && curLvInfo.BreakElementValue[i].Value > 0)
                {
                    SetNeetEleView(NeedEles[eChildCount], curLvInfo.BreakElementValue[i]);
                    eChildCount++;
                    isNeedEle = true;
                }
            }
            NeedEleObj.gameObject.SetActive(!isUse && isNeedEle);
            var skillInfos = curItem.GetSkills();
            if (skillInfos.Count > 0)
            {
                TextureLoadHelper.SetSprite(Icon, skillInfos[0].Icon);
                NameTx.text = skillInfos[0].Name;
                ActPointObj.gameObject.SetActive(true);
                ActPointTx.text = skillInfos[0].ActPoint.ToString();
                SetSkillTypes(skillInfos[0].TypeDescs);
                SkillEquipEffectExInfo _property = curItem.GetPropertiesExInfo<SkillEquipEffectExInfo>();

                EffectToggleObj.gameObject.SetActive(false);
                EffectBg.color = Color.white;
                // Page 0 shows a single detail row; any other page shows the upgrade list, passing
                // null level info so no attribute rows are added.
                if (Page == 0)
                {
                    SetSkillDesc(skillInfos[0]);
                }
                else
                {
                    SetXinFaDesc(null, _property.WordSkills, _property.ShowWordSkills);
                }
            }
        }

        void SetWeaponSkill(SkillInfo info)
        {
            if (info == null) return;
            LvTx.gameObject.SetActive(false);
            LvTx.text = "";
            NeedEleObj.gameObject.SetActive(false);
            TextureLoadHelper.SetSprite(Icon, info.Icon);
            NameTx.text = info.Name;
            // The action-point badge shows only for values above zero, though its text is always
            // set.
            ActPointObj.gameObject.SetActive(info.ActPoint > 0);
            ActPointTx.text = info.ActPoint.ToString();
            SetSkillTypes(info.TypeDescs);
            // Adds one pooled attribute row per Attr entry, tracked for the next recycle.
            for (int i = 0; i < info.Attr.Count; i++)
            {
                var child = ObjectPool.GetInstance().GetObj<XinFaAttrCell>(XinFaInfoPrefab.gameObject, AttrTransform);
                child.SetData(info.Attr[i], false);
                SkillAttrCell.Add(child);
            }
            SetSkillDesc(info);
        }

        void SetSuperSkillView()
        {
            LvTx.gameObject.SetActive(true);
        }

        void SetNeetEleView(GameObject obj, ElementItem Ele)
        {
            obj.gameObject.SetActive(true);
            var text = obj.GetComponentInChildren<Text>();
            var curEle = 0;
            if (characterItem != null)
            {
                // Reads the hero's current value for the requirement's element after converting
                // its type; with no hero it stays 0, so any positive requirement takes the second
                // colour.
                curEle = characterItem.AllAttr.GetValue(DataManager.ItemElementTypeChangeAttrEle(Ele.Type));
            }
            // E.g. a current value of 4 against a requirement of 5 takes the second colour, and 5
            // or more takes the first.
            if (curEle >= Ele.Value)
            {
                text.text = $"<color=#439b7d>{Ele.Value}</color>";
            }
            else
            {
                text.text = $"<color=#ad614c>{Ele.Value}</color>";
            }
            // Takes the second Image among the children, since the first one found may be the
            // object's own; the name appends the element type's integer, e.g. 2 gives "TY_WXTB02".
            TextureLoadHelper.SetSprite(obj.GetComponentsInChildren<Image>()[1], "TY_WXTB0" + (int)Ele.Type);
        }

        void SetSkillTypes(List<string> tips)
        {
            // The group shows only when there are tips; Types needs at least as many entries as
            // tips, because tip i fills slot i.
            TypeObj.SetActive(tips.Count > 0);
            for (int i = 0; i < Types.Count; i++)
            {
                Types[i].gameObject.SetActive(false);
            }
            bool hasTypeDescDes = false;
            for (int i = 0; i < tips.Count; i++)
            {
                var info = Melvitor.DataStorage.GetObject<SkillTipsDesInfo>(tips[i]);
                Types[i].gameObject.SetActive(true);
                var typeText = Types[i].GetComponentInChildren<Text>();
                if (typeText != null)
                {
                    typeText.text = info.Title;
                }
                // The tip button is enabled if any tip's description is non-empty.
                if (!hasTypeDescDes && !string.IsNullOrEmpty(info.Des))
                {
                    hasTypeDescDes = true;
                }
            }
            TpTipBtn.gameObject.SetActive(hasTypeDescDes);
        }

        void SetXinFaDesc(XinfaEquipLvInfo curLvInfo, List<string> Skills, List<string> ShowSkills)
        {
            if (curLvInfo != null)
            {
                for (int i = 0; i < curLvInfo.Attr.Count; i++)
                {
                    var child = ObjectPool.GetInstance().GetObj<XinFaAttrCell>(XinFaInfoPrefab.gameObject, AttrTransform);
                    child.SetData(curLvInfo.Attr[i], false);
                    SkillAttrCell.Add(child);
                }
            }
            // Past this check a missing list is treated as empty.
            if (Skills != null || ShowSkills != null)
            {
                if (Skills == null) Skills = new List<string>();
                if (ShowSkills == null) ShowSkills = new List<string>();
                var hasDesc = Skills.Count > 0 || ShowSkills.Count > 0;
                EffectTxObj.gameObject.SetActive(hasDesc);
                EffectTx.text = "升级";
                // Loops over ShowSkills and uses Skills[i] where it exists, otherwise
                // ShowSkills[i]; with 2 Skills and 4 ShowSkills, rows 0–1 come from Skills and
                // rows 2–3 get the inactive suffix. Skills entries beyond ShowSkills' length are
                // not shown.
                for (int i = 0; i < ShowSkills.Count; i++)
                {
                    string key = "";
                    if (Skills.Count > i)
                    {
                        key = Skills[i];
                    }
					else
					{
                        key = ShowSkills[i];
					}
                    if (!string.IsNullOrEmpty(key))
                    {
                        var info = Melvitor.DataStorage.GetObject<SkillInfo>(key);
                        var child = ObjectPool.GetInstance().GetObj<SkillUpTipView>(SkillTipPrefab.gameObject, EffectTransform);

                        var skilllvInfo = info.GetLvDescObject();
                        if (skilllvInfo == null)
                        {
                            // Falls back to a shared default level description when the skill has
                            // none of its own.
                            skilllvInfo = Melvitor.DataStorage.GetObject<SkillLvDesc>("SkillInfoConfig.defaultLvDesc");
                        }
                        // The quality frame name appends the skill's Quality, e.g. 2 gives
                        // "GF_CZ_QD2".
                        child.ShowQimg(true,"GF_CZ_QD"+info.Quality);
                        string desc = info.Desc;
                        if (Skills.Count <= i) 
                        {
                            desc += "<color=#FF1600>(未激活)</color>";
                        }
                        child.SetLvTitle(skilllvInfo.Name, desc, skilllvInfo.BgImg);
                        SkillEffectCell.Add(child);
                    }
                }
            }
        }

        void SetSkillDesc(SkillInfo info)
		{
            EffectTxObj.gameObject.SetActive(true);
            EffectTx.text = "详情";
            var child = ObjectPool.GetInstance().GetObj<SkillUpTipView>(SkillTipPrefab.gameObject, EffectTransform);
            child.ShowQimg(false, "");
            // The title is the skill's Combo number followed by a fixed suffix, with a fixed
            // background sprite.
            child.SetLvTitle(info.Combo+"式", info.Desc, "JS_LG_XC04");
            SkillEffectCell.Add(child);
        }

        void RecycleSkillCell()
        {
            // Returns every pooled row, then clears the lists so the next display starts with
            // none.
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
    }
}
