/*
 * Defines quest condition types. Each one names a single event key and turns player state or the
 * event's arguments into an integer through CheckCondition. The key-value, carried-item and
 * completed-quest conditions read the player data cache, while the kill, move and sell conditions
 * read named arguments from the function context. Every class also has static Read, Write, Clone,
 * ObjectEquals and Exchange helpers that load, save, copy, compare and swap its fields under fixed
 * node names, so a new field is handled only where each of those five helpers names it. Id strings
 * such as TargetMap or TargetItem are resolved to config objects through DataStorage only when a
 * getter is called.
 */
using Melvitor.Rex;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.MapModels;
using ZalreRen.Models.QuestModels;
using ZalreRen.Models.ViewModels;

namespace ZalreRen.Models.QuestModels
{
	/// <summary>
	/// Met only when every listed key in the player's key-value data holds its expected value;
	/// CheckCondition yields 1 or 0, never a count.
	/// </summary>
	public class ConditionKeyValue : QuestCondition
	{
		/// <summary>
		/// Required key/value pairs; read, write, clone and compare all walk this list in order.
		/// </summary>
		public List<KeyValue> Value = new List<KeyValue>();

		public string Desc;
        /// <summary>
        /// Set to true here, as in the carried-item, move and completed-quest conditions; the kill
        /// and sold-item conditions don't override it.
        /// </summary>
        public override bool ActualValueMode => true;

        /// <summary>
        /// A new single-entry list is built on each get, so changing the returned list affects no
        /// other caller.
        /// </summary>
        public override IEnumerable<string> EventKeys
        {
			get
			{
				return new List<string>
				{
					CoreFunction.KeyValueUpdate,
				};
			}
		}

		/// <summary>
		/// The context and quest key are not used; the result depends only on the cache at call
		/// time. Example: Value = [(a,1),(b,2)] with stored a=1 and b=3 returns 0 at the second
		/// pair; with b=2 it returns 1.
		/// </summary>
		public override int CheckCondition(PlayerDataCache playerDataCache, Melvitor.FunctionContext context, string questKey)
		{
			for (int i = 0; i < Value.Count; i++)
			{
				var kv = Value[i];
				var data = playerDataCache.GetKeyData(kv.Key);
				if (kv.Value != data)
					return 0;
			}
			// Reached only after every pair matched; an empty Value list skips the loop and also
			// lands here, so it counts as met.
			return 1;
		}

		/// <summary>
		/// Builds a fresh condition: each "Value" child node is decoded by the KeyValue type info
		/// and appended, then Desc is read from its own node.
		/// </summary>
		public static object ReadConditionKeyValue(Melvitor.IDataReader reader)
		{
			var condition = new ConditionKeyValue();
			foreach (Melvitor.IDataReader node in reader.Nodes("Value"))
			{
				condition.Value.Add((KeyValue)CoreModelFormatter.KeyValueTypeInfo.Read(node));
			}
			condition.Desc = Melvitor.ObjectType.ReadString(reader.Node("Desc"));
			return condition;
		}

		/// <summary>
		/// Writes the same node names ReadConditionKeyValue reads; a null argument writes nothing
		/// at all.
		/// </summary>
		public static void WriteConditionKeyValue(Melvitor.IDataWriter writer, object value)
		{
			var condition = (ConditionKeyValue)value;
			if (condition == null)
				return;

			// A null list is written as an empty "Value" node set, so reading it back gives an
			// empty list rather than null.
			if (condition.Value != null)
			{
				// The item count is declared up front, one Item() is taken per entry, and Finish
				// closes the set.
				var items = writer.Nodes("Value", condition.Value.Count);
				foreach (var kv in condition.Value)
				{
					CoreModelFormatter.KeyValueTypeInfo.Write(items.Item(), kv);
				}
				items.Finish();
			}
			else
			{
				writer.Nodes("Value", 0).Finish();
			}
			Melvitor.ObjectType.WriteString(writer.Node("Desc"), condition.Desc);
		}

		/// <summary>
		/// Copies source into target, or into a new instance when target is null; with a null
		/// source, autoNew chooses between an empty condition and null.
		/// </summary>
		public static object CloneConditionKeyValue(object source, object target, bool autoNew)
		{
			if (source == null)
				return autoNew ? new ConditionKeyValue() : null;

			var from = (ConditionKeyValue)source;
			var to = target != null ? (ConditionKeyValue)target : new ConditionKeyValue();
			// Clearing first keeps the target's own list instance but drops entries it held
			// before, so the result holds exactly the source's pairs.
			to.Value.Clear();
			foreach (var kv in from.Value)
			{
				// Each pair goes through KeyValueTypeInfo.Clone with a null target and the same
				// autoNew flag instead of adding the source object itself.
				to.Value.Add((KeyValue)CoreModelFormatter.KeyValueTypeInfo.Clone(kv, null, autoNew));
			}
			to.Desc = from.Desc;
			return to;
		}

		/// <summary>
		/// Two nulls are equal and one null is unequal; otherwise the pairs must match in count and
		/// position, so the same pairs in another order compare unequal, and Desc must match too.
		/// </summary>
		public static bool ObjectEqualsConditionKeyValue(object obj1, object obj2)
		{
			var a = (ConditionKeyValue)obj1;
			var b = (ConditionKeyValue)obj2;
			if (a == null && b == null)
				return true;
			if (a == null || b == null)
				return false;
			if (a.Value.Count != b.Value.Count)
				return false;
			for (int i = 0; i < a.Value.Count; i++)
			{
				if (!CoreModelFormatter.KeyValueTypeInfo.ObjectEquals(a.Value[i], b.Value[i]))
					return false;
			}
			return a.Desc == b.Desc;
		}

		/// <summary>
		/// Replaces each field with what the exchange returns for its name, passing the current
		/// value in; a null condition is ignored.
		/// </summary>
		public static void ExchangeConditionKeyValue(object obj, Melvitor.IExchange ex)
		{
			var condition = (ConditionKeyValue)obj;
			if (condition == null)
				return;

			condition.Value = (List<KeyValue>)ex.Exchange("Value", condition.Value);
			condition.Desc = (string)ex.Exchange("Desc", condition.Desc);
		}
	}

	/// <summary>
	/// Counts kills matching the configured map and monster ids or races; CheckCondition returns
	/// the event's Count on a match and 0 otherwise.
	/// </summary>
	public class ConditionKillMonster : QuestCondition
	{
		/// <summary>
		/// Map id; null or empty means kills on any map count.
		/// </summary>
		public string TargetMap;

		/// <summary>
		/// Monster ids that count; an empty list matches no id.
		/// </summary>
		public List<string> TargetMonster = new List<string>();

		/// <summary>
		/// Monster races that count; checked before TargetMonster, and an empty list matches no
		/// race.
		/// </summary>
		public List<string> TargetMonsterRace = new List<string>();

		public string Desc;

        /// <summary>
        /// Stored, copied, compared and exchanged here, but CheckCondition does not read it.
        /// </summary>
        public bool IsNeedEffect;

        public override IEnumerable<string> EventKeys
        {
			get
			{
				return new List<string>
				{
					CoreFunction.KillMonster,
				};
			}
		}

		/// <summary>
		/// Reads MonsterId, Race and Count from the context. Example: TargetMap empty,
		/// TargetMonsterRace = [r1], event Race r1 and Count 3 gives 3 whatever the monster id;
		/// with TargetMap m1 and the player on m2 the result is 0 before either list is checked.
		/// </summary>
		public override int CheckCondition(PlayerDataCache playerDataCache, Melvitor.FunctionContext context, string questKey)
		{
			string targetId = context.GetArgument("MonsterId").ToString();
			string race = context.GetArgument("Race").ToString();
			int count = (int)context.GetArgument("Count");

			// The map test uses the player's current map from the cache, not an argument of the
			// event.
			if (!string.IsNullOrEmpty(TargetMap) && !TargetMap.Equals(playerDataCache.CurrentMapData.Map))
			{
				return 0;
			}
			// A race match returns at once, so a kill matching both lists is counted once, not
			// twice.
			if (TargetMonsterRace.Count > 0 && TargetMonsterRace.Contains(race))
			{
				return count;
			}
			if (TargetMonster.Count > 0 && TargetMonster.Contains(targetId))
			{
				return count;
			}
			// Neither list matched, which also covers both lists being empty.
			return 0;
		}

		/// <summary>
		/// Resolves TargetMap through DataStorage; the as cast gives null when the stored object is
		/// not a MapConfigInfo.
		/// </summary>
		public MapConfigInfo GetTargetMapObject()
		{
			return Melvitor.DataStorage.GetObject(TargetMap, typeof(MapConfigInfo)) as MapConfigInfo;
		}

		/// <summary>
		/// Node names match those WriteConditionKillMonster writes; list nodes are read as one
		/// string per child.
		/// </summary>
		public static object ReadConditionKillMonster(Melvitor.IDataReader reader)
		{
			var condition = new ConditionKillMonster();
			condition.TargetMap = Melvitor.ObjectType.ReadString(reader.Node("TargetMap"));
			foreach (Melvitor.IDataReader node in reader.Nodes("TargetMonster"))
			{
				condition.TargetMonster.Add(Melvitor.ObjectType.ReadString(node));
			}
			foreach (Melvitor.IDataReader node in reader.Nodes("TargetMonsterRace"))
			{
				condition.TargetMonsterRace.Add(Melvitor.ObjectType.ReadString(node));
			}
			condition.Desc = Melvitor.ObjectType.ReadString(reader.Node("Desc"));
			condition.IsNeedEffect = Melvitor.ObjectType.ReadBoolean(reader.Node("IsNeedEffect"));
			return condition;
		}

		/// <summary>
		/// Null lists are written as empty node sets, matching the non-null lists Read creates.
		/// </summary>
		public static void WriteConditionKillMonster(Melvitor.IDataWriter writer, object value)
		{
			var condition = (ConditionKillMonster)value;
			if (condition == null)
				return;

			Melvitor.ObjectType.WriteString(writer.Node("TargetMap"), condition.TargetMap);
			if (condition.TargetMonster != null)
			{
				var items = writer.Nodes("TargetMonster", condition.TargetMonster.Count);
				foreach (var monster in condition.TargetMonster)
				{
					Melvitor.ObjectType.WriteString(items.Item(), monster);
				}
				items.Finish();
			}
			else
			{
				writer.Nodes("TargetMonster", 0).Finish();
			}
			if (condition.TargetMonsterRace != null)
			{
				var items = writer.Nodes("TargetMonsterRace", condition.TargetMonsterRace.Count);
				foreach (var race in condition.TargetMonsterRace)
				{
					Melvitor.ObjectType.WriteString(items.Item(), race);
				}
				items.Finish();
			}
			else
			{
				writer.Nodes("TargetMonsterRace", 0).Finish();
			}
			Melvitor.ObjectType.WriteString(writer.Node("Desc"), condition.Desc);
			Melvitor.ObjectType.WriteBoolean(writer.Node("IsNeedEffect"), condition.IsNeedEffect);
		}

		/// <summary>
		/// Lists are cleared and refilled, so a reused target keeps its list objects but holds only
		/// the source's entries; the strings themselves are shared, being immutable.
		/// </summary>
		public static object CloneConditionKillMonster(object source, object target, bool autoNew)
		{
			if (source == null)
				return autoNew ? new ConditionKillMonster() : null;

			var from = (ConditionKillMonster)source;
			var to = target != null ? (ConditionKillMonster)target : new ConditionKillMonster();
			to.TargetMap = from.TargetMap;
			to.TargetMonster.Clear();
			foreach (var monster in from.TargetMonster)
			{
				to.TargetMonster.Add(monster);
			}
			to.TargetMonsterRace.Clear();
			foreach (var race in from.TargetMonsterRace)
			{
				to.TargetMonsterRace.Add(race);
			}
			to.Desc = from.Desc;
			to.IsNeedEffect = from.IsNeedEffect;
			return to;
		}

		/// <summary>
		/// Lists compare element by element in order, so [a, b] and [b, a] differ; every field,
		/// Desc and IsNeedEffect included, has to match.
		/// </summary>
		public static bool ObjectEqualsConditionKillMonster(object obj1, object obj2)
		{
			var a = (ConditionKillMonster)obj1;
			var b = (ConditionKillMonster)obj2;
			if (a == null && b == null)
				return true;
			if (a == null || b == null)
				return false;
			if (a.TargetMap != b.TargetMap)
				return false;
			if (a.TargetMonster.Count != b.TargetMonster.Count)
				return false;
			for (int i = 0; i < a.TargetMonster.Count; i++)
			{
				if (a.TargetMonster[i] != b.TargetMonster[i])
					return false;
			}
			if (a.TargetMonsterRace.Count != b.TargetMonsterRace.Count)
				return false;
			for (int i = 0; i < a.TargetMonsterRace.Count; i++)
			{
				if (a.TargetMonsterRace[i] != b.TargetMonsterRace[i])
					return false;
			}
			if (a.Desc != b.Desc)
				return false;
			return a.IsNeedEffect == b.IsNeedEffect;
		}

		/// <summary>
		/// Exchanges every serialized field under the same names used by Read and Write.
		/// </summary>
		public static void ExchangeConditionKillMonster(object obj, Melvitor.IExchange ex)
		{
			var condition = (ConditionKillMonster)obj;
			if (condition == null)
				return;

			condition.TargetMap = (string)ex.Exchange("TargetMap", condition.TargetMap);
			condition.TargetMonster = (List<string>)ex.Exchange("TargetMonster", condition.TargetMonster);
			condition.TargetMonsterRace = (List<string>)ex.Exchange("TargetMonsterRace", condition.TargetMonsterRace);
			condition.Desc = (string)ex.Exchange("Desc", condition.Desc);
			condition.IsNeedEffect = (bool)ex.Exchange("IsNeedEffect", condition.IsNeedEffect);
		}
	}

	/// <summary>
	/// Reports how many of TargetItem the player holds in the bag; the map, monster, race and
	/// DiaoluoReward fields are stored and resolvable but CheckCondition does not read them.
	/// </summary>
	public class ConditionMonsterReward : QuestCondition
	{
		public string TargetMap;

		public List<string> TargetMonster = new List<string>();

		public List<string> TargetMonsterRace = new List<string>();

		/// <summary>
		/// Id resolved as a RewardStrategyInfo by GetDiaoluoRewardObject.
		/// </summary>
		public string DiaoluoReward;

		/// <summary>
		/// Item id whose ExId selects the bag stacks counted by CheckCondition.
		/// </summary>
		public string TargetItem;

		public string Desc;

        public bool IsNeedEffect;

        public override IEnumerable<string> EventKeys
        {
			get
			{
				return new List<string>
				{
					CoreFunction.MonsterReward,
				};
			}
		}
        public override bool ActualValueMode => true;

        /// <summary>
        /// Ignores the event arguments and sums Count over every bag item sharing the target item's
        /// ExId. Example: stacks of 4 and 6 give 10; after 6 are removed the next check returns 4.
        /// </summary>
        public override int CheckCondition(PlayerDataCache playerDataCache, Melvitor.FunctionContext context, string questKey)
		{
			// The ?. operator means a TargetItem that doesn't resolve yields a null ExId here
			// rather than an exception.
			var items = playerDataCache.GetBag().GetInventoryItemsByExId(GetTargetItemObject()?.ExId);
			var totalCount = 0;
			for (int i = 0; i < items.Count; i++)
			{
				totalCount += items[i].Count;
			}

			return totalCount;
		}

		public MapConfigInfo GetTargetMapObject()
		{
			return Melvitor.DataStorage.GetObject(TargetMap, typeof(MapConfigInfo)) as MapConfigInfo;
		}

		/// <summary>
		/// Same lookup pattern as the other getters, typed as RewardStrategyInfo.
		/// </summary>
		public RewardStrategyInfo GetDiaoluoRewardObject()
		{
			return Melvitor.DataStorage.GetObject(DiaoluoReward, typeof(RewardStrategyInfo)) as RewardStrategyInfo;
		}

		public InventoryItemInfo GetTargetItemObject()
		{
			return Melvitor.DataStorage.GetObject(TargetItem, typeof(InventoryItemInfo)) as InventoryItemInfo;
		}

		/// <summary>
		/// Reads every field, lists included, from the nodes WriteConditionMonsterReward emits.
		/// </summary>
		public static object ReadConditionMonsterReward(Melvitor.IDataReader reader)
		{
			var condition = new ConditionMonsterReward();
			condition.TargetMap = Melvitor.ObjectType.ReadString(reader.Node("TargetMap"));
			foreach (Melvitor.IDataReader node in reader.Nodes("TargetMonster"))
			{
				condition.TargetMonster.Add(Melvitor.ObjectType.ReadString(node));
			}
			foreach (Melvitor.IDataReader node in reader.Nodes("TargetMonsterRace"))
			{
				condition.TargetMonsterRace.Add(Melvitor.ObjectType.ReadString(node));
			}
			condition.DiaoluoReward = Melvitor.ObjectType.ReadString(reader.Node("DiaoluoReward"));
			condition.TargetItem = Melvitor.ObjectType.ReadString(reader.Node("TargetItem"));
			condition.Desc = Melvitor.ObjectType.ReadString(reader.Node("Desc"));
			condition.IsNeedEffect = Melvitor.ObjectType.ReadBoolean(reader.Node("IsNeedEffect"));
			return condition;
		}

		/// <summary>
		/// Null lists become empty node sets, the rest are written as single string or bool nodes.
		/// </summary>
		public static void WriteConditionMonsterReward(Melvitor.IDataWriter writer, object value)
		{
			var condition = (ConditionMonsterReward)value;
			if (condition == null)
				return;

			Melvitor.ObjectType.WriteString(writer.Node("TargetMap"), condition.TargetMap);
			if (condition.TargetMonster != null)
			{
				var items = writer.Nodes("TargetMonster", condition.TargetMonster.Count);
				foreach (var monster in condition.TargetMonster)
				{
					Melvitor.ObjectType.WriteString(items.Item(), monster);
				}
				items.Finish();
			}
			else
			{
				writer.Nodes("TargetMonster", 0).Finish();
			}
			if (condition.TargetMonsterRace != null)
			{
				var items = writer.Nodes("TargetMonsterRace", condition.TargetMonsterRace.Count);
				foreach (var race in condition.TargetMonsterRace)
				{
					Melvitor.ObjectType.WriteString(items.Item(), race);
				}
				items.Finish();
			}
			else
			{
				writer.Nodes("TargetMonsterRace", 0).Finish();
			}
			Melvitor.ObjectType.WriteString(writer.Node("DiaoluoReward"), condition.DiaoluoReward);
			Melvitor.ObjectType.WriteString(writer.Node("TargetItem"), condition.TargetItem);
			Melvitor.ObjectType.WriteString(writer.Node("Desc"), condition.Desc);
			Melvitor.ObjectType.WriteBoolean(writer.Node("IsNeedEffect"), condition.IsNeedEffect);
		}

		/// <summary>
		/// Copies all seven fields; the two lists are refilled into the target's own instances.
		/// </summary>
		public static object CloneConditionMonsterReward(object source, object target, bool autoNew)
		{
			if (source == null)
				return autoNew ? new ConditionMonsterReward() : null;

			var from = (ConditionMonsterReward)source;
			var to = target != null ? (ConditionMonsterReward)target : new ConditionMonsterReward();
			to.TargetMap = from.TargetMap;
			to.TargetMonster.Clear();
			foreach (var monster in from.TargetMonster)
			{
				to.TargetMonster.Add(monster);
			}
			to.TargetMonsterRace.Clear();
			foreach (var race in from.TargetMonsterRace)
			{
				to.TargetMonsterRace.Add(race);
			}
			to.DiaoluoReward = from.DiaoluoReward;
			to.TargetItem = from.TargetItem;
			to.Desc = from.Desc;
			to.IsNeedEffect = from.IsNeedEffect;
			return to;
		}

		/// <summary>
		/// Order-sensitive list comparison first, then each remaining string field and
		/// IsNeedEffect.
		/// </summary>
		public static bool ObjectEqualsConditionMonsterReward(object obj1, object obj2)
		{
			var a = (ConditionMonsterReward)obj1;
			var b = (ConditionMonsterReward)obj2;
			if (a == null && b == null)
				return true;
			if (a == null || b == null)
				return false;
			if (a.TargetMap != b.TargetMap)
				return false;
			if (a.TargetMonster.Count != b.TargetMonster.Count)
				return false;
			for (int i = 0; i < a.TargetMonster.Count; i++)
			{
				if (a.TargetMonster[i] != b.TargetMonster[i])
					return false;
			}
			if (a.TargetMonsterRace.Count != b.TargetMonsterRace.Count)
				return false;
			for (int i = 0; i < a.TargetMonsterRace.Count; i++)
			{
				if (a.TargetMonsterRace[i] != b.TargetMonsterRace[i])
					return false;
			}
			if (a.DiaoluoReward != b.DiaoluoReward)
				return false;
			if (a.TargetItem != b.TargetItem)
				return false;
			if (a.Desc != b.Desc)
				return false;
			return a.IsNeedEffect == b.IsNeedEffect;
		}

		/// <summary>
		/// Exchanges all seven fields under their serialized names.
		/// </summary>
		public static void ExchangeConditionMonsterReward(object obj, Melvitor.IExchange ex)
		{
			var condition = (ConditionMonsterReward)obj;
			if (condition == null)
				return;

			condition.TargetMap = (string)ex.Exchange("TargetMap", condition.TargetMap);
			condition.TargetMonster = (List<string>)ex.Exchange("TargetMonster", condition.TargetMonster);
			condition.TargetMonsterRace = (List<string>)ex.Exchange("TargetMonsterRace", condition.TargetMonsterRace);
			condition.DiaoluoReward = (string)ex.Exchange("DiaoluoReward", condition.DiaoluoReward);
			condition.TargetItem = (string)ex.Exchange("TargetItem", condition.TargetItem);
			condition.Desc = (string)ex.Exchange("Desc", condition.Desc);
			condition.IsNeedEffect = (bool)ex.Exchange("IsNeedEffect", condition.IsNeedEffect);
		}
	}

    /// <summary>
    /// Met when the position named in the move event equals TargetPos; returns 1 or 0.
    /// </summary>
    public class ConditionMoveTo : QuestCondition
	{
		public string TargetMap;
		/// <summary>
		/// Compared with string.Equals, which is ordinal and case-sensitive, against the event's
		/// Pos argument.
		/// </summary>
		public string TargetPos;
		/// <summary>
		/// Id resolved as a DialogBase by GetDialogObject; CheckCondition does not read it.
		/// </summary>
		public string Dialog;

		public string Desc;

        public bool IsNeedEffect;
        public override bool ActualValueMode => true;

        public override IEnumerable<string> EventKeys
        {
			get
			{
				return new List<string>
				{
					CoreFunction.CharacterQuestMoved,
				};
			}
		}

		/// <summary>
		/// Only the Pos argument is checked; TargetMap is not, so the same position string on
		/// another map also gives 1. Example: TargetPos p1 with Pos p1 gives 1, with Pos p2 gives
		/// 0.
		/// </summary>
		public override int CheckCondition(PlayerDataCache playerDataCache, Melvitor.FunctionContext context, string questKey)
		{
			string pos = context.GetArgument("Pos").ToString();
			if (pos == null || !pos.Equals(TargetPos))
			{
				return 0;
			}

			return 1;
		}

		public MapConfigInfo GetTargetMapObject()
		{
			return Melvitor.DataStorage.GetObject(TargetMap, typeof(MapConfigInfo)) as MapConfigInfo;
		}

		public DialogBase GetDialogObject()
		{
			return Melvitor.DataStorage.GetObject(Dialog, typeof(DialogBase)) as DialogBase;
		}

		/// <summary>
		/// Reads the four strings and the bool from their named nodes; this type has no lists.
		/// </summary>
		public static object ReadConditionMoveTo(Melvitor.IDataReader reader)
		{
			var condition = new ConditionMoveTo();
			condition.TargetMap = Melvitor.ObjectType.ReadString(reader.Node("TargetMap"));
			condition.TargetPos = Melvitor.ObjectType.ReadString(reader.Node("TargetPos"));
			condition.Dialog = Melvitor.ObjectType.ReadString(reader.Node("Dialog"));
			condition.Desc = Melvitor.ObjectType.ReadString(reader.Node("Desc"));
			condition.IsNeedEffect = Melvitor.ObjectType.ReadBoolean(reader.Node("IsNeedEffect"));
			return condition;
		}

		public static void WriteConditionMoveTo(Melvitor.IDataWriter writer, object value)
		{
			var condition = (ConditionMoveTo)value;
			if (condition == null)
				return;

			Melvitor.ObjectType.WriteString(writer.Node("TargetMap"), condition.TargetMap);
			Melvitor.ObjectType.WriteString(writer.Node("TargetPos"), condition.TargetPos);
			Melvitor.ObjectType.WriteString(writer.Node("Dialog"), condition.Dialog);
			Melvitor.ObjectType.WriteString(writer.Node("Desc"), condition.Desc);
			Melvitor.ObjectType.WriteBoolean(writer.Node("IsNeedEffect"), condition.IsNeedEffect);
		}

		/// <summary>
		/// All fields are strings or a bool, so the field-by-field copy is the whole clone.
		/// </summary>
		public static object CloneConditionMoveTo(object source, object target, bool autoNew)
		{
			if (source == null)
				return autoNew ? new ConditionMoveTo() : null;

			var from = (ConditionMoveTo)source;
			var to = target != null ? (ConditionMoveTo)target : new ConditionMoveTo();
			to.TargetMap = from.TargetMap;
			to.TargetPos = from.TargetPos;
			to.Dialog = from.Dialog;
			to.Desc = from.Desc;
			to.IsNeedEffect = from.IsNeedEffect;
			return to;
		}

		/// <summary>
		/// Equal when all five fields match, with nulls handled like the other condition types.
		/// </summary>
		public static bool ObjectEqualsConditionMoveTo(object obj1, object obj2)
		{
			var a = (ConditionMoveTo)obj1;
			var b = (ConditionMoveTo)obj2;
			if (a == null && b == null)
				return true;
			if (a == null || b == null)
				return false;
			if (a.TargetMap != b.TargetMap)
				return false;
			if (a.TargetPos != b.TargetPos)
				return false;
			if (a.Dialog != b.Dialog)
				return false;
			if (a.Desc != b.Desc)
				return false;
			return a.IsNeedEffect == b.IsNeedEffect;
		}

		public static void ExchangeConditionMoveTo(object obj, Melvitor.IExchange ex)
		{
			var condition = (ConditionMoveTo)obj;
			if (condition == null)
				return;

			condition.TargetMap = (string)ex.Exchange("TargetMap", condition.TargetMap);
			condition.TargetPos = (string)ex.Exchange("TargetPos", condition.TargetPos);
			condition.Dialog = (string)ex.Exchange("Dialog", condition.Dialog);
			condition.Desc = (string)ex.Exchange("Desc", condition.Desc);
			condition.IsNeedEffect = (bool)ex.Exchange("IsNeedEffect", condition.IsNeedEffect);
		}
    }

    /// <summary>
    /// Met once the player has a quest record for Quest whose reward has been taken.
    /// </summary>
    public class ConditionQuestComplete : QuestCondition
	{
		public string Quest;
		public string Desc;

        public override bool ActualValueMode => true;

        public override IEnumerable<string> EventKeys
        {
			get
			{
				return new List<string>
				{
					CoreFunction.QuestFinish,
				};
			}
		}

		public override int CheckCondition(PlayerDataCache playerDataCache, Melvitor.FunctionContext context, string questKey)
		{
			// Find returns the first match or null; a record for Quest with IsGetReward false
			// doesn't count, so finishing without claiming still gives 0, and null records are
			// skipped.
			var targetData = playerDataCache.Data.Quests.Find(o => o != null && o.Quest.Equals(Quest) && o.IsGetReward);
			if (targetData == null)
			{
				return 0;
			}

			return 1;
		}

		/// <summary>
		/// Resolves Quest as a QuestInfo; the as cast yields null for any other stored type.
		/// </summary>
		public QuestInfo GetQuestObject()
		{
			return Melvitor.DataStorage.GetObject(Quest, typeof(QuestInfo)) as QuestInfo;
		}

		/// <summary>
		/// Only Quest and Desc are stored for this condition.
		/// </summary>
		public static object ReadConditionQuestComplete(Melvitor.IDataReader reader)
		{
			var condition = new ConditionQuestComplete();
			condition.Quest = Melvitor.ObjectType.ReadString(reader.Node("Quest"));
			condition.Desc = Melvitor.ObjectType.ReadString(reader.Node("Desc"));
			return condition;
		}

		public static void WriteConditionQuestComplete(Melvitor.IDataWriter writer, object value)
		{
			var condition = (ConditionQuestComplete)value;
			if (condition == null)
				return;

			Melvitor.ObjectType.WriteString(writer.Node("Quest"), condition.Quest);
			Melvitor.ObjectType.WriteString(writer.Node("Desc"), condition.Desc);
		}

		public static object CloneConditionQuestComplete(object source, object target, bool autoNew)
		{
			if (source == null)
				return autoNew ? new ConditionQuestComplete() : null;

			var from = (ConditionQuestComplete)source;
			var to = target != null ? (ConditionQuestComplete)target : new ConditionQuestComplete();
			to.Quest = from.Quest;
			to.Desc = from.Desc;
			return to;
		}

		/// <summary>
		/// Equal when Quest and Desc both match, using ordinal string equality.
		/// </summary>
		public static bool ObjectEqualsConditionQuestComplete(object obj1, object obj2)
		{
			var a = (ConditionQuestComplete)obj1;
			var b = (ConditionQuestComplete)obj2;
			if (a == null && b == null)
				return true;
			if (a == null || b == null)
				return false;
			if (a.Quest != b.Quest)
				return false;
			return a.Desc == b.Desc;
		}

		public static void ExchangeConditionQuestComplete(object obj, Melvitor.IExchange ex)
		{
			var condition = (ConditionQuestComplete)obj;
			if (condition == null)
				return;

			condition.Quest = (string)ex.Exchange("Quest", condition.Quest);
			condition.Desc = (string)ex.Exchange("Desc", condition.Desc);
		}
	}
	/// <summary>
	/// Counts units of TargetItem sold, taking the amount from the event's Count argument.
	/// </summary>
	public class ConditionSoldItem : QuestCondition
	{
		public string TargetItem;
		public string Desc;

		public override IEnumerable<string> EventKeys
		{
			get
			{
				return new List<string>
				{
					CoreFunction.ItemSold,
				};
			}
		}

		/// <summary>
		/// Example: TargetItem i1 with event Item i1 and Count 5 gives 5; Item i2, or Count 0 for
		/// i1, gives 0.
		/// </summary>
		public override int CheckCondition(PlayerDataCache playerDataCache, Melvitor.FunctionContext context, string questKey)
		{
			var item = context.GetArgument("Item").ToString();
			int count = (int)context.GetArgument("Count");
			if (item == null ||count==0|| !item.Equals(TargetItem))
			{
				return 0;
			}

			return count;
		}

		/// <summary>
		/// Resolves TargetItem as an InventoryItemInfo, null when the stored object is another
		/// type.
		/// </summary>
		public InventoryItemInfo GetTargetItemObject()
		{
			return Melvitor.DataStorage.GetObject(TargetItem, typeof(InventoryItemInfo)) as InventoryItemInfo;
		}

		/// <summary>
		/// Reads TargetItem and Desc from the nodes WriteConditionSoldItem writes.
		/// </summary>
		public static object ReadConditionSoldItem(Melvitor.IDataReader reader)
		{
			var condition = new ConditionSoldItem();
			condition.TargetItem = Melvitor.ObjectType.ReadString(reader.Node("TargetItem"));
			condition.Desc = Melvitor.ObjectType.ReadString(reader.Node("Desc"));
			return condition;
		}

		public static void WriteConditionSoldItem(Melvitor.IDataWriter writer, object value)
		{
			var condition = (ConditionSoldItem)value;
			if (condition == null)
				return;

			Melvitor.ObjectType.WriteString(writer.Node("TargetItem"), condition.TargetItem);
			Melvitor.ObjectType.WriteString(writer.Node("Desc"), condition.Desc);
		}

		/// <summary>
		/// Both fields are strings, so assigning them is the whole copy.
		/// </summary>
		public static object CloneConditionSoldItem(object source, object target, bool autoNew)
		{
			if (source == null)
				return autoNew ? new ConditionSoldItem() : null;

			var from = (ConditionSoldItem)source;
			var to = target != null ? (ConditionSoldItem)target : new ConditionSoldItem();
			to.TargetItem = from.TargetItem;
			to.Desc = from.Desc;
			return to;
		}

		/// <summary>
		/// Equal when TargetItem and Desc match; nulls handled like the other condition types.
		/// </summary>
		public static bool ObjectEqualsConditionSoldItem(object obj1, object obj2)
		{
			var a = (ConditionSoldItem)obj1;
			var b = (ConditionSoldItem)obj2;
			if (a == null && b == null)
				return true;
			if (a == null || b == null)
				return false;
			if (a.TargetItem != b.TargetItem)
				return false;
			return a.Desc == b.Desc;
		}

		/// <summary>
		/// Exchanges both fields under their serialized names.
		/// </summary>
		public static void ExchangeConditionSoldItem(object obj, Melvitor.IExchange ex)
		{
			var condition = (ConditionSoldItem)obj;
			if (condition == null)
				return;

			condition.TargetItem = (string)ex.Exchange("TargetItem", condition.TargetItem);
			condition.Desc = (string)ex.Exchange("Desc", condition.Desc);
		}
	}
}
