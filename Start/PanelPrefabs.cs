// The start: the panel prefabs whose names do not name their class. A prefab is an engine asset;
// the Unity stand-in builds it from the class registered here (other prefab names resolve to the
// class of that name, or to the panel class whose static Name holds it).
using UnityEngine;
using UnityEngine.UI;

namespace Start
{
    public static class PanelPrefabs
    {
        static GameObject Child(Transform parent, string name)
        {
            var go = new GameObject(name, typeof(RectTransform));
            go.transform.SetParent(parent, false);
            return go;
        }

        public static void Register()
        {
            Prefabs.Register<LoginUI>("Panel_Login");
            // The main panel: the team cell template carries its cell view, the map name its shadow
            // text (child 0), the stamina help its row of three texts (child 0 of child 0).
            Prefabs.Register("Panel_MainUI", go =>
            {
                var main = go.AddComponent<MainPanel>();
                Prefabs.Fill(main);
                var cell = main.MainPlayerTeamCell.AddComponent<MainPlayerTeamCell>();
                Prefabs.Fill(cell);
                var shadow = new GameObject("MapNameTipSubTxt", typeof(RectTransform));
                shadow.AddComponent<Text>();
                shadow.transform.SetParent(main.MapNameTipTxt.transform, false);
                var row = new GameObject("desc", typeof(RectTransform));
                row.transform.SetParent(main.plDescList.transform, false);
                for (int i = 0; i < 3; i++)
                {
                    var tx = new GameObject("tx_" + i, typeof(RectTransform));
                    tx.AddComponent<Text>();
                    tx.transform.SetParent(row.transform, false);
                }
            });
            // The fight: five places a side (a zone's monsters stand at places 1 to 5).
            Prefabs.Register("Panel_Fight", go =>
            {
                var n = Prefabs.ArrayLength;
                Prefabs.ArrayLength = 5;
                var fight = go.AddComponent<FightScene>();
                try { Prefabs.Fill(fight); }
                finally { Prefabs.ArrayLength = n; }
                // The speed bars run from their start down to their end (heads move to lower y).
                fight.EndPos.anchoredPosition = fight.enemyEndPos.anchoredPosition = new Vector2(0, -500);
            });
            Prefabs.Register<PlayFishingPanel>("Panel_Fishing");
            Prefabs.Register<OnHookTips>("Panel_OnHookTips");
            Prefabs.Register<PlayerTeamHPPanel>("Panel_PlayerTeam");
            Prefabs.Register<LoadScenePanel>("UI/loading/LoadingPanel");
            Prefabs.Register<GmPanel>("Panel_GM");
            // The feedback panel's page toggles (questionnaire, bug report) are the children of ToggleBtnsGp.
            Prefabs.RegisterComponent<FeedBackPanel>(v =>
            {
                foreach (var page in new[] { "SuggestToggle", "BugToggle" })
                    Child(v.ToggleBtnsGp, page).AddComponent<Toggle>();
            });
            // A questionnaire row carries its question view.
            Prefabs.RegisterComponent<SendSuggestPanel>(v => Prefabs.Fill(v.FeedBackItem.AddComponent<FeedBackItem>()));
            // The waiting panel shown while the connection is lost has no class of its own.
            Prefabs.Register<BasePanel>("Panel_Wait");
            // The red dot that marks buttons with news.
            Prefabs.Register("RedPoint", go => go.AddComponent<Image>());
            // The talk panel's name plates of the speakers.
            Prefabs.Register(ZalreRenPanel.TalkPanel.Name, go =>
            {
                var talk = go.AddComponent<ZalreRenPanel.TalkPanel>();
                Prefabs.Fill(talk);
                foreach (var title in new[] { talk.Title, talk.Title_R })
                    new GameObject("Text", typeof(RectTransform), typeof(Text)).transform.SetParent(title.transform, false);
            });
            // The bag: an empty grid cell holds its frame and its lock image (child 1); the item
            // cells of each footprint carry the item view.
            Prefabs.Register("Panel_Bag", go =>
            {
                var bag = go.AddComponent<BagPanel>();
                Prefabs.Fill(bag);
                for (int i = 0; i < 2; i++)
                {
                    var cell = new GameObject(i == 0 ? "frame" : "lock", typeof(RectTransform));
                    cell.AddComponent<Image>();
                    cell.transform.SetParent(bag.itemGridEmpty.transform, false);
                }
                // One extension slot image per extension button (four).
                while (bag.exUnlockImgs.Count < 4)
                {
                    var img = new GameObject("exUnlockImgs_" + bag.exUnlockImgs.Count, typeof(RectTransform));
                    img.transform.SetParent(go.transform, false);
                    bag.exUnlockImgs.Add(img.AddComponent<Image>());
                }
                foreach (var view in new[] { bag.itemGrid, bag.itemGridR2, bag.itemGridR3, bag.itemGridC2, bag.itemGridC3, bag.itemGrid4, bag.itemGrid6 })
                    Prefabs.Fill(view.AddComponent<BagItenView>());
            });
            // A portrait's body layers are the children of its two icon stacks; one height per view type.
            Prefabs.RegisterComponent<RoleShapeIconView>(v =>
            {
                foreach (var icon in v.Icons) icon.transform.SetParent(v.IconRect.transform, false);
                foreach (var icon in v.Icons_Player) icon.transform.SetParent(v.IconRect_Player.transform, false);
                v.HeightByTypes = new float[System.Enum.GetValues(typeof(ShapeIconViewType)).Length];
                for (int i = 0; i < v.HeightByTypes.Length; i++) v.HeightByTypes[i] = 1000;
            });
            // The element attribute group: a column of value texts and a column of bonus texts, one row per element.
            Prefabs.RegisterComponent<ZalreRenPanel.RoleInfoPage.AttrInfoObj>(v =>
            {
                foreach (var column in new[] { "Values", "Bonuses" })
                {
                    var col = Child(v.EleAttrGroup.transform, column);
                    for (int i = 0; i < 5; i++) Child(col.transform, $"{column}_{i}").AddComponent<Text>();
                }
                // The base group's four attributes (HP, attack, defence, speed): a title and a value each.
                Text[] Rows(Text[] texts, string name) => System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(System.Linq.Enumerable.Range(0, 4),
                    i => i < texts.Length ? texts[i] : Child(v.transform, $"{name}_{i}").AddComponent<Text>()));
                v.attrTitleTxt = Rows(v.attrTitleTxt, "attrTitleTxt");
                v.attrTxt = Rows(v.attrTxt, "attrTxt");
            });
            // An item's tip: its buttons by child order under Gp_Btns (use, check, discard) and
            // the type labels under Pos_TypeImgs1.
            // The role panel: its tabs (five and the settings toggle; a helper's two) by child order,
            // each with its normal icon at child 1 and highlight at child 2; one page a tab under PageGp.
            Prefabs.Register(ZalreRenPanel.RoleInfoPanel.Name, go =>
            {
                var p = Filled<ZalreRenPanel.RoleInfoPanel>(go);
                void Tab(Transform t) { while (t.childCount < 3) Child(t, "icon_" + t.childCount); }
                // Each tab group sits in a bar of its own, which the character lists show and hide.
                p.MyInfoBtnsGp.SetParent(Child(go.transform, "MyInfoBar").transform, false);
                p.ApcInfoBtnsGp.SetParent(Child(go.transform, "ApcInfoBar").transform, false);
                for (int i = 0; i < 5; i++) Tab(Child(p.MyInfoBtnsGp, "tab_" + i).AddComponent<Toggle>().transform);
                for (int i = 0; i < 2; i++) Tab(Child(p.ApcInfoBtnsGp, "tab_" + i).AddComponent<Toggle>().transform);
                Tab(p.SettingBtn.transform);
                foreach (var type in new[] { typeof(ZalreRenPanel.RoleInfoPage.InfoPage), typeof(ZalreRenPanel.RoleInfoPage.LvPageView),
                    typeof(ZalreRenPanel.RoleInfoPage.EleAttrInfoPage), typeof(ZalreRenPanel.RoleInfoPage.SkillUpLvInfoPage),
                    typeof(ZalreRenPanel.RoleInfoPage.SkillSettingPage), typeof(ZalreRenPanel.RoleInfoPage.SkillInfoPage) })
                    Prefabs.Fill(Child(p.PageGp, type.Name).AddComponent(type));
                p.BgPath = new Sprite[6];
                FillNested(go);
                // The skill page's type tabs (icons at children 1 and 2) and its skill entry (a
                // toggle with its look and the skill's view).
                var skills = go.GetComponentInChildren<ZalreRenPanel.RoleInfoPage.SkillInfoPage>(true);
                foreach (var t in skills.TypeToggles) Tab(t.transform);
                skills.SkillToggle.AddComponent<Toggle>();
                Prefabs.Fill(skills.SkillToggle.AddComponent<EasyToggle>());
                Prefabs.Fill(skills.SkillToggle.AddComponent<ZalreRenPanel.RoleInfoPage.SkillToggle>());
                // The skill settings: four martial skill slots (0-3) and a heart method slot (4).
                var slots = go.GetComponentInChildren<ZalreRenPanel.RoleInfoPage.SkillSettingPage>(true);
                for (int i = slots.RoleSkills.Count; i < 5; i++)
                {
                    slots.RoleSkills.Add(Child(slots.transform, "RoleSkills_" + i).AddComponent<Toggle>());
                    Prefabs.AddStandardChildren(slots.RoleSkills[i]);
                    slots.SkillIcons.Add(Child(slots.transform, "SkillIcons_" + i).AddComponent<Image>());
                    slots.AddSkillImgs.Add(Child(slots.transform, "AddSkillImgs_" + i).AddComponent<Image>());
                    slots.CollideImgs.Add(Child(slots.transform, "CollideImgs_" + i).AddComponent<Image>());
                    slots.ChangeSkillImgs.Add(Child(slots.transform, "ChangeSkillImgs_" + i).AddComponent<Button>());
                    Prefabs.AddStandardChildren(slots.ChangeSkillImgs[i]);
                }
            });
            // The study panel: its book list's rows are views nested deeper than filled at once.
            // A needed element shows its value text and its icon (the second image).
            Prefabs.Register(ZalreRenPanel.StudySkillPanel.Name, go =>
            {
                var study = Filled<ZalreRenPanel.StudySkillPanel>(go);
                FillNested(go);
                foreach (var ele in study.NeedEles)
                {
                    ele.AddComponent<Image>();
                    Child(ele.transform, "icon").AddComponent<Image>();
                }
            });
            // A skill's view: its word skill entry carries the word skill's view.
            Prefabs.RegisterComponent<SkillInfoView>(v => { if (v.WordSkillViewPreb != null) Prefabs.Fill(v.WordSkillViewPreb.AddComponent<WordSkillView>()); });
            // The skill page's attribute group: eight rows (name and bonus).
            Prefabs.RegisterComponent<ZalreRenPanel.RoleInfoPage.AttrInfoObjNew>(v =>
            {
                for (int i = v.AttrTxts.Count; i < 8; i++) v.AttrTxts.Add(Child(v.transform, "AttrTxts_" + i).AddComponent<Text>());
                for (int i = v.AddAttrTxts.Count; i < 8; i++) v.AddAttrTxts.Add(Child(v.transform, "AddAttrTxts_" + i).AddComponent<Text>());
            });
            // A character list's entry carries its toggle (with the portrait).
            Prefabs.RegisterComponent<CharacterListToggle>(v => Prefabs.Fill(v.CharacterToggle.AddComponent<CharacterToggle>()));
            // The select bags' cells carry their item view.
            Prefabs.RegisterComponent<ZalreRenPanel.RoleInfoPage.ExpSelectBag>(v => Prefabs.Fill(v.bagItemPrefab.AddComponent<ZalreRenPanel.RoleInfoPage.ItemSelectView>()));
            Prefabs.RegisterComponent<ZalreRenPanel.RoleInfoPage.EleAttrSelectBag>(v => Prefabs.Fill(v.bagItemPrefab.AddComponent<ZalreRenPanel.RoleInfoPage.ItemSelectView>()));
            Prefabs.Register(ZalreRenPanel.ItemTipPanel.Name, go => TipButtons(Filled<ZalreRenPanel.ItemTipPanel>(go).view));
            Prefabs.Register(ZalreRenPanel.EquipItemTipPanel.Name, go => TipButtons(Filled<ZalreRenPanel.EquipItemTipPanel>(go).view));
            // The mailbox: its list entry prefab carries the mail item view.
            Prefabs.Register("Panel_Mail", go => Prefabs.Fill(Filled<MailPanel>(go).mailItem.AddComponent<MailItem>()));
            // The shop's bag: an empty grid cell holds its frame and its lock image (child 1), as
            // the bag's; its item cell carries the shop bag item view.
            Prefabs.RegisterComponent<ShopBagPanel>(bag =>
            {
                foreach (var name in new[] { "frame", "lock" })
                    Child(bag.itemGridEmpty.transform, name).AddComponent<Image>();
                Prefabs.Fill(bag.itemGrid.AddComponent<ShopBagItem>());
            });
            // A shop's goods and sold entries carry their views.
            Prefabs.RegisterComponent<ZalreRenPanel.ShopPanel>(v =>
            {
                Prefabs.Fill(v.ShopItem.AddComponent<ShopItemView>());
                Prefabs.Fill(v.SoldItem.AddComponent<SoldItemView>());
            });
            // A cost list's entry prefab carries the cost view.
            Prefabs.RegisterComponent<CostItemList>(v => Prefabs.Fill(v.CostObj.AddComponent<CostItemView>()));
            // A reward list's entry prefab carries the item view.
            Prefabs.RegisterComponent<RewardListView>(v => Prefabs.Fill(v.RewardObj.AddComponent<ItemView>()));
        }

        /// <summary>
        /// Views nested deeper than the stand-in fills at once (a page's tip and its cells) get
        /// their fields as the prefab holds them.
        /// </summary>
        static void FillNested(GameObject go)
        {
            for (int pass = 0; pass < 2; pass++)
                foreach (var c in go.GetComponentsInChildren<MonoBehaviour>(true))
                    if (c.GetType().Assembly != typeof(MonoBehaviour).Assembly)
                        Prefabs.Fill(c);
        }

        static T Filled<T>(GameObject go) where T : Component
        {
            var c = go.AddComponent<T>();
            Prefabs.Fill(c);
            return c;
        }

        static void TipButtons(ZalreRenPanel.Tips.ItemTipView view)
        {
            foreach (var name in new[] { "useBtn", "checkBtn", "disBtn" })
            {
                var btn = new GameObject(name, typeof(RectTransform)).AddComponent<Button>();
                Prefabs.AddStandardChildren(btn);
                btn.transform.SetParent(view.Gp_Btns.transform, false);
            }
            for (int i = 0; i < 3; i++)
            {
                var type = new GameObject("type_" + i, typeof(RectTransform));
                type.transform.SetParent(view.Pos_TypeImgs1, false);
                new GameObject("Text", typeof(RectTransform)).AddComponent<Text>().transform.SetParent(type.transform, false);
            }
        }
    }
}
