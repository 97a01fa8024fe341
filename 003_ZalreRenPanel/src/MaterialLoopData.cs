using System.Collections.Generic;
using Melvitor.Rex.Mapping;
using ZalreRen;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.RecipeModel;

/// <summary>
/// One material loop (ring) of the refine screen as its cell and the refine bag see it: the loop
/// id, the materials shown as put into it, and whether it is unlocked. Everything else (config,
/// put counts, element totals, candidate bag items) is read from the DataManager's refine state.
/// </summary>
public class MaterialLoopData
{
    public string Loop;

    readonly List<ItemVO> _materials = new List<ItemVO>();

    /// <summary>
    /// Unlock state set by the refine panel; until it is set the loop follows DataManager's
    /// unlocked loops (main and star loops start unlocked).
    /// </summary>
    bool? _unlock;

    DataManager Data => RexMapper.Global.Get<DataManager>();

    /// <summary>
    /// The loop's config.
    /// </summary>
    public MaterialLoop LoopInfo => Data.RefineData.GetMaterialLoopInfo(Loop);

    /// <summary>
    /// How many materials the loop takes by config (DataManager adds the refine bonus).
    /// </summary>
    public int PutMax => LoopInfo.PutNum;

    /// <summary>
    /// How many materials are in the loop now.
    /// </summary>
    public int PutNum => Data.GetPutMaterialCount(Loop);

    public void AddMaterial(ItemVO item)
    {
        if (item != null)
        {
            _materials.Add(item);
        }
    }

    /// <summary>
    /// Takes the material put in last out again.
    /// </summary>
    public void RemoveMaterial()
    {
        if (_materials.Count > 0)
        {
            _materials.RemoveAt(_materials.Count - 1);
        }
    }

    public List<ItemVO> GetMaterialList()
    {
        return _materials;
    }

    /// <summary>
    /// Back to the state of a freshly opened refine screen: no materials, unlock state from the
    /// DataManager again.
    /// </summary>
    public void ResetLoop()
    {
        _materials.Clear();
        _unlock = null;
    }

    public void SetUnlock(bool isUnlock)
    {
        _unlock = isUnlock;
    }

    public bool IsUnlock()
    {
        return _unlock ?? Data.ContainsUnlockLoop(Loop);
    }

    /// <summary>
    /// True when one more material may go in: the loop is unlocked, its own limit (config plus the
    /// refine bonus) is not reached, and neither is the total limit.
    /// </summary>
    public bool IsCanPutItem()
    {
        return IsUnlock()
            && PutNum < PutMax + Data.GetAddLoopPutCount()
            && Data.GetTotalPutCount() < Data.MaxPutIn;
    }

    /// <summary>
    /// The material the loop asks for, by item ExId or by item type, as an icon entry.
    /// </summary>
    public ItemVO GetNeedItem()
    {
        var material = LoopInfo.Material;
        if (material == null)
        {
            return null;
        }
        return new ItemVO
        {
            ItemExId = material.ItemExId,
            Type = material.itemType,
            Count = material.Value,
            isMain = LoopInfo.isMain,
        };
    }

    /// <summary>
    /// The bag items that can go into this loop (minus those already put into loops): items of
    /// the asked ExId, else of the asked type, else all.
    /// </summary>
    public List<PlayerInventoryItem> GetMaterialLoopItems()
    {
        var material = LoopInfo.Material;
        if (material != null && !string.IsNullOrEmpty(material.ItemExId))
        {
            return Data.GetAllRefineMaterial(material.ItemExId);
        }
        if (material != null && material.itemType != ItemType.None)
        {
            return Data.GetAllRefineMaterial(material.itemType);
        }
        return Data.GetAllRefineMaterial();
    }

    /// <summary>
    /// The element the loops before this one must hold for it to unlock: the strongest of the
    /// five elements of the loop's ElementValue (Value 0 when it asks for none).
    /// </summary>
    public ElementItem GetUnlockElement()
    {
        var unlock = new ElementItem();
        var value = LoopInfo.ElementValue;
        if (value == null)
        {
            return unlock;
        }
        for (var type = ItemElementTypes.Gold; type <= ItemElementTypes.Soil; type++)
        {
            if (value.GetValue(type) > unlock.Value)
            {
                unlock = new ElementItem();
                unlock.Add(type, value.GetValue(type));
            }
        }
        return unlock;
    }

    /// <summary>
    /// The elements of the materials put into this loop.
    /// </summary>
    public AllElementValue GetItemListElement()
    {
        return Data.GetLoopMaterialElement(Loop);
    }

    /// <summary>
    /// The loop effect the materials in it reach now ("" for none).
    /// </summary>
    public string GetCurEffectKey()
    {
        return GetTopEffectKey(GetItemListElement());
    }

    /// <summary>
    /// The loop effect the loop would reach with one more material of the given elements ("" for
    /// none).
    /// </summary>
    public string GetAdvanceCostItemEffectKey(AllElementValue itemElement)
    {
        var feed = new AllElementValue();
        feed.Add(GetItemListElement());
        if (itemElement != null)
        {
            feed.Add(itemElement);
        }
        return GetTopEffectKey(feed);
    }

    /// <summary>
    /// As ClientRefineFeatures.AddRefineCostByLoop pairs them: the Nth effect found needs the first
    /// N NeedElementValue entries together; the last effect whose need the feed meets wins.
    /// </summary>
    string GetTopEffectKey(AllElementValue feed)
    {
        var refine = Data.RefineData;
        var loopInfo = LoopInfo;
        string top = "";
        var need = new ElementItem(0);
        int count = 0;
        foreach (var eff in loopInfo.Effects)
        {
            if (refine.GetEffectInfo(eff) == null)
            {
                continue;
            }
            if (loopInfo.NeedElementValue.Count > count)
            {
                need.Add(loopInfo.NeedElementValue[count]);
            }
            if (refine.CompareElementValue(feed, need))
            {
                top = eff;
            }
            count++;
        }
        return top;
    }
}
