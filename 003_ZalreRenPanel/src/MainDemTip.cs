/*
 * Shows a demonization indicator whose stars follow the current map's demonization level, and
 * opens the demonization skill tip panel when clicked. Visibility is recomputed on start, on map
 * demonization updates and on character updates.
 */
using Melvitor.UnityRex;
using System;
using UnityEngine;
using UnityEngine.UI;

public class MainDemTip : ViewBehaviour
{
    public GameObject[] StarObjs;

    protected override void Awake()
    {
        base.Awake();

        Listeners += Rexes.MapDemUpdate.AsRexListener().Subscribe(_ => UpdateDisplay());
        Listeners += this.GetComponent<Button>().AsRexListener().Subscribe(_ =>
        {
            UIManager.Instance.Show(ZalreRenPanel.DemSkillTipPanel.Name, null);
        });
        Listeners += Rexes.AllCharacterUpdate.AsRexListener().Subscribe(_ =>
        {
            this.gameObject.SetActive(false);
        });

        // Both AllCharacterUpdate handlers set the same object's visibility. This one shows it
        // only when the event's Arg1 is true and the map is demonized.
        Listeners += Rexes.AllCharacterUpdate.AsRexListener().Subscribe(a =>
        {
            bool dem = a.Arg1 ? mapSubSystem.IsOnDem() : false;
            this.gameObject.SetActive(dem);
        });
    }

    private void Start()
    {
        UpdateDisplay();
    }

    public override void UpdateDisplay()
    {
        base.UpdateDisplay();

        bool dem = mapSubSystem.IsOnDem();
        this.gameObject.SetActive(dem);
        if (dem)
        {
            int level = (int)dataManager.dataCache.CurrentMapData.DemonizationLv;
            for (int i = 0; i < StarObjs.Length; i++)
            {
                // Stars are shown up to and including index level, so level 2 lights stars 0, 1
                // and 2.
                StarObjs[i].SetActive(i <= level);
            }
        }
    }

    protected MapManager mapSubSystem { get => Get<MapManager>(); }
    protected DataManager dataManager { get => Get<DataManager>(); }
}
