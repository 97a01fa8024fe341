using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Tests.Game
{
    public sealed partial class GameSession
    {
        /// <summary>
        /// Clicks the talk panel's option whose label holds the text, among the buttons the screen
        /// shows (a button off every canvas is not drawn).
        /// </summary>
        public void ClickOption(string text)
        {
            if (!RunUntil(() => Option(text) != null, 10))
                throw new InvalidOperationException("no option " + text + "\n" + Screen);
            Click(ConsoleScreen.PathOf(Option(text).gameObject));
        }

        static Button Option(string text) => UnityEngine.Object.FindObjectsOfType<Button>()
            .FirstOrDefault(b => b.isActiveAndEnabled && b.name.StartsWith("OptionBtn") && b.GetComponentsInChildren<Text>().Any(t => (t.text ?? "").Contains(text))
                && ConsoleScreen.Panels().Any(p => p.Clickables.Contains(ConsoleScreen.PathOf(b.gameObject))));

        /// <summary>
        /// A strengthened new player with the wolf quest under way (set up by the caller) beats the map's
        /// first wolves, until the server has handed the quest in.
        /// </summary>
        public void BeatTheWolfQuest(string user, Action<GameServer.PlayerState> onTheQuest)
        {
            CreatedPlayer(user);
            var p = EnterMap(user, q => { Strengthen(q); onTheQuest(q); });
            RunUntil(() => IsVisible("Panel_Talk"), 10);
            TalkThrough();
            TapCell(MapManager.Instance.monsterPosManager.MapBlocks[0].mapPos);
            if (!RunUntil(() => IsVisible("Panel_Fight")) || !AttackUntilTheFightEnds()
                || !RunUntil(() => { lock (Host.World.Lock) return p.Data.Quests.Exists(q => q.Quest == "QuestConfig.Main_03" && q.IsGetReward); }, 20))
                throw new InvalidOperationException("the wolf quest was not handed in\n" + Screen);
            RunUntil(() => false, 1);
        }

        /// <summary>
        /// A player past the story's first talks (its node the walk to the forest) enters the map
        /// and talks to the smith, whose talk lists the town's services.
        /// </summary>
        public GameServer.PlayerState AtTheSmith(string user, Action<GameServer.PlayerState> setUp = null) => At("张铁匠", "要打兵器？", user, setUp);

        /// <summary>
        /// The same player talks to the grocer, whose talk offers his general store.
        /// </summary>
        public GameServer.PlayerState AtTheGrocer(string user, Action<GameServer.PlayerState> setUp = null) => At("李掌柜", "客官，要点什么？", user, setUp);

        GameServer.PlayerState At(string npc, string line, string user, Action<GameServer.PlayerState> setUp)
        {
            var p = CreatedPlayer(user);
            lock (Host.World.Lock)
            {
                p.Data.CurrMainNode = "MainNodeConfig.3";
                setUp?.Invoke(p);
            }
            EnterMap(user);
            TalkThrough();
            TalkTo(npc, line);
            return p;
        }

        /// <summary>
        /// Walks up to the NPC of this name; waits for the first line of the talk.
        /// </summary>
        public void TalkTo(string npc, string line)
        {
            // As a player, not before the last talk's option buttons have gone (0.6 s after the option tapped).
            RunUntil(() => false, 0.6);
            var block = MapManager.Instance.npcPosManager.MapBlocks.First(b => b.NameTxt.text == npc);
            TapCell(block.mapPos);
            if (!WaitFor(line, 30))
                throw new InvalidOperationException("no talk with " + npc + " at " + block.mapPos + " from " + MapManager.Instance.Player.GetComponent<PlayerContrl>().mapPos + "\n" + Screen);
        }
    }
}
