/*
 * Shows one character's skills of one item type, with a tab per type, a pooled list of SkillToggle
 * cells and a SkillInfo detail view. The selection is held as the type plus the item key, not as a
 * list position. This lets UpdateDisplay rebuild the cells after a tab or data change and
 * UpdateInfo find the same item again, falling back to the first cell. Show(item) can preselect an
 * item before opening. Show and Hide pair SkillInfo.AddListener with SkillInfo.Dispose.
 */
using Melvitor.Rex;
using Melvitor.UnityRex;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen;
using ZalreRen.ClientHelper;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;
namespace ZalreRenPanel.RoleInfoPage
{
    /// <summary>
    /// 招式心法
    /// </summary>
    public class SkillInfoPage : InfoPageBase
    {
        public SkillInfoView SkillInfo;

        public Toggle[] TypeToggles;

        public RectTransform SkillsGp;
        public GameObject SkillToggle;

        public Button NewSkillBtn;//点击跳转到修学

        private List<SkillToggle> skillToggles = new List<SkillToggle>();

        private string currItemKey;
        private ZalreRen.Models.InventoryModels.ItemType currType;
        private int indexToggle;
        protected override void Awake()
        {
            base.Awake();
        }

        protected override void AddListener()
        {
            base.AddListener();
            for (int i = 0; i < TypeToggles.Length; i++)
            {
                // Tab i stands for the enum value i steps after lzlx_24, so tab 0 is lzlx_24, tab
                // 1 the next value, and so on.
                ItemType type = (ItemType)((int)ItemType.lzlx_24 + i);
                int index = i;
                Listeners += TypeToggles[i].AsRexListener().Subscribe(isOn =>
                 {
                     currType = type;
                     indexToggle = index;
                     // Sets the type and marked tab, then rebuilds the list. The remembered key
                     // stays, so UpdateInfo falls back to the first cell if that key belongs to
                     // another type.
                     UpdateDisplay();
                 });
            }

            Listeners += NewSkillBtn.AsRexListener().Subscribe(_ =>
            {
                    UIManager.Instance.Show(StudySkillPanel.Name, new OpenParam()
                    {
                        characterItem = DisplayedData,
                        roleIndex = roleIndex
                    });
            });
        }
        /// <summary>
        /// Takes the type and tab from the item: lzlx_24 marks tab 0, lzlx_25 marks tab 1. Any
        /// other type leaves both unchanged but still stores the key.
        /// </summary>
        private void OpenInit(PlayerInventoryItem skillEquip)
        {
            if (skillEquip != null)
            {
                if (skillEquip.GetItemObject().HasType(ItemType.lzlx_24))
                {
                    currType = ItemType.lzlx_24;
                    indexToggle = 0;
                }
                else if (skillEquip.GetItemObject().HasType(ItemType.lzlx_25))
                {
                    currType = ItemType.lzlx_25;
                    indexToggle = 1;
                }
                currItemKey = skillEquip.Item;
            }
        }
        public void Show(PlayerInventoryItem skillEquip)
        {
            if (skillEquip != null)
            {
                if (skillEquip.GetItemObject().HasType(ItemType.lzlx_24))
                {
                    currType = ItemType.lzlx_24;
                    indexToggle = 0;
                }
                else if (skillEquip.GetItemObject().HasType(ItemType.lzlx_25))
                {
                    currType = ItemType.lzlx_25;
                    indexToggle = 1;
                }
                // Same selection rule as OpenInit, applied before the page opens.
                currItemKey = skillEquip.Item;
            }
            Show();
        }
        public override void Show()
        {
            // With no type chosen yet, falls back to the first tab's type, which matches the
            // default indexToggle of 0.
            if (currType == ItemType.None)
            {
                currType = ItemType.lzlx_24;
            }
            base.Show();
            SkillInfo.AddListener();
        }
        public override void Hide()
        {
            base.Hide();
            ClearSkillToggles();
            SkillInfo.Dispose();
        }
        public override void UpdateDisplay()
        {
            base.UpdateDisplay();
            // With no key remembered, default to the character's first skill, which also sets the
            // type and the marked tab drawn below.
            if (currItemKey == null || currItemKey.Length <= 0)
            {
                // With no skills, the key stays empty and the list below comes out empty.
                if (DisplayedData.Skills.Count > 0)
                {
                    OpenInit(DisplayedData.Skills[0]);
                }
            }
            for (int i = 0; i < TypeToggles.Length; i++)
            {
                // Each tab needs at least three children. Child 1 shows on unmarked tabs and child
                // 2 on the marked one.
                TypeToggles[i].transform.GetChild(1).gameObject.SetActive(indexToggle != i);
                TypeToggles[i].transform.GetChild(2).gameObject.SetActive(indexToggle == i);
            }
            SkillInfo.SetCharacter(DisplayedData);

            List<PlayerInventoryItem> skillEquips = DisplayedData.Skills.FindAll(o => o.GetItemObject().HasType(currType));
            skillEquips.Find(o => o.Item.Equals(currItemKey));
            ClearSkillToggles();
            foreach (PlayerInventoryItem skillItem in skillEquips)
            {
                // Cells are pooled under the key "SkillToggle", the same key ClearSkillToggles
                // uses to return them.
                GameObject skillToggleObj = ObjectPool.GetInstance().GetObj("SkillToggle", SkillToggle);
                SkillToggle skillToggle = skillToggleObj.GetComponent<SkillToggle>();
                skillToggle.SetCharacter(DisplayedData);
                skillToggle.SetData(skillItem);
                // Joins the cells into the SkillsGp ToggleGroup, so turning one on turns the
                // others off.
                skillToggle.GetComponent<Toggle>().group = SkillsGp.GetComponent<ToggleGroup>();
                skillToggle.transform.SetParent(SkillsGp, false);
                skillToggles.Add(skillToggle);
                // These per-cell subscriptions go into Listeners, so the next ClearSkillToggles
                // disposes them with the cells.
                Listeners += skillToggle.GetComponent<EasyToggle>().AsRexListener().Subscribe(isOn =>
                {
                    skillToggle.CheckImg.gameObject.SetActive(isOn);
                    if (isOn)
                    {
                        // Remembers the key, not the cell, so the choice survives the next
                        // rebuild.
                        currItemKey = skillItem.Item;
                        UpdateInfo();
                    }
                });
            }
            UpdateInfo();
        }

        /// <summary>
        /// 更新招式详细信息
        /// </summary>
        private void UpdateInfo()
        {
            // Finds the item only if it matches both the current type and the remembered key. A
            // key from another type gives null.
            PlayerInventoryItem skillEquip = DisplayedData.Skills.FindAll(o => o.GetItemObject().HasType(currType)).Find(o => o.Item.Equals(currItemKey));

            if (skillEquip == null)
            {
                if (skillToggles.Count > 0 && skillToggles[0].DisplayedData.Item != null)
                {
                    // Falls back to the first cell and runs once more. The new key now matches a
                    // listed item, so the second pass takes the other branch.
                    skillToggles[0].GetComponent<Toggle>().isOn = true;
                    currItemKey = skillToggles[0].DisplayedData.Item;
                    UpdateInfo();
                    return;
                }
                else
                {
                    skillEquip = null;
                }
            }
            else
            {
                for (int i = 0; i < skillToggles.Count; i++)
                {
                    // Turns on only the matching cell that is still off, so a cell already on is
                    // not toggled again.
                    if (skillToggles[i].DisplayedData.Item.Equals(currItemKey) && !skillToggles[i].GetComponent<Toggle>().isOn)
                    {
                        skillToggles[i].GetComponent<Toggle>().isOn = true;
                        break;
                    }
                }
            }
            SkillInfo.SetData(skillEquip);
            SetRedPoint();
        }

        public override void SetRedPoint()
        {
            base.SetRedPoint();
            // Same role-based slot as SkillInfoChangePage.UpdateView: ROLE_INDEX_INTERVAL times
            // roleIndex, plus 15.
            var isHave = Get<DataManager>().redPointMgr.GetOpenPointStateByInt(GlobalData.Inst.ROLE_INDEX_INTERVAL * roleIndex + 15);
            UIHelper.SetBtnRedPoint(NewSkillBtn.GetComponent<RectTransform>(), isHave, new Vector2(-15, -15));

        }

        private void ClearSkillToggles()
        {
            // Walks the children backwards, disposing each cell and returning it to the pool.
            // DetachChildren then empties SkillsGp at once.
            for (int i = SkillsGp.childCount - 1; i >= 0; i--)
            {
                GameObject objCell = SkillsGp.GetChild(i).gameObject;
                objCell.GetComponent<SkillToggle>().Dispose();
                ObjectPool.GetInstance().RecycleObj(objCell, "SkillToggle");
            }
            SkillsGp.DetachChildren();
            skillToggles.Clear();

            // Disposing Listeners also drops the tab and button subscriptions. AddListener
            // restores them, so only the cells' subscriptions are gone.
            Listeners?.Dispose();
            AddListener();
        }

    }
}
