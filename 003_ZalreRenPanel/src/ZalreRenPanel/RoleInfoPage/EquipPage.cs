/*
 * Lists the equipment a character could put in one slot and shows a comparison tip for the row the
 * player picks. Show stores the character and slot in currPlayer and pos, subscribes listeners,
 * then builds the list; Hide hides the panel through its CanvasGroup and disposes those listeners,
 * so each Show is paired with a Hide. UpdateDisplay recycles the old rows, adds the equipped piece
 * first, then every bag item for the same slot, each scored against the equipped piece. Selecting
 * a row opens selectTip through OnSelectedEq and deselects any other selected row held in equips.
 */
using System.Collections.Generic;
using Melvitor.Rex;
using Melvitor.UnityRex;
using UnityEngine.UI;
using UnityEngine;
using ZalreRen;
using ZalreRenPanel.Tips;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.EquipModels;
using ZalreRen.Models.AttributeModel;
using ZalreRen.Models.RefineEffectModel;
using ZalreRen.ClientHelper;
using ZalreRen.Helpers;

namespace ZalreRenPanel.RoleInfoPage
{
    public class EquipPage : ViewBehaviour
    {
        public float DefaultPosX = 200;
        public float PosX = -180;

        public PlayerCharacterItem currPlayer;
        private EquipLocation pos;

        public Button Mask;
        public EquipItemTipView selectTip;

        public RectTransform EquipList;

        int roleIndex;

        private List<EquipBagItemView> equips = new List<EquipBagItemView>();

        public GameObject EquipBagItem;

        public override void UpdateDisplay()
        {
            base.UpdateDisplay();
            // Keeps only bag items whose slot equals pos; null entries give a null slot and never
            // match.
            var equipList = Get<DataManager>().NewBag.GetBagAllItemList().FindAll(o => o?.GetEquipPos() == pos);
            // With no character set, the method returns before clearing, so rows from the last
            // build stay on screen.
            if (currPlayer == null)
            {
                return;
            }

            ClearEquipList();
            var curEquip = currPlayer.Equips.Find(o => o?.GetEquipPos() == pos);
            // Stays empty when nothing is equipped, so isEquipAttrUp compares every bag item
            // against a total of zero and any item with a positive weighted total is marked as an
            // upgrade.
            List<AttrItem> CurAttr = new List<AttrItem>();
            if (curEquip != null)
            {
                CurAttr.AddRange(curEquip.AllAttr);
                // The pool key must match the one ClearEquipList recycles under, or rows are not
                // reused.
                var item = ObjectPool.GetInstance().GetObj("EquipBagItemView", EquipBagItem);
                var equipBagItem = item.GetComponent<EquipBagItemView>();
                equipBagItem.SetData(new EquipBagItemViewParam()
                {
                    characterItem = currPlayer,
                    Equip = curEquip,
                    roleIndex = roleIndex,
                    eqPos = pos,
                    isCurr = true,
                    OnSelectedCall = (isSelect) =>
                    {
                        // Only a select acts here; a deselect event leaves the tip and the other
                        // rows alone. The loop reads equips when the click happens, so it reaches
                        // every row built in this pass.
                        if (isSelect)
                        {
                            // Passes true so the tip knows this is the piece already worn.
                            OnSelectedEq(curEquip, true);
                            foreach (var eq in equips)
                            {
                                if (eq != equipBagItem && eq.DisplayedData.isSelected)
                                {
                                    eq.OnSelectedEq(false);
                                }
                            }
                        }
                    }
                });

                equipBagItem.transform.SetParent(EquipList, false);
                equips.Add(equipBagItem);
            }
            // Each iteration gets its own item and equipBagItem, so every callback opens the tip
            // for its own row.
            foreach (var item in equipList)
            {
                var curitem = ObjectPool.GetInstance().GetObj("EquipBagItemView", EquipBagItem);
                var equipBagItem = curitem.GetComponent<EquipBagItemView>();
                equipBagItem.SetData(new EquipBagItemViewParam()
                {
                    characterItem = currPlayer,
                    Equip = item,
                    roleIndex = roleIndex,
                    eqPos = pos,
                    iUpState = isEquipAttrUp(CurAttr, item.AllAttr),
                    OnSelectedCall = (isSelect) =>
                    {
                        if (isSelect)
                        {
                            OnSelectedEq(item,false);
                            foreach (var eq in equips)
                            {
                                if (eq != equipBagItem && eq.DisplayedData.isSelected)
                                {
                                    eq.OnSelectedEq(false);
                                }
                            }
                        }
                    }
                });

                equipBagItem.transform.SetParent(EquipList, false);
                equips.Add(equipBagItem);

            }
            // Nothing is selected after a rebuild, so the tip is closed.
            OnSelectedEq(null);
        }

        public void SetRoleIndex(int index)
        {
            roleIndex = index;
        }

        /// <summary>
        /// 清空装备背包列表
        /// </summary>
        void ClearEquipList()
        {
            int TransformCount = EquipList.transform.childCount;
            // Runs from the last child down to index 0 so every row under EquipList goes back to
            // the pool under the same key it was taken with.
            for (int i = TransformCount - 1; i >= 0; i--)
            {
                ObjectPool.GetInstance().RecycleObj(EquipList.transform.GetChild(i).gameObject, "EquipBagItemView");
            }
            // Unparents whatever is still under EquipList so the next build starts from an empty
            // list.
            EquipList.transform.DetachChildren();
            // Drops the old views so selection callbacks no longer reach recycled rows.
            equips.Clear();
        }

        private void AddListeners()
        {

            Listeners += Mask.AsRexListener()
                .Subscribe(_ =>
                {
                    // A Mask click first closes an open tip; only a click with the tip closed
                    // hides the whole page.
                    if (selectTip.gameObject.activeInHierarchy)
                    {
                        selectTip.gameObject.SetActive(false);
                    }
                    else
                    {
                        Hide();
                    }
                   
                });

            // Closing the tip from inside it hides the page as well.
            selectTip.OnClose = () => { Hide(); };
            // Any role-equipment update rebuilds the list for the current character and slot.
            Listeners += Rexes.OnUpdateRoleEquipView.AsRexListener()
                .Subscribe(_ =>
                {
                    UpdateDisplay();
                });
            selectTip.AddListeners();
            selectTip.gameObject.SetActive(false);
        }

        private void RemoveListeners()
        {
            Listeners?.Dispose();
            selectTip.RemoveListeners();
            selectTip.Listeners?.Dispose();
            selectTip.gameObject.SetActive(false);
        }

        public void Show(PlayerCharacterItem player, EquipLocation EquipPos)
        {
            // The page is shown and hidden by CanvasGroup alpha, interactivity and raycasts rather
            // than by activating the GameObject.
            var canvasGroup = GetComponent<CanvasGroup>();
            canvasGroup.alpha = 1;
            canvasGroup.interactable = true;
            canvasGroup.blocksRaycasts = true;
            selectTip.gameObject.SetActive(false);
            this.currPlayer = player;
            // pos must be set before UpdateDisplay, which filters both the bag and the worn items
            // by it.
            this.pos = EquipPos;
            AddListeners();
            UpdateDisplay();
        }

        public void Hide()
        {
            var canvasGroup = GetComponent<CanvasGroup>();
            canvasGroup.alpha = 0;
            canvasGroup.interactable = false;
            canvasGroup.blocksRaycasts = false;
            RemoveListeners();
        }

        /// <summary>
        /// 选择背包装备展示对比属性
        /// </summary>
        /// <param name="Equip"></param>
        private void OnSelectedEq(PlayerInventoryItem Equip, bool isCurr = false)
        {
            if (Equip == null)
            {
                selectTip.gameObject.SetActive(false);
                return;
            }
            // The worn piece is looked up again here rather than taken from UpdateDisplay, so the
            // comparison uses the character's current equipment.
            var curEquip = currPlayer.Equips.Find(o => o?.GetEquipPos() == pos);
            selectTip.gameObject.SetActive(true);
            AllAttrValue values = new AllAttrValue();
            // With nothing worn, an empty AllAttrValue is passed, so the tip compares against no
            // attributes.
            if (curEquip != null)
            {
                var exInfo = curEquip.GetPropertiesExInfo<EquipEffectExInfo>();
                values = CharacterAttrHelper.MergeAttribute(exInfo?.Attr, exInfo?.AttrPlus);
            }
            selectTip.SetComparison(values);
            selectTip.SetData(Equip);
            selectTip.SetEQPosAndRoleIndex(pos, roleIndex);
            // isCurr is true only when the worn piece's row was selected.
            selectTip.SetBtnShow(isCurr,currPlayer);

        }

        /// <summary>
        /// 战力比较
        /// </summary>
        /// <param name="curAttr"></param>
        /// <param name="selectAttr"></param>
        /// <returns></returns>
        private int isEquipAttrUp(List<AttrItem> curAttr, List<AttrItem> selectAttr)
        {
            // Each side's total is the sum of Ratio from BaseAttrInfo times the attribute value.
            // For example, a worn 10 with Ratio 2 gives 20 and a bag 12 with Ratio 2 gives 24, so
            // the result is 1; 20 against 16 gives -1, and equal totals give 0.
            int curAll = 0; int selectAll = 0;
            for (int i = 0; i < curAttr.Count; i++)
            {
                var attrInfo = EnumDataHelper.GetDataByEnumValue<BaseAttrInfo>(curAttr[i].Type);
                curAll += attrInfo.Ratio * curAttr[i].Value;
            }
            for (int i = 0; i < selectAttr.Count; i++)
            {
                var attrInfo = EnumDataHelper.GetDataByEnumValue<BaseAttrInfo>(selectAttr[i].Type);
                selectAll += attrInfo.Ratio * selectAttr[i].Value;
            }
            if (curAll > selectAll)
            {
                return -1;
            }
            else if (curAll < selectAll)
            {
                return 1;
            }
            else
            {
                return 0;
            }

        }
    }
}
