using System;

namespace Tests.Game
{
    public sealed partial class GameSession
    {
        /// <summary>
        /// Fights the open fight with the basic attack: the first tap asks for a target among
        /// several enemies (the first shown), then each turn's tap attacks it; true once the fight scene has closed.
        /// </summary>
        public bool AttackUntilTheFightEnds(double seconds = 60)
        {
            // The hero's turn comes when the speed bar reaches it.
            if (!WaitFor("选择使用的技能"))
                return false;
            Click("Panel_Fight/AtkBtn/btn");
            string aim = null;
            bool AimShown()
            {
                for (int i = 0; i < 5 && aim == null; i++)
                    if (IsVisible($"Panel_Fight/EnemyAims_{i}/btn"))
                        aim = $"Panel_Fight/EnemyAims_{i}/btn";
                return aim != null;
            }
            // With one enemy left the attack takes it without asking.
            if (RunUntil(AimShown, 3))
                Click(aim);
            return RunUntil(() =>
            {
                if (IsVisible("Panel_Fight/AtkBtn/btn"))
                    Click("Panel_Fight/AtkBtn/btn");
                return !IsVisible("Panel_Fight");
            }, seconds);
        }
    }
}
