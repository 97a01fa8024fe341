/*
 * Fills the normal block controllers from this object's children in child order, so a block's
 * LocationIndex selects the child at that position. Unlike the other managers here, it sets no
 * initial block data.
 */
using UnityEngine;
using ZalreRen.Models.MapModels;

namespace IxmeNo
{
    public class MapNormalManager:MapBlockManageBase<MapNormalContrl,MapNormalInfo>
    {
        public override void Init()
        {
            base.Init();
            int _num = transform.childCount;
            if (MapBlocks == null) { MapBlocks = new System.Collections.Generic.List<MapNormalContrl>(); }
            else { MapBlocks.Clear(); }

            for (int i = 0; i < _num; i++)
            {
                MapNormalContrl o = transform.GetChild(i).GetComponent<MapNormalContrl>();
                MapBlocks.Add(o);
            }
        }
    }
}
