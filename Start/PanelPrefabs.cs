// The start: the panel prefabs whose names do not name their class. A prefab is an engine asset;
// the Unity stand-in builds it from the class registered here (other prefab names resolve to the
// class of that name, or to the panel class whose static Name holds it).
using UnityEngine;
using UnityEngine.UI;

namespace Start
{
    public static class PanelPrefabs
    {
        public static void Register()
        {
            Prefabs.Register<LoginUI>("Panel_Login");
            Prefabs.Register<MainPanel>("Panel_MainUI");
            Prefabs.Register<FightScene>("Panel_Fight");
            Prefabs.Register<PlayFishingPanel>("Panel_Fishing");
            Prefabs.Register<OnHookTips>("Panel_OnHookTips");
            Prefabs.Register<PlayerTeamHPPanel>("Panel_PlayerTeam");
            Prefabs.Register<LoadScenePanel>("UI/loading/LoadingPanel");
            // The waiting panel shown while the connection is lost has no class of its own.
            Prefabs.Register<BasePanel>("Panel_Wait");
            // The red dot that marks buttons with news.
            Prefabs.Register("RedPoint", go => go.AddComponent<Image>());
            // The talk panel's role pictures: their height per view type is set in the prefab.
            Prefabs.Register(ZalreRenPanel.TalkPanel.Name, go =>
            {
                var talk = go.AddComponent<ZalreRenPanel.TalkPanel>();
                Prefabs.Fill(talk);
                // The speaker's name plates.
                foreach (var title in new[] { talk.Title, talk.Title_R })
                    new GameObject("Text", typeof(RectTransform), typeof(Text)).transform.SetParent(title.transform, false);
                foreach (var view in go.GetComponentsInChildren<RoleShapeIconView>(true))
                {
                    view.HeightByTypes = new[] { 700f };
                    // The picture layers, bottom to top.
                    foreach (var layers in new[] { view.IconRect, view.IconRect_Player })
                        for (int i = 0; i < 2; i++)
                            new GameObject("Layer" + i, typeof(RectTransform), typeof(Image)).transform.SetParent(layers.transform, false);
                }
            });
        }
    }
}
