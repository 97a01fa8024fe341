using System;
using UnityEngine;

namespace Tests.Game
{
    public sealed partial class GameSession
    {
        /// <summary>
        /// Taps the map at a cell: the console screen's tap at the screen point the main camera
        /// shows the cell's centre at (MapBehaviour.Update reads it back through ScreenToWorldPoint).
        /// </summary>
        public void TapCell(Vector3Int cell)
        {
            var world = MapManager.Instance.bgTilemap.GetCellCenterWorld(cell);
            var screen = Camera.main.WorldToScreenPoint(world);
            ConsoleScreen.Execute($"tap {screen.x.ToString(System.Globalization.CultureInfo.InvariantCulture)} {screen.y.ToString(System.Globalization.CultureInfo.InvariantCulture)}");
        }
    }
}
