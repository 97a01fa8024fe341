// Stand-in for the game server: fight settings, tutorial guide groups and red points.
using System.Collections.Generic;
using System.Linq;
using ZalreRen.Models.BattleModels;
using ZalreRen.Models.CoreModels;

namespace GameServer.Features
{
    /// <summary>
    /// OnFightSetting, SetCompleteGuideGroup, ClearRedPoint.
    /// </summary>
    public static class Settings
    {
        public static void Register(Server server)
        {
            // The combo / target-select choices of the fight panel, kept with the player.
            server.On<OnFightSetting>((s, r) =>
            {
                var p = s.Player;
                if (r.setting == null)
                    throw p.Refuse(GameStatusCode.ExinfError, "No setting given", false);
                p.Data.FightSetting = new FightSetting { Combo = r.setting.Combo, Select = r.setting.Select };
                return new OnFightSettingResult();
            });

            // Guide groups (function-open points) the client finished: stored in the player's
            // FunctionOpenManager, which reports them back as FuncOpenPointsNotify.
            server.On<SetCompleteGuideGroup>((s, r) =>
            {
                var p = s.Player;
                var points = (r.GroupId ?? new List<Int2>()).Where(g => g != null).ToList();
                if (points.Count == 0)
                    throw p.Refuse(GameStatusCode.ExinfError, "No guide group given", false);
                p.Data.m_functionOpenMgr ??= new FunctionOpenManager();
                using (p.Cache.FuncOpenPointsNotifyUpdated.AddActionListener(n => p.Push(n)))
                    p.Data.m_functionOpenMgr.AddPointsFromClient(p.Cache, points);
                return new SetCompleteGuideGroupResult();
            });

            // Clearing a red point (and its parents when no sibling keeps them lit); the change
            // comes back as RedPointsNotify.
            server.On<ClearRedPoint>((s, r) =>
            {
                var p = s.Player;
                p.Data.m_redPointMgr ??= new RedPointManager();
                using (p.Cache.RedPointsNotifyUpdated.AddActionListener(n => p.Push(n)))
                    p.Data.m_redPointMgr.ClearRedPoint(p.Cache, (int)r.ClearRedPointType);
                return new ClearRedPointResult();
            });
        }
    }
}
