using System;
using GameServer;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.RefineEffectModel;

namespace Tests.Game
{
    public sealed partial class GameSession
    {
        /// <summary>
        /// The main role has learned the skill (as the server's study does); set up before login.
        /// </summary>
        public static PlayerInventoryItem Learned(PlayerState p, string item)
        {
            var skill = new PlayerInventoryItem { Item = "ItemConfig." + item, Count = 1 };
            skill.Rid = p.Cache.CreatItemRid(out skill.NumRid, skill.Item);
            // Reading its state sets the skill's properties up (its book's and a level state).
            if (skill.GetPropertiesExInfo<SkillEquipEffectExInfo>() == null)
                skill.AddProperties(new EffectInfo { ExInfo = new SkillEquipEffectExInfo { IsShowed = true }, IsAffix = false }, false);
            skill.RefreshWordSkill();
            p.MainRole.Skills.Add(skill);
            return skill;
        }

        const string RolePanel = "Panel_RoleInfo";

        /// <summary>
        /// Opens the role panel from the main panel and one of its pages by its tab (a path under
        /// the panel, e.g. the settings toggle "SettingBtn" for the skill page); waits for the page.
        /// </summary>
        public void OpenRolePage(string tab, string page)
        {
            Click("RoleBtn");
            if (!RunUntil(() => IsVisible(RolePanel + "/PageGp/InfoPage")))
                throw new InvalidOperationException("the role panel did not open\n" + Screen);
            Click(RolePanel + "/" + tab);
            if (!RunUntil(() => IsVisible(RolePanel + "/PageGp/" + page)))
                throw new InvalidOperationException(page + " did not show\n" + Screen);
        }
    }
}
