/*
 * Role page for the five-element attributes. On each refresh it passes the character to the tip
 * and clears any old tip, then restarts a coroutine that rebuilds the skill rows from pooled
 * items. It also fills the five element widgets with value and max-add pairs and hands the
 * character to the selection bag. Skill rows raise the static ShowSkillItemTip action, which this
 * page forwards to Tip. Btn opens the bag and clears this role's red point; the same key drives
 * the badge drawn by SetRedPoint.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Melvitor;
using Melvitor.Rex;
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen.ClientHelper;
using ZalreRen.Helpers;
using ZalreRen.Models;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.RefineEffectModel;
namespace ZalreRenPanel.RoleInfoPage
{
    /// <summary>
    /// 五行秘药
    /// </summary>
    public class EleAttrInfoPage : InfoPageBase
    {
        /// <summary>
        /// 说明文本
        /// </summary>
        public Text DescTxt;

        /// <summary>
        /// 技能tran
        /// </summary>
        public RectTransform EleAttrSkillTransform;

        /// <summary>
        /// Prefab fetched from the object pool under the EleAttrInfoSkillItem key, one per skill
        /// row.
        /// </summary>
        public GameObject EleAttrInfoSkillItem;

        /// <summary>
        /// 属性
        /// </summary>
        public EleAttrObj[] eleAttrObjs = new EleAttrObj[5];
        /// <summary>
        /// Rows added by the current ShowSkill run; ClearSkill empties this list along with the
        /// pooled children.
        /// </summary>
        private List<EleAttrInfoSkillItem> eleAttrInfoSkillItems = new List<EleAttrInfoSkillItem>();
        /// <summary>
        /// Handle to the running ShowSkill coroutine, kept so that a new refresh can stop it.
        /// </summary>
        private Coroutine showSkillCoroutine;

        public EleTipGpObj Tip;

        /// <summary>
        /// Static, so a skill row can raise it without a reference to the page. Each page that
        /// subscribed in AddListener receives it.
        /// </summary>
        public static RexAction<EleAttrInfoSkillItem> ShowSkillItemTip = new RexAction<EleAttrInfoSkillItem>(new RexTree(), "ShowSkillItemTip");

        /// <summary>
        /// 背包按钮
        /// </summary>
        public Button Btn;

        /// <summary>
        /// Selection bag opened by Btn. Each UpdateDisplay also refreshes it with the same
        /// character and role index.
        /// </summary>
        public EleAttrSelectBag Bag;

        // 技能tips
        public ElesSkillTips elesSkillTips;

        protected override void AddListener()
        {
            base.AddListener();

            Listeners += ShowSkillItemTip.AsRexListener().Subscribe((o) =>
            {
                this.OnShowTip(o.Arg1);
            });

            // 按钮开启面板
            Listeners += Btn.AsRexListener()
            .Subscribe((_) =>
            {
                // Opens the bag with the current character, then gives it the role index.
                Bag.ShowTween(new CommonSelectBagNode<AttrPotionEffectExInfo>()
                {
                    characterItem = DisplayedData
                });
                Bag.SetRoleIndex(roleIndex);

                // The red point key is GlobalData.Inst.ROLE_INDEX_INTERVAL * roleIndex + 13, which
                // gives each role its own key; for roleIndex 2 it is twice the interval plus 13.
                // The clear request is sent only while the point is on.
                if (Get<DataManager>().redPointMgr.GetOpenPointStateByInt(GlobalData.Inst.ROLE_INDEX_INTERVAL * roleIndex + 13))
                {
                    Get<DataManager>().redPointMgr.SendClearRedPointState(GlobalData.Inst.ROLE_INDEX_INTERVAL * roleIndex + 13);
                }
            });
        }

        public override void Show()
        {
            base.Show();
            // The bag starts hidden each time the page is shown and appears only through Btn.
            Bag.gameObject.SetActive(false);
        }

        public override void Hide()
        {
            base.Hide();
        }

        public override void SetRedPoint()
        {
            base.SetRedPoint();
            var isOpen = Get<DataManager>().redPointMgr.GetOpenPointStateByInt(GlobalData.Inst.ROLE_INDEX_INTERVAL * roleIndex + 13);
            // Shows or hides the badge on Btn using the same key that the Btn click clears.
            UIHelper.SetBtnRedPoint(Btn.GetComponent<RectTransform>(), isOpen, new Vector2(-15f, -15f));
        }

        public override void UpdateDisplay()
        {
            base.UpdateDisplay();
            // Passing null to Tip.SetData drops any skill tip left from a previous refresh.
            Tip.SetCharacterItem(DisplayedData);
            Tip.SetData(null);

            // Stopping the old run first keeps two runs from adding rows to the same container at
            // once.
            if (showSkillCoroutine != null) StopCoroutine(showSkillCoroutine);
            showSkillCoroutine = StartCoroutine(ShowSkill());

            SetRedPoint();

            // 显示需要的五行属性
            for (int index = 0; index < eleAttrObjs.Length; index++)
            {
                // The loop index is cast to ItemElementTypes, so slot i shows the element whose
                // enum value is i. An index that matches no case leaves value and maxValue at 0.
                ItemElementTypes type = (ItemElementTypes)index;
                int value = 0, maxValue = 0;
                switch (type)
                {
                    case ItemElementTypes.Gold:
                        value = DisplayedData.AllAttr.EleGold;
                        maxValue = DisplayedData.AllAttr.EleGoldMaxAdd;
                        break;
                    case ItemElementTypes.Wood:
                        value = DisplayedData.AllAttr.EleWood;
                        maxValue = DisplayedData.AllAttr.EleWoodMaxAdd;
                        break;
                    case ItemElementTypes.Water:
                        value = DisplayedData.AllAttr.EleWater;
                        maxValue = DisplayedData.AllAttr.EleWaterMaxAdd;
                        break;
                    case ItemElementTypes.Fire:
                        value = DisplayedData.AllAttr.EleFire;
                        maxValue = DisplayedData.AllAttr.EleFireMaxAdd;
                        break;
                    case ItemElementTypes.Soil:
                        value = DisplayedData.AllAttr.EleSoil;
                        maxValue = DisplayedData.AllAttr.EleSoilMaxAdd;
                        break;
                    default:
                        break;
                }

                // Each widget gets the element's current value and its max-add amount; the last
                // two arguments are 0 and false for every slot.
                eleAttrObjs[index].SetData(new ElementItem()
                {
                    Type = type,
                    Value = value,
                }, maxValue, 0f, false);
            }

            // The bag receives its data here as well as when it is opened, so it stays in step
            // with the page's character.
            Bag.SetData(new CommonSelectBagNode<AttrPotionEffectExInfo>()
            {
                characterItem = DisplayedData
            });
            Bag.SetRoleIndex(roleIndex);
        }

        private void OnShowTip(EleAttrInfoSkillItem infoItem)
        {
            Tip.SetData(infoItem);
        }

        /// <summary>
        /// Returns the old rows to the pool, then builds one row per skill id in the character's
        /// base info. Each id is looked up in DataStorage, and rows are numbered from 1 in list
        /// order.
        /// </summary>
        IEnumerator ShowSkill()
        {
            ClearSkill();
            List<string> eleAttrSkills = DisplayedData.GetInfoObject().BaseInfo.EleAttrSkills;
            int itemIndex = 1;
            foreach (var item in eleAttrSkills)
            {
                var skillItem = ObjectPool.GetInstance().GetObj(nameof(EleAttrInfoSkillItem), EleAttrInfoSkillItem).GetComponent<EleAttrInfoSkillItem>();

                var currEleSkill = DataStorage.GetObject<CharacterEleAttrSkillInfo>(item);
                skillItem.SetCharacterItem(DisplayedData);
                skillItem.SetItemIndex(itemIndex);
                skillItem.SetData(currEleSkill);

                // Passing false for worldPositionStays keeps the row's local layout under the
                // container rather than its old world position.
                skillItem.transform.SetParent(EleAttrSkillTransform, false);
                eleAttrInfoSkillItems.Add(skillItem);
                ++itemIndex;
                // Yields after each row so a long skill list is spread over frames. A new run
                // stops the previous one before it starts.
                yield return null;
            }

        }

        private void ClearSkill()
        {
            // Walks from the last child down, so a child leaving the container during recycling
            // cannot shift the indexes still to be visited.
            for (int index = EleAttrSkillTransform.childCount - 1; index >= 0; --index)
            {
                ObjectPool.GetInstance().RecycleObj(EleAttrSkillTransform.GetChild(index).gameObject, nameof(EleAttrInfoSkillItem));
            }

            eleAttrInfoSkillItems.Clear();
        }
    }
}
