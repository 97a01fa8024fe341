using System.Collections.Generic;
using System.Linq;
using ZalreRen.Models.CityModel;
using ZalreRen.Models.InventoryModels;

/// <summary>
/// Donates items to a city's prosperity (ProsperousPanel's donateBtn, with the CityKey): the picked
/// stacks and their worth (ProsperousData.GetDonateValue, each item one by one) are sent as
/// CityDonate; the city's answer (CityUpsertNotify) redraws the prosperity panel.
/// </summary>
public class ProsperousBagPanel : PickBagPanel
{
    string cityKey;

    protected override void Awake()
    {
        base.Awake();
        NAME = "Panel_ProsperousBag";
    }

    public override void Open(OpenParam openParam)
    {
        cityKey = openParam.CityKey;
        base.Open(openParam);
    }

    protected override int InitCount() => 1;

    /// <summary>
    /// Only an item of some donation value (DonateCardinalNum, what GetDonateValue counts) is
    /// picked; any other only shows its tip.
    /// </summary>
    protected override bool CanPick(PlayerInventoryItem item) => item.GetItemObject()?.DonateCardinalNum > 0;

    /// <summary>
    /// The prosperity the picked items add.
    /// </summary>
    int Worth()
    {
        var items = Picked.SelectMany(o => Enumerable.Repeat(new PlayerInventoryItem { Item = o.Item, Count = 1 }, o.Count)).ToList();
        return (int)Data.prosperousData.GetDonateValue(items, 0, cityKey)[1];
    }

    protected override string PickText() => "+" + Worth();

    protected override void OnSure()
    {
        if (picked.Count == 0)
            return;
        Get<CityModelSender>().SendCityDonate(new CityDonate
        {
            City = cityKey,
            Variety = picked.Count,
            Items = Picked,
            ItemValue = Worth(),
        }).OnResult(o => Close());
    }
}
