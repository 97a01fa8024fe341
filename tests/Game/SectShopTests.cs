using System.Linq;
using Xunit;

namespace Tests.Game
{
    /// <summary>
    /// The sect's shops: the sect senior's talk opens the sect shop and the sect skill
    /// shop (DialogSectShop, DialogSectSkillShop).
    /// </summary>
    [Collection("PlayerLoop")]
    public class SectShopTests
    {
        [Fact]
        public void TheSectSeniorOpensTheSectShopAndTheSkillShop()
        {
            using var game = new GameSession();
            // An outer disciple of the sect.
            var player = game.EnterPastThePrologue("disciple", p =>
            {
                p.Data.Quests.Add(new ZalreRen.Models.QuestModels.PlayerQuest { Quest = "QuestConfig.Main_01", IsGet = true, IsGetReward = true });
                p.MainRole.CurSect = "SectConfig.QingYun";
                p.MainRole.CurSectStatus = "SectStatusConfig.QingYun_1";
            });
            game.TakeTheWellsPurse(player);

            // The sect shop: a healing pill for the purse's 30 coins.
            BuyThePill(game);
            Assert.True(game.RunUntil(() => { lock (game.Host.World.Lock) return player.CountItem("ItemConfig.yao_hp_01") == 1; }), game.Screen);
            lock (game.Host.World.Lock) Assert.Equal(0, player.CountItem("ItemConfig.moneny"));
            // Only the goods and their prices show, not the goods and price templates.
            Assert.False(GameSession.IsVisible("Panel_SectShop/SectShopItem"), game.Screen);
            Assert.DoesNotContain(UnityEngine.Object.FindObjectsOfType<CostItemView>(), v => v.isActiveAndEnabled && v.name == "CostObj");
            game.Click("Panel_SectShop/closeBtn");

            // The skill shop (opened after the sect shop) lays out its own entry: the sect's sword art.
            game.TalkTo("青云门师兄", "青云门下，有何贵干？");
            game.ClickOption("藏经阁");
            Assert.True(game.RunUntil(() => UnityEngine.Object.FindObjectsOfType<SectSkillShopItem>().Any(v => v.isActiveAndEnabled && v.DisplayedData?.Info.Item.Item == "ItemConfig.gongfa_jian_01")), game.Screen);
            Assert.False(GameSession.IsVisible("Panel_SectSkillShop/SectSkillShopItem"), game.Screen);
        }

        /// <summary>The sect shop is open to the sect's disciples only: the server refuses anyone else.</summary>
        [Fact]
        public void TheSectShopSellsNothingToANonMember()
        {
            using var game = new GameSession();
            var player = game.EnterPastThePrologue("stranger", p =>
                p.Data.Quests.Add(new ZalreRen.Models.QuestModels.PlayerQuest { Quest = "QuestConfig.Main_01", IsGet = true, IsGetReward = true }));
            game.TakeTheWellsPurse(player);

            BuyThePill(game);
            Assert.True(game.WaitFor("门派职位等级不足"), game.Screen);
            lock (game.Host.World.Lock) Assert.Equal(0, player.CountItem("ItemConfig.yao_hp_01"));
        }

        /// <summary>Opens the sect shop from the sect senior's talk and buys one healing pill.</summary>
        static void BuyThePill(GameSession game)
        {
            game.TalkTo("青云门师兄", "青云门下，有何贵干？");
            game.ClickOption("门派商店");
            SectShopItem pill = null;
            Assert.True(game.RunUntil(() => (pill = UnityEngine.Object.FindObjectsOfType<SectShopItem>().FirstOrDefault(v => v.isActiveAndEnabled && v.DisplayedData?.Info.Item.Item == "ItemConfig.yao_hp_01")) != null), game.Screen);
            game.Click(UnityEngine.ConsoleScreen.PathOf(pill.BuyBtn.gameObject));
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_SelectBuyCount")), game.Screen);
            game.Click("Panel_SelectBuyCount/SureBtn");
        }
    }
}
