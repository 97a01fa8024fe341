/*
 * Extends the item tip for equipment: it lists pooled attribute rows, shows effect entries and a
 * skill sub-tip, and offers wear or remove buttons. SetBtnShow must come first, since it stores
 * the character that onWear and onRemove change once the server replies. Skill clicks pass through
 * the Rexes.OnClickItemSkill value, which the subscription made in AddListeners turns into the
 * skill sub-tip. After a change it sets Rexes.OnUpdateRoleEquipView and hides itself.
 */
using Melvitor.Rex;
using Melvitor.UnityRex;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen.ClientHelper;
using ZalreRen.Helpers;
using ZalreRen.Models;
using ZalreRen.Models.AttributeModel;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.EquipModels;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.RefineEffectModel;
using ZalreRenPanel.RoleInfoPage;

namespace ZalreRenPanel.Tips
{
    public class EquipItemTipView : ItemTipView
    {
        /// <summary>
        /// Colour handed to every attribute row built in ShowEquipAttr.
        /// </summary>
        public Color TextColor;
        public Transform AttrGp;
        public GameObject EquipAttrObj;
        /// <summary>
        /// Read by index alongside Gp_AttrObjs, so it needs at least as many entries as the number
        /// of effect slots filled.
        /// </summary>
        public List<ItemEffectObj> itemEffectObjs;

        public SkillInfoTipView skillView;
        public Button skillTipClose;

        private List<EquipAttrObj> equipAttrs = new List<EquipAttrObj>();

        public Button useBtn
        {
            // Both button accessors return null instead of throwing when btns is too short.
            get
            {
                if (btns.Count <= 0)
                    return null;
                return btns[0];
            }
        }

        public Button disBtn
        {
            get
            {
                if (btns.Count <= 1)
                    return null;
                return btns[1];
            }
        }

        protected override void ShowInfo()
        {
            base.ShowInfo();
            ShowEquipAttr();
        }

        public override void AddListeners()
        {
            base.AddListeners();
            skillView.AddListeners();
            // Setting Rexes.OnClickItemSkill anywhere, including OnClickItemSkill below, opens the
            // skill sub-tip for that item.
            Listeners += Rexes.OnClickItemSkill.AsRexListener().Subscribe((PlayerInventoryItem SkillItem) =>
            {
                skillView.gameObject.SetActive(true);
                skillView.SetData(SkillItem);
            });

            Listeners += skillTipClose.AsRexListener().Subscribe(_ =>
            {
                skillView.gameObject.SetActive(false);
            });
        }

        public override void RemoveListeners()
        {
            base.RemoveListeners();
            skillView.RemoveListeners();
            // The sub-tip is hidden here too, so it is not still showing the next time the tip
            // opens.
            skillView.gameObject.SetActive(false);
        }

        public void SetComparison(AllAttrValue attr)
        {
            comparisonAttr = attr;
        }

        /// <summary>
        /// Once derived, this value stays set until SetComparison is called again, so later
        /// attribute listings reuse it.
        /// </summary>
        AllAttrValue comparisonAttr;
        private void ShowEquipAttr()
        {
            // Old rows go back to the pool first, so repeated calls never stack duplicate rows.
            ClearEquipAttr();
            var eqInfos = DisplayedData.AllAttr;
            if (comparisonAttr == null)
            {
                comparisonAttr = CharacterAttrHelper.ParseAttribute(comparisonAttr, DisplayedData.AllAttr);
            }
            foreach (var info in eqInfos)
            {
                var attrObj = ObjectPool.GetInstance().GetObj(nameof(EquipAttrObj), EquipAttrObj).GetComponent<EquipAttrObj>();
                attrObj.SetData(new EquipAttrParam()
                {
                    AttrInfo = EnumDataHelper.GetDataByEnumValue<BaseAttrInfo>(info.Type),
                    Value = info,
                    AddValue = new AttrItem()
                    {
                        Type = info.Type,
                        Value = info.Value - comparisonAttr.GetValue(info.Type),
                    },
                    IsShowAdd = false,
                    TextColor = TextColor
                });
                attrObj.transform.SetParent(AttrGp, false);
                equipAttrs.Add(attrObj);
            }
        }

        int roleIndexs = 0;
        EquipLocation eqPos;
        public void SetEQPosAndRoleIndex(EquipLocation eqPo, int index)
        {
            roleIndexs = index;
            eqPos = eqPo;
        }

        private void ClearEquipAttr()
        {
            // Goes from the last child to the first, then detaches whatever is left so AttrGp ends
            // with no children.
            for (int i = AttrGp.childCount - 1; i >= 0; i--)
            {
                ObjectPool.GetInstance().RecycleObj(AttrGp.GetChild(i).gameObject, nameof(EquipAttrObj));
            }
            AttrGp.DetachChildren();
            equipAttrs.Clear();
        }

        bool isCurr = false;
        PlayerCharacterItem characterItem;
        public void SetBtnShow(bool curr, PlayerCharacterItem player)
        {
            isCurr = curr;
            characterItem = player;
            // The button group is shown here, and UpdateBtnState then picks which of the two
            // buttons is visible.
            Gp_Btns.SetActive(true);
            UpdateBtnState();
        }

        protected override void UpdateBtnState()
        {
            skillView.gameObject.SetActive(false);

            // An item that is not already worn offers only wear, and a worn one offers only
            // remove.
            useBtn.gameObject.SetActive(!isCurr);
            disBtn.gameObject.SetActive(isCurr);
        }

        protected override void OnClickBtn(Button btn)
        {
            if (btn == useBtn)
            {
                onWear();
                return;
            }

            if (btn == disBtn)
            {
                onRemove();
                return;
            }
        }

        private void onWear()
        {
            Get<EquipModelSender>().SendWearEquipment(new WearEquipment()
            {
                NumRid = DisplayedData.NumRid,
                Character = characterItem.Info,
            }).OnResult(_ =>
            {
                var pro = DisplayedData.GetPropertiesExInfo<EquipEffectExInfo>();
                // The local list keeps one item per equip position: any equipped item in the same
                // position is replaced by a single-count clone of this one.
                var pic = characterItem.Equips.Find(o => o?.GetPropertiesExInfo<EquipEffectExInfo>() != null && o.GetEquipPos() == DisplayedData.GetEquipPos());
                if (pic != null)
                    characterItem.Equips.Remove(pic);
                var dis = (PlayerInventoryItem)PlayerInventoryItem.ClonePlayerInventoryItem(DisplayedData, null, true);
                dis.Count = 1;
                characterItem.Equips.Add(dis);
                gameObject.SetActive(false);

                // Setting this value signals role equipment views that the equipment has changed.
                Rexes.OnUpdateRoleEquipView.Value = "";

            });
        }

        private void onRemove()
        {
            var pro = curItemInfo.GetExInfo<EquipEffectExInfo>();
            Get<EquipModelSender>().SendUnloadEquipment(new UnloadEquipment()
            {
                Character = characterItem.Info,
                Pos = DisplayedData.GetEquipPos(),
            }).OnResult(_ =>
            {
                // Drops the local entry in the same equip position that the request sent to the
                // server.
                var pic = characterItem.Equips.Find(o => o?.GetPropertiesExInfo<EquipEffectExInfo>() != null && o.GetEquipPos() == DisplayedData.GetEquipPos());
                characterItem.Equips.Remove(pic);
                Rexes.OnUpdateRoleEquipView.Value = "";
                gameObject.SetActive(false);

            });
        }

        protected override void ShowEffDesc()
        {
            if (!isShowGp_Effect)
                return;
            for (int i = 0; i < Gp_AttrObjs.Count; i++)
            {
                Gp_AttrObjs[i].gameObject.SetActive(false);
            }
            var propertys = DisplayedData.GetProperties();
            int displayCount = 0;
            // Only min(properties, slots) entries are filled: with 5 properties and 3 slots, the
            // last two properties are never shown.
            for (int i = 0, count = Math.Min(propertys.Count, Gp_AttrObjs.Count); i < count; i++)
            {
                Gp_AttrObjs[i].gameObject.SetActive(propertys[i].IsDisplay);
                if (propertys[i].IsDisplay)
                {
                    displayCount++;
                }
                itemEffectObjs[i].SetData(propertys[i]);
                if (EffectBtns != null && EffectBtns[i] != null)
                {
                    // All three handlers are removed before new ones are added, so opening the tip
                    // again does not stack duplicate callbacks.
                    EventTriggerListener.Get(EffectBtns[i].gameObject).onDown -= OnClickItemSkill;
                    EventTriggerListener.Get(EffectBtns[i].gameObject).onDown -= OnHoldPeculiaritiesObj;
                    EventTriggerListener.Get(EffectBtns[i].gameObject).onUp -= OnUpPeculiaritiesObj;
                    // Skill-type effects open the skill tip on press, while other effects get
                    // press and release handlers.
                    if (propertys[i].ExInfo is SkillEquipInventoryExInfo)
                    {
                        EventTriggerListener.Get(EffectBtns[i].gameObject).onDown += OnClickItemSkill;
                    }
                    else
                    {
                        EventTriggerListener.Get(EffectBtns[i].gameObject).onDown += OnHoldPeculiaritiesObj;
                        EventTriggerListener.Get(EffectBtns[i].gameObject).onUp += OnUpPeculiaritiesObj;

                    }
                }
                if (EffectBtns != null && EffectBtns[i] != null)
                    EffectBtns[i].gameObject.SetActive(propertys[i].IsDisplay);

            }
            // The effect group shows only if at least one property is marked for display.
            Gp_Effect.SetActive(displayCount > 0);
        }

        private void OnClickItemSkill(GameObject obj)
        {
            Rexes.OnClickItemSkill.Value = DisplayedData;
        }
    }
    public class ItemEffectObj : ViewBehaviour<EffectInfo>
    {
        public Image IconImg;
        public Text NameTx;
        public Text LineTx;

        /// <summary>
        /// Target width that AddTextSpace pads up to; text already this wide or wider is left as it
        /// is.
        /// </summary>
        int MaxSize = 250;

        public override void UpdateDisplay()
        {
            base.UpdateDisplay();
            if (string.IsNullOrEmpty(DisplayedData.RescuePath))
                IconImg.gameObject.SetActive(false);
            else
            {
                IconImg.gameObject.SetActive(true);
                // The icon is hidden when the effect has no resource path, and loaded and shown
                // otherwise.
                TextureLoadHelper.SetSprite(IconImg, DisplayedData.RescuePath, true);
            }
            NameTx.text = DisplayedData.Name;
            if (!string.IsNullOrEmpty(DisplayedData.Desc))
            {
                TextHelper.SetTextUnderLine(LineTx, NameTx);
                AddTextSpace(LineTx);
            }
            else LineTx.text = "";

        }

        private void AddTextSpace(Text tx)
        {
            if (tx.preferredWidth < MaxSize)
            {
                // Builds (250 - width) / 5 spaces and puts the text at the middle index. For a
                // width of 150 that is 20 spaces, giving 10 spaces, the text, then 10 spaces.
                int num = (int)(MaxSize - tx.preferredWidth) / 5;
                int all = num / 2;
                string str = "";
                for (int i = 0; i < num; i++)
                {
                    if (i == all)
                        str += tx.text;
                    str += " ";
                }
                tx.text = str;
            }
        }
    }
}
