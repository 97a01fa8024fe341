/*
 * Fills a detail panel for one handbook entry's monster: its name, fight icon, index,
 * introduction, icon tags, signed pip rows per element, and three switchable lists. UpdateDisplay
 * runs first and opens the skill and resistance view. Each press of switchBtn then cycles through
 * the drop list, the habitat list and back to skills. The list rows come from ObjectPool under
 * fixed string keys. Each Clear method returns its rows to the pool, empties its tracking list and
 * detaches what is left under the grid, and the matching Create method calls that Clear method
 * before adding anything.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using ZalreRen;
using Melvitor.Rex;
using Melvitor.Rex.Mapping;
using Melvitor.UnityRex;
using UnityEngine.UI;
using ZalreRen.ClientHelper;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.BattleModels;
using ZalreRen.Models.AttributeModel;
using Melvitor;
using ZalreRen.Models.MapModels;

public class FightMonsterInfo : ViewBehaviour<HandBookCellData>
{
    /// <summary>
    /// Checked by UpdateDisplay to show or hide gp, and by the switch handler before it builds the
    /// drop or habitat rows.
    /// </summary>
    bool isOpen= true; //界面是否打开


    //怪物信息
    public Text Txt_Title;
    public Text Introduce;
    public Text Txt_Title1;
    public Image Img_Icon;
    public Transform MonterItemGrids;
    public Transform InventoryItemGrids;
    public Transform MonsterSkillGrids; //技能
    public Transform MonsterResistanceGrids; //属性
    public Transform MonsterResistanceGrids_1;
    public Transform TitleObj;
    public Transform ScrollView;


    public GameObject HBInventoryItem; //掉落预制体
    public GameObject HBMonsterItem;  //怪物预制体
    public GameObject MonsterSkillItem; //怪物技能
    public GameObject MonsterResistanceItem; //怪物抗性
    /// <summary>
    /// These four lists are created lazily by the Clear methods. Every Create path calls its Clear
    /// method before adding, so the lists exist before the first Add.
    /// </summary>
    private List<HBInventoryItem> inventoryItem; //掉落物集合
    private List<HBMonsterItem> monsterItem; //怪物集合
    private List<MonsterSkillItem> monsterSkill; //怪物技能集合
    private List<MonsterResistanceItem> monsterResistance; //怪物抗性集合
    public Transform gp;
    public Text Txt_Num; //怪物编号
    public Button switchBtn;
    /// <summary>
    /// True while the drop list is the chosen list view and false while the habitat list is; it
    /// flips on each switch into a list view.
    /// </summary>
    bool isSwitch;
    /// <summary>
    /// Values 0 and 1 are the two list views and 2 is the skill and resistance view; UpdateDisplay
    /// resets it to 2.
    /// </summary>
    int switchIndex;
    HandBookCellData cellData = new HandBookCellData();
    /// <summary>
    /// Kept in the same order as IconShow by ShowTypeInfo, so OnHoldTypeObj can map a pressed image
    /// back to its IconShow entry by position.
    /// </summary>
    List<GameObject> images_Types = new List<GameObject>(); // 属性类型的图片
    /// <summary>
    /// Horizontal gap added to a pressed type image's x to place Obj_TypeTip.
    /// </summary>
    public float OffsetX = 280;
    public Image[] IconImage; //五行
    public Text[] IconText;
    public Image[] Iconbg;
    public RectTransform Pos_TypeImgs; //属性图标
    public Transform NoneCell;
    public GameObject Obj_TypeTip; //属性图标提示

    /// <summary>
    /// Each entry needs child 0 for positive values and child 1 for negative ones, and each of
    /// those holds the pips that are switched on one by one.
    /// </summary>
    public Transform[] ImageGrays_Ele; //元素灰度
    public Button closeBtn;

    DataManager _dataManager;

    /// <summary>
    /// Looks up the DataManager from RexMapper.Global on first access and reuses the cached
    /// instance afterwards.
    /// </summary>
    DataManager DataManager
    {
        get
        {
            if(_dataManager == null)
            {
                _dataManager = RexMapper.Global.Get<DataManager>();
            }
            return _dataManager;
        }
    }

    // Start is called before the first frame update
    void Start()
    {


        // Cycles the panel through three states. After UpdateDisplay (switchIndex 2, isSwitch
        // false), the first press gives index 0 and isSwitch true, which titles and builds the
        // drop list. The second press gives index 1 and isSwitch false, which builds the habitat
        // list. The third press gives index 2, which recycles both lists and rebuilds skills.
        this.switchBtn.AsRexListener()
            .Subscribe(delegate (object isOn)
            {

                if(switchIndex>= 2)
                {
                    switchIndex = 0;
                }
                else
                {
                    switchIndex++;
                }
                TitleObj.gameObject.SetActive(switchIndex<2);
                NoneCell.gameObject.SetActive(switchIndex < 2);
                ScrollView.gameObject.SetActive(switchIndex >= 2);
                if (switchIndex < 2)//掉落道具栖息地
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

                    // The title text still changes when isOpen is false, but no rows are built.
                    if (isOpen)
                    {
                        CreateItem(isSwitch);
                    }

                }
                else//技能抗性
                {
                    // Both list grids are emptied here because the list views are hidden in this
                    // state, and their pooled rows can go back to the pool.
                    ClearInventoryItemList();
                    ClearMonsterItemList();
                    CreateSkillItem();
                }

            });

        //关闭
        this.Listeners += this.closeBtn.AsRexListener().Subscribe(delegate (object _)
        {

            // Only deactivates the panel; built rows stay in their lists until the next Clear
            // call.
            this.gameObject.SetActive(false);
        });


    }

    //数据传入
    public override void SetData(HandBookCellData displayedData)
    {
        base.SetData(displayedData);
    }

    //数据更新
    public override void UpdateDisplay()
    {
        base.UpdateDisplay();

        // The tip is hidden on every refresh so a tip left visible from a press on the previous
        // entry does not carry over.
        Obj_TypeTip.SetActive(false);
        this.gp.gameObject.SetActive(isOpen);
        this.Txt_Title.text = DisplayedData.GetCellObject().GetMonsterObject().Name;
        TextureLoadHelper.SetSprite(Img_Icon, DisplayedData.GetCellObject().GetMonsterObject().ResFight, true);

        Txt_Num.text = DisplayedData.Index.ToString();

        isSwitch = false;
        // Every refresh starts on the skill and resistance view with isSwitch false, so the next
        // switch press opens the drop list.
        switchIndex = 2;
        TitleObj.gameObject.SetActive(switchIndex < 2);
        NoneCell.gameObject.SetActive(switchIndex < 2);
        ScrollView.gameObject.SetActive(switchIndex >= 2);

        CreateSkillItem();

        Introduce.text = DisplayedData.GetCellObject().Introduction;

        // All slots are hidden and blanked first, so an entry with fewer IconShow items leaves no
        // stale icons. IconImage and IconText must be at least as long as Iconbg, and IconShow
        // must not be longer than any of the three arrays.
        for (int a = 0; a < Iconbg.Length; a++)
        {
            IconImage[a].gameObject.SetActive(false);
            Iconbg[a].gameObject.SetActive(false);
            IconText[a].text = "";
        }

        for (int a = 0; a < DisplayedData.GetCellObject().IconShow.Count; a++)
        {
            TextureLoadHelper.SetSprite(IconImage[a], DisplayedData.GetCellObject().IconShow[a].Icon, Color.black, true);
            IconText[a].text = DisplayedData.GetCellObject().IconShow[a].Title;
            Iconbg[a].gameObject.SetActive(true);
            IconImage[a].gameObject.SetActive(true);
        }

        ShowFiveElements();
    }

    /// <summary>
    /// Draws each element value as a signed pip row. 0 hides the row. A positive value shows child
    /// 0 and switches on its first value pips. A negative value shows child 1 and uses the absolute
    /// value. For example, -2 with five pips under child 1 shows pips 0 and 1 and hides pips 2 to
    /// 4. ImageGrays_Ele needs at least as many entries as FiveElements.
    /// </summary>
    void ShowFiveElements()
    {
        List<int> elements = DisplayedData.GetCellObject().GetMonsterObject().FiveElements;
        for (int a = 0; a < elements.Count; a++)
        {

            bool hasElement = elements[a] != 0;
            ImageGrays_Ele[a].gameObject.SetActive(hasElement);

            if (hasElement)
            {
                ImageGrays_Ele[a].GetChild(0).gameObject.SetActive(elements[a] > 0);
                ImageGrays_Ele[a].GetChild(1).gameObject.SetActive(elements[a] < 0);

                int num = Math.Abs(elements[a]);
                int maxNum = 0;
                if (elements[a] > 0)
                {
                    maxNum = ImageGrays_Ele[a].GetChild(0).childCount;
                    for (int b = 0; b < maxNum; b++)
                    {

                        if (num > b)
                        {
                            ImageGrays_Ele[a].GetChild(0).GetChild(b).gameObject.SetActive(true);
                        }
                        else
                        {
                            ImageGrays_Ele[a].GetChild(0).GetChild(b).gameObject.SetActive(false);
                        }

                    }
                }
                else
                {

                    maxNum = ImageGrays_Ele[a].GetChild(1).childCount;
                    for (int b = 0; b < maxNum; b++)
                    {
                        if (num > b)
                        {
                            ImageGrays_Ele[a].GetChild(1).GetChild(b).gameObject.SetActive(true);
                        }
                        else
                        {
                            ImageGrays_Ele[a].GetChild(1).GetChild(b).gameObject.SetActive(false);
                        }

                    }
                }
            }

        }
    }

    /// <summary>
    /// 栖息地列表
    /// </summary>
    void CreateItem(bool isswitch)
    {

        // True builds one pooled inventory row per DropReward string, each passed to ItemVO with a
        // second argument of 1. False builds habitat rows from the CollectPlace linked to this
        // cell.
        if (isswitch)//掉落
        {
            ClearMonsterItemList();
            ClearInventoryItemList();
            // NoneCell acts as the empty placeholder and is shown when there are no drop rewards.
            NoneCell.gameObject.SetActive(DisplayedData.GetCellObject().DropReward.Count <= 0);
            for (int a=0;a<DisplayedData.GetCellObject().DropReward.Count;a++)
            {
                string item = DisplayedData.GetCellObject().DropReward[a];
            
                GameObject obj = ObjectPool.GetInstance().GetObj("HBInventoryItem", HBInventoryItem);

                obj.transform.SetParent(InventoryItemGrids, false);

                HBInventoryItem data = obj.GetComponent<HBInventoryItem>();

                data.SetData(new ItemVO(item,1));

                inventoryItem.Add(data);
            }
        }
        else//栖息地
        {
            ClearMonsterItemList();
            ClearInventoryItemList();

            // Takes the first cached CollectPlace whose Info equals the displayed cell, or null
            // when none matches. Null and an empty MapIDs list both show NoneCell.
            CollectPlace place = DataManager.CollectPlaceCache.Where(o => o.Info.Equals(DisplayedData.Cell)).FirstOrDefault();

            NoneCell.gameObject.SetActive(place == null || place.MapIDs.Count <= 0);
            if (place != null)
            {
                for (int a = 0; a < place.MapIDs.Count; a++)
                {
                    MapConfigInfo info = DataStorage.GetObject<MapConfigInfo>(place.MapIDs[a]);
                    // Map IDs with no MapConfigInfo in DataStorage are skipped, so fewer rows than
                    // MapIDs can appear.
                    if (info != null)
                    {
                        MapConfigInfo _info = info;

                        GameObject obj = ObjectPool.GetInstance().GetObj("HBMonsterItem", HBMonsterItem);

                        obj.transform.SetParent(MonterItemGrids, false);

                        HBMonsterItem data = obj.GetComponent<HBMonsterItem>();

                        data.SetData(new MonsterItemCell()
                        {
                            info = _info,
                            IsSwitch=isswitch
                        });

                        monsterItem.Add(data);
                    }
                }
            }
        }
    }
    /// <summary>
    /// 掉落信息
    /// </summary>
    void ClearInventoryItemList()
    {
        if (inventoryItem == null)
        {
            inventoryItem = new List<HBInventoryItem>();
        }

        // Walking from the end keeps the remaining indexes valid while items are removed during
        // the loop.
        for (int a = inventoryItem.Count - 1; a >= 0; a--)
        {
            HBInventoryItem item = inventoryItem[a];
            ObjectPool.GetInstance().RecycleObj(item.gameObject, "HBInventoryItem");
            inventoryItem.Remove(item);
        }

        // DetachChildren unparents everything still under the grid, so nothing visible stays in
        // the layout after recycling.
        InventoryItemGrids.DetachChildren();
    }

    /// <summary>
    /// 清理栖息地
    /// </summary>
    void ClearMonsterItemList()
    {
        if (monsterItem == null)
        {
            monsterItem = new List<HBMonsterItem>();
        }

        for (int a = monsterItem.Count - 1; a >= 0; a--)
        {
            HBMonsterItem item = monsterItem[a];
            ObjectPool.GetInstance().RecycleObj(item.gameObject, "HBMonsterItem");
            monsterItem.Remove(item);
        }
        MonterItemGrids.DetachChildren();
    }

    /// <summary>
    /// 技能抗性
    /// </summary>
    void CreateSkillItem()
    {
        // Clears skill and resistance rows together, then builds one pooled skill row per skill
        // ID. The SkillInfo passed to each row comes straight from DataStorage.
        ClearSkillItemList();
        for (int y=0;y< DisplayedData.GetCellObject().GetMonsterObject().Skills.Count; y++)
        {
            SkillInfo info = DataStorage.GetObject<SkillInfo>(DisplayedData.GetCellObject().GetMonsterObject().Skills[y]);
            GameObject obj = ObjectPool.GetInstance().GetObj("MonsterSkillItem", MonsterSkillItem);

            obj.transform.SetParent(MonsterSkillGrids, false);

            MonsterSkillItem data = obj.GetComponent<MonsterSkillItem>();

            data.SetData(info);

            monsterSkill.Add(data);
        }

        int num = 0;
        // Enum.GetValues returns values in ascending order of their underlying numbers, which
        // fixes the row order. Only resistance types with a value above zero get a row.
        foreach (AttrTypes type in Enum.GetValues(typeof(AttrTypes)))
        {

            int attrValue = DisplayedData.GetCellObject().GetMonsterObject().Attr.GetValue(type);

            AllAttrValue attr = DisplayedData.GetCellObject().GetMonsterObject().Attr;

            if (!IsResistance(type))
            {
                continue;
            }
            if (attrValue > 0)
            {
              
                GameObject obj = ObjectPool.GetInstance().GetObj("MonsterResistanceItem", MonsterResistanceItem);
  
                MonsterResistanceItem data = obj.GetComponent<MonsterResistanceItem>();
                data.SetData(new MonsterResistanceAttrNode { type = (AttrTypes)type, Value = attrValue, AddValue = 0, attr = attr });
                monsterResistance.Add(data);

                // num counts only the rows actually shown. The first three go to
                // MonsterResistanceGrids and the rest to MonsterResistanceGrids_1, so four
                // positive resistances are split three and one.
                if (num < 3)
                {
                    obj.transform.SetParent(MonsterResistanceGrids, false);
                }
                else
                {
                    obj.transform.SetParent(MonsterResistanceGrids_1, false);
                }

                num++;
            }
        }

    }

    /// <summary>
    /// 是否为抗性属性
    /// </summary>
    static bool IsResistance(AttrTypes type)
    {
        // Compares the raw integer of the enum, so exactly these six underlying values count as
        // resistances.
        switch ((int)type)
        {
            case 31:
            case 33:
            case 35:
            case 37:
            case 39:
            case 41:
                return true;
            default:
                return false;
        }
    }

    /// <summary>
    /// Recycles the skill rows and the resistance rows, then detaches all three grids so
    /// CreateSkillItem starts from empty grids.
    /// </summary>
    void ClearSkillItemList()
    {
        if (monsterSkill == null)
        {
            monsterSkill = new List<MonsterSkillItem>();
        }

        for (int a = monsterSkill.Count - 1; a >= 0; a--)
        {
            MonsterSkillItem item = monsterSkill[a];
            ObjectPool.GetInstance().RecycleObj(item.gameObject, "MonsterSkillItem");
            monsterSkill.Remove(item);
        }

        MonsterSkillGrids.DetachChildren();


        if (monsterResistance == null)
        {
            monsterResistance = new List<MonsterResistanceItem>();
        }

        for (int a = monsterResistance.Count - 1; a >= 0; a--)
        {
            MonsterResistanceItem item = monsterResistance[a];
            ObjectPool.GetInstance().RecycleObj(item.gameObject, "MonsterResistanceItem");
            monsterResistance.Remove(item);
        }

        MonsterResistanceGrids.DetachChildren();
        MonsterResistanceGrids_1.DetachChildren();
    }

    /// <summary>
    /// 展示属性类型
    /// </summary>
    void ShowTypeInfo()
    {
        // Earlier type images are destroyed rather than pooled, walking backwards so RemoveAt does
        // not shift the entries still to visit.
        for (int a = images_Types.Count - 1; a >= 0; a--)
        {
            GameObject _obj = images_Types[a];
            images_Types.RemoveAt(a);
            Destroy(_obj);
        }

        List<MonsterIconInfo> nodes = DisplayedData.GetCellObject().IconShow;
        for (int a = 0; a < nodes.Count; a++)
        {

            IconText[a].text = DisplayedData.GetCellObject().IconShow[a].Title;
            Iconbg[a].gameObject.SetActive(true);

            GameObject obj = new GameObject();

            Image img = obj.AddComponent< Image >();
            // The image stays hidden until the sprite arrives through the ResHelper callback, so
            // no blank image shows while it loads.
            img.gameObject.SetActive(false);

            ResHelper.GetMonsterTipTypeIcon(nodes[a].Icon, delegate (Sprite Result)
            {
                img.sprite = Result;
                img.gameObject.SetActive(true);
            });

            obj.transform.SetParent(Pos_TypeImgs, false);

      
            obj.transform.localScale = new Vector3(0.4f, 0.4f, 1);

            images_Types.Add(obj);

            // Pressing an image shows the tip and releasing it hides the tip again.
            EventTriggerListener.Get(obj).onDown += OnHoldTypeObj;
            EventTriggerListener.Get(obj).onUp += OnUpTypeObj;
        }


    }

    /// <summary>
    /// 设置属性类型
    /// </summary>
    /// <param name="obj"></param>
    void OnHoldTypeObj(GameObject obj)
    {
        Obj_TypeTip.SetActive(true);

        // The position in images_Types matches the IconShow index because both are filled in the
        // same loop order.
        int index = images_Types.IndexOf(obj);

        MonsterIconInfo info = DisplayedData.GetCellObject().IconShow[index];
        Obj_TypeTip.GetComponentInChildren<Text>().text = info != null ? info.Title : "";
        Vector3 pos = Obj_TypeTip.transform.localPosition;

        // Only x is moved. For example, an image at x 100 with OffsetX 280 puts the tip at x 380,
        // and its y and z stay the same.
        pos.x = obj.transform.localPosition.x + OffsetX;
        Obj_TypeTip.transform.localPosition = pos;
    }

    /// <summary>
    /// 关闭属性类型
    /// </summary>
    /// <param name="obj"></param>
    void OnUpTypeObj(GameObject obj)
    {

        Obj_TypeTip.SetActive(false);
    }
}
