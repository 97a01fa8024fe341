/*
 * Fills a handbook detail panel for one monster entry. It shows the name, a scaled battle icon,
 * the index, the introduction, icon badges and five-element pips, plus a section that the switch
 * button cycles through: habitat maps, drop items, and skills with resistances. UpdateDisplay
 * resets the cycle and rebuilds the panel from DisplayedData, and the button handler in Start
 * advances it. Row objects come from ObjectPool under fixed string keys and are tracked in four
 * lists. The Clear methods hand each row back under the same key, and they also create their
 * lists, so every Create path calls a Clear first.
 */
using System.Collections.Generic;
using System.Linq;
using Melvitor.Rex.Mapping;
using Melvitor.Rex;
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.UI;
using Melvitor;
using ZalreRen;
using ZalreRen.Models;
using ZalreRen.Models.AttributeModel;
using ZalreRen.Models.BattleModels;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.MapModels;
using ZalreRen.ClientHelper;


public class ParticularGPTwoPanel : ViewBehaviour<HandBookCellData>
{
    public Text Txt_Title;
    public Text Introduce; //介绍
    public Text Txt_Title1;
    public Image Img_Icon;

    public Transform MonterItemGrids;
    public Transform InventoryItemGrids;

    public Transform MonsterSkillGrids;
    public Transform MonsterResistanceGrids;
    public Transform MonsterResistanceGrids_1;
    public Transform TitleObj;
    public Transform ScrollView;

    public GameObject HBInventoryItem;
    public GameObject HBMonsterItem;
    public GameObject MonsterSkillItem;
    public GameObject MonsterResistanceItem;

    /// <summary>
    /// Pooled rows currently parented under the grids. They are null until the matching Clear
    /// method first runs.
    /// </summary>
    List<HBInventoryItem> inventoryItem;
    List<HBMonsterItem> monsterItem;
    List<MonsterSkillItem> monsterSkill;
    List<MonsterResistanceItem> monsterResistance;

    public Transform gp;

    public Text Txt_Num;


    /// <summary>
    /// Used only as a helper object for the IsHandBookOpen check, not as display data.
    /// </summary>
    private HandBookCellData cellData = new HandBookCellData();
    /// <summary>
    /// Whether the entry is unlocked, or forced open by the test flag. The habitat and drop lists
    /// are only built while this is true.
    /// </summary>
    private bool isOpen;
    public Button switchBtn;
    /// <summary>
    /// False selects habitat, true selects drop items. It is flipped on each button press that
    /// lands on switchIndex 0 or 1.
    /// </summary>
    private bool isSwitch;
    /// <summary>
    /// Cycles 0, 1, 2, 0. Values 0 and 1 show the title and list area, and 2 shows the skill scroll
    /// view.
    /// </summary>
    private int switchIndex;

    private DataManager _dataManager;

    /// <summary>
    /// Fetches the DataManager from RexMapper.Global on first use and caches it in _dataManager.
    /// </summary>
    private DataManager DataManager
    {
        get
        {
            if (_dataManager == null)
            {
                _dataManager = RexMapper.Global.Get<DataManager>();
            }

            return _dataManager;
        }
    }

    public Image[] IconImage; //图标
    public Text[] IconText;
    public Image[] Iconbg;

    private void Start()
    {
        // Each press moves switchIndex one step. Starting after UpdateDisplay at 0 (habitat), a
        // press gives 1 and flips isSwitch to true (drops). The next press gives 2 and shows
        // skills. A further press returns to 0 and flips isSwitch back to false (habitat).
        switchBtn.AsRexListener().Subscribe((object isOn) =>
        {
            if (switchIndex >= 2)
            {
                switchIndex = 0;
            }
            else
            {
                switchIndex++;
            }

            TitleObj.gameObject.SetActive(switchIndex < 2);
            NoneCell.gameObject.SetActive(switchIndex < 2);
            ScrollView.gameObject.SetActive(switchIndex >= 2);

            if (switchIndex < 2)
            {
                if (isSwitch)
                {
                    isSwitch = false;
                    Txt_Title1.text = "栖息地";
                }
                else
                {
                    isSwitch = true;
                    Txt_Title1.text = "掉落道具";
                }

                if (isOpen)
                {
                    CreateItem(isSwitch);
                }
            }
            else
            {
                // Both list types are cleared before the skill view is built. CreateSkillItem runs
                // here even when the entry is not open.
                ClearMonsterItemList();
                ClearInventoryItemList();
                CreateSkillItem();
            }
        });
    }

    public override void SetData(HandBookCellData displayedData)
    {
        base.SetData(displayedData);
    }

    public RectTransform Pos_TypeImgs;
    public Transform NoneCell;
    public GameObject Obj_TypeTip;
    public float OffsetX = 280;
    private List<GameObject> images_Types = new List<GameObject>();

    public override void UpdateDisplay()
    {
        base.UpdateDisplay();
        Obj_TypeTip.SetActive(false);
        // Handbook data comes from Get<DataManager>(), while the test flag below is read through
        // the cached DataManager property.
        PlayerHandBook handBookData = Get<DataManager>().GetHandBookData();
        isOpen = cellData.IsHandBookOpen(DisplayedData.Type, handBookData, DisplayedData.GetCellObject().ExId);
        if (DataManager.isHandBookTestOpen)
        {
            isOpen = true;
        }

        // Without a monster record the panel hides gp, logs the data id and returns early. No
        // other field is refreshed in that case.
        if (DisplayedData.GetCellObject().GetMonsterObject() == null)
        {
            gp.gameObject.SetActive(false);
            LogHelperClient.LogError("检查怪物表： " + DataStorage.GetDataId(DisplayedData.GetCellObject()));
            return;
        }
        else
        {
            gp.gameObject.SetActive(isOpen);
        }

        Txt_Title.text = DisplayedData.GetCellObject().GetMonsterObject().Name;
        TextureLoadHelper.SetSprite(Img_Icon, DisplayedData.GetCellObject().GetMonsterObject().ResFight, true);
        // MonsterScale is a percentage. For example, 80 becomes 0.8 on all three axes.
        float scale = DisplayedData.GetCellObject().MonsterScale * 0.01f;
        Img_Icon.transform.localScale = new Vector3(scale, scale, scale);
        Txt_Num.text = DisplayedData.Index.ToString();

        // The cycle button exists only for 魂侍 entries. Other types stay on the habitat view.
        switchBtn.transform.gameObject.SetActive(DisplayedData.Type == HandBookType.魂侍);

        // Resetting the cycle here means every newly displayed entry starts on the habitat view,
        // whatever the previous entry showed.
        isSwitch = false;
        switchIndex = 0;

        TitleObj.gameObject.SetActive(switchIndex < 2);
        NoneCell.gameObject.SetActive(switchIndex < 2);
        ScrollView.gameObject.SetActive(switchIndex >= 2);

        if (isOpen)
        {
            Txt_Title1.text = "栖息地";
            // Skill and resistance rows from a previous skill view are recycled before the habitat
            // list is built.
            ClearSkillItemList();
            CreateItem(isSwitch);
        }

        Introduce.text = DisplayedData.GetCellObject().Introduction;
        // Resets every badge slot. The length of Iconbg is used to index IconImage and IconText as
        // well, so the three arrays are expected to match in size.
        for (int i = 0; i < Iconbg.Length; i++)
        {
            IconImage[i].gameObject.SetActive(false);
            Iconbg[i].gameObject.SetActive(false);
            IconText[i].text = "";
        }

        // Fills badge slots in order from IconShow. Slots beyond IconShow.Count stay hidden from
        // the reset above.
        for (int i = 0; i < DisplayedData.GetCellObject().IconShow.Count; i++)
        {
            TextureLoadHelper.SetSprite(IconImage[i], DisplayedData.GetCellObject().IconShow[i].Icon, true);
            IconText[i].text = DisplayedData.GetCellObject().IconShow[i].Title;
            Iconbg[i].gameObject.SetActive(true);
            IconImage[i].gameObject.SetActive(true);
        }

        ShowFiveElements();
    }

    void CreateItem(bool isswitch)
    {
        // Both branches clear both lists first, which also creates the lists on first use.
        if (isswitch) //掉落道具
        {
            ClearInventoryItemList();
            ClearMonsterItemList();
            // NoneCell shows the empty placeholder when the entry has no drop rewards.
            NoneCell.gameObject.SetActive(DisplayedData.GetCellObject().DropReward.Count <= 0);
            for (int i = 0; i < DisplayedData.GetCellObject().DropReward.Count; i++)
            {
                string id = DisplayedData.GetCellObject().DropReward[i];
                GameObject obj = ObjectPool.GetInstance().GetObj("HBInventoryItem", HBInventoryItem);
                obj.transform.SetParent(InventoryItemGrids, false);
                var item = obj.GetComponent<HBInventoryItem>();
                // Each drop is displayed as a single item with quantity 1.
                item.SetData(new ItemVO(id, 1));
                inventoryItem.Add(item);
            }
        }
        else
        {
            ClearMonsterItemList();
            ClearInventoryItemList();
            // Uses the first CollectPlace whose Info equals this cell. NoneCell appears when there
            // is no such place or it has no map ids.
            CollectPlace place = DataManager.CollectPlaceCache.Where(o => o.Info.Equals(DisplayedData.Cell))
                .FirstOrDefault();
            NoneCell.gameObject.SetActive(place == null || !(place.MapIDs.Count > 0));
            if (place != null)
            {
                for (int i = 0; i < place.MapIDs.Count; i++)
                {
                    var config = DataStorage.GetObject<MapConfigInfo>(place.MapIDs[i]);
                    // Map ids without a MapConfigInfo are skipped, and no row is created for them.
                    if (config != null)
                    {
                        var cell = config;
                        GameObject obj = ObjectPool.GetInstance().GetObj("HBMonsterItem", HBMonsterItem);
                        obj.transform.SetParent(MonterItemGrids, false);
                        var item = obj.GetComponent<HBMonsterItem>();
                        item.SetData(new MonsterItemCell() { info = cell, IsSwitch = isswitch });
                        monsterItem.Add(item);
                    }
                }
            }
        }
    }

    private void ClearInventoryItemList()
    {
        if (inventoryItem == null)
        {
            inventoryItem = new List<HBInventoryItem>();
        }

        // Walks backward so that removing the tail item does not shift the entries still to be
        // visited.
        for (int i = inventoryItem.Count - 1; i >= 0; i--)
        {
            var item = inventoryItem[i];
            ObjectPool.GetInstance().RecycleObj(item.gameObject, "HBInventoryItem");
            inventoryItem.Remove(item);
        }

        // Unparents every remaining child of the grid, including any not tracked in inventoryItem.
        InventoryItemGrids.DetachChildren();
    }

    private void ClearMonsterItemList()
    {
        if (monsterItem == null)
        {
            monsterItem = new List<HBMonsterItem>();
        }

        for (int i = monsterItem.Count - 1; i >= 0; i--)
        {
            var item = monsterItem[i];
            ObjectPool.GetInstance().RecycleObj(item.gameObject, "HBMonsterItem");
            monsterItem.Remove(item);
        }

        MonterItemGrids.DetachChildren();
    }

    public Transform[] ImageGrays_Ele;

    /// <summary>
    /// Each nonzero value enables its element slot. A positive value lights pips under child 0 and
    /// a negative value lights pips under child 1, and the count of lit pips is the absolute value.
    /// For example, -2 with five pips under child 1 shows pips 0 and 1 and hides pips 2 to 4.
    /// ImageGrays_Ele must have at least as many entries as FiveElements.
    /// </summary>
    private void ShowFiveElements()
    {
        var list = DisplayedData.GetCellObject().GetMonsterObject().FiveElements;
        for (int i = 0; i < list.Count; i++)
        {
            // A value of 0 hides the whole slot and leaves its pips untouched.
            bool isOn = list[i] != 0;
            ImageGrays_Ele[i].gameObject.SetActive(isOn);
            if (isOn)
            {
                ImageGrays_Ele[i].GetChild(0).gameObject.SetActive(list[i] > 0);
                ImageGrays_Ele[i].GetChild(1).gameObject.SetActive(list[i] < 0);

                int count = Mathf.Abs(list[i]);
                int maxCount = 0;

                if (list[i] > 0)
                {
                    maxCount = ImageGrays_Ele[i].GetChild(0).childCount;
                    for (int k = 0; k < maxCount; k++)
                    {
                        // A count larger than the number of pips simply lights all of them.
                        if (count > k)
                        {
                            ImageGrays_Ele[i].GetChild(0).GetChild(k).gameObject.SetActive(true);
                        }
                        else
                        {
                            ImageGrays_Ele[i].GetChild(0).GetChild(k).gameObject.SetActive(false);
                        }
                    }
                }
                else
                {
                    maxCount = ImageGrays_Ele[i].GetChild(1).childCount;
                    for (int k = 0; k < maxCount; k++)
                    {
                        if (count > k)
                        {
                            ImageGrays_Ele[i].GetChild(1).GetChild(k).gameObject.SetActive(true);
                        }
                        else
                        {
                            ImageGrays_Ele[i].GetChild(1).GetChild(k).gameObject.SetActive(false);
                        }
                    }
                }
            }
        }
    }

    private void CreateSkillItem()
    {
        ClearSkillItemList();
        // Builds one skill row for each skill id on the monster, in the order of Skills. SkillInfo
        // is looked up from DataStorage.
        for (int i = 0; i < DisplayedData.GetCellObject().GetMonsterObject().Skills.Count; i++)
        {
            var skillInfo = DataStorage.GetObject<SkillInfo>(DisplayedData.GetCellObject().GetMonsterObject().Skills[i]);
            GameObject obj = ObjectPool.GetInstance().GetObj("MonsterSkillItem", MonsterSkillItem);
            obj.transform.SetParent(MonsterSkillGrids, false);
            var item = obj.GetComponent<MonsterSkillItem>();
            item.SetData(skillInfo);
            monsterSkill.Add(item);
        }

        // count holds the number of resistance rows placed so far and decides which grid the next
        // row goes into.
        int count = 0;
        foreach (AttrTypes attrType in System.Enum.GetValues(typeof(AttrTypes)).Cast<AttrTypes>())
        {
            int value = DisplayedData.GetCellObject().GetMonsterObject().Attr.GetValue(attrType);
            AllAttrValue attr = DisplayedData.GetCellObject().GetMonsterObject().Attr;
            // Only the six matching attribute types pass. Every other AttrTypes value moves on to
            // the next value through continue.
            switch (attrType)
            {
                case AttrTypes.wMatching:
                case AttrTypes.sMatching:
                case AttrTypes.yMatching:
                case AttrTypes.zMatching:
                case AttrTypes.oMatching:
                case AttrTypes.hMatching:
                    break;
                default:
                    continue;
            }

            // Only positive resistances get a row. Enum order decides placement: the first three
            // rows go to MonsterResistanceGrids and the rest to MonsterResistanceGrids_1. For
            // example, five positive values give 3 rows and then 2 rows.
            if (value > 0)
            {
                GameObject obj = ObjectPool.GetInstance().GetObj("MonsterResistanceItem", MonsterResistanceItem);
                var item = obj.GetComponent<MonsterResistanceItem>();
                item.SetData(new MonsterResistanceAttrNode()
                {
                    type = attrType,
                    Value = value,
                    AddValue = 0,
                    attr = attr,
                });
                monsterResistance.Add(item);
                if (count < 3)
                {
                    obj.transform.SetParent(MonsterResistanceGrids, false);
                }
                else
                {
                    obj.transform.SetParent(MonsterResistanceGrids_1, false);
                }

                count++;
            }
        }
    }

    /// <summary>
    /// Recycles both the skill rows and the resistance rows, then detaches all children of the
    /// skill grid and of both resistance grids.
    /// </summary>
    private void ClearSkillItemList()
    {
        if (monsterSkill == null)
        {
            monsterSkill = new List<MonsterSkillItem>();
        }

        for (int i = monsterSkill.Count - 1; i >= 0; i--)
        {
            var item = monsterSkill[i];
            ObjectPool.GetInstance().RecycleObj(item.gameObject, "MonsterSkillItem");
            monsterSkill.Remove(item);
        }

        MonsterSkillGrids.DetachChildren();

        if (monsterResistance == null)
        {
            monsterResistance = new List<MonsterResistanceItem>();
        }

        for (int i = monsterResistance.Count - 1; i >= 0; i--)
        {
            var item = monsterResistance[i];
            ObjectPool.GetInstance().RecycleObj(item.gameObject, "MonsterResistanceItem");
            monsterResistance.Remove(item);
        }

        MonsterResistanceGrids.DetachChildren();
        MonsterResistanceGrids_1.DetachChildren();
    }

    /// <summary>
    /// Looks up the position of the held object in images_Types and uses that same index into
    /// IconShow for the tip text. The tip is then placed OffsetX to the right of the held object
    /// and keeps its own y.
    /// </summary>
    private void OnHoldTypeObj(GameObject obj)
    {
        Obj_TypeTip.SetActive(true);
        var index = images_Types.IndexOf(obj);
        MonsterIconInfo info = DisplayedData.GetCellObject().IconShow[index];
        Obj_TypeTip.GetComponentInChildren<Text>().text = info != null ? info.Title : "";
        var pos = Obj_TypeTip.transform.localPosition;
        pos.x = obj.transform.localPosition.x + OffsetX;
        Obj_TypeTip.transform.localPosition = pos;
    }

    /// <summary>
    /// Releasing the held object only hides the tip. Its text and position are left for the next
    /// hold to overwrite.
    /// </summary>
    private void OnUpTypeObj(GameObject obj)
    {
        Obj_TypeTip.SetActive(false);
    }
}
