/*
 * Base component holding a map block's data. Subclasses expose the shared extra info through a
 * typed ExInfo property, which yields null when the stored object is of another type.
 */
using UnityEngine;
using ZalreRen.Models.MapModels;

namespace IxmeNo
{
    public class MonoMapBlockInfo : Melvitor.UnityRex.RexBehaviour
    {
        private MapBlockInfo _mapBlockInfo;
        public MapBlockInfo mapBlockInfo
        {
            get
            {
                return _mapBlockInfo;
            }
            set
            {
                // Assigning caches the type, index and extra info; null resets them to None, -1
                // and null.
                _mapBlockInfo = value;
                _LocationType = value == null?MapLocationType.None: value.LocationType;
                _LocationIndex = value == null ? -1 : value.LocationIndex;
                _ExInfo = value == null ? null : value.ExInfo;
            }
        }

        protected MapLocationType _LocationType;
        public MapLocationType LocationType
        {
            get
            {
                return _LocationType;
            }
        }

        protected int _LocationIndex;
        public int LocationIndex
        {
            get
            {
                return _LocationIndex;
            }
        }

        protected MapBlockExInfo _ExInfo;
    }
}
