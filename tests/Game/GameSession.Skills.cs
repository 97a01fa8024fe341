using System;

namespace Tests.Game
{
    public sealed partial class GameSession
    {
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
