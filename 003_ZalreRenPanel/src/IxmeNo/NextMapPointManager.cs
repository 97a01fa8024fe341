/*
 * Fills the next-map point controllers from this object's children and gives each an initial
 * NextMapPoint block indexed by child order. It also finds the map position of the point that
 * leads to a given map key.
 */
using UnityEngine;
using ZalreRen.Models.MapModels;

namespace IxmeNo
{
    public class NextMapPointManager : MapBlockManageBase<NextMapPointContrl, NextMapPointInfo>
    {
        private System.Collections.Generic.Dictionary<string, NextMapPointInfo> pointDic;
        public override void Init()
        {
            base.Init();
            pointDic = new System.Collections.Generic.Dictionary<string, NextMapPointInfo>();
            int _num = transform.childCount;
            if (MapBlocks == null) { MapBlocks = new System.Collections.Generic.List<NextMapPointContrl>(); }
            else { MapBlocks.Clear(); }

            for (int i = 0; i < _num; i++)
            {
                NextMapPointContrl o = transform.GetChild(i).GetComponent<NextMapPointContrl>();
                MapBlocks.Add(o);
            }
            for (int i = 0; i < MapBlocks.Count; i++)
            {
                MapBlocks[i].SetMapBlockInit(new MapBlockInfo()
                {
                    LocationType = MapLocationType.NextMapPoint,
                    LocationIndex = i,
                });
            }
        }

        public Vector3Int GetTargetMapPointPos(string mapKey)
        {
            // Null-conditional access skips controllers whose block info or extra info is missing
            // or has no Map.
            NextMapPointContrl contrl = MapBlocks.Find(o => { return (o.BlockInfo?.ExInfo?.Map != null && o.BlockInfo.ExInfo.Map.Equals(mapKey)); });
            if (contrl)
            {
                return contrl.mapPos;
            }
            // With no match, Vector3Int.forward (0, 0, 1) is returned, so callers can test for
            // that value.
            return Vector3Int.forward;
        }
    }
}
