/*
 * Holds one quest record and the static hooks that read it from a node tree, write it back, copy
 * it into another instance, compare two records, and pass each field through an exchange visitor.
 * All five hooks walk the fields in the same declaration order. Nested records go to the per-type
 * formatters on QuestModelFormatter, CoreModelFormatter and InventoryModelFormatter, and values
 * with no fixed type go to the generic ObjectType helpers. Pres gathers the separate precondition
 * fields into one lazily built list, and GetRewardPoolObject turns the RewardPool key into an
 * object through DataStorage.
 */
using Melvitor;
using Melvitor.Rex;
using System;
using System.Collections.Generic;
using System.Linq;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;

namespace ZalreRen.Models.QuestModels
{
    /// <summary>
    /// 任务结构
    /// </summary>
    public class QuestInfo
    {
        /// <summary>
        /// 任务标题
        /// </summary>
        public string Title;
        /// <summary>
        /// 扩展ID
        /// </summary>
        public string ExId;
        /// <summary>
        /// 任务类型
        /// </summary>
        public QuestType Type;
        /// <summary>
        /// 任务前置条件
        /// </summary>
        public List<QuestPreCondition> Pre = new List<QuestPreCondition>();
        /// <summary>
        /// 消耗道具
        /// </summary>
        public PreConditionItems PreConditionItems;
        /// <summary>
        /// 前置任务
        /// </summary>
        public PreConditionQuests PreConditionQuests;
        /// <summary>
        /// 排他任务
        /// </summary>
        public PreConditionExclusiveQuests PreConditionExclusiveQuests;
        /// <summary>
        /// 否定任务
        /// </summary>
        public PreConditionNegativeQuests PreConditionNegativeQuests;
        /// <summary>
        /// 持有否定道具
        /// </summary>
        public PreConditionExclusiveItems PreConditionExclusiveItems;
        /// <summary>
        /// 等级条件
        /// </summary>
        public PreConditionLv PreConditionLv;
        /// <summary>
        /// 时间条件
        /// </summary>
        public PreConditionTime PreConditionTime;
        /// <summary>
        /// 任务表述
        /// </summary>
        public string Desc;
        /// <summary>
        /// 其他表述
        /// </summary>
        public string OtherDesc;
        /// <summary>
        /// 任务条件
        /// </summary>
        public List<QuestConditionItem> Items = new List<QuestConditionItem>();
        /// <summary>
        /// 子类特殊参数
        /// </summary>
        public QuestExInfo ExInfo;
        /// <summary>
        /// 任务奖励
        /// </summary>
        public RewardInfo Reward;
        /// <summary>
        /// 道具奖励
        /// </summary>
        public List<PlayerInventoryItem> RewardItems = new List<PlayerInventoryItem>();
        /// <summary>
        /// 奖励池
        /// </summary>
        public string RewardPool;
        /// <summary>
        /// 攻略奖励内容
        /// </summary>
        public RewardInfo RewardPreview;
        /// <summary>
        /// 攻略奖励道具显示
        /// </summary>
        public List<PlayerInventoryItem> RewardPreview1 = new List<PlayerInventoryItem>();
        /// <summary>
        /// 任务提交方式
        /// </summary>
        public QuestSubmissionMethod QuestSubmission;


        #region TypeInfo

        /// <summary>
        /// Backing field for Pres; it is null until the getter first runs, and only that getter
        /// assigns it.
        /// </summary>
        private List<QuestPreCondition> questPreConditions;

        /// <summary>
        /// Pres is built once from the individual PreCondition fields and cached, so later changes
        /// to those fields are not reflected until the cache is cleared. It holds seven entries,
        /// and any entry may be null when the field is unset.
        /// </summary>
        public List<QuestPreCondition> Pres
        {
            get
            {
                // The first read builds the list, and every later read returns that same list
                // instance. A caller that adds to or removes from the returned list therefore
                // changes what every later reader of Pres sees.
                if (questPreConditions == null)
                {
                    // The list order (items, exclusive items, quests, exclusive quests, level,
                    // time, negative quests) is fixed here, and consumers that walk Pres see the
                    // conditions in this order.
                    questPreConditions = new List<QuestPreCondition>()
                    {
                        PreConditionItems,
                        PreConditionExclusiveItems,
                        PreConditionQuests,
                        PreConditionExclusiveQuests,
                        PreConditionLv,
                        PreConditionTime,
                        PreConditionNegativeQuests,
                    };
                }

                return questPreConditions;
            }
        }

        #endregion

        /// <summary>
        /// Looks up the RewardPool key in DataStorage as a RewardStrategyInfo. The as cast yields
        /// null when the stored object has another type; what an absent key gives is up to
        /// DataStorage.
        /// </summary>
        public RewardStrategyInfo GetRewardPoolObject()
        {
            return DataStorage.GetObject(RewardPool, typeof(RewardStrategyInfo)) as RewardStrategyInfo;
        }

        /// <summary>
        /// Builds a new QuestInfo by fetching each named child node in declaration order. Scalars
        /// use ObjectType readers and nested records use their formatter's Read. The list fields
        /// start as the empty lists from their initializers, so a list node with no entries leaves
        /// an empty list rather than null.
        /// </summary>
        public static object ReadQuestInfo(IDataReader reader)
        {
            var obj = new QuestInfo();
            obj.Title = ObjectType.ReadString(reader.Node("Title"));
            obj.ExId = ObjectType.ReadString(reader.Node("ExId"));
            obj.Type = (QuestType)ObjectType.ReadEnum(reader.Node("Type"), typeof(QuestType));

            foreach (IDataReader preReader in reader.Nodes("Pre"))
            {
                // No type is passed, so ObjectType.ReadObject decides the concrete type of each
                // entry. The explicit cast throws if that result is not a QuestPreCondition.
                obj.Pre.Add((QuestPreCondition)ObjectType.ReadObject(preReader, (Type)null));
            }

            // These seven fields are the ones Pres collects. Because obj is new, its Pres cache is
            // still null, so the first Pres read after loading picks up the values set here.
            obj.PreConditionItems = (PreConditionItems)QuestModelFormatter.PreConditionItemsTypeInfo.Read(reader.Node("PreConditionItems"));
            obj.PreConditionQuests = (PreConditionQuests)QuestModelFormatter.PreConditionQuestsTypeInfo.Read(reader.Node("PreConditionQuests"));
            obj.PreConditionExclusiveQuests = (PreConditionExclusiveQuests)QuestModelFormatter.PreConditionExclusiveQuestsTypeInfo.Read(reader.Node("PreConditionExclusiveQuests"));
            obj.PreConditionNegativeQuests = (PreConditionNegativeQuests)QuestModelFormatter.PreConditionNegativeQuestsTypeInfo.Read(reader.Node("PreConditionNegativeQuests"));
            obj.PreConditionExclusiveItems = (PreConditionExclusiveItems)QuestModelFormatter.PreConditionExclusiveItemsTypeInfo.Read(reader.Node("PreConditionExclusiveItems"));
            obj.PreConditionLv = (PreConditionLv)QuestModelFormatter.PreConditionLvTypeInfo.Read(reader.Node("PreConditionLv"));
            obj.PreConditionTime = (PreConditionTime)QuestModelFormatter.PreConditionTimeTypeInfo.Read(reader.Node("PreConditionTime"));
            obj.Desc = ObjectType.ReadString(reader.Node("Desc"));
            obj.OtherDesc = ObjectType.ReadString(reader.Node("OtherDesc"));

            foreach (IDataReader itemsReader in reader.Nodes("Items"))
            {
                obj.Items.Add((QuestConditionItem)QuestModelFormatter.QuestConditionItemTypeInfo.Read(itemsReader));
            }

            // ExInfo, like QuestSubmission further down, is read without a fixed type, so the
            // concrete type is left to ObjectType.ReadObject.
            obj.ExInfo = (QuestExInfo)ObjectType.ReadObject(reader.Node("ExInfo"), (Type)null);
            // Reward and RewardPreview use the same RewardInfo formatter but are stored under
            // separate node names.
            obj.Reward = (RewardInfo)CoreModelFormatter.RewardInfoTypeInfo.Read(reader.Node("Reward"));

            foreach (IDataReader rewardItemsReader in reader.Nodes("RewardItems"))
            {
                obj.RewardItems.Add((PlayerInventoryItem)InventoryModelFormatter.PlayerInventoryItemTypeInfo.Read(rewardItemsReader));
            }

            obj.RewardPool = ObjectType.ReadString(reader.Node("RewardPool"));
            obj.RewardPreview = (RewardInfo)CoreModelFormatter.RewardInfoTypeInfo.Read(reader.Node("RewardPreview"));

            // RewardPreview1 uses the same item formatter as RewardItems but fills its own
            // separate list.
            foreach (IDataReader rewardPreview1Reader in reader.Nodes("RewardPreview1"))
            {
                obj.RewardPreview1.Add((PlayerInventoryItem)InventoryModelFormatter.PlayerInventoryItemTypeInfo.Read(rewardPreview1Reader));
            }

            obj.QuestSubmission = (QuestSubmissionMethod)ObjectType.ReadObject(reader.Node("QuestSubmission"), (Type)null);
            return obj;
        }

        /// <summary>
        /// Mirrors ReadQuestInfo node for node, with the same names and order. A null value writes
        /// nothing at all, not even empty nodes.
        /// </summary>
        public static void WriteQuestInfo(IDataWriter writer, object value)
        {
            var obj = (QuestInfo)value;
            if (obj == null)
                return;

            ObjectType.WriteString(writer.Node("Title"), obj.Title);
            ObjectType.WriteString(writer.Node("ExId"), obj.ExId);
            ObjectType.WriteEnum(writer.Node("Type"), obj.Type);

            // Each list node is opened with its element count, then filled, then closed with
            // Finish. A null list is written as a zero-length array, so reading it back gives an
            // empty list, not null.
            if (obj.Pre != null)
            {
                var arrayWriter = writer.Nodes("Pre", obj.Pre.Count);
                foreach (var item in obj.Pre)
                {
                    // Pre elements go through the untyped WriteObject path, matching the untyped
                    // ReadObject used when reading them.
                    ObjectType.WriteObject(arrayWriter.Item(), item, false);
                }
                arrayWriter.Finish();
            }
            else
            {
                writer.Nodes("Pre", 0).Finish();
            }

            QuestModelFormatter.PreConditionItemsTypeInfo.Write(writer.Node("PreConditionItems"), obj.PreConditionItems);
            QuestModelFormatter.PreConditionQuestsTypeInfo.Write(writer.Node("PreConditionQuests"), obj.PreConditionQuests);
            QuestModelFormatter.PreConditionExclusiveQuestsTypeInfo.Write(writer.Node("PreConditionExclusiveQuests"), obj.PreConditionExclusiveQuests);
            QuestModelFormatter.PreConditionNegativeQuestsTypeInfo.Write(writer.Node("PreConditionNegativeQuests"), obj.PreConditionNegativeQuests);
            QuestModelFormatter.PreConditionExclusiveItemsTypeInfo.Write(writer.Node("PreConditionExclusiveItems"), obj.PreConditionExclusiveItems);
            QuestModelFormatter.PreConditionLvTypeInfo.Write(writer.Node("PreConditionLv"), obj.PreConditionLv);
            QuestModelFormatter.PreConditionTimeTypeInfo.Write(writer.Node("PreConditionTime"), obj.PreConditionTime);
            ObjectType.WriteString(writer.Node("Desc"), obj.Desc);
            ObjectType.WriteString(writer.Node("OtherDesc"), obj.OtherDesc);

            if (obj.Items != null)
            {
                var arrayWriter = writer.Nodes("Items", obj.Items.Count);
                foreach (var item in obj.Items)
                {
                    QuestModelFormatter.QuestConditionItemTypeInfo.Write(arrayWriter.Item(), item);
                }
                arrayWriter.Finish();
            }
            else
            {
                writer.Nodes("Items", 0).Finish();
            }

            // ExInfo and QuestSubmission are written through the untyped path, matching how they
            // are read.
            ObjectType.WriteObject(writer.Node("ExInfo"), obj.ExInfo, false);
            CoreModelFormatter.RewardInfoTypeInfo.Write(writer.Node("Reward"), obj.Reward);

            if (obj.RewardItems != null)
            {
                var arrayWriter = writer.Nodes("RewardItems", obj.RewardItems.Count);
                foreach (var item in obj.RewardItems)
                {
                    InventoryModelFormatter.PlayerInventoryItemTypeInfo.Write(arrayWriter.Item(), item);
                }
                arrayWriter.Finish();
            }
            else
            {
                writer.Nodes("RewardItems", 0).Finish();
            }

            ObjectType.WriteString(writer.Node("RewardPool"), obj.RewardPool);
            CoreModelFormatter.RewardInfoTypeInfo.Write(writer.Node("RewardPreview"), obj.RewardPreview);

            if (obj.RewardPreview1 != null)
            {
                var arrayWriter = writer.Nodes("RewardPreview1", obj.RewardPreview1.Count);
                foreach (var item in obj.RewardPreview1)
                {
                    InventoryModelFormatter.PlayerInventoryItemTypeInfo.Write(arrayWriter.Item(), item);
                }
                arrayWriter.Finish();
            }
            else
            {
                writer.Nodes("RewardPreview1", 0).Finish();
            }

            ObjectType.WriteObject(writer.Node("QuestSubmission"), obj.QuestSubmission, false);
        }

        /// <summary>
        /// Fills target, or a new QuestInfo when target is null, and returns it. With a null source
        /// it returns a blank QuestInfo only when autoNew is true, and null otherwise. Strings, the
        /// enum and the RewardPool key are assigned directly. Each nested object and list element
        /// is cloned with a null target, rather than into the target's existing sub-object.
        /// </summary>
        public static object CloneQuestInfo(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                {
                    return new QuestInfo();
                }
                else
                {
                    return null;
                }
            }

            var obj = (QuestInfo)source;
            var newObj = target != null ? (QuestInfo)target : new QuestInfo();

            newObj.Title = obj.Title;
            newObj.ExId = obj.ExId;
            newObj.Type = obj.Type;

            // The target's lists are cleared and refilled rather than replaced, so a reused target
            // keeps its own list instances. For example, a target holding three old Items and a
            // source holding one ends with exactly one cloned item.
            newObj.Pre.Clear();
            foreach (var item in obj.Pre)
            {
                newObj.Pre.Add(ObjectType.Clone<QuestPreCondition>(item, null, autoNew));
            }

            newObj.PreConditionItems = (PreConditionItems)QuestModelFormatter.PreConditionItemsTypeInfo.Clone(obj.PreConditionItems, null, autoNew);
            newObj.PreConditionQuests = (PreConditionQuests)QuestModelFormatter.PreConditionQuestsTypeInfo.Clone(obj.PreConditionQuests, null, autoNew);
            newObj.PreConditionExclusiveQuests = (PreConditionExclusiveQuests)QuestModelFormatter.PreConditionExclusiveQuestsTypeInfo.Clone(obj.PreConditionExclusiveQuests, null, autoNew);
            newObj.PreConditionNegativeQuests = (PreConditionNegativeQuests)QuestModelFormatter.PreConditionNegativeQuestsTypeInfo.Clone(obj.PreConditionNegativeQuests, null, autoNew);
            newObj.PreConditionExclusiveItems = (PreConditionExclusiveItems)QuestModelFormatter.PreConditionExclusiveItemsTypeInfo.Clone(obj.PreConditionExclusiveItems, null, autoNew);
            newObj.PreConditionLv = (PreConditionLv)QuestModelFormatter.PreConditionLvTypeInfo.Clone(obj.PreConditionLv, null, autoNew);
            newObj.PreConditionTime = (PreConditionTime)QuestModelFormatter.PreConditionTimeTypeInfo.Clone(obj.PreConditionTime, null, autoNew);
            newObj.Desc = obj.Desc;
            newObj.OtherDesc = obj.OtherDesc;

            newObj.Items.Clear();
            foreach (var item in obj.Items)
            {
                newObj.Items.Add((QuestConditionItem)QuestModelFormatter.QuestConditionItemTypeInfo.Clone(item, null, autoNew));
            }

            // ExInfo and QuestSubmission are cloned through the generic ObjectType.Clone rather
            // than a fixed formatter, matching their untyped read and write.
            newObj.ExInfo = ObjectType.Clone<QuestExInfo>(obj.ExInfo, null, autoNew);
            newObj.Reward = (RewardInfo)CoreModelFormatter.RewardInfoTypeInfo.Clone(obj.Reward, null, autoNew);

            newObj.RewardItems.Clear();
            foreach (var item in obj.RewardItems)
            {
                newObj.RewardItems.Add((PlayerInventoryItem)InventoryModelFormatter.PlayerInventoryItemTypeInfo.Clone(item, null, autoNew));
            }

            newObj.RewardPool = obj.RewardPool;
            newObj.RewardPreview = (RewardInfo)CoreModelFormatter.RewardInfoTypeInfo.Clone(obj.RewardPreview, null, autoNew);

            newObj.RewardPreview1.Clear();
            foreach (var item in obj.RewardPreview1)
            {
                newObj.RewardPreview1.Add((PlayerInventoryItem)InventoryModelFormatter.PlayerInventoryItemTypeInfo.Clone(item, null, autoNew));
            }

            newObj.QuestSubmission = ObjectType.Clone<QuestSubmissionMethod>(obj.QuestSubmission, null, autoNew);
            return newObj;
        }

        /// <summary>
        /// Compares two QuestInfo values field by field in declaration order and stops at the first
        /// difference. Two nulls are equal; a single null is not. Strings use C# value equality and
        /// nested records use their formatter's ObjectEquals. The Pres cache is not compared, only
        /// the fields it is built from.
        /// </summary>
        public static bool ObjectEqualsQuestInfo(object obj1, object obj2)
        {
            var value1 = (QuestInfo)obj1;
            var value2 = (QuestInfo)obj2;

            if (value1 == null && value2 == null)
            {
                return true;
            }
            else if (value1 == null || value2 == null)
            {
                return false;
            }

            if (value1.Title != value2.Title) return false;
            if (value1.ExId != value2.ExId) return false;
            if (value1.Type != value2.Type) return false;

            // Counts are checked first so the indexed loop below stays within value2's list.
            // Elements are then matched by index, so the same preconditions in a different order
            // compare unequal.
            if (value1.Pre.Count != value2.Pre.Count) return false;
            for (int i1 = 0; i1 < value1.Pre.Count; i1++)
            {
                if (!ObjectType.ObjectEquals(value1.Pre[i1], value2.Pre[i1])) return false;
            }

            if (!QuestModelFormatter.PreConditionItemsTypeInfo.ObjectEquals(value1.PreConditionItems, value2.PreConditionItems)) return false;
            if (!QuestModelFormatter.PreConditionQuestsTypeInfo.ObjectEquals(value1.PreConditionQuests, value2.PreConditionQuests)) return false;
            if (!QuestModelFormatter.PreConditionExclusiveQuestsTypeInfo.ObjectEquals(value1.PreConditionExclusiveQuests, value2.PreConditionExclusiveQuests)) return false;
            if (!QuestModelFormatter.PreConditionNegativeQuestsTypeInfo.ObjectEquals(value1.PreConditionNegativeQuests, value2.PreConditionNegativeQuests)) return false;
            if (!QuestModelFormatter.PreConditionExclusiveItemsTypeInfo.ObjectEquals(value1.PreConditionExclusiveItems, value2.PreConditionExclusiveItems)) return false;
            if (!QuestModelFormatter.PreConditionLvTypeInfo.ObjectEquals(value1.PreConditionLv, value2.PreConditionLv)) return false;
            if (!QuestModelFormatter.PreConditionTimeTypeInfo.ObjectEquals(value1.PreConditionTime, value2.PreConditionTime)) return false;

            if (value1.Desc != value2.Desc) return false;
            if (value1.OtherDesc != value2.OtherDesc) return false;

            // Items, RewardItems and RewardPreview1 follow the same rule: equal counts, then a
            // pairwise match at each index.
            if (value1.Items.Count != value2.Items.Count) return false;
            for (int i1 = 0; i1 < value1.Items.Count; i1++)
            {
                if (!QuestModelFormatter.QuestConditionItemTypeInfo.ObjectEquals(value1.Items[i1], value2.Items[i1])) return false;
            }

            if (!ObjectType.ObjectEquals(value1.ExInfo, value2.ExInfo)) return false;
            if (!CoreModelFormatter.RewardInfoTypeInfo.ObjectEquals(value1.Reward, value2.Reward)) return false;

            if (value1.RewardItems.Count != value2.RewardItems.Count) return false;
            for (int i1 = 0; i1 < value1.RewardItems.Count; i1++)
            {
                if (!InventoryModelFormatter.PlayerInventoryItemTypeInfo.ObjectEquals(value1.RewardItems[i1], value2.RewardItems[i1])) return false;
            }

            if (value1.RewardPool != value2.RewardPool) return false;
            if (!CoreModelFormatter.RewardInfoTypeInfo.ObjectEquals(value1.RewardPreview, value2.RewardPreview)) return false;

            if (value1.RewardPreview1.Count != value2.RewardPreview1.Count) return false;
            for (int i1 = 0; i1 < value1.RewardPreview1.Count; i1++)
            {
                if (!InventoryModelFormatter.PlayerInventoryItemTypeInfo.ObjectEquals(value1.RewardPreview1[i1], value2.RewardPreview1[i1])) return false;
            }

            if (!ObjectType.ObjectEquals(value1.QuestSubmission, value2.QuestSubmission)) return false;
            return true;
        }

        /// <summary>
        /// Hands every serialized field, by name and in declaration order, to the exchange visitor
        /// and stores back what it returns, cast to the field's type. A null value is skipped. Each
        /// list is passed as a single value, so the visitor may replace a whole list instance.
        /// </summary>
        public static void ExchangeQuestInfo(object obj, IExchange ex)
        {
            var value = (QuestInfo)obj;
            if (value == null)
                return;

            value.Title = (string)ex.Exchange("Title", value.Title);
            value.ExId = (string)ex.Exchange("ExId", value.ExId);
            value.Type = (QuestType)ex.Exchange("Type", value.Type);
            // If the visitor returns a different list here, the object keeps that returned
            // instance; a Pres list that was already built does not come from Pre, so it is
            // unaffected.
            value.Pre = (List<QuestPreCondition>)ex.Exchange("Pre", value.Pre);
            value.PreConditionItems = (PreConditionItems)ex.Exchange("PreConditionItems", value.PreConditionItems);
            value.PreConditionQuests = (PreConditionQuests)ex.Exchange("PreConditionQuests", value.PreConditionQuests);
            value.PreConditionExclusiveQuests = (PreConditionExclusiveQuests)ex.Exchange("PreConditionExclusiveQuests", value.PreConditionExclusiveQuests);
            value.PreConditionNegativeQuests = (PreConditionNegativeQuests)ex.Exchange("PreConditionNegativeQuests", value.PreConditionNegativeQuests);
            value.PreConditionExclusiveItems = (PreConditionExclusiveItems)ex.Exchange("PreConditionExclusiveItems", value.PreConditionExclusiveItems);
            value.PreConditionLv = (PreConditionLv)ex.Exchange("PreConditionLv", value.PreConditionLv);
            value.PreConditionTime = (PreConditionTime)ex.Exchange("PreConditionTime", value.PreConditionTime);
            value.Desc = (string)ex.Exchange("Desc", value.Desc);
            value.OtherDesc = (string)ex.Exchange("OtherDesc", value.OtherDesc);
            value.Items = (List<QuestConditionItem>)ex.Exchange("Items", value.Items);
            value.ExInfo = (QuestExInfo)ex.Exchange("ExInfo", value.ExInfo);
            value.Reward = (RewardInfo)ex.Exchange("Reward", value.Reward);
            value.RewardItems = (List<PlayerInventoryItem>)ex.Exchange("RewardItems", value.RewardItems);
            value.RewardPool = (string)ex.Exchange("RewardPool", value.RewardPool);
            value.RewardPreview = (RewardInfo)ex.Exchange("RewardPreview", value.RewardPreview);
            value.RewardPreview1 = (List<PlayerInventoryItem>)ex.Exchange("RewardPreview1", value.RewardPreview1);
            value.QuestSubmission = (QuestSubmissionMethod)ex.Exchange("QuestSubmission", value.QuestSubmission);
        }

    }
}
