/*
 * Defines three quest conditions that each turn a game event into a progress amount: talking to a
 * configured NPC, unlocking a configured talent, and using a configured item. Each class names the
 * event it listens to through EventKeys, and CheckCondition reads either that event's arguments or
 * the player's cached data to decide what the event is worth. Alongside each sit static Read,
 * Write, Clone, ObjectEquals and Exchange functions that handle the same fields under the same
 * node names. A field added to one of those five must be added to the other four, or it will not
 * survive a round trip.
 */
using Melvitor;
using Melvitor.Rex;
using System.Collections.Generic;
using System.Linq;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.ViewModels;

namespace ZalreRen.Models.QuestModels
{
    /// <summary>
    /// Satisfied by a talk event with one configured NPC, for the quest that owns this condition.
    /// Dialog, Desc and IsNeedEffect are carried and serialized but are not read by CheckCondition.
    /// </summary>
    public class ConditionTalkToNpc : QuestCondition
    {
        /// <summary>
        /// 对话目标
        /// </summary>
        public TargetNpcInfo TargetNpc;

        /// <summary>
        /// 对话
        /// </summary>
        public string Dialog;

        /// <summary>
        /// 描述
        /// </summary>
        public string Desc;

        /// <summary>
        /// 是否需要有效果
        /// </summary>
        public bool IsNeedEffect;

        /// <summary>
        /// Not reported in actual-value mode, so the 0 or 1 returned is added to the progress
        /// reached rather than replacing it.
        /// </summary>
        public override bool ActualValueMode => false;
        /// <summary>
        /// Subscribes to the NPC talk event alone; a new list is built each time the property is
        /// read.
        /// </summary>
        public override IEnumerable<string> EventKeys => new List<string> { CoreFunction.QuestNpcTalk };

        /// <summary>
        /// Returns 1 only when the event's Npc argument equals TargetNpc.Npc and its Quest argument
        /// equals questKey, both compared as exact, case-sensitive strings; every other talk
        /// returns 0. Example: Npc "npcA", Quest "q1" and TargetNpc.Npc "npcA" gives 1 when
        /// questKey is "q1". The same talk checked for questKey "q2" gives 0, so talking to the
        /// right NPC under another quest does not advance this one.
        /// </summary>
        public override int CheckCondition(PlayerDataCache playerDataCache, FunctionContext context, string questKey)
        {

            // Both arguments are turned into strings first, so the comparison works on their text
            // rather than on object identity.
            string npc = context.GetArgument("Npc").ToString();
            string quest = context.GetArgument("Quest").ToString();

            if (npc == null ||
                !npc.Equals(TargetNpc.Npc) ||
                !quest.Equals(questKey))
            {
                return 0;
            }

            return 1;
        }

        /// <summary>
        /// Looks up the Dialog key in DataStorage on every call, with no caching. The as cast
        /// yields null when the stored object is not a DialogBase.
        /// </summary>
        public DialogBase GetDialogObject()
        {
            return DataStorage.GetObject(Dialog, typeof(DialogBase)) as DialogBase;
        }

        /// <summary>
        /// Builds a fresh condition from named child nodes. TargetNpc is read through its own type
        /// info, and the other three fields are read as primitive values.
        /// </summary>
        public static object ReadConditionTalkToNpc(IDataReader reader)
        {
            ConditionTalkToNpc condition = new ConditionTalkToNpc();
            condition.TargetNpc = (TargetNpcInfo)CoreModelFormatter.TargetNpcInfoTypeInfo.Read(reader.Node("TargetNpc"));
            condition.Dialog = ObjectType.ReadString(reader.Node("Dialog"));
            condition.Desc = ObjectType.ReadString(reader.Node("Desc"));
            condition.IsNeedEffect = ObjectType.ReadBoolean(reader.Node("IsNeedEffect"));
            return condition;
        }

        /// <summary>
        /// Writes nothing for a null value; otherwise it emits the four fields under the node names
        /// that Read expects.
        /// </summary>
        public static void WriteConditionTalkToNpc(IDataWriter writer, object value)
        {
            ConditionTalkToNpc condition = (ConditionTalkToNpc)value;
            if (condition == null)
            {
                return;
            }

            CoreModelFormatter.TargetNpcInfoTypeInfo.Write(writer.Node("TargetNpc"), condition.TargetNpc);
            ObjectType.WriteString(writer.Node("Dialog"), condition.Dialog);
            ObjectType.WriteString(writer.Node("Desc"), condition.Desc);
            ObjectType.WriteBoolean(writer.Node("IsNeedEffect"), condition.IsNeedEffect);
        }

        /// <summary>
        /// For a null source, returns a new default condition when autoNew is set and null
        /// otherwise. A non-null target is filled in place and returned. TargetNpc is cloned with a
        /// null target, so the target's previous TargetNpc object is not reused. The strings are
        /// assigned directly, since strings are immutable.
        /// </summary>
        public static object CloneConditionTalkToNpc(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new ConditionTalkToNpc() : null;
            }

            ConditionTalkToNpc from = (ConditionTalkToNpc)source;
            ConditionTalkToNpc to = target != null ? (ConditionTalkToNpc)target : new ConditionTalkToNpc();
            to.TargetNpc = (TargetNpcInfo)CoreModelFormatter.TargetNpcInfoTypeInfo.Clone(from.TargetNpc, null, autoNew);
            to.Dialog = from.Dialog;
            to.Desc = from.Desc;
            to.IsNeedEffect = from.IsNeedEffect;
            return to;
        }

        /// <summary>
        /// Two nulls are equal, and a null never equals a non-null. Otherwise every field must
        /// match: TargetNpc through its type info's comparison, the strings by value with ==, and
        /// the flag directly.
        /// </summary>
        public static bool ObjectEqualsConditionTalkToNpc(object obj1, object obj2)
        {
            ConditionTalkToNpc left = (ConditionTalkToNpc)obj1;
            ConditionTalkToNpc right = (ConditionTalkToNpc)obj2;
            if (left == null && right == null)
            {
                return true;
            }
            if (left == null || right == null)
            {
                return false;
            }

            return CoreModelFormatter.TargetNpcInfoTypeInfo.ObjectEquals(left.TargetNpc, right.TargetNpc) &&
                left.Dialog == right.Dialog &&
                left.Desc == right.Desc &&
                left.IsNeedEffect == right.IsNeedEffect;
        }

        /// <summary>
        /// Hands each field to the exchanger under its node name and stores whatever comes back, so
        /// the exchanger can read or replace any field. A null object is left untouched.
        /// </summary>
        public static void ExchangeConditionTalkToNpc(object obj, IExchange ex)
        {
            ConditionTalkToNpc condition = (ConditionTalkToNpc)obj;
            if (condition == null)
            {
                return;
            }

            condition.TargetNpc = (TargetNpcInfo)ex.Exchange("TargetNpc", condition.TargetNpc);
            condition.Dialog = (string)ex.Exchange("Dialog", condition.Dialog);
            condition.Desc = (string)ex.Exchange("Desc", condition.Desc);
            condition.IsNeedEffect = (bool)ex.Exchange("IsNeedEffect", condition.IsNeedEffect);
        }
    }


    /// <summary>
    /// Measures whether the player already owns one talent, rather than what the triggering event
    /// carried.
    /// </summary>
    public class ConditionUnlockTalent : QuestCondition
    {
        /// <summary>
        /// 玩家获得的天赋项
        /// </summary>
        public string TargetTalent;

        /// <summary>
        /// 描述
        /// </summary>
        public string Desc;

        /// <summary>
        /// Unlike the talk condition, this one uses actual-value mode. That matches a
        /// CheckCondition that reports a state, owned or not, instead of a per-event increment.
        /// </summary>
        public override bool ActualValueMode => true;
        public override IEnumerable<string> EventKeys => new List<string> { CoreFunction.UnlockTalent };

        /// <summary>
        /// Ignores both the event context and questKey, and asks the player cache whether
        /// TargetTalent is held: 1 if so, 0 if not. Because it reads state, any talent unlock
        /// re-evaluates it. An unlock of some other talent still yields 1 once the target talent is
        /// owned.
        /// </summary>
        public override int CheckCondition(PlayerDataCache playerDataCache, FunctionContext context, string questKey)
        {
            return playerDataCache.ContainsTalent(TargetTalent) ? 1 : 0;
        }

        /// <summary>
        /// Resolves TargetTalent through DataStorage on each call. The as cast gives null when the
        /// stored object is not a TalentInfo.
        /// </summary>
        public TalentModels.TalentInfo GetTargetTalentObject()
        {
            return DataStorage.GetObject(TargetTalent, typeof(TalentModels.TalentInfo)) as TalentModels.TalentInfo;
        }

        /// <summary>
        /// Fills only TargetTalent and Desc, the two fields this condition carries.
        /// </summary>
        public static object ReadConditionUnlockTalent(IDataReader reader)
        {
            ConditionUnlockTalent condition = new ConditionUnlockTalent();
            condition.TargetTalent = ObjectType.ReadString(reader.Node("TargetTalent"));
            condition.Desc = ObjectType.ReadString(reader.Node("Desc"));
            return condition;
        }

        public static void WriteConditionUnlockTalent(IDataWriter writer, object value)
        {
            ConditionUnlockTalent condition = (ConditionUnlockTalent)value;
            if (condition == null)
            {
                return;
            }

            ObjectType.WriteString(writer.Node("TargetTalent"), condition.TargetTalent);
            ObjectType.WriteString(writer.Node("Desc"), condition.Desc);
        }

        /// <summary>
        /// Both fields are strings, so a plain assignment gives an independent copy. A non-null
        /// target is reused in place.
        /// </summary>
        public static object CloneConditionUnlockTalent(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new ConditionUnlockTalent() : null;
            }

            ConditionUnlockTalent from = (ConditionUnlockTalent)source;
            ConditionUnlockTalent to = target != null ? (ConditionUnlockTalent)target : new ConditionUnlockTalent();
            to.TargetTalent = from.TargetTalent;
            to.Desc = from.Desc;
            return to;
        }

        /// <summary>
        /// Null handling matches the other conditions; two non-null conditions are equal when both
        /// strings match by value.
        /// </summary>
        public static bool ObjectEqualsConditionUnlockTalent(object obj1, object obj2)
        {
            ConditionUnlockTalent left = (ConditionUnlockTalent)obj1;
            ConditionUnlockTalent right = (ConditionUnlockTalent)obj2;
            if (left == null && right == null)
            {
                return true;
            }
            if (left == null || right == null)
            {
                return false;
            }

            return left.TargetTalent == right.TargetTalent &&
                left.Desc == right.Desc;
        }

        /// <summary>
        /// Swaps both string fields through the exchanger under their node names.
        /// </summary>
        public static void ExchangeConditionUnlockTalent(object obj, IExchange ex)
        {
            ConditionUnlockTalent condition = (ConditionUnlockTalent)obj;
            if (condition == null)
            {
                return;
            }

            condition.TargetTalent = (string)ex.Exchange("TargetTalent", condition.TargetTalent);
            condition.Desc = (string)ex.Exchange("Desc", condition.Desc);
        }
    }
    
    /// <summary>
    /// Counts uses of one configured item. Unlike the other two conditions, it can return more than
    /// 1 for a single event.
    /// </summary>
    public class ConditionUseItem : QuestCondition
    {
        /// <summary>
        /// 玩家使用的物品
        /// </summary>
        public string TargetItem;

        /// <summary>
        /// 描述
        /// </summary>
        public string Desc;

        public override IEnumerable<string> EventKeys => new List<string> { CoreFunction.ItemUsed };

        /// <summary>
        /// Resolves the used item from the event's Item path and reads the event's Count. It
        /// returns that count when the used item's ExId equals the target item's ExId, and 0
        /// otherwise. Matching on ExId rather than on path means any item entry that shares the
        /// target's ExId also counts. Example: using 3 of a matching item returns 3. A count of 0,
        /// an Item path that resolves to nothing, or a different ExId returns 0.
        /// </summary>
        public override int CheckCondition(PlayerDataCache playerDataCache, FunctionContext context, string questKey)
        {
            string itemPath = context.GetArgument("Item").ToString();
            InventoryModels.InventoryItemInfo item = DataStorage.GetObject<InventoryModels.InventoryItemInfo>(itemPath);
            // Count is unboxed straight to int, so the event must supply it as a boxed int.
            int count = (int)context.GetArgument("Count");

            // The target item is looked up in DataStorage on every check. If it does not resolve,
            // the ?. operator passes null into Equals instead of throwing at that point.
            if (item == null ||
                count == 0 ||
                !item.ExId.Equals(GetTargetItemObject()?.ExId))
            {
                return 0;
            }

            return count;
        }

        /// <summary>
        /// The as cast yields null when TargetItem names something other than an InventoryItemInfo.
        /// </summary>
        public InventoryModels.InventoryItemInfo GetTargetItemObject()
        {
            return DataStorage.GetObject(TargetItem, typeof(InventoryModels.InventoryItemInfo)) as InventoryModels.InventoryItemInfo;
        }

        /// <summary>
        /// Reads the item key and description by node name into a new condition.
        /// </summary>
        public static object ReadConditionUseItem(IDataReader reader)
        {
            ConditionUseItem condition = new ConditionUseItem();
            condition.TargetItem = ObjectType.ReadString(reader.Node("TargetItem"));
            condition.Desc = ObjectType.ReadString(reader.Node("Desc"));
            return condition;
        }

        public static void WriteConditionUseItem(IDataWriter writer, object value)
        {
            ConditionUseItem condition = (ConditionUseItem)value;
            if (condition == null)
            {
                return;
            }

            ObjectType.WriteString(writer.Node("TargetItem"), condition.TargetItem);
            ObjectType.WriteString(writer.Node("Desc"), condition.Desc);
        }

        /// <summary>
        /// Copies both string fields; a null source yields a new instance or null depending on
        /// autoNew.
        /// </summary>
        public static object CloneConditionUseItem(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new ConditionUseItem() : null;
            }

            ConditionUseItem from = (ConditionUseItem)source;
            ConditionUseItem to = target != null ? (ConditionUseItem)target : new ConditionUseItem();
            to.TargetItem = from.TargetItem;
            to.Desc = from.Desc;
            return to;
        }

        /// <summary>
        /// Equal when both are null, or when both are non-null and TargetItem and Desc match by
        /// value.
        /// </summary>
        public static bool ObjectEqualsConditionUseItem(object obj1, object obj2)
        {
            ConditionUseItem left = (ConditionUseItem)obj1;
            ConditionUseItem right = (ConditionUseItem)obj2;
            if (left == null && right == null)
            {
                return true;
            }
            if (left == null || right == null)
            {
                return false;
            }

            return left.TargetItem == right.TargetItem &&
                left.Desc == right.Desc;
        }

        /// <summary>
        /// Round-trips both fields through the exchanger under the same names used for reading and
        /// writing.
        /// </summary>
        public static void ExchangeConditionUseItem(object obj, IExchange ex)
        {
            ConditionUseItem condition = (ConditionUseItem)obj;
            if (condition == null)
            {
                return;
            }

            condition.TargetItem = (string)ex.Exchange("TargetItem", condition.TargetItem);
            condition.Desc = (string)ex.Exchange("Desc", condition.Desc);
        }
    }
}
