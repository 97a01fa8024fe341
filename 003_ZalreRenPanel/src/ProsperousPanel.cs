/*
 * Shows one city's prosperity panel: name, element and state icons, an exp slider, level stars,
 * the two item-type lists, a row of building cells and a row of emergency cells, plus a detail
 * popup built when it is opened. Open reads the city key from its parameter and closes the panel
 * if no city data exists. Each city update fetches the city data again and rebuilds the panel.
 * Every rebuild recycles the previous cells into the shared ObjectPool under a per-kind key before
 * taking new ones. Each cell's button opens a tip box with its description.
 */
using Melvitor;
using Melvitor.UnityRex;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Melvitor.Rex;
using ZalreRen;
using ZalreRen.ClientHelper;
using ZalreRen.Helpers;
using ZalreRen.Models;
using ZalreRen.Models.CityModel;
using ZalreRen.Models.InventoryModels;


public class ProsperousPanel : BasePanel
{
    public Button donateBtn;
    public Button particularsBtn;
    public Button particularsCloseBtn;
    public Button EmergencyTipsCloseBtn;
    public Button ArchitectureTipsCloseBtn;
    public Button nextPageBtn;
    public Button lastPageBtn;

    public Image BullElements;
    public Image cityIcon;
    public Image Icon;
    public Image Icon1;

    public Text cityName;
    public Text ArchitectureTipsDesc;
    public Text EmergencyTipsDesc;
    public Text ParticularsTipsDesc;
    public Text Bulltxt;
    public Text Badtxt;
    public Slider slider;
    public Text progressValue;

    public GameObject[] star;
    public GameObject[] starBG;

    public ScrollRect scroll;
    public Transform EmergencyRoot;
    public Transform EmergencyTips;
    public Transform ArchitectureTips;
    public Transform ArchitectureItemGrids;

    public GameObject ArchitectureItem;
    /// <summary>
    /// Building cells currently taken from the pool; the list is created the first time the clear
    /// method runs.
    /// </summary>
    private List<ArchitectureItem> ArchitectureItemCellList;

    public Transform EmergencyItemGrids;
    public GameObject EmergencyItem;
    private List<EmergencyItem> EmergencyItemCellList;

    public Transform ParticularsItemGrids;
    public GameObject ParticularsItem;
    private List<ParticularsItem> ParticularsItemCellList;

    public Transform ParticularsTipsModel;

    private string cityKey;
    private PlayerCityItem playerCityItem;
    /// <summary>
    /// Building count from the last rebuild, used by the page buttons to size one scroll step.
    /// </summary>
    private int ArchitectureItemCount=0;

    public override void AddListeners()
    {
        base.AddListeners();
        Listeners += Rexes.CityUpdate.AsRexListener().Subscribe(_ =>
        {
            // The data is fetched again before redrawing, so the panel and the slider maximum
            // follow the updated city.
            playerCityItem = Data.GetCityData(cityKey);
            slider.maxValue = playerCityItem.GetLvInfo().Exp;
            UpdatePanelView();
        });
        Listeners += particularsBtn.AsRexListener().Subscribe(_ =>
        {
            // Detail cells are rebuilt each time the popup opens, not on city updates.
            SetParticularsTipsModel();
            ParticularsTipsModel.gameObject.SetActive(true);
        });
        Listeners += particularsCloseBtn.AsRexListener().Subscribe(_ =>
        {
            ParticularsTipsModel.gameObject.SetActive(false);
        });
        Listeners += EmergencyTipsCloseBtn.AsRexListener().Subscribe(_ =>
        {
            EmergencyTips.gameObject.SetActive(false);
        });
        Listeners += ArchitectureTipsCloseBtn.AsRexListener().Subscribe(_ =>
        {
            ArchitectureTips.gameObject.SetActive(false);
        });
        Listeners += nextPageBtn.AsRexListener().Subscribe(_ =>
        {
            // One step is 1/(count-4) of the scroll range, so the list is assumed to show four
            // cells at once. Example: 8 buildings give steps of 0.25. With 4 or fewer there is
            // nothing to page, so the position is left as it is.
            if (ArchitectureItemCount <= 4) return;
            float index = 1f / (ArchitectureItemCount - 4);
            scroll.normalizedPosition = new Vector2(scroll.normalizedPosition.x + index, 0);
        }); 
        Listeners += lastPageBtn.AsRexListener().Subscribe(_ =>
        {
            if (ArchitectureItemCount <= 4) return;
            // Same step as the next-page button, subtracted to move back.
            float index = 1f / (ArchitectureItemCount - 4);
            scroll.normalizedPosition = new Vector2(scroll.normalizedPosition.x - index, 0);
        });
        Listeners += donateBtn.AsRexListener().Subscribe(_ =>
        {
            // The donation panel receives only the city key.
            UIManager.Instance.Show("Panel_ProsperousBag", new OpenParam { CityKey = cityKey });
        });
    }

    public override void Open(OpenParam openParam = null)
    {
        base.Open(openParam);
        // Requires an OpenParam carrying CityKey; the key is kept for every later lookup and
        // refresh.
        cityKey = openParam.CityKey;
        playerCityItem = Data.GetCityData(cityKey);

        if (playerCityItem == null)
        {
            Close();
            return;
        }
        // The slider maximum is the current level's exp requirement.
        slider.maxValue = playerCityItem.GetLvInfo().Exp;
        UpdatePanelView();
    }

    private void UpdatePanelView()
    {
        // Both creation methods recycle their old cells first, so repeated updates do not stack
        // cells.
        CreatEmergencyItem();
        CreatArchitectureItem();

        var cityInfo = playerCityItem.GetInfoObject();
        var fiveInfo = Data.prosperousData.GetFiveElementsInfo(cityKey);
        var materialddInfo = Data.prosperousData.GetCityMaterialNeedInfo(cityKey);


        TextureLoadHelper.SetSprite(BullElements, fiveInfo.Icon, true);
        cityName.text = cityInfo.Name;
        TextureLoadHelper.SetSprite(Icon, materialddInfo.StateIcon, true);
        TextureLoadHelper.SetSprite(Icon1, materialddInfo.StateIcon, true);
        slider.value = playerCityItem.Exp;
        // A zero exp requirement shows a fixed label instead of a fraction; otherwise the text
        // reads like 120/300.
        progressValue.text = playerCityItem.GetLvInfo().Exp == 0 ? "已满级" : $"{playerCityItem.Exp}/{playerCityItem.GetLvInfo().Exp}";
        string BadBulltxt = "";
        // Joins the BadItemTypes names with commas and no trailing comma: types A and B give
        // "A,B". An empty list leaves the text empty.
        for (int i = 0; i < fiveInfo.BadItemTypes.Count; i++)
        {
            if (fiveInfo.BadItemTypes.Count - 1 != i)
            {
                BadBulltxt += $"{fiveInfo.BadItemTypes[i].GetDataByEnumValue<InventoryItemTypeInfo>().Name},";
            }
            else
            {
                BadBulltxt += $"{fiveInfo.BadItemTypes[i].GetDataByEnumValue<InventoryItemTypeInfo>().Name}";
            }
        }
        string bulltxt = "";
        // Same join for BullItemTypes.
        for (int i = 0; i < fiveInfo.BullItemTypes.Count; i++)
        {
            if (fiveInfo.BullItemTypes.Count - 1 != i)
            {
                bulltxt += $"{fiveInfo.BullItemTypes[i].GetDataByEnumValue<InventoryItemTypeInfo>().Name},";
            }
            else
            {
                bulltxt += $"{fiveInfo.BullItemTypes[i].GetDataByEnumValue<InventoryItemTypeInfo>().Name}";
            }
        }
        Bulltxt.text = bulltxt;
        Badtxt.text = BadBulltxt;

        // Counts the level rows configured for this city.
        var list = Melvitor.DataStorage.GetObjects<CityLvInfo>().Where(o => o.City == cityKey);
        int count = 0;
        foreach (var item in list)
        {
            count++;
        }

        // Shows count - 1 star backgrounds: 5 level rows give 4 visible backgrounds.
        for (int i = 0; i < starBG.Length; i++)
        {
            starBG[i].SetActive((count - 1 > i) ? true : false);
        }
        // Colours the first Lv stars: at Lv 2, stars 0 and 1 turn white and the rest are cleared.
        for (int i = 0; i < star.Length; i++)
        {
            if (playerCityItem.Lv > i)
            {
                star[i].GetComponent<Image>().color = Color.white;
            }
            else
            {
                star[i].GetComponent<Image>().color = Color.clear;
            }
        }
    }

    #region 建筑
    private void CreatArchitectureItem()
    {
        ClearArchitectureItemList();
        var list = Data.prosperousData.GetArchitectureItemList(cityKey);
        // Saved for the page buttons before the cells are created.
        ArchitectureItemCount = list.Count;
        for (int i = 0; i < list.Count; i++)
        {
            // The pool key must match the key used in ClearArchitectureItemList.
            var obj = ObjectPool.GetInstance().GetObj("ArchitectureItem", ArchitectureItem);
            obj.transform.SetParent(ArchitectureItemGrids, false);
            var item = obj.GetComponent<ArchitectureItem>();
            item.SetData(list[i]);
            ArchitectureItemCellList.Add(item);
        }
        for (int i = 0; i < ArchitectureItemCellList.Count; i++)
        {
            var item = ArchitectureItemCellList[i];
            // The lambda captures the loop-local item, so each button shows its own building's
            // description. Literal backslash-n sequences in that text become line breaks.
            Listeners += item.GetComponent<Button>().AsRexListener().Subscribe(o =>
            {
                ArchitectureTips.gameObject.SetActive(true);
                ArchitectureTipsDesc.text = item.DisplayedData.Desc.Replace("\\n", "\n");
            });
        }
    }
    private void ClearArchitectureItemList()
    {
        if (ArchitectureItemCellList == null)
        {
            ArchitectureItemCellList = new List<ArchitectureItem>();
        }
        // Walks backwards, so removing an item does not shift entries still to be visited.
        for (int i = ArchitectureItemCellList.Count - 1; i >= 0; i--)
        {
            var item = ArchitectureItemCellList[i];
            ObjectPool.GetInstance().RecycleObj(item.gameObject, "ArchitectureItem");
            ArchitectureItemCellList.Remove(item);
        }
        // Detaches every child still under the grid, so new cells start a fresh row.
        ArchitectureItemGrids.DetachChildren();
    }
    #endregion

    #region 突发
    private void CreatEmergencyItem()
    {
        ClearEmergencyItemList();
        // Emergencies come from the current level's info.
        List<EmergencyShow> list = playerCityItem.GetLvInfo().EmergencyShow;
        for (int i = 0; i < list.Count; i++)
        {
            var obj = ObjectPool.GetInstance().GetObj("EmergencyItem", EmergencyItem);
            obj.transform.SetParent(EmergencyItemGrids, false);
            var item = obj.GetComponent<EmergencyItem>();
            item.SetData(list[i]);
            EmergencyItemCellList.Add(item);
        }
        // The emergency area is hidden when the current level lists no emergencies.
        EmergencyRoot.gameObject.SetActive(list.Count > 0 ? true : false);
        for (int i = 0; i < EmergencyItemCellList.Count; i++)
        {
            var item = EmergencyItemCellList[i];
            Listeners += item.GetComponent<Button>().AsRexListener().Subscribe(o =>
            {
                EmergencyTips.gameObject.SetActive(true);
                EmergencyTipsDesc.text = item.DisplayedData.Desc.Replace("\\n", "\n");
            });
        }
    }
    private void ClearEmergencyItemList()
    {
        if (EmergencyItemCellList == null)
        {
            EmergencyItemCellList = new List<EmergencyItem>();
        }
        for (int i = EmergencyItemCellList.Count - 1; i >= 0; i--)
        {
            var item = EmergencyItemCellList[i];
            // Same pool key as in CreatEmergencyItem.
            ObjectPool.GetInstance().RecycleObj(item.gameObject, "EmergencyItem");
            EmergencyItemCellList.Remove(item);
        }
        EmergencyItemGrids.DetachChildren();
    }
    #endregion

    #region 繁华
    private void SetParticularsTipsModel()
    {
        ClearParticularsItemList();
        var cityInfo = playerCityItem.GetInfoObject();
        // Detail rows are filtered by city and by whether their IsWeek matches the current flag
        // from prosperousData.
        bool isWeek = Data.prosperousData.GetIsWeek();
        var materialddInfo = Melvitor.DataStorage.GetObjects<CityMaterialNeedDescInfo>().Where(o => o.City == cityKey && isWeek == o.IsWeek).ToList();

        for (int i = 0; i < materialddInfo.Count; i++)
        {
            var obj = ObjectPool.GetInstance().GetObj("ParticularsItem", ParticularsItem);
            obj.transform.SetParent(ParticularsItemGrids, false);
            var item = obj.GetComponent<ParticularsItem>();
            item.SetData(materialddInfo[i]);
            ParticularsItemCellList.Add(item);
        }
        // Literal backslash-n sequences in the configured text become real line breaks.
        ParticularsTipsDesc.text = cityInfo.Prosperousinfo.Replace("\\n", "\n");
    }
    private void ClearParticularsItemList()
    {
        if (ParticularsItemCellList == null)
        {
            ParticularsItemCellList = new List<ParticularsItem>();
        }
        for (int i = ParticularsItemCellList.Count - 1; i >= 0; i--)
        {
            var item = ParticularsItemCellList[i];
            // Same pool key as in SetParticularsTipsModel.
            ObjectPool.GetInstance().RecycleObj(item.gameObject, "ParticularsItem");
            ParticularsItemCellList.Remove(item);
        }
        ParticularsItemGrids.DetachChildren();
    }
    #endregion
}
