/*
 * Bundles a fight's win flag, its reward items and a callback for closing into one object.
 */
using Melvitor.Rex;
using Melvitor.UnityRex;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using ZalreRen;
using ZalreRen.ClientHelper;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;

public class FightEndParams
{
    public bool IsWin;
    public List<PlayerInventoryItem> FightRewards;

    public UnityAction OnCloseCall;
}
