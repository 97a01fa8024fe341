/*
 * A read-only panel listing what a character's next breakthrough needs, opened from the tip button
 * of the level-up panel. Open checks the character and its level info, and returns pooled buttons
 * in both groups to the pool. It then creates one button per special material, but only for
 * special breaks that list any, and one button per BreakCost entry. Each button shows its item tip
 * on click. The header texts give the level's type name, name and required counts, and Close
 * disposes the listeners and resets isInitPanel.
 */
using UnityEngine;
using UnityEngine.UI;
using ZalreRen.Models;
using ZalreRen;
using ZalreRen.System;
using ZalreRen.ClientHelper;
using EnumsNET;
using ZalreRen.Models.CoreModels;
using System.Collections.Generic;
using ZalreRen.Models.InventoryModels;
using DG.Tweening;
using ZalreRenPanel.RoleInfoPage;
using Melvitor.UnityRex;

namespace ZalreRenPanel
{
    public class RoleLvUpTipPanel : BasePanel
    {
        public static string Name = "Panel_RoleLvUpTip";
        public Text TitleTxt;
        public Text SpecTipTxt;
        public Text TipTxt;
        public RectTransform SpecCostItemGp;
        public RectTransform CostItemGp;
        List<LvUpItemBtn> specCostItems = new List<LvUpItemBtn>();
        List<LvUpItemBtn> costItems = new List<LvUpItemBtn>();

        public GameObject SpecModel;
        public GameObject LvUpItemBtnPref;
        private PlayerCharacterItem targetCharacter;
        private CharacterLvInfo LvInfo;

        public override void Open(OpenParam openParam = null)
        {
            base.Open(openParam);

            targetCharacter = openParam == null ? null : openParam.characterItem;

            if (targetCharacter == null)
            {
                Close();
                return;
            }

            LvInfo = targetCharacter.GetLvInfo();

            if (LvInfo == null)
            {
                Close();
                return;
            }

            // Old buttons and listeners are cleared before new ones are added, because ClearBtns
            // disposes Listeners.
            ClearBtns();

            // The same condition controls both the special area's visibility and whether its
            // buttons and text are built. When it is false, SpecTipTxt keeps whatever text it had
            // before.
            SpecModel.SetActive(LvInfo.IsSpecBreak && LvInfo.AttrMaterials.Count > 0);
            if (LvInfo.IsSpecBreak && LvInfo.AttrMaterials.Count > 0)
            {
                foreach (var item in LvInfo.AttrMaterials)
                {
                    var obj = ObjectPool.GetInstance().GetObj("LvUpItemBtn", LvUpItemBtnPref);
                    var lvUpItemBtn = obj.GetComponent<LvUpItemBtn>();
                    lvUpItemBtn.SetData(item);
                    obj.transform.SetParent(SpecCostItemGp, false);
                    specCostItems.Add(lvUpItemBtn);
                    // Each lambda captures its own foreach item, so every button shows the tip for
                    // its own material.
                    Listeners += obj.GetComponent<Button>().AsRexListener().Subscribe(_ =>
                    {
                        TipMgr.ShowItem(item, true);
                    });
                }
                SpecTipTxt.text = $"突破{LvInfo.TypeName}{LvInfo.Name}需要以下1个天材地宝";
            }

            foreach (var item in LvInfo.BreakCost)
            {
                var obj = ObjectPool.GetInstance().GetObj("LvUpItemBtn", LvUpItemBtnPref);
                var lvUpItemBtn = obj.GetComponent<LvUpItemBtn>();
                lvUpItemBtn.SetData(item);
                obj.transform.SetParent(CostItemGp, false);
                costItems.Add(lvUpItemBtn);
                Listeners += obj.GetComponent<Button>().AsRexListener().Subscribe(_ =>
                {
                    TipMgr.ShowItem(item, true);
                });
            }
            
            // The count in the text is the number of BreakCost entries, not the sum of their item
            // counts.
            TipTxt.text = $"突破{LvInfo.TypeName}{LvInfo.Name}需要以下{LvInfo.BreakCost.Count}个材料";
            TitleTxt.text = $"{LvInfo.TypeName}{LvInfo.Name}";


        }

        public override void Close()
        {
            base.Close();
            Listeners?.Dispose();
            isInitPanel = false;
        }

        /// <summary>
        /// Both groups use the shared "LvUpItemBtn" pool key, recycling children from last to first
        /// before detaching any that remain.
        /// </summary>
        void ClearBtns()
        {
            Listeners?.Dispose();
            AddListeners();
            int count = CostItemGp.childCount;
            for (int i = count - 1; i >= 0; i--)
            {
                ObjectPool.GetInstance().RecycleObj(CostItemGp.GetChild(i).gameObject, "LvUpItemBtn");
            }
            count = SpecCostItemGp.childCount;
            for (int i = count - 1; i >= 0; i--)
            {
                ObjectPool.GetInstance().RecycleObj(SpecCostItemGp.GetChild(i).gameObject, "LvUpItemBtn");
            }
            CostItemGp.DetachChildren();
            SpecCostItemGp.DetachChildren();
            costItems.Clear();
            specCostItems.Clear();
        }
    }
}
