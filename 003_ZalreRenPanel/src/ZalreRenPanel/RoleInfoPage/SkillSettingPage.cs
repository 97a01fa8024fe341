/*
 * Drives a role's skill-setup page: it shows the character's base and added attributes, equipment
 * slots and portrait, plus a row of skill toggles. Toggles 0–3 read UseSkills and toggles from
 * XinFaIndex (4) on read XinFaSkills. Clicking a toggle either opens a read-only SkillTip for the
 * equipped item or opens changePage to pick one for the slot. A pick comes back through
 * OnClickCellChangeCall, which either sends an equip request or opens changeSkillView to swap.
 * SelectSkillPos and curSelectSkill carry the chosen slot and its current item between these
 * steps, and two mapping methods translate toggle indices to changePage page indices and back.
 */
using DG.Tweening;
using EnhancedUI.EnhancedScroller;
using Share;
using Melvitor;
using Melvitor.Rex;
using Melvitor.UnityRex;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen;
using ZalreRen.ClientHelper;
using ZalreRen.Models.AttributeModel;
using ZalreRen.Models.BattleModels;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.EquipModels;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.RefineEffectModel;

namespace ZalreRenPanel.RoleInfoPage
{
    public class SkillSettingPage : InfoPageBase
    {
        [Header("角色形象")]
        public RoleShapeIconView RoleIcon;
        [Header("技能按钮")]
        public List<Toggle> RoleSkills;
        public List<Image> SkillIcons;
        public List<Image> AddSkillImgs;
        public List<Image> CollideImgs;
        public List<Button> ChangeSkillImgs;
        [Header("属性")]
        public AttrInfoObjNew attrInfoObj;
        [Header("装备")]
        public InfoEquipModel EquipModel;
        public EquipPage EquipPage;
        [Header("提示")]
        public List<Button> TipBtns;
        public RectTransform DescModel;
        public RectTransform LeftTip;
        public RectTransform AttrTip;
        public Button AllAttrBtn;
        [Header("冲突提示")]
        public GameObject CollideObj;
        public Text CollideTx;
        [Header("装备功法")]
        public SkillInfoChangePage changePage;
        [Header("更换功法界面")]
        public ChangeSkillView changeSkillView;
        /// <summary>
        /// Set once by Init, so the tip panels are hidden and changePage's callback is wired only
        /// on the first Show.
        /// </summary>
        bool _isInit = false;

        /// <summary>
        /// Index of the skill toggle last handled. Show sets it to 0 and Hide to -1, and the toggle
        /// handler uses it to recognise a click that turns the same toggle off.
        /// </summary>
        int LastIndex = -1;

        /// <summary>
        /// Slot boundary: toggle indices below this read UseSkills, and indices at or above it read
        /// XinFaSkills.
        /// </summary>
        int XinFaIndex = 4;

        void Init()
        {
            if (_isInit)
            {
                return;
            }

            DescModel.gameObject.SetActive(false);
            AttrTip.gameObject.SetActive(false);
            LeftTip.gameObject.SetActive(false);
            changePage.gameObject.SetActive(false);
            // Cell picks in changePage are routed to OnClickCellChangeCall, which chooses between
            // equipping and opening the swap view.
            changePage.CellChangeCall = OnClickCellChangeCall;
            changeSkillView.HideView();

            _isInit = true;
        }

        public override void Show()
        {
            base.Show();
            Init();
            changeSkillView.HideView();
            changePage.gameObject.SetActive(false);
            // Selects the first toggle without firing its handler, so opening the page does not
            // pop a SkillTip; LastIndex is kept in step with it.
            RoleSkills[0].SetIsOnWithoutNotify(true);
            LastIndex = 0;
        }

        public override void Hide()
        {
            base.Hide();
            LastIndex = -1;
            changePage.gameObject.SetActive(false);
            // The changePage and changeSkillView listeners are added in AddListener, so they are
            // removed here to pair with it.
            changePage.RemoveListeners();
            changeSkillView.RemoveListeners();
            changeSkillView.HideView();
        }

        protected override void AddListener()
        {
            base.AddListener();

            // Any tip button closes all three tip panels.
            for (int i = 0; i < TipBtns.Count; i++)
            {
                Listeners += TipBtns[i].AsRexListener().Subscribe(_ =>
                {
                    DescModel.gameObject.SetActive(false);
                    AttrTip.gameObject.SetActive(false);
                    LeftTip.gameObject.SetActive(false);
                });
            }

            for (int i = 0; i < ChangeSkillImgs.Count; i++)
            {
                // Copied per iteration so each lambda captures its own slot index rather than the
                // loop variable.
                var index = i;
                Listeners += ChangeSkillImgs[i].AsRexListener().Subscribe(_ =>
                {
                    // Change button on an occupied slot: it remembers the slot and its current
                    // item, so a later pick in changePage takes the swap path in
                    // OnClickCellChangeCall rather than a direct equip.
                    SelectSkillPos = changePage.ToggleIndex = index;
                    curSelectSkill = GetChangeSkill(index);
                    changePage.SetViewData(DisplayedData, BtnIndexChangePageIndex(index), roleIndex);
                });
            }

            for (int i = 0; i < RoleSkills.Count; i++)
            {
                int index = i;
                var skillBtn = RoleSkills[i];
                Listeners += skillBtn.AsRexListener().Subscribe(isOn =>
                {                    
                    // Turning off the toggle that was last handled only hides its change button;
                    // no tip or page is opened.
                    if (LastIndex == index && !isOn)
                    {        
                        ChangeSkillImgs[index].gameObject.SetActive(isOn);
                        return;
                    }

                    if (index < XinFaIndex)
                    {
                        var info = DisplayedData.UseSkills.Find(o => o.Pos == index);
                        // A UseSkills slot counts as filled only if its item carries at least one
                        // skill.
                        if (info != null && info.EquipItem.GetSkills().Count > 0)
                        {
                            UIManager.Instance.Show(SkillTip.Name, new OpenParam() { item = info.EquipItem, characterItem = DisplayedData, isLook = true });
                            // Slot 0 never shows a change button; other slots show it only while
                            // their toggle is on.
                            ChangeSkillImgs[index].gameObject.SetActive(isOn && index != 0);
                        }
                        else
                        {
                            if (index == 0)
                            {
                                // An empty slot 0 only shows a message asking the player to equip
                                // a weapon, instead of opening changePage.
                                TipMgr.ShowMsg("该技能为武器技能,请装备武器");
                            }
                            else
                            {
                                SelectSkillPos = changePage.ToggleIndex = index;
                                // A null curSelectSkill marks an empty slot, so the next pick is
                                // sent straight as an equip request.
                                curSelectSkill = null;
                                changePage.SetViewData(DisplayedData, BtnIndexChangePageIndex(index), roleIndex);
                            }
                        }
                    }
                    else
                    {
                        var info = DisplayedData.XinFaSkills.Find(o => o.Pos == index);
                        // XinFa slots count as filled when an item is present, even if it has no
                        // skills, which matches how ShowSkills draws them.
                        if (info != null && info.EquipItem != null)
                        {
                            UIManager.Instance.Show(SkillTip.Name, new OpenParam() { item = info.EquipItem, characterItem = DisplayedData, isLook = true });
                            ChangeSkillImgs[index].gameObject.SetActive(isOn);
                        }
                        else
                        {
                            SelectSkillPos = changePage.ToggleIndex = index;
                            curSelectSkill = null;
                            changePage.SetViewData(DisplayedData, BtnIndexChangePageIndex(index), roleIndex);
                        }
                    }

                    LastIndex = index;
                });
            }

            EquipModel.ClickCallback = (equip) =>
            {
                this.EquipPage.Show(DisplayedData, equip);
                this.EquipPage.SetRoleIndex(roleIndex);

                // Each equipment position clears its own red point. The id is the role's block
                // start (ROLE_INDEX_INTERVAL * roleIndex) plus 5 to 8 for Pos_0 to Pos_3, so if
                // the interval were 100, roleIndex 2 with Pos_1 would clear id 206. The clear is
                // sent only when that point is currently on.
                switch (equip)
                {
                    case EquipLocation.Pos_0:
                        if (Get<DataManager>().redPointMgr.GetOpenPointStateByInt(GlobalData.Inst.ROLE_INDEX_INTERVAL * roleIndex + 5))
                        {
                            Get<DataManager>().redPointMgr.SendClearRedPointState(GlobalData.Inst.ROLE_INDEX_INTERVAL * roleIndex + 5);
                        }
                        break;
                    case EquipLocation.Pos_1:
                        if (Get<DataManager>().redPointMgr.GetOpenPointStateByInt(GlobalData.Inst.ROLE_INDEX_INTERVAL * roleIndex + 6))
                        {
                            Get<DataManager>().redPointMgr.SendClearRedPointState(GlobalData.Inst.ROLE_INDEX_INTERVAL * roleIndex + 6);
                        }
                        break;
                    case EquipLocation.Pos_2:
                        if (Get<DataManager>().redPointMgr.GetOpenPointStateByInt(GlobalData.Inst.ROLE_INDEX_INTERVAL * roleIndex + 7))
                        {
                            Get<DataManager>().redPointMgr.SendClearRedPointState(GlobalData.Inst.ROLE_INDEX_INTERVAL * roleIndex + 7);
                        }
                        break;
                    case EquipLocation.Pos_3:
                        if (Get<DataManager>().redPointMgr.GetOpenPointStateByInt(GlobalData.Inst.ROLE_INDEX_INTERVAL * roleIndex + 8))
                        {
                            Get<DataManager>().redPointMgr.SendClearRedPointState(GlobalData.Inst.ROLE_INDEX_INTERVAL * roleIndex + 8);
                        }
                        break;
                }
            };

            Listeners += Rexes.OnChangeSkillPage.AsRexListener().Subscribe(page =>
            {
                // Keeps the toggle row in step when changePage's page changes: the page is mapped
                // back to a toggle index, the toggle is set without firing its handler, and the
                // slot and its item are refreshed as if that slot had been chosen.
                var index = PageIndexChangeBtnIndex(page);
                RoleSkills[index].SetIsOnWithoutNotify(true);
                LastIndex = index;
                SelectSkillPos = index;
                curSelectSkill = GetChangeSkill(index);
            });
            Listeners += AllAttrBtn.AsRexListener().Subscribe(_ =>
            {
                UIManager.Instance.Show(CharacterAttrPanel.Name, new OpenParam() { characterItem = DisplayedData });
            });
            changePage.AddListeners();
            changeSkillView.AddListeners();

            CollideTx.text = StringHelper.GetRyanTextLine(GameConfigInfo.Default.RoleCollideDesc);
        }

        /// <summary>
        /// Maps a toggle index to changePage's page: toggles 0 and 1 share page 0, toggle 2 goes to
        /// page 1, toggle 3 to page 3, and any other index, including XinFa slot 4, goes to page 2.
        /// </summary>
        int BtnIndexChangePageIndex(int index)
        {
            int page = 0;
            switch (index)
            {
                case 0:
                    page = 0;
                    break;
                case 1:
                    page = 0;
                    break;
                case 2:
                    page = 1;
                    break;
                case 3:
                    page = 3;
                    break;
                default:
                    page = 2;
                    break;
            }
            return page;
        }

        /// <summary>
        /// Reverses BtnIndexChangePageIndex for pages 0–3: page 0 gives toggle 1, page 1 gives 2,
        /// page 2 gives 4 and page 3 gives 3, so a round trip from toggle 0 lands on toggle 1. Any
        /// other page gives -1.
        /// </summary>
        int PageIndexChangeBtnIndex(int page)
        {
            switch (page)
            {
                case 0:
                    return 1;
                case 1:
                    return 2;
                case 2:
                    return 4;
                case 3:
                    return 3;
                default:
                    return -1;
            }
        }

        public override void SetRedPoint()
        {
            base.SetRedPoint();
            EquipModel.SetRedPoint(roleIndex);
        }

        public override void UpdateDisplay()
        {
            base.UpdateDisplay();
            ShowAttr();
            ShowSkills();
            EquipModel.SetData(DisplayedData);
            EquipModel.SetRedPoint(roleIndex);
            // The portrait mode flag is true when the shown character's Info equals the Info of
            // the player's main character in the data cache.
            RoleIcon.SetMode(ShapeIconViewType.Half, DisplayedData?.Info == Get<DataManager>().dataCache.Data.Charater.Info);
            RoleIcon.SetData(DisplayedData?.RoleShape);

            // The tip panels are closed on every refresh, so none stays open over changed data.
            DescModel.gameObject.SetActive(false);
            AttrTip.gameObject.SetActive(false);
            LeftTip.gameObject.SetActive(false);
        }

        void ShowSkills()
        {
            // First resets every slot to the empty "add" state; the two passes below then fill
            // only the occupied positions. The image and button lists are indexed by toggle index,
            // so each is expected to be at least as long as RoleSkills.
            for (int i = 0; i < RoleSkills.Count; i++)
            {
                ChangeSkillImgs[i].gameObject.SetActive(false);
                AddSkillImgs[i].gameObject.SetActive(true);
                SkillIcons[i].gameObject.SetActive(false);
                CollideImgs[i].gameObject.SetActive(false);
            }

            var list1 = DisplayedData.UseSkills;
            for (int i = 0; i < list1.Count; i++)
            {
                SkillItem info = list1[i];
                var skills = info.EquipItem.GetSkills();
                // UseSkills items without any skill are left in the empty state.
                if (skills.Count > 0)
                {
                    if (info.Pos == 0)
                    {
                        ChangeSkillImgs[info.Pos].gameObject.SetActive(false);
                    }
                    else
                    {
                        ChangeSkillImgs[info.Pos].gameObject.SetActive(RoleSkills[info.Pos].isOn);
                    }
                    AddSkillImgs[info.Pos].gameObject.SetActive(false);
                    SkillIcons[info.Pos].gameObject.SetActive(true);
                    TextureLoadHelper.SetSprite(SkillIcons[info.Pos], skills[0].Icon);
                    // The conflict marker appears on every filled UseSkills slot whenever the
                    // character's GongFa and XinFa collide; CollideObj below shows the shared
                    // description.
                    CollideImgs[info.Pos].gameObject.SetActive(DisplayedData.IsGongFaAndXinFaCollide);
                }
            }

            var list = DisplayedData.XinFaSkills;
            for (int i = 0; i < list.Count; i++)
            {
                SkillItem info = list[i];
                ChangeSkillImgs[info.Pos].gameObject.SetActive(RoleSkills[info.Pos].isOn);
                AddSkillImgs[info.Pos].gameObject.SetActive(false);
                SkillIcons[info.Pos].gameObject.SetActive(true);
                // A XinFa item with no skills falls back to the item's own resource icon.
                if (info.EquipItem.GetSkills().Count > 0)
                {
                    SkillInfo skillInfo = info.EquipItem.GetSkills()[0];
                    TextureLoadHelper.SetSprite(SkillIcons[info.Pos], skillInfo.Icon);
                }
                else
                {
                    TextureLoadHelper.SetSprite(SkillIcons[info.Pos], info.EquipItem.GetItemObject().ResourcePath);
                }
            }

            // Refreshes changePage on the page for the current slot. Before any slot is picked,
            // SelectSkillPos is 0, which maps to page 0.
            changePage.UpdateView(DisplayedData, BtnIndexChangePageIndex(SelectSkillPos), roleIndex);
            CollideObj.SetActive(DisplayedData.IsGongFaAndXinFaCollide);
        }

        void ShowAttr()
        {
            var attrItem = new AttrInfoParam();
            // Missing attribute blocks are replaced by fresh AllAttrValue instances, so the nodes
            // below can read fields without null checks.
            var attrValue = DisplayedData.BaseAttr ?? new AllAttrValue();
            var addAttr = DisplayedData.AddAttr ?? new AllAttrValue();

            attrItem.Title = "属性加成";
            attrItem.nodes = new List<AttrNode>()
            {
                new AttrNode(){type = AttrTypes.Hp,Value = attrValue.Hp,AddValue = addAttr.Hp},
                new AttrNode(){type = AttrTypes.CirtRate,Value = attrValue.CirtRate,AddValue = addAttr.CirtRate},
                new AttrNode(){type = AttrTypes.Atk,Value = attrValue.Atk,AddValue = addAttr.Atk},
                new AttrNode(){type = AttrTypes.CirtDamRate,Value = attrValue.CirtDamRate,AddValue = addAttr.CirtDamRate},
                new AttrNode(){type = AttrTypes.Def,Value = attrValue.Def,AddValue = addAttr.Def},
                new AttrNode(){type = AttrTypes.HitRate,Value = attrValue.HitRate,AddValue = addAttr.HitRate},
                new AttrNode(){type = AttrTypes.Speed,Value = attrValue.Speed,AddValue = addAttr.Speed},
                new AttrNode(){type = AttrTypes.MissRate,Value = attrValue.MissRate,AddValue = addAttr.MissRate},                
            };
            attrInfoObj.SetData(attrItem);
        }

        /// <summary>
        /// Returns the item equipped in the given toggle slot, or null when the slot is empty.
        /// Slots below 4 look in UseSkills and the rest look in XinFaSkills.
        /// </summary>
        PlayerInventoryItem GetChangeSkill(int index)
        {
            PlayerInventoryItem equipInfoModel = null;
            if (index < 4)//0-3
            {
                var skillItem = DisplayedData.UseSkills.Find(o => o.Pos == index);
                if (skillItem != null)
                {
                    equipInfoModel = skillItem.EquipItem;
                }
            }
            else//4
            {
                var skillItem = DisplayedData.XinFaSkills.Find(o => o.Pos == index);
                if (skillItem != null)
                {
                    equipInfoModel = skillItem.EquipItem;
                }
            }
            return equipInfoModel;
        }

        #region 技能选择

        /// <summary>
        /// A null pick is ignored. If the slot has no current item and the pick has skill-equip
        /// info, an equip request is sent for SelectSkillPos with the item's GonfaType. Otherwise
        /// the pick is stored as ChangeSelectSkill, and changeSkillView is filled with the current
        /// item, the pick and the slot so the player can swap them.
        /// </summary>
        void OnClickCellChangeCall(PlayerInventoryItem value, int CellIndex, int PageInde)
        {
            if (value == null)
            {
                return;
            }
            var skillEquipInfo = value.GetPropertiesExInfo<SkillEquipInventoryExInfo>();
            if (curSelectSkill == null && skillEquipInfo != null)
            {
                var pos = SelectSkillPos;
                var type = skillEquipInfo.GonfaType;
                Get<BattleModelSender>().SendActiveSkillEquip(
                    new ActiveSkillEquip() { Character = DisplayedData.Info, Item = value.Item, Pos = pos, Type = type });
            }
            else
            {//否则弹出切换界面
                // An item without skill-equip info shows an error message before the swap view is
                // filled.
                if (skillEquipInfo == null)
                { TipMgr.ShowMsg("技能错误"); }
                ChangeSelectSkill = value;
                changeSkillView.SetData(curSelectSkill, ChangeSelectSkill, DisplayedData, SelectSkillPos);
            }
        }

        //当前需要操作的技能
        PlayerInventoryItem curSelectSkill;
        //选中的用于替换当前技能的技能
        PlayerInventoryItem ChangeSelectSkill;
        //选中的技能所在的位置
        int SelectSkillPos;

        #endregion 
    }
}
