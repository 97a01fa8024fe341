/*
 * Block data for a point leading to another map, exposing its extra info as
 * MapBlockNextMapPointExInfo.
 */
using UnityEngine;
using ZalreRen.Models.MapModels;

namespace IxmeNo
{
    public class NextMapPointInfo: MonoMapBlockInfo
    {
        public MapBlockNextMapPointExInfo ExInfo
        {
            get { return _ExInfo as MapBlockNextMapPointExInfo; }
        }
    }
}
