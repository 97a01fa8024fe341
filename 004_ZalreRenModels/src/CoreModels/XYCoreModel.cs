/*
 * Defines plain data models for reward strategies, reward weights, skill picks and character
 * flower data, each with static routines that read, write, clone, compare and exchange an
 * instance, all taking and returning object so a generic caller can invoke them. Nested model
 * values are handed to type-info objects on CoreModelFormatter, while fields declared as a base
 * type go through the generic Melvitor.ObjectType helpers instead. String fields that name other
 * records are resolved on demand by Get...Object helpers through DataStorage. Four of the classes
 * derive from RewardStrategy, and RewardStrategyInfo holds one of them in a field typed as that
 * base. Each class uses the same key names in Read, Write and Exchange.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melvitor.Rex;
using Melvitor;
using ZalreRen;

namespace ZalreRen.Models.CoreModels
// !Melvitor.Editor.ModelNamespace
{
    /// <summary>
    /// 仲裁权重
    /// !Melvitor.Editor.DynamicType
    /// </summary>
    public class RewardStrategyCommonCountInfoWeight
    {
        /// <summary>
        /// !Melvitor.Editor.TypeWriter
        /// !Melvitor.Editor.TypeCloner
        /// !Melvitor.Editor.TypeExchanger
        /// !Melvitor.Editor.TypeReader
        /// !Melvitor.Editor.TypeEquals
        /// </summary>
        public List<CommonCountInfo> Weight = new List<CommonCountInfo>();

        /// <summary>
        /// Builds a fresh instance and appends one CommonCountInfo per "Weight" child node, in
        /// document order; with no such nodes the list stays empty rather than null, because the
        /// field initializer already created it.
        /// </summary>
        public static object ReadRewardStrategyCommonCountInfoWeight(Melvitor.IDataReader reader)
        {
            var result = new RewardStrategyCommonCountInfoWeight();
            foreach (Melvitor.IDataReader node in reader.Nodes("Weight"))
            {
                result.Weight.Add((CommonCountInfo)CoreModelFormatter.CommonCountInfoTypeInfo.Read(node));
            }
            return result;
        }

        /// <summary>
        /// Takes object so a generic caller can invoke it; the cast throws if value is some other
        /// non-null type.
        /// </summary>
        public static void WriteRewardStrategyCommonCountInfoWeight(Melvitor.IDataWriter writer, object value)
        {
            var item = (RewardStrategyCommonCountInfoWeight)value;
            // A null instance writes nothing at all, not even an empty "Weight" array.
            if (item == null)
            {
                return;
            }
            if (item.Weight != null)
            {
                // The declared count is the list's Count and the loop calls Item() once per entry,
                // so the two agree; three entries give Nodes("Weight", 3) followed by three Item()
                // calls.
                Melvitor.IDataArrayWriter array = writer.Nodes("Weight", item.Weight.Count);
                foreach (CommonCountInfo entry in item.Weight)
                {
                    CoreModelFormatter.CommonCountInfoTypeInfo.Write(array.Item(), entry);
                }
                // Finish closes the array once the last item has been written.
                array.Finish();
            }
            else
            {
                // A null list is written as a zero-length array, so the output has the same shape
                // as an empty list and Read rebuilds it as an empty list.
                writer.Nodes("Weight", 0).Finish();
            }
        }

        /// <summary>
        /// Fills target in place when one is given, otherwise a new instance. With a null source
        /// the result is a fresh empty instance when autoNew is true and null when it is false.
        /// </summary>
        public static object CloneRewardStrategyCommonCountInfoWeight(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new RewardStrategyCommonCountInfoWeight() : null;
            }
            var from = (RewardStrategyCommonCountInfoWeight)source;
            // target must be null or of this class, or the cast throws.
            var to = (RewardStrategyCommonCountInfoWeight)target ?? new RewardStrategyCommonCountInfoWeight();
            // Clearing first keeps a reused target from keeping its old entries; without it,
            // copying two entries into a target holding one would leave three.
            to.Weight.Clear();
            foreach (CommonCountInfo entry in from.Weight)
            {
                // Each entry goes through the type info with no target and the same autoNew flag,
                // and its result is stored, not the source's own entry reference.
                to.Weight.Add((CommonCountInfo)CoreModelFormatter.CommonCountInfoTypeInfo.Clone(entry, null, autoNew));
            }
            return to;
        }

        /// <summary>
        /// Both null count as equal; exactly one null is unequal.
        /// </summary>
        public static bool ObjectEqualsRewardStrategyCommonCountInfoWeight(object obj1, object obj2)
        {
            var left = (RewardStrategyCommonCountInfoWeight)obj1;
            var right = (RewardStrategyCommonCountInfoWeight)obj2;
            if (left == null || right == null)
            {
                return left == null && right == null;
            }
            // Checking counts first keeps right.Weight[i] in range and ends early; lists of 2 and
            // 3 entries return false without comparing any element.
            if (left.Weight.Count != right.Weight.Count)
            {
                return false;
            }
            // Compares position by position, so the same entries in a different order are unequal.
            for (int i = 0; i < left.Weight.Count; i++)
            {
                if (!CoreModelFormatter.CommonCountInfoTypeInfo.ObjectEquals(left.Weight[i], right.Weight[i]))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Hands the current list to the exchange under "Weight" and stores whatever it returns,
        /// which may replace the list reference.
        /// </summary>
        public static void ExchangeRewardStrategyCommonCountInfoWeight(object obj, Melvitor.IExchange ex)
        {
            var item = (RewardStrategyCommonCountInfoWeight)obj;
            if (item == null)
            {
                return;
            }
            // The returned object must be a List<CommonCountInfo> or null for this cast to
            // succeed.
            item.Weight = (List<CommonCountInfo>)ex.Exchange("Weight", item.Weight);
        }
    }

    /// <summary>
    /// 特定的报酬
    /// !Melvitor.Editor.DynamicType
    /// </summary>
    public class RewardStrategyCommonInfo : RewardStrategy
    {
        /// <summary>
        /// !Melvitor.Editor.TypeWriter
        /// !Melvitor.Editor.TypeCloner
        /// !Melvitor.Editor.TypeReader
        /// !Melvitor.Editor.TypeEquals
        /// !Melvitor.Editor.TypeExchanger
        /// </summary>
        public bool IsRe;
        /// <summary>
        /// !Melvitor.Editor.TypeWriter
        /// !Melvitor.Editor.TypeCloner
        /// !Melvitor.Editor.TypeReader
        /// !Melvitor.Editor.TypeEquals
        /// !Melvitor.Editor.TypeExchanger
        /// !Melvitor.Editor.ReferenceBy RewardPool
        /// </summary>
        public string Reward;
        /// <summary>
        /// !Melvitor.Editor.TypeWriter
        /// !Melvitor.Editor.TypeCloner
        /// !Melvitor.Editor.TypeReader
        /// !Melvitor.Editor.TypeEquals
        /// !Melvitor.Editor.TypeExchanger
        /// </summary>
        public List<CommonCountInfo> CountWeight = new List<CommonCountInfo>();
        /// <summary>
        /// Resolves the record named by Reward through DataStorage on every call, without caching;
        /// the as operator yields null when the result is not a RewardPool.
        /// </summary>
        public RewardPool GetRewardObject() { return DataStorage.GetObject(Reward, typeof(RewardPool)) as RewardPool; }

        /// <summary>
        /// Reads IsRe and Reward from single named nodes and CountWeight from repeated nodes, the
        /// same keys and order Write uses.
        /// </summary>
        public static object ReadRewardStrategyCommonInfo(Melvitor.IDataReader reader)
        {
            var result = new RewardStrategyCommonInfo();
            result.IsRe = Melvitor.ObjectType.ReadBoolean(reader.Node("IsRe"));
            result.Reward = Melvitor.ObjectType.ReadString(reader.Node("Reward"));
            foreach (Melvitor.IDataReader node in reader.Nodes("CountWeight"))
            {
                result.CountWeight.Add((CommonCountInfo)CoreModelFormatter.CommonCountInfoTypeInfo.Read(node));
            }
            return result;
        }

        /// <summary>
        /// Writes the three fields in the order Read expects; a null instance writes nothing.
        /// </summary>
        public static void WriteRewardStrategyCommonInfo(Melvitor.IDataWriter writer, object value)
        {
            var item = (RewardStrategyCommonInfo)value;
            if (item == null)
            {
                return;
            }
            Melvitor.ObjectType.WriteBoolean(writer.Node("IsRe"), item.IsRe);
            Melvitor.ObjectType.WriteString(writer.Node("Reward"), item.Reward);
            // As in the weight class, a null CountWeight is still written as an empty array, so
            // the node is always present.
            if (item.CountWeight != null)
            {
                Melvitor.IDataArrayWriter array = writer.Nodes("CountWeight", item.CountWeight.Count);
                foreach (CommonCountInfo entry in item.CountWeight)
                {
                    CoreModelFormatter.CommonCountInfoTypeInfo.Write(array.Item(), entry);
                }
                array.Finish();
            }
            else
            {
                writer.Nodes("CountWeight", 0).Finish();
            }
        }

        /// <summary>
        /// IsRe and the Reward string are copied by assignment, since a bool is a value and a
        /// string cannot be changed in place; only CountWeight needs element-wise cloning.
        /// </summary>
        public static object CloneRewardStrategyCommonInfo(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new RewardStrategyCommonInfo() : null;
            }
            var from = (RewardStrategyCommonInfo)source;
            var to = (RewardStrategyCommonInfo)target ?? new RewardStrategyCommonInfo();
            to.IsRe = from.IsRe;
            to.Reward = from.Reward;
            // Emptying the target list first stops a reused target from keeping stale weights
            // ahead of the copied ones.
            to.CountWeight.Clear();
            foreach (CommonCountInfo entry in from.CountWeight)
            {
                to.CountWeight.Add((CommonCountInfo)CoreModelFormatter.CommonCountInfoTypeInfo.Clone(entry, null, autoNew));
            }
            return to;
        }

        public static bool ObjectEqualsRewardStrategyCommonInfo(object obj1, object obj2)
        {
            var left = (RewardStrategyCommonInfo)obj1;
            var right = (RewardStrategyCommonInfo)obj2;
            if (left == null || right == null)
            {
                return left == null && right == null;
            }
            // Reward is compared with string ==, which compares content. All scalar checks and the
            // count check run before the loop, so any mismatch there ends early.
            if (left.IsRe != right.IsRe || left.Reward != right.Reward || left.CountWeight.Count != right.CountWeight.Count)
            {
                return false;
            }
            // Weights are compared in list order through the CommonCountInfo type info.
            for (int i = 0; i < left.CountWeight.Count; i++)
            {
                if (!CoreModelFormatter.CommonCountInfoTypeInfo.ObjectEquals(left.CountWeight[i], right.CountWeight[i]))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Exchanges the three fields under the same keys as Read and Write; the (bool) cast
        /// unboxes the returned object, which must hold a bool.
        /// </summary>
        public static void ExchangeRewardStrategyCommonInfo(object obj, Melvitor.IExchange ex)
        {
            var item = (RewardStrategyCommonInfo)obj;
            if (item == null)
            {
                return;
            }
            item.IsRe = (bool)ex.Exchange("IsRe", item.IsRe);
            item.Reward = (string)ex.Exchange("Reward", item.Reward);
            item.CountWeight = (List<CommonCountInfo>)ex.Exchange("CountWeight", item.CountWeight);
        }
    }

    /// <summary>
    /// 好感度报酬
    /// !Melvitor.Editor.DynamicType
    /// </summary>
    public class RewardStrategyFavorability : RewardStrategy
    {
        /// <summary>
        /// !Melvitor.Editor.TypeWriter
        /// !Melvitor.Editor.TypeCloner
        /// !Melvitor.Editor.TypeReader
        /// !Melvitor.Editor.TypeEquals
        /// !Melvitor.Editor.TypeExchanger
        /// </summary>
        public FavorabilityValue RewardPool;

        /// <summary>
        /// The field named RewardPool holds a FavorabilityValue, not a pool name, so the whole
        /// value is read from one node by the FavorabilityValue type info.
        /// </summary>
        public static object ReadRewardStrategyFavorability(Melvitor.IDataReader reader)
        {
            var result = new RewardStrategyFavorability();
            result.RewardPool = (FavorabilityValue)CoreModelFormatter.FavorabilityValueTypeInfo.Read(reader.Node("RewardPool"));
            return result;
        }

        /// <summary>
        /// Passes the field to the type info as it is, null included; only a null instance is
        /// skipped.
        /// </summary>
        public static void WriteRewardStrategyFavorability(Melvitor.IDataWriter writer, object value)
        {
            var item = (RewardStrategyFavorability)value;
            if (item == null)
            {
                return;
            }
            CoreModelFormatter.FavorabilityValueTypeInfo.Write(writer.Node("RewardPool"), item.RewardPool);
        }

        /// <summary>
        /// The nested value is cloned with a null target, so a reused target gets a replacement
        /// value object rather than having its existing one filled.
        /// </summary>
        public static object CloneRewardStrategyFavorability(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new RewardStrategyFavorability() : null;
            }
            var from = (RewardStrategyFavorability)source;
            var to = (RewardStrategyFavorability)target ?? new RewardStrategyFavorability();
            to.RewardPool = (FavorabilityValue)CoreModelFormatter.FavorabilityValueTypeInfo.Clone(from.RewardPool, null, autoNew);
            return to;
        }

        /// <summary>
        /// Past the null checks, equality is just the type info's comparison of the two nested
        /// values.
        /// </summary>
        public static bool ObjectEqualsRewardStrategyFavorability(object obj1, object obj2)
        {
            var left = (RewardStrategyFavorability)obj1;
            var right = (RewardStrategyFavorability)obj2;
            if (left == null || right == null)
            {
                return left == null && right == null;
            }
            return CoreModelFormatter.FavorabilityValueTypeInfo.ObjectEquals(left.RewardPool, right.RewardPool);
        }

        /// <summary>
        /// Only one field takes part, exchanged under "RewardPool" and cast back to
        /// FavorabilityValue.
        /// </summary>
        public static void ExchangeRewardStrategyFavorability(object obj, Melvitor.IExchange ex)
        {
            var item = (RewardStrategyFavorability)obj;
            if (item == null)
            {
                return;
            }
            item.RewardPool = (FavorabilityValue)ex.Exchange("RewardPool", item.RewardPool);
        }
    }

    /// <summary>
    /// 固定报酬
    /// !Melvitor.Editor.DynamicType
    /// </summary>
    public class RewardStrategyFixed : RewardStrategy
    {
        /// <summary>
        /// !Melvitor.Editor.TypeWriter
        /// !Melvitor.Editor.TypeCloner
        /// !Melvitor.Editor.TypeReader
        /// !Melvitor.Editor.TypeEquals
        /// !Melvitor.Editor.TypeExchanger
        /// </summary>
        public RewardInfo Reward;

        /// <summary>
        /// Reads the single Reward node through the RewardInfo type info; there is no separate
        /// count or weight data.
        /// </summary>
        public static object ReadRewardStrategyFixed(Melvitor.IDataReader reader)
        {
            var result = new RewardStrategyFixed();
            result.Reward = (RewardInfo)CoreModelFormatter.RewardInfoTypeInfo.Read(reader.Node("Reward"));
            return result;
        }

        /// <summary>
        /// Writes the RewardInfo under "Reward", matching the key Read uses.
        /// </summary>
        public static void WriteRewardStrategyFixed(Melvitor.IDataWriter writer, object value)
        {
            var item = (RewardStrategyFixed)value;
            if (item == null)
            {
                return;
            }
            CoreModelFormatter.RewardInfoTypeInfo.Write(writer.Node("Reward"), item.Reward);
        }

        /// <summary>
        /// Clones the RewardInfo with no target, so a reused target's Reward is replaced by the
        /// returned object.
        /// </summary>
        public static object CloneRewardStrategyFixed(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new RewardStrategyFixed() : null;
            }
            var from = (RewardStrategyFixed)source;
            var to = (RewardStrategyFixed)target ?? new RewardStrategyFixed();
            to.Reward = (RewardInfo)CoreModelFormatter.RewardInfoTypeInfo.Clone(from.Reward, null, autoNew);
            return to;
        }

        /// <summary>
        /// Two instances are equal exactly when the RewardInfo type info says their Reward values
        /// are equal.
        /// </summary>
        public static bool ObjectEqualsRewardStrategyFixed(object obj1, object obj2)
        {
            var left = (RewardStrategyFixed)obj1;
            var right = (RewardStrategyFixed)obj2;
            if (left == null || right == null)
            {
                return left == null && right == null;
            }
            return CoreModelFormatter.RewardInfoTypeInfo.ObjectEquals(left.Reward, right.Reward);
        }

        /// <summary>
        /// Exchanges the Reward field and casts the returned object back to RewardInfo.
        /// </summary>
        public static void ExchangeRewardStrategyFixed(object obj, Melvitor.IExchange ex)
        {
            var item = (RewardStrategyFixed)obj;
            if (item == null)
            {
                return;
            }
            item.Reward = (RewardInfo)ex.Exchange("Reward", item.Reward);
        }
    }

    /// <summary>
    /// 奖励数据
    /// !Melvitor.Editor.DynamicType
    /// </summary>
    public class RewardStrategyInfo
    {
        /// <summary>
        /// !Melvitor.Editor.TypeWriter
        /// !Melvitor.Editor.TypeCloner
        /// !Melvitor.Editor.TypeExchanger
        /// !Melvitor.Editor.TypeReader
        /// !Melvitor.Editor.TypeEquals
        /// </summary>
        public RewardStrategy Strategy;

        /// <summary>
        /// Strategy is declared as the base RewardStrategy, so it is read through
        /// ObjectType.ReadObject with no fixed type rather than a per-class type info. The cast
        /// throws if the object read is not a RewardStrategy and lets null through.
        /// </summary>
        public static object ReadRewardStrategyInfo(Melvitor.IDataReader reader)
        {
            var result = new RewardStrategyInfo();
            result.Strategy = (RewardStrategy)Melvitor.ObjectType.ReadObject(reader.Node("Strategy"), (Type)null);
            return result;
        }

        /// <summary>
        /// Uses the generic ObjectType writer, matching the generic reader above, because the field
        /// can hold any RewardStrategy subclass.
        /// </summary>
        public static void WriteRewardStrategyInfo(Melvitor.IDataWriter writer, object value)
        {
            var item = (RewardStrategyInfo)value;
            if (item == null)
            {
                return;
            }
            Melvitor.ObjectType.WriteObject(writer.Node("Strategy"), item.Strategy, false);
        }

        /// <summary>
        /// The generic Clone&lt;RewardStrategy&gt; is given a null target, so the target's Strategy
        /// is replaced by the returned object.
        /// </summary>
        public static object CloneRewardStrategyInfo(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new RewardStrategyInfo() : null;
            }
            var from = (RewardStrategyInfo)source;
            var to = (RewardStrategyInfo)target ?? new RewardStrategyInfo();
            to.Strategy = Melvitor.ObjectType.Clone<RewardStrategy>(from.Strategy, null, autoNew);
            return to;
        }

        /// <summary>
        /// Comparison of the two strategies is left to ObjectType.ObjectEquals, since their
        /// concrete classes are not fixed here.
        /// </summary>
        public static bool ObjectEqualsRewardStrategyInfo(object obj1, object obj2)
        {
            var left = (RewardStrategyInfo)obj1;
            var right = (RewardStrategyInfo)obj2;
            if (left == null || right == null)
            {
                return left == null && right == null;
            }
            return Melvitor.ObjectType.ObjectEquals(left.Strategy, right.Strategy);
        }

        /// <summary>
        /// The returned object must be a RewardStrategy or null for the cast to succeed.
        /// </summary>
        public static void ExchangeRewardStrategyInfo(object obj, Melvitor.IExchange ex)
        {
            var item = (RewardStrategyInfo)obj;
            if (item == null)
            {
                return;
            }
            item.Strategy = (RewardStrategy)ex.Exchange("Strategy", item.Strategy);
        }
    }

    /// <summary>
    /// 事件钩子的奖励检查结果
    /// !Melvitor.Editor.DynamicType
    /// </summary>
    public class RewardStrategYonHookInfo : RewardStrategy
    {
        /// <summary>
        /// !Melvitor.Editor.TypeWriter
        /// !Melvitor.Editor.TypeCloner
        /// !Melvitor.Editor.TypeReader
        /// !Melvitor.Editor.TypeEquals
        /// !Melvitor.Editor.TypeExchanger
        /// </summary>
        public bool IsRe;
        /// <summary>
        /// !Melvitor.Editor.TypeWriter
        /// !Melvitor.Editor.TypeCloner
        /// !Melvitor.Editor.TypeReader
        /// !Melvitor.Editor.TypeEquals
        /// !Melvitor.Editor.TypeExchanger
        /// !Melvitor.Editor.ReferenceBy RewardPool
        /// </summary>
        public string Reward;
        /// <summary>
        /// !Melvitor.Editor.TypeWriter
        /// !Melvitor.Editor.TypeCloner
        /// !Melvitor.Editor.TypeReader
        /// !Melvitor.Editor.TypeEquals
        /// !Melvitor.Editor.TypeExchanger
        /// !Melvitor.Editor.ReferenceBy RewardPool
        /// </summary>
        public string DefaultReward;
        /// <summary>
        /// !Melvitor.Editor.TypeWriter
        /// !Melvitor.Editor.TypeCloner
        /// !Melvitor.Editor.TypeReader
        /// !Melvitor.Editor.TypeEquals
        /// !Melvitor.Editor.TypeExchanger
        /// </summary>
        public List<CommonCountInfo> CountWeight = new List<CommonCountInfo>();
        /// <summary>
        /// Each call resolves the Reward name through DataStorage again; a result that is not a
        /// RewardPool comes back as null.
        /// </summary>
        public RewardPool GetRewardObject() { return DataStorage.GetObject(Reward, typeof(RewardPool)) as RewardPool; }
        /// <summary>
        /// Same lookup as the line above, applied to DefaultReward, so the two names can point at
        /// different pools.
        /// </summary>
        public RewardPool GetDefaultRewardObject() { return DataStorage.GetObject(DefaultReward, typeof(RewardPool)) as RewardPool; }

        /// <summary>
        /// Reads the three single fields and then the repeated CountWeight nodes, in the order
        /// Write emits them.
        /// </summary>
        public static object ReadRewardStrategYonHookInfo(Melvitor.IDataReader reader)
        {
            var result = new RewardStrategYonHookInfo();
            result.IsRe = Melvitor.ObjectType.ReadBoolean(reader.Node("IsRe"));
            result.Reward = Melvitor.ObjectType.ReadString(reader.Node("Reward"));
            result.DefaultReward = Melvitor.ObjectType.ReadString(reader.Node("DefaultReward"));
            foreach (Melvitor.IDataReader node in reader.Nodes("CountWeight"))
            {
                result.CountWeight.Add((CommonCountInfo)CoreModelFormatter.CommonCountInfoTypeInfo.Read(node));
            }
            return result;
        }

        /// <summary>
        /// A null instance is skipped; otherwise all four keys are written, with CountWeight always
        /// present as an array.
        /// </summary>
        public static void WriteRewardStrategYonHookInfo(Melvitor.IDataWriter writer, object value)
        {
            var item = (RewardStrategYonHookInfo)value;
            if (item == null)
            {
                return;
            }
            Melvitor.ObjectType.WriteBoolean(writer.Node("IsRe"), item.IsRe);
            Melvitor.ObjectType.WriteString(writer.Node("Reward"), item.Reward);
            Melvitor.ObjectType.WriteString(writer.Node("DefaultReward"), item.DefaultReward);
            // A null weight list is written as a zero-length array.
            if (item.CountWeight != null)
            {
                Melvitor.IDataArrayWriter array = writer.Nodes("CountWeight", item.CountWeight.Count);
                foreach (CommonCountInfo entry in item.CountWeight)
                {
                    CoreModelFormatter.CommonCountInfoTypeInfo.Write(array.Item(), entry);
                }
                array.Finish();
            }
            else
            {
                writer.Nodes("CountWeight", 0).Finish();
            }
        }

        /// <summary>
        /// Copies both reward names and the flag by assignment, then rebuilds CountWeight from
        /// per-entry clones.
        /// </summary>
        public static object CloneRewardStrategYonHookInfo(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new RewardStrategYonHookInfo() : null;
            }
            var from = (RewardStrategYonHookInfo)source;
            var to = (RewardStrategYonHookInfo)target ?? new RewardStrategYonHookInfo();
            to.IsRe = from.IsRe;
            to.Reward = from.Reward;
            to.DefaultReward = from.DefaultReward;
            // Clearing before refilling keeps a reused target's old weights out of the result.
            to.CountWeight.Clear();
            foreach (CommonCountInfo entry in from.CountWeight)
            {
                to.CountWeight.Add((CommonCountInfo)CoreModelFormatter.CommonCountInfoTypeInfo.Clone(entry, null, autoNew));
            }
            return to;
        }

        public static bool ObjectEqualsRewardStrategYonHookInfo(object obj1, object obj2)
        {
            var left = (RewardStrategYonHookInfo)obj1;
            var right = (RewardStrategYonHookInfo)obj2;
            if (left == null || right == null)
            {
                return left == null && right == null;
            }
            // Both reward names must match by content, along with the flag and the weight count,
            // before the element loop runs.
            if (left.IsRe != right.IsRe || left.Reward != right.Reward || left.DefaultReward != right.DefaultReward
                || left.CountWeight.Count != right.CountWeight.Count)
            {
                return false;
            }
            // Order matters: weights that are equal but placed differently make the instances
            // unequal.
            for (int i = 0; i < left.CountWeight.Count; i++)
            {
                if (!CoreModelFormatter.CommonCountInfoTypeInfo.ObjectEquals(left.CountWeight[i], right.CountWeight[i]))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// All four fields are exchanged under the same keys that Read and Write use.
        /// </summary>
        public static void ExchangeRewardStrategYonHookInfo(object obj, Melvitor.IExchange ex)
        {
            var item = (RewardStrategYonHookInfo)obj;
            if (item == null)
            {
                return;
            }
            item.IsRe = (bool)ex.Exchange("IsRe", item.IsRe);
            item.Reward = (string)ex.Exchange("Reward", item.Reward);
            item.DefaultReward = (string)ex.Exchange("DefaultReward", item.DefaultReward);
            item.CountWeight = (List<CommonCountInfo>)ex.Exchange("CountWeight", item.CountWeight);
        }
    }

    /// <summary>
    /// 炼化报酬
    /// !Melvitor.Editor.DynamicType
    /// </summary>
    public class RewardStrategyRefine
    {
        /// <summary>
        /// !Melvitor.Editor.TypeWriter
        /// !Melvitor.Editor.TypeCloner
        /// !Melvitor.Editor.TypeExchanger
        /// !Melvitor.Editor.TypeReader
        /// !Melvitor.Editor.TypeEquals
        /// !Melvitor.Editor.ReferenceBy RefineReward
        /// </summary>
        public string GroupId;

        /// <summary>
        /// This class declares no base class, so unlike the strategies above it cannot be stored in
        /// RewardStrategyInfo.Strategy. Its one field, GroupId, is read as a string.
        /// </summary>
        public static object ReadRewardStrategyRefine(Melvitor.IDataReader reader)
        {
            var result = new RewardStrategyRefine();
            result.GroupId = Melvitor.ObjectType.ReadString(reader.Node("GroupId"));
            return result;
        }

        /// <summary>
        /// Writes GroupId under the same key Read uses; a null instance writes nothing.
        /// </summary>
        public static void WriteRewardStrategyRefine(Melvitor.IDataWriter writer, object value)
        {
            var item = (RewardStrategyRefine)value;
            if (item == null)
            {
                return;
            }
            Melvitor.ObjectType.WriteString(writer.Node("GroupId"), item.GroupId);
        }

        /// <summary>
        /// Only a string is copied, so no nested clone is needed.
        /// </summary>
        public static object CloneRewardStrategyRefine(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new RewardStrategyRefine() : null;
            }
            var from = (RewardStrategyRefine)source;
            var to = (RewardStrategyRefine)target ?? new RewardStrategyRefine();
            to.GroupId = from.GroupId;
            return to;
        }

        /// <summary>
        /// Equality is content equality of GroupId, so two null GroupIds compare equal.
        /// </summary>
        public static bool ObjectEqualsRewardStrategyRefine(object obj1, object obj2)
        {
            var left = (RewardStrategyRefine)obj1;
            var right = (RewardStrategyRefine)obj2;
            if (left == null || right == null)
            {
                return left == null && right == null;
            }
            return left.GroupId == right.GroupId;
        }

        /// <summary>
        /// Exchanges GroupId and casts the result back to string.
        /// </summary>
        public static void ExchangeRewardStrategyRefine(object obj, Melvitor.IExchange ex)
        {
            var item = (RewardStrategyRefine)obj;
            if (item == null)
            {
                return;
            }
            item.GroupId = (string)ex.Exchange("GroupId", item.GroupId);
        }
    }

    /// <summary>
    /// 天资技能信息
    /// !Melvitor.Editor.DynamicType
    /// </summary>
    public class RoleCreateDestinySkillInfo
    {
        /// <summary>
        /// !Melvitor.Editor.TypeWriter
        /// !Melvitor.Editor.TypeCloner
        /// !Melvitor.Editor.TypeReader
        /// !Melvitor.Editor.TypeEquals
        /// !Melvitor.Editor.TypeExchanger
        /// !Melvitor.Editor.ReferenceBy SkillInfo
        /// </summary>
        public string Skill;
        /// <summary>
        /// !Melvitor.Editor.TypeWriter
        /// !Melvitor.Editor.TypeCloner
        /// !Melvitor.Editor.TypeReader
        /// !Melvitor.Editor.TypeEquals
        /// !Melvitor.Editor.TypeExchanger
        /// </summary>
        public int Weight;
        /// <summary>
        /// Resolves the Skill name to a SkillInfo from the BattleModels namespace; the as operator
        /// gives null for a result of any other type.
        /// </summary>
        public ZalreRen.Models.BattleModels.SkillInfo GetSkillObject() { return DataStorage.GetObject(Skill, typeof(ZalreRen.Models.BattleModels.SkillInfo)) as ZalreRen.Models.BattleModels.SkillInfo; }

        /// <summary>
        /// Reads the skill name and its Int32 weight from their own named nodes.
        /// </summary>
        public static object ReadRoleCreateDestinySkillInfo(Melvitor.IDataReader reader)
        {
            var result = new RoleCreateDestinySkillInfo();
            result.Skill = Melvitor.ObjectType.ReadString(reader.Node("Skill"));
            result.Weight = Melvitor.ObjectType.ReadInt32(reader.Node("Weight"));
            return result;
        }

        /// <summary>
        /// Writes Skill then Weight, the keys Read expects.
        /// </summary>
        public static void WriteRoleCreateDestinySkillInfo(Melvitor.IDataWriter writer, object value)
        {
            var item = (RoleCreateDestinySkillInfo)value;
            if (item == null)
            {
                return;
            }
            Melvitor.ObjectType.WriteString(writer.Node("Skill"), item.Skill);
            Melvitor.ObjectType.WriteInt32(writer.Node("Weight"), item.Weight);
        }

        /// <summary>
        /// Both fields are copied by assignment, since a string and an int need no deep copy.
        /// </summary>
        public static object CloneRoleCreateDestinySkillInfo(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new RoleCreateDestinySkillInfo() : null;
            }
            var from = (RoleCreateDestinySkillInfo)source;
            var to = (RoleCreateDestinySkillInfo)target ?? new RoleCreateDestinySkillInfo();
            to.Skill = from.Skill;
            to.Weight = from.Weight;
            return to;
        }

        /// <summary>
        /// Equal when both the skill name and the weight match; the same skill with weights 3 and 5
        /// is unequal.
        /// </summary>
        public static bool ObjectEqualsRoleCreateDestinySkillInfo(object obj1, object obj2)
        {
            var left = (RoleCreateDestinySkillInfo)obj1;
            var right = (RoleCreateDestinySkillInfo)obj2;
            if (left == null || right == null)
            {
                return left == null && right == null;
            }
            return left.Skill == right.Skill && left.Weight == right.Weight;
        }

        /// <summary>
        /// The (int) cast unboxes the returned object, which must hold an int.
        /// </summary>
        public static void ExchangeRoleCreateDestinySkillInfo(object obj, Melvitor.IExchange ex)
        {
            var item = (RoleCreateDestinySkillInfo)obj;
            if (item == null)
            {
                return;
            }
            item.Skill = (string)ex.Exchange("Skill", item.Skill);
            item.Weight = (int)ex.Exchange("Weight", item.Weight);
        }
    }

    /// <summary>
    /// 角色增加数据
    /// !Melvitor.Editor.DynamicType
    /// </summary>
    public class RoleFlowerAdd
    {
        /// <summary>
        /// !Melvitor.Editor.TypeWriter
        /// !Melvitor.Editor.TypeCloner
        /// !Melvitor.Editor.TypeReader
        /// !Melvitor.Editor.TypeEquals
        /// !Melvitor.Editor.TypeExchanger
        /// !Melvitor.Editor.ReferenceBy CharacterInfo
        /// </summary>
        public string Character;
        /// <summary>
        /// !Melvitor.Editor.TypeWriter
        /// !Melvitor.Editor.TypeCloner
        /// !Melvitor.Editor.TypeReader
        /// !Melvitor.Editor.TypeEquals
        /// !Melvitor.Editor.TypeExchanger
        /// </summary>
        public List<DateCharacterInfoType> UnLockInfo = new List<DateCharacterInfoType>();
        /// <summary>
        /// !Melvitor.Editor.TypeWriter
        /// !Melvitor.Editor.TypeCloner
        /// !Melvitor.Editor.TypeReader
        /// !Melvitor.Editor.TypeEquals
        /// !Melvitor.Editor.TypeExchanger
        /// </summary>
        public int AddNum;
        /// <summary>
        /// Looks up the Character name through DataStorage each call and returns null when the
        /// result is not a CharacterInfo.
        /// </summary>
        public CharacterInfo GetCharacterObject() { return DataStorage.GetObject(Character, typeof(CharacterInfo)) as CharacterInfo; }

        /// <summary>
        /// Each "UnLockInfo" node is read as a DateCharacterInfoType enum value and appended in
        /// order, and AddNum is read last as an Int32.
        /// </summary>
        public static object ReadRoleFlowerAdd(Melvitor.IDataReader reader)
        {
            var result = new RoleFlowerAdd();
            result.Character = Melvitor.ObjectType.ReadString(reader.Node("Character"));
            foreach (Melvitor.IDataReader node in reader.Nodes("UnLockInfo"))
            {
                result.UnLockInfo.Add((DateCharacterInfoType)Melvitor.ObjectType.ReadEnum(node, typeof(DateCharacterInfoType)));
            }
            result.AddNum = Melvitor.ObjectType.ReadInt32(reader.Node("AddNum"));
            return result;
        }

        /// <summary>
        /// Writes Character, the UnLockInfo array and AddNum in the same order Read consumes them.
        /// </summary>
        public static void WriteRoleFlowerAdd(Melvitor.IDataWriter writer, object value)
        {
            var item = (RoleFlowerAdd)value;
            if (item == null)
            {
                return;
            }
            Melvitor.ObjectType.WriteString(writer.Node("Character"), item.Character);
            // The declared count matches the number of Item() calls; a null list is written as an
            // empty array.
            if (item.UnLockInfo != null)
            {
                Melvitor.IDataArrayWriter array = writer.Nodes("UnLockInfo", item.UnLockInfo.Count);
                foreach (DateCharacterInfoType entry in item.UnLockInfo)
                {
                    // Each enum value goes through WriteEnum, matching ReadEnum on the reading
                    // side.
                    Melvitor.ObjectType.WriteEnum(array.Item(), entry);
                }
                array.Finish();
            }
            else
            {
                writer.Nodes("UnLockInfo", 0).Finish();
            }
            Melvitor.ObjectType.WriteInt32(writer.Node("AddNum"), item.AddNum);
        }

        /// <summary>
        /// Character and AddNum are copied by assignment, and the enum list is rebuilt in the
        /// target.
        /// </summary>
        public static object CloneRoleFlowerAdd(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new RoleFlowerAdd() : null;
            }
            var from = (RoleFlowerAdd)source;
            var to = (RoleFlowerAdd)target ?? new RoleFlowerAdd();
            to.Character = from.Character;
            // Clearing first keeps a reused target from keeping its old enum entries ahead of the
            // copied ones.
            to.UnLockInfo.Clear();
            // Enum values are plain values, so they are added directly without the per-entry clone
            // the model lists need.
            foreach (DateCharacterInfoType entry in from.UnLockInfo)
            {
                to.UnLockInfo.Add(entry);
            }
            to.AddNum = from.AddNum;
            return to;
        }

        /// <summary>
        /// Character and list length are checked first, so the index loop stays in range for both
        /// lists.
        /// </summary>
        public static bool ObjectEqualsRoleFlowerAdd(object obj1, object obj2)
        {
            var left = (RoleFlowerAdd)obj1;
            var right = (RoleFlowerAdd)obj2;
            if (left == null || right == null)
            {
                return left == null && right == null;
            }
            if (left.Character != right.Character || left.UnLockInfo.Count != right.UnLockInfo.Count)
            {
                return false;
            }
            // Enum entries are compared by value in list order.
            for (int i = 0; i < left.UnLockInfo.Count; i++)
            {
                if (left.UnLockInfo[i] != right.UnLockInfo[i])
                {
                    return false;
                }
            }
            // AddNum is checked only after every list entry matches.
            return left.AddNum == right.AddNum;
        }

        /// <summary>
        /// The returned UnLockInfo object must be a List&lt;DateCharacterInfoType&gt; or null, and
        /// the AddNum result must hold an int.
        /// </summary>
        public static void ExchangeRoleFlowerAdd(object obj, Melvitor.IExchange ex)
        {
            var item = (RoleFlowerAdd)obj;
            if (item == null)
            {
                return;
            }
            item.Character = (string)ex.Exchange("Character", item.Character);
            item.UnLockInfo = (List<DateCharacterInfoType>)ex.Exchange("UnLockInfo", item.UnLockInfo);
            item.AddNum = (int)ex.Exchange("AddNum", item.AddNum);
        }
    }

    /// <summary>
    /// 攒花增加结果
    /// !Melvitor.Editor.DynamicType
    /// </summary>
    public class RoleFlowerAddResult
    {
        /// <summary>
        /// !Melvitor.Editor.TypeWriter
        /// !Melvitor.Editor.TypeCloner
        /// !Melvitor.Editor.TypeReader
        /// !Melvitor.Editor.TypeEquals
        /// !Melvitor.Editor.TypeExchanger
        /// </summary>
        public PlayerCharacterItemEx exItem;

        /// <summary>
        /// exItem is read through the generic ObjectType.ReadObject with no fixed type and then
        /// cast to PlayerCharacterItemEx; the cast throws for any other type and lets null through.
        /// </summary>
        public static object ReadRoleFlowerAddResult(Melvitor.IDataReader reader)
        {
            var result = new RoleFlowerAddResult();
            result.exItem = (PlayerCharacterItemEx)Melvitor.ObjectType.ReadObject(reader.Node("exItem"), (Type)null);
            return result;
        }

        /// <summary>
        /// Written with the generic ObjectType writer, matching the generic reader used in Read.
        /// </summary>
        public static void WriteRoleFlowerAddResult(Melvitor.IDataWriter writer, object value)
        {
            var item = (RoleFlowerAddResult)value;
            if (item == null)
            {
                return;
            }
            Melvitor.ObjectType.WriteObject(writer.Node("exItem"), item.exItem, false);
        }

        /// <summary>
        /// The generic Clone with a null target replaces the target's exItem with the returned
        /// object.
        /// </summary>
        public static object CloneRoleFlowerAddResult(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new RoleFlowerAddResult() : null;
            }
            var from = (RoleFlowerAddResult)source;
            var to = (RoleFlowerAddResult)target ?? new RoleFlowerAddResult();
            to.exItem = Melvitor.ObjectType.Clone<PlayerCharacterItemEx>(from.exItem, null, autoNew);
            return to;
        }

        /// <summary>
        /// Comparison of the two exItem values is left to ObjectType.ObjectEquals.
        /// </summary>
        public static bool ObjectEqualsRoleFlowerAddResult(object obj1, object obj2)
        {
            var left = (RoleFlowerAddResult)obj1;
            var right = (RoleFlowerAddResult)obj2;
            if (left == null || right == null)
            {
                return left == null && right == null;
            }
            return Melvitor.ObjectType.ObjectEquals(left.exItem, right.exItem);
        }

        /// <summary>
        /// Exchanges exItem and casts the result back to PlayerCharacterItemEx.
        /// </summary>
        public static void ExchangeRoleFlowerAddResult(object obj, Melvitor.IExchange ex)
        {
            var item = (RoleFlowerAddResult)obj;
            if (item == null)
            {
                return;
            }
            item.exItem = (PlayerCharacterItemEx)ex.Exchange("exItem", item.exItem);
        }
    }

    /// <summary>
    /// 角色增加数据
    /// !Melvitor.Editor.DynamicType
    /// </summary>
    public class RoleFlowerDrinkAdd
    {
        /// <summary>
        /// !Melvitor.Editor.TypeWriter
        /// !Melvitor.Editor.TypeCloner
        /// !Melvitor.Editor.TypeReader
        /// !Melvitor.Editor.TypeEquals
        /// !Melvitor.Editor.TypeExchanger
        /// !Melvitor.Editor.ReferenceBy CharacterInfo
        /// </summary>
        public string Character;
        /// <summary>
        /// !Melvitor.Editor.TypeWriter
        /// !Melvitor.Editor.TypeCloner
        /// !Melvitor.Editor.TypeReader
        /// !Melvitor.Editor.TypeEquals
        /// !Melvitor.Editor.TypeExchanger
        /// </summary>
        public FlowerDrinkActionType AddType;
        /// <summary>
        /// Resolves Character to a CharacterInfo through DataStorage, giving null when the result
        /// is of another type.
        /// </summary>
        public CharacterInfo GetCharacterObject() { return DataStorage.GetObject(Character, typeof(CharacterInfo)) as CharacterInfo; }

        /// <summary>
        /// Reads the character name, then AddType as a FlowerDrinkActionType enum from its own
        /// node.
        /// </summary>
        public static object ReadRoleFlowerDrinkAdd(Melvitor.IDataReader reader)
        {
            var result = new RoleFlowerDrinkAdd();
            result.Character = Melvitor.ObjectType.ReadString(reader.Node("Character"));
            result.AddType = (FlowerDrinkActionType)Melvitor.ObjectType.ReadEnum(reader.Node("AddType"), typeof(FlowerDrinkActionType));
            return result;
        }

        /// <summary>
        /// Writes Character and then AddType as an enum, matching Read.
        /// </summary>
        public static void WriteRoleFlowerDrinkAdd(Melvitor.IDataWriter writer, object value)
        {
            var item = (RoleFlowerDrinkAdd)value;
            if (item == null)
            {
                return;
            }
            Melvitor.ObjectType.WriteString(writer.Node("Character"), item.Character);
            Melvitor.ObjectType.WriteEnum(writer.Node("AddType"), item.AddType);
        }

        /// <summary>
        /// Both fields are copied by assignment: a string and an enum value.
        /// </summary>
        public static object CloneRoleFlowerDrinkAdd(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new RoleFlowerDrinkAdd() : null;
            }
            var from = (RoleFlowerDrinkAdd)source;
            var to = (RoleFlowerDrinkAdd)target ?? new RoleFlowerDrinkAdd();
            to.Character = from.Character;
            to.AddType = from.AddType;
            return to;
        }

        /// <summary>
        /// Equal only when the character name and the enum value both match.
        /// </summary>
        public static bool ObjectEqualsRoleFlowerDrinkAdd(object obj1, object obj2)
        {
            var left = (RoleFlowerDrinkAdd)obj1;
            var right = (RoleFlowerDrinkAdd)obj2;
            if (left == null || right == null)
            {
                return left == null && right == null;
            }
            return left.Character == right.Character && left.AddType == right.AddType;
        }

        /// <summary>
        /// The (FlowerDrinkActionType) cast unboxes the returned object, which must hold that enum
        /// type.
        /// </summary>
        public static void ExchangeRoleFlowerDrinkAdd(object obj, Melvitor.IExchange ex)
        {
            var item = (RoleFlowerDrinkAdd)obj;
            if (item == null)
            {
                return;
            }
            item.Character = (string)ex.Exchange("Character", item.Character);
            item.AddType = (FlowerDrinkActionType)ex.Exchange("AddType", item.AddType);
        }
    }
}
