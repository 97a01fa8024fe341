/*
 * Shows the info pages of one character at a time, with one list for the player's own characters
 * and one for assist (Apc) characters. Tabs, pages under PageGp and sprites in BgPath are matched
 * by index: turning tab i on sets background i, and ShowPage shows page i and hides the rest.
 * Awake must run first, because it builds the tab, icon and page lists from the scene hierarchy.
 * AddListeners wires the tab toggles, list selection and data events, and Open picks the character
 * and the starting tab. Selecting a character or a CharacterUpdate event starts the UpdatePage
 * coroutine, which pushes the character into every page and sets the roleIndex that SetRedPoint
 * uses in its keys.
 */
using System.Collections;
using System.Collections.Generic;
using Melvitor.Rex;
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.ViewModels;
using ZalreRen.ClientHelper;
using ZalreRenPanel.RoleInfoPage;

namespace ZalreRenPanel
{
    public class RoleInfoPanel : BasePanel
    {
        public static string Name = "Panel_RoleInfo";

        public CharacterListToggle MyCharacterListToggle;
        public CharacterListToggle ApcCharacterListToggle;

        public Transform MyInfoBtnsGp;
        public Transform ApcInfoBtnsGp;
        public Transform PageGp;

        public Sprite[] BgPath;                   //切换背景图；
        public Image Bg;
        public Button Btn;

        public Toggle SettingBtn;

        private List<InfoPageBase> InfoPages;                //预先存储的信息界面

        private List<Toggle> MyInfoBtns;
        private List<Toggle> ApcInfoBtns;                     //助战信息界面只有两个按钮

        /// <summary>
        /// 按钮开启状态显示
        /// </summary>
        private List<CharacterToggle> myCharacters;
        private List<CharacterToggle> otherCharacters;
        /// <summary>
        /// Each tab's child 1 is its normal icon and child 2 its highlighted icon; the toggle
        /// handlers show one and hide the other.
        /// </summary>
        private List<GameObject> MyInfoBtnHIcons;
        private List<GameObject> MyInfoBtnIcons;
        private List<GameObject> ApcInfoBtnHIcons;
        private List<GameObject> ApcInfoBtnIcons;


        /// <summary>
        /// Index of the page ShowPage last showed; Close hides it and Open shows it again if it is
        /// hidden.
        /// </summary>
        int currPageIndex;
        /// <summary>
        /// Position of currCharacter in its own list, set by UpdatePage and used by SetRedPoint to
        /// build the red-point keys.
        /// </summary>
        int roleIndex;

        private PlayerCharacterItem currCharacter;

        protected override void Awake()
        {
            base.Awake();
            InfoPages = new List<InfoPageBase>();
            MyInfoBtns = new List<Toggle>();
            ApcInfoBtns = new List<Toggle>();
            MyInfoBtnHIcons = new List<GameObject>();
            MyInfoBtnIcons = new List<GameObject>();
            ApcInfoBtnIcons = new List<GameObject>();
            ApcInfoBtnHIcons = new List<GameObject>();

            for (int i = 0; i < MyInfoBtnsGp.childCount; i++)
            {
                MyInfoBtns.Add(MyInfoBtnsGp.GetChild(i).GetComponent<Toggle>());
            }
            // SettingBtn is appended after the group's children, so its tab index equals
            // MyInfoBtnsGp.childCount.
            MyInfoBtns.Add(SettingBtn);

            for (int i = 0; i < MyInfoBtnsGp.childCount; i++)
            {
                MyInfoBtnIcons.Add(MyInfoBtnsGp.GetChild(i).GetChild(1).gameObject);
                MyInfoBtnHIcons.Add(MyInfoBtnsGp.GetChild(i).GetChild(2).gameObject);

                // Highlighted icons start hidden; a tab's handler shows its highlighted icon when
                // that tab turns on.
                MyInfoBtnHIcons[i].SetActive(false);
            }
            // SettingBtn's icons sit at the same child positions as the group's tabs, so they stay
            // aligned with its tab index.
            MyInfoBtnIcons.Add(SettingBtn.transform.GetChild(1).gameObject);
            MyInfoBtnHIcons.Add(SettingBtn.transform.GetChild(2).gameObject);
            MyInfoBtnHIcons[MyInfoBtnHIcons.Count - 1].SetActive(false);

            for (int i = 0; i < ApcInfoBtnsGp.childCount; i++)
            {
                ApcInfoBtnIcons.Add(ApcInfoBtnsGp.GetChild(i).GetChild(1).gameObject);
                ApcInfoBtnHIcons.Add(ApcInfoBtnsGp.GetChild(i).GetChild(2).gameObject);

                ApcInfoBtnHIcons[i].SetActive(false);
            }

            for (int i = 0; i < ApcInfoBtnsGp.childCount; i++)
            {
                ApcInfoBtns.Add(ApcInfoBtnsGp.GetChild(i).GetComponent<Toggle>());
            }

            // Page order under PageGp fixes which tab shows which page, and GuideActCallback
            // relies on specific page types sitting at fixed positions.
            for (int i = 0; i < PageGp.childCount; i++)
            {
                InfoPages.Add(PageGp.GetChild(i).GetComponent<InfoPageBase>());
            }
        }

        public override void Open(OpenParam openParam = null)
        {
            // An explicit character wins; otherwise the main character from the data cache is
            // shown.
            if (openParam?.characterItem != null)
            {
                currCharacter = openParam.characterItem;
            }
            else
            {
                currCharacter = Data.dataCache.Data.Charater;
            }
            base.Open(openParam);
   
            // The character lists are refreshed before any tab turns on, because this may replace
            // currCharacter with the main character before a page is shown with it.
            UpdateCharacterToggle();
            if (openParam != null && openParam.index != 0 && openParam.index > 0) //面板的跳转操作
            {
                // Only a positive index jumps to a tab, clamped to the last one: with six tabs, an
                // index of 9 opens tab 5.
                var openPageIndex = openParam.index >= MyInfoBtns.Count ? MyInfoBtns.Count - 1 : openParam.index;
                MyInfoBtns[openPageIndex].isOn = true;
                Bg.sprite = BgPath[openPageIndex];
            }
            else
            {
                MyInfoBtns[0].isOn = true;
                Bg.sprite = BgPath[0];
            }
            // Close hides the page shown; a tab already on fires no change, so its page is shown here.
            if (!InfoPages[currPageIndex].gameObject.activeSelf) ShowPage(currPageIndex);

            // Tab 2 is visible only while Func_WuXing is open; SetRedPoint applies the same check
            // to that tab's red point.
            MyInfoBtns[2].gameObject.SetActive(Data.functionOpenMgr.GetOpenPointState(FunctionOpenType.Func_WuXing));
            Data.CheckAndGetAllItems(null);
            SetRedPoint();
        }

        public override void AddListeners()
        {
            base.AddListeners();
            Listeners += Rexes.CharacterUpdate.AsRexListener().Subscribe((_) =>
            {
                // The character is fetched again by its Info so that the panel holds the updated
                // object.
                currCharacter = Data.GetPlayerCharacter(currCharacter.Info);
                UpdateCharacterToggle();
                // The coroutine is started by its name string, so renaming UpdatePage would stop
                // these calls from finding it.
                StartCoroutine("UpdatePage");
            });

            Listeners += Btn.AsRexListener().Subscribe(_ =>
            {
                UIManager.Instance.Show("Panel_HelpManual");
            });

            for (int i = 0; i < MyInfoBtns.Count; i++)
            {
                var toggle = MyInfoBtns[i];
                var index = i;
                Listeners += toggle.AsRexListener().Subscribe(isOn =>
                {
                    // Icons switch on both on and off events, but the background and page change
                    // only on the on event.
                    MyInfoBtnHIcons[index].SetActive(isOn);
                    MyInfoBtnIcons[index].SetActive(!isOn);

                    if (!isOn) return;
                    Bg.sprite = BgPath[index];
                    ShowPage(index);
                    _touchPage = index;
                    for (var j = 0; j < MyInfoBtns.Count; j++)
                    {

                        // The selected tab becomes non-interactable and every other tab
                        // interactable, so the active tab cannot be clicked again.
                        MyInfoBtns[j].interactable = _touchPage != j;
                    }
                });
            }

            for (int i = 0; i < ApcInfoBtns.Count; i++)
            {
                var toggle = ApcInfoBtns[i];
                var index = i;
                Listeners += toggle.AsRexListener().Subscribe(isOn =>
                {
                    ApcInfoBtnHIcons[index].SetActive(isOn);
                    ApcInfoBtnIcons[index].SetActive(!isOn);

                    if (!isOn) return;
                    // Apc tabs share page and background indices with own tabs starting from 0, so
                    // Apc tab i shows page i; unlike own tabs, they do not change their
                    // interactable state.
                    Bg.sprite = BgPath[index];
                    ShowPage(index);
                });
            }

            MyCharacterListToggle.OnSelectCallback = (o) => { 
                currCharacter = o;
                StartCoroutine("UpdatePage");
                // Picking an own character shows the own tab group and hides the Apc group; the
                // Apc callback below does the reverse.
                MyInfoBtnsGp.parent.gameObject.SetActive(true);
                ApcInfoBtnsGp.parent.gameObject.SetActive(false);
                if(currPageIndex > MyInfoBtns.Count)
                {
                    MyInfoBtns[0].isOn = true;
                }
            };
            ApcCharacterListToggle.OnSelectCallback = (o) => {
                currCharacter = o;
                StartCoroutine("UpdatePage");
                MyInfoBtnsGp.parent.gameObject.SetActive(false);
                ApcInfoBtnsGp.parent.gameObject.SetActive(true);
                // If the open page has no Apc tab, for example page 3 with two Apc tabs, the view
                // switches to Apc tab 0.
                if (currPageIndex >= ApcInfoBtns.Count)
                {
                    ApcInfoBtns[0].isOn = true;
                }
            };

            // A red-point change refreshes the side tabs, both character lists and every page.
            Listeners += Rexes.RedPointChanged.AsRexListener().Subscribe((o) =>
            {
                SetRedPoint();
                MyCharacterListToggle.SetRedPoint();
                ApcCharacterListToggle.SetRedPoint();
                for (int j = 0; j < InfoPages.Count; j++)
                {
                    InfoPages[j].SetRedPoint();
                }
            });

        }
        protected override void GuideActCallback(GuideFunc guideFunc)
        {
            base.GuideActCallback(guideFunc);
            // Cases depend on fixed indices: page 1 is LvPageView, 2 EleAttrInfoPage, 3
            // SkillUpLvInfoPage and 4 SkillSettingPage. The show_jiaose and Clickianfu_shifu cases
            // always report completion; every other case reports it only when its component or
            // button was found and its action ran.
            switch (guideFunc)
            {
                case GuideFunc.show_jiaose://打开天生副职
                    MyInfoBtns[4].isOn = true;
                    Rexes.GuideFuncActComplete.Invoke(guideFunc);
                    break;

                case GuideFunc.click_equip_0://点击装备图标
                    var skillPanel = InfoPages[4].GetComponent<SkillSettingPage>();
                    if (skillPanel != null)
                    {
                        var infoEqupitem = skillPanel.EquipModel.infoEquipItems[0];
                        var itembutton = infoEqupitem.GetComponent<Button>();
                        if (itembutton != null)
                        {
                            itembutton.onClick.Invoke();
                            Rexes.GuideFuncActComplete.Invoke(guideFunc);
                        }
                    }
                    break;
                case GuideFunc.click_role_gongfa://点击右侧装备的技能图标
                    var skillPanelMenu = InfoPages[4].GetComponent<SkillSettingPage>();
                    if (skillPanelMenu != null)
                    {
                        var infoEqupitem = skillPanelMenu.EquipPage.EquipList.GetChild(0)?.GetComponent<Button>();
                        if (infoEqupitem != null)
                        {
                            infoEqupitem.onClick.Invoke();
                            Rexes.GuideFuncActComplete.Invoke(guideFunc);
                        }
                    }
                    break;
                case GuideFunc.Clickianfu_SkillSetting://提示的使用按钮
                    var skillPanel1 = InfoPages[4].GetComponent<SkillSettingPage>();
                    if (skillPanel1 != null)
                    {
                        var itembutton = skillPanel1.EquipPage.selectTip.useBtn;
                        if (itembutton != null)
                        {
                            itembutton.onClick.Invoke();
                            skillPanel1.EquipPage.Hide();
                            Rexes.GuideFuncActComplete.Invoke(guideFunc);
                        }
                    }
                    break;
                case GuideFunc.click_role_Newgongfa://打开技能秘籍界面
                    var skillPanel2 = InfoPages[4].GetComponent<SkillSettingPage>();
                    if (skillPanel2 != null && skillPanel2.DisplayedData != null)
                    {
                        // The skill at position 0 is opened in a view-only tip, and the first role
                        // skill toggle is turned on.
                        var jncj = skillPanel2.DisplayedData.UseSkills.Find(o => o.Pos == 0);
                        skillPanel2.RoleSkills[0].isOn = true;
                        UIManager.Instance.Show(SkillTip.Name, new OpenParam { item = jncj.EquipItem, characterItem = skillPanel2.DisplayedData, isLook = true });
                        Rexes.GuideFuncActComplete.Invoke(guideFunc);
                    }
                    break;
                case GuideFunc.click_secondpage://打开功法超雄界面
                    if (MyInfoBtns.Count > 2)
                    {
                        MyInfoBtns[2].isOn = true;
                        Rexes.GuideFuncActComplete.Invoke(guideFunc);
                    }
                    break;
                case GuideFunc.ClickLevelup://提示点击升修按钮
                    var btn = InfoPages[1].transform.GetComponent<LvPageView>()?.LvUpBtn;
                    if (btn != null)
                    {
                        btn.onClick.Invoke();
                        Rexes.GuideFuncActComplete.Invoke(guideFunc);
                    }
                    break;
                case GuideFunc.Click_linggen://打开五行属性界面
                    var Btn = InfoPages[2].transform.GetComponent<EleAttrInfoPage>()?.Btn;
                    if (Btn != null)
                    {
                        Btn.onClick.Invoke();
                        Rexes.GuideFuncActComplete.Invoke(guideFunc);
                    }
                    break;
                case GuideFunc.Clickianfu_shifu://切换到技能超级
                    MyInfoBtns[3].isOn = true;
                    Rexes.GuideFuncActComplete.Invoke(guideFunc);
                    break;
                case GuideFunc.Clickianfu_wuqisan://进入技能超级详情界面
                    var skillpowerUP = InfoPages[3].GetComponent<SkillUpLvInfoPage>();
                    if (skillpowerUP != null)
                    {
                        skillpowerUP.ScrollView.NewSkillBtn.onClick.Invoke();
                        Rexes.GuideFuncActComplete.Invoke(guideFunc);
                    }
                    break;
            }
        }

        //注入数据
        private void UpdateCharacterToggle()
        {
            // Both lists are reloaded each time, and the current character is selected in
            // whichever list holds it.
            MyCharacterListToggle.SetData(Data.GetMyPlayerList());
            ApcCharacterListToggle.SetData(Data.GetApcPlayerList());
            var suc = MyCharacterListToggle.SelectCharacter(currCharacter);
            var suc2 = ApcCharacterListToggle.SelectCharacter(currCharacter);
            MyCharacterListToggle.SetRedPoint();
            ApcCharacterListToggle.SetRedPoint();
            // When neither list holds the character, the main character is selected in the own
            // list instead.
            if (!suc && !suc2)
            {
                currCharacter = Data.dataCache.Data.Charater;
                MyCharacterListToggle.SelectCharacter(currCharacter);
            }
        }

        private IEnumerator UpdatePage()
        {
            // The first yield delays the work by one frame after the selection or update that
            // started it.
            yield return null;
            if(Data.GetMyPlayerList().IndexOf(currCharacter) >=0)
            {
                // A character in neither list gives roleIndex -1, since IndexOf returns -1 when
                // the item is absent.
                roleIndex = Data.GetMyPlayerList().IndexOf(currCharacter);
            }
            else
            {
                roleIndex = Data.GetApcPlayerList().IndexOf(currCharacter);
            }
            SetRedPoint();
            // Pages are filled one per frame: with five pages, page 4 receives its data four
            // frames after page 0.
            foreach (var page in InfoPages)
            {
                page.SetIndex(roleIndex);
                page.SetData(currCharacter);
                yield return null;
            }

        }

        private void ShowPage(int pageIndex)
        {
            // A pageIndex outside the page range hides every page and leaves currPageIndex
            // unchanged.
            for (int i = 0; i < InfoPages.Count; i++)
            {
                if (pageIndex == i)
                {
                    currPageIndex = i;
                    // Data is set before Show, so the page opens with currCharacter's current
                    // values.
                    InfoPages[i].SetData(currCharacter);
                    InfoPages[i].Show();
                }
                else
                {
                    InfoPages[i].Hide();
                }
            }
        }

        public override void Close()
        {
            // Only the current page needs hiding here, because ShowPage has already hidden the
            // others.
            InfoPages[currPageIndex].Hide();
            base.Close();
        }

        private void ShowSkill(PlayerInventoryItem skillEquip)
        {
            // The SkillInfoPage's position among the pages is used as its tab index, and the
            // switch happens only for own characters; an assist character leaves the view
            // unchanged.
            var skillInfoPage = InfoPages.Find(o => o is SkillInfoPage) as SkillInfoPage;

            if (Data.GetMyPlayerList().Contains(currCharacter))
            {
                MyInfoBtns[InfoPages.IndexOf(skillInfoPage)].isOn = true;
                skillInfoPage.Show(skillEquip);
            }
        }

        /// <summary>
        /// Stays -1 until an own tab first turns on.
        /// </summary>
        private int _touchPage = -1;

        //设置左侧按钮的小红点
        public void SetRedPoint()
        {
            // Each key is ROLE_INDEX_INTERVAL * roleIndex plus the red-point type, so every role
            // has its own block of keys; roleIndex 2 reads from 2 * ROLE_INDEX_INTERVAL onward.
            // Tabs 1 to 4 each check one type.
            if(MyInfoBtns.Count > 1)
            {
                bool _hasRedPoint = Data.redPointMgr.GetOpenPointStateByInt(GlobalData.Inst.ROLE_INDEX_INTERVAL * roleIndex + (int)RedPointType.ShuxingJingjie);
                UIHelper.SetBtnRedPoint(MyInfoBtns[1].GetComponent<RectTransform>(), _hasRedPoint, new Vector2(-15, -15));

                // Tab 2's red point also needs Func_WuXing open, matching the visibility Open sets
                // for that tab.
                _hasRedPoint = Data.redPointMgr.GetOpenPointStateByInt(GlobalData.Inst.ROLE_INDEX_INTERVAL * roleIndex + (int)RedPointType.ShuxingLinggen)
                    && Data.functionOpenMgr.GetOpenPointState(FunctionOpenType.Func_WuXing);
                UIHelper.SetBtnRedPoint(MyInfoBtns[2].GetComponent<RectTransform>(), _hasRedPoint, new Vector2(-15, -15));

                _hasRedPoint = Data.redPointMgr.GetOpenPointStateByInt(GlobalData.Inst.ROLE_INDEX_INTERVAL * roleIndex + (int)RedPointType.ShuxingGongfa);
                UIHelper.SetBtnRedPoint(MyInfoBtns[3].GetComponent<RectTransform>(), _hasRedPoint, new Vector2(-15, -15));

                _hasRedPoint = Data.redPointMgr.GetOpenPointStateByInt(GlobalData.Inst.ROLE_INDEX_INTERVAL * roleIndex + (int)RedPointType.RenwuXiuxi);
                UIHelper.SetBtnRedPoint(MyInfoBtns[4].GetComponent<RectTransform>(), _hasRedPoint, new Vector2(-15, -15));
            }
        }

    }
}
