using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;

namespace LanneVel
{
    /// <summary>
    /// The map data shared by the map scene: the tile data of all maps (loaded once, on first use),
    /// the index of the map shown now, and the path-finding grid built for it by Map.InitMap.
    /// </summary>
    public static class IxmeNoData
    {
        /// <summary>
        /// Addressable key of the TileMapSerialize asset (its file name).
        /// </summary>
        public const string MapDataKey = "MapTileData";

        /// <summary>
        /// Tile data of every map, indexed by MapConfigInfo.MapID; null until Init has loaded it.
        /// </summary>
        public static TileMapSerialize MapData;

        /// <summary>
        /// Index into MapData.Data of the map shown now.
        /// </summary>
        public static int MapID;

        /// <summary>
        /// Path-finding grid of the current map: one Point per cell of the walk layer.
        /// </summary>
        public static Dictionary<Vector2, Point> map = new Dictionary<Vector2, Point>();

        /// <summary>
        /// Loads MapData; on failure it stays null and the error is logged.
        /// </summary>
        public static IEnumerator Init()
        {
            var handle = Addressables.LoadAssetAsync<TileMapSerialize>(MapDataKey);
            yield return handle;
            if (handle.Status == AsyncOperationStatus.Succeeded && handle.Result != null)
            {
                MapData = handle.Result;
            }
            else
            {
                Debug.LogError("IxmeNoData: map data " + MapDataKey + " not loaded");
            }
        }
    }
}
