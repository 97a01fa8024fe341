// Stand-in for the game server: role growth: level breakthrough, destiny skills,
// martial skills (功法) and heart methods (心法), word skills, skill item slots and routines.
using System;
using System.Collections.Generic;
using System.Linq;
using Melvitor;
using ZalreRen.Helpers;
using ZalreRen.Models;
using ZalreRen.Models.BattleModels;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.RefineEffectModel;

namespace GameServer.Features
{
    public static class Growth
    {
        static readonly Random Rng = new Random();

        static long Now => TimeHelper.DateTimeToTimeStamp(DateTime.Now);

        static PlayerCharacterItem Character(PlayerState p, string id)
            => p.GetCharacter(id) ?? throw Loot.Error(GameStatusCode.NotFindCharater, "No character " + id);

        static PlayerInventoryItem Skill(PlayerCharacterItem c, string item)
            => c.Skills.FirstOrDefault(o => o.Item == item) ?? throw Loot.Error(GameStatusCode.InventoryItemInvalid, "Skill not learned: " + item);

        static SkillEquipEffectExInfo State(PlayerInventoryItem skill)
        {
            var state = skill.GetPropertiesExInfo<SkillEquipEffectExInfo>();
            if (state == null)
            {
                // AddProperties stores a clone: the stored one is read back.
                skill.AddProperties(new EffectInfo { ExInfo = new SkillEquipEffectExInfo { IsShowed = true }, IsAffix = false }, false);
                state = skill.GetPropertiesExInfo<SkillEquipEffectExInfo>();
            }
            return state;
        }

        /// <summary>
        /// The character's skills as the client keeps them (CharacterSkillNotify).
        /// </summary>
        public static void PushSkills(PlayerState p, PlayerCharacterItem c)
        {
            c.SkillActive = c.UseSkills.Select(o => o.EquipItem?.Item).Concat(c.XinFaSkills.Select(o => o.EquipItem?.Item)).Where(i => i != null).Distinct().ToList();
            p.Push(new CharacterSkillNotify { roleId = c.Info, skills = c.Skills, skillActive = c.SkillActive, UseSkills = c.UseSkills, XinFaSkills = c.XinFaSkills });
        }

        public static void Register(Server server)
        {
            // A breakthrough to the next level needs the level's full experience, its
            // break materials (by kind) and, for a special break, one of its rare materials.
            server.On<RoleLvUp>((s, r) =>
            {
                var p = s.Player;
                var c = Character(p, r.Character);
                var lvInfo = c.GetLvInfo() ?? throw Loot.Error(GameStatusCode.MaxLv, "No level data for " + c.Info + " Lv" + c.Lv);
                var next = DataStorage.GetObjects<CharacterLvInfo>().FirstOrDefault(o => o.Character == c.Info && o.Lv == c.Lv + 1);
                if (next == null)
                    throw Loot.Error(GameStatusCode.MaxLv, "Highest level");
                if (c.LvExp < lvInfo.LvExp)
                    throw Loot.Error(GameStatusCode.NotEnoughRoleLv, "Not enough experience");
                var offered = (r.CostItemByOper ?? new List<ItemOperatorAgr>()).Where(a => a != null && a.Count > 0).Select(a => Loot.Item(a.Item, a.Count)).ToList();
                if (!Loot.Has(p, offered))
                    throw Loot.Error(GameStatusCode.ItemNotEnought, "Materials not in the bag");
                var cost = new List<PlayerInventoryItem>();
                foreach (var need in lvInfo.BreakCost)
                {
                    var exId = need.GetItemObject()?.ExId;
                    var left = need.Count;
                    foreach (var o in offered.Where(o => Loot.Config<InventoryItemInfo>(o.Item)?.ExId == exId))
                    {
                        var n = Math.Min(left, o.Count - cost.Where(c2 => c2 == o).Sum(c2 => c2.Count));
                        if (n <= 0) continue;
                        cost.Add(Loot.Item(o.Item, n));
                        left -= n;
                        if (left <= 0) break;
                    }
                    if (left > 0)
                        throw Loot.Error(GameStatusCode.ItemNotEnought, "Break material missing: " + need.Item);
                }
                string attrMaterial = null;
                if (lvInfo.IsSpecBreak && lvInfo.AttrMaterials.Count > 0)
                {
                    var spec = r.SpecItem ?? throw Loot.Error(GameStatusCode.ItemNotEnought, "A rare material is needed");
                    var exId = spec.GetItemObject()?.ExId;
                    var match = lvInfo.AttrMaterials.FirstOrDefault(m => m.GetItemObject()?.ExId == exId)
                        ?? throw Loot.Error(GameStatusCode.ItemError, "Not a rare material of this break: " + spec.Item);
                    cost.Add(Loot.Item(spec.Item, Math.Max(1, match.Count)));
                    attrMaterial = spec.Item;
                }
                else if (!string.IsNullOrEmpty(lvInfo.DefaultAttrMaterial))
                {
                    attrMaterial = lvInfo.DefaultAttrMaterial;
                }
                Loot.Take(p, cost);

                c.LvExp -= lvInfo.LvExp;
                c.Lv = next.Lv;
                c.ReBreakLv.Add(c.Lv);
                // The break's record stands at the level broken from, whose data holds the break (the level page reads it there).
                c.LvSpecBreakItem.RemoveAll(o => o.Lv == lvInfo.Lv);
                c.LvSpecBreakItem.Add(new PlayerCharacterLvItem { Lv = lvInfo.Lv, BreakSkill = lvInfo.DefaultBreakSkill, AttrMaterial = attrMaterial });
                // A break may offer destiny skills to pick from (SelectRoleDestiny).
                var pool = lvInfo.EventPool.Where(e => e.Skills.Count > 0).ToList();
                if (pool.Count > 0)
                {
                    var e = RewardRolls.Pick(pool, o => o.Weight);
                    c.CurBreakEvent = new PlayerBreakSkillEvent { Lv = lvInfo.Lv, Dialog = e.Dialog, Skills = e.Skills.Select(o => o.Skill).Where(o => o != null).ToList() };
                }
                c.NeedReCalcBaseAttr();
                c.CurHp = p.MaxHp(c);
                // The role's new level and attributes (and a break's offer: the client shows its dialog).
                p.PushRole(c);
                Quests.OnEvent(p, CoreFunction.CharacterLvUp, ("Character", c.Info), ("Lv", c.Lv));
                return new RoleLvUpResult { Info = c.Info, Lv = c.Lv, LvExp = c.LvExp, CurHp = c.CurHp, LvSpecBreakItem = c.LvSpecBreakItem, CurBreakEvent = c.CurBreakEvent };
            });

            // The destiny skill chosen from the break's offer.
            server.On<SelectRoleDestiny>((s, r) =>
            {
                var p = s.Player;
                var c = Character(p, r.Character);
                var e = c.CurBreakEvent;
                if (e == null || e.Lv != r.Lv || !e.Skills.Contains(r.Destiny))
                    throw Loot.Error(GameStatusCode.ExinfError, "Not offered: " + r.Destiny);
                var item = c.LvSpecBreakItem.FirstOrDefault(o => o.Lv == r.Lv);
                if (item == null)
                    c.LvSpecBreakItem.Add(item = new PlayerCharacterLvItem { Lv = r.Lv });
                item.BreakSkill = r.Destiny;
                c.CurBreakEvent = null;
                // The role with the picked skill's attributes in place of the default's.
                p.PushRole(c);
                return new SelectRoleDestinyResult { Lv = r.Lv, BreakSkill = r.Destiny, CurBreakEvent = null };
            });

            // Learning a martial skill from a skill book in the bag: the book's cost and
            // element aptitude; a skill is learned once.
            server.On<WearSkillEquip>((s, r) =>
            {
                var p = s.Player;
                var c = Character(p, r.Character);
                var book = Loot.FindByRid(p, r.NumRid) ?? throw Loot.Error(GameStatusCode.InventoryItemInvalid, "No book " + r.NumRid);
                var info = book.GetPropertiesExInfo<SkillEquipInventoryExInfo>() ?? throw Loot.Error(GameStatusCode.ItemError, "Not a skill book: " + book.Item);
                if (c.Skills.Any(o => o.Item == book.Item))
                    throw Loot.Error(GameStatusCode.ExinfError, "Already learned " + book.Item);
                foreach (var need in info.EleAptitudeNeed ?? new List<ElementItem>())
                    if (ElementValue(c, need.Type) < need.Value)
                        throw Loot.Error(GameStatusCode.RealmLvNotEnought, "Element aptitude too low");
                if (!Loot.Has(p, info.EquipCost))
                    throw Loot.Error(GameStatusCode.ItemNotEnought, "Cannot pay the study");
                Loot.Take(p, info.EquipCost);
                Loot.TakeFrom(p, book, 1);
                var skill = new PlayerInventoryItem { Item = book.Item, Count = 1 };
                skill.Rid = p.Cache.CreatItemRid(out skill.NumRid, book.Item);
                State(skill);
                skill.RefreshWordSkill();
                c.Skills.Add(skill);
                PushSkills(p, c);
                return new WearSkillEquipResult();
            });

            // A learned skill into a slot: martial skills by their type's slot, heart
            // methods into the heart slots (4 and up). The skill leaves any other slot.
            server.On<ActiveSkillEquip>((s, r) =>
            {
                var p = s.Player;
                var c = Character(p, r.Character);
                var skill = Skill(c, r.Item);
                var info = skill.GetPropertiesExInfo<SkillEquipInventoryExInfo>() ?? throw Loot.Error(GameStatusCode.ItemError, "Not a skill: " + r.Item);
                c.UseSkills.RemoveAll(o => o.EquipItem?.Item == r.Item);
                c.XinFaSkills.RemoveAll(o => o.EquipItem?.Item == r.Item);
                if (info.GonfaType == (int)GonfaType.XinfaBattle)
                {
                    var pos = r.Pos >= 4 ? r.Pos : Enumerable.Range(4, 8).First(i => !c.XinFaSkills.Any(o => o.Pos == i));
                    c.XinFaSkills.RemoveAll(o => o.Pos == pos);
                    c.XinFaSkills.Add(new SkillItem { Pos = pos, EquipItem = skill });
                }
                else
                {
                    var pos = r.Pos > 0 ? r.Pos : info.GonfaType;
                    c.UseSkills.RemoveAll(o => o.Pos == pos);
                    c.UseSkills.Add(new SkillItem { Pos = pos, EquipItem = skill });
                }
                c.NeedReCalcBaseAttr();
                PushSkills(p, c);
                return new ActiveSkillEquipResult();
            });

            // Training a martial skill: AddPer points of experience for the level's cost
            // per point; the points count once the training time (UpTime per point) is over.
            server.On<LvUpSkillEquip>((s, r) =>
            {
                var p = s.Player;
                var c = Character(p, r.Character);
                var skill = Skill(c, r.Item);
                var lv = skill.GetLvInfo() ?? throw Loot.Error(GameStatusCode.ItemError, "No level data for " + r.Item);
                if (lv.UpCost == null || lv.UpCost.Count == 0 || skill.GetNextInfo() == null)
                    throw Loot.Error(GameStatusCode.MaxLv, "Highest level");
                if (r.AddPer <= 0)
                    throw Loot.Error(GameStatusCode.ExinfError, "Nothing to train");
                var state = State(skill);
                if (state.LastEndTime > Now)
                    throw Loot.Error(GameStatusCode.TimeIsNotComplete, "Still training");
                var room = Math.Max(0, lv.TotalExp - state.Exp);
                var add = Math.Min(r.AddPer, room > 0 ? room : r.AddPer);
                var cost = lv.UpCost.Select(o => Loot.Item(o.Item, o.Count * add)).ToList();
                if (!Loot.Has(p, cost))
                    throw Loot.Error(GameStatusCode.ItemNotEnought, "Not enough materials");
                Loot.Take(p, cost);
                var before = lv.Lv;
                state.CurrExp = state.Exp;
                state.WaitExp = add;
                state.LastStartTime = Now;
                state.LastEndTime = Now + (long)Math.Max(0, lv.UpTime) * add;
                // A level-up is shown to the player (ShowedSkillEquipLvUp) once it happens.
                if (state.CurrExp + add >= lv.TotalExp)
                    state.IsShowed = false;
                if (state.LastEndTime <= state.LastStartTime)
                {
                    state.CurrExp += state.WaitExp;
                    state.WaitExp = 0;
                    // The client takes a zero start time as an immediate level-up.
                    state.LastStartTime = state.LastEndTime = 0;
                }
                if ((skill.GetLvInfo()?.Lv ?? before) > before)
                {
                    state.LvUpTimes.Add(Now);
                    skill.RefreshWordSkill(state.WordSkills.ToList());
                }
                PushSkills(p, c);
                return new LvUpSkillEquipResult();
            });

            // A heart method's next level costs its materials; a break level succeeds
            // with BreakProbability percent (the materials are spent either way).
            server.On<LvUpXinFaEquip>((s, r) =>
            {
                var p = s.Player;
                var c = Character(p, r.Character);
                var skill = Skill(c, r.Item);
                var next = skill.GetNextLvInfoByXinfa() ?? throw Loot.Error(GameStatusCode.MaxLv, "Highest level");
                var current = skill.GetLvInfoByXinfa();
                if (!Loot.Has(p, current?.UpCost ?? next.UpCost))
                    throw Loot.Error(GameStatusCode.ItemNotEnought, "Not enough materials");
                foreach (var need in next.BreakElementValue ?? new List<ElementItem>())
                    if (ElementValue(c, need.Type) < need.Value)
                        throw Loot.Error(GameStatusCode.XinFaUpFail, "Element aptitude too low");
                Loot.Take(p, current?.UpCost ?? next.UpCost);
                if (next.BreakProbability > 0 && next.BreakProbability < 100 && Rng.Next(100) >= next.BreakProbability)
                {
                    PushSkills(p, c);
                    throw Loot.Error(GameStatusCode.XinFaBreakUpFail, "The breakthrough failed");
                }
                var state = State(skill);
                state.XinFaLv = next.Lv;
                state.IsShowed = false;
                state.LvUpTimes.Add(Now);
                skill.RefreshWordSkill(state.WordSkills.ToList());
                c.NeedReCalcBaseAttr();
                PushSkills(p, c);
                return new LvUpXinFaEquipResult();
            });

            // The client has shown the level-up.
            server.On<ShowedSkillEquipLvUp>((s, r) =>
            {
                var p = s.Player;
                var c = Character(p, r.Character);
                var skill = Skill(c, r.Item);
                var state = State(skill);
                if (state.IsShowed)
                    return new ShowedSkillEquipLvUpResult();
                // A level reached after training time opens its word skill slots now (one a fight
                // reached after that time opened them then).
                if (state.LastEndTime > state.LastStartTime && !state.LvUpTimes.Any(t => t >= state.LastEndTime))
                {
                    state.LvUpTimes.Add(state.LastEndTime);
                    skill.RefreshWordSkill(state.WordSkills.ToList());
                }
                state.IsShowed = true;
                PushSkills(p, c);
                return new ShowedSkillEquipLvUpResult();
            });

            // Rerolling the unlocked word skills; locked slots stay. A few rerolls a day
            // are free; otherwise (and for every lock) the configured cost is paid.
            server.On<RemakeWordSkill>((s, r) =>
            {
                var p = s.Player;
                var c = Character(p, r.Character);
                var skill = Skill(c, r.Item);
                var state = State(skill);
                NewDay(p);
                var locks = (r.LockList ?? new List<int>()).Distinct().Where(i => i >= 0 && i < state.WordSkills.Count).ToList();
                var config = GameConfigInfo.Default;
                var free = p.Data.TodayFreeRemakeWordSkill < config.WordSkillFreeCount && locks.Count == 0;
                if (!free && config.WordSkillLockCost.Count > 0)
                {
                    var unit = config.WordSkillLockCost[Math.Min(locks.Count, config.WordSkillLockCost.Count - 1)];
                    var cost = Loot.Item(unit.Item, unit.Count * (locks.Count + 1));
                    if (Loot.Count(p, cost.Item) < cost.Count)
                        throw Loot.ErrorTip(p, GameStatusCode.ItemNotEnought, "Cannot pay the reroll");
                    Loot.Take(p, cost.Item, cost.Count);
                }
                if (free)
                    p.Data.TodayFreeRemakeWordSkill++;
                skill.RefreshWordSkill(locks);
                PushSkills(p, c);
                return new RemakeWordSkillResult { FreeNum = p.Data.TodayFreeRemakeWordSkill };
            });

            // A consumable from the bag into a skill's item slot (for skills that carry
            // slots); what was in the slot goes back to the bag.
            server.On<OnLoadSkillItem>((s, r) =>
            {
                var p = s.Player;
                var c = Character(p, r.Character);
                var gongfa = Skill(c, r.GongfaId);
                var skillInfo = Loot.Need<SkillInfo>(r.SkillId);
                var slots = skillInfo.condArgs.Count > 0 && int.TryParse(skillInfo.condArgs[0], out var n) ? n : 0;
                if (slots <= 0 || r.Slot < 0 || r.Slot >= slots)
                    throw Loot.Error(GameStatusCode.LoadSkillIdError, "No such slot");
                var stack = Loot.FindByRid(p, r.ItemNumRid) ?? throw Loot.Error(GameStatusCode.InventoryItemInvalid, "No item " + r.ItemNumRid);
                var count = Math.Max(1, Math.Min(r.ItemCount, stack.Count));
                var props = gongfa.GetPropertiesExInfo<SkillSlotProperties>();
                if (props == null)
                {
                    gongfa.AddProperties(new EffectInfo { ExInfo = new SkillSlotProperties(), IsAffix = false }, false);
                    props = gongfa.GetPropertiesExInfo<SkillSlotProperties>();
                }
                var slot = props.Items.FirstOrDefault(o => o.SkillId == r.SkillId);
                if (slot == null)
                    props.Items.Add(slot = new SkillSlot { SkillId = r.SkillId });
                var item = stack.Item;
                Loot.TakeFrom(p, stack, count);
                if (r.Slot < slot.Items.Count)
                {
                    var old = slot.Items[r.Slot];
                    if (old != null && old.Count > 0)
                        Loot.Give(p, old.Item, old.Count, false);
                    slot.Items[r.Slot] = Loot.Item(item, count);
                }
                else
                {
                    slot.Items.Add(Loot.Item(item, count));
                }
                p.Push(new UpdateSkillLoadItemNotify { roleId = c.Info, Gongfa = gongfa, GongfaId = gongfa.Item });
                return new OnLoadSkillItemResult();
            });

            server.On<SetRoleLoadItemSkills>((s, r) =>
            {
                var c = Character(s.Player, r.Character);
                c.LoadItemSkills = (r.Items ?? new List<string>()).Where(i => DataStorage.GetObject<SkillInfo>(i) != null || c.Skills.Any(o => o.Item == i)).ToList();
                return new SetRoleLoadItemSkillsResult();
            });

            // A routine fitted to a martial skill, within the skill's routine slots.
            server.On<WearRoutineSkill>((s, r) =>
            {
                var p = s.Player;
                var want = r.RoutineSkillData ?? throw Loot.Error(GameStatusCode.ExinfError, "No routine");
                var routine = p.Data.RoutineBag.FirstOrDefault(o => o.Skilld == want.Skilld) ?? throw Loot.Error(GameStatusCode.InventoryItemInvalid, "No routine " + want.Skilld);
                var c = Character(p, want.UserId);
                var skill = Skill(c, want.UseSkillEqItem);
                var lv = skill.GetLvInfo()?.Lv ?? 1;
                var limit = DataStorage.GetObjects<SkillEquipLvInfo>().Where(o => o.Item == skill.Item && o.Lv <= lv).Sum(o => o.LockCount);
                var used = p.Data.RoutineBag.Count(o => o != routine && o.UserId == c.Info && o.UseSkillEqItem == skill.Item);
                if (used >= limit)
                    throw Loot.Error(GameStatusCode.ReuseSkillRoutineInventory, "No free routine slot");
                routine.UserId = c.Info;
                routine.UseSkillEqItem = skill.Item;
                p.Push(new UpdateSkillRoutineNotify { RoutineBag = p.Data.RoutineBag.ToList() });
                return new WearRoutineSkillResult { RoutineSkillData = routine };
            });

            server.On<UnwieldRoutineSkill>((s, r) =>
            {
                var p = s.Player;
                var routine = p.Data.RoutineBag.FirstOrDefault(o => o.Skilld == r.Skill) ?? throw Loot.Error(GameStatusCode.InventoryItemInvalid, "No routine " + r.Skill);
                // The routine stays its owner's (UserId, as when it was learned).
                routine.UseSkillEqItem = "";
                p.Push(new UpdateSkillRoutineNotify { RoutineBag = p.Data.RoutineBag.ToList() });
                return new UnwieldRoutineSkillResult { RoutineSkillData = routine };
            });
        }

        /// <summary>
        /// The free rerolls are daily (the day kept in the player's key values, as the board's and
        /// meditation's daily counts are): a new day starts their count again and tells the client
        /// (CommonDayInitNotify; the day's stamina count goes as it is). A login is told the day's
        /// counts either way: its record carries the day's stamina count (todayStamina) but not the
        /// free rerolls, and the client starts those at 0.
        /// </summary>
        public static void NewDay(PlayerState p, bool login = false)
        {
            var today = (int)(DateTime.UtcNow - DateTime.UnixEpoch).TotalDays;
            if (p.Cache.GetKeyData("WordSkillDay") != today)
            {
                p.Cache.SetKeyData("WordSkillDay", today);
                p.Data.TodayFreeRemakeWordSkill = 0;
            }
            else if (!login)
                return;
            p.Push(new CommonDayInitNotify { TodayStamina = p.Data.TodayStamina, TodayFreeRemakeWordSkill = p.Data.TodayFreeRemakeWordSkill });
        }

        static int ElementValue(PlayerCharacterItem c, ItemElementTypes type)
        {
            var a = c.AllAttr;
            return type switch
            {
                ItemElementTypes.Gold => a.EleGold,
                ItemElementTypes.Wood => a.EleWood,
                ItemElementTypes.Water => a.EleWater,
                ItemElementTypes.Fire => a.EleFire,
                ItemElementTypes.Soil => a.EleSoil,
                _ => 0,
            };
        }

        /// <summary>
        /// Battle experience for the skills a fighter used: each active skill item whose skills
        /// were used gains their experience (up to its level's total); pushed as
        /// SkillsExpChangedNotify. A level reached opens its word skill slots as training does,
        /// and the skills are pushed.
        /// </summary>
        public static void AddSkillExp(PlayerState p, PlayerCharacterItem c, IEnumerable<UnitUseSkillInfo> uses)
        {
            var changes = new List<SkillExpChanged>();
            var lvUp = false;
            foreach (var use in uses.Where(u => u != null && u.Exp > 0))
            {
                var skill = c.GetActiveSkillEqs().FirstOrDefault(o => o.Item == use.Skill || o.GetSkills().Any(k => DataStorage.GetDataId(k) == use.Skill || k.Id == use.Skill));
                if (skill == null) continue;
                var lv = skill.GetLvInfo();
                var state = State(skill);
                var before = lv?.Lv ?? 0;
                state.CurrExp += use.Exp;
                if (lv != null && (skill.GetLvInfo()?.Lv ?? before) > before)
                {
                    state.IsShowed = false;
                    state.LvUpTimes.Add(Now);
                    skill.RefreshWordSkill(state.WordSkills.ToList());
                    lvUp = true;
                }
                changes.Add(new SkillExpChanged { skillId = skill.Item, skillExp = state.CurrExp });
            }
            if (changes.Count > 0)
                p.Push(new SkillsExpChangedNotify { allRoleSkills = new List<RoleSkillsExpChanged> { new RoleSkillsExpChanged { RoleId = c.Info, skills = changes } } });
            if (lvUp)
                PushSkills(p, c);
        }

        /// <summary>
        /// Pills used in a fight from the skills' drug slots (condType 2, the fight bag's
        /// drug row), the named role's first: an emptied pill leaves its slot, each changed skill
        /// is pushed as UpdateSkillLoadItemNotify.
        /// </summary>
        public static void UseSlotItems(PlayerState p, string roleId, string item, int count)
        {
            foreach (var c in p.PartyRoles().OrderBy(o => o.Info != roleId))
                foreach (var gongfa in c.Skills)
                {
                    var slots = gongfa.GetPropertiesExInfo<SkillSlotProperties>()?.Items.Where(o => o.GetSkillIdObject()?.condType == 2).ToList();
                    var left = count;
                    foreach (var stack in slots?.SelectMany(o => o.Items).Where(o => o.Item == item) ?? Enumerable.Empty<PlayerInventoryItem>())
                    {
                        var n = Math.Min(count, stack.Count);
                        stack.Count -= n;
                        count -= n;
                    }
                    if (count == left)
                        continue;
                    slots.ForEach(o => o.Items.RemoveAll(i => i.Count <= 0));
                    p.Push(new UpdateSkillLoadItemNotify { roleId = c.Info, Gongfa = gongfa, GongfaId = gongfa.Item });
                }
        }
    }
}
