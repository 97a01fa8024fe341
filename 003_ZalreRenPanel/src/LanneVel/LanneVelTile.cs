using UnityEngine.Tilemaps;

namespace LanneVel
{
    /// <summary>
    /// A map tile that also says whether a character may stand on it. The walk layer of every map
    /// is painted with such tiles (XYtileCenter.WalkTile).
    /// </summary>
    public class LanneVelTile : Tile
    {
        public bool walkable = true;
    }
}
