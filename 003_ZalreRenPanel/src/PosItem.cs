/*
 * Shows one marker on the world map, loaded from config under "WorldMapConfig." plus the key of
 * the MapPointConfig on the same object; a marker with no config entry is hidden. Clicking opens
 * the map tips panel with the marker's config, the start position set by the city panel and the
 * marker's own local position.
 */
using UnityEngine;
using UnityEngine.UI;
using Melvitor;
using Melvitor.UnityRex;
using MapPoint;
using ZalreRen.Models.CityModel;
using Melvitor.Rex;
using ZalreRen.Models;
using ZalreRen.Models.QuestModels;

public class PosItem : ViewBehaviour
{
    public Button btn;
    public Image headPos;
    public GameObject groupBg;
    public Text groupName;
    public Text posName;
    public Image stageImage;
    public Vector3 startPos;
    public BigMapInfo config;

    private const string ConfigID = "WorldMapConfig";

    private string cityKey;

    void Start()
    {
        AddEventTigger();
    }

    private void AddEventTigger()
    {
        // The subscription is added to Listeners in Start, so the button has no handler until
        // Start has run.
        Listeners += btn.AsRexListener().Subscribe(_ =>
        {
            var mapConfig = transform.GetComponent<MapPointConfig>();
            var prefix = ConfigID + "." + mapConfig.Key;

            // CityKey here gets this marker's config key, not the city key passed to Open.
            UIManager.Instance.Show("Panel_MapTips", new OpenParam
            {
                MapConfig = config,
                MapStartPos = startPos,
                MapTargetPos = transform.localPosition,
                CityKey = prefix
            });
        });
    }

    public void Open(string CityKey)
    {
        cityKey = CityKey;
        UpdateDisplay();
    }

    public override void UpdateDisplay()
    {
        base.UpdateDisplay();
        var mapConfig = transform.GetComponent<MapPointConfig>();
        var prefix = ConfigID + "." + mapConfig.Key;

        config = DataStorage.GetObject<BigMapInfo>(prefix);
        if (config == null)
        {
            gameObject.SetActive(false);
            return;
        }

        gameObject.SetActive(true);
        groupName.text = config.GroupName;
        posName.text = config.Name;
        var questData = Get<DataManager>().Task.GetQuestData(config.GetCityObject().OpenPost);
        // The stage mark appears only when the quest named by the city's OpenPost exists and its
        // reward has been claimed.
        stageImage.gameObject.SetActive(questData != null && questData.IsGetReward == true);
        // headPos is visible only on a marker whose configured city equals the key from Open.
        if (cityKey == config.City)
        {
            headPos.color = Color.white;
        }
        else
        {
            headPos.color = Color.clear;
        }
    }
}
