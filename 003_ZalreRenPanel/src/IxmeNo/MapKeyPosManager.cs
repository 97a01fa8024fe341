/*
 * Builds the key-position controllers from this object's children and looks them up by the string
 * key in their block info. Init clears each child controller and gives it an initial KeyPos block
 * whose index is its child order. Updates are routed by the key in the incoming extra info rather
 * than by index.
 */
using UnityEngine;
using ZalreRen.Models.MapModels;

namespace IxmeNo
{
    public class MapKeyPosManager : MapBlockManageBase<MapKeyPosContrl, MapKeyPosInfo>
    {
        public override void Init()
        {
            base.Init();
            int _num = transform.childCount;
            // Reuses an existing list, so calling Init again rebuilds it from the current
            // children.
            if(MapBlocks == null){ MapBlocks = new System.Collections.Generic.List<MapKeyPosContrl>(); }
            else { MapBlocks.Clear();}

            for (int i = 0; i < _num; i++)
            {
                MapKeyPosContrl o = transform.GetChild(i).GetComponent<MapKeyPosContrl>();
                MapBlocks.Add(o);
                o.Clear();
            }

            for (int i = 0; i < MapBlocks.Count; i++)
            {
                MapBlocks[i].SetMapBlockInit(new MapBlockInfo()
                {
                    LocationType = MapLocationType.KeyPos,
                    LocationIndex = i,
                });
            }
        }

        public MapKeyPosContrl GetTargetPos(string posKey)
        {
            // Carriage returns are stripped, and then the key must match exactly; when nothing
            // matches, null is returned.
            posKey = posKey.Replace("\r", "");
            return MapBlocks.Find(o => { return o.BlockInfo.Key.Equals(posKey); });
        }

        public override void UpdateMapBlock(MapBlockInfo mapBlock)
        {
            MapBlockKeyExInfo exInfo = mapBlock.ExInfo as MapBlockKeyExInfo;
            string key = exInfo.Key;
            // Blocks whose key matches no controller are dropped.
            MapKeyPosContrl block = MapBlocks.Find(o => o.BlockInfo.Key.Equals(key));
            if (block != null)
            {
                block.SetMapBlock(mapBlock);
            }
        }
    }
}
