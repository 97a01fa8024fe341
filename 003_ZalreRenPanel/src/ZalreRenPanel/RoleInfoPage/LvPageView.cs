/*
 * Shows one character's level page: an experience bar for the selected level, a row of tier
 * buttons, special-breakthrough details and the level-up button. SetData, Show and the tier
 * buttons all set selectedLv, and each path ends in UpdateDisplay. UpdateDisplay disposes and
 * rebuilds every subscription on each pass, because the tier buttons' labels and click targets
 * depend on the character's current level. LvInfo and LvInfoList query DataStorage again on every
 * access, so they always reflect the current TempDisplayData and selectedLv. Level-up and
 * experience events from Rexes refresh the page while it stays active.
 */
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using Melvitor.Collections;
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen;
using ZalreRen.ClientHelper;
using ZalreRen.Models.BattleModels;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;

namespace ZalreRenPanel.RoleInfoPage
{
    public class LvPageView : InfoPageBase
    {
        #region Unity Inspector Members

        public Slider ExpSlider;

        public Button LeftBtn;

        public Button RightBtn;


        public GameObject RightBtnPar;

        public GameObject BreakInfo; //首个特殊突破

        public Text LvNameTxt;

        public Text DestinyTxt;

        public Button BreakSkillBtn;

        public ItemView AttrMaterial; //突破飞升属性材料

        public Text LvUpTip;

        public Button LvUpBtn;

        public GameObject LvUpBtnFightTip;

        public Button LvUpTipBtn;

        public Button ReBtn;

        public ExpSelectBag Bag;

        public AttributeTips attributeTips;

        public Button attributebtn;


        public Animator Eff;

        public Transform LvBtnGp;

        public Sprite UpBtnSpr;
        public Sprite BreakBtnSpr;

        #endregion

        /// <summary>
        /// The level being viewed. It can be below the character's real level when a finished tier
        /// is picked, but it is never above it.
        /// </summary>
        private int selectedLv;


        /// <summary>
        /// The data row for the displayed character at selectedLv, or null when no row matches.
        /// UpdateDisplay and ShowLvUp stop early on null.
        /// </summary>
        private CharacterLvInfo LvInfo => Melvitor.DataStorage.GetObjects<CharacterLvInfo>().Where(o => o.Character != null && o.Character.Equals(TempDisplayData.Info) && o.Lv == selectedLv).FirstOrDefault();

        /// <summary>
        /// Keeps only the first level of each tier, where Lv % Sub.Count == 1. With Sub.Count 10 it
        /// keeps levels 1, 11, 21 and so on, one per tier button.
        /// </summary>
        private List<CharacterLvInfo> LvInfoList => Melvitor.DataStorage.GetObjects<CharacterLvInfo>().Where(o => o.Character != null && o.Character.Equals(TempDisplayData.Info) && o.Lv % GameConfigInfo.Default.LvNameInfo.Sub.Count == 1).ToList();

        public void SetExpUI(ExpChanged expChanged)
        {
            ExpSlider.minValue = 0;
            ExpSlider.maxValue = LvInfo.LvExp;
            // A level already passed shows a full bar. Only the character's current level shows
            // its real progress.
            var value = LvInfo.Lv == TempDisplayData.Lv ? TempDisplayData.LvExp : LvInfo.LvExp;
            ExpSlider.value = value;
            ExpSlider.GetComponentInChildren<Text>().text = $"{value}/{LvInfo.LvExp}";
        }


        public override void UpdateDisplay()
        {
            base.UpdateDisplay();

            // True when the selected level has already been passed. In that case the page shows
            // breakthrough info instead of the level-up controls.
            var isShowUp = TempDisplayData.Lv > selectedLv;

            if (LvInfo == null)
            {
                return;
            }

            // Enough experience is banked to level up at the selected level.
            var isShowLvUpRedPoint = TempDisplayData.LvExp >= LvInfo.LvExp;


            // Subscriptions are rebuilt on each refresh, so old tier-button handlers holding stale
            // level data don't fire twice.
            Listeners?.Dispose();
            AddListener();

            attributeTips.gameObject.SetActive(false);

            // The bag toggle is hidden when the displayed character is the player's own character.
            RightBtnPar.gameObject.SetActive(TempDisplayData.Info != Get<DataManager>().dataCache.Data.Charater.Info);
            BreakInfo.SetActive(isShowUp && LvInfo.IsSpecBreak && LvInfo.AttrMaterials.Count > 0);
            LvUpBtn.gameObject.SetActive(!isShowUp);
            // This red point is overwritten by SetRedPoint at the end of this method, which runs
            // later and uses the RoleLvUpEvent state.
            UIHelper.SetBtnRedPoint(LvUpBtn.GetComponent<RectTransform>(), !isShowUp & isShowLvUpRedPoint, new Vector2(-40f, -45f));
            // The first-fight hint shows only at level 1, with enough experience, and when the bag
            // toggle is not active.
            LvUpBtnFightTip.SetActive(!isShowUp && TempDisplayData.Lv == 1 && isShowLvUpRedPoint && !RightBtnPar.gameObject.activeInHierarchy);
            LvUpTip.gameObject.SetActive(!isShowUp);
            ReBtn.gameObject.SetActive(isShowUp && LvInfo.IsSpecBreak && LvInfo.AttrMaterials.Count > 0);

            ExpSlider.minValue = 0;
            ExpSlider.maxValue = LvInfo.LvExp;
            var value = LvInfo.Lv == TempDisplayData.Lv ? TempDisplayData.LvExp : LvInfo.LvExp;
            ExpSlider.value = value;
            ExpSlider.GetComponentInChildren<Text>().text = $"{value}/{LvInfo.LvExp}";

            LvNameTxt.text = LvInfo.TypeName + LvInfo.Name;
            // Maps the level to a tier index for the animator. With Sub.Count 10, level 19 gives 2
            // and level 20 gives 3.
            Eff.SetInteger("Lv", selectedLv / GameConfigInfo.Default.LvNameInfo.Sub.Count + 1);

            Bag.UpdateDisplay();
            Bag.SetRoleIndex(roleIndex);

            LvUpBtn.GetComponent<Image>().sprite = LvInfo.IsSpecBreak ? BreakBtnSpr : UpBtnSpr;
            LvUpBtn.GetComponent<Image>().SetNativeSize();

            // activeInHierarchy reflects the SetActive call above, but it is also false when a
            // parent is inactive, which skips this block.
            if (BreakInfo.activeInHierarchy)
            {
                //只获取首个特殊突破
                var item = TempDisplayData.LvSpecBreakItem.Find(o => o.Lv == selectedLv);
                if (item != null)
                {
                    BreakSkillBtn.gameObject.SetActive(true);
                    AttrMaterial.gameObject.SetActive(true);
                    DestinyTxt.text = item.GetBreakSkillObject() != null ? item.GetBreakSkillObject().Name : "";
                    // Shows a single unit of the attribute material.
                    AttrMaterial.SetData(new ItemVO(new PlayerInventoryItem { Count = 1, Item = item.AttrMaterial }));
                }
                else
                {
                    BreakSkillBtn.gameObject.SetActive(false);
                    AttrMaterial.gameObject.SetActive(false);
                }
            }


            // Runs last so the red-point states from the red point manager win over the ones set
            // above.
            SetRedPoint();
        }


        protected override void AddListener()
        {
            base.AddListener();
            Listeners += LeftBtn.AsRexListener().Subscribe(_ => { });
            Listeners += attributebtn.AsRexListener().Subscribe(_ => { attributeTips.gameObject.SetActive(false); });
            Listeners += RightBtn.AsRexListener().Subscribe(_ =>
            {
                Bag.ShowTween(TempDisplayData);
                Bag.SetRoleIndex(roleIndex);
                // Each red-point id is offset by role, so ROLE_INDEX_INTERVAL * roleIndex keeps
                // the roles apart. With an interval of 100 and roleIndex 2 the id is 200 plus the
                // event value.
                var isShowUpRedPoint = Get<DataManager>().redPointMgr.GetOpenPointStateByInt((GlobalData.Inst.ROLE_INDEX_INTERVAL * roleIndex + (int)RedPointId.RoleLvUnlockMatGEvent));
                // Opening the bag clears the unlock-material red point for this role, and does so
                // only when it is set.
                if (isShowUpRedPoint) Get<DataManager>().redPointMgr.SendClearRedPointState((GlobalData.Inst.ROLE_INDEX_INTERVAL * roleIndex + (int)RedPointId.RoleLvUnlockMatGEvent));
            });
            Listeners += LvUpBtn.AsRexListener().Subscribe(_ => { ShowLvUp(); });
            Listeners += LvUpTipBtn.AsRexListener().Subscribe(_ => { ShowLvUpTip(); });
            Listeners += Rexes.CharacterLvUp.AsRexListener().Subscribe(o =>
            {
                // Ignores level-ups of other characters.
                if (TempDisplayData != null && TempDisplayData.Info.Equals(o))
                {
                    Eff.SetTrigger("BreakSuccess");
                    // The refresh waits 2 seconds so the BreakSuccess animation plays first.
                    // TempDisplayData is read again when the delay ends; a page hidden meanwhile
                    // only keeps it, as SetData does, and shows it at its next Show.
                    DOVirtual.DelayedCall(2f, () =>
                    {
                        // A page hidden during the delay skips the refresh.
                        if (!gameObject.activeInHierarchy) return;
                        SetLv(TempDisplayData.Lv);
                        attributeTips.SetAttributeData(TempDisplayData);
                    });
                }
            });
            Listeners += Rexes.CharacterExpChanged.AsRexListener().Subscribe(o =>
            {
                // Only experience changes for the displayed character update the bar.
                if (TempDisplayData != null && TempDisplayData.Info.Equals(o.RoleId))
                {
                    SetExpUI(o);
                }
            });
            Listeners += BreakSkillBtn.GetComponent<Button>().AsRexListener().Subscribe(_ =>
            {
                var item = TempDisplayData.LvSpecBreakItem.Find(o => o.Lv == selectedLv);
                if (item != null)
                {
                    UIManager.Instance.Show(SkillTip.Name,
                     new OpenParam { skillInfo = Melvitor.DataStorage.GetObject<SkillInfo>(item.BreakSkill), characterItem = TempDisplayData });
                }
            });
            // The buttons are filled in reverse. Child 0 gets the last entry of LvInfoList, so the
            // highest tier comes first. Children beyond the list's length are left as they are.
            var childCount = LvBtnGp.childCount;
            var LvInfoList2 = LvInfoList;
            for (int i = 0; i < childCount; i++)
            {
                var num = LvInfoList2.Count - 1 - i;
                if (num >= 0)
                {
                    var lvInfo = LvInfoList2[num];
                    LvBtnGp.GetChild(i).GetComponentInChildren<Text>().text = lvInfo.TypeName;
                    // Looks for a special breakthrough at the tier's last level. With Sub.Count
                    // 10, the tier starting at 11 checks level 20.
                    var item = TempDisplayData.LvSpecBreakItem.Find(o => o.Lv == (lvInfo.Lv + GameConfigInfo.Default.LvNameInfo.Sub.Count - 1));
                    LvBtnGp.GetChild(i).GetChild(1).gameObject.SetActive(item != null);
                    // Tiers the character hasn't reached get a blank label and no click handler.
                    if (TempDisplayData.Lv < lvInfo.Lv)
                    {
                        LvBtnGp.GetChild(i).GetComponentInChildren<Text>().text = "";
                    }
                    else
                    {
                        LvBtnGp.GetChild(i).GetComponent<Image>().color = Color.white;
                        Listeners += LvBtnGp.GetChild(i).GetComponent<Button>().AsRexListener().Subscribe(_ =>
                        {
                            //判断是否解锁
                            //未解锁跳最大解锁页面
                            if (TempDisplayData.Lv >= (lvInfo.Lv + GameConfigInfo.Default.LvNameInfo.Sub.Count - 1))
                            {
                                SetLv(lvInfo.Lv + GameConfigInfo.Default.LvNameInfo.Sub.Count - 1);
                            }
                            else
                            {
                                SetLv(TempDisplayData.Lv);
                            }
                        });
                    }
                }
            }
        }



        /// <summary>
        /// The single entry point for changing the viewed level, since it always refreshes the
        /// page.
        /// </summary>
        public virtual void SetLv(int lv)
        {
            selectedLv = lv;
            UpdateDisplay();
        }

        public override void SetRedPoint()
        {
            base.SetRedPoint();
            var isShowUpRedPoint = Get<DataManager>().redPointMgr.GetOpenPointStateByInt((GlobalData.Inst.ROLE_INDEX_INTERVAL * roleIndex + (int)RedPointId.RoleLvUpEvent));

            UIHelper.SetBtnRedPoint(LvUpBtn.GetComponent<RectTransform>(), isShowUpRedPoint, new Vector2(-40f, -45f));
            isShowUpRedPoint = Get<DataManager>().redPointMgr.GetOpenPointStateByInt((GlobalData.Inst.ROLE_INDEX_INTERVAL * roleIndex + (int)RedPointId.RoleLvUnlockMatGEvent));
            // The bag toggle's red point is suppressed for the player's own character, matching
            // its hidden state in UpdateDisplay.
            UIHelper.SetBtnRedPoint(RightBtn.GetComponent<RectTransform>(), isShowUpRedPoint && TempDisplayData.Info != Get<DataManager>().dataCache.Data.Charater.Info, new Vector2(0f, -4f));
        }

        public override void Show()
        {
            gameObject.SetActive(true);
            // Restarts the effect animation before the level is selected, so the animator gets the
            // "Lv" value only after the reset.
            Eff.SetTrigger("Reset");
            SetLv(TempDisplayData.Lv);
            // The experience bag starts closed each time the page is shown. It opens only through
            // RightBtn.
            Bag.gameObject.SetActive(false);
        }

        public override void Hide()
        {
            base.Hide();
        }

        private void ShowLvUp()
        {
            if (LvInfo == null)
            {
                return;
            }
            // Enough experience opens the level-up panel. Otherwise the same tip as LvUpTipBtn is
            // shown.
            if (TempDisplayData.LvExp >= LvInfo.LvExp)
            {
                UIManager.Instance.Show(RoleLvUpPanel.Name,
                    new OpenParam { characterItem = TempDisplayData, roleIndex = roleIndex });
            }
            else
            {
                ShowLvUpTip();
            }
        }

        private void ShowLvUpTip()
        {
            UIManager.Instance.Show(RoleLvUpTipPanel.Name,
                new OpenParam { characterItem = TempDisplayData });
        }

        public override void SetData(PlayerCharacterItem TempDisplayData)
        {
            if (TempDisplayData != null)
            {
                // Sets the viewed level to the character's current level before the base class
                // stores the data. A null leaves the previous selection.
                selectedLv = TempDisplayData.Lv;
            }
            base.SetData(TempDisplayData);
        }
        
    }
}
