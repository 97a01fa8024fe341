/*
 * Builds a two-tab character info panel along with the row widgets it fills. InfoPageTips.Open
 * stores the character and resets to the first tab. ShowInfoModelPage then shows either the four
 * base attributes plus a pooled, sorted list of the other attributes before Fitness, or the
 * collect-tool rows with the sub and trait attribute texts. InfoAttrObj and InfoToolObj are the
 * pooled rows, fed by InfoAttrParam and CollectToolParam. AttributeTips and AttributeObj show a
 * level-up comparison built from the storage entries for the character's current and previous
 * level.
 */
using Melvitor.UnityRex;
using EnumsNET;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using UnityEngine;
using Component = UnityEngine.Component;
using DG.Tweening;
using Spine.Unity;
using Melvitor;
using Melvitor.Rex;
using UnityEngine.UI;
using ZalreRen;
using ZalreRen.ClientHelper;
using Image = UnityEngine.UI.Image;
using ZalreRen.Helpers;
using ZalreRen.Models;
using ZalreRen.Models.AttributeModel;
using ZalreRen.Models.CoreModels;
using ZalreRenPanel;
using RoleInfoPage = ZalreRenPanel.RoleInfoPage;

/// <summary>
/// Data for one InfoAttrObj row: the attribute's static info, its value, and an optional bonus.
/// </summary>
public class InfoAttrParam
{
    public BaseAttrInfo AttrInfo;
    public AttrItem Value;
    public AttrItem AddValue;
    public bool IsShowAdd;
    public Color TextColor;
    public bool IsEspecially;
}

/// <summary>
/// Renders one attribute row: the name from AttrInfo, the formatted value, and a green plus-bonus
/// suffix when AddValue is present and nonzero.
/// </summary>
public class InfoAttrObj : ViewBehaviour<InfoAttrParam>
{
    public Text AttrTitleTxt;
    public Text AttrTxt;
    public Image UpImg;
    public Image Icon;
    public Sprite UpSpr;
    public Sprite DownSpr;

    public override void UpdateDisplay()
    {
        base.UpdateDisplay();

        bool isShowAdd = false;
        // A null AddValue and a zero AddValue both hide the bonus part. The rows InfoPageTips
        // creates leave AddValue null, so they show only the plain value.
        if (DisplayedData.AddValue != null)
        {
            isShowAdd = DisplayedData.AddValue.Value != 0;
        }

        var attr = CharacterAttrHelper.GetAttributeShow(DisplayedData.Value, true);
        AttrTitleTxt.text = DisplayedData.AttrInfo.Name;

        // The bonus is formatted from its absolute value behind a literal plus sign, so a bonus of
        // -5 and a bonus of 5 both appear as +5.
        if (isShowAdd)
        {
            //#44A568 详细绿
            attr = attr + "<color=#44A568>" + "+" + CharacterAttrHelper.GetAttributeShow(
                new AttrItem()
                {
                    Type = DisplayedData.AddValue.Type,
                    Value = Mathf.Abs(DisplayedData.AddValue.Value),
                }, true) + "</color>";
        }

        AttrTxt.text = attr;
    }
}

/// <summary>
/// AddListeners must run before Open. ShowInfoModelPage loops over BtnObjList, and only
/// AddListeners creates that list.
/// </summary>
public class InfoPageTips : 
    ViewBehaviour
{
    // 属性～工具按钮组
    public Transform BtnsGp;
    // 属性界面
    public Transform attriPage;
    // 详情界面
    public Transform detailPage;

    public ZalreRenPanel.RoleInfoPage.AttrInfoObj attriPageInfo;

    /// <summary>
    /// 属性界面～基础属性rect
    /// </summary>
    public RectTransform AttrView;
    public InfoAttrObj AttrPrefs;

    public RectTransform InfoModelBg;
    public List<Text> eventTxts;
    public List<Text> eventTxtsValue;
    public List<Text> prestigeTxts;
    public List<Text> prestigeTxtsValue;

    /// <summary>
    /// 属性界面～道具预制体
    /// </summary>
    public InfoToolObj infoToolObj;
    public RectTransform toolRoot;

    public Button InfoModelClose;

    private List<UnityEngine.UI.Button> BtnList;
    private List<GameObject> BtnObjList;

    /// <summary>
    /// -1 means no tab has been built yet. ShowInfoModelPage returns early for the tab already
    /// shown, so SetInfoModel resets this value to force a rebuild.
    /// </summary>
    private int InfoModelIndex = -1;
    List<InfoAttrObj> CellList = new List<InfoAttrObj>();
    List<InfoToolObj> toolList = new List<InfoToolObj>();

    /// <summary>
    /// Background heights: index 0 applies to the attribute tab and index 1 to the detail tab.
    /// </summary>
    private int[] height = new int[] { 478, 504 };

    List<RoleInfoPage.AttrNode> subAttrNodes;
    List<RoleInfoPage.AttrNode> traitAttrNodes;

    private PlayerCharacterItem playerCharacterItem;

    private DataManager _dataManager;
    /// <summary>
    /// The DataManager is fetched from the global mapper on first use and cached after that.
    /// </summary>
    private DataManager DataManager
    {
        get
        {
            if (_dataManager == null)
            {
                _dataManager = Melvitor.Rex.Mapping.RexMapper.Global.Get<DataManager>();
            }
            return _dataManager;
        }
    }

    public void AddListeners()
    {
        // Closing only deactivates the panel. Every subscription stays in Listeners until
        // RemoveListeners disposes it.
        Listeners += InfoModelClose.AsRexListener().Subscribe(_ =>
        {
            gameObject.SetActive(false);
        });

        BtnList = new List<UnityEngine.UI.Button>();
        BtnObjList = new List<GameObject>();

        // Each child of BtnsGp is treated as a tab button whose second child is its selected
        // highlight. The child's position becomes the tab index passed to ShowInfoModelPage.
        for (int i = 0; i < BtnsGp.childCount; i++)
        {
            BtnObjList.Add(BtnsGp.GetChild(i).GetChild(1).gameObject);
            BtnList.Add(BtnsGp.GetChild(i).GetComponent<UnityEngine.UI.Button>());

        }

        for (int i = 0; i < BtnList.Count; i++)
        {
            var btn = BtnList[i];
            // Copying the loop variable gives each closure its own tab index, instead of all
            // closures sharing the final value of i.
            int index = i;
            Listeners += btn.AsRexListener().Subscribe(_ =>
            {
                ShowInfoModelPage(index);
            });
        }
    }

    public void RemoveListeners()
    {
        Listeners?.Dispose();
    }

    public void Open(PlayerCharacterItem PlayerCharacterItem)
    {
        // A null character hides the panel and leaves the previous character and its rows in
        // place.
        if (PlayerCharacterItem == null)
        {
            gameObject.SetActive(false);
            return;
        }

        gameObject.SetActive(true);
        playerCharacterItem = PlayerCharacterItem;
        UpdateView();
    }

    public void UpdateView()
    {
        SetInfoModel();
    }

    void SetInfoModel()
    {
        // The tab buttons appear only when the character's Info equals that of the character in
        // the data cache. For any other character, only the attribute tab can be shown.
        BtnsGp.gameObject.SetActive(playerCharacterItem?.Info == DataManager.dataCache.Data.Charater.Info);
        InfoModelIndex = -1;
        ShowInfoModelPage(0);
    }

    private void ShowInfoModelPage(int index)
    {
        // Re-selecting the current tab does nothing, so the pooled rows are not rebuilt; the view
        // sets this index once per page and resets it whenever the info model is set.
        if (InfoModelIndex == index)
        {
            return;
        }

        InfoModelIndex = index;
        detailPage.gameObject.SetActive(index == 1);
        attriPage.gameObject.SetActive(index == 0);
        // A missing base or bonus attribute set falls back to a new AllAttrValue, so the nodes
        // below can still read fields from it.
        var baseAttr = playerCharacterItem.BaseAttr ?? new AllAttrValue();
        var addAttr = playerCharacterItem.AddAttr ?? new AllAttrValue();
        switch (index)
        {
            case 0:
                InfoModelBg.sizeDelta = new Vector2(InfoModelBg.sizeDelta.x, height[0]);

                // The four core attributes pair base and bonus values. They are shown through the
                // shared attriPageInfo object, not through the pooled rows built below.
                var infoData = new RoleInfoPage.AttrInfoParam();
                infoData.Title = "基础";
                infoData.isInfoAttr = true;
                infoData.nodes = new List<RoleInfoPage.AttrNode>
                {
                    /// 生命
                    new RoleInfoPage.AttrNode
                    {
                        type = AttrTypes.Hp,
                        Value = baseAttr.Hp,
                        AddValue = addAttr.Hp,
                    },
                    /// 攻击
                    new RoleInfoPage.AttrNode
                    {
                        type = AttrTypes.Atk,
                        Value = baseAttr.Atk,
                        AddValue = addAttr.Atk
                    },
                    /// 防御
                    new RoleInfoPage.AttrNode
                    {
                        type = AttrTypes.Def,
                        Value = baseAttr.Def,
                        AddValue = addAttr.Def
                    },
                    /// 速度
                    new RoleInfoPage.AttrNode
                    {
                        type = AttrTypes.Speed,
                        Value = baseAttr.Speed,
                        AddValue = addAttr.Speed
                    },
                };
                attriPageInfo.SetData(infoData);

                // Earlier rows are returned to the pool before new ones are taken, so returning to
                // this tab does not stack duplicate rows under AttrView.
                RecycleOjb();
                var values = ParseAllAttributeItems(playerCharacterItem.AllAttr); 

                // Sorts ascending by each attribute's configured Sort field. List.Sort is not
                // stable, so entries with equal Sort values can come out in any order.
                values.Sort((AttrItem a, AttrItem b) =>
                {
                    var ai = a.Type.GetDataByEnumValue<BaseAttrInfo>();
                    var bi = b.Type.GetDataByEnumValue<BaseAttrInfo>();
                    if (ai.Sort > bi.Sort)
                    {
                        return 1;
                    }
                    else if (ai.Sort < bi.Sort)
                    {
                        return -1;
                    }
                    else
                    {
                        return 0;
                    }
                });

                for (int i = 0; i < values.Count; i++)
                {
                    var ocl = values[i];
                    // Each row is a pooled copy of AttrPrefs parented to AttrView, added in sorted
                    // order and tracked in CellList for the next recycle.
                    var obj = ObjectPool.GetInstance().GetObj<InfoAttrObj>(AttrPrefs.gameObject, AttrView);
                    obj.SetData(new InfoAttrParam()
                    {
                        AttrInfo = ocl.Type.GetDataByEnumValue<BaseAttrInfo>(),
                        Value = ocl
                    });
                    CellList.Add(obj);
                }

                break;
            case 1:
                InfoModelBg.sizeDelta = new Vector2(InfoModelBg.sizeDelta.x, height[1]);

                // Tool rows are recycled and rebuilt each time this tab opens, one per
                // CollectActionType value. Values other than the five handled in InfoToolObj get
                // NoneSpr as their icon.
                RecycleToolOjb();
                var toolDatas = GetToolTypes();
                for (int i = 0; i < toolDatas.Count; i++)
                {
                    var obj = ObjectPool.GetInstance().GetObj<InfoToolObj>(infoToolObj.gameObject, toolRoot);
                    obj.SetData(new CollectToolParam()
                    {
                        collectType = toolDatas[i]
                    });
                    toolList.Add(obj);
                }


                subAttrNodes = new List<RoleInfoPage.AttrNode>
                {
                    /// 体力
                    new RoleInfoPage.AttrNode
                    {
                        type = AttrTypes.Fitness,
                        Value = baseAttr.Fitness,
                        AddValue = addAttr.Fitness,
                    },
                    /// 好运
                    new RoleInfoPage.AttrNode
                    {
                        type = AttrTypes.Lucky,
                        Value = baseAttr.Lucky,
                        AddValue = addAttr.Lucky,
                    },
                    /// 魅力
                    new RoleInfoPage.AttrNode
                    {
                        type = AttrTypes.Charm,
                        Value = baseAttr.Charm,
                        AddValue = addAttr.Charm
                    },
                };


                // Trait values come from the total AllAttr rather than from base plus bonus, and
                // these nodes leave AddValue unset.
                var t = playerCharacterItem.AllAttr;
                traitAttrNodes = new List<RoleInfoPage.AttrNode>
                {
                    /// 正值
                    new RoleInfoPage.AttrNode
                    {
                        type = AttrTypes.Justice,
                        Value = t.Justice,
                    },
                    /// 负值
                    new RoleInfoPage.AttrNode
                    {
                        type = AttrTypes.Evil,
                        Value = t.Evil,
                    },
                };

                SetSubAttrNodes();
                SetTraitAttrNodes();
                break;
            default: break;
        }

        // Only the highlight object of the selected tab stays active.
        for (int i = 0; i < BtnObjList.Count; i++)
        {
            if (i == index)
            {
                BtnObjList[i].SetActive(true);
            }
            else
            {
                BtnObjList[i].SetActive(false);
            }
        }

    }

    void RecycleOjb()
    {
        for (int i = 0; i < CellList.Count; i++)
        {
            ObjectPool.GetInstance().RecycleObj(CellList[i].gameObject);
        }
        CellList.Clear();
    }

    void RecycleToolOjb()
    {
        for (int i = 0; i < toolList.Count; i++)
        {
            ObjectPool.GetInstance().RecycleObj(toolList[i].gameObject);
        }
        toolList.Clear();
    }

    /// <summary>
    /// Keeps every AttrTypes value except None, the four core attributes, and Fitness and every
    /// value after it in the enum, then reads each kept value from attrValues.
    /// </summary>
    List<AttrItem> ParseAllAttributeItems(AllAttrValue attrValues)
    {
        var attrs = new List<AttrItem>();
        foreach (var val in EnumsNET.Enums.GetValues<AttrTypes>())
        {
            if (val == AttrTypes.None || val >= AttrTypes.Fitness || val == AttrTypes.Hp || val == AttrTypes.Atk
                || val == AttrTypes.Def || val == AttrTypes.Speed)
            {
                continue;
            }
            var att = attrValues.GetValue(val);
            attrs.Add(new AttrItem
            {
                Type = val,
                Value = att
            });
        }
        return attrs;
    }

    /// <summary>
    /// 采集工具类型
    /// </summary>
    /// <returns></returns>
    List<CollectActionType> GetToolTypes()
    {
        var results = new List<CollectActionType>();
        var valus = Enums.GetValues<CollectActionType>();
        foreach (var val in valus)
        {
            results.Add(val);
        }
        return results;
    }

    void SetSubAttrNodes()
    {
        // One AttrItem is reused for every node. Each pass formats it into a string before the
        // next pass overwrites it.
        AttrItem Item = new AttrItem();
        int index = 0;
        foreach (var temp in subAttrNodes)
        {

            Item.Type = temp.type;
            // The shown value is base plus bonus; for example, a base of 10 with a bonus of 3
            // formats 13. eventTxts and eventTxtsValue need at least as many entries as
            // subAttrNodes, which has three.
            Item.Value = temp.Value + temp.AddValue;
            eventTxts[index].text = temp.type.GetDataByEnumValue<BaseAttrInfo>().Name;
            eventTxtsValue[index].text = CharacterAttrHelper.GetAttributeShow(Item, false);
            
            index++;
        }

        // Labels at an index equal to or past the node count are deactivated.
        for (int i = 0; i < eventTxts.Count; i++)
        {
            eventTxts[i].gameObject.SetActive(index > i);
        }
    }
    /// <summary>
    /// Applies the same fill as SetSubAttrNodes to the two trait nodes, writing into prestigeTxts
    /// and prestigeTxtsValue, which need at least two entries each.
    /// </summary>
    void SetTraitAttrNodes()
    {
        AttrItem Item = new AttrItem();
        int index = 0;
        foreach (var temp in traitAttrNodes)
        {
            Item.Type = temp.type;
            Item.Value = temp.Value + temp.AddValue;
            prestigeTxts[index].text = temp.type.GetDataByEnumValue<BaseAttrInfo>().Name;
            prestigeTxtsValue[index].text = CharacterAttrHelper.GetAttributeShow(Item, false);
            index++;
        }

        for (int i = 0; i < prestigeTxts.Count; i++)
        {
            prestigeTxts[i].gameObject.SetActive(index > i);
        }
    }
}

public class CollectToolParam
{
    public CollectActionType collectType;
}

/// <summary>
/// Shows one collect tool: its icon, a current/cap experience text, a slider, and two star rows.
/// Background stars mark the level cap and filled stars mark the level reached.
/// </summary>
public class InfoToolObj : ViewBehaviour<CollectToolParam>
{
    public Text Txt;
    public Image Icon;
    public Image[] StarImgsBg;
    public Image[] StarImgs;
    public Slider slider;

    private DataManager globeData => Get<DataManager>();
    public Sprite NoneSpr;
    public Sprite Hand;
    public Sprite Axe;
    public Sprite Hoe;
    public Sprite Pick;
    public Sprite Fishing;

    public override void UpdateDisplay()
    {
        base.UpdateDisplay();

        switch (DisplayedData.collectType)
        {
            case CollectActionType.Hand:
                Icon.sprite = Hand;
                break;
            case CollectActionType.Axe:
                Icon.sprite = Axe;
                break;
            case CollectActionType.Hoe:
                Icon.sprite = Hoe;
                break;
            case CollectActionType.Pick:
                Icon.sprite = Pick;
                break;
            case CollectActionType.Fishing:
                Icon.sprite = Fishing;
                break;
            default:
                Icon.sprite = NoneSpr;
                break;
        }
        Icon.SetNativeSize();

        int level = 0;
        string toolValue = "";
        // Collects every level entry for this tool. The level searches below keep the highest
        // qualifying level, so storage order does not matter.
        List<CollectActInfo> infos = Melvitor.DataStorage.GetObjects<CollectActInfo>().Where(o => o.CollectAction == DisplayedData.collectType).ToList();
        int maxLevel = 0;
        int exp = 0;
        if(DisplayedData.collectType == CollectActionType.Hand)
        {
            // For the hand, the level cap is the floor of the HandCollect refine value plus one,
            // so a refine value of 2.7 gives a cap of 3. The experience cap is the Exp of the
            // entry at that level, or 0 if no entry exists.
            maxLevel = (int)Math.Floor((double)globeData.dataCache.Data.RefineValue.GetValue(ZalreRen.Models.RefineEffectModel.RefineTypes.HandCollect)) + 1;
            var info = Melvitor.DataStorage.GetObjects<CollectActInfo>().Where(o => o.Level == maxLevel && o.CollectAction == DisplayedData.collectType).FirstOrDefault();
            exp = info?.Exp ?? 0;
        }
        else
        {
            // Other tools take their experience cap from the owned tools. The level cap is the
            // highest level whose Exp threshold fits under that cap; for example, levels 1 to 3 at
            // 0, 100 and 300 with a cap of 250 give level 2.
            exp = globeData.dataCache.Data.ToolItems.GetCollectToolExpMax(DisplayedData.collectType);
            for (int i = 0; i < infos.Count; i++)
            {
                var temp = infos[i];
                if (temp.Level > maxLevel && temp.Exp <= exp)
                {
                    maxLevel = temp.Level;
                }
            }
        }

        var currentExp = globeData.dataCache.Data.CollectLv.GetValue(DisplayedData.collectType);
        // Current experience is clamped to the cap before the reached level is found, so the
        // slider value never exceeds its maximum.
        currentExp = currentExp > exp ? exp : currentExp;
        for (int i = 0; i < infos.Count; i++)
        {
            var temp = infos[i];
            if (temp.Level > level && temp.Exp <= currentExp)
            {
                level = temp.Level;
            }
        }

        // The text uses the unclamped experience, so it can read above the cap, for example
        // 320/250, while the slider stays full.
        toolValue = globeData.dataCache.Data.CollectLv.GetValue(DisplayedData.collectType) + "/" + exp;
        Txt.text = toolValue;
        slider.maxValue = exp;
        slider.value = currentExp;
        for (int i = 0; i < StarImgsBg.Length; i++)
        {
            StarImgsBg[i].gameObject.SetActive(i < maxLevel);
        }
        for (int i = 0; i < StarImgs.Length; i++)
        {
            StarImgs[i].gameObject.SetActive(i < level);
        }

    }
}

/// <summary>
/// AttributeTips fills newAllValue with the current base value, and fills addValue with that base
/// value minus the level's AddAttr entry.
/// </summary>
public class AttributeNode
{
    public AttrTypes type;
    public int newAllValue;
    public int addValue;
}
public class AttributeParam
{
    public List<AttributeNode> nodes;
}

/// <summary>
/// Fills two parallel text columns under EleAttrGroup. Child 0 gets "name: value" built from
/// addValue, child 1 gets the formatted newAllValue, and node i goes to the i-th text in each
/// column.
/// </summary>
public class AttributeObj : ViewBehaviour<AttributeParam>
{
    public GameObject EleAttrGroup;

    public override void UpdateDisplay()
    {
        base.UpdateDisplay();

        int i = 0;
        AttrItem item = new AttrItem();
        foreach (var temp in DisplayedData.nodes)
        {
            string newValue = "";
            string lastValue = "";
            item.Type = temp.type;
            item.Value = temp.newAllValue;
            newValue = CharacterAttrHelper.GetAttributeShow(item, false);
            // A node is shown only when newAllValue minus addValue is positive. For example, 1200
            // with an addValue of 1000 shows "name: 1000" beside 1200, while a difference of 0
            // hides both texts.
            if (temp.newAllValue - temp.addValue > 0)
            {
                item.Value = temp.addValue;
                lastValue = temp.type.GetDataByEnumValue<BaseAttrInfo>().Name + ": " + CharacterAttrHelper.GetAttributeShow(item, false);
            }

            EleAttrGroup.transform.GetChild(0).transform.GetChild(i).gameObject.SetActive((temp.newAllValue - temp.addValue) > 0);
            EleAttrGroup.transform.GetChild(1).transform.GetChild(i).gameObject.SetActive((temp.newAllValue - temp.addValue) > 0);
            EleAttrGroup.transform.GetChild(0).transform.GetChild(i).GetComponent<Text>().text = lastValue;
            EleAttrGroup.transform.GetChild(1).transform.GetChild(i).GetComponent<Text>().text = newValue;
            i++;
        }
    }

}


//属性提升具体的显示
public class AttributeTips : ViewBehaviour
{
    public UnityEngine.UI.Image titleName;

    public UnityEngine.UI.Text newName;
    public UnityEngine.UI.Text lastName;

    public AttributeObj AttrInfo;

    private PlayerCharacterItem tempDisplayData;

    /// <summary>
    /// Both lookups must find an entry, because the names of both levels and the previous level's
    /// BreakCost are read directly. Because of the Lv - 1 &gt; 0 test, a level 1 character finds no
    /// previous entry.
    /// </summary>
    public void SetAttributeData(PlayerCharacterItem TempDisplayData)
    {
        tempDisplayData = TempDisplayData;

        var CharacterLvInfo = Melvitor.DataStorage.GetObjects<CharacterLvInfo>().Where(o => o.Character != null && o.Character.Equals(TempDisplayData.Info) && o.Lv == TempDisplayData.Lv).FirstOrDefault();
        var CharacterLastLvInfo = Melvitor.DataStorage.GetObjects<CharacterLvInfo>().Where(o => o.Character != null && o.Character.Equals(TempDisplayData.Info) && TempDisplayData.Lv - 1 > 0 && o.Lv == TempDisplayData.Lv - 1).FirstOrDefault();
        gameObject.SetActive(true);
        newName.text = CharacterLvInfo.TypeName + CharacterLvInfo.Name;
        lastName.text = CharacterLastLvInfo.TypeName + CharacterLastLvInfo.Name;

        string path = "";
        // The title sprite path depends on whether the previous level's entry has any BreakCost
        // items.
        if (CharacterLastLvInfo.BreakCost.Count > 0)
        {
            path = "JJ_RT_TPJJ";
        }
        else
        {
            path = "JJ_RT_JJTS";
        }

        TextureLoadHelper.SetSprite(titleName, path, true);
        UpdateAttribute();
    }

    /// <summary>
    /// Rebuilds the four core attribute nodes from the current base values. Each node's newAllValue
    /// minus addValue equals this level's AddAttr value, and AttributeObj uses that difference to
    /// decide which rows are visible.
    /// </summary>
    void UpdateAttribute()
    {
        var BaseAttr = tempDisplayData.BaseAttr ?? new AllAttrValue();

        var CharacterLvInfo = Melvitor.DataStorage.GetObjects<CharacterLvInfo>().Where(o => o.Character != null && o.Character.Equals(tempDisplayData.Info) && o.Lv == tempDisplayData.Lv).FirstOrDefault();

        var data = new AttributeParam();
        data.nodes = new List<AttributeNode>
        {
            /// 生命
            new AttributeNode
            {
                type = AttrTypes.Hp,
                newAllValue = BaseAttr.Hp,
                addValue = BaseAttr.Hp - CharacterLvInfo.AddAttr.Hp,
            },
            /// 攻击
            new AttributeNode
            {
                type = AttrTypes.Atk,
                newAllValue = BaseAttr.Atk,
                addValue = BaseAttr.Atk - CharacterLvInfo.AddAttr.Atk,
            },
            /// 防御
            new AttributeNode
            {
                type = AttrTypes.Def,
                newAllValue = BaseAttr.Def,
                addValue = BaseAttr.Def - CharacterLvInfo.AddAttr.Def,
            },
            /// 速度
            new AttributeNode
            {
                type = AttrTypes.Speed,
                newAllValue = BaseAttr.Speed,
                addValue = BaseAttr.Speed - CharacterLvInfo.AddAttr.Speed,
            },
        };
        AttrInfo.SetData(data);
    }

}
