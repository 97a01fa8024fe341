/*
 * Renders a tooltip for one inventory entry and turns its buttons into inventory, equipment and
 * map requests. Awake runs Init once to cache the button-group children and the secondary type
 * labels; UpdateDisplay then fills the title, icons, element markers, effect rows, peculiarity
 * lines and type icons, and sets which action buttons show. The type row toggles between icons for
 * the item's Type list and its Tag list, and typeIndex is shared by the toggle, the icon builders
 * and the press-and-hold popup. Buttons are addressed by their position under Gp_Btns: the first
 * is use, the second is check and the third is discard. Using an item picks its request by which
 * extended property info the entry carries, tested in a fixed order.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using ZalreRen.ClientHelper;
using ZalreRen.Models.EquipModels;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.RefineEffectModel;
using Melvitor;
using ZalreRen;
using Melvitor.Networking;
using Melvitor.UnityRex;
using Melvitor.Rex;
using ZalreRen.Helpers;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.ViewModels;

namespace ZalreRenPanel.Tips
{
    public class ItemTipView : ViewBehaviour<PlayerInventoryItem>
    {
        [Header("tip面板控件")]
        public Text Txt_Title;
        [Header("type_show")]
        public Button TypeSwitchBtn;
        public Text Txt_HideTypeTitle;
        public Text Txt_ShowTypeTitle;
        public RectTransform Pos_TypeImgs;
        public RectTransform Pos_TypeImgs1;

        [Header("part1")]
        public Text Txt_Lv;
        public Image Txt_Img;
        public Image Img_Qu;
        public Image Img_Icon;
        public Text Txt_EleNum;
        /// <summary>
        /// Marker i stands for element type (ItemElementTypes)i, so the array order must follow
        /// that enum.
        /// </summary>
        public ImageGray[] ImageGrays_Ele;

        [Header("part2")]
        public Text Txt_Desc;
        public GameObject Gp_Effect;
        /// <summary>
        /// Gp_AttrObjs, Txts_Effect and EffectBtns are parallel by index: row i shows property i of
        /// the displayed entry.
        /// </summary>
        public List<GameObject> Gp_AttrObjs;
        public Text[] Txts_Effect;
        public Button[] EffectBtns;
        /// <summary>
        /// Hidden in Init and shown only while an effect button is held down.
        /// </summary>
        public RectTransform PropertiesTips;
        public Text PropertiesTx;

        [Header("part4")]
        public GameObject Gp_Peculiarities;
        public Text[] Txts_Peculiarities;

        [Header("part3")]
        protected bool isShowGp_Effect = true;

        public GameObject Gp_Btns;
        [Header("part5")]
        private bool isShowGp_Btns = true;

        [Header("TypeTip")]
        public GameObject Obj_TypeTip;
        /// <summary>
        /// 0 shows icons from the item's Type list, 1 shows icons from its Tag list; reset to 0 on
        /// every display.
        /// </summary>
        protected int typeIndex;
        /// <summary>
        /// Icons under Pos_TypeImgs, kept in the same order as the Type or Tag list they were built
        /// from, so OnHoldTypeObj can map an icon back to its list entry by position.
        /// </summary>
        private List<GameObject> images_Types = new List<GameObject>();
        /// <summary>
        /// images_Types1 and images_TypesTxt are parallel lists built once in Init from the
        /// children of Pos_TypeImgs1: the label object and its Text.
        /// </summary>
        private List<GameObject> images_Types1 = new List<GameObject>();
        private List<Text> images_TypesTxt = new List<Text>();

        public int SlotIndex;

        /// <summary>
        /// Invoked after a successful use, discard or check so the owner can close the tip.
        /// </summary>
        public Action OnClose;

        private bool _isInit;

        /// <summary>
        /// Resolved again from DisplayedData on every read rather than stored.
        /// </summary>
        protected InventoryItemInfo curItemInfo
        {
            get { return DisplayedData.GetItemObject(); }
        }

        protected List<Button> btns = new List<Button>();
        /// <summary>
        /// Null when Gp_Btns had no children at Init time.
        /// </summary>
        public Button useBtn
        {
            get
            {
                if (btns.Count <= 0)
                {
                    return null;
                }
                return btns[0];
            }
        }

        /// <summary>
        /// Needs at least three children under Gp_Btns; the discard button is the third.
        /// </summary>
        public Button disBtn
        {
            get
            {
                if (btns.Count <= 2)
                {
                    return null;
                }
                return btns[2];
            }
        }
        /// <summary>
        /// Needs at least two children under Gp_Btns; the check button is the second.
        /// </summary>
        public Button checkBtn
        {
            get
            {
                if (btns.Count <= 1)
                {
                    return null;
                }
                return btns[1];
            }
        }

        /// <summary>
        /// Added to a pressed type icon's local y to place the popup above it; an icon at y = 10
        /// puts the popup at y = 64.
        /// </summary>
        public float OffsetY = 54f;

        /// <summary>
        /// Guarded by _isInit so a second call does not append the same buttons and labels again.
        /// Child order under Gp_Btns fixes which button is use, check and discard, and Gp_Btns and
        /// Pos_TypeImgs1 must be assigned.
        /// </summary>
        public void Init()
        {
            if (_isInit) return;
            var childCount = Gp_Btns.transform.childCount;
            for (var i = 0; i < childCount; i++)
            {
                btns.Add(Gp_Btns.transform.GetChild(i).GetComponent<Button>());
            }

            if (PropertiesTips != null)
            {
                PropertiesTips.gameObject.SetActive(false);
            }

            var childCount1 = Pos_TypeImgs1.childCount;
            for (var i = 0; i < childCount1; i++)
            {
                images_Types1.Add(Pos_TypeImgs1.GetChild(i).gameObject);
                images_TypesTxt.Add(Pos_TypeImgs1.GetChild(i).GetComponentInChildren<Text>());
            }


            _isInit = true;
        }

        /// <summary>
        /// Runs Init before any display or AddListeners call, both of which read the btns list.
        /// </summary>
        protected override void Awake()
        {
            base.Awake();
            Init();
        }

        /// <summary>
        /// Collects the current children of Pos_TypeImgs into images_Types so that ShowTypeInfo
        /// destroys them before building fresh icons. It also hides the type popup in case it was
        /// left open.
        /// </summary>
        public override void UpdateDisplay()
        {
            base.UpdateDisplay();
            var childCount = Pos_TypeImgs.childCount;
            for (var i = 0; i < childCount; i++)
            {
                images_Types.Add(Pos_TypeImgs.GetChild(i).gameObject);
            }
            Obj_TypeTip.SetActive(false);
            ShowInfo();
            UpdateBtnState();
        }

        /// <summary>
        /// Each subscription captures its own btn, because the foreach variable is fresh per
        /// iteration. All subscriptions accumulate in Listeners, which RemoveListeners disposes;
        /// effect buttons are wired separately in ShowEffDesc.
        /// </summary>
        public virtual void AddListeners()
        {
            Listeners += TypeSwitchBtn.AsRexListener()
                .Subscribe(_ => { OnClickTypeBtn(); });

            foreach (var btn in btns)
            {
                Listeners += btn.AsRexListener()
                    .Subscribe(_ => { OnClickBtn(btn); });
            }
        }

        /// <summary>
        /// Clears the press handlers on the effect buttons, then disposes every subscription
        /// gathered in Listeners; the null-conditional skips disposal when nothing was added.
        /// </summary>
        public virtual void RemoveListeners()
        {
            foreach (var btn in EffectBtns)
            { 
                EventTriggerListener.Remove(btn.gameObject);
            }

            Listeners?.Dispose();
        }

        /// <summary>
        /// Order: base info, effect rows, peculiarities (the group is hidden when the list is
        /// empty), then the type row reset to Type mode.
        /// </summary>
        protected virtual void ShowInfo()
        {
            ShowBase();
            ShowEffDesc();
            if (DisplayedData.GetPeculiarityDesc().Count > 0)
            {
                ShowPeculiarityDesc();
            }
            else
            {
                Gp_Peculiarities.SetActive(false);
            }

            ShowDefaultInfo();
        }

        private void ShowBase()
        {
            Txt_Title.text = curItemInfo.Name;
            Txt_Lv.text = StringHelper.GetRealmStr(curItemInfo.RealmLv);
            // Splits the realm text in half with a newline and three spaces: "ABCD" becomes "AB\n
            // CD", and a 5-character string splits after 2 characters.
            Txt_Lv.text = Txt_Lv.text.Insert(Txt_Lv.text.Length / 2, "\n   ");
            if (Txt_Img != null)
                Txt_Img.gameObject.SetActive(curItemInfo.RealmLv > 0);

            TextureLoadHelper.SetSprite(Img_Icon, curItemInfo.ResourcePath);
            // Quality 0 clears the frame. Two item types use one frame set and all others use
            // another, with the quality appended to the prefix: quality 3 gives "ZPXF_TB03" or
            // "tips_pj03".
            if (curItemInfo.QualityLv == 0)
                Img_Qu.color = Color.clear;
            else if (curItemInfo.HasType(ItemType.lzlx_44)
                || curItemInfo.HasType(ItemType.lzlx_43)
            )
            {
                TextureLoadHelper.SetSprite(Img_Qu, ResHelper.GetItemIconResPath("ZPXF_TB0" + curItemInfo.QualityLv));
            }
            else
                TextureLoadHelper.SetSprite(Img_Qu, ResHelper.GetItemIconResPath("tips_pj0" + curItemInfo.QualityLv));

            var num = 0;
            // Marker i shows only when the item's value for element i is above zero.
            for (int i = 0; i < ImageGrays_Ele.Length; i++)
            {
                var showState = curItemInfo.ElementValue.GetValue((ItemElementTypes)i) > 0;
                ImageGrays_Ele[i].gameObject.SetActive(showState);
                if (showState)
                    num++;
            }
            // The number shown is QualityValue, not the count of visible element markers.
            Txt_EleNum.text = curItemInfo.QualityValue.ToString();

            Txt_Desc.text = curItemInfo.Desc;
            // Turns literal backslash-n sequences in the configured text into real line breaks.
            Txt_Desc.text = Txt_Desc.text.Replace("\\n", "\n");
        }

        /// <summary>
        /// Every row is hidden first so rows from a previously shown item do not linger, then up to
        /// min(properties, rows) rows are filled: 5 properties and 3 rows fill the first 3. The
        /// group shows only if at least one filled row has IsDisplay set.
        /// </summary>
        protected virtual void ShowEffDesc()
        {
            var effs = DisplayedData.GetProperties();
            if (!isShowGp_Effect || effs.Count <= 0)
            {
                Gp_Effect.SetActive(false);
                return;
            }

            for (int i = 0; i < Gp_AttrObjs.Count; i++)
            {
                Gp_AttrObjs[i].gameObject.SetActive(false);
            }

            int showCount = 0;
            int c = Math.Min(effs.Count, Gp_AttrObjs.Count);
            for (int i = 0; i < c; i++)
            {
                string name = effs[i].Name;
                // A row with IsDisplay false is hidden but keeps its slot, and its text is still
                // written.
                Gp_AttrObjs[i].gameObject.SetActive(effs[i].IsDisplay);
                if (effs[i].IsDisplay)
                {
                    showCount++;
                }
                Txts_Effect[i].text = name;

                // An optional child Text under the effect label gets an underline when the
                // property has a description and is cleared when it has none.
                if (Txts_Effect[i].transform.childCount > 0)
                {
                    var txt = Txts_Effect[i].transform.GetChild(0).GetComponent<Text>();
                    if (txt != null)
                    {
                        if (!string.IsNullOrEmpty(effs[i].Desc))
                        {
                            TextHelper.SetTextUnderLine(txt, Txts_Effect[i]);
                        }
                        else
                        {
                            txt.text = "";
                        }
                    }
                }

                // Handlers are removed before being added so repeated displays do not stack
                // duplicate press handlers on the same button.
                if (EffectBtns != null && EffectBtns[i] != null)
                {
                    EffectBtns[i].gameObject.SetActive(effs[i].IsDisplay);
                    EventTriggerListener.Get(EffectBtns[i].gameObject).onDown -= OnHoldPeculiaritiesObj;
                    EventTriggerListener.Get(EffectBtns[i].gameObject).onUp -= OnUpPeculiaritiesObj;
                    EventTriggerListener.Get(EffectBtns[i].gameObject).onDown += OnHoldPeculiaritiesObj;
                    EventTriggerListener.Get(EffectBtns[i].gameObject).onUp += OnUpPeculiaritiesObj;
                }
            }
            Gp_Effect.SetActive(showCount > 0);
        }

        /// <summary>
        /// Slots beyond the list length are blanked and entries beyond the slot count are dropped:
        /// 2 entries and 3 slots leave the third slot empty.
        /// </summary>
        private void ShowPeculiarityDesc()
        {
            Gp_Peculiarities.SetActive(true);
            var peculiarityList = DisplayedData.GetPeculiarityDesc();
            for (int i = 0; i < Txts_Peculiarities.Length; i++)
            {
                Txts_Peculiarities[i].text = i < peculiarityList.Count
                    ? peculiarityList[i]
                    : "";
            }
        }

        private void ShowDefaultInfo()
        {
            // Every display starts the toggle from Type icons.
            typeIndex = 0;
            ShowTypeInfo();
            ShowType();
        }

        /// <summary>
        /// Shows one secondary label per Type entry, up to the number of label slots, with its text
        /// taken from the enum data name, or empty when the lookup returns null.
        /// </summary>
        private void ShowType()
        {
            var typeCount = curItemInfo.Type.Count;
            for (var i = 0; i < images_Types1.Count; i++)
            {
                // With 2 types and 4 slots, slots 0 and 1 show and slots 2 and 3 hide.
                images_Types1[i].SetActive(i < typeCount);
                if (i < typeCount)
                {
                    InventoryItemTypeInfo typeData;
                    if (i < curItemInfo.Type.Count)
                    {
                        typeData = EnumDataHelper
                            .GetDataByEnumValue<InventoryItemTypeInfo>(curItemInfo.Type[i]);
                    }
                    else
                    {
                        typeData = EnumDataHelper
                            .GetDataByEnumValue<InventoryItemTypeInfo>(curItemInfo.Tag[i - curItemInfo.Type.Count]);
                    }
                    images_TypesTxt[i].text = typeData != null
                        ? typeData.Name
                        : "";
                }
            }
        }

        /// <summary>
        /// Sets the titles for Type mode, destroys the existing icons, then creates one icon per
        /// Type entry.
        /// </summary>
        private void ShowTypeInfo()
        {
            Txt_ShowTypeTitle.text = "类型";
            Txt_HideTypeTitle.text = "分类";

            // Walks back to front so RemoveAt does not shift the indices still to be visited.
            for (var i = images_Types.Count - 1; i >= 0; i--)
            {
                var obj = images_Types[i];
                images_Types.RemoveAt(i);
                Destroy(obj);
            }

            var types = curItemInfo.Type;
            for (int i = 0; i < types.Count; i++)
            {
                var obj = new GameObject();
                var img = obj.AddComponent<Image>();
                // The icon stays hidden until the asynchronous sprite callback assigns the sprite
                // and sizes it, so no blank image shows meanwhile.
                img.gameObject.SetActive(false);
                ResHelper.GetItemTipTypeIcon(types[i],
                    Result =>
                    {
                        img.sprite = Result;
                        img.SetNativeSize();
                        img.gameObject.SetActive(true);
                    });
                // Passing false keeps the new object's local position and scale relative to the
                // new parent instead of preserving its world placement.
                obj.transform.SetParent(Pos_TypeImgs, false);
                obj.transform.localScale = new Vector3(0.5f, 0.5f, 1);
                images_Types.Add(obj);
                // Each icon gets its own press and release handlers, which drive the name popup.
                EventTriggerListener.Get(obj).onDown += OnHoldTypeObj;
                EventTriggerListener.Get(obj).onUp += OnUpTypeObj;
            }
        }

        /// <summary>
        /// Mirrors ShowTypeInfo for the Tag list using classify icons, with the two title texts
        /// swapped.
        /// </summary>
        private void ShowClassifyInfo()
        {
            Txt_ShowTypeTitle.text = "分类";
            Txt_HideTypeTitle.text = "类型";

            for (var i = images_Types.Count - 1; i >= 0; i--)
            {
                var obj = images_Types[i];
                images_Types.RemoveAt(i);
                Destroy(obj);
            }

            var tags = curItemInfo.Tag;
            for (int i = 0; i < tags.Count; i++)
            {
                var obj = new GameObject();
                var img = obj.AddComponent<Image>();
                img.gameObject.SetActive(false);
                ResHelper.GetItemTipClassifyIcon(tags[i],
                    Result =>
                    {
                        img.sprite = Result;
                        img.SetNativeSize();
                        img.gameObject.SetActive(true);
                    });
                obj.transform.SetParent(Pos_TypeImgs, false);
                obj.transform.localScale = new Vector3(0.5f, 0.5f, 1);
                images_Types.Add(obj);
                EventTriggerListener.Get(obj).onDown += OnHoldTypeObj;
                EventTriggerListener.Get(obj).onUp += OnUpTypeObj;
            }
        }

        /// <summary>
        /// Toggles between the two modes: from 1, adding 1 gives 2 and 2 % 2 gives 0, so the Type
        /// icons return.
        /// </summary>
        private void OnClickTypeBtn()
        {
            typeIndex++;
            typeIndex %= 2;
            switch (typeIndex)
            {
                case 0:
                    ShowTypeInfo();
                    break;
                case 1:
                    ShowClassifyInfo();
                    break;
            }
        }

        /// <summary>
        /// Maps the pressed icon to its position in images_Types, which matches the Type or Tag
        /// list for the current mode. It then writes that entry's name into the popup and lifts the
        /// popup to OffsetY above the icon.
        /// </summary>
        private void OnHoldTypeObj(GameObject obj)
        {
            Obj_TypeTip.SetActive(true);
            var index = images_Types.IndexOf(obj);
            InventoryItemTypeInfo type;
            switch (typeIndex)
            {
                case 0:
                    type = EnumDataHelper
                        .GetDataByEnumValue<InventoryItemTypeInfo>(curItemInfo.Type[index]);
                    break;
                case 1:
                    type = EnumDataHelper
                        .GetDataByEnumValue<InventoryItemTypeInfo>(curItemInfo.Tag[index]);
                    break;
                default:
                    type = null;
                    break;
            }
            Obj_TypeTip.GetComponentInChildren<Text>().text = type != null
                ? type.Name
                : "";
            // Only y is changed, so the popup keeps its own x and z.
            var objPos = Obj_TypeTip.transform.localPosition;
            var index_Pos = obj.transform.localPosition;
            objPos.y = index_Pos.y + OffsetY;
            Obj_TypeTip.transform.localPosition = objPos;
        }

        private void OnUpTypeObj(GameObject obj)
        {
            Obj_TypeTip.SetActive(false);
        }

        /// <summary>
        /// The check button shows only for one specific item id. The use button shows when the item
        /// is usable and is not an attribute potion flagged isGame; its label switches to the equip
        /// wording if any tag is one of the three equip tags. The discard button shows unless
        /// Nothorw is set.
        /// </summary>
        protected virtual void UpdateBtnState()
        {
            checkBtn.gameObject.SetActive(false);
            if (curItemInfo.Id == "ItemConfig.JQ_CANGBAOTU")
            {
                checkBtn.gameObject.SetActive(true);
            }
            bool able = curItemInfo.Usable;
            string txt = "使用";
            if (able)
            {
                var infoPotionExInfo = DisplayedData.GetPropertiesExInfo<PotionEffectExInfo>();
                var attrPotionExInfo = DisplayedData.GetPropertiesExInfo<AttrPotionEffectExInfo>();
                if (attrPotionExInfo != null && attrPotionExInfo.isGame)
                {
                    able = false;
                }

                for (var i = 0; i < DisplayedData.Tag.Count; i++)
                {
                    if (DisplayedData.Tag[i] == ItemTag.Equip || DisplayedData.Tag[i] == ItemTag.Equip1 ||
                        DisplayedData.Tag[i] == ItemTag.Equip2)
                    {
                        txt = "装备";
                        break;
                    }
                }
            }
            // Passing true includes inactive children, so the label is set even while the button
            // is hidden.
            useBtn.GetComponentInChildren<Text>(true).text = txt;
            useBtn.gameObject.SetActive(able);
            disBtn.gameObject.SetActive(!curItemInfo.Nothorw);
        }

        /// <summary>
        /// 设置按键显示
        /// </summary>
        /// <param name="isShow"></param>
        public virtual void SetBtnShow(bool isShow)
        {
            Gp_Btns.SetActive(isShow);
        }

        /// <summary>
        /// Places the tip left of centre (x = -150) for the task bag and right of centre (x = 90)
        /// otherwise.
        /// </summary>
        public virtual void SetTransform(bool isTaskBag)
        {
            if (isTaskBag)
            {
                transform.localPosition = new Vector3(-150, 0, 0);
            }
            else
            {
                transform.localPosition = new Vector3(90, 0, 0);
            }
        }

        #region Event

        /// <summary>
        /// Matches against the positional getters; a button matching none of them does nothing.
        /// </summary>
        protected virtual void OnClickBtn(Button btn)
        {
            if (btn == useBtn)
            {
                OnUse();
            }
            else if (btn == disBtn)
            {
                OnDis();
            }
            else if (btn == checkBtn)
            {
                OnCheckItem();
            }
        }

        private void OnUse()
        {
            // Branches are tested in order and the first matching extended info wins: reward,
            // equipment or assassinate tool, poison-cloud remover, single-target potion, light
            // item, then a plain use request.
            if (curItemInfo.Usable)
            {
                if (DisplayedData.GetPropertiesExInfo<CommonInventoryRewardExInfo>() != null)
                {
                    Get<InventoryModelSender>()
                        .SendUseInventoryItem(new UseInventoryItem()
                        {
                            NumRid = DisplayedData.NumRid,
                            Count = 1,
                        })
                        .OnResult(o =>
                        {
                            OnClose?.Invoke();
                            OnUsedItemCall();
                        });
                }
                else if (DisplayedData.GetPropertiesExInfo<EquipmentInventoryExInfo>() != null
                    || DisplayedData.GetPropertiesExInfo<AssassinateToolEffectExInfo>() != null)
                {
                    /**装备窗口的道具工具*/
                    var toolItemType = DisplayedData.GetItemToolType();
                    var sender = Get<EquipModelSender>();
                    EquipLocation location = EquipLocation.Pos_1;
                    bool show = true;
                    switch (toolItemType)
                    {
                        case ItemType.lzlx_38:
                            location = EquipLocation.Pos_1;
                            break;
                        case ItemType.lzlx_39:
                            location = EquipLocation.Pos_2;
                            break;
                        case ItemType.lzlx_40:
                            location = EquipLocation.Pos_3;
                            break;
                        case ItemType.lzlx_41:
                            location = EquipLocation.Pos_4;
                            break;
                        case ItemType.lzlx_48:
                            location = EquipLocation.Pos_5;
                            break;
                        default:
                            show = false;
                            TipMgr.ShowMsg("道具工具类型错误");
                            break;
                    }

                    if (!show)
                        return;
                    sender.SendWornToolEquipment(new WornToolEquipment()
                        {
                            Pos = location,
                            Type = EquipType.Tool,
                            NumRid = DisplayedData.NumRid
                        })
                        .OnResult(result =>
                        {
                            // On success the cached tool items are replaced with the server's
                            // list, a collector tool update is raised, a money refresh is
                            // signalled, and the tip closes.
                            Get<DataManager>().dataCache.Data.ToolItems = result.ToolItems;
                            Handle(new CollectorToolUpdate());
                            Rexes.MoneyUpdate.Value = 1;
                            OnClose?.Invoke();
                            OnUsedItemCall();
                        })
                        .OnError((error) => { TipMgr.ShowMsg(error.ToString()); });
                }
                else if (DisplayedData.GetPropertiesExInfo<ActionEffectGroupExInfo>() != null)
                {
                    // -1 means the player is not inside a poison-cloud area, so nothing is sent.
                    var areaIndex = Get<MapManager>().GetPlayerPoisonCloudAreaIndex();
                    if (areaIndex == -1)
                    {
                        TipMgr.ShowMsg("非毒雾区域使用无效");
                        return;
                    }

                    // The success message and the panel hiding happen before the request is sent,
                    // not when its result arrives.
                    TipMgr.ShowMsg(DisplayedData.GetItemObject().Name + "使用成功");
                    UIManager.Instance.Hide(ItemTipPanel.Name);
                    UIManager.Instance.Hide("Panel_Bag");
                    Get<InventoryModelSender>()
                        .SendUseRemovePoisonCloudInventoryItem(new UseRemovePoisonCloudInventoryItem()
                        {
                            NumRid = DisplayedData.NumRid,
                            Count = 1,
                            AreaIndex = areaIndex
                        })
                        .OnResult(o =>
                        {
                            // On the result, the area is marked as not created in both the cached
                            // map data and the map manager, then the special areas are redrawn.
                            Get<DataManager>().dataCache.CurrentMapData.MapArea[areaIndex].IsCreate = false;
                            Get<MapManager>().SpecAreas[areaIndex].IsCreate = false;
                            Get<MapManager>().UpdateSpecArea();
                        });
                }
                else if (DisplayedData.GetPropertiesExInfo<PotionEffectExInfo>() != null &&
                         !DisplayedData.GetPropertiesExInfo<PotionEffectExInfo>().IsAll)
                {
                    /***不是全队，就选人**/
                    UIManager.Instance.Show("Panel_PlayerTeam", new OpenParam()
                    {
                        itemData = DisplayedData
                    });
                    OnClose?.Invoke();
                }
                else if (DisplayedData.GetPropertiesExInfo<LightItemEffectExInfo>() != null)
                {
                    Get<InventoryModelSender>()
                        .SendUseLightItem(new UseLightItem()
                        {
                            NumRid = DisplayedData.NumRid,
                            Count = 1,
                        })
                        .OnResult(o =>
                        {
                            // The message template is formatted with the item name as its first
                            // argument.
                            var msg = Melvitor.DataStorage.GetObject<MsgTipLogInfo>("MsgConfig.MsgTipLog_LightPlusStart");
                            TipMgr.ShowMsg(DisplayedData.GetItemObject().Name + "使用成功");
                            TipMgr.ShowLogMsg(string.Format(msg.Desc, DisplayedData.GetItemObject().Name));
                            UIManager.Instance.Hide(ItemTipPanel.Name);
                            UIManager.Instance.Hide("Panel_Bag");
                            Get<DataManager>().dataCache.Data.LightPlus = o.LightPlus;
                            Get<DataManager>().dataCache.Data.LightPlusEndLog = DisplayedData.Item;
                            Get<DataManager>().HasLightItemBeEndShow = true;
                            Rexes.SetLightPlus.Invoke(new Future<EmptyResult>());
                        });
                }
                else
                {
                    // Fallback for entries matching none of the branches above: a plain use of one
                    // item.
                    Get<InventoryModelSender>()
                        .SendUseInventoryItem(new UseInventoryItem()
                        {
                            NumRid = DisplayedData.NumRid,
                            Count = 1,
                        })
                        .OnResult(o =>
                        {
                            OnClose?.Invoke();
                            OnUsedItemCall();
                        });
                }
            }
            else
                TipMgr.ShowMsg("当前道具无法使用");
        }

        /// <summary>
        /// After a use, opens the talk panel when the item defines a use dialog.
        /// </summary>
        private void OnUsedItemCall()
        {
            var useDialogObject = curItemInfo?.GetUseDialogObject();
            if (useDialogObject != null)
            {
                UIManager.Instance.Show(TalkPanel.Name, new OpenParam()
                {
                    dialogBase = curItemInfo.GetUseDialogObject()
                });
            }
        }

        /// <summary>
        /// Removes the whole stack, since Count is the entry's full count, and then closes the tip.
        /// </summary>
        private void OnDis()
        {
            Get<InventoryModelSender>()
                .SendRemoveInventoryItem(new RemoveInventoryItem() { NumRid = DisplayedData.NumRid, Count = DisplayedData.Count })
                .OnResult(o =>
                {
                    OnClose?.Invoke();
                    OnDisCall();
                });
        }

        private void OnDisCall()
        {

        }

        /// <summary>
        /// Opens the treasure map panel with this entry, then closes the tip.
        /// </summary>
        private void OnCheckItem()
        {
            UIManager.Instance.Show("Panel_TreasureMap", new OpenParam()
            {
                itemData = DisplayedData
            });
            OnClose?.Invoke();
        }

        /// <summary>
        /// Finds the pressed button among the first min(properties, buttons) effect buttons. Index
        /// and c advance together, so the property taken is the one at the button's position. The
        /// tip is placed half a unit above the button in world space; with no match or an empty
        /// description, no tip is shown.
        /// </summary>
        protected void OnHoldPeculiaritiesObj(GameObject obj)
        {
            var index = 0;
            var effs = DisplayedData.GetProperties();

            EffectInfo eff = null;

            Vector3 worldPos = Vector3.zero;
            for (int i = Math.Min(effs.Count, EffectBtns.Length), c = 0; c < i; c++)
            {
                if (EffectBtns[c].gameObject == obj)
                {
                    eff = effs[index];
                    worldPos = EffectBtns[c].transform.position;
                    worldPos.y += 0.5f;
                    break;
                }
                index++;
            }

            if (eff == null || string.IsNullOrEmpty(eff.Desc))
                return;

            PropertiesTx.text = StringHelper.GetRyanTextLine(eff.Desc);
            PropertiesTips.gameObject.SetActive(true);
            PropertiesTips.transform.position = worldPos;
        }

        protected void OnUpPeculiaritiesObj(GameObject obj)
        {
            PropertiesTips.gameObject.SetActive(false);
        }
        #endregion


        /// <summary>
        /// Sets the effect group's visibility now and stores the flag that the next ShowEffDesc
        /// checks.
        /// </summary>
        public void ShowPeculiarity(bool b)
        {
            isShowGp_Effect = b;
            Gp_Effect.gameObject.SetActive(isShowGp_Effect);
        }
    }
}
