/*
 * Chooses the units a battle skill effect acts on, checks an effect's trigger conditions, works
 * out stack-based multipliers and temporary attributes, advances buff clean-up counters and maps
 * element codes to attribute and damage types, all as static helpers. Targeting runs from
 * GetMainNodeTarget into GetTargetType. GetTargetType either reuses the live targets recorded in
 * earlier act info or calls GetImpactTarget, which narrows candidates with GetFriendorFoe, sizes
 * the result with GetTargetCount and WeightRandom, and then fills it in the priority order of
 * GetTargetScope. IsMeetEffectConditions is the shared condition check behind
 * IsMeetSkillEffectConditions, GetBuffsCount and GetCondTempAttr. The static lists are working
 * buffers that are cleared and refilled on each call, and several methods return one of them, so a
 * returned list can change on the next call into this class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melvitor;
using ZalreRen.ClientHelper;
using ZalreRen.Models.AttributeModel;
using ZalreRen.Models.BattleModels;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.RefineEffectModel;

namespace ZalreRen.Features
{
    /// <summary>
    /// 技能的一些判断逻辑
    /// </summary>
    public class SkillBase
    {
        /// <summary>
        /// Working list shared by GetMainNodeTarget, GetTargetType and GetImpactTarget. These
        /// methods clear it on entry and at times assign it a different list, such as a LINQ copy,
        /// GetFriendorFoe's output or the list GetImpactTarget returns, so it does not always refer
        /// to the list created here.
        /// </summary>
        private static List<UnitProps> SelectUnitList = new List<UnitProps>();

        /// <summary>
        /// Result buffer of GetImpactTarget: cleared on each call, filled with the chosen targets
        /// and returned as is.
        /// </summary>
        private static List<UnitProps> TargetUnitList = new List<UnitProps>();
        /// <summary>
        /// Indexes drawn by GetTargetCount; only the number of entries it holds is read.
        /// </summary>
        private static List<int> SelectList = new List<int>();
        /// <summary>
        /// Output of WeightRandom, cleared at the start of each call; the list that method returns
        /// is this field.
        /// </summary>
        private static List<int> rewards = new List<int>();
        /// <summary>
        /// Original positions of the weights that WeightRandom has not yet drawn, kept in step with
        /// the weights list as entries are removed.
        /// </summary>
        private static List<int> itemList = new List<int>();
        /// <summary>
        /// Output of GetFriendorFoe. Faction cases 1, 3 and 5 replace it with a new filtered list,
        /// so the field then refers to that list.
        /// </summary>
        private static List<UnitProps> targetList = new List<UnitProps>();
        /// <summary>
        /// 获取技能目标的接口包含主目标和主目标周围伤害目标
        /// </summary>
        /// <param name="Skill"></param>
        /// <param name="Unit"></param>
        /// <param name="UnitList"></param>
        /// <returns></returns>
        public static List<UnitProps> GetMainNodeTarget(string Skill, UnitProps Unit, UnitProps target, List<UnitProps> UnitList)
        {
            // Takes the first effect of the skill's effect group whose ActPoint lies from 6000 to
            // 6999, both ends included; Find gives null when no effect does.
            SkillEffectInfo nodeInfo = BattleHelper.GetSkillEffectListByGroupId(DataStorage.GetObject<SkillInfo>(Skill).EffectGroup).Find(o => o.ActPoint >= 6000 && o.ActPoint <= 6999);

            // Default result is the given target alone. When the group has no effect in that
            // range, the returned list holds just target, even a null one.
            SelectUnitList.Clear();
            SelectUnitList.Add(target);

            if (nodeInfo != null)
            {
                //处理取目标列表
                SelectUnitList.Clear();
                // Both act infos are passed as null, so GetTargetType has no earlier targets to
                // reuse; types 1, 2 and 5 then choose from UnitList through GetImpactTarget.
                SelectUnitList.AddRange(GetTargetType(nodeInfo, Unit, target, UnitList, null, null));
            }
            return SelectUnitList;
        }        /// <summary>
        /// 根据技能效果计算目标逻辑
        /// </summary>
        /// <param name="effectInfo">技能效果</param>
        /// <param name="Unit">当前单位</param>
        /// <param name="target">指定的敌方目标</param>
        /// <param name="mainInfo">主技能信息</param>
        /// <param name="otherInfo">附加技能信息</param>
        /// <returns></returns>
        public static List<UnitProps> GetTargetType(SkillEffectInfo effectInfo, UnitProps Unit, UnitProps target, List<UnitProps> UnitList, UnitActInfo mainInfo, UnitActInfo otherInfo)
        {
            // Chooses targets by the effect's TargetType. Type 1 and the fallback take otherInfo's
            // live targets, types 3 and 6 take mainInfo's, and types 4 and 7 take the main targets
            // recorded on mainInfo's attacker. When the act info they need is missing, types 1, 4
            // and 7 compute afresh with GetImpactTarget; types 2 and 5 always do. Several branches
            // write the result back onto Unit.MainUnit or Unit.TargetUnit, so later effects of the
            // same action can reuse it.
            SelectUnitList.Clear();
            // Type 1 prefers the live targets already chosen in otherInfo and recomputes from
            // UnitList only when otherInfo is null; either way the result becomes Unit.MainUnit.
            if (effectInfo.TargetType == 1)//首个技能目标类型标记为001的作用目标，包含友方和敌军
            {
                if (otherInfo != null)
                {
                    foreach (var item in otherInfo.TargetUnit)
                    {
                        // Dead units are dropped, and AddList removes repeats of the same position
                        // and side.
                        if (item.Unit.IsDeath == false)
                        {
                            SelectUnitList = AddList(SelectUnitList, item.Unit);
                        }
                    }
                }
                else
                {
                    SelectUnitList = GetImpactTarget(effectInfo, Unit, UnitList, target).ToList();
                }
                Unit.MainUnit = SelectUnitList;

        }
        else if (effectInfo.TargetType == 2 || effectInfo.TargetType == 5)//限定单位ID，上次效果的目标
            {
                // Types 2 and 5 always choose afresh from UnitList. Only type 2 stores the result
                // as Unit.TargetUnit, which is the list GetFriendorFoe's fallback case later
                // reads.
                SelectUnitList = GetImpactTarget(effectInfo, Unit, UnitList, target).ToList();
                if (effectInfo.TargetType == 2)
                {
                    Unit.TargetUnit = SelectUnitList;
                }
        }
        else if (effectInfo.TargetType == 4 || effectInfo.TargetType == 7)//上一个技能效果作用的主目标
            {
                // Types 4 and 7 reuse the main targets recorded on the previous act's attacker and
                // keep only those still alive; each link of that chain is checked for null first.
                if (mainInfo != null && mainInfo.AtkUnit != null && mainInfo.AtkUnit.Unit != null)
                {
                    for (int i = 0; i < mainInfo.AtkUnit.Unit.MainUnit.Count; i++)
                    {
                        UnitProps item = mainInfo.AtkUnit.Unit.MainUnit[i];
                        if (item.IsDeath == false)
                        {
                            SelectUnitList = AddList(SelectUnitList, item);
                        }
                    }
                }
                else
                {
                    SelectUnitList = GetImpactTarget(effectInfo, Unit, SelectUnitList, target);
                    // Only type 4 records the recomputed list as Unit.MainUnit. Type 7 leaves
                    // MainUnit unchanged, and the reuse branch above records nothing.
                    if (effectInfo.TargetType == 4)
                    {
                        Unit.MainUnit = SelectUnitList;
                    }
            }
        }
        else if (effectInfo.TargetType == 3 || effectInfo.TargetType == 6)//上一个技能效果作用的辅目标
            {
                // Types 3 and 6 start from the previous act's live secondary targets. Unlike types
                // 4 and 7, they always narrow these further with GetImpactTarget, so the effect's
                // faction, count and scope rules still apply.
                if (mainInfo != null)
                {
                    foreach (var item in mainInfo.TargetUnit)
                    {
                        if (item.Unit.IsDeath == false)
                        {
                            SelectUnitList = AddList(SelectUnitList, item.Unit);
                        }
                    }

                }
                // A copy is passed because GetImpactTarget clears the working list before copying
                // its candidates into it; handing over the field itself would empty the candidates
                // before they are read.
                SelectUnitList = GetImpactTarget(effectInfo, Unit, SelectUnitList.ToList(), target);
                if (effectInfo.TargetType == 3)
                {
                    Unit.MainUnit = SelectUnitList;
            }
        }
        else
        {
                // Any other type only gathers otherInfo's live targets. With otherInfo null the
                // result is empty, and that empty list still becomes Unit.MainUnit.
                if (otherInfo != null)
                {
                    foreach (var item in otherInfo.TargetUnit)
                    {
                        if (item.Unit.IsDeath == false)
                        {
                            SelectUnitList = AddList(SelectUnitList, item.Unit);
                        }
                    }
                }
                Unit.MainUnit = SelectUnitList;
            }
        return SelectUnitList;
    }
    /// <summary>
    /// 添加一个单位到unitlist，并去重
    /// </summary>
    /// <param name="list"></param>
    /// <param name="unit"></param>
    /// <returns></returns>
    private static List<UnitProps> AddList(List<UnitProps> list, UnitProps unit)
    {
        // Appends unit and returns a new list that keeps only the first unit for each position and
        // side pair, so callers must use the returned list. A null list starts a new one; a null
        // unit returns the list unchanged, with no de-duplication.
        if (list == null)
        {
            list = new List<UnitProps>();
        }
        if (unit == null)
        {
            return list;
        }
        list.Add(unit);
        // FindIndex returns the first index with the same BattlePos and IsEnemy, so an entry
        // survives only if it is that first one. Example: [A at 1 enemy, B at 2 enemy] plus C at 1
        // enemy gives FindIndex 0 for C at index 2, so C is dropped and the result is [A, B]. The
        // check is quadratic in list length.
        return list.Where((x, i) => list.FindIndex(z => z.BattlePos == x.BattlePos && z.IsEnemy == x.IsEnemy) == i).ToList();
    }

    /// <summary>
    /// 根据技能效果目标类型和目标名额类型计算技能影响/伤害目标
    /// </summary>
    /// <param name="effectInfo"></param>
    /// <param name="Unit"></param>
    /// <param name="UnitList"></param>
    /// <param name="target"></param>
    /// <returns></returns>
    protected static List<UnitProps> GetImpactTarget(SkillEffectInfo effectInfo, UnitProps Unit, List<UnitProps> UnitList, UnitProps target)
        {
            //过滤友方和敌方
            SelectUnitList.Clear();
            // The target count is clamped by the candidate count before faction filtering. With
            // six units passed in and a Target entry of Count 3, up to three units may be picked,
            // even if fewer remain after the filter.
            int TargetCount = GetTargetCount(effectInfo, UnitList.Count);//本次技能可以作用的个数
            // Candidates are copied into the working list and then narrowed by faction; after this
            // the field refers to GetFriendorFoe's output list.
            SelectUnitList.AddRange(UnitList);
            SelectUnitList = GetFriendorFoe(effectInfo, Unit, SelectUnitList);
            //计算优先级目标
            TargetUnitList.Clear();
            int index = -1;
            int prioIndex = 0;
            // A manually chosen target is looked up by position and side rather than by reference;
            // if it is not among the filtered candidates, it is ignored.
            if (target != null)//如果有手动指定的敌方目标
            {
                index = SelectUnitList.FindIndex(t => t.BattlePos == target.BattlePos && t.IsEnemy == target.IsEnemy);
            }
            // The manual target is taken out of the candidates and placed first in the result.
            // prioIndex then counts it as one spent round, which allows one fewer round below.
            if (index >= 0)
            {
                SelectUnitList.RemoveAt(index);
                TargetUnitList.Add(target);
                prioIndex++;
            }
            //计算目标类型
            if (effectInfo.TargetScope.Count <= 0)
            {
                // With no scope rules, every remaining candidate is added without the TargetCount
                // limit, and the loop below does not run because no candidates are left.
                TargetUnitList.AddRange(SelectUnitList);
                SelectUnitList.Clear();
            }
            // Each round walks the scope rules in order and stops at the first rule that adds
            // something. Rounds end when the result reaches TargetCount, the candidates run out,
            // or prioIndex reaches TargetCount; since prioIndex grows by one per round, there are
            // at most TargetCount rounds.
            while (prioIndex < TargetCount && SelectUnitList.Count > 0 && TargetUnitList.Count < TargetCount)
            {
                foreach (var item in effectInfo.TargetScope)
                {
                    // ToList copies Scope1's matches because GetTargetScope returns its shared
                    // buffer, which the Scope2 call just below clears and refills.
                    List<UnitProps> list1 = GetTargetScope(item.Scope1, Unit, SelectUnitList).ToList();
                    if (list1.Count > 0)
                    {
                        // A nonzero Scope2 is a tie-break applied to all remaining candidates. If
                        // it matches anything, its units are taken instead of Scope1's and the
                        // rule loop stops. Example: Scope1 1 (every candidate) with Scope2 15
                        // takes the lowest-Hp candidate each round.
                        if (item.Scope2 != 0)//优先级判断操作
                        {
                            List<UnitProps> list2 = GetTargetScope(item.Scope2, Unit, SelectUnitList);
                            if (list2.Count > 0)
                            {
                                foreach (var gjitem in list2)
                                {
                                    // Matches are removed from the candidates even when the result
                                    // is already full, so extra matches are dropped rather than
                                    // left for later rounds.
                                    SelectUnitList.Remove(gjitem);
                                    if (TargetUnitList.Count < TargetCount)
                                    {
                                        TargetUnitList.Add(gjitem);
                                    }
                                }
                                break;
                            }
                        }
                        // Without a Scope2 match, all of Scope1's matches are taken, up to
                        // TargetCount.
                        foreach (var gjitem in list1)
                        {
                            SelectUnitList.Remove(gjitem);
                            if (TargetUnitList.Count < TargetCount)
                            {
                                TargetUnitList.Add(gjitem);
                            }
                        }
                    }
                    // The check counts every unit already in the result, the manual target
                    // included. So when the result is not empty, a round stops after its first
                    // scope rule even if that rule added nothing.
                    if (TargetUnitList.Count > 0)
                    {
                        break;
                    }
                }

                prioIndex++;
            }
            // Returns the shared TargetUnitList, which the next call here clears.
            return TargetUnitList;
        }
        private static List<UnitProps> CheckSelectList(List<UnitProps> list,  UnitProps target)
        {
            if (target == null)
            {
                return list;
            }
            if (list == null || list.Count <= 0)
            {
                return list;
            }
            if (list.FindIndex(o => o.BattlePos == target.BattlePos && o.IsEnemy == target.IsEnemy) < 0)
            {
                if (target.IsEnemy == list[0].IsEnemy)
                {
                    list.RemoveAt(list.Count - 1);
                    list.Insert(0, target);
                }
            }
            return list;
        }
        /// <summary>
        /// 获取目标数量
        /// </summary>
        /// <param name="effectInfo"></param>
        /// <param name="max"></param>
        /// <returns></returns>
        protected static int GetTargetCount(SkillEffectInfo effectInfo, int max)
        {
            // Works out how many targets the effect takes from its Target entries. For each entry,
            // count is min(max, Count), and WeightRandom draws that many indexes and returns all
            // of them. The result is therefore the clamped Count of the last entry whose clamped
            // Count is above zero, and the random draw does not change it. Example: entries with
            // Count 2 and 5 and max 4 give 2, then 4, so the result is 4. With no entries, or max
            // 0, the result is 0.
            SelectList.Clear();
            foreach (var w in effectInfo.Target)
            {
                int count = Math.Min(max, w.Count);
                int weight = Math.Min(w.Weight, max);
                // The list 0, 1, .. count-1 is passed as the weights, so each index's weight
                // equals its own value.
                List<int> tar = new List<int>();
                for (int i = 0; i < count; i++)
                {
                    tar.Add(i);
                }
                List<int> checkList = WeightRandom(tar, count);
                if (checkList.Count > 0)
                {
                    // A non-empty draw replaces the previous entry's indexes; an empty one (count
                    // 0) leaves them in place.
                    SelectList.Clear();
                    foreach (var item in checkList)
                    {
                        SelectList.Add(item);
                    }
                }
            }
            return SelectList.Count;
        }

        /// <summary>
        /// 对应几率筛选数量
        /// </summary>
        /// <param name="weights">几率list</param>
        /// <param name="count">技能对应个数</param>
        /// <returns></returns>
        protected static List<int> WeightRandom(List<int> weights, int count)
        {
            // Draws up to count distinct positions from weights and returns their original indexes
            // in draw order. Each draw takes, among the entries left, the one whose cumulative
            // weight range holds a random point. Drawn entries are removed from the caller's
            // weights list, and the result is the shared rewards field.
            rewards.Clear();
            itemList.Clear();
            // itemList maps current positions back to original indexes as entries are removed.
            for (int i = 0; i < weights.Count; i++)
            {
                itemList.Add(i);
            }
            // No more draws are made than there are weights.
            int max = Math.Min(weights.Count, count);
            for (int i = 0; i < max; i++)
            {
                int sum = weights.Sum();
                // Next(0, sum) returns a value from 0 to sum-1, and 0 when sum is 0.
                int randomPoint = new global::System.Random().Next(0, sum);
                int currentPoint = 0;
                int itemIndex = 0;
                // Each entry owns the half-open range [currentPoint, currentPoint + weight), so a
                // zero-weight entry is never hit. If nothing is hit, as when every weight left is
                // 0, itemIndex stays 0. Example: weights 0, 1, 2 send point 2 to index 2; then,
                // among 0 and 1, point 0 goes to index 1; the lone 0 falls back to index 0, giving
                // 2, 1, 0.
                for (int j = 0; j < weights.Count; j++)
                {
                    if (randomPoint >= currentPoint && randomPoint < currentPoint + weights[j])
                    {
                        itemIndex = j;
                        break;
                    }
                    currentPoint += weights[j];
                }
                // The original index is recorded, and the entry is then removed from both lists so
                // it cannot be drawn again.
                rewards.Add(itemList[itemIndex]);
                itemList.RemoveAt(itemIndex);
                weights.RemoveAt(itemIndex);
            }
            return rewards;
        }
        /// <summary>
        /// 计算技能的作用目标筛选
        /// </summary>
        /// <param name="effectInfo"></param>
        /// <param name="Unit"></param>
        /// <param name="UnitList"></param>
        /// <returns></returns>
        public static List<UnitProps> GetFriendorFoe(SkillEffectInfo effectInfo, UnitProps Unit, List<UnitProps> UnitList)
        {
            // Filters candidates by the effect's FriendorFoe code. Code 2 keeps all, 4 only the
            // caster (even if not in the list), 3 the caster's side, 1 the other side, and 5 the
            // caster's side minus the unit at the caster's position. Any other code ignores
            // UnitList and returns the live units in Unit.TargetUnit. The result is the shared
            // targetList field.
            targetList.Clear();
            switch (effectInfo.FriendorFoe)
            {
                case 2:
                    targetList.AddRange(UnitList);
                    break;
                case 4:
                    targetList.Add(Unit);
                    break;
                case 3:
                    targetList = UnitList.Where(u => u.IsEnemy == Unit.IsEnemy).ToList();
                    break;
                case 1:
                    targetList = UnitList.Where(u => u.IsEnemy != Unit.IsEnemy).ToList();
                    break;
                case 5:
                    targetList = UnitList.Where(u => u.IsEnemy == Unit.IsEnemy && u.BattlePos != Unit.BattlePos).ToList();
                    break;
                default:
                    // Only the fallback checks Unit for null, returning an empty list in that
                    // case. It reads the list that type 2 targeting stored in Unit.TargetUnit.
                    if (Unit != null)
                    {
                        for (int i = 0; i < Unit.TargetUnit.Count; i++)
                        {
                            if (Unit.TargetUnit[i].IsDeath == false)
                            {
                                targetList.Add(Unit.TargetUnit[i]);
                            }
                        }
                    }
                    break;
            }
            return targetList;
        }
        /// <summary>
        /// Shared result buffer of GetTargetScope. Filtering cases assign it a new list, so the
        /// returned list stays valid only until the next GetTargetScope call.
        /// </summary>
        static List<UnitProps> target = new List<UnitProps>();

        /// <summary>
        /// 获取目标范围优先级
        /// </summary>
        /// <param name="type"></param>
        /// <param name="Unit"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        public static List<UnitProps> GetTargetScope(int type, UnitProps Unit, List<UnitProps> list)
        {
            // Picks candidates by scope code: 1 all, 2 one at random, 3 the dead, 4 to 8 by
            // element, 9 the caster, 10 every unit not at the caster's position, 11 to 13 by the
            // kind of active buff held, 14 to 21 the single unit with the highest or lowest Hp,
            // Atk, Def or Speed, and 30 the acting unit. An unknown code returns an empty list.
            target.Clear();
            selectTarget.Clear();
            switch (type)
            {
                case 1:
                    target.AddRange(list);
                    break;
                case 2:
                    // GetImpactTarget calls this only while candidates remain, so on that path the
                    // list indexed here and in codes 14 to 21 is not empty.
                    int index = new global::System.Random().Next(0, list.Count);
                    index = Math.Min(index, list.Count - 1);
                    target.Add(list[index]);
                    break;
                case 3:
                    target = list.Where(o => o.IsDeath).ToList();
                    break;
                case 4:
                    target = list.Where(o => o.ElementType == CharacterElementType.Gold).ToList();
                    break;
                case 5:
                    target = list.Where(o => o.ElementType == CharacterElementType.Wood).ToList();
                    break;
                case 6:
                    target = list.Where(o => o.ElementType == CharacterElementType.Water).ToList();
                    break;
                case 7:
                    target = list.Where(o => o.ElementType == CharacterElementType.Fire).ToList();
                    break;
                case 8:
                    target = list.Where(o => o.ElementType == CharacterElementType.Soil).ToList();
                    break;
                case 9:
                    target.Add(Unit);
                    break;
                case 10:
                    // Code 10 compares BattlePos only, so units on either side that hold the
                    // caster's position number are excluded.
                    target = list.Where(o => o.BattlePos != Unit.BattlePos).ToList();
                    break;
                case 11:
                    // A unit qualifies if any of its buffs has a known BuffInfo that is abnormal,
                    // not marked IsRemove and not of the Hide type. Code 12 asks for IsControl
                    // instead, and code 13 for abnormal buffs that are not control.
                    target = list.Where(o =>
                    {
                        foreach (var item in o.Buff)
                        {
                            BuffInfo info = DataStorage.GetObject<BuffInfo>(item.Buff);
                            if (info != null && info.IsAbnormal > 0 && info.IsRemove == false && info.Type != BuffType.Hide)
                            {
                                return true;
                            }
                        }
                        return false;
                    }).ToList();
                    break;
                case 12:
                    target = list.Where(o =>
                    {
                        foreach (var item in o.Buff)
                        {
                            BuffInfo info = DataStorage.GetObject<BuffInfo>(item.Buff);
                            if (info != null && info.IsControl > 0 && info.IsRemove == false && info.Type != BuffType.Hide)
                            {
                                return true;
                            }
                        }
                        return false;
                    }).ToList();
                    break;
                case 13:
                    target = list.Where(o =>
                    {
                        foreach (var item in o.Buff)
                        {
                            BuffInfo info = DataStorage.GetObject<BuffInfo>(item.Buff);
                            if (info != null && info.IsAbnormal > 0 && info.IsControl == 0 && info.IsRemove == false && info.Type != BuffType.Hide)
                            {
                                return true;
                            }
                        }
                        return false;
                    }).ToList();
                    break;
                case 14://最大生命值
                    {
                        // The strict comparison keeps the first unit on ties. Because the running
                        // maximum starts at 0, the first unit is chosen when no Hp is above 0.
                        // Example: Hp 300, 500, 500 selects index 1. The minimum searches below
                        // start from int.MaxValue instead.
                        int maxIndex = 0, hp = 0;
                        for (int i = 0; i < list.Count; i++)
                        {
                            UnitProps item = list[i];
                            if (item.Attr.Hp > hp)
                            {
                                hp = item.Attr.Hp;
                                maxIndex = i;
                            }
                        }
                        target.Add(list[maxIndex]);
                        break;
                    }
                case 15://最小生命值
                    {
                        int minIndex = 0, hp = int.MaxValue;
                        for (int i = 0; i < list.Count; i++)
                        {
                            UnitProps item = list[i];
                            if (item.Attr.Hp < hp)
                            {
                                hp = item.Attr.Hp;
                                minIndex = i;
                            }
                        }
                        target.Add(list[minIndex]);
                        break;
                    }
                case 16://最大攻击力
                    {
                        int maxIndex = 0, atk = 0;
                        for (int i = 0; i < list.Count; i++)
                        {
                            UnitProps item = list[i];
                            if (item.Attr.Atk > atk)
                            {
                                atk = item.Attr.Atk;
                                maxIndex = i;
                            }
                        }
                        target.Add(list[maxIndex]);
                        break;
                    }
                case 17://最小攻击力
                    {
                        int minIndex = 0, atk = int.MaxValue;
                        for (int i = 0; i < list.Count; i++)
                        {
                            UnitProps item = list[i];
                            if (item.Attr.Atk < atk)
                            {
                                atk = item.Attr.Atk;
                                minIndex = i;
                            }
                        }
                        target.Add(list[minIndex]);
                        break;
                    }
                case 18://最大防御
                    {
                        int maxIndex = 0, def = 0;
                        for (int i = 0; i < list.Count; i++)
                        {
                            UnitProps item = list[i];
                            if (item.Attr.Def > def)
                            {
                                def = item.Attr.Def;
                                maxIndex = i;
                            }
                        }
                        target.Add(list[maxIndex]);
                        break;
                    }
                case 19://最小防御
                    {
                        int minIndex = 0, def = int.MaxValue;
                        for (int i = 0; i < list.Count; i++)
                        {
                            UnitProps item = list[i];
                            if (item.Attr.Def < def)
                            {
                                def = item.Attr.Def;
                                minIndex = i;
                            }
                        }
                        target.Add(list[minIndex]);
                        break;
                    }
                case 20://最大速度
                    {
                        int maxIndex = 0, speed = 0;
                        for (int i = 0; i < list.Count; i++)
                        {
                            UnitProps item = list[i];
                            if (item.Attr.Speed > speed)
                            {
                                speed = item.Attr.Speed;
                                maxIndex = i;
                            }
                        }
                        target.Add(list[maxIndex]);
                        break;
                    }
                case 21://最小速度
                    {
                        int minIndex = 0, speed = int.MaxValue;
                        for (int i = 0; i < list.Count; i++)
                        {
                            UnitProps item = list[i];
                            if (item.Attr.Speed < speed)
                            {
                                speed = item.Attr.Speed;
                                minIndex = i;
                            }
                        }
                        target.Add(list[minIndex]);
                        break;
                    }
                case 30:
                    // Code 30 prefers the caster when it is acting, and otherwise the first acting
                    // unit in the list; when no unit is acting, the result is empty.
                    if (Unit.isAction)
                    {
                        target.Add(Unit);
                    }
                    else
                    {
                        UnitProps item = list.Find(u => u.isAction);
                        if (item != null)
                        {
                            target.Add(item);
                        }
                    }
                    break;
            }
            return target;
        }
        static List<UnitProps> selectTarget = new List<UnitProps>();

        /// <summary>
        /// 是否满足给目标添加状态的条件
        /// </summary>
        /// <param name="info"></param>
        /// <param name="Unit"></param>
        /// <param name="target"></param>
        /// <param name="UseSkill"></param>
        /// <param name="mainInfo"></param>
        /// <param name="otherInfo"></param>
        /// <returns></returns>
        protected static bool IsMeetSkillEffectConditions(SkillEffectInfo info, UnitProps Unit, UnitProps target, string UseSkill, UnitActInfo mainInfo, UnitActInfo otherInfo, int tacticLv)
        {
            // A missing effect never meets its conditions; otherwise the effect's condition list
            // is checked by IsMeetEffectConditions with the same arguments.
            if (info == null)
            {
                return false;
            }
            // GetEffectConditionList supplies the trigger conditions, whereas GetBuffsCount and
            // GetCondTempAttr use GetEffectAttrConditionList.
            List<ConditionInfo> list = info.GetEffectConditionList();

            return IsMeetEffectConditions(info, list, Unit, target,  UseSkill, mainInfo,  otherInfo, tacticLv);
        }


        /// <summary>
        /// 效果条件筛选
        /// </summary>
        /// <param name="info"></param>
        /// <param name="condlist"></param>
        /// <param name="Unit"></param>
        /// <param name="target"></param>
        /// <param name="UseSkill"></param>
        /// <param name="mainInfo"></param>
        /// <param name="otherInfo"></param>
        /// <returns></returns>
        private static bool IsMeetEffectConditions(SkillEffectInfo info, List<ConditionInfo> condlist, UnitProps Unit, UnitProps target, string UseSkill, UnitActInfo mainInfo , UnitActInfo otherInfo, int tacticLv)
        {
            // Conditions are ANDed: they are checked in order, and the walk stops at the first one
            // that fails. An empty list passes, and a code with no case here keeps the passing
            // result of the conditions before it.
            bool isMeet = true;
            if (condlist.Count <= 0)
                return isMeet;
            int condIndex = 0;
            foreach (var item in condlist)
            {
                int cond = item.cond;
                switch (cond)
                {
                    case 1: //几率
                        // Chance out of 10000: the condition fails when the draw exceeds the first
                        // argument. With an argument of 2500, a draw of 2600 fails and a draw of
                        // 2400 passes.
                        int rand = BattleHelper.GetRandNum(0, 10000);
                        if (int.Parse(item.condArgs[0]) - rand < 0)
                        {
                            isMeet = false;
                        }
                        break;
                    case 2: //累计使用某类型的技能次数
                        string checkSkill = item.condArgs[0];
                        // Counts the used skills whose id contains the first argument as a
                        // substring; the condition needs at least as many as the second argument.
                        List<string> usedList = Unit.UseSkills.Where(Skill => Skill.IndexOf(checkSkill) >= 0).ToList();
                        int count = int.Parse(item.condArgs[1]);
                        if (usedList.Count < count)
                        {
                            isMeet = false;
                        }
                        break;
                    case 3: //自身持有的指定状态个数
                        string checkBuffGroup = item.condArgs[0];
                        // Only the first caster buff in the argument's group is checked, and the
                        // condition fails only when that buff's Count is below the second
                        // argument; if the caster holds no such buff, the condition passes.
                        UnitBuffInfo buffInfo = Unit.Buff.Where(buff => buff.GetBuffObject().Group == checkBuffGroup).ToList().FirstOrDefault();
                        if (buffInfo != null)
                        {
                            int bufCount = int.Parse(item.condArgs[1]);
                            if (buffInfo.Count < bufCount)
                            {
                                isMeet = false;
                            }
                        }
                        break;
                    case 4: //指定目标持有的状态个数
                        // Same check on the target: a null target fails, while a target without
                        // that group passes.
                        if (target != null)
                        {
                            string checkBuffGroup1 = item.condArgs[0];
                            UnitBuffInfo buff1 = target.Buff.Where(buff => buff.GetBuffObject().Group == checkBuffGroup1).ToList().FirstOrDefault();
                            if (buff1 != null)
                            {
                                int bufCount = int.Parse(item.condArgs[1]);
                                if (buff1.Count < bufCount)
                                {
                                    isMeet = false;
                                }
                            }
                        }
                        else
                        {
                            isMeet = false;
                        }
                        break;
                    case 5://使用陶炉等阶 0-4
                        // Passes when tacticLv, written as a decimal string, equals one of the
                        // arguments; null arguments fail.
                        if (item.condArgs == null)
                        {
                            isMeet = false;
                        }
                        else
                        {
                            isMeet = false;
                            for (int i = 0; i < item.condArgs.Count; i++)
                            {
                                if (tacticLv.ToString() == item.condArgs[i])
                                {
                                    isMeet = true;
                                    break;
                                }
                            }
                        }
                        break;
                    case 6: //上一次使用的技能类型
                        // Looks at the caster's most recent used skill and passes if its id
                        // contains any argument; a caster with no used skills fails.
                        if (Unit.UseSkills == null || Unit.UseSkills.Count <= 0)
                        {
                            isMeet = false;
                        }
                        else
                        {
                            string skillid = Unit.UseSkills[Unit.UseSkills.Count - 1];
                            isMeet = false;
                            foreach (var type in item.condArgs)
                            {
                                if (skillid.IndexOf(type) >= 0)
                                {
                                    isMeet = true;
                                    break;
                                }
                            }
                        }
                        break;
                    case 7: //使用技能为
                        // UseSkill must contain every argument as a substring; with no arguments,
                        // the condition passes.
                        List<string> dic = item.condArgs;
                        isMeet = true;
                        foreach (var type in dic)
                        {
                            if (UseSkill.IndexOf(type) < 0)
                            {
                                isMeet = false;
                                break;
                            }

                        }
                        break;
                    case 8: //斩杀效果
                        isMeet = Unit.isKillTarget;
                        break;
                    case 9: //触发被动死亡效果
                        isMeet = false;
                        // Passes if any of the caster's passive skill ids contains any argument;
                        // the inner and outer breaks stop at the first hit.
                        foreach (var type in item.condArgs)
                        {
                            foreach (var skll in Unit.PassivitySkills)
                            {
                                if (skll.IndexOf(type) >= 0)
                                {
                                    isMeet = true;
                                }
                                if (isMeet)
                                {
                                    break;
                                }
                            }
                            if (isMeet)
                            {
                                break;
                            }
                        }
                        break;
                    case 11://触发段错伤害效果判断
                        isMeet = false;
                        // Needs the previous act's attacker record. The element code is read from
                        // the effect's own condArgs rather than this condition's. Codes 1 to 5 map
                        // to wood, soil, fire, gold and water damage, and anything else to
                        // AtkDamage; this is the mapping GetAtkAttr and GetSkillDamageType give
                        // together. An empty code also means AtkDamage.
                        if (mainInfo != null && mainInfo.AtkUnit != null)
                        {
                            SkillDamageType damageType = SkillDamageType.AtkDamage;
                            if (string.IsNullOrEmpty(info.condArgs[0]) == false)
                            {
                                int Type = int.Parse(info.condArgs[0]);
                                switch (Type)
                                {
                                    case 1:
                                        damageType = SkillDamageType.WoodHarm;
                                        break;
                                    case 2:
                                        damageType = SkillDamageType.SoilHarm;
                                        break;
                                    case 3:
                                        damageType = SkillDamageType.FireHarm;
                                        break;
                                    case 4:
                                        damageType = SkillDamageType.GoldHarm;
                                        break;
                                    case 5:
                                        damageType = SkillDamageType.WaterHarm;
                                        break;
                                    default:
                                        damageType = SkillDamageType.AtkDamage;
                                        break;
                                }
                            }
                            isMeet = mainInfo.AtkUnit.Type == damageType;
                        }
                        break;
                    case 12: //触发犁锄红白技能
                        // condIndex tells whether this is the first condition checked. In first
                        // place, every argument must be a substring of some entry in
                        // Unit.TaoluIds, and no arguments means a pass.
                        if (condIndex == 0)
                        {
                            if (item.condArgs.Count <= 0)
                            {
                                isMeet = true;
                            }
                            else
                            {
                                isMeet = true;
                                for (int i = 0; i < item.condArgs.Count; i++)
                                {
                                    string arg = item.condArgs[i];
                                    if (Unit.TaoluIds.FindIndex(t => t.Contains(arg)) < 0)
                                    {
                                        isMeet = false;
                                    }
                                    if (isMeet == false)
                                        break;
                                }
                            }
                        }
                        else
                        {
                            if (item.condArgs.Count <= 0)
                            {
                                isMeet = true;
                            }
                            else
                            {
                                // In any other place, the arguments and Unit.SkillTypeSort are
                                // each joined with commas, the sort string is cut to its last
                                // args.Length characters, and it must contain the argument string.
                                // Example: arguments 2 and 3 give "2,3"; a sort of 1, 2, 3 gives
                                // "1,2,3", cut to "2,3", which passes, while 2, 3, 1 cuts to "3,1"
                                // and fails.
                                string args = "";
                                for (int i = 0; i < item.condArgs.Count; i++)
                                {
                                    if (string.IsNullOrEmpty(args) == false)
                                    {
                                        args += ",";
                                    }
                                    args += item.condArgs[i];
                                }
                                string currSortType = "";
                                for (int i = 0; i < Unit.SkillTypeSort.Count; i++)
                                {
                                    if (string.IsNullOrEmpty(currSortType) == false)
                                    {
                                        currSortType += ",";
                                    }
                                    currSortType += Unit.SkillTypeSort[i];
                                }
                                if (currSortType.Length > args.Length)
                                {
                                    currSortType = currSortType.Substring(currSortType.Length - args.Length);
                                }
                                isMeet = currSortType.Contains(args);
                            }
                        }
                        break;
                    case 13: //触发死亡
                        // Passes when the caster's Hp is at or below 0 or the caster is marked
                        // dead.
                        isMeet = Unit.Attr.Hp <= 0 || Unit.IsDeath;
                        break;
                    case 14: //任意条件下计算数值
                        {
                            // Passes when the caster holds a buff from at least one listed group.
                            // GetBuffsCount, GetTempAtteLevel and GetCondTempAttr work out the
                            // code 14 stack value from the target's buffs instead.
                            isMeet = false;
                            int maxCount = 0;
                            for (int i = 0; i < item.condArgs.Count; i++)
                            {
                                string checkBuffGroupId = item.condArgs[i];
                                UnitBuffInfo tuneUp = Unit.Buff.Where(buff => buff.GetBuffObject().Group == checkBuffGroupId).ToList().FirstOrDefault();
                                if (tuneUp != null)
                                {
                                    isMeet = true;
                                    maxCount = Math.Max(maxCount, tuneUp.Count);
                                }
                            }
                            break;
                        }
                    case 15: //持有全部条件下计算数值
                        {
                            // Code 15 passes on the same test as code 14: at least one listed
                            // group is held by the caster. GetBuffsCount and GetCondTempAttr then
                            // take the smallest stack count among the groups held.
                            isMeet = false;
                            int mincount = 0;
                            for (int i = 0; i < item.condArgs.Count; i++)
                            {
                                string checkBuffGroupId = item.condArgs[i];
                                UnitBuffInfo tuneUp = Unit.Buff.Where(buff => buff.GetBuffObject().Group == checkBuffGroupId).ToList().FirstOrDefault();
                                if (tuneUp != null)
                                {
                                    isMeet = true;
                                    mincount = Math.Min(mincount, tuneUp.Count);
                                }
                            }
                            break;
                        }
                    case 16://判断是否有领域，不包括无阵
                        // Without arguments, any non-empty Domanial passes; with arguments,
                        // Domanial must contain one of them as a substring.
                        isMeet = false;
                        if (item.condArgs.Count <= 0)
                        {
                            if (string.IsNullOrEmpty(Unit.Domanial) == false)
                            {
                                isMeet = true;
                            }
                        }
                        else
                        {
                            if (string.IsNullOrEmpty(Unit.Domanial) == false)
                            {
                                isMeet = string.IsNullOrEmpty(item.condArgs.Find(d => Unit.Domanial.IndexOf(d) >= 0)) == false;
                            }
                        }
                        break;
                    case 17://判断技能伤害类型
                        // Each argument must equal the used skill's Type as text, so the check
                        // passes only when every argument names that one type. No arguments, an
                        // empty UseSkill or an unknown skill all fail.
                        isMeet = false;
                        if (string.IsNullOrEmpty(UseSkill) == false)
                        {
                            SkillInfo skill = DataStorage.GetObject<SkillInfo>(UseSkill);
                            if (skill != null)
                            {
                                for (int i = 0; i < item.condArgs.Count; i++)
                                {
                                    isMeet = item.condArgs[i] == skill.Type.ToString();
                                    if (isMeet == false)
                                    {
                                        break;
                                    }
                                }
                            }
                        }
                        break;
                    case 18://判断使用技能携带的效果特殊状态参数
                        {
                            // Finds the role skill whose equipped item's first skill shares the
                            // used skill's SkillId, then that skill's slot in the item's slot
                            // properties, and scans the slot's effect groups for an EffectParam
                            // equal to an argument. Once the condition is met, later role skills
                            // leave it set, because the group loop stops on isMeet.
                            isMeet = false;
                            SkillInfo manSkInfo = DataStorage.GetObject<SkillInfo>(UseSkill);
                            if (manSkInfo != null)
                            {
                                for (int i = 0; i < Unit.RoleSkills.Count; i++)
                                {
                                    var skInfo = Unit.RoleSkills[i].EquipItem.GetSkills()[0];
                                    if (skInfo.SkillId == manSkInfo.SkillId)
                                    {
                                        SkillSlotProperties skp = Unit.RoleSkills[i].EquipItem.GetPropertiesExInfo<SkillSlotProperties>();
                                        if (skp != null)
                                        {
                                            SkillSlot tmp = skp.Items.Find(o => o.SkillId == skInfo.Id);
                                            for (int j = 0; j < tmp.Items.Count && !isMeet; j++)
                                            {
                                                SkillEffectGroupExInfo sex = tmp.Items[j].GetPropertiesExInfo<SkillEffectGroupExInfo>();
                                                if (sex != null)
                                                {
                                                    for (int k = 0; k < item.condArgs.Count; k++)
                                                    {
                                                        // A group of the matched slot that carries one of the
                                                        // arguments meets the condition; the groups after it
                                                        // are not checked.
                                                        isMeet = item.condArgs[k] == sex.EffectParam;
                                                        if (isMeet)
                                                        {
                                                            break;
                                                        }
                                                    }
                                                }
                                            }
                                        }

                                    }
                                }
                            }
                            break;
                        }
                    case 19://判断使用技能携带的效果 存活状态攻击
                        {
                            // Runs the same slot search and remembers which argument matched. It
                            // then passes only when the target is not null and its MonsterType
                            // equals that argument.
                            isMeet = false;
                            bool has = false;
                            string type = "";
                            SkillInfo manSkInfo = DataStorage.GetObject<SkillInfo>(UseSkill);
                            if (manSkInfo != null)
                            {
                                for (int i = 0; i < Unit.RoleSkills.Count; i++)
                                {
                                    var skInfo = Unit.RoleSkills[i].EquipItem.GetSkills()[0];
                                    if (skInfo.SkillId == manSkInfo.SkillId)
                                    {
                                        SkillSlotProperties skp = Unit.RoleSkills[i].EquipItem.GetPropertiesExInfo<SkillSlotProperties>();
                                        if (skp != null)
                                        {
                                            SkillSlot tmp = skp.Items.Find(o => o.SkillId == skInfo.Id);
                                            for (int j = 0; j < tmp.Items.Count && !has; j++)
                                            {
                                                SkillEffectGroupExInfo sex = tmp.Items[j].GetPropertiesExInfo<SkillEffectGroupExInfo>();
                                                if (sex != null)
                                                {
                                                    for (int k = 0; k < item.condArgs.Count; k++)
                                                    {
                                                        string arg = item.condArgs[k];
                                                        has = arg == sex.EffectParam;
                                                        if (has)
                                                        {
                                                            type = arg;
                                                            break;
                                                        }
                                                    }
                                                }
                                            }
                                        }

                                    }
                                }
                            }
                            if (has)
                            {
                                if(target != null)
                                {
                                    isMeet = target.MonsterType == type;
                                }
                            }
                            break;
                        }
                }
                // condIndex feeds code 12's first-place test.
                condIndex++;
                if (isMeet == false)
                {
                    break;
                }
            }
            return isMeet;
        }

        public static List<UnitActExInfo> SetUnitActionBuffData(UnitProps unit,string UseSkillId, int type = 0)//type 1,普通攻击 2.承受伤害
        {
            // Advances the clean-up counters of the unit's buffs for one event and ends the buffs
            // whose rule is met. It returns one UnitActExInfo for each buff ended or reduced. A
            // null unit gives null; otherwise the list may be empty. Buffs whose clean-up code is
            // not 1 to 5 are left alone.
            if (unit == null)
            {
                return null;
            }
            List<UnitBuffInfo> list = unit.Buff;
            List<UnitActExInfo> info = new List<UnitActExInfo>();
            for (int i = 0; i < list.Count; i++)
            {
                string id = list[i].Buff;
                bool isCanEnd = false;
                BuffInfo data = DataStorage.GetObject<BuffInfo>(id);
                int checkType = data.cleanCond;
                switch (checkType)
                {
                    case 1:
                    case 2:
                        // Codes 1 and 2 count only type-1 events; the counter is stored back on
                        // the buff before either rule is checked.
                        if (type != 1)
                            continue;
                        int count1 = ++list[i].ActCount;
                        int checkCount = 0;
                        if (data.cleanCond == 1)
                        {
                            // Code 1 ends the buff once the counter reaches the number in
                            // cleanArgs; with 3, the third type-1 event ends it.
                            checkCount = int.Parse(data.cleanArgs);
                            if (count1 >= checkCount)
                            {
                                isCanEnd = true;
                            }
                        }
                        else if (data.cleanCond == 2)
                        {
                            if (string.IsNullOrEmpty(data.cleanArgs) == false)
                            {
                                // Code 2 compares cleanArgs, a comma-separated list, with the used
                                // skill id, taking its second dot-separated part when there is
                                // one, so hero.slash is matched as slash. Empty cleanArgs ends the
                                // buff on any type-1 event.
                                string[] args = UseSkillId.Split('.');
                                string skillid = UseSkillId;
                                string[] condArgs = data.cleanArgs.Split(',');
                                if (args.Length >= 2)
                                {
                                    skillid = args[1];
                                }
                                for (int j = 0; j < condArgs.Length; j++)
                                {
                                    if (condArgs[j].Equals(skillid))
                                    {
                                        isCanEnd = true;
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                isCanEnd = true;
                            }

                        }
                        // The record carries the counter as TypeParam, and the buff is then
                        // removed from the unit through BattleFeatures.
                        if (isCanEnd)
                        {
                            UnitActExInfo exinfo = new UnitActExInfo
                            {
                                Buff = id,
                                Unit = unit,
                                Type = SkillDamageType.Buff,
                                TypeParam = count1,
                                BeAttacked = false,
                                BuffType = BuffActPointType.Reduce,

                            };
                            BattleFeatures.Instance.RemoveBuff(id, unit);
                            info.Add(exinfo);
                        }
                        break;
                    case 3://受到几次伤害后解除
                        // Code 3 counts only type-2 events, and counts none while the unit's
                        // shield total is above 0. It ends the buff at the count in cleanArgs and
                        // is recorded with BeAttacked set.
                        if (type != 2)
                            continue;
                        if (unit.GetShieldTotalValue() > 0)//看是否有护盾，如果有就不计算护盾了
                            continue;
                        int count2 = ++list[i].ActCount;
                        int maxCount = int.Parse(data.cleanArgs);
                        if (count2 >= maxCount)
                        {
                            isCanEnd = true;
                        }
                        if (isCanEnd)
                        {
                            UnitActExInfo exinfo = new UnitActExInfo
                            {
                                Buff = id,
                                Type = SkillDamageType.Buff,
                                Unit = unit,
                                TypeParam = count2,
                                BeAttacked = true,
                                BuffType = BuffActPointType.Reduce,
                            };
                            BattleFeatures.Instance.RemoveBuff(id, unit);
                            info.Add(exinfo);
                        }
                        break;
                    case 4:
                        // Code 4 needs a type-1 event and a known used skill, and ends the buff
                        // when one comma-separated entry of cleanArgs equals the skill's Type. Its
                        // counter advances only when the buff ends, inside the record.
                        SkillInfo sk = DataStorage.GetObject<SkillInfo>(UseSkillId);
                        if (type != 1 || sk == null)
                            continue;
                        string[] skilltype = data.cleanArgs.Split(',');
                        for (int j = 0; j < skilltype.Length; j++)
                        {
                            if (skilltype[j].Equals(sk.Type))
                            {
                                isCanEnd = true;
                                break;
                            }
                        }
                        if (isCanEnd)
                        {
                            UnitActExInfo exinfo = new UnitActExInfo
                            {
                                Buff = id,
                                Unit = unit,
                                Type = SkillDamageType.Buff,
                                TypeParam = ++list[i].ActCount,
                                BeAttacked = false,
                                BuffType = BuffActPointType.Reduce,
                            };
                            BattleFeatures.Instance.RemoveBuff(id, unit);
                            info.Add(exinfo);
                        }
                        break;
                    case 5:
                        // Code 5 reacts only when the unit has used an item skill, whatever the
                        // event type. With cleanArgs 1 and a buff Count above unit.DrugAp, it
                        // takes DrugAp off the buff and records Remove; otherwise it removes the
                        // whole buff and records Reduce.
                        if (unit.IsUseItemSkill)
                        {
                            string cond = data.cleanArgs;
                            ++list[i].ActCount;
                            if (cond == "1" && list[i].Count > unit.DrugAp)//临时point
                            {
                                UnitActExInfo exinfo = new UnitActExInfo
                                {
                                    Buff = id,
                                    Unit = unit,
                                    Type = SkillDamageType.Buff,
                                    TypeParam = list[i].ActCount,
                                    BeAttacked = false,
                                    BuffType = BuffActPointType.Remove,
                                };
                                BattleFeatures.Instance.ReduceBuff(id, unit, unit.DrugAp);
                                info.Add(exinfo);
                            }
                            else
                            {
                                UnitActExInfo exinfo = new UnitActExInfo
                                {
                                    Buff = id,
                                    Unit = unit,
                                    Type = SkillDamageType.Buff,
                                    TypeParam= list[i].ActCount,
                                    BeAttacked = false,
                                    BuffType = BuffActPointType.Reduce,
                                };
                                BattleFeatures.Instance.RemoveBuff(id, unit);
                                info.Add(exinfo);
                            }
                        }
                        break;

                }
            }
            return info;
        }

        /// <summary>
        /// 通过单位位置和敌我判断单位出现的时间
        /// </summary>
        /// <param name="AllUnit"></param>
        /// <param name="pos"></param>
        /// <param name="isEnemy"></param>
        /// <param name="defineUnit"></param>
        /// <returns></returns>
        public static UnitProps GetUnitByPosAndEnemy(List<UnitProps> AllUnit, int pos, bool isEnemy, UnitProps defineUnit)
        {
            // Returns the first unit at the given position on the given side, or defineUnit when
            // the list is null, empty or has no match.
            UnitProps unit = null;
            if (AllUnit != null && AllUnit.Count > 0)
            {
                unit = AllUnit.Find(u => u.BattlePos == pos && u.IsEnemy == isEnemy);
            }
            if (unit == null)
            {
                unit = defineUnit;
            }
            return unit;
        }
        /// <summary>
        /// 技能是否触发添加障碍成功
        /// </summary>
        /// <param name="effectInfo"></param>
        /// <param name="Unit"></param>
        /// <param name="target">技能选定的目标</param>
        /// <returns></returns>
        public static bool IsTriggerBuff(SkillEffectInfo effectInfo, UnitProps Unit, UnitProps target, List<UnitProps> UnitList)
        {
            // Checks the target against the effect's ActType. A null caster fails, while ActType
            // 11 and any ActType without a case pass.
            if (Unit == null)
            {
                return false;
            }
            bool result = true;
            switch (effectInfo.ActType)
            {
                case 1://对单体敌方和自己操作
                    // Type 1 passes for any target except the caster itself, and for a null
                    // target.
                    if (target != null)
                    {
                        result = !(Unit.BattlePos == target.BattlePos && Unit.IsEnemy == target.IsEnemy);
                    }
                    break;
                case 2://作用于敌方全体
                    // Every case below reads target directly, so target must not be null for them.
                    // Case 2 passes only for targets on the opposing side, and cases 3 and 6 only
                    // for targets on the caster's side.
                    result = Unit.IsEnemy != target.IsEnemy;
                    break;
                case 3://作用于我方全体
                    result = Unit.IsEnemy == target.IsEnemy;
                    break;
                case 4://作用于自身
                    // Type 4 passes only when the target is the caster, matched by position and
                    // side.
                    result = Unit.BattlePos == target.BattlePos && Unit.IsEnemy == target.IsEnemy;
                    break;
                case 5://作用于我方除自己之外的所有单位
                    // Type 5 needs the caster's side but a different position.
                    result = Unit.IsEnemy == target.IsEnemy && target.BattlePos != Unit.BattlePos;
                    break;
                case 6://作用于指定的我方单位
                    result = Unit.IsEnemy == target.IsEnemy;
                    break;
                case 7://作用于指定的敌方单位
                    result = Unit.IsEnemy != target.IsEnemy;
                    break;
                case 11://上次目标
                    result = true;
                    break;
            }
            return result;
        }

        /// <summary>
        /// 计算基础临时属性
        /// </summary>
        /// <param name="info"></param>
        /// <param name="Unit"></param>
        /// <param name="target"></param>
        /// <param name="UseSkill"></param>
        /// <param name="mainInfo"></param>
        /// <param name="otherInfo"></param>
        /// <returns></returns>
        protected static int GetTempAtteLevel(SkillEffectInfo info, UnitProps Unit, UnitProps target,
            string UseSkill, UnitActInfo mainInfo, UnitActInfo otherInfo)
        {
            // Returns a multiplier of at least 1: for each code 14 condition, it takes the highest
            // stack count among the target's buffs in the listed groups, reading only the first
            // buff of each group. Example: groups held with 3 and 5 stacks give 5, and none held
            // gives 1. It does not check whether the conditions are met, and target must not be
            // null when a code 14 condition is present.
            int count = 1;//倍数
            List<ConditionInfo> condlist = info.GetEffectConditionList();
            foreach (var item in condlist)
            {
                int cond = item.cond;
                switch (cond)
                {
                    case 14: //持有任意条件下计算数值
                        {
                            for (int i = 0; i < item.condArgs.Count; i++)
                            {
                                string checkBuffGroupId = item.condArgs[i];
                                UnitBuffInfo tuneUp = target.Buff.Where(buff => buff.GetBuffObject().Group == checkBuffGroupId).ToList().FirstOrDefault();
                                if (tuneUp != null)
                                {
                                    count = Math.Max(count, tuneUp.Count);
                                }
                            }
                            break;
                        }
                }
            }
            return count;
        }
        /// <summary>
        /// 获取状态倍数
        /// </summary>
        /// <param name="effectInfo"></param>
        /// <param name="Unit"></param>
        /// <param name="target"></param>
        /// <param name="tacticLv"></param>
        /// <returns></returns>
        public static int GetBuffsCount(SkillEffectInfo effectInfo, UnitProps Unit, UnitProps target, int tacticLv )
        {
            // Counts stacks from the effect's attribute conditions. If those conditions fail, or
            // the list is empty, the result is 0. Otherwise each code 14 or 15 entry overwrites
            // the value, so the last such entry decides it.
            List<ConditionInfo> cond = effectInfo.GetEffectAttrConditionList();
            int baseValue = 0;
            // With an empty used skill and no act info, codes 11 and 17 always fail here, so lists
            // holding them yield 0.
            if (IsMeetEffectConditions(effectInfo, cond, Unit, target, "", null, null, tacticLv))
            {
                for (int i = 0; i < cond.Count; i++)
                {
                    ConditionInfo condInfo = cond[i];
                    int condType = condInfo.cond;
                    switch (condType)
                    {
                        case 14:
                            // Code 14 takes the highest stack count among the target's buffs in
                            // the listed groups, or 0 if none is held; 2 and 4 stacks give 4.
                            baseValue = 0; //持有任意条件下计算数值
                            for (int j = 0; j < condInfo.condArgs.Count; j++)
                            {
                                string checkBuffGroupId = condInfo.condArgs[j];
                                UnitBuffInfo tuneUp = target.Buff.Where(buff => buff.GetBuffObject().Group == checkBuffGroupId).ToList().FirstOrDefault();
                                if (tuneUp != null)
                                {
                                    baseValue = Math.Max(baseValue, tuneUp.Count);
                                }
                            }
                            break;
                        case 15: //持有全部条件下计算数值
                            // Code 15 takes the lowest stack count among the caster's buffs in the
                            // listed groups and ignores groups the caster lacks. Passing the check
                            // means the caster holds at least one, so int.MaxValue does not
                            // remain; 4 and 2 stacks give 2.
                            baseValue = int.MaxValue; 
                            for (int j = 0; j < condInfo.condArgs.Count; j++)
                            {
                                string checkBuffGroupId = condInfo.condArgs[j];
                                UnitBuffInfo tuneUp = Unit.Buff.Where(buff => buff.GetBuffObject().Group == checkBuffGroupId).ToList().FirstOrDefault();
                                if (tuneUp != null)
                                {
                                    baseValue = Math.Min(baseValue, tuneUp.Count);
                                }
                            }
                            break;
                    }
                }
            }
            return baseValue;
        }
        /// <summary>
        /// 计算条件满足并换算为百分比的临时属性值
        /// </summary>
        /// <param name="effectInfo"></param>
        /// <param name="Unit"></param>
        /// <param name="target"></param>
        /// <returns></returns>
        public static AllAttrValue GetCondTempAttr(SkillEffectInfo effectInfo, UnitProps Unit, UnitProps target)
        {
            // Builds temporary attributes from the effect's Attr list, scaled by a stack-derived
            // multiplier, when its attribute conditions hold; when they fail, the result is empty.
            List<AttrItem> atCountArr = new List<AttrItem>();
            List<ConditionInfo> cond = effectInfo.GetEffectAttrConditionList();
            // Without code 14 or 15 entries, the multiplier stays 1, so Attr values are used
            // unscaled.
            int baseValue = 1;//数值
            // The check uses tacticLv 1, so a code 5 condition passes here only when it lists 1.
            if (IsMeetEffectConditions(effectInfo, cond, Unit, target, "", null, null, 1))
            {
                for (int i = 0; i < cond.Count; i++)
                {
                    ConditionInfo condInfo = cond[i];
                    int condType = condInfo.cond;
                    switch (condType)
                    {
                        case 14: //持有任意条件下计算数值
                            // Code 14 sets the multiplier to the target's highest stack count in
                            // the listed groups; this can be 0, which zeroes every attribute.
                            baseValue = 0;
                            for (int j = 0; j < condInfo.condArgs.Count; j++)
                            {
                                string checkBuffGroupId = condInfo.condArgs[j];
                                UnitBuffInfo tuneUp = target.Buff.Where(buff => buff.GetBuffObject().Group == checkBuffGroupId).ToList().FirstOrDefault();
                                if (tuneUp != null)
                                {
                                    baseValue = Math.Max(baseValue, tuneUp.Count);
                                }
                            }
                            break;
                        case 15: //持有全部条件下计算数值
                            // Code 15 takes the caster's lowest stack count in the listed groups,
                            // as GetBuffsCount does.
                            baseValue = int.MaxValue;
                            for (int j = 0; j < condInfo.condArgs.Count; j++)
                            {
                                string checkBuffGroupId = condInfo.condArgs[j];
                                UnitBuffInfo tuneUp = Unit.Buff.Where(buff => buff.GetBuffObject().Group == checkBuffGroupId).ToList().FirstOrDefault();
                                if (tuneUp != null)
                                {
                                    baseValue = Math.Min(baseValue, tuneUp.Count);
                                }
                            }
                            break;
                    }
                }
                if (effectInfo.Attr.Count > 0)
                {
                    atCountArr.AddRange(effectInfo.Attr);
                }
            }

            AllAttrValue tempAttrs = new AllAttrValue();
            for (int i = 0; i < atCountArr.Count; i++)
            {
                // Each attribute is added with its value times the multiplier; an Atk of 50 with a
                // multiplier of 3 adds 150.
                tempAttrs.Add(atCountArr[i].Type, atCountArr[i].Value * baseValue);
            }
            return tempAttrs;
        }
        public static List<SkillEffectInfo> GetPassiveSkillEffectList(UnitProps Unit, int minActPoint, int maxActPoint, int atType)
        {
            // Collects effects whose ActPoint lies in [minActPoint, maxActPoint) and whose ActType
            // equals atType; 6000 and 7000 select 6000 to 6999. A null unit gives an empty list,
            // and a skill or group with no effect list is skipped.
            List<SkillEffectInfo> infolist = new List<SkillEffectInfo>();
            if (Unit == null)
            {
                return infolist;
            }
            foreach (var skillId in Unit.PassivitySkills)
            {
                List<SkillEffectInfo> tmp = BattleHelper.GetSkillEffectListBySkillId(skillId);
                if (tmp != null)
                {
                    List<SkillEffectInfo> skinfoList = tmp.Where(o => o.ActPoint >= minActPoint && o.ActPoint < maxActPoint && o.ActType == atType).ToList();
                    infolist.AddRange(skinfoList);
                }
            }
            // Extra effect groups are filtered by the same range and ActType, so the result lists
            // passive skill effects first, then those of the extra groups.
            for (int i = 0; i < Unit.ExtraPassivitySkillEffect.Count; i++)
            {
                List<string> groups = Unit.ExtraPassivitySkillEffect[i].ExtraEffectGroups;
                for (int j = 0; j < groups.Count; j++)
                {
                    List<SkillEffectInfo> tmp = BattleHelper.GetSkillEffectListByGroupId(groups[j]);
                    if (tmp != null)
                    {
                        List<SkillEffectInfo> skinfoList = tmp.Where(o => o.ActPoint >= minActPoint && o.ActPoint < maxActPoint && o.ActType == atType).ToList();
                        infolist.AddRange(skinfoList);
                    }
                }
            }

            return infolist;
        }

        public static AttrTypes GetAtkAttr(int index)
        {
            // Maps an element code to its damage bonus attribute: 1 wood, 2 soil, 3 fire, 4 gold,
            // 5 water, and any other value physical.
            AttrTypes typs = AttrTypes.PhyAddRate;
            switch (index)
            {
                case 1:
                    typs = AttrTypes.WoodAddRate;
                    break;
                case 2:
                    typs = AttrTypes.SoilAddRate;
                    break;
                case 3:
                    typs = AttrTypes.FireAddRate;
                    break;
                case 4:
                    typs = AttrTypes.GoldAddRate;
                    break;
                case 5:
                    typs = AttrTypes.WaterAddRate;
                    break;
                default:
                    typs = AttrTypes.PhyAddRate;
                    break;
            }
            return typs;
        }

        public static SkillDamageType GetSkillDamageType(AttrTypes type)
        {
            // Reverses GetAtkAttr for damage: each element bonus attribute gives that element's
            // damage type, and PhyAddRate or any other attribute gives AtkDamage.
            SkillDamageType result = SkillDamageType.AtkDamage;
            switch (type)
            {
                case AttrTypes.WoodAddRate:
                    result = SkillDamageType.WoodHarm;
                    break;
                case AttrTypes.SoilAddRate:
                    result = SkillDamageType.SoilHarm;
                    break;
                case AttrTypes.FireAddRate:
                    result = SkillDamageType.FireHarm;
                    break;
                case AttrTypes.GoldAddRate:
                    result = SkillDamageType.GoldHarm;
                    break;
                case AttrTypes.WaterAddRate:
                    result = SkillDamageType.WaterHarm;
                    break;
                case AttrTypes.PhyAddRate:
                    result = SkillDamageType.AtkDamage;
                    break;
            }
            return result;
        }
    }


}
