using System;
using GameServer;
using UnityEngine;

namespace Tests.Game
{
    public sealed partial class GameSession
    {
        /// <summary>
        /// Taps the map at a cell: the console screen's tap at the screen point the main camera
        /// shows the cell's centre at (MapBehaviour.Update reads it back through ScreenToWorldPoint).
        /// </summary>
        /// <summary>
        /// Clicks the talk panel on until it closes (each click shows the next line of the dialog).
        /// </summary>
        public void TalkThrough()
        {
            for (int i = 0; i < 20 && IsVisible("Panel_Talk"); i++)
            {
                Click("Panel_Talk/ClickMask");
                RunUntil(() => !IsVisible("Panel_Talk"), 0.5);
            }
        }

        /// <summary>
        /// Waits until the server keeps the player on this cell of the current map (its cells are
        /// counted from the map's corner, one based).
        /// </summary>
        public bool ServerKeeps(GameServer.PlayerState p, Vector3Int cell)
        {
            var size = MapManager.Instance.MapSize;
            return RunUntil(() => { lock (Host.World.Lock) return p.Cache.CurrentMapData.CharacterU == cell.x + size.x / 2 + 1 && p.Cache.CurrentMapData.CharacterV == cell.y + size.y / 2 + 1; }, 5);
        }

        /// <summary>
        /// A knock-out as the player goes through it: the faint tip, the first-time no-stamina help
        /// and the wake-up at the inn, where the player then stands with half the stamina cap.
        /// </summary>
        public void FaintToTheInn(PlayerState p)
        {
            foreach (var (text, close) in new[] { ("不明好心人把你背回了家", "Panel_PlayerTips/maskBtn"), ("体力耗尽会晕倒，被人送回客栈。", "Panel_MainHelp/closeBtn"), ("你在客栈醒来，浑身酸痛。", null) })
            {
                if (!WaitFor(text, 15))
                    throw new InvalidOperationException("no " + text + "\n" + Screen);
                if (close != null)
                    Click(close);
            }
            var at = MapManager.Instance.Player.GetComponent<PlayerContrl>().mapPos;
            lock (Host.World.Lock)
                if (at != MapManager.Instance.mapKeyPosManager.GetTargetPos("Pos_Inn").mapPos || p.Data.Stamina.Value != p.MaxStamina / 2)
                    throw new InvalidOperationException($"at {at} with {p.Data.Stamina.Value} stamina\n" + Screen);
        }

        public void TapCell(Vector3Int cell)
        {
            var world = MapManager.Instance.bgTilemap.GetCellCenterWorld(cell);
            var screen = Camera.main.WorldToScreenPoint(world);
            ConsoleScreen.Execute($"tap {screen.x.ToString(System.Globalization.CultureInfo.InvariantCulture)} {screen.y.ToString(System.Globalization.CultureInfo.InvariantCulture)}");
        }
    }
}
