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
            // A list's entry template that the code clones lies outside its panel, as a prefab of its own
            // (SetParent(null) below); inside, it would show as a live entry beside its clones.
            Prefabs.Register<LoginUI>("Panel_Login");
            // The login's own controls lie in its Panel (hidden once signed in), the ones that serve only after a sign-in
            // (the server's name and choice, the enter button) in Panel2 (shown then).
            Prefabs.RegisterComponent<LoginUI>(v => { Into(v.Panel, v.inputName, v.loginBtn); Into(v.Panel2, v.serverName, v.selectBtn, v.enterBtn); });
            // The main panel: the team cell template carries its cell view, the map name its shadow
            // text (child 0), the stamina help its row of three texts (child 0 of child 0).
            Prefabs.Register("Panel_MainUI", go =>
            {
                var main = go.AddComponent<MainPanel>();
                Prefabs.Fill(main);
                // Five tool buttons, one per tool slot (ToolItem0 to ToolItem4, as ShowItemTips reads them), in the
                // tool bar (toolbg) that toolBtn shows and hides.
                while (main.toolBtns.Count < 5)
                {
                    var tool = Child(main.toolBtns[0].transform.parent, "toolBtns_" + main.toolBtns.Count).AddComponent<Button>();
                    Prefabs.AddStandardChildren(tool);
                    main.toolBtns.Add(tool);
                }
                Into(main.toolbg, main.toolBtns);
                // Each worn tool's icon (toolImg0 to toolImg4) lies in its slot's button.
                var toolImgs = new[] { main.toolImg0, main.toolImg1, main.toolImg2, main.toolImg3, main.toolImg4 };
                for (int i = 0; i < toolImgs.Length; i++) Into(main.toolBtns[i], toolImgs[i]);
                var cell = main.MainPlayerTeamCell.AddComponent<MainPlayerTeamCell>();
                Prefabs.Fill(cell);
                cell.transform.SetParent(null);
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
                var fight = FilledWithArrays(go.AddComponent<FightScene>(), 5);
                // The attack and skill buttons lie in the skill group, shown on the hero's turn.
                Into(fight.SkillGroup.transform, System.Linq.Enumerable.Append(fight.SkillBtns, fight.AtkBtn));
                // The item bag's grid: 4x4 cells (4x3 under the drug row).
                for (int i = fight.ItemBag.BagItems.Count; i < 16; i++)
                {
                    var cell = Child(fight.ItemBag.transform, "BagItems_" + i).AddComponent<FightItem>();
                    Prefabs.Fill(cell);
                    fight.ItemBag.BagItems.Add(cell);
                }
                // A cell's icon, count and cost lie in its item group, the picked item's name, cost and use
                // button in the info group: each is hidden with its group (an empty cell, no item picked).
                foreach (var cell in System.Linq.Enumerable.Concat(fight.ItemBag.DrugItems, fight.ItemBag.BagItems))
                    Into(cell.ItemGroup, cell.icon, cell.num, cell.ApTx);
                Into(fight.ItemBag.InfoGroup, fight.ItemBag.itemName, fight.ItemBag.ApTx, fight.ItemBag.UseBtn);
                // The field button holds its icon and index text; the field's tip (DomanialObj, opened by the field button) holds its text and close button.
                Into(fight.DomanialBtn, fight.DomanialIcon, fight.DomanialTx);
                Into(fight.DomanialObj, fight.DomanialTip, fight.DomanialCloseBtn);
                // The speed bars run from their start down to their end (heads move to lower y).
                fight.EndPos.anchoredPosition = fight.enemyEndPos.anchoredPosition = new Vector2(0, -500);
                // The skill effect the fight clones for each strike lies outside the panel.
                Apart(fight.skillEffectPrefab);
            });
            // The fight's buff icons, bar slots, floating texts and monster info rows lie outside the fight panel.
            Prefabs.RegisterComponent<ZalreRenFight.Unit.UnitProp>(v => Apart(v.BuffPrefs));
            Prefabs.RegisterComponent<ZalreRenFight.Unit.EnemyUnitProp>(v => Apart(v.BuffPrefs, v.BarSlotObj));
            Prefabs.RegisterComponent<ActSlider>(v => Apart(v.SlotObj));
            Prefabs.RegisterComponent<FloatingTextManage>(v => Apart(v.FtxPrefab, v.ApFtxPrefab, v.ImgFtxPrefab, v.SkillFtxPrefab));
            Prefabs.RegisterComponent<FightMonsterInfo>(v => Apart(v.HBInventoryItem, v.HBMonsterItem, v.MonsterSkillItem, v.MonsterResistanceItem));
            // Other lists' entry templates, outside their panels as well.
            // The hand-in lists' entry carries its view (title and hand-in button); the board's list has
            // its background's two places (normal, and moved aside while the task bag is open).
            Prefabs.RegisterComponent<ZalreRenPanel.BountyQuestSubmissionPanel>(v => Apart(Filled<BountyQuestSubmissionObjView>(v.Prefab)));
            Prefabs.RegisterComponent<ZalreRenPanel.CommunityBoardSubmissionPanel>(v =>
            {
                Apart(Filled<BountyQuestSubmissionObjView>(v.Prefab));
                v.posList = new[] { Vector2.zero, new Vector2(-480, 0) };
            });
            Prefabs.RegisterComponent<ZalreRenPanel.CharacterAttrPanel>(v => Apart(v.AttrPrefs));
            Prefabs.RegisterComponent<ZalreRenPanel.SkillTypeTipsPanel>(v => Apart(v.TipsPrefs));
            Prefabs.RegisterComponent<ZalreRenPanel.SectBiographyPanel>(v => Apart(v.SectBiographyItem));
            Prefabs.RegisterComponent<ZalreRenPanel.SkillInfoTipView>(SkillTipParts);
            // The notices' panel drops its listeners on opening (MsgTipsPanel.Open): it has no close button or mask.
            Prefabs.RegisterComponent<MsgTipsPanel>(v => { Apart(v.cell); NoClose(v); });
            Prefabs.RegisterComponent<TalentPanel>(v => Apart(v.TalentMain, v.TalentOther, v.dirPrefab, v.linePrefab));
            // A talent's cost lies on its cost plate, its preview reason on its tip plate: each hidden with its plate.
            Prefabs.RegisterComponent<TalentItem>(v => { Into(v.SpBg, v.SpTx); Into(v.TipBg, v.TipTx); });
            // A talent tip's cost lies on its cost plate (hidden for a lit talent), its description on its plate (hidden for a locked one).
            Prefabs.RegisterComponent<TalentTipsPanel>(v => { Into(v.CostImg, v.cost); Into(v.DescImg, v.desc); });
            Prefabs.RegisterComponent<RoleCreateShapeSelectView>(v => Apart(v.ShapeItemView));
            Prefabs.RegisterComponent<QuestInfoPanel>(v => Apart(v.QuestConditionToggle));
            Prefabs.RegisterComponent<QuestTypeListPanel>(v => Apart(v.QuestTypeItem));
            Prefabs.RegisterComponent<QuestSubList>(v => Apart(v.Button));
            Prefabs.RegisterComponent<QuestIIInfoPanel>(v => Apart(v.QuestConditionToggle));
            Prefabs.RegisterComponent<ZalreRen.CompoundPanel>(v => Apart(v.getRecipeCell, v.recipeCostItemCell));
            Prefabs.RegisterComponent<ZalreRen.RecipeScrollManager>(v => Apart(v.Cell));
            Prefabs.RegisterComponent<LoopEffectInfoView>(v => Apart(v.InfoPrefs));
            // A reward's effect row: its description lies in its tip, shown while the row is held (hidden till then).
            Prefabs.RegisterComponent<ZalreRen.EffectTextCellH>(v => { Into(v.PropertiesTips.transform, v.TipTx); v.PropertiesTips.SetActive(false); });
            Prefabs.RegisterComponent<RefineRewardView>(v => Apart(v.effectCellPrefab));
            // The gourd's wine boost countdown lies in its boost mark, hidden with it once the herbs have run out.
            Prefabs.RegisterComponent<CalabashPanel>(v => Into(v.effect, v.effectValue));
            Prefabs.RegisterComponent<AttributeTipPanel>(v => Apart(v.HBAttrObj));
            Prefabs.RegisterComponent<RelevanceChildTipPanel>(v => Apart(Filled<RelevanceChildItem>(v.RelevanceChildItem)));
            Prefabs.RegisterComponent<ParticularGPOnePanel>(v => Apart(Filled<HBInventoryItem>(v.HBInventoryItem)));
            Prefabs.RegisterComponent<ParticularGPTwoPanel>(v => Apart(v.HBInventoryItem, v.HBMonsterItem, v.MonsterSkillItem, v.MonsterResistanceItem));
            Prefabs.RegisterComponent<ParticularGPThreePanel>(v => Apart(v.HBGatherItem));
            // The fishing panel is left by its cast button alone ("退出" once nothing is left to catch): it
            // has no close button or outer mask of its own, as the result tips.
            Prefabs.Register("Panel_Fishing", go => NoClose(Filled<PlayFishingPanel>(go)));
            // The server list: its entry is an asset of its own, a button with the server view.
            Prefabs.RegisterComponent<SelectServerPanel>(v =>
            {
                v.ServerItem = Prefabs.CreateAsset("ServerItem", typeof(ServerItem));
                v.ServerItem.AddComponent<Button>();
            });
            // The city map: a marker per place of the painted big map, its MapPointConfig naming the
            // place's WorldMapConfig record; the town lies 300 units east of the forest post.
            Prefabs.Register("Panel_CityMap", go =>
            {
                var map = go.AddComponent<CityMapPanel>();
                var places = new[] { ("QingShi_Forest", new Vector3(0, 0, 0)), ("QingShi_Town", new Vector3(300, 0, 0)) };
                map.posObj = new GameObject[places.Length];
                for (int i = 0; i < places.Length; i++)
                {
                    var place = Child(go.transform, places[i].Item1);
                    place.AddComponent<MapPoint.MapPointConfig>().Key = places[i].Item1;
                    Prefabs.Fill(place.AddComponent<PosItem>());
                    place.transform.localPosition = places[i].Item2;
                    map.posObj[i] = place;
                }
                Prefabs.Fill(map);
            });
            Prefabs.Register<MapTipsPanel>("Panel_MapTips");
            // The result tips close by their mask alone (maskBtn runs the caller's action, e.g. the
            // lost fight's cleanup): the panel has no close button or outer mask of its own.
            Prefabs.Register("Panel_PlayerTips", go =>
            {
                var tips = go.AddComponent<PlayerTipsPanel>();
                Prefabs.Fill(tips);
                NoClose(tips);
            });
            Prefabs.Register<OnHookTips>("Panel_OnHookTips");
            // The community board: four quest slots under ItemLayer, a reward slot's icon (child 0)
            // and count (child 1), a weekly reward tier per week config with its reward list in the
            // preview that a tap toggles, the info pane's parts in the group it shows (InfoGp, or
            // EmptyInfoGp with the empty text), the submit button's red dot (child 1).
            Prefabs.RegisterComponent<ZalreRenPanel.CommunityBoardPanel>(v =>
            {
                for (int i = 0; i < 4; i++)
                {
                    var slot = Child(v.ItemLayer, "quest_" + i);
                    Prefabs.Fill(slot.AddComponent<CommunityBoardQuestItem>());
                    slot.AddComponent<Button>();
                }
                foreach (var obj in v.InfoView.RewardObjs)
                {
                    Child(obj.transform, "icon").AddComponent<Image>();
                    Child(obj.transform, "count").AddComponent<Text>();
                }
                for (int i = 0; i < 2; i++)
                {
                    var week = Child(v.WeekRewardModel.ItemLayer, "week_" + i).AddComponent<CommunityBoardWeekRewardItem>();
                    Prefabs.Fill(week);
                    Into(week.RewardView.transform, week.ListView);
                }
                var info = v.InfoView;
                Into(info.EmptyInfoGp, info.EmptyTxt);
                Into(info.InfoGp, info.TitleTxt, info.IconImg, info.DescTxt, info.AbortBtn, info.RefreshBtn, info.RefreshTxt);
                Into(info.InfoGp, System.Linq.Enumerable.Select(System.Linq.Enumerable.Concat(info.PointObjs, info.RewardObjs), o => o.transform));
                Into(info.InfoGp, info.TaskTargetTxt, info.GetBtn, info.IsGetImage.transform);
                while (v.SumbitBtn.transform.childCount < 2) Child(v.SumbitBtn.transform, "red_" + v.SumbitBtn.transform.childCount);
            });
            // The quest log: its three menu lists show the menu groups 1 to 3; their cell template lies hidden
            // in the panel, the quest row is an asset of its own and its pool is hidden (a row without a quest
            // that is shown would redraw itself on each quest update and throw).
            Prefabs.RegisterComponent<ZalreRenPanel.QuestIIPanel>(v =>
            {
                for (int i = 0; i < v.MenuListViews.Length; i++)
                {
                    v.MenuListViews[i].GroupId = i + 1;
                    var cell = v.MenuListViews[i].CellView;
                    Prefabs.Fill(cell.CellMainMenuItem);
                    Prefabs.Fill(cell.CellQuestItem);
                    cell.gameObject.SetActive(false);
                }
                v.CellQuestItemManager.CellQuestItemViewPrefab = Prefabs.CreateAsset("CellQuestItemView", typeof(CellQuestItemView));
                // A quest row's texts lie inside the canvas groups that show them in its state.
                var row = v.CellQuestItemManager.CellQuestItemViewPrefab.GetComponent<CellQuestItemView>();
                foreach (var (txt, cg) in new[] { (row.NormalTxt, row.NormalShowCg), (row.LockTxt, row.LockShowCg), (row.CanRewardTxt, row.CanRewardShow), (row.FinishTxt, row.FinishShowCg) }) txt.transform.SetParent(cg.transform, false);
                v.CellQuestItemManager.PoolNode.gameObject.SetActive(false);
                // The menu tabs are one group: a tab tapped turns the others off.
                var tabs = v.gameObject.AddComponent<ToggleGroup>();
                foreach (var tab in v.MenuToggles) tab.group = tabs;
            });
            // The monster logbook: three places under ItemLayer, each with its place view.
            Prefabs.RegisterComponent<ZalreRenPanel.MonsterLogbookPanel>(v =>
            {
                for (int i = 0; i < 3; i++) Prefabs.Fill(Child(v.ItemLayer, "pos_" + i).AddComponent<MonsterLogbookPosItem>());
            });
            // The compass: its tip's place view, and the four element icons (wind, fire, water,
            // earth) dragged onto it.
            Prefabs.RegisterComponent<ZalreRenPanel.MonsterLogbookCompassPanel>(v =>
            {
                Prefabs.Fill(v.CompassView.TipView.PosItem);
                var drag = Child(v.transform, "DragShowImg").AddComponent<Image>();
                for (int i = 0; i < 4; i++)
                {
                    var ele = Child(v.transform, "ele_" + i);
                    ele.AddComponent<Image>();
                    var tool = ele.AddComponent<MonsterLogbookCompassToolObj>();
                    tool.EleType = i;
                    tool.Compass = v.CompassView;
                    tool.DragShowImg = drag;
                }
            });
            // The logbook fight's end: its reward cell is an asset of its own, a button with the item view.
            Prefabs.RegisterComponent<ZalreRenPanel.MonsterLogbookFightEndPanel>(v =>
            {
                v.ItemPrefab = Prefabs.CreateAsset("FightEndItemView", typeof(FightEndItemView));
                v.ItemPrefab.AddComponent<Button>();
            });
            // A flower meeting card: its character's parts (name, portrait, share unlocked, rest
            // countdown, info and enter buttons) are shown with ShowObj; an empty card shows UnShowObj.
            Prefabs.RegisterComponent<FlowerMeetingItem>(v =>
            {
                Into(v.ShowObj.transform, v.NameTxt, v.SubTxt, v.UnLockTxt, v.RoleIcon, v.CdObj.transform, v.InfoBtn, v.EnterBtn);
                v.CdTxt.transform.SetParent(v.CdObj.transform, false);
            });
            // The flower meeting's talk: the speaker's name plate; the speaker's (Type1) and the
            // narration's (Type2) text and options, the timer's text and the drink's name, each in
            // the part that the talk shows or hides with them.
            Prefabs.RegisterComponent<ZalreRenPanel.FlowerMeetingTalkPanel>(v =>
            {
                Child(v.Title.transform, "Text").AddComponent<Text>();
                v.OptionBtn.transform.SetParent(null);
                Into(v.Type1.transform, v.TextView, v.OptionGp);
                Into(v.Type2.transform, v.TextView2, v.OptionGp2);
                Into(v.TimerObj.transform, v.TimerTxt);
                Into(v.DrinkItemImg, v.DrinkItemTxt);
            });
            // The sect's quests: the quest type entry (a button) with its list of quest buttons
            // (each with its label), and a condition's toggle with its label.
            Prefabs.RegisterComponent<ZalreRenPanel.SectQuestPanel>(v =>
            {
                var type = v.QuestTypeListPanel.SectQuestTypeItem.AddComponent<SectQuestTypeItem>();
                Prefabs.Fill(type);
                type.gameObject.AddComponent<Button>();
                Prefabs.Fill(type.QuestSubList);
                Prefabs.AddStandardChildren(type.QuestSubList.Button.AddComponent<Button>());
                Prefabs.AddStandardChildren(v.QuestInfoPanel.QuestConditionToggle.AddComponent<Toggle>());
                Apart(type.QuestSubList.Button, type, v.QuestInfoPanel.QuestConditionToggle);
            });
            // The dispatch office: its order entry carries the order view, with three reward slots
            // (each an icon at child 0) and five level stars.
            Prefabs.Register("Panel_OnHookDispatch", go =>
            {
                var dispatch = Filled<OnHookDispatchPanel>(go);
                var item = dispatch.OnHookItem.AddComponent<OnHookItem>();
                Prefabs.Fill(item);
                for (int i = 0; i < 3; i++) Child(Child(item.imageGrid.transform, "reward_" + i).transform, "icon").AddComponent<Image>();
                for (int i = 0; i < 5; i++) Child(item.grid, "star_" + i);
                // The time and its label show with the time group (the order being worked, or the wait for a new one).
                Into(item.timeGrid, item.time, item.timeDesc);
                // An order's time shows with its time text (hidden while the stock is full).
                item.time1.transform.SetParent(item.timeTxt.transform, false);
                // The explanation's close button lies in the explanation.
                dispatch.closeExplainBtn.transform.SetParent(dispatch.descModel.transform, false);
                item.transform.SetParent(null);
            });
            // The team panel of a one-person potion: its member cell is a prefab of its own (a
            // cell inside the panel would wake and hear the count before it has its potion).
            Prefabs.Register("Panel_PlayerTeam", go =>
            {
                var team = Filled<PlayerTeamHPPanel>(go);
                team.PlayerTeamCell.SetActive(false);
                team.PlayerTeamCell = Prefabs.CreateAsset("PlayerTeamCell", typeof(PlayerTeamCell));
            });
            Prefabs.Register<LoadScenePanel>("UI/loading/LoadingPanel");
            Prefabs.Register<GmPanel>("Panel_GM");
            Prefabs.RegisterComponent<GmPanel>(v => v.prefas.transform.SetParent(null));
            // The feedback panel's page toggles (questionnaire, bug report) are the children of ToggleBtnsGp, one group.
            Prefabs.RegisterComponent<FeedBackPanel>(v =>
            {
                var group = v.ToggleBtnsGp.gameObject.AddComponent<ToggleGroup>();
                foreach (var page in new[] { "SuggestToggle", "BugToggle" })
                    Child(v.ToggleBtnsGp, page).AddComponent<Toggle>().group = group;
            });
            // The settings panel: its page tabs (general, fight) are the children of ToggleBtnsGp, one group,
            // each with its highlight label at child 1's child 0; each choice row of the fight page is one group.
            // The general page's parts lie in settingObj, the fight page's in fightSettinObj (the pages ShowPage switches).
            Prefabs.RegisterComponent<SettingPanel>(v =>
            {
                Into(v.settingObj.transform, v.SpeedBtn1, v.SpeedBtn2, v.Speed1.transform, v.Speed2.transform, v.bugBtn, v.feedBackBtn, v.AutoBtn,
                    v.AutoBtn1.transform, v.Cscbtn, v.SpeedBtnTxt, v.nameTxt, v.accountTxt, v.RoleIcon);
                Into(v.fightSettinObj.transform, v.ComboTitle, v.SelectTitle);
                Into(v.fightSettinObj.transform, System.Linq.Enumerable.Concat(v.ComboToggleList, v.SelectToggleList));
                var group = v.ToggleBtnsGp.gameObject.AddComponent<ToggleGroup>();
                foreach (var page in new[] { "SettingToggle", "FightToggle" })
                {
                    var tab = Child(v.ToggleBtnsGp, page);
                    tab.AddComponent<Toggle>().group = group;
                    Child(tab.transform, "normal");
                    Child(Child(tab.transform, "selected").transform, "label");
                }
                foreach (var row in new[] { v.ComboToggleList, v.SelectToggleList })
                {
                    var rowGroup = Child(v.transform, "Group").AddComponent<ToggleGroup>();
                    rowGroup.allowSwitchOff = true;
                    foreach (var t in row) t.group = rowGroup;
                }
            });
            // The help manual: its group entry carries its view and button; the entry's sub-list item is a
            // button with its label and its "new" mark (child 1).
            Prefabs.RegisterComponent<HelpManualPanel>(v =>
            {
                v.HelpTypeItem.AddComponent<Button>();
                var type = Filled<HelpTypeItem>(v.HelpTypeItem);
                var sub = type.HelpSubList.HelpSubItem.AddComponent<Button>();
                Prefabs.AddStandardChildren(sub);
                Child(sub.transform, "new");
                sub.transform.SetParent(null);
                type.transform.SetParent(null);
            });
            // The help pop-up's page buttons lie in the objects it shows at either end of the pages, its
            // texts in the text root it shows once the picture has grown.
            Prefabs.RegisterComponent<MainHelpPanel>(v =>
            {
                v.downBtn.transform.SetParent(v.downObj.transform, false);
                v.upBtn.transform.SetParent(v.upObj.transform, false);
                Into(v.root.transform, v.title, v.desc, v.num);
            });
            // The guide: a tip prefab (an asset of its own) per side, in GuideTipType order, its layout group by side; the finger's bones lie in the finger.
            Prefabs.RegisterComponent<ZalreRenPanel.GuidePanel>(v =>
            {
                Into(v.Finger, v.FingerBones);
                v.GuideTipObjs = new GameObject[4];
                for (int i = 0; i < 4; i++)
                {
                    var type = (ZalreRen.Models.ViewModels.GuideTipType)i;
                    var tip = new GameObject("GuideTip_" + type, typeof(RectTransform));
                    if (i < 2) tip.AddComponent<VerticalLayoutGroup>(); else tip.AddComponent<HorizontalLayoutGroup>();
                    Filled<ZalreRenPanel.Guide.GuideTip>(tip).Type = type;
                    v.GuideTipObjs[i] = tip;
                }
            });
            // The story recap: its tags are toggles of one group (the tag grid's) with their views; a page row carries its view.
            // The tag template lies outside the panel, as a prefab of its own (the pool's clones keep their template's
            // state, so a hidden template would give hidden tags).
            Prefabs.RegisterComponent<RetrospectPanel>(v =>
            {
                v.TagItemGrid.gameObject.AddComponent<ToggleGroup>();
                v.RetrospectTagItem.AddComponent<Toggle>();
                Prefabs.Fill(v.RetrospectTagItem.AddComponent<EasyToggle>());
                Filled<RetrospectTagItem>(v.RetrospectTagItem).transform.SetParent(null);
                Filled<RetrospectInfoItem>(v.RetrospectInfoItem).transform.SetParent(null);
            });
            // The fight settings: each choice row is one group.
            Prefabs.RegisterComponent<FightSettingPanel>(v =>
            {
                foreach (var row in new[] { v.ComboToggleList, v.SelectToggleList })
                {
                    var rowGroup = Child(v.transform, "Group").AddComponent<ToggleGroup>();
                    rowGroup.allowSwitchOff = true;
                    foreach (var t in row) t.group = rowGroup;
                }
            });
            // A talk record row carries its view; the record list has its vertical scrollbar.
            Prefabs.RegisterComponent<TalkRecordsPanel>(v =>
            {
                Filled<TalkRecordItem>(v.talkRecordItem).transform.SetParent(null);
                v.scrollRect.verticalScrollbar = Child(v.scrollRect.transform, "Scrollbar Vertical").AddComponent<Scrollbar>();
            });
            // A questionnaire row carries its question view; the row lies outside the panel, as the recap's.
            Prefabs.RegisterComponent<SendSuggestPanel>(v => Filled<FeedBackItem>(v.FeedBackItem).transform.SetParent(null));
            // The waiting panel shown while the connection is lost has no class of its own.
            Prefabs.Register<BasePanel>("Panel_Wait");
            // The red dot that marks buttons with news.
            Prefabs.Register("RedPoint", go => go.AddComponent<Image>());
            // The talk panel's name plates of the speakers, and its two speeds (the settings page's
            // SpeedBtn1 and SpeedBtn2 pick index 0 or 1); a line types out at AWordTime a character, over the speed.
            Prefabs.Register(ZalreRenPanel.TalkPanel.Name, go =>
            {
                var talk = go.AddComponent<ZalreRenPanel.TalkPanel>();
                Prefabs.Fill(talk);
                talk.Speeds = new[] { 1, 2 };
                talk.OptionBtn.transform.SetParent(null);
                // The line lies in the talk's frame (Root), hidden under a narration's black screen and a treasure map's picture;
                // the narration's text in its black screen, hidden in a talk.
                talk.TextView.transform.SetParent(talk.Root.transform, false);
                talk.BlackDialogTxt.transform.SetParent(talk.BlackDialog.transform, false);
                talk.AWordTime = 0.05f;
                foreach (var title in new[] { talk.Title, talk.Title_R })
                    new GameObject("Text", typeof(RectTransform), typeof(Text)).transform.SetParent(title.transform, false);
            });
            // The bag: an empty grid cell holds its frame and its lock image (child 1); the item
            // cells of each footprint carry the item view.
            Prefabs.Register("Panel_Bag", go => BagParts(Filled<BagPanel>(go)));
            // The warehouse: twenty slots under itemLayer (each a slot view, its icon, quality and count
            // inside its itemObj), three page toggles under toggleGroup with their labels (one group,
            // the first page on), and the bag beside it built as the bag is.
            Prefabs.Register(DalbeTix.WarehousePanel.Name, go =>
            {
                var w = Filled<DalbeTix.WarehousePanel>(go);
                for (int i = 0; i < 20; i++)
                {
                    var slot = Child(w.itemLayer, "slot_" + i).AddComponent<WarehouseItem>();
                    Prefabs.Fill(slot);
                    Into(slot.itemObj, slot.icon, slot.quality, slot.numTx);
                }
                var pages = w.toggleGroup.gameObject.AddComponent<ToggleGroup>();
                foreach (var page in new[] { w.oneBtn, w.twoBtn, w.threeBtn })
                {
                    page.transform.SetParent(w.toggleGroup, false);
                    page.group = pages;
                }
                w.oneBtn.isOn = true;
                BagParts(w.bagPanel);
            });
            static void BagParts(BagPanel bag)
            {
                var go = bag.gameObject;
                for (int i = 0; i < 2; i++)
                {
                    var cell = new GameObject(i == 0 ? "frame" : "lock", typeof(RectTransform));
                    cell.AddComponent<Image>();
                    cell.transform.SetParent(bag.itemGridEmpty.transform, false);
                }
                // The empty cells lie on the background's grid area (its frame aside), 75 units a cell,
                // where the items are placed (GlobalData.ChangePos).
                var grid = bag.gridLayer.rectTransform;
                grid.SetParent(bag.BgImage.transform, false);
                grid.anchorMin = Vector2.zero;
                grid.anchorMax = Vector2.one;
                grid.sizeDelta = new Vector2(-105, -176.5f);
                bag.gridLayer.gameObject.AddComponent<GridLayoutGroup>().cellSize = new Vector2(75, 75);
                // One extension slot image per extension button (four).
                while (bag.exUnlockImgs.Count < 4)
                {
                    var img = new GameObject("exUnlockImgs_" + bag.exUnlockImgs.Count, typeof(RectTransform));
                    img.transform.SetParent(go.transform, false);
                    bag.exUnlockImgs.Add(img.AddComponent<Image>());
                }
                // Item cells and the four pockets (the areas a pouch is dropped on, in a column left of the
                // background) carry 2D colliders.
                foreach (var view in new[] { bag.itemGrid, bag.itemGridR2, bag.itemGridR3, bag.itemGridC2, bag.itemGridC3, bag.itemGrid4, bag.itemGrid6 })
                {
                    Prefabs.Fill(view.AddComponent<BagItenView>());
                    view.AddComponent<BoxCollider2D>();
                    view.transform.SetParent(null);
                }
                bag.itemGridEmpty.transform.SetParent(null);
                var pockets = new ExBagBtn[4];
                for (int i = 0; i < pockets.Length; i++)
                {
                    pockets[i] = i < bag.exBagBtns.Length ? bag.exBagBtns[i] : Child(go.transform, "exBagBtns_" + i).AddComponent<ExBagBtn>();
                    pockets[i].ExBtnIndex = i;
                    pockets[i].transform.localPosition = new Vector3(-300, 112.5f - 75 * i, 0);
                    pockets[i].gameObject.AddComponent<BoxCollider2D>();
                }
                bag.exBagBtns = pockets;
                // The page tabs (main, quest items, ...) are one group: a tab tapped turns the others off.
                OneGroup(go, bag.toggleList);
            }
            // A portrait's body layers are the children of its two icon stacks; one height per view type.
            Prefabs.RegisterComponent<RoleShapeIconView>(v =>
            {
                Into(v.IconRect.transform, v.Icons);
                Into(v.IconRect_Player.transform, v.Icons_Player);
                v.HeightByTypes = new float[System.Enum.GetValues(typeof(ShapeIconViewType)).Length];
                for (int i = 0; i < v.HeightByTypes.Length; i++) v.HeightByTypes[i] = 1000;
            });
            // The level-up attributes (HP, attack, defence, speed): a column of previous values and
            // a column of new values, one row each.
            Prefabs.RegisterComponent<AttributeObj>(v =>
            {
                foreach (var column in new[] { "Last", "New" })
                {
                    var col = Child(v.EleAttrGroup.transform, column);
                    for (int i = 0; i < 4; i++) Child(col.transform, $"{column}_{i}").AddComponent<Text>();
                }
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
            // The role panel: its tabs (five and the settings toggle, one group; a helper's two, another) by child order,
            // each with its normal icon at child 1 and highlight at child 2; one page a tab under PageGp.
            Prefabs.Register(ZalreRenPanel.RoleInfoPanel.Name, go =>
            {
                var p = Filled<ZalreRenPanel.RoleInfoPanel>(go);
                void Tab(Transform t) { while (t.childCount < 3) Child(t, "icon_" + t.childCount); }
                // Each tab group sits in a bar of its own, which the character lists show and hide.
                p.MyInfoBtnsGp.SetParent(Child(go.transform, "MyInfoBar").transform, false);
                p.ApcInfoBtnsGp.SetParent(Child(go.transform, "ApcInfoBar").transform, false);
                var myTabs = p.MyInfoBtnsGp.gameObject.AddComponent<ToggleGroup>();
                var apcTabs = p.ApcInfoBtnsGp.gameObject.AddComponent<ToggleGroup>();
                for (int i = 0; i < 5; i++) Tab(Child(p.MyInfoBtnsGp, "tab_" + i).AddComponent<Toggle>().transform);
                for (int i = 0; i < 2; i++) Tab(Child(p.ApcInfoBtnsGp, "tab_" + i).AddComponent<Toggle>().transform);
                Tab(p.SettingBtn.transform);
                foreach (var t in p.MyInfoBtnsGp.GetComponentsInChildren<Toggle>(true)) t.group = myTabs;
                p.SettingBtn.group = myTabs;
                foreach (var t in p.ApcInfoBtnsGp.GetComponentsInChildren<Toggle>(true)) t.group = apcTabs;
                foreach (var type in new[] { typeof(ZalreRenPanel.RoleInfoPage.InfoPage), typeof(ZalreRenPanel.RoleInfoPage.LvPageView),
                    typeof(ZalreRenPanel.RoleInfoPage.EleAttrInfoPage), typeof(ZalreRenPanel.RoleInfoPage.SkillUpLvInfoPage),
                    typeof(ZalreRenPanel.RoleInfoPage.SkillSettingPage), typeof(ZalreRenPanel.RoleInfoPage.SkillInfoPage) })
                    Prefabs.Fill(Child(p.PageGp, type.Name).AddComponent(type));
                p.BgPath = new Sprite[6];
                // The info page's description, left tip and attribute tip each close by a button on the tip itself, which also
                // holds its text (the page finds both while the tip is off, and an inactive child is not searched).
                var info = p.PageGp.GetComponentInChildren<ZalreRenPanel.RoleInfoPage.InfoPage>(true);
                foreach (var tip in new[] { info.DescModel, info.LeftTip, info.AttrTip })
                    tip.gameObject.AddComponent<Button>().targetGraphic = tip.gameObject.AddComponent<Text>();
                // Its skill and equipment tabs are one group, the skill tab on as its skills start shown (the tab shows and hides them).
                var infoTabs = Child(info.transform, "Group").AddComponent<ToggleGroup>();
                info.SkillToggle.isOn = true;
                info.SkillToggle.group = info.EquipToggle.group = infoTabs;
                // Its role details (infoBtn opens them) start hidden; their two tabs (attributes, details) are buttons under BtnsGp,
                // and each tab's parts lie in its page.
                var details = info.infoPageTips;
                for (int i = 0; i < 2; i++) Tab(Child(details.BtnsGp, "tab_" + i).AddComponent<Button>().transform);
                details.attriPageInfo.transform.SetParent(details.attriPage, false);
                details.AttrView.SetParent(details.attriPage, false);
                foreach (var texts in new[] { details.eventTxts, details.eventTxtsValue, details.prestigeTxts, details.prestigeTxtsValue })
                    Into(details.detailPage, texts);
                details.toolRoot.SetParent(details.detailPage, false);
                details.gameObject.SetActive(false);
                FillNested(go);
                // The level page's special break (its destiny skill and attribute material) lies in its break part, hidden at other levels.
                var lv = go.GetComponentInChildren<ZalreRenPanel.RoleInfoPage.LvPageView>(true);
                Into(lv.BreakInfo.transform, lv.DestinyTxt, lv.BreakSkillBtn, lv.AttrMaterial);
                // A companion's exp bag button lies in its part (RightBtnPar), hidden on the hero's page; the attribute tips' close button in the tips.
                lv.RightBtn.transform.SetParent(lv.RightBtnPar.transform, false);
                Into(lv.attributeTips, lv.attributebtn);
                // Its tier buttons, one a realm tier of the level data (the page fills the last first: 筑基 from level 4, 炼气 levels 1 to 3): a button with its label, child 1 its special-break mark.
                for (int i = 0; i < 2; i++)
                {
                    var tier = Child(lv.LvBtnGp, "LvBtn_" + i).AddComponent<Button>();
                    Prefabs.AddStandardChildren(tier);
                    Child(tier.transform, "SpecMark");
                }
                var up = go.GetComponentInChildren<ZalreRenPanel.RoleInfoPage.SkillUpLvInfoPage>(true);
                // The skill level-up page: the chosen skill's details lie in its view beside the list, hidden with no skill chosen.
                foreach (Transform t in up.transform)
                    if (t != up.ScrollView.transform && t != up.SkillView.transform) t.SetParent(up.SkillView.transform, false);
                // A sword art's part (SkillObj) holds its reroll button and its three level-up states, switched as wholes: the
                // max state its tip button, the level-up state the slider, costs and button, the wait state the speed-up button
                // and bar. A heart method's part (XinfaObj) holds its max and level-up states, the latter its button and costs.
                Into(up.UpmaxObj.transform, up.MaxTipBtn, up.MaxTip);
                Into(up.UpLvObj.transform, up.TotalPerSlider, up.AddPerSlider, up.LvUpBtn, up.TotalPerTxt, up.CurrPerTxt, up.LvName);
                Into(up.UpLvObj.transform, up.costItems);
                Into(up.UpWaitObj.transform, up.WaitBtn, up.WaitTip, up.WaitSlider);
                Into(up.SkillObj, up.UpmaxObj, up.UpLvObj, up.UpWaitObj, up.WordSkillRemakeBtn);
                Into(up.XinFaUpObj, up.XinfaLvUpBtn, up.BreakTip);
                Into(up.XinFaUpObj, up.XinfacostItems);
                Into(up.XinfaObj, up.XinFaMaxObj, up.XinFaUpObj);
                // The skill settings page's tips (description, left tip, attribute tip) each hold their close button.
                var set = go.GetComponentInChildren<ZalreRenPanel.RoleInfoPage.SkillSettingPage>(true);
                Into(set.DescModel, set.TipBtns[0]);
                Into(set.LeftTip, set.TipBtns[1]);
                Into(set.AttrTip, set.TipBtns[2]);
                var ele = go.GetComponentInChildren<ZalreRenPanel.RoleInfoPage.EleAttrInfoPage>(true);
                // The heart method's level cell is named apart from the skill tip's attribute cell (ObjectPool caches a template by its name).
                up.XinFaInfoPrefab.name = "XinFaInfoCell";
                Apart(up.XinFaInfoPrefab.CellPrefab, up.SkillTipPrefab, up.XinFaInfoPrefab, ele.EleAttrInfoSkillItem, info.infoPageTips.AttrPrefs, info.infoPageTips.infoToolObj);
                foreach (var tip in go.GetComponentsInChildren<ZalreRenPanel.SkillInfoTipView>(true)) SkillTipParts(tip);
                // The skill change page has a type tab (with its up and down labels) per page, four (slot 3's page is 3).
                var changeList = go.GetComponentInChildren<ZalreRenPanel.RoleInfoPage.SkillInfoChangePage>(true);
                for (int i = changeList.toggleList.Count; i < 4; i++)
                {
                    changeList.toggleList.Add(Child(changeList.toggleList[0].transform.parent, "toggleList_" + i).AddComponent<Toggle>());
                    Prefabs.AddStandardChildren(changeList.toggleList[i]);
                    changeList.toggleUpTxObjList.Add(Child(changeList.transform, "toggleUpTxObjList_" + i));
                    changeList.toggleDownObjTxList.Add(Child(changeList.transform, "toggleDownObjTxList_" + i));
                }
                // The level-up list's and the skill change page's type tabs are one group each.
                foreach (var list in new[] { go.GetComponentInChildren<ZalreRenPanel.RoleInfoPage.SkillUpLvInfoScrollView>(true).toggleList,
                    changeList.toggleList })
                {
                    var group = list[0].transform.parent.gameObject.AddComponent<ToggleGroup>();
                    foreach (var t in list) t.group = group;
                }
                // Their empty-list texts lie inside the empty-list object.
                var upList = go.GetComponentInChildren<ZalreRenPanel.RoleInfoPage.SkillUpLvInfoScrollView>(true);
                Into(upList.NullObj, upList.NullTx, upList.NullSkillTx);
                changeList.NullTx.transform.SetParent(changeList.NullObj, false);
                Apart(changeList.Cell, upList.Cell);
                // The skill page's type tabs (icons at children 1 and 2) and its skill entry (a
                // toggle with its look and the skill's view).
                var skills = go.GetComponentInChildren<ZalreRenPanel.RoleInfoPage.SkillInfoPage>(true);
                foreach (var t in skills.TypeToggles) Tab(t.transform);
                skills.SkillToggle.AddComponent<Toggle>();
                Prefabs.Fill(skills.SkillToggle.AddComponent<EasyToggle>());
                Prefabs.Fill(skills.SkillToggle.AddComponent<ZalreRenPanel.RoleInfoPage.SkillToggle>());
                skills.SkillToggle.transform.SetParent(null);
                // The skill settings: four martial skill slots (0-3) and a heart method slot (4), one group.
                var slots = go.GetComponentInChildren<ZalreRenPanel.RoleInfoPage.SkillSettingPage>(true);
                var slotGroup = slots.gameObject.AddComponent<ToggleGroup>();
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
                foreach (var t in slots.RoleSkills) t.group = slotGroup;
                // The pages start hidden; the panel shows the chosen one.
                for (int i = 0; i < p.PageGp.childCount; i++) p.PageGp.GetChild(i).gameObject.SetActive(false);
            });
            // The study panel: its book list's rows are views nested deeper than filled at once.
            // A needed element shows its value text and its icon (the second image).
            Prefabs.Register(ZalreRenPanel.StudySkillPanel.Name, go =>
            {
                var study = Filled<ZalreRenPanel.StudySkillPanel>(go);
                FillNested(go);
                Apart(study.bagView.Cell, study.SkillTipPrefab, study.XinFaInfoPrefab);
                foreach (var ele in study.NeedEles)
                {
                    ele.AddComponent<Image>();
                    Child(ele.transform, "icon").AddComponent<Image>();
                }
                // The chosen book's info lies in its info part (hidden with none chosen), its types and their tip button in
                // the types part, its elements needed in theirs, its costs in the cost part: each hidden with its part.
                Into(study.infoOgj.transform, study.Icon, study.QImg, study.QBg, study.quality, study.EqNameTxt, study.EqTypeTxt, study.DescTxt,
                    study.TypeObj.transform, study.NeedEleObj, study.InfoTxt, study.AttrTransform, study.EffectTransform, study.EqDescTxt);
                Into(study.TypeObj.transform, System.Linq.Enumerable.Append<Component>(study.Types, study.TpTipBtn));
                foreach (var ele in study.NeedEles) ele.transform.SetParent(study.NeedEleObj, false);
                Into(study.costObj, study.costItems);
            });
            // The skill tip's bag of fight items previews the chosen one in an item tip (with its buttons); its cell
            // is the fight bag's, its icon, count and cost hidden with its item group (an empty cell).
            Prefabs.RegisterComponent<ItemTipBag>(v => { if (v.tipView != null) TipButtons(v.tipView); Into(v.bagItemPrefab.ItemGroup, v.bagItemPrefab.icon, v.bagItemPrefab.num, v.bagItemPrefab.ApTx); Apart(v.bagItemPrefab); });
            // The routine list's entry carries its view (its icon greys); the routine's tip greys its wear button.
            Prefabs.RegisterComponent<RoutineBagPanel>(v =>
            {
                var item = v.RoutineBagItem.AddComponent<RoutineBagItemView>();
                Prefabs.Fill(item);
                item.IconImg.gameObject.AddComponent<ImageGray>();
                item.transform.SetParent(null);
            });
            Prefabs.RegisterComponent<ZalreRenPanel.RoutineBagSkillTip>(v => v.okBtn.gameObject.AddComponent<ImageGray>());
            // The skill tip's item slots lie in its slot group, and its OK and cancel in its button group (hidden with them where the skill takes no items).
            Prefabs.RegisterComponent<ZalreRenPanel.SkillTip>(v =>
            {
                Into(v.skillGroup, v.skills);
                Into(v.btnGroup, v.okBtn, v.cancelBtn);
            });
            // The confirm tips' cancel label lies in its cancel button, hidden with it where the tip offers no cancel.
            Prefabs.RegisterComponent<ConfirmTipsPanel>(v => Into(v.cancelBtn, v.cancelTx));
            Prefabs.RegisterComponent<ConfirmTips2Panel>(v => Into(v.cancelBtn, v.cancelTx));
            // The word skill reroll: its word skill entry carries its view (with its lock); the lock's
            // explanation and its close button lie in the explanation's tip.
            Prefabs.RegisterComponent<ZalreRenPanel.WordSkillRemakePanel>(v =>
            {
                Filled<RemakeWordSkillView>(v.RemakeWordSkillViewObj).transform.SetParent(null);
                Into(v.DescTipObj.transform, v.TipCloseBtn, v.DescTipTxt);
            });
            // A skill's view: its word skill entry carries the word skill's view; the skill's info and its
            // routines lie in their canvas groups, one shown at a time (two tabs: ViewBtns, ObjBtns); the
            // level-up sliders, texts, costs and button lie in its level-up group, the speed-up button and wait bar in the wait group.
            Prefabs.RegisterComponent<SkillInfoView>(v =>
            {
                if (v.WordSkillViewPreb != null) Filled<WordSkillView>(v.WordSkillViewPreb).transform.SetParent(null);
                Into(v.SkillInfoGp.transform, v.DescTxt, v.skillItemList, v.LvUpGp, v.WaitLvUpGp, v.LvUpMax, v.WordSkillParent, v.WordSkillRemakeBtn);
                Into(v.LvUpGp.transform, v.TotalPerSlider, v.AddPerSlider, v.CurrPerTxt, v.TotalPerTxt, v.LvUpBtn);
                Into(v.LvUpGp.transform, v.costItems);
                Into(v.WaitLvUpGp.transform, v.SpeedUpBtn, v.WaitSlider);
                Object.DestroyImmediate(v.ViewBtns[2].gameObject);
                Object.DestroyImmediate(v.ObjBtns[2]);
                (v.ViewBtns, v.ObjBtns) = (v.ViewBtns[..2], v.ObjBtns[..2]);
                v.RoutineInfoV.transform.SetParent(v.RoutineInfoGp.transform, false);
            });
            // A character list's entry carries its toggle (with the portrait).
            Prefabs.RegisterComponent<CharacterListToggle>(v => Filled<CharacterToggle>(v.CharacterToggle).transform.SetParent(null));
            // The select bags' cells carry their item view; the picked item's details lie in the details pane (infoLayer).
            Prefabs.RegisterComponent<ZalreRenPanel.RoleInfoPage.ExpSelectBag>(v => { Apart(Filled<ZalreRenPanel.RoleInfoPage.ItemSelectView>(v.bagItemPrefab), v.effectInfoPrefab); Into(v.infoLayer, v.icon, v.elementBar, v.title, v.effectLayer); });
            Prefabs.RegisterComponent<ZalreRenPanel.RoleInfoPage.EleAttrSelectBag>(v => { Filled<ZalreRenPanel.RoleInfoPage.ItemSelectView>(v.bagItemPrefab).transform.SetParent(null); Into(v.infoLayer, v.icon, v.elementBar, v.title, v.effectLayer); });
            // An item's tip: its effect rows lie in the effect group, each holding its effect text and button (and the
            // equipment tip's effect name), the effect's description in its popup; the equipment tip's skill tip close
            // button lies in its skill tip.
            Prefabs.RegisterComponent<ZalreRenPanel.Tips.ItemTipView>(EffectRows);
            Prefabs.RegisterComponent<ZalreRenPanel.Tips.EquipItemTipView>(v => { EffectRows(v); Into(v.skillView, v.skillTipClose); });
            Prefabs.Register(ZalreRenPanel.ItemTipPanel.Name, go => TipButtons(Filled<ZalreRenPanel.ItemTipPanel>(go).view));
            // The equipment tip's attribute row template carries its view and lies outside (as the role page's tip's).
            Prefabs.Register(ZalreRenPanel.EquipItemTipPanel.Name, go =>
            {
                var view = Filled<ZalreRenPanel.EquipItemTipPanel>(go).view;
                TipButtons(view);
                Filled<ZalreRenPanel.RoleInfoPage.EquipAttrObj>(view.EquipAttrObj).transform.SetParent(null);
            });
            // The buy/sell count dialog shows the item's tip (its buttons hidden).
            Prefabs.RegisterComponent<ZalreRenPanel.SelectBuyCountPanel>(v => TipButtons(v.view));
            // The mailbox: its list entry prefab carries the mail item view; the open mail's parts
            // sit in its detail pane (hidden with no mail chosen).
            Prefabs.Register("Panel_Mail", go =>
            {
                var mail = Filled<MailPanel>(go);
                Filled<MailItem>(mail.mailItem).transform.SetParent(null);
                Into(mail.infoPanel.transform, mail.addressee, mail.date, mail.content, mail.btnDel, mail.btnReceive, mail.mailRewardList);
            });
            // The shop's bag: an empty grid cell holds its frame and its lock image (child 1), as
            // the bag's; its item cell carries the shop bag item view.
            Prefabs.RegisterComponent<ShopBagPanel>(bag =>
            {
                foreach (var name in new[] { "frame", "lock" })
                    Child(bag.itemGridEmpty.transform, name).AddComponent<Image>();
                Filled<ShopBagItem>(bag.itemGrid).transform.SetParent(null);
                bag.itemGridEmpty.transform.SetParent(null);
                OneGroup(bag.gameObject, bag.toggleList);
            });
            // The quest's task bag and the city's donation bag, built as the shop's bag; their item
            // cell is a button with the pick view, named apart (ObjectPool caches a template by its name).
            Prefabs.RegisterComponent<TaskBagPanel>(bag => PickBag(bag, "TaskBagItem"));
            Prefabs.RegisterComponent<ProsperousBagPanel>(bag => PickBag(bag, "ProsperousBagItem"));
            static void PickBag(PickBagPanel bag, string item)
            {
                foreach (var name in new[] { "frame", "lock" })
                    Child(bag.itemGridEmpty.transform, name).AddComponent<Image>();
                bag.itemGrid.name = item;
                bag.itemGrid.AddComponent<Button>();
                Filled<PickBagItem>(bag.itemGrid).transform.SetParent(null);
                bag.itemGridEmpty.transform.SetParent(null);
                OneGroup(bag.gameObject, bag.toggleList);
            }
            // A bag's page tabs are one group (the main bag's, the shop's and the pick bags'): a tab tapped turns the others off.
            static void OneGroup(GameObject bag, System.Collections.Generic.List<Toggle> toggleList)
            {
                var tabs = bag.AddComponent<ToggleGroup>();
                foreach (var tab in toggleList)
                    tab.group = tabs;
            }
            // A shop's goods and sold entries carry their views; its goods are placed on a grid
            // of 4x5 background cells (the last row hidden where the shop also buys).
            Prefabs.RegisterComponent<ZalreRenPanel.ShopPanel>(v =>
            {
                v.BgGrids.gameObject.AddComponent<GridLayoutGroup>().constraintCount = 4;
                for (int i = 0; i < 20; i++)
                    Child(v.BgGrids, "bg_" + i).transform.localPosition = new Vector3(i % 4 * 72, -(i / 4) * 72, 0);
                Filled<ShopItemView>(v.ShopItem).transform.SetParent(null);
                Filled<SoldItemView>(v.SoldItem).transform.SetParent(null);
                // The city's sell-back reward and limit lie in the selling part, hidden where the shop buys nothing.
                Into(v.SoldInfoObj.transform, v.SoldRewardImg, v.SoldRewardLimitTxt);
            });
            // The city shops' info (the shop's SoldBtn and HelpBtn): its row carries its view.
            Prefabs.RegisterComponent<ZalreRenPanel.ShopCityInfoPanel>(v => Filled<ShopCityInfoItem>(v.ShopCityInfoItemObj).transform.SetParent(null));
            // The city shop: a 4x4 grid of background cells the goods are placed on; its goods
            // and buy-out entries carry their views; its goods entry is named apart from the
            // NPC shop's (ObjectPool caches an entry by its name; the NPC shop's is gone once closed).
            Prefabs.RegisterComponent<ZalreRenPanel.CityShopPanel>(v =>
            {
                v.ShopItem.name = "CityShopItem";
                v.BgGrids.gameObject.AddComponent<GridLayoutGroup>().constraintCount = 4;
                for (int i = 0; i < 16; i++)
                    Child(v.BgGrids, "bg_" + i).transform.localPosition = new Vector3(i % 4 * 72, -(i / 4) * 72, 0);
                Filled<CityShopItemView>(v.ShopItem).transform.SetParent(null);
                Filled<CityShopBuyOutView>(v.BuyOutItem).transform.SetParent(null);
            });
            // The sect's shops: their goods entries carry their views and are named apart from
            // the NPC shop's (as the city shop's).
            Prefabs.RegisterComponent<ZalreRenPanel.SectShop>(v =>
            {
                v.ShopItem.name = "SectShopItem";
                Filled<SectShopItem>(v.ShopItem).transform.SetParent(null);
            });
            Prefabs.RegisterComponent<ZalreRenPanel.SectSkillShop>(v =>
            {
                v.ShopItem.name = "SectSkillShopItem";
                Filled<SectSkillShopItem>(v.ShopItem).transform.SetParent(null);
            });
            // The role's attribute list on the skill settings page: eight rows (name, bonus).
            Prefabs.RegisterComponent<ZalreRenPanel.RoleInfoPage.AttrInfoObjNew>(v =>
            {
                while (v.AttrTxts.Count < 8) v.AttrTxts.Add(Child(v.transform, "AttrTxts_" + v.AttrTxts.Count).AddComponent<Text>());
                while (v.AddAttrTxts.Count < 8) v.AddAttrTxts.Add(Child(v.transform, "AddAttrTxts_" + v.AddAttrTxts.Count).AddComponent<Text>());
            });
            // A role's equipment list: its entry and the tip's attribute row template carry their views (outside the list),
            // the list's tip its views (deeper than the prefab fill goes) and, as the other tips, its buttons (its two:
            // wear, take off) and type labels.
            Prefabs.RegisterComponent<ZalreRenPanel.RoleInfoPage.EquipPage>(v =>
            {
                Filled<ZalreRenPanel.RoleInfoPage.EquipBagItemView>(v.EquipBagItem).transform.SetParent(null);
                // The list shows through its canvas group once a slot is tapped (Show), hidden till then.
                var group = v.gameObject.AddComponent<CanvasGroup>();
                group.alpha = 0;
                group.interactable = group.blocksRaycasts = false;
                foreach (var c in v.selectTip.GetComponentsInChildren<MonoBehaviour>(true))
                    Prefabs.Fill(c);
                Filled<ZalreRenPanel.RoleInfoPage.EquipAttrObj>(v.selectTip.EquipAttrObj).transform.SetParent(null);
                TipButtons(v.selectTip, "useBtn", "disBtn");
            });
            // The elixir game (an internal class): one ratio sector, hit image and refine button
            // per element (five).
            Prefabs.Register("Panel_TakingDrugs", go =>
            {
                FilledWithArrays(go.AddComponent(typeof(ZalreRenPanel.ShopPanel).Assembly.GetType("ZalreRenPanel.TakingDrugsPanel")), 5);
                // The result tip's OK and the skill tip's mask lie in their tips, each hidden with its tip.
                go.transform.Find("attributebtn").SetParent(go.GetComponentInChildren<ZalreRenPanel.EleAttributeTips>(true).transform, false);
                go.transform.Find("ElesSkillTipsMaskBtn").SetParent(go.GetComponentInChildren<ElesSkillTips>(true).transform, false);
            });
            // The anima wine bag: six slots under its item layer (an internal view class); the
            // ingredient's tip has its effect rows and its two buttons (use, discard: its view takes them by position).
            Prefabs.RegisterComponent<AnimaWineBagPanel>(v =>
            {
                var slot = typeof(AnimaWineBagPanel).Assembly.GetType("AnimaWineItemView");
                for (int i = 0; i < 6; i++)
                    Prefabs.Fill(Child(v.itemLayer.transform, "slot_" + i).AddComponent(slot));
            });
            Prefabs.RegisterComponent<ZalreRenPanel.AnimaWineItemTipsView>(EffectRows);
            Prefabs.Register(ZalreRenPanel.AnimaWineItemTipsPanel.Name, go => TipButtons(Filled<ZalreRenPanel.AnimaWineItemTipsPanel>(go).view, "useBtn", "disBtn"));
            // The handbook: its kinds scroll in a list (its content laid out in a row, its entry
            // carries the kind's view); a kind's page has its entry view, its tabs (a normal and
            // a selected look, each with its icon).
            Prefabs.RegisterComponent<HandBookParentList>(v =>
            {
                var content = Child(v.transform, "content");
                content.AddComponent<HorizontalLayoutGroup>();
                v.gameObject.AddComponent<ScrollRect>().content = content.GetComponent<RectTransform>();
                Filled<HandBookParentCellView>(v.Preb).transform.SetParent(null);
            });
            Prefabs.Register("Panel_ParticularHandBook", go =>
            {
                var p = Filled<ParticularHandBookPanel>(go);
                Filled<HandBookItem>(p.HandBookItem).transform.SetParent(null);
                // Each kind's detail pane lies in the group the page shows for that kind.
                Into(p.GP_1, p.particularGPOnePanel);
                Into(p.GP_2, p.particularGPTwoPanel);
                Into(p.GP_3, p.particularGPThreePanel);
                // The relevance tip's tabs carry their labels' view; its title is a fixed label (no code writes it).
                foreach (var tab in p.relevanceTipPanel.toggleLists)
                    Filled<RelevanceTipObj>(tab.gameObject);
                p.relevanceTipPanel.Title.text = "关联";
                // A sub-type tab: its normal look at child 0, its selected look at child 1, an icon each.
                foreach (var tab in p.toggleLists)
                    foreach (var (look, i) in new[] { ("normal", 0), ("selected", 1) })
                    {
                        var part = Child(tab.transform, look);
                        part.transform.SetSiblingIndex(i);
                        Child(part.transform, "icon").AddComponent<Image>();
                    }
            });
            // A city's prosperity: its building, sudden-event and particulars entries carry their views.
            Prefabs.Register("Panel_Prosperous", go =>
            {
                var v = Filled<ProsperousPanel>(go);
                Apart(Filled<ArchitectureItem>(v.ArchitectureItem), Filled<EmergencyItem>(v.EmergencyItem), Filled<ParticularsItem>(v.ParticularsItem));
                // Each tip holds its text and close button (the particulars also their list) and opens hidden.
                foreach (var (tip, parts) in new[] { (v.ArchitectureTips, new Component[] { v.ArchitectureTipsDesc, v.ArchitectureTipsCloseBtn }),
                    (v.EmergencyTips, new Component[] { v.EmergencyTipsDesc, v.EmergencyTipsCloseBtn }),
                    (v.ParticularsTipsModel, new Component[] { v.ParticularsTipsDesc, v.ParticularsItemGrids, v.particularsCloseBtn }) })
                {
                    Into(tip, parts);
                    tip.gameObject.SetActive(false);
                }
            });
            // A cost list's entry prefab carries the cost view.
            Prefabs.RegisterComponent<CostItemList>(v => Filled<CostItemView>(v.CostObj).transform.SetParent(null));
            // The give dialog's count is typed into an input field whose text and placeholder are
            // the panel's input and Placeholder texts.
            Prefabs.Register("Panel_Give", go =>
            {
                var give = Filled<GivePanel>(go);
                var field = Child(go.transform, "inputField").AddComponent<InputField>();
                give.input.transform.SetParent(field.transform, false);
                give.Placeholder.transform.SetParent(field.transform, false);
                field.textComponent = give.input;
                field.placeholder = give.Placeholder;
            });
            // A reward list's entry prefab carries the item view.
            Prefabs.RegisterComponent<RewardListView>(v => Filled<ItemView>(v.RewardObj).transform.SetParent(null));
            // Named as its pool key, apart from RewardListView's (ObjectPool caches a template by its name).
            Prefabs.RegisterComponent<RewardListViewEx>(v => { v.RewardObj.name = "RewardObjEx"; Filled<ItemViewEx>(v.RewardObj).transform.SetParent(null); });
            // The breakthrough and its tip: a material slot's prefab carries its view; the material bag's cell its selection view.
            // The rare material's slot (the tip's text and slots) lies in the special break's part, hidden for other breaks.
            Prefabs.RegisterComponent<ZalreRenPanel.RoleLvUpPanel>(v => { Filled<ZalreRenPanel.RoleInfoPage.LvUpItemBtn>(v.LvUpItemBtnPref).transform.SetParent(null); v.SpecCostItem.transform.SetParent(v.SpecModel.transform, false); });
            Prefabs.RegisterComponent<ZalreRenPanel.RoleLvUpTipPanel>(v =>
            {
                Filled<ZalreRenPanel.RoleInfoPage.LvUpItemBtn>(v.LvUpItemBtnPref).transform.SetParent(null);
                Into(v.SpecModel.transform, v.SpecTipTxt, v.SpecCostItemGp);
            });
            Prefabs.RegisterComponent<ZalreRenPanel.RoleInfoPage.LvUpSelectBag>(v => Filled<ZalreRenPanel.RoleInfoPage.ItemSelectView>(v.bagItemPrefab).transform.SetParent(null));
            // The breakthrough's destiny choice: two skill toggles (with their skill views) in the toggle group.
            Prefabs.RegisterComponent<ZalreRenPanel.BreakSkillSelectPanel>(v =>
            {
                for (int i = 0; i < 2; i++)
                {
                    var skill = Child(v.SkillGp.transform, "skill_" + i);
                    Prefabs.AddStandardChildren(skill.AddComponent<Toggle>());
                    skill.GetComponent<Toggle>().group = v.SkillGp;
                    Prefabs.Fill(skill.AddComponent<SkillView>());
                }
            });
            // The activity calendar: a day heading per weekday, Monday first (its label at child 0,
            // its date at child 1) and a highlight per weekday; the list entry, the week row (its day cells made
            // on display) and its day cell carry their views.
            Prefabs.RegisterComponent<ActivityValendarPanel>(v =>
            {
                for (int i = 0; i < 7; i++)
                {
                    var day = Child(v.weekTxtObj.transform, "day_" + i);
                    Child(day.transform, "week").AddComponent<Text>().text = "周" + "一二三四五六日"[i];
                    Child(day.transform, "date").AddComponent<Text>();
                    Child(v.highLightRoot.transform, "highLight_" + i);
                }
                // The description's and the reward's texts and close buttons lie inside their popups, which open hidden.
                Into(v.DescModel.transform, v.descTitle, v.descTime, v.taskCondition, v.desc, v.closeDesc);
                Into(v.RewardDescModel.transform, v.rewardDesc, v.closeRewardDesc);
                v.DescModel.SetActive(false);
                v.RewardDescModel.SetActive(false);
                Prefabs.Fill(v.ActivityItem.AddComponent<ActivityItem>());
                v.ActivityItem.AddComponent<Button>();
                v.ActivityItem.transform.SetParent(null);
                var row = v.WeekItemContent.AddComponent<WeekItemContent>();
                Prefabs.Fill(row);
                foreach (var cell in row.weekContentItem) Object.DestroyImmediate(cell.gameObject);
                row.weekContentItem.Clear();
                Prefabs.Fill(row.WeekContentItem.AddComponent<WeekContentItem>());
                row.WeekContentItem.AddComponent<Button>();
                row.WeekContentItem.transform.SetParent(null);
                row.transform.SetParent(null);
            });
            // The study result's line prefab carries its line view.
            Prefabs.RegisterComponent<StudyAchievementEndView>(v => Filled<StudyAchievementTextItem>(v.StudyAchievementTextItemPrefab).transform.SetParent(null));
            // Study with an NPC: the study card prefab carries its view; the item picker's page holds
            // its 16 cells (a toggle each, its long-press tip's views filled as the prefab holds them).
            Prefabs.RegisterComponent<ZalreRenPanel.CanwuPanel>(v => Filled<CanwuItemView>(v.CanwuItemPrefab).transform.SetParent(null));
            // The study's info and result parts, and the result panel's success and failure parts,
            // sit under their canvas groups (one shows at a time).
            Prefabs.RegisterComponent<CanwuInfoView>(v =>
            {
                Into(v.InfoCg.transform, v.TitleTxt, v.costItem, v.CostTimeTxt, v.InfoDescTxt, v.ClearBtn, v.SureBtn, v.PerTxt);
                Into(v.ResultCg.transform, v.ResultTxt, v.ResultTimeTxt, v.WaitSlider, v.ResultBtn);
            });
            Prefabs.RegisterComponent<ZalreRenPanel.CanwuResultPanel>(v =>
            {
                v.NameTxt.transform.SetParent(v.SucessCg.transform, false);
                Into(v.LostCg.transform, v.CanwuResultItems);
            });
            // Sect meditation: the bubble prefab is a button carrying its bubble view.
            Prefabs.RegisterComponent<SectMeditationPaopaoView>(v =>
            {
                Prefabs.AddStandardChildren(v.MeditationPaopaoObj.AddComponent<Button>());
                Filled<MeditationPaopao>(v.MeditationPaopaoObj).transform.SetParent(null);
            });
            // The recipe panel's views nest deeper than the default fill (the compound view, the
            // furnace's bag and reward views and their cells).
            Prefabs.Register("Panel_Recipe", go =>
            {
                var depth = Prefabs.FillDepth;
                Prefabs.FillDepth = 6;
                ZalreRen.RecipePanel p;
                try { p = Filled<ZalreRen.RecipePanel>(go); }
                finally { Prefabs.FillDepth = depth; }
                // The list's tabs (all, collected, three kinds), the reward's quality slots and the
                // product tip's buttons (in their hidden group: the product's preview has no buttons).
                // The list's tabs are one group: a tab tapped turns the others off.
                var filters = p.RecipeList.recipeScroll.ToggleRoot.gameObject.AddComponent<ToggleGroup>();
                for (int i = 0; i < 5; i++) { var tab = Child(p.RecipeList.recipeScroll.ToggleRoot, "tab_" + i).AddComponent<Toggle>(); Prefabs.AddStandardChildren(tab); tab.group = filters; }
                for (int i = 0; i < 20; i++) Child(p.refineView.reward.SlotLayer, "slot_" + i);
                TipButtons(p.RecipeList.recipeScroll.compoundPanel.tipView);
                p.RecipeList.recipeScroll.compoundPanel.tipView.Gp_Btns.SetActive(false);
                // The tabs lie in their bar, and the compound view's item info and its needed materials and recipes in
                // the parts that slide out: each hidden while the furnace is open.
                Into(p.BtnObj, p.btnList);
                // Each tab's button bears its tab's name, which RecipePanel finds the pressed tab by, and each tab its
                // place in the bar as its Index.
                for (int i = 0; i < p.btnList.Count; i++) { p.btnList[i].btn.name = p.btnList[i].name; p.btnList[i].Index = i; }
                var cp = p.RecipeList.recipeScroll.compoundPanel;
                Into(cp.infoOjb, cp.typeImgs);
                Into(cp.infoOjb, cp.realmTx, cp.realmImg, cp.titleTx, cp.collectBtn, cp.viewItem, cp.elementBar);
                Into(cp.NeedItemObj, cp.itemTips, cp.NeedItemsLayer, cp.recipeTips, cp.RecipesLayer);
                // The reward preview, the refine button and the put count sit in the parts that slide out
                // and hide when the furnace closes; its bag's cell is named apart from the skill slot's
                // bag's (ObjectPool caches a cell by its name), the picked material's details lie in its details pane (infoLayer).
                var v = p.refineView;
                v.reward.transform.SetParent(v.RewardPreviewObj, false);
                v.CompoundBtn.transform.SetParent(v.CompoundObj, false);
                v.putCount.transform.SetParent(v.putCountObj, false);
                Into(v.bagView.infoLayer, v.bagView.icon, v.bagView.elementBar, v.bagView.title, v.bagView.quality, v.bagView.effectLayer, v.bagView.effectObj.transform, v.bagView.descTx);
                v.bagView.bagItemPrefab.name = "RefineItemCell";
                Apart(v.bagView.bagItemPrefab, v.bagView.effectInfoPrefab, v.MainLoopPrefab, v.StarLoopPrefab, v.OtherLoopPrefab, v.LinePrefab, v.dirPrefab);
            });
            // A material loop's background effects: five for a main loop, five for the others.
            Prefabs.RegisterComponent<MaterialLoopCell>(v => { while (v.effectList.Count < 10) v.effectList.Add(Child(v.transform, "effect_" + v.effectList.Count)); });
            // The furnace's effects (a put, a loop's big and small bursts, a refine) are blank art.
            foreach (var effect in new[] { "LZ_HB", "LZ_DZTX", "LZ_XZ", "LZ_HCTX" })
                Prefabs.Register(effect, go => { });
            Prefabs.RegisterComponent<CanwuSelectView>(v =>
            {
                for (int i = 0; i < 16; i++)
                {
                    var cell = Child(v.itemLayer, "cell_" + i);
                    Prefabs.AddStandardChildren(cell.AddComponent<Toggle>());
                    var item = Filled<CanwuSelectViewItem>(cell);
                    FillNested(cell);
                    foreach (var tip in cell.GetComponentsInChildren<ZalreRenPanel.SkillInfoTipView>(true)) SkillTipParts(tip);
                    // The hold tip shows only while the cell is held; its item view has the tip's buttons (hidden there),
                    // its equipment view's attribute row template lies outside.
                    var holdTip = item.Tip;
                    TipButtons(holdTip.ItemTipView);
                    Apart(holdTip.EquipTipView.EquipAttrObj);
                    holdTip.gameObject.SetActive(false);
                }
            });
        }

        /// <summary>Fills the component with the given number of elements in each array it serializes.</summary>
        static T FilledWithArrays<T>(T c, int length) where T : Component
        {
            var n = Prefabs.ArrayLength;
            Prefabs.ArrayLength = length;
            try { Prefabs.Fill(c); }
            finally { Prefabs.ArrayLength = n; }
            return c;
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

        /// <summary>
        /// A skill info tip: its templates lie outside it; its item slots lie in their group, its page toggles
        /// (each with its label) in theirs, and its action points, element needs, types and effect title in their
        /// parts, hidden with them. A tip nested deeper than filled at once has them once filled.
        /// </summary>
        static void SkillTipParts(ZalreRenPanel.SkillInfoTipView v)
        {
            Apart(v.SkillTipPrefab, v.XinFaInfoPrefab);
            if (v.LoadItemObj == null || v.EffectToggleObj == null) return;
            Into(v.LoadItemObj, v.ItemLoads);
            Into(v.ActPointObj, v.ActPointTx);
            Into(v.NeedEleObj, System.Linq.Enumerable.Select(v.NeedEles, e => e.transform));
            Into(v.TypeObj.transform, v.Types);
            Into(v.EffectTxObj, v.EffectTx);
            for (int i = 0; i < v.EffectToggles.Count; i++)
            {
                v.EffectToggles[i].transform.SetParent(v.EffectToggleObj, false);
                if (i < v.EffectToggleTxs.Count) v.EffectToggleTxs[i].transform.SetParent(v.EffectToggles[i].transform, false);
            }
        }

        /// <summary>Entry templates the code clones lie outside their panel, as prefabs of their own.</summary>
        static void Apart(params Object[] templates)
        {
            foreach (var t in templates)
                (t is GameObject go ? go.transform : (t as Component)?.transform)?.SetParent(null);
        }

        /// <summary>The parts lie in their group (the object that shows or hides them), keeping their layout.</summary>
        static void Into(Component group, params Component[] parts) => Into(group, (System.Collections.Generic.IEnumerable<Component>)parts);

        static void Into(Component group, System.Collections.Generic.IEnumerable<Component> parts)
        {
            foreach (var part in parts) part.transform.SetParent(group.transform, false);
        }

        /// <summary>A panel that closes in its own way has no close button or outer mask.</summary>
        static void NoClose(BasePanel panel)
        {
            Object.DestroyImmediate(panel.closeBtn.gameObject);
            Object.DestroyImmediate(panel.maskLayer.gameObject);
            panel.closeBtn = panel.maskLayer = null;
        }

        static T Filled<T>(GameObject go) where T : Component
        {
            var c = go.AddComponent<T>();
            Prefabs.Fill(c);
            return c;
        }

        static void EffectRows(ZalreRenPanel.Tips.ItemTipView view)
        {
            for (int i = 0; i < view.Gp_AttrObjs.Count; i++)
            {
                view.Gp_AttrObjs[i].transform.SetParent(view.Gp_Effect.transform, false);
                if (i < view.Txts_Effect.Length) view.Txts_Effect[i].transform.SetParent(view.Gp_AttrObjs[i].transform, false);
                if (i < view.EffectBtns.Length) view.EffectBtns[i].transform.SetParent(view.Gp_AttrObjs[i].transform, false);
                if (view is ZalreRenPanel.Tips.EquipItemTipView eq && i < eq.itemEffectObjs.Count) eq.itemEffectObjs[i].transform.SetParent(view.Gp_AttrObjs[i].transform, false);
            }
            Into(view.PropertiesTips, view.PropertiesTx);
        }

        static void TipButtons(ZalreRenPanel.Tips.ItemTipView view, params string[] names)
        {
            foreach (var name in names.Length > 0 ? names : new[] { "useBtn", "checkBtn", "disBtn" })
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
