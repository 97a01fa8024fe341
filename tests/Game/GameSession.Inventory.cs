using System;
using System.Linq;
using GameServer;
using UnityEngine;

namespace Tests.Game
{
    public sealed partial class GameSession
    {
        /// <summary>
        /// Gives the player items on the server (before login: the login and bag records carry them).
        /// </summary>
        public static void Give(PlayerState p, params (string item, int count)[] items)
        {
            var changes = new BagChanges();
            foreach (var (item, count) in items)
                p.AddItem("ItemConfig." + item, count, changes);
        }

        /// <summary>
        /// A player whose role is already created (set on the server side before login, until
        /// role creation lands): login goes straight to the map. Returns the server's state.
        /// </summary>
        public PlayerState PrepareRole(string user, string name = "Hero")
        {
            var id = Host.World.GetOrCreateAccount(user);
            var p = Host.World.GetOrCreatePlayer(id, user);
            p.Data.PlayerName = name;
            p.Data.IsCharacterActive = true;
            var role = p.MainRole.Info;
            if (!p.Data.PlayerCharacters.Contains(role))
                p.Data.PlayerCharacters.Insert(0, role);
            if (!p.Data.OnBattleRoles.Contains(role))
                p.Data.OnBattleRoles.Insert(0, role);
            return p;
        }

        /// <summary>
        /// Logs the prepared player in and waits for the main panel.
        /// </summary>
        public PlayerState EnterMap(string user, Action<PlayerState> setUp = null)
        {
            var p = PrepareRole(user);
            setUp?.Invoke(p);
            if (!RunUntil(() => IsVisible("inputName")))
                throw new InvalidOperationException("no login panel\n" + Screen);
            Type("inputName", user);
            Click("loginBtn");
            // The enter button shows before the server list arrives: wait for the server's name.
            if (!WaitFor("Test Server 1"))
                throw new InvalidOperationException("login did not reach the server choice\n" + Screen);
            Click("enterBtn");
            // The map's own display is not built yet: once the map scene's UI manager is
            // up, the main panel is shown the way UIManager.ShowMainUI shows it when the map is ready.
            if (!RunUntil(() => UIManager.Instance != null && Melvitor.Rex.Mapping.RexMapper.Global.Get<DataManager>().SceneName == "GameMapScene", 30))
                throw new InvalidOperationException("no map scene\n" + Screen);
            RunUntil(() => false, 1.5);
            if (!IsVisible("BagBtn"))
                UIManager.Instance.Show("Panel_MainUI");
            if (!RunUntil(() => IsVisible("BagBtn"), 10))
                throw new InvalidOperationException("no main panel\n" + Screen);
            return p;
        }

        /// <summary>
        /// Opens the bag from the main panel and waits until its item views have started (a view
        /// takes taps once its Start has added its touch listeners, the frame after it is laid out).
        /// </summary>
        public void OpenBag()
        {
            Click("BagBtn");
            if (!RunUntil(() => UnityEngine.Object.FindObjectsOfType<BagItenView>().Any(v => v.isActiveAndEnabled && v.getItemVO() != null)))
                throw new InvalidOperationException("no bag\n" + Screen);
            RunUntil(() => false, 0.3);
        }

        /// <summary>
        /// The bag's view of the stack of this item (ItemConfig id without its prefix).
        /// </summary>
        public static BagItenView BagView(string item) => UnityEngine.Object.FindObjectsOfType<BagItenView>()
            .FirstOrDefault(v => v.isActiveAndEnabled && v.getItemVO()?.Item == "ItemConfig." + item);

        /// <summary>
        /// Taps the item in the bag (a press and release on its cell) and waits for what it opens.
        /// </summary>
        public void TapItem(string item, string opens = "Panel_ItemTip")
        {
            // A tip closed a moment ago may still be on screen: let it go before the next tap.
            RunUntil(() => !IsVisible(opens), 3);
            var view = BagView(item) ?? throw new InvalidOperationException("no " + item + " in the bag\n" + Screen);
            Click(ConsoleScreen.PathOf(view.gameObject));
            if (!RunUntil(() => IsVisible(opens), 5))
                throw new InvalidOperationException("tapping " + item + " did not open " + opens + "\n" + Screen);
            RunUntil(() => false, 0.3);
        }

        /// <summary>
        /// Taps the item in the bag and uses it on the hero: 使用 opens the team panel, where the
        /// hero's cell is chosen and sure pressed.
        /// </summary>
        public void UseOnTheHero(string item)
        {
            TapItem(item);
            Click("Panel_ItemTip/view/Gp_Btns/useBtn");
            if (!RunUntil(() => IsVisible("Panel_PlayerTeam/SureBtn")))
                throw new InvalidOperationException("using " + item + " did not open the team panel\n" + Screen);
            Click("GameMapSceneCanvas/PopUI/Panel_PlayerTeam/ItemGrids/PlayerTeamCell(Clone)/selectBtn");
            Click("Panel_PlayerTeam/SureBtn");
        }

        /// <summary>
        /// The count the bag shows on the item's cell ("" for a single one, null when it is gone).
        /// </summary>
        public static string BagCount(string item) => BagView(item)?.txNum.text;

        /// <summary>
        /// Plays the open elixir game (Panel_TakingDrugs) to its end: after the count-down, a tap on
        /// the wheel each round of ten, then the result tip's OK, which takes the elixir.
        /// </summary>
        public void PlayTheElixirGame()
        {
            if (!RunUntil(() => Screen.Contains("Panel_TakingDrugs/cdTimeTx")) || !RunUntil(() => !Screen.Contains("Panel_TakingDrugs/cdTimeTx")))
                throw new InvalidOperationException("no count-down\n" + Screen);
            for (int round = 0; round < 10; round++)
            {
                ConsoleScreen.Frames(12);
                Click("Panel_TakingDrugs/btns_0");
            }
            if (!RunUntil(() => IsVisible("Panel_TakingDrugs/eleAttributeTips")))
                throw new InvalidOperationException("no result tip\n" + Screen);
            Click("Panel_TakingDrugs/eleAttributeTips/attributebtn");
        }

        /// <summary>
        /// The shop panel's entry of this item (ItemConfig id without its prefix).
        /// </summary>
        public static string ShopItem(string item) => ConsoleScreen.PathOf(UnityEngine.Object.FindObjectsOfType<ShopItemView>()
            .First(v => v.isActiveAndEnabled && v.DisplayedData?.Info.Item.Item == "ItemConfig." + item).gameObject);

        /// <summary>
        /// Opens the NPC talk's shop and buys one of each item (as a player does it), each
        /// waited for in the server's bag; closes the shop.
        /// </summary>
        public void Buy(PlayerState p, string shop, params string[] items)
        {
            OpenShop(shop);
            foreach (var item in items)
            {
                int Count() { lock (Host.World.Lock) return p.CountItem("ItemConfig." + item); }
                var before = Count();
                Click(ShopItem(item));
                if (!RunUntil(() => IsVisible("Panel_SelectBuyCount"), 10))
                    throw new InvalidOperationException("no buy count for " + item + "\n" + Screen);
                Click("Panel_SelectBuyCount/SureBtn");
                if (!RunUntil(() => Count() > before, 10))
                    throw new InvalidOperationException(item + " was not bought\n" + Screen);
                RunUntil(() => !IsVisible("Panel_SelectBuyCount"), 3);
            }
            Click("Panel_Shop/closeBtn");
            RunUntil(() => !IsVisible("Panel_Shop"), 3);
        }

        /// <summary>
        /// Taps the NPC talk's shop option (TalkPanelBase.NpcShow: it fetches the shop and shows
        /// the shop panel); waits until its goods are laid out.
        /// </summary>
        public void OpenShop(string title)
        {
            ClickOption(title);
            if (!RunUntil(() => UnityEngine.Object.FindObjectsOfType<ShopItemView>().Any(v => v.isActiveAndEnabled)))
                throw new InvalidOperationException("no shop\n" + Screen);
            RunUntil(() => false, 0.3);
        }
    }
}
