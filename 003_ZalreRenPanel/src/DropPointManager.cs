/*
 * Manages drop points on the map, with one control object per drop location index that is reused
 * on later updates. Init clears all existing children and the list. Updates create or refresh a
 * control, and removal only plays the pick-up display.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Tilemaps;

using Melvitor.Helpers;

using ZalreRen.ClientHelper;
using ZalreRen.Models.MapModels;

using IxmeNo;

public class DropPointManager : MapBlockManageBase<CollectDropBlockContrl, CollectDropBlockInfo>
{
    public GameObject DropObj;

    public override void Init()
    {
        base.Init();

        for (int i = transform.childCount - 1; i >= 0; i--)
        {
            // DestroyImmediate removes the children at once rather than at the end of the frame.
            DestroyImmediate(transform.GetChild(i).gameObject);
        }
        MapBlocks.Clear();
    }

    public override void UpdateMapBlock(MapBlockInfo mapBlock)
    {
        var blockContrl = MapBlocks.Where(o => o.LocationIndex == mapBlock.LocationIndex).FirstOrDefault();
        if(blockContrl != null)
        {
            blockContrl.SetMapBlock(mapBlock);
            return;
        }
        GameObject obj = new GameObject();
        obj.transform.SetParent(this.transform, false);
        obj.transform.position = Vector3.zero;
        var contrl = obj.AddComponent<CollectDropBlockContrl>();
        // The prefab is assigned before SetMapBlock so it is in place when the block data is
        // applied.
        contrl.DropObj = DropObj;

        contrl.SetMapBlock(mapBlock);
        MapBlocks.Add(contrl);
    }

    public override void RemoveMapBlock(MapBlockInfo mapBlock)
    {
        var blockContrl = MapBlocks.Where(o => o.LocationIndex == mapBlock.LocationIndex).FirstOrDefault();
        // The control stays in MapBlocks, so a later update for the same index reuses it.
        if (blockContrl != null)
        {
            blockContrl.PickUpDisplay();
        }
    }
}
