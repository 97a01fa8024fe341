using System.Linq;
using GameServer;
using UnityEngine;
using Xunit;

namespace Tests.Game
{
    /// <summary>
    /// Fight a battle. The first tests start it as a player does, walking up to a wolf of
    /// the map or through an NPC's talk; the others start it with the call the touched wolf makes
    /// (MonsterMapBlockContrl.Fight → FightData.OnChallengeFb).
    /// </summary>
    [Collection("PlayerLoop")]
    public class BattleTests
    {
        const string Zone = "ZoneConfig.Wolf_01";
        const string WolfDen = "ZoneConfig.Wolf_02";

        [Fact]
        public void WalkingUpToAWolfOfTheMapOpensTheFightAndCostsStamina()
        {
            using var game = new GameSession();
            var player = game.EnterMap("bob");
            game.TalkThrough();
            var stamina = player.Data.Stamina.Value;

            // The wolves stand at the map's monster points; a tap on one walks the hero up to it.
            game.TapCell(MapManager.Instance.monsterPosManager.MapBlocks.First().mapPos);

            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_Fight")), game.Screen);
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_Fight/SkillGroup/AtkBtn/btn")), game.Screen);
            // The skill effect the fight clones lies outside it, the field tip's close button in its closed tip (both showed).
            Assert.False(GameSession.IsVisible("Panel_Fight/skillEffectPrefab"), game.Screen);
            Assert.DoesNotContain("DomanialCloseBtn", game.Screen);
            // The field's icon and index text lie in its button, hidden in a fight with no field (both showed).
            var fight = Object.FindObjectOfType<FightScene>();
            Assert.False(ConsoleScreen.IsVisible(fight.DomanialIcon.gameObject) || ConsoleScreen.IsVisible(fight.DomanialTx.gameObject), game.Screen);
            Assert.Equal(Zone, player.Fight.FbId);
            // The fight's cost (5) comes on top of the walk's steps.
            Assert.True(stamina - player.Data.Stamina.Value >= 5, $"{stamina} -> {player.Data.Stamina.Value}");
        }

        /// <summary>The SDK's logout in a 松林孤狼 fight, its tip's okBtn and the next login: a wolf
        /// tapped opens its fight (the left fight was kept as running, so no fight started until a restart).</summary>
        [Fact]
        public void AWolfFightOpensAfterALogoutInAFight()
        {
            using var game = new GameSession();
            game.EnterMap("bob");
            game.TalkThrough();
            var place = Melvitor.DataStorage.GetObject<ZalreRen.Models.MonsterModel.MonsterLogbookInfo>("MonsterLogbookConfig.Wolf_01").PosList[0];
            var wolf = MapManager.Instance.monsterPosManager.MapBlocks.First(b => b.BlockInfo.LocationIndex == place.Index).mapPos;
            game.TapCell(wolf);
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_Fight/SkillGroup/AtkBtn/btn")), game.Screen);
            // The server takes the same fight asked again within a second for a double tap (ChallengeTooFast).
            game.RunUntil(() => false, 1);

            game.LogInAgain("bob");
            game.TapCell(wolf);
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_Fight/SkillGroup/AtkBtn/btn")), game.Screen);
            Assert.Empty(game.Exceptions);
        }

        [Fact]
        public void ThePostOfficersWolfTalkOpensTheFight()
        {
            using var game = new GameSession();
            var player = game.EnterMap("bob");
            game.TalkThrough();

            // The talk's fight node (DialogFight) challenges the wolves once its line is read.
            game.TalkTo("驿丞", "青石城驿站，车马往来。");
            game.ClickOption("城外狼患");
            Assert.True(game.WaitFor("一头山狼拦住了去路！", 10), game.Screen);
            game.Click("Panel_Talk/ClickMask");

            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_Fight")), game.Screen);
            Assert.Equal(Zone, player.Fight.FbId);
        }

        [Fact]
        public void AttackingTheWolvesWinsTheFightAndItsRewards()
        {
            using var game = new GameSession();
            // The battle's hit and damage rolls are random: the hero comes with the strength of
            // pills taken (more HP and attack) so that no roll of the wolves can turn the fight.
            var player = game.EnterMap("bob", p =>
            {
                foreach (var c in p.PartyCharacters())
                {
                    c.DrugAddAttr.Hp += 600;
                    c.DrugAddAttr.Atk += 60;
                    c.NeedReCalcAllAttr();
                    c.CurHp = p.MaxHp(c);
                }
            });
            GameSession.Data.Fight.OnChallengeFb(Zone);
            // The hero's turn comes when the speed bar reaches it.
            Assert.True(game.WaitFor("选择使用的技能"), game.Screen);

            // The basic attack asks for a target first, then each tap attacks it.
            game.Click("Panel_Fight/SkillGroup/AtkBtn/btn");
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_Fight/EnemyAims_1/btn")), game.Screen);
            game.Click("Panel_Fight/EnemyAims_1/btn");
            Assert.True(game.RunUntil(() =>
            {
                if (GameSession.IsVisible("Panel_Fight/SkillGroup/AtkBtn/btn"))
                    game.Click("Panel_Fight/SkillGroup/AtkBtn/btn");
                return !GameSession.IsVisible("Panel_Fight");
            }, 60), game.Screen);

            // The server took the win: the fight is over and the zone's first-win reward given.
            Assert.True(game.RunUntil(() => player.Fight == null), game.Screen);
            Assert.Contains(Zone, player.Data.TrialZone);
        }

        [Fact]
        public void AHeroNearlyDeadLosesToTheWolves()
        {
            using var game = new GameSession();
            // The hero comes to the fight with 1 HP; the head wolf is quicker and bites first.
            var player = game.EnterMap("bob", p => { foreach (var c in p.PartyCharacters()) c.CurHp = 1; });
            GameSession.Data.Fight.OnChallengeFb(WolfDen);
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_Fight")), game.Screen);

            // Should a bite miss, the hero's turn comes: the hero attacks on.
            Assert.True(game.AttackUntil(() => ConsoleScreen.ScreenContains("你在比试中落败"), 120), game.Screen);
            // The tips close by their mask alone, which ends the fight scene (a close button
            // that skipped its action left Panel_Fight on the screen).
            Assert.False(GameSession.IsVisible("Panel_PlayerTips/closeBtn"), game.Screen);
            game.Click("Panel_PlayerTips/maskBtn");
            Assert.True(game.RunUntil(() => !GameSession.IsVisible("Panel_Fight"), 10), game.Screen);

            // The server took the loss: no first win, the party wakes healed.
            Assert.True(game.RunUntil(() => player.Fight == null, 120), game.Screen);
            Assert.DoesNotContain(WolfDen, player.Data.TrialZone);
            Assert.All(player.PartyCharacters(), c => Assert.True(c.CurHp > 1));
        }

        /// <summary>The fight's meter counts the wolves as monsters and the hero as none, whichever strikes first (the
        /// head wolf's first bite counted it as none and the hero as a monster).</summary>
        [Fact]
        public void TheFightsMeterTellsTheWolvesFromTheHero()
        {
            using var game = new GameSession();
            game.EnterMap("bob", GameSession.Strengthen);
            GameSession.Data.Fight.OnChallengeFb(WolfDen);
            Assert.True(game.WaitFor("选择使用的技能"), game.Screen);

            var meter = GameSession.Data.Fight.GetSimpleMeter();
            var units = GameSession.Data.Fight.GetFightData().Where(u => meter.ContainsKey(u.UnitUid)).ToList();
            Assert.Contains(units, u => !u.IsEnemy);
            Assert.All(units, u => Assert.Equal(u.IsEnemy, meter[u.UnitUid].IsMonster));
        }

        /// <summary>The sword art learned and equipped in skill slot 1 (as the server's equip leaves it) with 3 pills loaded into
        /// its item slot and 3 of the shop's 回春丹 into its second (as loading them leaves them), set up on the server before login.</summary>
        static PlayerState ArmedHero(GameSession game) => game.EnterMap("bob", p =>
        {
            GameSession.Strengthen(p);
            var sword = GameSession.Learned(p, "gongfa_jian_01");
            p.MainRole.UseSkills.Add(new ZalreRen.Models.CoreModels.SkillItem { Pos = 1, EquipItem = sword });
            p.MainRole.SkillActive.Add(sword.Item);
            sword.AddProperties(new ZalreRen.Models.RefineEffectModel.EffectInfo { ExInfo = new ZalreRen.Models.RefineEffectModel.SkillSlotProperties(), IsAffix = false }, false);
            var slot = new ZalreRen.Models.RefineEffectModel.SkillSlot { SkillId = "SkillConfig.Jian_01" };
            slot.Items.Add(Loot.Item("ItemConfig.dan_hp_02", 3));
            slot.Items.Add(Loot.Item("ItemConfig.yao_hp_01", 3));
            sword.GetPropertiesExInfo<ZalreRen.Models.RefineEffectModel.SkillSlotProperties>().Items.Add(slot);
        });

        [Fact]
        public void TheEquippedSwordArtStrikesTheWolf()
        {
            using var game = new GameSession();
            var player = ArmedHero(game);
            GameSession.Data.Fight.OnChallengeFb(Zone);
            Assert.True(game.WaitFor("选择使用的技能"), game.Screen);
            Assert.True(game.RunUntil(() => game.Screen.Contains("\"2\"  FightSceneCanvas/PopUI/Panel_Fight/SkillGroup/SkillBtns_0/PointTx")), game.Screen);
            Assert.Contains("\"x2\"  FightSceneCanvas/PopUI/Panel_Fight/ActPointTxt", game.Screen);

            // The sword art asks for its target; the strike costs its 2 action points and wounds the wolf.
            game.Click("Panel_Fight/SkillGroup/SkillBtns_0/btn");
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_Fight/EnemyAims_1/btn")), game.Screen);
            game.Click("Panel_Fight/EnemyAims_1/btn");

            Assert.True(game.RunUntil(() => game.Screen.Contains("\"x0\"  FightSceneCanvas/PopUI/Panel_Fight/ActPointTxt")), game.Screen);
            Assert.True(game.RunUntil(() => !game.Screen.Contains("[slider] 1 (0..1)  FightSceneCanvas/PopUI/Panel_Fight/EnemyList_1/HpBar")), game.Screen);
        }

        /// <summary>A pill from the sword art's item slot (the fight bag's drug row) is used up: the won fight
        /// takes it from the slot (the slot kept its 3 pills through fights and logins). The art with the pills in its
        /// slot strikes the wolf first (the shop's 回春丹 healed the hero before the strike, which then took the hero
        /// for its target).</summary>
        [Fact]
        public void APillFromTheSkillsSlotIsUsedUp()
        {
            using var game = new GameSession();
            var player = ArmedHero(game);
            GameSession.Data.Fight.OnChallengeFb(Zone);
            Assert.True(game.WaitFor("选择使用的技能"), game.Screen);
            game.Click("Panel_Fight/SkillGroup/SkillBtns_0/btn");
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_Fight/EnemyAims_1/btn")), game.Screen);
            game.Click("Panel_Fight/EnemyAims_1/btn");
            Assert.True(game.RunUntil(() => !game.Screen.Contains("[slider] 1 (0..1)  FightSceneCanvas/PopUI/Panel_Fight/EnemyList_1/HpBar"), 5), game.Screen);
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_Fight/DrugBtn")), game.Screen);
            game.Click("Panel_Fight/DrugBtn");
            Assert.True(game.RunUntil(() => game.Screen.Contains("\"3\"  FightSceneCanvas/PopUI/Panel_Fight/ItemBag/DrugItems_0/ItemGroup/num")), game.Screen);
            game.Click("Panel_Fight/ItemBag/DrugItems_0/btn");
            game.Click("Panel_Fight/ItemBag/InfoGroup/UseBtn");
            Assert.True(game.AttackUntilTheFightEnds(), game.Screen);

            Assert.True(game.RunUntil(() => player.Fight == null), game.Screen);
            lock (game.Host.World.Lock)
                Assert.Equal(2, player.MainRole.Skills[0].GetPropertiesExInfo<ZalreRen.Models.RefineEffectModel.SkillSlotProperties>().Items.Single().Items[0].Count);
        }

        /// <summary>A hurt hero (a third of its HP) with pills in the bag, set up on the server before login.</summary>
        static PlayerState HurtHeroWithPills(GameSession game, int pills, string pill = "dan_hp_02") => game.EnterMap("bob", p =>
        {
            GameSession.Strengthen(p);
            foreach (var c in p.PartyCharacters())
                c.CurHp = p.MaxHp(c) / 3;
            GameSession.Give(p, (pill, pills));
        });

        /// <summary>The shop's 回春丹, whose battle skill heals 100.</summary>
        [Fact]
        public void APillFromTheFightBagHealsTheHero()
        {
            using var game = new GameSession();
            var player = HurtHeroWithPills(game, 3, "yao_hp_01");
            GameSession.Data.Fight.OnChallengeFb(Zone);
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_Fight/DrugBtn")), game.Screen);
            var hp = GameSession.HeroHpBar();

            // The bag shows the pill (3, costing 1 action point) and, once picked, what it does.
            game.Click("Panel_Fight/DrugBtn");
            Assert.True(game.RunUntil(() => game.Screen.Contains("\"3\"  FightSceneCanvas/PopUI/Panel_Fight/ItemBag/BagItems_0/ItemGroup/num")), game.Screen);
            game.Click("Panel_Fight/ItemBag/BagItems_0/btn");
            Assert.True(game.WaitFor("回复气血:恢复100点气血"), game.Screen);
            game.Click("Panel_Fight/ItemBag/InfoGroup/UseBtn");

            // The hero's HP rises, the action point is spent and the server takes the pill.
            Assert.True(game.RunUntil(() => GameSession.HeroHpBar() > hp), game.Screen);
            Assert.Contains("\"x1\"  FightSceneCanvas/PopUI/Panel_Fight/ActPointTxt", game.Screen);
            Assert.True(game.RunUntil(() => player.CountItem("ItemConfig.yao_hp_01") == 2), game.Screen);
            // Opened again, the fight bag shows the pills left.
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_Fight/DrugBtn")), game.Screen);
            game.Click("Panel_Fight/DrugBtn");
            Assert.True(game.RunUntil(() => game.Screen.Contains("\"2\"  FightSceneCanvas/PopUI/Panel_Fight/ItemBag/BagItems_0/ItemGroup/num")), game.Screen);
        }

        /// <summary>The last 回春丹 used, the fight bag opened again shows no count on the emptied cell and no 使用 before a
        /// pick (a tap on it threw).</summary>
        [Fact]
        public void TheLastPillUsedLeavesTheFightBagEmpty()
        {
            using var game = new GameSession();
            HurtHeroWithPills(game, 1, "yao_hp_01");
            GameSession.Data.Fight.OnChallengeFb(Zone);
            game.UseFirstBagItem();
            Assert.True(game.RunUntil(() => GameSession.Data.NewBag.GetBagItemCountByItemId("ItemConfig.yao_hp_01") == 0), game.Screen);
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_Fight/DrugBtn")), game.Screen);
            game.Click("Panel_Fight/DrugBtn");
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_Fight/ItemBag")), game.Screen);

            var bag = Object.FindObjectOfType<FightItemBag>();
            Assert.False(ConsoleScreen.IsVisible(bag.BagItems[0].num.gameObject), game.Screen);
            Assert.False(ConsoleScreen.IsVisible(bag.UseBtn.gameObject), game.Screen);
        }

        [Fact]
        public void APillBeyondTheActionPointsIsRefusedWithTheTip()
        {
            using var game = new GameSession();
            // Each pill costs an action point; the team may overdraw its points only so far. The
            // strengthened hero outlasts the wolves while it takes pill after pill.
            var player = HurtHeroWithPills(game, 20);
            GameSession.Data.Fight.OnChallengeFb(Zone);
            int pills = 20;
            for (int i = 0; i < 10 && !ConsoleScreen.ScreenContains("行动点不足"); i++)
            {
                pills = player.CountItem("ItemConfig.dan_hp_02");
                game.UseFirstBagItem();
                game.RunUntil(() => ConsoleScreen.ScreenContains("行动点不足") || player.CountItem("ItemConfig.dan_hp_02") < pills, 10);
            }

            Assert.True(ConsoleScreen.ScreenContains("行动点不足"), game.Screen);
            game.RunUntil(() => false, 1);
            Assert.Equal(pills, player.CountItem("ItemConfig.dan_hp_02"));
        }

        /// <summary>
        /// A fight entered with the last stamina faints the player at its end, lost as well: the
        /// faint tip's close carries the player to the inn with half the cap (a lost fight woke at
        /// the inn with none, and the player could not walk).
        /// </summary>
        [Fact]
        public void AFightLostWithTheLastStaminaFaintsThePlayerToTheInn()
        {
            using var game = new GameSession();
            game.CreatedPlayer("bob");
            var zone = Melvitor.DataStorage.GetObject<ZalreRen.Models.ZoneModel.ZoneInfo>(WolfDen);
            // The hero comes to the fight with 1 HP and the fight's cost as its last stamina.
            var player = game.EnterMap("bob", p =>
            {
                foreach (var c in p.PartyCharacters()) c.CurHp = 1;
                p.Data.Stamina.Value = zone.GetPlCostValue(zone.PlCost.GetCost(p.Cache));
            });
            game.TalkThrough();
            GameSession.Data.Fight.OnChallengeFb(WolfDen);
            Assert.True(game.AttackUntil(() => ConsoleScreen.ScreenContains("你在比试中落败"), 120), game.Screen);
            game.Click("Panel_PlayerTips/maskBtn");

            game.FaintToTheInn(player);
        }

        /// <summary>
        /// A timber-pile bout won with the last stamina faints the player as a wolves fight does:
        /// the faint tip shows on the map once the bout is left and carries the player to the inn
        /// with half the cap (it opened in the fight scene and went with it, the player left where
        /// the bout was).
        /// </summary>
        [Fact]
        public void ATimberPileBoutWonWithTheLastStaminaFaintsThePlayerToTheInn()
        {
            using var game = new GameSession();
            var zone = Melvitor.DataStorage.GetObject<ZalreRen.Models.ZoneModel.ZoneInfo>("ZoneConfig.TimberPile_01");
            var player = game.EnterPastThePrologue("bob", GameSession.Strengthen);
            game.TalkTo("驿丞", "青石城驿站，车马往来。");
            // The walk there took its steps' stamina: the bout's cost is the last.
            lock (game.Host.World.Lock)
            {
                player.Data.Stamina.Value = zone.GetPlCostValue(zone.PlCost.GetCost(player.Cache));
                player.PushStamina();
            }
            game.ClickOption("木桩练功");
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_Fight")), game.Screen);
            Assert.True(game.AttackUntil(() => GameSession.IsVisible("Panel_PlayerTips") && !GameSession.IsVisible("Panel_Fight"), 120), game.Screen);

            game.FaintToTheInn(player);
        }

        /// <summary>
        /// A logbook wolf walked up to with the fight's cost as the last stamina: the walk's steps,
        /// reported as the fight began, were refused with no stamina left, so the first report
        /// after the fight carries them; it faints the player to the inn (refused again, the
        /// player stood there with no stamina for good).
        /// </summary>
        [Fact]
        public void ALogbookFightReachedWithTheLastStaminaFaintsAtTheNextTap()
        {
            using var game = new GameSession();
            game.CreatedPlayer("bob");
            var place = Melvitor.DataStorage.GetObject<ZalreRen.Models.MonsterModel.MonsterLogbookInfo>("MonsterLogbookConfig.Wolf_01").PosList[0];
            var player = game.EnterMap("bob", GameSession.Strengthen);
            game.TalkThrough();
            var wolf = MapManager.Instance.monsterPosManager.MapBlocks.First(b => b.BlockInfo.LocationIndex == place.Index);
            var zone = Melvitor.DataStorage.GetObject<ZalreRen.Models.ZoneModel.ZoneInfo>(wolf.BlockInfo.ExInfo.Fight);
            lock (game.Host.World.Lock)
            {
                player.Data.Stamina.Value = zone.GetPlCostValue(zone.PlCost.GetCost(player.Cache));
                player.PushStamina();
            }
            game.TapCell(wolf.mapPos);
            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_Fight")), game.Screen);
            Assert.True(game.AttackUntil(() => GameSession.IsVisible(ZalreRenPanel.MonsterLogbookFightEndPanel.Name)), game.Screen);
            game.RunUntil(() => false, 1);
            game.Click(ZalreRenPanel.MonsterLogbookFightEndPanel.Name + "/closeBtn");
            Assert.True(game.RunUntil(() => !GameSession.IsVisible("Panel_Fight")), game.Screen);

            game.TapCell(MapManager.Instance.mapKeyPosManager.GetTargetPos("Pos_Inn").mapPos);
            game.FaintToTheInn(player);
        }

        /// <summary>The extra-damage strike (effect 300) reports the rolls it made: a sure crit shows as a crit, and
        /// against a wolf that dodges every other blow some blows miss (each showed as a hit without a crit, and the
        /// on-hit buffs fired for a miss).</summary>
        [Fact]
        public void AnExtraDamageStrikeReportsItsMissesAndCrits()
        {
            using var game = new GameSession();
            var effect = new ZalreRen.Models.BattleModels.SkillEffectInfo { EffArgs = { "10000" } };
            var hero = new ZalreRen.Models.BattleModels.UnitProps { Attr = new ZalreRen.Models.AttributeModel.AllAttrValue { Atk = 100, CirtRate = 10000 } };
            var blows = Enumerable.Range(0, 40).Select(_ => ZalreRen.Features.AddOtDamageAtkSkill.GetNormalAtk(effect, hero,
                new ZalreRen.Models.BattleModels.UnitProps { Attr = new ZalreRen.Models.AttributeModel.AllAttrValue { Hp = 1000, HpMax = 1000, MissRate = 10000 } },
                "", ZalreRen.Models.AttributeModel.AttrTypes.PhyAddRate)).ToList();

            Assert.All(blows, b => Assert.True(b.IsCrit));
            Assert.Contains(blows, b => b.IsMiss);
        }

        /// <summary>The extra-damage strike that reaches the wolf's HP tells the fight the HP it took once (the fight
        /// scene took it twice off the wolf's bar).</summary>
        [Fact]
        public void AnExtraDamageStrikeTellsTheHpItTookOnce()
        {
            using var game = new GameSession();
            var hero = new ZalreRen.Models.BattleModels.UnitProps { Attr = new ZalreRen.Models.AttributeModel.AllAttrValue { Atk = 100, HitRate = 10000 } };
            var wolf = new ZalreRen.Models.BattleModels.UnitProps { Attr = new ZalreRen.Models.AttributeModel.AllAttrValue { Hp = 1000, HpMax = 1000 } };

            var blow = ZalreRen.Features.AddOtDamageAtkSkill.GetNormalAtk(new ZalreRen.Models.BattleModels.SkillEffectInfo { EffArgs = { "10000" } },
                hero, wolf, "", ZalreRen.Models.AttributeModel.AttrTypes.PhyAddRate);

            Assert.True(blow.ViewValue < 0);
            Assert.Equal(wolf.Attr.Hp - 1000, blow.Attr.Hp);
        }

        /// <summary>An element effect of an even chance (5000 of 10000) takes about every other time (it never took
        /// below a sure chance).</summary>
        [Fact]
        public void AnElementEffectOfAnEvenChanceTakesSometimes()
        {
            using var game = new GameSession();
            var effect = new ZalreRen.Models.BattleModels.SkillEffectInfo { EffArgs = { "5000" } };
            var hero = new ZalreRen.Models.BattleModels.UnitProps { Attr = new ZalreRen.Models.AttributeModel.AllAttrValue() };
            var wolf = new ZalreRen.Models.BattleModels.UnitProps { Attr = new ZalreRen.Models.AttributeModel.AllAttrValue() };

            Assert.Contains(Enumerable.Range(0, 40).Select(_ => ZalreRen.ClientHelper.BattleHelper.IsAbnormalHit(effect, hero, wolf)), took => took);
        }

        [Fact]
        public void TooLittleStaminaIsRefusedWithTheTip()
        {
            using var game = new GameSession();
            var player = game.EnterMap("bob", p => p.Data.Stamina.Value = 0);

            GameSession.Data.Fight.OnChallengeFb(Zone);

            Assert.True(game.WaitFor("体力不足，无法挑战"), game.Screen);
            Assert.False(GameSession.IsVisible("Panel_Fight"));
            Assert.Null(player.Fight);
        }

        [Fact]
        public void StaminaBelowTwiceTheCostPaysForTheFight()
        {
            using var game = new GameSession();
            // The fight costs 8: the client checks it against the stamina it holds when told to set
            // the fight up (told after the cost was taken, it showed 体力不足 and started no fight).
            var player = game.EnterMap("bob", p => p.Data.Stamina.Value = 11);

            GameSession.Data.Fight.OnChallengeFb(Zone);

            Assert.True(game.RunUntil(() => GameSession.IsVisible("Panel_Fight")), game.Screen);
            Assert.Equal(3, player.Data.Stamina.Value);
        }
    }
}
