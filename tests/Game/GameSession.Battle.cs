using System;
using GameServer;
using UnityEngine;

namespace Tests.Game
{
    public sealed partial class GameSession
    {
        /// <summary>
        /// Fights the open fight with the basic attack until the fight scene has closed.
        /// </summary>
        public bool AttackUntilTheFightEnds(double seconds = 60) => AttackUntil(() => !IsVisible("Panel_Fight"), seconds);

        /// <summary>
        /// Fights with the basic attack until the condition holds: when the hero's turn first
        /// comes the attack is tapped and, among several enemies, the first enemy's aim chosen;
        /// then each turn's tap attacks it.
        /// </summary>
        public bool AttackUntil(Func<bool> done, double seconds = 60)
        {
            // The hero's turn comes when the speed bar reaches it (the fight asks for a skill).
            if (!RunUntil(() => done() || ConsoleScreen.ScreenContains("选择使用的技能")))
                return false;
            if (done())
                return true;
            Click("Panel_Fight/SkillGroup/AtkBtn/btn");
            string aim = null;
            bool AimShown()
            {
                for (int i = 0; i < 5 && aim == null; i++)
                    if (IsVisible($"Panel_Fight/EnemyList_{i}/btn") && IsVisible($"Panel_Fight/EnemyAims_{i}/btn"))
                        aim = $"Panel_Fight/EnemyAims_{i}/btn";
                return aim != null;
            }
            // With one enemy the attack takes it without asking.
            if (RunUntil(AimShown, 3))
                Click(aim);
            return RunUntil(() =>
            {
                if (IsVisible("Panel_Fight/SkillGroup/AtkBtn/btn"))
                    Click("Panel_Fight/SkillGroup/AtkBtn/btn");
                return done();
            }, seconds);
        }

        /// <summary>
        /// On the hero's turn: opens the fight bag (药), picks the grid's first cell and taps 使用.
        /// </summary>
        public void UseFirstBagItem()
        {
            if (!RunUntil(() => IsVisible("Panel_Fight/DrugBtn")))
                throw new InvalidOperationException("no hero turn\n" + Screen);
            Click("Panel_Fight/DrugBtn");
            if (!RunUntil(() => IsVisible("Panel_Fight/ItemBag/BagItems_0/ItemGroup/num")))
                throw new InvalidOperationException("the fight bag shows no item\n" + Screen);
            Click("Panel_Fight/ItemBag/BagItems_0/btn");
            Click("Panel_Fight/ItemBag/InfoGroup/UseBtn");
        }

        /// <summary>The hero's HP bar in the fight (0..1).</summary>
        public static float HeroHpBar() => ConsoleScreen.Find("Panel_Fight/UnitList_0/HpBar", out _).GetComponent<UnityEngine.UI.Slider>().value;

        /// <summary>
        /// The party comes with the strength of pills taken (more HP, attack and aim, at full HP): the
        /// battle's hit and damage rolls are random, and no roll of a weak opponent can turn it (an
        /// aim past certain makes the hero's chosen target sure to be hit).
        /// </summary>
        public static void Strengthen(PlayerState p)
        {
            foreach (var c in p.PartyCharacters())
            {
                c.DrugAddAttr.Hp += 600;
                c.DrugAddAttr.Atk += 60;
                c.DrugAddAttr.HitRate += 10000;
                c.NeedReCalcAllAttr();
                c.CurHp = p.MaxHp(c);
            }
        }
    }
}
