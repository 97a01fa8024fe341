using System.Linq;
using GameServer;
using UnityEngine;
using Xunit;

namespace Tests.Game
{
    /// <summary>
    /// Gathering, fishing and picking up drops. A tap on a gathering point
    /// shows its actions (CollectContrl.TargetCollect, the tap's caller being MapBehaviour); the
    /// chosen action walks the player there and gathers; the reward lies next to the point as a
    /// drop, which a tap walks to and picks up.
    /// </summary>
    [Collection("PlayerLoop")]
    public class GatherTests
    {
        static CollectContrl Point(string area) => MapManager.Instance.collectPointManager.MapBlocks
            .First(c => c.gameObject.activeSelf && c.BlockInfo.ExInfo?.Area == "MaterialAreaConfig." + area);

        static int Left(GameSession game, PlayerState p, CollectContrl point)
        {
            lock (game.Host.World.Lock)
                return ((ZalreRen.Models.MapModels.MapBlockMaterialExInfo)p.Cache.CurrentMapData.FindBlock(point.BlockInfo.LocationType, point.LocationIndex).ExInfo).Count;
        }

        /// <summary>
        /// Taps the point and clicks the action button at index (the buttons of the shown layout:
        /// bare hands first, then each tool the player carries).
        /// </summary>
        static void Choose(GameSession game, CollectContrl point, int index)
        {
            game.TalkThrough();
            game.TapCell(point.mapPos);
            CollectButtonView button = null;
            Assert.True(game.RunUntil(() => (button = point.GetComponentsInChildren<CollectButtonView>().Where(v => v.isActiveAndEnabled).ElementAtOrDefault(index)) != null, 10), game.Screen);
            game.Click(ConsoleScreen.PathOf(button.gameObject));
        }

        [Fact]
        public void GatheringByHandDropsTheHerbBesideThePointAndATapPicksItUp()
        {
            using var game = new GameSession();
            var p = game.EnterMap("gatherer");
            var point = Point("Cao_01");
            var left = Left(game, p, point);

            Choose(game, point, 0);

            Assert.True(game.RunUntil(() => MapManager.Instance.dropPointManager.MapBlocks.Count > 0, 15), game.Screen);
            Assert.Equal(left - 1, Left(game, p, point));
            lock (game.Host.World.Lock) Assert.Equal(1, p.Data.CollectLv.GetValue(ZalreRen.Models.CoreModels.CollectActionType.Hand));
            var drop = MapManager.Instance.dropPointManager.MapBlocks[0];
            var items = drop.BlockInfo.ExInfo.Items.Select(i => (i.Item, i.Count)).ToList();
            Assert.NotEmpty(items);

            game.TapCell(drop.mapPos);

            Assert.True(game.RunUntil(() => MapManager.Instance.dropPointManager.MapBlocks.Count == 0, 15), game.Screen);
            lock (game.Host.World.Lock)
                foreach (var (item, count) in items)
                    Assert.Equal(count, p.CountItem(item));
        }

        [Fact]
        public void ADropThatDoesNotFitTheBagIsLeftLying()
        {
            using var game = new GameSession();
            var p = game.CreatedPlayer("packed");
            lock (game.Host.World.Lock)
            {
                // A bag of one cell, already holding a wolf pelt.
                p.Data.MaxInventorySlot = 1;
                GameSession.Give(p, ("langpi_01", 1));
            }
            game.EnterMap("packed");
            Choose(game, Point("Cao_01"), 0);
            Assert.True(game.RunUntil(() => MapManager.Instance.dropPointManager.MapBlocks.Count > 0, 15), game.Screen);
            var drop = MapManager.Instance.dropPointManager.MapBlocks[0];
            var item = drop.BlockInfo.ExInfo.Items[0].Item;

            game.TapCell(drop.mapPos);

            Assert.True(game.WaitFor("背包已满~无法拾取物品", 10), game.Screen);
            Assert.Single(MapManager.Instance.dropPointManager.MapBlocks);
            lock (game.Host.World.Lock) Assert.Equal(0, p.CountItem(item));
        }

        /// <summary>
        /// Leaving the boat while the gathering bar fills cancels the gathering: nothing is
        /// gathered, and a tap on the point shows its actions again.
        /// </summary>
        [Fact]
        public void LeavingTheBoatWhileGatheringCancelsItAndTheMapAnswersAgain()
        {
            using var game = new GameSession();
            var p = game.EnterMap("rower");
            game.TalkThrough();
            var ferry = MapManager.Instance.mapNormalManager.MapBlocks.First(b => b.BlockInfo.ExInfo?.Event.Any(e => e.Name == "渡口") == true);
            game.TapCell(ferry.mapPos);
            UnityEngine.UI.Button board = null;
            Assert.True(game.RunUntil(() => (board = ferry.GetComponentsInChildren<UnityEngine.UI.Button>().FirstOrDefault(b => b.isActiveAndEnabled && b.GetComponentInChildren<UnityEngine.UI.Text>()?.text == "渡口")) != null, 15), game.Screen);
            game.Click(ConsoleScreen.PathOf(board.gameObject));
            game.TalkThrough();
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_MainUI/leaveTraffic") && !MapManager.Instance.IsInit, 15), game.Screen);
            // Still riding after a login, as in TrafficTests.
            game.LogInAgain("rower");
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_MainUI/leaveTraffic") && !MapManager.Instance.IsInit, 15), game.Screen);
            // Three cells down from the well, the nearest herbs are in view.
            var player = MapManager.Instance.Player.GetComponent<PlayerContrl>();
            var to = player.mapPos + new Vector3Int(0, -3, 0);
            game.TapCell(to);
            Assert.True(game.RunUntil(() => player.mapPos == to, 10), game.Screen);
            var point = MapManager.Instance.collectPointManager.MapBlocks.Where(c => c.gameObject.activeSelf && c.BlockInfo.ExInfo?.Area == "MaterialAreaConfig.Cao_01")
                .OrderBy(c => (c.mapPos - to).sqrMagnitude).First();
            var left = Left(game, p, point);

            Choose(game, point, 0);
            Assert.True(game.RunUntil(() => point.slider.gameObject.activeInHierarchy, 20), game.Screen);
            game.Click("Panel_MainUI/leaveTraffic");
            game.RunUntil(() => false, 3);

            Assert.Equal(left, Left(game, p, point));
            game.TapCell(point.mapPos);
            Assert.True(game.RunUntil(() => point.GetComponentsInChildren<CollectButtonView>().Any(v => v.isActiveAndEnabled), 10), game.Screen);
        }

        [Fact]
        public void GatheringWithNoStaminaIsRefused()
        {
            using var game = new GameSession();
            var p = game.CreatedPlayer("weary");
            lock (game.Host.World.Lock) p.Data.Stamina.Value = 0;
            game.EnterMap("weary");
            var point = Point("Cao_01");
            var left = Left(game, p, point);

            Choose(game, point, 0);

            Assert.True(game.WaitFor("体力不足", 10), game.Screen);
            game.RunUntil(() => false, 3);
            Assert.Equal(left, Left(game, p, point));
            Assert.Empty(MapManager.Instance.dropPointManager.MapBlocks);
        }

        /// <summary>
        /// A gathering that spends the last stamina knocks the player out, as a walk does: he wakes
        /// at the inn with half the cap.
        /// </summary>
        [Fact]
        public void GatheringThatSpendsTheLastStaminaKnocksThePlayerOut()
        {
            using var game = new GameSession();
            var p = game.CreatedPlayer("drained");
            // The walk to the herbs (21 steps) costs 2, the gathering the last 2.
            lock (game.Host.World.Lock) p.Data.Stamina.Value = 4;
            game.EnterMap("drained");

            Choose(game, Point("Cao_01"), 0);

            Assert.True(game.WaitFor("不明好心人把你背回了家", 15), game.Screen);
            lock (game.Host.World.Lock) Assert.Equal(p.MaxStamina / 2, p.Data.Stamina.Value);
        }

        /// <summary>Bare hands at the fish pool catch nothing, and the player is told so.</summary>
        [Fact]
        public void BareHandsAtTheFishPoolAreToldTheyCatchNothing()
        {
            using var game = new GameSession();
            var p = game.EnterPastThePrologue("wader");
            var point = Point("Yu_01");
            var left = Left(game, p, point);

            Choose(game, point, 0);

            Assert.True(game.WaitFor("空手在此一无所获。", 10), game.Screen);
            Assert.Equal(left, Left(game, p, point));
        }

        [Fact]
        public void FishingWithARodLandsAFish()
        {
            using var game = new GameSession();
            var p = game.EnterPastThePrologue("angler");
            // The rod is sold in the general store (30 coins: the well's purse); its tip puts it
            // into its tool slot.
            game.TakeTheWellsPurse(p);
            // The shopkeeper's first talk is the story's (the letter for the smith).
            game.TalkTo("李掌柜", "少侠面生得很。");
            game.TalkThrough();
            Assert.True(game.RunUntil(() => { lock (game.Host.World.Lock) return p.CountItem("ItemConfig.xinfeng_01") == 1; }), game.Screen);
            game.RunUntil(() => false, 1);
            game.TalkTo("李掌柜", "客官，要点什么？");
            game.OpenShop("杂货铺");
            game.Click(ConsoleScreen.PathOf(Object.FindObjectsOfType<ShopItemView>().First(v => v.isActiveAndEnabled && v.DisplayedData?.Info.Item.Item == "ItemConfig.yugan_01").gameObject));
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_SelectBuyCount")), game.Screen);
            game.Click("Panel_SelectBuyCount/SureBtn");
            Assert.True(game.RunUntil(() => { lock (game.Host.World.Lock) return p.CountItem("ItemConfig.yugan_01") == 1; }), game.Screen);
            game.Click("Panel_Shop/closeBtn");
            game.OpenBag();
            game.TapItem("yugan_01");
            game.Click("Panel_ItemTip/view/Gp_Btns/useBtn");
            Assert.True(game.RunUntil(() => GameSession.Data.dataCache.Data.ToolItems?.ToolItem3?.Item == "ItemConfig.yugan_01"), game.Screen);
            game.Click("Panel_Bag/closeBtn");
            var point = Point("Yu_01");
            // Two fish left: the panel's button reads 退出 after the second catch.
            const int left = 2;
            lock (game.Host.World.Lock)
                ((ZalreRen.Models.MapModels.MapBlockMaterialExInfo)p.Cache.CurrentMapData.FindBlock(point.BlockInfo.LocationType, point.LocationIndex).ExInfo).Count = left;

            // Bare hands catch nothing here; the rod is the second action.
            Choose(game, point, 1);
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_Fishing/fishBtn"), 15), game.Screen);
            // The panel is left by its cast button alone: no close button or mask that does nothing.
            Assert.False(GameSession.IsVisible("Panel_Fishing/closeBtn") || GameSession.IsVisible("Panel_Fishing/maskLayer"), game.Screen);
            game.Click("Panel_Fishing/fishBtn");
            // A fish bites after two seconds and stays on the hook for two more.
            var panel = Object.FindObjectOfType<PlayFishingPanel>();
            Assert.True(game.RunUntil(() => panel.hooked_anim.speed > 0, 5), game.Screen);
            game.Click("Panel_Fishing/finishButton");

            Assert.True(game.WaitFor("钓鱼成功", 10), game.Screen);
            Assert.Equal(left - 1, Left(game, p, point));
            lock (game.Host.World.Lock) Assert.True(p.CountItem("ItemConfig.yu_01") > 0);

            // A cast right after the catch runs its own course: the first cast's timeout (four
            // seconds after it) does not end it.
            game.Click("Panel_Fishing/fishBtn");
            // A click before its bite lands nothing: the first catch does not leave the bite set.
            game.Click("Panel_Fishing/finishButton");
            Assert.True(game.RunUntil(() => panel.hooked_anim.speed > 0, 5), game.Screen);
            Assert.True(GameSession.IsVisible("Panel_Fishing/finishButton"), game.Screen);
            game.Click("Panel_Fishing/finishButton");
            Assert.True(game.WaitFor("退出", 10), game.Screen);
            Assert.Equal(0, Left(game, p, point));
            // Once the panel is left, a tap on the map walks again.
            game.Click("Panel_Fishing/fishBtn");
            Assert.True(game.RunUntil(() => !GameSession.IsVisible("Panel_Fishing"), 5), game.Screen);
            var player = MapManager.Instance.Player.GetComponent<PlayerContrl>();
            var to = player.mapPos + new Vector3Int(0, -2, 0);
            game.TapCell(to);
            Assert.True(game.RunUntil(() => player.mapPos == to, 10), game.Screen);
            // The main panel drew the tool slots (the empty ones come as empty items) without a fault.
            Assert.Empty(game.Exceptions);
        }

        /// <summary>
        /// A catch that spends the last stamina knocks the player out and ends the fishing: the
        /// panel closes, so he is carried to the inn and walks from there.
        /// </summary>
        [Fact]
        public void ACatchWithTheLastStaminaEndsTheFishing()
        {
            using var game = new GameSession();
            var p = game.EnterPastThePrologue("spentangler", s => GameServer.Features.Equipment.Slots(s).ToolItem3 = Loot.Item("ItemConfig.yugan_01", 1));
            Choose(game, Point("Yu_01"), 1);
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_Fishing/fishBtn"), 15), game.Screen);
            lock (game.Host.World.Lock) p.Data.Stamina.Value = p.StaminaCost(ZalreRen.Models.CoreModels.StaminaCostType.FishingCollect);
            game.Click("Panel_Fishing/fishBtn");
            var panel = Object.FindObjectOfType<PlayFishingPanel>();
            Assert.True(game.RunUntil(() => panel.hooked_anim.speed > 0, 5), game.Screen);
            game.Click("Panel_Fishing/finishButton");

            Assert.True(game.WaitFor("不明好心人把你背回了家", 10), game.Screen);
            Assert.True(game.RunUntil(() => !GameSession.IsVisible("Panel_Fishing"), 5), game.Screen);
            game.FaintToTheInn(p);
            game.TalkThrough();
            var player = MapManager.Instance.Player.GetComponent<PlayerContrl>();
            var to = player.mapPos + new Vector3Int(0, -2, 0);
            game.TapCell(to);
            Assert.True(game.RunUntil(() => player.mapPos == to, 10), game.Screen);
        }
    }
}
