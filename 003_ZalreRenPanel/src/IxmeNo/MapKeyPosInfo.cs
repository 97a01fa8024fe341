/*
 * Block data for a key position: a string Key, an IsArea flag, and the extra info typed as
 * MapBlockKeyExInfo.
 */
using UnityEngine;
using ZalreRen.Models.MapModels;

namespace IxmeNo
{
    public class MapKeyPosInfo: MonoMapBlockInfo
    {
        public string Key;
        public bool IsArea = false;

        public MapBlockKeyExInfo ExInfo
        {
            get { return _ExInfo as MapBlockKeyExInfo; }
        }
    }
}
