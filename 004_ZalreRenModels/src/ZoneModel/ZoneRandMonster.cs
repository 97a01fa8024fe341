/*
 * Holds a zone's random-monster record, whose string fields are ids looked up through DataStorage,
 * plus a set of dialog node types whose Next field links each node to the node that follows. Every
 * type has the same five static routines, each taking plain objects. Read builds a new instance
 * from IDataReader nodes named after its fields, and Write emits those same node names. Clone
 * copies into a given or a new target, ObjectEquals compares field by field, and Exchange passes
 * each field through an IExchange by name. Nested DialogInfo and DialogSwitch2 values use
 * ViewModelFormatter's type infos, while Next uses ObjectType's object routines with no fixed
 * type.
 */
using Melvitor;
using System;
using System.Collections.Generic;
using ZalreRen.Models;
using ZalreRen.Models.CityModel;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.MonsterModel;

namespace ZalreRen.Models.ZoneModel
{
    /// <summary>
    /// 随机怪物服务器信息
    /// </summary>
    public class ZoneRandMonsterInfo
    {
        /// <summary>
        /// Id
        /// </summary>
        public string Id;

        /// <summary>
        /// 随机组Id
        /// </summary>
        public string GroupId;

        /// <summary>
        /// 怪物位置0
        /// </summary>
        public string Monster0;

        /// <summary>
        /// 怪物位置1
        /// </summary>
        public string Monster1;

        /// <summary>
        /// 怪物位置2
        /// </summary>
        public string Monster2;

        /// <summary>
        /// 怪物位置3
        /// </summary>
        public string Monster3;

        /// <summary>
        /// 怪物位置4
        /// </summary>
        public string Monster4;

        /// <summary>
        /// 奖励1
        /// </summary>
        public string Reward1;

        /// <summary>
        /// 奖励2
        /// </summary>
        public string Reward2;

        /// <summary>
        /// 奖励3
        /// </summary>
        public string Reward3;

        /// <summary>
        /// 奖励4
        /// </summary>
        public string Reward4;

        /// <summary>
        /// 奖励5
        /// </summary>
        public string Reward5;

        /// <summary>
        /// 队列Id
        /// </summary>
        public string LineupId;

        /// <summary>
        /// Cached result of GetZoneMonsters. It is null until the first call, and no member shown
        /// resets it, so later edits to Monster0 to Monster4 do not change it.
        /// CloneZoneRandMonsterInfo does not copy it either.
        /// </summary>
        private List<ZoneMonsterInfo> _monsterInfos;

        /// <summary>
        /// On the first call, builds one ZoneMonsterInfo for each non-empty monster slot. Every
        /// later call returns that same list, so a caller that adds to or removes from the result
        /// changes what all other callers see.
        /// </summary>
        public List<ZoneMonsterInfo> GetZoneMonsters()
        {
            if (_monsterInfos == null)
            {
                _monsterInfos = new List<ZoneMonsterInfo>();

                // Slots map to positions out of field order: Monster0 to 4, Monster1 to 2,
                // Monster2 to 1, Monster3 to 3 and Monster4 to 5. The list keeps field order, not
                // position order; with only Monster0 = "a" and Monster2 = "b" set, the result is
                // [a at 4, b at 1]. Null and empty ids are both skipped, so a record with no
                // monsters yields an empty list rather than null.
                if (!string.IsNullOrEmpty(Monster0))
                    _monsterInfos.Add(new ZoneMonsterInfo
                        { monster = Monster0, pos = 4 });

                if (!string.IsNullOrEmpty(Monster1))
                    _monsterInfos.Add(new ZoneMonsterInfo
                        { monster = Monster1, pos = 2 });

                if (!string.IsNullOrEmpty(Monster2))
                    _monsterInfos.Add(new ZoneMonsterInfo
                        { monster = Monster2, pos = 1 });
                
                if (!string.IsNullOrEmpty(Monster3))
                    _monsterInfos.Add(new ZoneMonsterInfo
                        { monster = Monster3, pos = 3 });
                
                // The last slot is checked like the others, so a gap in the middle, such as an
                // empty Monster1, just drops that position from the list.
                if (!string.IsNullOrEmpty(Monster4))
                    _monsterInfos.Add(new ZoneMonsterInfo
                        { monster = Monster4, pos = 5 });
            }
            return _monsterInfos;
        }

        /// <summary>
        /// Cached result of GetRewardIdList, built once like _monsterInfos and likewise not
        /// refreshed when Reward1 to Reward5 change.
        /// </summary>
        private List<RewardStrategyInfo> rewardList;


        /// <summary>
        /// Unlike the monster list, which holds raw ids, this list holds resolved reward objects.
        /// Reward slots are numbered from 1, while monster slots are numbered from 0.
        /// </summary>
        public List<RewardStrategyInfo> GetRewardIdList()
        {
            if (rewardList == null)
            {
                rewardList = new List<RewardStrategyInfo>();
                // Each non-empty slot, in order Reward1 to Reward5, is resolved through its own
                // GetRewardNObject lookup and then passed through
                // ObjectType.Clone<RewardStrategyInfo> before it is added. If an id is set but its
                // stored object is not a RewardStrategyInfo, the as cast hands null to Clone.
                if (!string.IsNullOrEmpty(Reward1))
                    rewardList.Add(ObjectType.Clone<RewardStrategyInfo>(GetReward1Object()));
                if (!string.IsNullOrEmpty(Reward2))
                    rewardList.Add(ObjectType.Clone<RewardStrategyInfo>(GetReward2Object()));
                if (!string.IsNullOrEmpty(Reward3))
                    rewardList.Add(ObjectType.Clone<RewardStrategyInfo>(GetReward3Object()));
                if (!string.IsNullOrEmpty(Reward4))
                    rewardList.Add(ObjectType.Clone<RewardStrategyInfo>(GetReward4Object()));
                if (!string.IsNullOrEmpty(Reward5))
                    rewardList.Add(ObjectType.Clone<RewardStrategyInfo>(GetReward5Object()));
            }
            return rewardList;
        }
        /// <summary>
        /// Resolves the Monster0 id through DataStorage; the as cast returns null when the stored
        /// object is not a MonsterInfo. The four getters that follow do the same for slots 1 to 4,
        /// and none of them caches its result.
        /// </summary>
        public MonsterInfo GetMonster0Object()
        {
            return DataStorage.GetObject(Monster0, typeof(MonsterInfo)) as MonsterInfo;
        }
        public MonsterInfo GetMonster1Object()
        {
            return DataStorage.GetObject(Monster1, typeof(MonsterInfo)) as MonsterInfo;
        }
        public MonsterInfo GetMonster2Object()
        {
            return DataStorage.GetObject(Monster2, typeof(MonsterInfo)) as MonsterInfo;
        }
        public MonsterInfo GetMonster3Object()
        {
            return DataStorage.GetObject(Monster3, typeof(MonsterInfo)) as MonsterInfo;
        }
        public MonsterInfo GetMonster4Object()
        {
            return DataStorage.GetObject(Monster4, typeof(MonsterInfo)) as MonsterInfo;
        }

        /// <summary>
        /// Reward lookups mirror the monster ones but are typed as RewardStrategyInfo.
        /// GetRewardIdList calls them for each non-empty slot.
        /// </summary>
        public RewardStrategyInfo GetReward1Object()
        {
            return DataStorage.GetObject(Reward1, typeof(RewardStrategyInfo)) as RewardStrategyInfo;
        }
        public RewardStrategyInfo GetReward2Object()
        {
            return DataStorage.GetObject(Reward2, typeof(RewardStrategyInfo)) as RewardStrategyInfo;
        }
        public RewardStrategyInfo GetReward3Object()
        {
            return DataStorage.GetObject(Reward3, typeof(RewardStrategyInfo)) as RewardStrategyInfo;
        }
        public RewardStrategyInfo GetReward4Object()
        {
            return DataStorage.GetObject(Reward4, typeof(RewardStrategyInfo)) as RewardStrategyInfo;
        }
        public RewardStrategyInfo GetReward5Object()
        {
            return DataStorage.GetObject(Reward5, typeof(RewardStrategyInfo)) as RewardStrategyInfo;
        }

        /// <summary>
        /// Resolves LineupId as a LineupInfo; the as cast turns a stored object of another type
        /// into null.
        /// </summary>
        public LineupInfo GetLineupIdObject()
        {
            return DataStorage.GetObject(LineupId, typeof(LineupInfo)) as LineupInfo;
        }

        /// <summary>
        /// Builds a new record with every field read as a string from the node of the same name,
        /// leaving both caches null. The lists are therefore built from these values on first use.
        /// The node names must match those in WriteZoneRandMonsterInfo for a write followed by a
        /// read to round-trip.
        /// </summary>
        public static object ReadZoneRandMonsterInfo(IDataReader reader)
        {
            var info = new ZoneRandMonsterInfo();
            info.Id = ObjectType.ReadString(reader.Node("Id"));
            info.GroupId = ObjectType.ReadString(reader.Node("GroupId"));
            info.Monster0 = ObjectType.ReadString(reader.Node("Monster0"));
            info.Monster1 = ObjectType.ReadString(reader.Node("Monster1"));
            info.Monster2 = ObjectType.ReadString(reader.Node("Monster2"));
            info.Monster3 = ObjectType.ReadString(reader.Node("Monster3"));
            info.Monster4 = ObjectType.ReadString(reader.Node("Monster4"));
            info.Reward1 = ObjectType.ReadString(reader.Node("Reward1"));
            info.Reward2 = ObjectType.ReadString(reader.Node("Reward2"));
            info.Reward3 = ObjectType.ReadString(reader.Node("Reward3"));
            info.Reward4 = ObjectType.ReadString(reader.Node("Reward4"));
            info.Reward5 = ObjectType.ReadString(reader.Node("Reward5"));
            info.LineupId = ObjectType.ReadString(reader.Node("LineupId"));
            return info;
        }

        /// <summary>
        /// Writes the thirteen id fields under the same node names that Read expects. The cached
        /// lists are not written, because the getters rebuild them from the ids.
        /// </summary>
        public static void WriteZoneRandMonsterInfo(IDataWriter writer, object value)
        {
            var info = (ZoneRandMonsterInfo)value;
            // A null value writes nothing at all, not even empty nodes. A non-null value of
            // another type has already thrown InvalidCastException at the cast above.
            if (info == null)
                return;

            ObjectType.WriteString(writer.Node("Id"), info.Id);
            ObjectType.WriteString(writer.Node("GroupId"), info.GroupId);
            ObjectType.WriteString(writer.Node("Monster0"), info.Monster0);
            ObjectType.WriteString(writer.Node("Monster1"), info.Monster1);
            ObjectType.WriteString(writer.Node("Monster2"), info.Monster2);
            ObjectType.WriteString(writer.Node("Monster3"), info.Monster3);
            ObjectType.WriteString(writer.Node("Monster4"), info.Monster4);
            ObjectType.WriteString(writer.Node("Reward1"), info.Reward1);
            ObjectType.WriteString(writer.Node("Reward2"), info.Reward2);
            ObjectType.WriteString(writer.Node("Reward3"), info.Reward3);
            ObjectType.WriteString(writer.Node("Reward4"), info.Reward4);
            ObjectType.WriteString(writer.Node("Reward5"), info.Reward5);
            ObjectType.WriteString(writer.Node("LineupId"), info.LineupId);
        }

        /// <summary>
        /// Copies every id field from source into target, creating a new record when target is
        /// null. The cached lists are not copied, so a new target builds its own on first use,
        /// while a reused target keeps any lists it had already cached.
        /// </summary>
        public static object CloneZoneRandMonsterInfo(object source, object target, bool autoNew)
        {
            // With no source, autoNew decides between returning an empty record and returning
            // null; target is ignored in this case.
            if (source == null)
                return autoNew ? new ZoneRandMonsterInfo() : null;

            var from = (ZoneRandMonsterInfo)source;
            var to = (ZoneRandMonsterInfo)target ?? new ZoneRandMonsterInfo();
            // Strings are immutable, so plain assignment is enough to make the two records
            // independent for these fields.
            to.Id = from.Id;
            to.GroupId = from.GroupId;
            to.Monster0 = from.Monster0;
            to.Monster1 = from.Monster1;
            to.Monster2 = from.Monster2;
            to.Monster3 = from.Monster3;
            to.Monster4 = from.Monster4;
            to.Reward1 = from.Reward1;
            to.Reward2 = from.Reward2;
            to.Reward3 = from.Reward3;
            to.Reward4 = from.Reward4;
            to.Reward5 = from.Reward5;
            to.LineupId = from.LineupId;
            return to;
        }

        /// <summary>
        /// Two nulls compare equal and exactly one null compares unequal. Otherwise all thirteen id
        /// fields must match by string value; the cached lists play no part.
        /// </summary>
        public static bool ObjectEqualsZoneRandMonsterInfo(object obj1, object obj2)
        {
            var left = (ZoneRandMonsterInfo)obj1;
            var right = (ZoneRandMonsterInfo)obj2;
            if (left == null || right == null)
                return left == right;

            return left.Id == right.Id
                && left.GroupId == right.GroupId
                && left.Monster0 == right.Monster0
                && left.Monster1 == right.Monster1
                && left.Monster2 == right.Monster2
                && left.Monster3 == right.Monster3
                && left.Monster4 == right.Monster4
                && left.Reward1 == right.Reward1
                && left.Reward2 == right.Reward2
                && left.Reward3 == right.Reward3
                && left.Reward4 == right.Reward4
                && left.Reward5 == right.Reward5
                && left.LineupId == right.LineupId;
        }

        /// <summary>
        /// Replaces each field with whatever ex.Exchange returns for that name and current value,
        /// in the same field order as Read and Write, and skips a null record.
        /// </summary>
        public static void ExchangeZoneRandMonsterInfo(object obj, IExchange ex)
        {
            var info = (ZoneRandMonsterInfo)obj;
            if (info == null)
                return;

            // Each result is cast to string, so a returned value that is neither a string nor null
            // throws InvalidCastException.
            info.Id = (string)ex.Exchange("Id", info.Id);
            info.GroupId = (string)ex.Exchange("GroupId", info.GroupId);
            info.Monster0 = (string)ex.Exchange("Monster0", info.Monster0);
            info.Monster1 = (string)ex.Exchange("Monster1", info.Monster1);
            info.Monster2 = (string)ex.Exchange("Monster2", info.Monster2);
            info.Monster3 = (string)ex.Exchange("Monster3", info.Monster3);
            info.Monster4 = (string)ex.Exchange("Monster4", info.Monster4);
            info.Reward1 = (string)ex.Exchange("Reward1", info.Reward1);
            info.Reward2 = (string)ex.Exchange("Reward2", info.Reward2);
            info.Reward3 = (string)ex.Exchange("Reward3", info.Reward3);
            info.Reward4 = (string)ex.Exchange("Reward4", info.Reward4);
            info.Reward5 = (string)ex.Exchange("Reward5", info.Reward5);
            info.LineupId = (string)ex.Exchange("LineupId", info.LineupId);
        }
    }
}

namespace ZalreRen.Models.ViewModels
{
    /// <summary>
    /// Trigger node with no data of its own in these routines: Read, Write, Clone and Exchange
    /// touch no fields, and equality depends only on whether the values are null.
    /// </summary>
    public class AutoTigger : MainNodeTigger
    {
        /// <summary>
        /// Reads no nodes from the reader, so any content stored under this node is ignored.
        /// </summary>
        public static object ReadAutoTigger(IDataReader reader)
        {
            return new AutoTigger();
        }

        /// <summary>
        /// Writes nothing; the cast only throws when value is neither null nor an AutoTigger.
        /// </summary>
        public static void WriteAutoTigger(IDataWriter writer, object value)
        {
            var tigger = (AutoTigger)value;
        }

        /// <summary>
        /// With a null source, autoNew decides between a new instance and null.
        /// </summary>
        public static object CloneAutoTigger(object source, object target, bool autoNew)
        {
            if (source == null)
                return autoNew ? new AutoTigger() : null;

            var from = (AutoTigger)source;
            // There is nothing to copy, so Clone returns target when one is given and a new
            // instance otherwise.
            return (AutoTigger)target ?? new AutoTigger();
        }

        public static bool ObjectEqualsAutoTigger(object obj1, object obj2)
        {
            var left = (AutoTigger)obj1;
            var right = (AutoTigger)obj2;
            // Any two non-null AutoTigger values are equal, while a null value and a non-null
            // value are not.
            return (left == null) == (right == null);
        }

        /// <summary>
        /// Exchanges nothing; the cast only checks the type.
        /// </summary>
        public static void ExchangeAutoTigger(object obj, IExchange ex)
        {
            var tigger = (AutoTigger)obj;
        }
    }

    /// <summary>
    /// Dialog node that holds an ordered list of DialogInfo entries followed by a link to the next
    /// node.
    /// </summary>
    public class BatchDialogItem : DialogBase
    {
        /// <summary>
        /// Starts as an empty list so that Read and Clone can append to it directly. Exchange can
        /// replace it with whatever value the exchange returns.
        /// </summary>
        public List<DialogInfo> Items = new List<DialogInfo>();

        public DialogBase Next;

        public static object ReadBatchDialogItem(IDataReader reader)
        {
            var item = new BatchDialogItem();
            // Each child under Items is read through DialogInfoTypeInfo and appended in reader
            // order, so the list order survives a round trip.
            foreach (IDataReader node in reader.Nodes("Items"))
            {
                item.Items.Add((DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Read(node));
            }
            // Next is read with no fixed type because the field can hold any DialogBase subtype. A
            // stored object that is not a DialogBase throws at the cast.
            item.Next = (DialogBase)ObjectType.ReadObject(reader.Node("Next"), (Type)null);
            return item;
        }

        public static void WriteBatchDialogItem(IDataWriter writer, object value)
        {
            var item = (BatchDialogItem)value;
            if (item == null)
                return;

            // When Items is null, an empty Items array is still written. A later Read then finds
            // the node and yields an empty list, so a null list comes back from a round trip as an
            // empty one.
            if (item.Items != null)
            {
                // The array is opened with the list's count, each element is written into its own
                // slot from array.Item(), and Finish closes the array after the last element.
                IDataArrayWriter array = writer.Nodes("Items", item.Items.Count);
                foreach (DialogInfo dialog in item.Items)
                {
                    ViewModelFormatter.DialogInfoTypeInfo.Write(array.Item(), dialog);
                }
                array.Finish();
            }
            else
            {
                writer.Nodes("Items", 0).Finish();
            }
            // Next goes through ObjectType.WriteObject, mirroring the ReadObject call in Read.
            ObjectType.WriteObject(writer.Node("Next"), item.Next, false);
        }

        public static object CloneBatchDialogItem(object source, object target, bool autoNew)
        {
            if (source == null)
                return autoNew ? new BatchDialogItem() : null;

            var from = (BatchDialogItem)source;
            var to = (BatchDialogItem)target ?? new BatchDialogItem();
            // Clears the target's existing entries first, so a reused target ends with exactly the
            // source's items. Each item is cloned with a null target, which makes it a separate
            // object from the target's old entries.
            to.Items.Clear();
            foreach (DialogInfo dialog in from.Items)
            {
                to.Items.Add((DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Clone(dialog, null, autoNew));
            }
            // Next is cloned the same way, with a null target and the caller's autoNew.
            to.Next = ObjectType.Clone<DialogBase>(from.Next, null, autoNew);
            return to;
        }

        /// <summary>
        /// Equal when both are null, or when the lists have the same length, each pair at the same
        /// index is equal under DialogInfoTypeInfo, and Next is equal under ObjectType. The same
        /// items in a different order compare unequal. For example, [x, y] against [x, y] goes on
        /// to compare Next, while [x] against [x, y] stops at the count check.
        /// </summary>
        public static bool ObjectEqualsBatchDialogItem(object obj1, object obj2)
        {
            var left = (BatchDialogItem)obj1;
            var right = (BatchDialogItem)obj2;
            if (left == null || right == null)
                return left == right;

            if (left.Items.Count != right.Items.Count)
                return false;

            for (int i = 0; i < left.Items.Count; i++)
            {
                if (!ViewModelFormatter.DialogInfoTypeInfo.ObjectEquals(left.Items[i], right.Items[i]))
                    return false;
            }

            return ObjectType.ObjectEquals(left.Next, right.Next);
        }

        public static void ExchangeBatchDialogItem(object obj, IExchange ex)
        {
            var item = (BatchDialogItem)obj;
            if (item == null)
                return;

            // The whole list is exchanged as one value under Items, not element by element, and
            // the cast throws if the result is not a List<DialogInfo> or null.
            item.Items = (List<DialogInfo>)ex.Exchange("Items", item.Items);
            item.Next = (DialogBase)ex.Exchange("Next", item.Next);
        }
    }

    /// <summary>
    /// Dialog node with a single DialogInfo and a link to the next node. BlackDialogStart,
    /// BlackDialogEndAndMainNext and BlackDialogEnd below have the same fields and routine bodies
    /// and differ only in type.
    /// </summary>
    public class BlackDialogItem : DialogBase
    {
        public DialogInfo Info;

        public DialogBase Next;

        /// <summary>
        /// Reads Info through DialogInfoTypeInfo and Next with no fixed type, from the node names
        /// that Write produces.
        /// </summary>
        public static object ReadBlackDialogItem(IDataReader reader)
        {
            var item = new BlackDialogItem();
            item.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Read(reader.Node("Info"));
            item.Next = (DialogBase)ObjectType.ReadObject(reader.Node("Next"), (Type)null);
            return item;
        }

        public static void WriteBlackDialogItem(IDataWriter writer, object value)
        {
            var item = (BlackDialogItem)value;
            if (item == null)
                return;

            // The Write call for Info is made even when Info is null, so how a null Info is stored
            // is decided by DialogInfoTypeInfo.
            ViewModelFormatter.DialogInfoTypeInfo.Write(writer.Node("Info"), item.Info);
            ObjectType.WriteObject(writer.Node("Next"), item.Next, false);
        }

        public static object CloneBlackDialogItem(object source, object target, bool autoNew)
        {
            if (source == null)
                return autoNew ? new BlackDialogItem() : null;

            var from = (BlackDialogItem)source;
            var to = (BlackDialogItem)target ?? new BlackDialogItem();
            // Info and Next are each cloned with a null target, so a reused target gets new Info
            // and Next objects rather than having its old ones filled in.
            to.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Clone(from.Info, null, autoNew);
            to.Next = ObjectType.Clone<DialogBase>(from.Next, null, autoNew);
            return to;
        }

        public static bool ObjectEqualsBlackDialogItem(object obj1, object obj2)
        {
            var left = (BlackDialogItem)obj1;
            var right = (BlackDialogItem)obj2;
            if (left == null || right == null)
                return left == right;

            // Info and Next must both be equal; && stops at the first field that differs.
            return ViewModelFormatter.DialogInfoTypeInfo.ObjectEquals(left.Info, right.Info)
                && ObjectType.ObjectEquals(left.Next, right.Next);
        }

        public static void ExchangeBlackDialogItem(object obj, IExchange ex)
        {
            var item = (BlackDialogItem)obj;
            if (item == null)
                return;

            // Info and Next are passed through the exchange under their node names, and a returned
            // value of the wrong type throws at its cast.
            item.Info = (DialogInfo)ex.Exchange("Info", item.Info);
            item.Next = (DialogBase)ex.Exchange("Next", item.Next);
        }
    }

    /// <summary>
    /// Same field layout and routine bodies as BlackDialogItem; only the type differs.
    /// </summary>
    public class BlackDialogStart : DialogBase
    {
        public DialogInfo Info;

        public DialogBase Next;

        /// <summary>
        /// Uses the same Info and Next node names as the other Black dialog types, so stored data
        /// for these types has the same shape.
        /// </summary>
        public static object ReadBlackDialogStart(IDataReader reader)
        {
            var item = new BlackDialogStart();
            item.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Read(reader.Node("Info"));
            item.Next = (DialogBase)ObjectType.ReadObject(reader.Node("Next"), (Type)null);
            return item;
        }

        public static void WriteBlackDialogStart(IDataWriter writer, object value)
        {
            var item = (BlackDialogStart)value;
            if (item == null)
                return;

            ViewModelFormatter.DialogInfoTypeInfo.Write(writer.Node("Info"), item.Info);
            ObjectType.WriteObject(writer.Node("Next"), item.Next, false);
        }

        /// <summary>
        /// Both Info and Next of a reused target are reassigned, so no field is left over from its
        /// earlier contents.
        /// </summary>
        public static object CloneBlackDialogStart(object source, object target, bool autoNew)
        {
            if (source == null)
                return autoNew ? new BlackDialogStart() : null;

            var from = (BlackDialogStart)source;
            var to = (BlackDialogStart)target ?? new BlackDialogStart();
            to.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Clone(from.Info, null, autoNew);
            to.Next = ObjectType.Clone<DialogBase>(from.Next, null, autoNew);
            return to;
        }

        /// <summary>
        /// Compares Info first, then Next; two nulls are equal and a single null is not.
        /// </summary>
        public static bool ObjectEqualsBlackDialogStart(object obj1, object obj2)
        {
            var left = (BlackDialogStart)obj1;
            var right = (BlackDialogStart)obj2;
            if (left == null || right == null)
                return left == right;

            return ViewModelFormatter.DialogInfoTypeInfo.ObjectEquals(left.Info, right.Info)
                && ObjectType.ObjectEquals(left.Next, right.Next);
        }

        /// <summary>
        /// A null item is skipped; otherwise each field is reassigned from the exchange.
        /// </summary>
        public static void ExchangeBlackDialogStart(object obj, IExchange ex)
        {
            var item = (BlackDialogStart)obj;
            if (item == null)
                return;

            item.Info = (DialogInfo)ex.Exchange("Info", item.Info);
            item.Next = (DialogBase)ex.Exchange("Next", item.Next);
        }
    }

    /// <summary>
    /// Another node with the Info and Next layout; its routines match BlackDialogItem line for line
    /// apart from the type.
    /// </summary>
    public class BlackDialogEndAndMainNext : DialogBase
    {
        public DialogInfo Info;

        public DialogBase Next;

        /// <summary>
        /// Creates the node and fills Info and then Next from their named nodes.
        /// </summary>
        public static object ReadBlackDialogEndAndMainNext(IDataReader reader)
        {
            var item = new BlackDialogEndAndMainNext();
            item.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Read(reader.Node("Info"));
            item.Next = (DialogBase)ObjectType.ReadObject(reader.Node("Next"), (Type)null);
            return item;
        }

        public static void WriteBlackDialogEndAndMainNext(IDataWriter writer, object value)
        {
            var item = (BlackDialogEndAndMainNext)value;
            if (item == null)
                return;

            // Writes Info and Next under the node names that Read uses.
            ViewModelFormatter.DialogInfoTypeInfo.Write(writer.Node("Info"), item.Info);
            ObjectType.WriteObject(writer.Node("Next"), item.Next, false);
        }

        public static object CloneBlackDialogEndAndMainNext(object source, object target, bool autoNew)
        {
            if (source == null)
                return autoNew ? new BlackDialogEndAndMainNext() : null;

            var from = (BlackDialogEndAndMainNext)source;
            var to = (BlackDialogEndAndMainNext)target ?? new BlackDialogEndAndMainNext();
            // Info is cloned through DialogInfoTypeInfo, and Next through ObjectType, each with a
            // null target and the caller's autoNew.
            to.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Clone(from.Info, null, autoNew);
            to.Next = ObjectType.Clone<DialogBase>(from.Next, null, autoNew);
            return to;
        }

        public static bool ObjectEqualsBlackDialogEndAndMainNext(object obj1, object obj2)
        {
            var left = (BlackDialogEndAndMainNext)obj1;
            var right = (BlackDialogEndAndMainNext)obj2;
            if (left == null || right == null)
                return left == right;

            // Equal only when Info and Next both match under their own comparers.
            return ViewModelFormatter.DialogInfoTypeInfo.ObjectEquals(left.Info, right.Info)
                && ObjectType.ObjectEquals(left.Next, right.Next);
        }

        public static void ExchangeBlackDialogEndAndMainNext(object obj, IExchange ex)
        {
            var item = (BlackDialogEndAndMainNext)obj;
            if (item == null)
                return;

            // The exchange can replace either field; the casts throw if it returns the wrong type.
            item.Info = (DialogInfo)ex.Exchange("Info", item.Info);
            item.Next = (DialogBase)ex.Exchange("Next", item.Next);
        }
    }

    /// <summary>
    /// The last of the Info and Next dialog types here. Its Next is read, written, cloned and
    /// compared just like the others, whether or not it is set.
    /// </summary>
    public class BlackDialogEnd : DialogBase
    {
        public DialogInfo Info;

        public DialogBase Next;

        /// <summary>
        /// Reads Info and Next from their named nodes into a new instance.
        /// </summary>
        public static object ReadBlackDialogEnd(IDataReader reader)
        {
            var item = new BlackDialogEnd();
            item.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Read(reader.Node("Info"));
            item.Next = (DialogBase)ObjectType.ReadObject(reader.Node("Next"), (Type)null);
            return item;
        }

        public static void WriteBlackDialogEnd(IDataWriter writer, object value)
        {
            var item = (BlackDialogEnd)value;
            if (item == null)
                return;

            // Writes Info and Next in the same order as Read.
            ViewModelFormatter.DialogInfoTypeInfo.Write(writer.Node("Info"), item.Info);
            ObjectType.WriteObject(writer.Node("Next"), item.Next, false);
        }

        public static object CloneBlackDialogEnd(object source, object target, bool autoNew)
        {
            if (source == null)
                return autoNew ? new BlackDialogEnd() : null;

            var from = (BlackDialogEnd)source;
            var to = (BlackDialogEnd)target ?? new BlackDialogEnd();
            // Both fields are replaced with new clones made with a null target.
            to.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Clone(from.Info, null, autoNew);
            to.Next = ObjectType.Clone<DialogBase>(from.Next, null, autoNew);
            return to;
        }

        public static bool ObjectEqualsBlackDialogEnd(object obj1, object obj2)
        {
            var left = (BlackDialogEnd)obj1;
            var right = (BlackDialogEnd)obj2;
            if (left == null || right == null)
                return left == right;

            // Equal when Info and Next both compare equal.
            return ViewModelFormatter.DialogInfoTypeInfo.ObjectEquals(left.Info, right.Info)
                && ObjectType.ObjectEquals(left.Next, right.Next);
        }

        public static void ExchangeBlackDialogEnd(object obj, IExchange ex)
        {
            var item = (BlackDialogEnd)obj;
            if (item == null)
                return;

            // Each field is reassigned from the exchange under its node name.
            item.Info = (DialogInfo)ex.Exchange("Info", item.Info);
            item.Next = (DialogBase)ex.Exchange("Next", item.Next);
        }
    }

    /// <summary>
    /// 战队请求结算替换
    /// </summary>
    public class ChallenApplyReplace : DialogBase
    {
        /// <summary>
        /// Dialog content for this node, handled through DialogInfoTypeInfo like the Info of the
        /// other node types.
        /// </summary>
        public DialogInfo Info;

        /// <summary>
        /// City id kept as a raw string and resolved only when GetCityObject is called.
        /// </summary>
        public string City;

        /// <summary>
        /// Nested DialogSwitch2 value, which is read, written, cloned and compared through
        /// DialogSwitch2TypeInfo.
        /// </summary>
        public DialogSwitch2 PlayChallenge;

        public DialogBase Next;


        /// <summary>
        /// Looks City up in DataStorage on every call, with no cache; the as cast gives null when
        /// the stored object is not a CityInfo.
        /// </summary>
        public CityInfo GetCityObject()
        {
            return DataStorage.GetObject(City, typeof(CityInfo)) as CityInfo;
        }

        /// <summary>
        /// Reads the four fields Info, City, PlayChallenge and Next from nodes of the same names
        /// that Write emits.
        /// </summary>
        public static object ReadChallenApplyReplace(IDataReader reader)
        {
            var item = new ChallenApplyReplace();
            item.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Read(reader.Node("Info"));
            item.City = ObjectType.ReadString(reader.Node("City"));
            item.PlayChallenge = (DialogSwitch2)ViewModelFormatter.DialogSwitch2TypeInfo.Read(reader.Node("PlayChallenge"));
            item.Next = (DialogBase)ObjectType.ReadObject(reader.Node("Next"), (Type)null);
            return item;
        }

        public static void WriteChallenApplyReplace(IDataWriter writer, object value)
        {
            var item = (ChallenApplyReplace)value;
            if (item == null)
                return;

            ViewModelFormatter.DialogInfoTypeInfo.Write(writer.Node("Info"), item.Info);
            // City is written as a plain string, unlike the three object-valued fields around it.
            ObjectType.WriteString(writer.Node("City"), item.City);
            ViewModelFormatter.DialogSwitch2TypeInfo.Write(writer.Node("PlayChallenge"), item.PlayChallenge);
            ObjectType.WriteObject(writer.Node("Next"), item.Next, false);
        }

        /// <summary>
        /// Returns a new empty node or null for a null source, depending on autoNew.
        /// </summary>
        public static object CloneChallenApplyReplace(object source, object target, bool autoNew)
        {
            if (source == null)
                return autoNew ? new ChallenApplyReplace() : null;

            var from = (ChallenApplyReplace)source;
            var to = (ChallenApplyReplace)target ?? new ChallenApplyReplace();
            to.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Clone(from.Info, null, autoNew);
            // City is a string, so plain assignment copies it. Info and PlayChallenge are cloned
            // through their type infos with null targets, and Next through ObjectType.
            to.City = from.City;
            to.PlayChallenge = (DialogSwitch2)ViewModelFormatter.DialogSwitch2TypeInfo.Clone(from.PlayChallenge, null, autoNew);
            to.Next = ObjectType.Clone<DialogBase>(from.Next, null, autoNew);
            return to;
        }

        /// <summary>
        /// Two nulls are equal and a single null is not.
        /// </summary>
        public static bool ObjectEqualsChallenApplyReplace(object obj1, object obj2)
        {
            var left = (ChallenApplyReplace)obj1;
            var right = (ChallenApplyReplace)obj2;
            if (left == null || right == null)
                return left == right;

            // Otherwise equal only when Info, City by string value, PlayChallenge and Next all
            // match.
            return ViewModelFormatter.DialogInfoTypeInfo.ObjectEquals(left.Info, right.Info)
                && left.City == right.City
                && ViewModelFormatter.DialogSwitch2TypeInfo.ObjectEquals(left.PlayChallenge, right.PlayChallenge)
                && ObjectType.ObjectEquals(left.Next, right.Next);
        }

        /// <summary>
        /// Each of the four fields is exchanged under its node name, and a null item is skipped.
        /// </summary>
        public static void ExchangeChallenApplyReplace(object obj, IExchange ex)
        {
            var item = (ChallenApplyReplace)obj;
            if (item == null)
                return;

            item.Info = (DialogInfo)ex.Exchange("Info", item.Info);
            // The City result is cast to string, so a returned value that is neither a string nor
            // null throws InvalidCastException.
            item.City = (string)ex.Exchange("City", item.City);
            item.PlayChallenge = (DialogSwitch2)ex.Exchange("PlayChallenge", item.PlayChallenge);
            item.Next = (DialogBase)ex.Exchange("Next", item.Next);
        }
    }
}
