/*
 * Fills a role's character info page from the PlayerCharacterItem passed to SetData. It shows base
 * attributes, five element values, name, birthplace, likes, description, destiny skill and level
 * title, and passes the same item to the skill and equipment sub-views. UpdateDisplay reads the
 * displayed item and the shared player data cache from DataManager, and closes the three popups on
 * each refresh. AddListener, which Show runs, wires the battle toggle, the popup buttons and the
 * skill click forwarding. The battle toggle sends join or leave requests and writes the server's
 * returned roster back into the cache.
 */
using System.Collections.Generic;
using System.Linq;
using Melvitor;
using Melvitor.Rex;
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen.ClientHelper;
using ZalreRen.Helpers;
using ZalreRen.Models;
using ZalreRen.Models.AttributeModel;
using ZalreRen.Models.BattleModels;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;

namespace ZalreRenPanel.RoleInfoPage
{
    public class InfoPage : InfoPageBase
    {
        public RoleShapeIconView RoleIcon;
        public Toggle IsOnFightToggle;

        public AttrInfoObj AttrInfo;
        public AttrInfoObj SubAttrInfo;
        public AttrInfoObj TraitAttrInfo;

        public Text NameTxt;
        public Text LvNameTxt;
        public Text DeTxt;
        public Button DeBtn;
        public Button DesBtn;
        public Button infoBtn;

        public RectTransform DescModel;
        public RectTransform InfoModel;
        public RectTransform LeftTip;
        public RectTransform AttrTip;

        public Transform DeGp;

        public Text SubInfoTxt1;
        public Text SubInfoTxt2;
        public Text SubInfoTxt3;

        /// <summary>
        /// Tracked destiny buttons; ClearDestinyInfo sends each one back to the object pool and
        /// empties this list.
        /// </summary>
        private List<DestinyInfoBtn> destinyInfoBtns = new List<DestinyInfoBtn>();

        /// <summary>
        /// SetEleAttr walks every slot and casts its index to ItemElementTypes, so slot i shows the
        /// element whose numeric value is i.
        /// </summary>
        public EleAttrObj[] eleAttrObjs=new EleAttrObj[5];

        public Toggle SkillToggle;
        public Toggle EquipToggle;

        public InfoSkillModel SkillModel;
        public InfoEquipModel EquipModel;

        public EquipPage EquipPage;

        public GameObject DestinyInfoBtn;

        /// <summary>
        /// Destiny skill id set by ShowDeSkill; the DeBtn handler broadcasts it so the left tip can
        /// load that skill's description.
        /// </summary>
        string DestinySkill;

        /// <summary>
        /// Set by the owner; receives the clicked skill slot's inventory item, which is null for an
        /// empty slot.
        /// </summary>
        public System.Action<PlayerInventoryItem> ClickSkillCallback;

        public InfoPageTips infoPageTips;

        /// <summary>
        /// Runs the query on every read and matches on TempDisplayData's character and level, so
        /// UpdateDisplay runs it twice; it yields null when no entry matches.
        /// </summary>
        private CharacterLvInfo LvInfo 
        {
            get
            {
                return Melvitor.DataStorage.GetObjects<CharacterLvInfo>().Where(o => o.Character != null && o.Character.Equals(TempDisplayData.Info) && o.Lv == TempDisplayData.Lv).FirstOrDefault();
            }
        }

        public override void UpdateDisplay()
        {
            base.UpdateDisplay();
            ShowAttr();
            ShowCharacterInfo();
            // The half-body icon gets true only when the shown character is the player's own main
            // character.
            RoleIcon.SetMode(ShapeIconViewType.Half, DisplayedData?.Info == Get<DataManager>().dataCache.Data.Charater.Info);
            RoleIcon.SetData(DisplayedData?.RoleShape);

            ShowDeSkill();
            UpdateFightToggle();
            SkillModel.SetData(DisplayedData);
            EquipModel.SetData(DisplayedData);
            EquipModel.SetRedPoint(roleIndex);

            // All three popups close on each refresh, so a tip opened for the previous character
            // is not left showing.
            DescModel.gameObject.SetActive(false);
            AttrTip.gameObject.SetActive(false);
            LeftTip.gameObject.SetActive(false);

            SetEleAttr();

            // The level title keeps its previous text when no level entry matches.
            if (LvInfo != null)
            {
                LvNameTxt.text = LvInfo.TypeName + LvInfo.Name;
            }
        }

        private void SetEleAttr()
        {
            // Light and Dark fall through with value and MaxAdd left at 0. For example, index 2
            // takes whichever element has value 2 and its value and max-add pair.
            for (int i = 0; i < eleAttrObjs.Length; i++)
            {
                var type = (ItemElementTypes)i;
                int value = 0;
                int MaxAdd = 0;
                switch (type)
                {
                    case ItemElementTypes.Gold:
                        value = DisplayedData.AllAttr.EleGold;
                        MaxAdd= DisplayedData.AllAttr.EleGoldMaxAdd;
                        break;
                    case ItemElementTypes.Wood:
                        value = DisplayedData.AllAttr.EleWood;
                        MaxAdd = DisplayedData.AllAttr.EleWoodMaxAdd;
                        break;
                    case ItemElementTypes.Water:
                        value = DisplayedData.AllAttr.EleWater;
                        MaxAdd = DisplayedData.AllAttr.EleWaterMaxAdd;
                        break;
                    case ItemElementTypes.Fire:
                        value = DisplayedData.AllAttr.EleFire;
                        MaxAdd = DisplayedData.AllAttr.EleFireMaxAdd;
                        break;
                    case ItemElementTypes.Earth:
                        value = DisplayedData.AllAttr.EleSoil;
                        MaxAdd = DisplayedData.AllAttr.EleSoilMaxAdd;
                        break;
                    case ItemElementTypes.Light:
                        break;
                    case ItemElementTypes.Dark:
                        break;
                }
                eleAttrObjs[i].SetData(new ElementItem() { Type = type, Value = value },MaxAdd);
            }
        }

        private void UpdateFightToggle()
        {
            // The toggle mirrors the cached roster: it is on when the character is in
            // OnBattleRoles, and its label is one of two fixed strings chosen by the same flag.
            bool fight = Get<DataManager>().dataCache.Data.OnBattleRoles.Contains(DisplayedData.Info);
            IsOnFightToggle.GetComponentInChildren<Text>().text = fight ? "休息" : "出战";
            IsOnFightToggle.isOn = fight;

            // The red point key is derived from the role index. For example, with an interval of
            // 10 and roleIndex 2, the key is 24.
            bool point = Get<DataManager>().redPointMgr.GetOpenPointStateByInt(GlobalData.Inst.ROLE_INDEX_INTERVAL * roleIndex + 4);
            UIHelper.SetBtnRedPoint(IsOnFightToggle.GetComponent<RectTransform>(), point, new Vector2(-15f, -15f));
        }

        protected override void AddListener()
        {
            base.AddListener();

            Listeners += IsOnFightToggle.AsRexListener().Subscribe(isOn =>
            {
                bool fight = Get<DataManager>().dataCache.Data.OnBattleRoles.Contains(DisplayedData.Info);
                // Only a toggle state that differs from the cached roster acts. UpdateFightToggle
                // sets isOn equal to the cache, so any event it raises falls through both
                // branches.
                if (isOn && !fight)
                {
                    //如果上阵变成了
                    UpdateFightToggle();
                    // UpdateFightToggle has already turned the toggle back off. It turns on only
                    // after the server reply updates the roster, and stays off when three roles
                    // are already deployed.
                    if (Get<DataManager>().dataCache.Data.OnBattleRoles.Count >= 3)
                    {
                        TipMgr.ShowMsg($"至多出战3人");
                        return;
                    }
                    Get<CoreModelSender>().SendActiveCharacterFight(new ActiveCharacterFight()
                    {
                        Character = DisplayedData.Info
                    }).OnResult(o =>
                    {
                        // The reply's Character list replaces the whole cached roster.
                        Get<DataManager>().dataCache.Data.OnBattleRoles = o.Character;

                        UpdateFightToggle();
                        // Only joining broadcasts AllCharacterUpdate, with false.
                        Rexes.AllCharacterUpdate.Invoke(false);
                    });
                }
                else if (!isOn && fight)
                {
                    // Turns the toggle back on first; leaving is refused when only one role
                    // remains deployed, so at least one always stays.
                    UpdateFightToggle();
                    //如果上阵变成了休息
                    if (Get<DataManager>().dataCache.Data.OnBattleRoles.Count <= 1)
                    {
                        TipMgr.ShowMsg($"至少出战1人");
                        return;
                    }
                    Get<CoreModelSender>().SendUnActiveCharacterFight(new UnActiveCharacterFight()
                    {
                        Character = DisplayedData.Info
                    }).OnResult(o =>
                    {
                        Get<DataManager>().dataCache.Data.OnBattleRoles = o.Character;

                        UpdateFightToggle();
                    });
                }
            });
            // Hides the skill view through its CanvasGroup rather than deactivating it, so it
            // stays active while invisible, with raycasts and interaction switched off.
            Listeners += SkillToggle.AsRexListener().Subscribe(isOn =>
            {
                SkillModel.CanvasGroup.alpha = isOn ? 1 : 0;
                SkillModel.CanvasGroup.interactable = isOn;
                SkillModel.CanvasGroup.blocksRaycasts = isOn;
            });

            Listeners += infoBtn.AsRexListener().Subscribe(_ =>
            {
                infoPageTips.Open(DisplayedData);
            });
            Listeners += DesBtn.AsRexListener().Subscribe(_ => {
                DescModel.gameObject.SetActive(true);
            });
            Listeners += DeBtn.AsRexListener().Subscribe(_ => {
                // Broadcasts the current destiny skill id; this page's own UpdateInfoLeftTips
                // subscription receives it and fills the tip text through ShowLeftTipInfo.
                Rexes.UpdateInfoLeftTips.Invoke(DestinySkill);
                LeftTip.gameObject.SetActive(true);
            });
            // Each popup closes through the first Button found among its children.
            Listeners += DescModel.GetComponentInChildren<Button>().AsRexListener().Subscribe(_=> {
                DescModel.gameObject.SetActive(false);
            });
            Listeners += LeftTip.GetComponentInChildren<Button>().AsRexListener().Subscribe(_ => {
                LeftTip.gameObject.SetActive(false);
            });
            Listeners += AttrTip.GetComponentInChildren<Button>().AsRexListener().Subscribe(_ => {
                AttrTip.gameObject.SetActive(false);
            });

            SkillModel.ClickCallback = (o) =>
            {
                ClickSkillCallback?.Invoke(o);
            };

            // Paired with RemoveListeners in Hide; Show calls AddListener on every showing, so
            // each Show adds one set of tip listeners.
            infoPageTips.AddListeners();

            Listeners += Rexes.UpdateInfoLeftTips.AsRexListener().Subscribe(o =>
            {
                ShowLeftTipInfo(o.Arg1);
            });
        }

        public override void SetRedPoint()
        {
            base.SetRedPoint();
            // Refreshes the equipment red point for this page's roleIndex.
            EquipModel.SetRedPoint(roleIndex);
        }

        public override void Show()
        {
            base.Show();
            // Runs after base.Show, which has already re-applied any stored data; it then resets
            // the icon to half mode with false and hides InfoModel.
            RoleIcon.SetMode(ShapeIconViewType.Half, false);
            InfoModel.gameObject.SetActive(false);
        }
        void ShowAttr()
        {
            AttrInfoParam info = new AttrInfoParam();
            // A missing base or added attribute set becomes a fresh AllAttrValue, so the nodes
            // read its values instead of dereferencing null.
            var data = DisplayedData.BaseAttr ?? new AllAttrValue();
            var addData = DisplayedData.AddAttr ?? new AllAttrValue();
            info.Title = "基础";
            info.isInfoAttr = true;
            // Four nodes in fixed order: Hp, Atk, Def, Speed, each pairing a base value with its
            // added value.
            info.nodes = new List<AttrNode>()
            {
                new AttrNode()
                {
                    type=AttrTypes.Hp,
                    Value=data.Hp,
                    AddValue=addData.Hp,
                },
                new AttrNode()
                {
                    type=AttrTypes.Atk,
                    Value=data.Atk,
                    AddValue=addData.Atk,
                },
                new AttrNode()
                {
                    type=AttrTypes.Def,
                    Value=data.Def,
                    AddValue=addData.Def,
                },
                new AttrNode()
                {
                    type=AttrTypes.Speed,
                    Value=data.Speed,
                    AddValue=addData.Speed,
                },
            };
            AttrInfo.SetData(info);
        }

        void ShowCharacterInfo()
        {
            ZalreRen.Models.CoreModels.CharacterInfo info = DisplayedData.GetInfoObject();
            // A null dynamic attribute becomes an empty one, so the description line reads its
            // Desc instead of failing.
            CharacterDynamicAttr dynamicInfo = getDynamicAttr() ?? new CharacterDynamicAttr();
            PlayerData playerData = Get<DataManager>().dataCache.Data;
            // The player's own character shows the player's name; any other character shows the
            // configured base name.
            NameTxt.text = DisplayedData.Info.Equals(playerData.Charater.Info) ? playerData.PlayerName : info.BaseInfo.Name;
            SubInfoTxt1.text = "出生地: " + info.BaseInfo.BirthPlace;
            SubInfoTxt2.text = "喜好: " + getLikes();
            DescModel.GetComponentInChildren<Text>().text = dynamicInfo.Desc;
            // Turns the literal backslash-n pairs stored in the description into real line breaks;
            // ShowLeftTipInfo does the same for skill text.
            DescModel.GetComponentInChildren<Text>().text = DescModel.GetComponentInChildren<Text>().text.Replace("\\n", "\n");
        }

        void ShowLeftTipInfo(string destinySkill)
        {
            // The id arrives through the UpdateInfoLeftTips event, normally DestinySkill sent by
            // DeBtn.
            SkillInfo skillInfo = Melvitor.DataStorage.GetObject<SkillInfo>(destinySkill);
            LeftTip.GetComponentInChildren<Text>().text = skillInfo.Desc;
            LeftTip.GetComponentInChildren<Text>().text = LeftTip.GetComponentInChildren<Text>().text.Replace("\\n", "\n");
        }

        void ShowDeSkill() {

            ClearDestinyInfo();
            // Each id overwrites DestinySkill and DeTxt, so after the loop they hold the last id
            // and its name; with an empty list both keep their earlier values.
            foreach (string skillInfoId in DisplayedData.DestinySkill) {

                SkillInfo info = Melvitor.DataStorage.GetObject<SkillInfo>(skillInfoId);
                DestinySkill = skillInfoId;
                DeTxt.text = info.Name;
            }

        }

        void ClearDestinyInfo()
        {
            if(destinyInfoBtns == null)
            {
                destinyInfoBtns = new List<DestinyInfoBtn>();
            }
            // Recycles every tracked button to the pool under the "DestinyInfoBtn" key.
            for (int i = destinyInfoBtns.Count - 1; i >= 0; i--)
            {
                DestinyInfoBtn dib = destinyInfoBtns[i];
                ObjectPool.GetInstance().RecycleObj(dib.gameObject, "DestinyInfoBtn");
            }
            // Detaches every child of DeGp, not only the recycled buttons, then empties the
            // tracking list.
            DeGp.DetachChildren();
            destinyInfoBtns.Clear();
        }

        /// <summary>
        /// Returns null for any other type of extra info; the caller then falls back to an empty
        /// attribute set, and getLikes returns an empty string.
        /// </summary>
        private CharacterDynamicAttr getDynamicAttr()
        {
            var BaseInfo = DisplayedData.GetInfoObject().BaseInfo;
            var ExInfo = DisplayedData.GetInfoObject().ExInfo;
            // A main player takes the first DynamicAttr entry, or an empty one when there is none.
            // An NPC's attributes are chosen by the cached CurrentAP, and a partner's by the
            // character's Lv.
            switch (ExInfo)
            {
                case MainPlayerExInfo player:
                    return BaseInfo.DynamicAttr.Count <= 0 ? new CharacterDynamicAttr() : BaseInfo.DynamicAttr[0];
                case NpcCharacterExInfo npc:
                    var ap = Get<DataManager>().dataCache.Data.CurrentAP;
                    return npc.GetCurrCharacterDynamicAttr(BaseInfo,ap);
                case PartnerCharacterExInfo partner:
                    int lv = DisplayedData.Lv;
                    return partner.GetCurrCharacterDynamicAttr(BaseInfo,lv);
            }
            return null;
        }

        private string getLikes()
        {
            // Calls getDynamicAttr again rather than reusing ShowCharacterInfo's result. Each type
            // name is followed by one space, so two likes A and B give "A B " with a trailing
            // space.
            var likes = getDynamicAttr()?.Likes;
            string str = "";
            if (likes == null) return str;
            foreach (var item in likes)
            {
                str += (EnumDataHelper.GetDataByEnumValue<InventoryItemTypeInfo>(item).Name + " ");
            }
            return str;
        }

        public override void Hide()
        {
            base.Hide();
            // Removes the tips listeners that AddListener added; base.Hide has already disposed
            // the other subscriptions.
            infoPageTips.RemoveListeners();
        }
    }
}
