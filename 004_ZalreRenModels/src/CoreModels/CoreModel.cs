/*
 * Defines eight serializable record classes that hold integers, strings, enums, nested objects and
 * string keys. Each class carries the same five static routines: Read, Write, Clone, ObjectEquals
 * and Exchange. Read always builds a fresh instance from named child nodes of an IDataReader.
 * Write emits the same node names to an IDataWriter, and Exchange passes each field under that
 * name through an IExchange and stores back the returned value. Nested DialogPool and RewardInfo
 * fields are handed to the shared type-info objects on ViewModelFormatter and CoreModelFormatter.
 * FavorabilityValue and FeedBackInfo keep only string keys, which DataStorage.GetObject resolves
 * into RewardStrategyInfo or FeedBackDesc objects when asked.
 */
using System;
using System.Linq;
using EnumsNET;
using Melvitor;
using ZalreRen.Models.ViewModels;

namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// 角色经验状态
    /// </summary>
    public class ExpChanged
    {
        /// <summary>
        /// 角色Id
        /// </summary>
        public string RoleId;

        /// <summary>
        /// 等级经验
        /// </summary>
        public int LvExp;

        /// <summary>
        /// 添加经验
        /// </summary>
        public int AddExp;

        /// <summary>
        /// 是否经验满了
        /// </summary>
        public bool IsFull;

        /// <summary>
        /// Always returns a new ExpChanged built from the child nodes RoleId, LvExp, AddExp and
        /// IsFull. These names must stay identical to those in WriteExpChanged and
        /// ExchangeExpChanged, or data written by one routine will not be found by the other. The
        /// result is typed as object, so callers cast it.
        /// </summary>
        public static object ReadExpChanged(IDataReader reader)
        {
            ExpChanged item = new ExpChanged();
            item.RoleId = ObjectType.ReadString(reader.Node("RoleId"));
            item.LvExp = ObjectType.ReadInt32(reader.Node("LvExp"));
            item.AddExp = ObjectType.ReadInt32(reader.Node("AddExp"));
            item.IsFull = ObjectType.ReadBoolean(reader.Node("IsFull"));
            return item;
        }

        /// <summary>
        /// Emits the four fields under the same node names and in the same order that
        /// ReadExpChanged consumes them. The value is cast first, so an object of another type
        /// throws InvalidCastException.
        /// </summary>
        public static void WriteExpChanged(IDataWriter writer, object value)
        {
            ExpChanged item = (ExpChanged)value;
            // A null value makes no writer call at all, so nothing is emitted for it.
            if (item == null)
            {
                return;
            }
            ObjectType.WriteString(writer.Node("RoleId"), item.RoleId);
            ObjectType.WriteInt32(writer.Node("LvExp"), item.LvExp);
            ObjectType.WriteInt32(writer.Node("AddExp"), item.AddExp);
            ObjectType.WriteBoolean(writer.Node("IsFull"), item.IsFull);
        }

        /// <summary>
        /// Copies source into target, or into a new ExpChanged when target is null, and returns the
        /// instance written to. Every field is a value type or an immutable string, so the copy
        /// shares no mutable state with source.
        /// </summary>
        public static object CloneExpChanged(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                // A null source yields a fresh default instance only when autoNew is true,
                // otherwise null. In both cases target is left untouched and is not returned.
                return autoNew ? new ExpChanged() : null;
            }
            ExpChanged from = (ExpChanged)source;
            // A supplied target is reused in place, so callers holding a reference to it see the
            // copied values.
            ExpChanged to = target != null ? (ExpChanged)target : new ExpChanged();
            to.RoleId = from.RoleId;
            to.LvExp = from.LvExp;
            to.AddExp = from.AddExp;
            to.IsFull = from.IsFull;
            return to;
        }

        /// <summary>
        /// Compares field by field. For strings, C#'s == compares contents ordinally, so two
        /// separately built "r1" ids still match.
        /// </summary>
        public static bool ObjectEqualsExpChanged(object obj1, object obj2)
        {
            ExpChanged left = (ExpChanged)obj1;
            ExpChanged right = (ExpChanged)obj2;
            // The null checks run before any field access. Two nulls compare equal, and exactly
            // one null compares unequal without being dereferenced.
            if (left == null && right == null)
            {
                return true;
            }
            if (left == null || right == null)
            {
                return false;
            }
            return left.RoleId == right.RoleId
                && left.LvExp == right.LvExp
                && left.AddExp == right.AddExp
                && left.IsFull == right.IsFull;
        }

        /// <summary>
        /// Hands each field to the IExchange under its node name together with its current value,
        /// then casts what comes back and assigns it. The exchange can therefore both observe and
        /// replace every field.
        /// </summary>
        public static void ExchangeExpChanged(object obj, IExchange ex)
        {
            ExpChanged item = (ExpChanged)obj;
            // A null item skips every Exchange call.
            if (item == null)
            {
                return;
            }
            // Each cast must match the field's exact type. Unboxing an int field only succeeds
            // when a boxed int is returned, and a boxed value of another numeric type throws.
            item.RoleId = (string)ex.Exchange("RoleId", item.RoleId);
            item.LvExp = (int)ex.Exchange("LvExp", item.LvExp);
            item.AddExp = (int)ex.Exchange("AddExp", item.AddExp);
            item.IsFull = (bool)ex.Exchange("IsFull", item.IsFull);
        }
    }

    /// <summary>
    /// Holds six DialogPool slots, three Love and three Like. Every static routine below walks them
    /// in the same Love1 to Like3 order and hands per-slot work to
    /// ViewModelFormatter.DialogPoolTypeInfo.
    /// </summary>
    public class FavorabilityDialog
    {
        /// <summary>
        /// 爱的对话 1
        /// </summary>
        public DialogPool Love1;

        /// <summary>
        /// 爱的对话 2
        /// </summary>
        public DialogPool Love2;

        /// <summary>
        /// 爱的对话 3
        /// </summary>
        public DialogPool Love3;
        /// <summary>
        /// 喜欢1的对话
        /// </summary>
        public DialogPool Like1;
        /// <summary>
        /// 喜欢的对话2
        /// </summary>
        public DialogPool Like2;
        /// <summary>
        /// 喜欢3
        /// </summary>
        public DialogPool Like3;

        /// <summary>
        /// Each slot is read by the DialogPool type info from its own named child node, and the
        /// returned object is cast back to DialogPool.
        /// </summary>
        public static object ReadFavorabilityDialog(IDataReader reader)
        {
            FavorabilityDialog item = new FavorabilityDialog();
            item.Love1 = (DialogPool)ViewModelFormatter.DialogPoolTypeInfo.Read(reader.Node("Love1"));
            item.Love2 = (DialogPool)ViewModelFormatter.DialogPoolTypeInfo.Read(reader.Node("Love2"));
            item.Love3 = (DialogPool)ViewModelFormatter.DialogPoolTypeInfo.Read(reader.Node("Love3"));
            item.Like1 = (DialogPool)ViewModelFormatter.DialogPoolTypeInfo.Read(reader.Node("Like1"));
            item.Like2 = (DialogPool)ViewModelFormatter.DialogPoolTypeInfo.Read(reader.Node("Like2"));
            item.Like3 = (DialogPool)ViewModelFormatter.DialogPoolTypeInfo.Read(reader.Node("Like3"));
            return item;
        }

        /// <summary>
        /// Each slot is passed to the DialogPool type info even when it is null, so null slots are
        /// handled by that type info rather than skipped here.
        /// </summary>
        public static void WriteFavorabilityDialog(IDataWriter writer, object value)
        {
            FavorabilityDialog item = (FavorabilityDialog)value;
            if (item == null)
            {
                return;
            }
            ViewModelFormatter.DialogPoolTypeInfo.Write(writer.Node("Love1"), item.Love1);
            ViewModelFormatter.DialogPoolTypeInfo.Write(writer.Node("Love2"), item.Love2);
            ViewModelFormatter.DialogPoolTypeInfo.Write(writer.Node("Love3"), item.Love3);
            ViewModelFormatter.DialogPoolTypeInfo.Write(writer.Node("Like1"), item.Like1);
            ViewModelFormatter.DialogPoolTypeInfo.Write(writer.Node("Like2"), item.Like2);
            ViewModelFormatter.DialogPoolTypeInfo.Write(writer.Node("Like3"), item.Like3);
        }

        /// <summary>
        /// Unlike the flat classes in this file, this copies the nested pools through the type info
        /// instead of sharing the references held by source.
        /// </summary>
        public static object CloneFavorabilityDialog(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new FavorabilityDialog() : null;
            }
            FavorabilityDialog from = (FavorabilityDialog)source;
            FavorabilityDialog to = target != null ? (FavorabilityDialog)target : new FavorabilityDialog();
            // Passing null as the nested target means any pools target already held are dropped
            // and replaced by the returned clones, not overwritten in place. autoNew is forwarded,
            // so each nested clone follows the same flag as the outer call.
            to.Love1 = (DialogPool)ViewModelFormatter.DialogPoolTypeInfo.Clone(from.Love1, null, autoNew);
            to.Love2 = (DialogPool)ViewModelFormatter.DialogPoolTypeInfo.Clone(from.Love2, null, autoNew);
            to.Love3 = (DialogPool)ViewModelFormatter.DialogPoolTypeInfo.Clone(from.Love3, null, autoNew);
            to.Like1 = (DialogPool)ViewModelFormatter.DialogPoolTypeInfo.Clone(from.Like1, null, autoNew);
            to.Like2 = (DialogPool)ViewModelFormatter.DialogPoolTypeInfo.Clone(from.Like2, null, autoNew);
            to.Like3 = (DialogPool)ViewModelFormatter.DialogPoolTypeInfo.Clone(from.Like3, null, autoNew);
            return to;
        }

        /// <summary>
        /// Two dialogs are equal only when all six slot pairs are equal under
        /// DialogPoolTypeInfo.ObjectEquals. Because &amp;&amp; short-circuits, comparison stops at
        /// the first differing slot in Love1 to Like3 order.
        /// </summary>
        public static bool ObjectEqualsFavorabilityDialog(object obj1, object obj2)
        {
            FavorabilityDialog left = (FavorabilityDialog)obj1;
            FavorabilityDialog right = (FavorabilityDialog)obj2;
            if (left == null && right == null)
            {
                return true;
            }
            if (left == null || right == null)
            {
                return false;
            }
            return ViewModelFormatter.DialogPoolTypeInfo.ObjectEquals(left.Love1, right.Love1)
                && ViewModelFormatter.DialogPoolTypeInfo.ObjectEquals(left.Love2, right.Love2)
                && ViewModelFormatter.DialogPoolTypeInfo.ObjectEquals(left.Love3, right.Love3)
                && ViewModelFormatter.DialogPoolTypeInfo.ObjectEquals(left.Like1, right.Like1)
                && ViewModelFormatter.DialogPoolTypeInfo.ObjectEquals(left.Like2, right.Like2)
                && ViewModelFormatter.DialogPoolTypeInfo.ObjectEquals(left.Like3, right.Like3);
        }

        /// <summary>
        /// Nested pools are exchanged as whole objects under their slot names. Unlike Read and
        /// Write, this routine calls no DialogPool type info.
        /// </summary>
        public static void ExchangeFavorabilityDialog(object obj, IExchange ex)
        {
            FavorabilityDialog item = (FavorabilityDialog)obj;
            if (item == null)
            {
                return;
            }
            item.Love1 = (DialogPool)ex.Exchange("Love1", item.Love1);
            item.Love2 = (DialogPool)ex.Exchange("Love2", item.Love2);
            item.Love3 = (DialogPool)ex.Exchange("Love3", item.Love3);
            item.Like1 = (DialogPool)ex.Exchange("Like1", item.Like1);
            item.Like2 = (DialogPool)ex.Exchange("Like2", item.Like2);
            item.Like3 = (DialogPool)ex.Exchange("Like3", item.Like3);
        }
    }

    /// <summary>
    /// 好感度赠送信息
    /// </summary>
    public class FavorabilityGiftInfo
    {
        /// <summary>
        /// 好感度最小值
        /// </summary>
        public uint MinValue;

        /// <summary>
        /// 好感度最大值
        /// </summary>
        public uint MaxValue;

        /// <summary>
        /// 符合喜好增加的好感度
        /// </summary>
        public int ConformAddValue;

        /// <summary>
        /// 符合喜好时的对话
        /// </summary>
        public string ConformTalk;

        /// <summary>
        /// 不符合喜好增加的好感度
        /// </summary>
        public int UnConformAddValue;

        /// <summary>
        /// 不符合喜好时的对话
        /// </summary>
        public string UnConformTalk;

        /// <summary>
        /// Reads the two bounds, then a gain and a text for each of the conform and unconform
        /// cases, from the node names that WriteFavorabilityGiftInfo writes.
        /// </summary>
        public static object ReadFavorabilityGiftInfo(IDataReader reader)
        {
            FavorabilityGiftInfo item = new FavorabilityGiftInfo();
            // The bounds use the unsigned reader and the add values the signed one. A gain can
            // therefore be negative, while a bound cannot go below zero.
            item.MinValue = ObjectType.ReadUInt32(reader.Node("MinValue"));
            item.MaxValue = ObjectType.ReadUInt32(reader.Node("MaxValue"));
            item.ConformAddValue = ObjectType.ReadInt32(reader.Node("ConformAddValue"));
            item.ConformTalk = ObjectType.ReadString(reader.Node("ConformTalk"));
            item.UnConformAddValue = ObjectType.ReadInt32(reader.Node("UnConformAddValue"));
            item.UnConformTalk = ObjectType.ReadString(reader.Node("UnConformTalk"));
            return item;
        }

        /// <summary>
        /// Writes with the same node names and numeric widths as the reader. Changing a field
        /// between uint and int means changing both sides, plus the casts in
        /// ExchangeFavorabilityGiftInfo.
        /// </summary>
        public static void WriteFavorabilityGiftInfo(IDataWriter writer, object value)
        {
            FavorabilityGiftInfo item = (FavorabilityGiftInfo)value;
            if (item == null)
            {
                return;
            }
            ObjectType.WriteUInt32(writer.Node("MinValue"), item.MinValue);
            ObjectType.WriteUInt32(writer.Node("MaxValue"), item.MaxValue);
            ObjectType.WriteInt32(writer.Node("ConformAddValue"), item.ConformAddValue);
            ObjectType.WriteString(writer.Node("ConformTalk"), item.ConformTalk);
            ObjectType.WriteInt32(writer.Node("UnConformAddValue"), item.UnConformAddValue);
            ObjectType.WriteString(writer.Node("UnConformTalk"), item.UnConformTalk);
        }

        /// <summary>
        /// Copies the fields shallowly into target or into a new instance. The strings are shared
        /// by reference, and since strings are immutable, a later change to one record cannot alter
        /// the other.
        /// </summary>
        public static object CloneFavorabilityGiftInfo(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new FavorabilityGiftInfo() : null;
            }
            FavorabilityGiftInfo from = (FavorabilityGiftInfo)source;
            FavorabilityGiftInfo to = target != null ? (FavorabilityGiftInfo)target : new FavorabilityGiftInfo();
            to.MinValue = from.MinValue;
            to.MaxValue = from.MaxValue;
            to.ConformAddValue = from.ConformAddValue;
            to.ConformTalk = from.ConformTalk;
            to.UnConformAddValue = from.UnConformAddValue;
            to.UnConformTalk = from.UnConformTalk;
            return to;
        }

        /// <summary>
        /// All six fields take part. Comparison stops at the first mismatch, starting with
        /// MinValue.
        /// </summary>
        public static bool ObjectEqualsFavorabilityGiftInfo(object obj1, object obj2)
        {
            FavorabilityGiftInfo left = (FavorabilityGiftInfo)obj1;
            FavorabilityGiftInfo right = (FavorabilityGiftInfo)obj2;
            if (left == null && right == null)
            {
                return true;
            }
            if (left == null || right == null)
            {
                return false;
            }
            return left.MinValue == right.MinValue
                && left.MaxValue == right.MaxValue
                && left.ConformAddValue == right.ConformAddValue
                && left.ConformTalk == right.ConformTalk
                && left.UnConformAddValue == right.UnConformAddValue
                && left.UnConformTalk == right.UnConformTalk;
        }

        /// <summary>
        /// Each boxed result is cast back to the field's exact type. MinValue and MaxValue need
        /// uint values from the exchange, and the two add values need int.
        /// </summary>
        public static void ExchangeFavorabilityGiftInfo(object obj, IExchange ex)
        {
            FavorabilityGiftInfo item = (FavorabilityGiftInfo)obj;
            if (item == null)
            {
                return;
            }
            item.MinValue = (uint)ex.Exchange("MinValue", item.MinValue);
            item.MaxValue = (uint)ex.Exchange("MaxValue", item.MaxValue);
            item.ConformAddValue = (int)ex.Exchange("ConformAddValue", item.ConformAddValue);
            item.ConformTalk = (string)ex.Exchange("ConformTalk", item.ConformTalk);
            item.UnConformAddValue = (int)ex.Exchange("UnConformAddValue", item.UnConformAddValue);
            item.UnConformTalk = (string)ex.Exchange("UnConformTalk", item.UnConformTalk);
        }
    }

    /// <summary>
    /// Pairs a FavorabilityType with a signed Min and Max and two image resource strings. Its five
    /// static routines follow the same field order: Type, Min, Max, PicARes, PicBRes.
    /// </summary>
    public class FavorabilityInfo
    {
        /// <summary>
        /// 好感度类型
        /// </summary>
        public FavorabilityType Type;

        /// <summary>
        /// 最小值
        /// </summary>
        public int Min;

        /// <summary>
        /// 最大值
        /// </summary>
        public int Max;

        /// <summary>
        /// 图片资源A
        /// </summary>
        public string PicARes;

        /// <summary>
        /// 图片资源B
        /// </summary>
        public string PicBRes;

        /// <summary>
        /// Min and Max are read independently and are not checked against each other, so a record
        /// whose Min exceeds Max loads unchanged.
        /// </summary>
        public static object ReadFavorabilityInfo(IDataReader reader)
        {
            FavorabilityInfo item = new FavorabilityInfo();
            // The enum is read through ReadEnum with the enum's System.Type, and the boxed result
            // is cast back to FavorabilityType.
            item.Type = (FavorabilityType)ObjectType.ReadEnum(reader.Node("Type"), typeof(FavorabilityType));
            item.Min = ObjectType.ReadInt32(reader.Node("Min"));
            item.Max = ObjectType.ReadInt32(reader.Node("Max"));
            item.PicARes = ObjectType.ReadString(reader.Node("PicARes"));
            item.PicBRes = ObjectType.ReadString(reader.Node("PicBRes"));
            return item;
        }

        public static void WriteFavorabilityInfo(IDataWriter writer, object value)
        {
            FavorabilityInfo item = (FavorabilityInfo)value;
            if (item == null)
            {
                return;
            }
            // WriteEnum receives the enum value boxed, mirroring the typeof-based ReadEnum call in
            // the reader.
            ObjectType.WriteEnum(writer.Node("Type"), item.Type);
            ObjectType.WriteInt32(writer.Node("Min"), item.Min);
            ObjectType.WriteInt32(writer.Node("Max"), item.Max);
            ObjectType.WriteString(writer.Node("PicARes"), item.PicARes);
            ObjectType.WriteString(writer.Node("PicBRes"), item.PicBRes);
        }

        /// <summary>
        /// Copies the fields shallowly. The enum and ints are copied by value, and the two resource
        /// strings are shared.
        /// </summary>
        public static object CloneFavorabilityInfo(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new FavorabilityInfo() : null;
            }
            FavorabilityInfo from = (FavorabilityInfo)source;
            FavorabilityInfo to = target != null ? (FavorabilityInfo)target : new FavorabilityInfo();
            to.Type = from.Type;
            to.Min = from.Min;
            to.Max = from.Max;
            to.PicARes = from.PicARes;
            to.PicBRes = from.PicBRes;
            return to;
        }

        /// <summary>
        /// Type is compared first, so records of different favorability types fail before any
        /// string comparison.
        /// </summary>
        public static bool ObjectEqualsFavorabilityInfo(object obj1, object obj2)
        {
            FavorabilityInfo left = (FavorabilityInfo)obj1;
            FavorabilityInfo right = (FavorabilityInfo)obj2;
            if (left == null && right == null)
            {
                return true;
            }
            if (left == null || right == null)
            {
                return false;
            }
            return left.Type == right.Type
                && left.Min == right.Min
                && left.Max == right.Max
                && left.PicARes == right.PicARes
                && left.PicBRes == right.PicBRes;
        }

        /// <summary>
        /// Type comes back as object and is unboxed to FavorabilityType, so the exchange has to
        /// return that enum type for this field.
        /// </summary>
        public static void ExchangeFavorabilityInfo(object obj, IExchange ex)
        {
            FavorabilityInfo item = (FavorabilityInfo)obj;
            if (item == null)
            {
                return;
            }
            item.Type = (FavorabilityType)ex.Exchange("Type", item.Type);
            item.Min = (int)ex.Exchange("Min", item.Min);
            item.Max = (int)ex.Exchange("Max", item.Max);
            item.PicARes = (string)ex.Exchange("PicARes", item.PicARes);
            item.PicBRes = (string)ex.Exchange("PicBRes", item.PicBRes);
        }
    }

    /// <summary>
    /// 好感度对应奖励
    /// </summary>
    public class FavorabilityReward
    {
        /// <summary>
        /// 好感度类型
        /// </summary>
        public FavorabilityType Type;

        /// <summary>
        /// 奖励
        /// </summary>
        public RewardInfo Reward;

        /// <summary>
        /// Reads the enum, then hands the Reward child node to
        /// CoreModelFormatter.RewardInfoTypeInfo, which builds the nested RewardInfo.
        /// </summary>
        public static object ReadFavorabilityReward(IDataReader reader)
        {
            FavorabilityReward item = new FavorabilityReward();
            item.Type = (FavorabilityType)ObjectType.ReadEnum(reader.Node("Type"), typeof(FavorabilityType));
            item.Reward = (RewardInfo)CoreModelFormatter.RewardInfoTypeInfo.Read(reader.Node("Reward"));
            return item;
        }

        public static void WriteFavorabilityReward(IDataWriter writer, object value)
        {
            FavorabilityReward item = (FavorabilityReward)value;
            if (item == null)
            {
                return;
            }
            ObjectType.WriteEnum(writer.Node("Type"), item.Type);
            // Reward is written by the RewardInfo type info after the enum, matching the read
            // order.
            CoreModelFormatter.RewardInfoTypeInfo.Write(writer.Node("Reward"), item.Reward);
        }

        /// <summary>
        /// Type is copied by value. Reward goes through the type info rather than being shared.
        /// </summary>
        public static object CloneFavorabilityReward(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new FavorabilityReward() : null;
            }
            FavorabilityReward from = (FavorabilityReward)source;
            FavorabilityReward to = target != null ? (FavorabilityReward)target : new FavorabilityReward();
            to.Type = from.Type;
            // The null nested target means a RewardInfo already held by target is replaced by the
            // returned clone instead of being refilled. autoNew is forwarded unchanged.
            to.Reward = (RewardInfo)CoreModelFormatter.RewardInfoTypeInfo.Clone(from.Reward, null, autoNew);
            return to;
        }

        public static bool ObjectEqualsFavorabilityReward(object obj1, object obj2)
        {
            FavorabilityReward left = (FavorabilityReward)obj1;
            FavorabilityReward right = (FavorabilityReward)obj2;
            if (left == null && right == null)
            {
                return true;
            }
            if (left == null || right == null)
            {
                return false;
            }
            // Types must match before the RewardInfo type info is consulted, because &&
            // short-circuits.
            return left.Type == right.Type
                && CoreModelFormatter.RewardInfoTypeInfo.ObjectEquals(left.Reward, right.Reward);
        }

        public static void ExchangeFavorabilityReward(object obj, IExchange ex)
        {
            FavorabilityReward item = (FavorabilityReward)obj;
            if (item == null)
            {
                return;
            }
            item.Type = (FavorabilityType)ex.Exchange("Type", item.Type);
            // Reward is exchanged as a whole object, not field by field.
            item.Reward = (RewardInfo)ex.Exchange("Reward", item.Reward);
        }
    }

    /// <summary>
    /// Stores one string key per FavorabilityType slot. The keys are looked up in DataStorage only
    /// when GetValue or a Get*Object method is called, so the record holds no resolved objects.
    /// </summary>
    public class FavorabilityValue
    {
        /// <summary>
        /// 爱的对话 1
        /// </summary>
        public string Love1;

        /// <summary>
        /// 爱的对话 2
        /// </summary>
        public string Love2;

        /// <summary>
        /// 爱的对话 3
        /// </summary>
        public string Love3;
        /// <summary>
        /// 喜欢1的对话
        /// </summary>
        public string Like1;
        /// <summary>
        /// 喜欢的对话2
        /// </summary>
        public string Like2;
        /// <summary>
        /// 喜欢3
        /// </summary>
        public string Like3;

        /// <summary>
        /// Routes the six enum members to the matching Get*Object call, which resolves that slot's
        /// key. Example: FavorabilityType.Like2 uses the Like2 key and returns whatever
        /// RewardStrategyInfo DataStorage holds under it.
        /// </summary>
        public RewardStrategyInfo GetValue(FavorabilityType type)
        {
            switch (type)
            {
                case FavorabilityType.Love1:
                    return GetLove1Object();
                case FavorabilityType.Love2:
                    return GetLove2Object();
                case FavorabilityType.Love3:
                    return GetLove3Object();
                case FavorabilityType.Like1:
                    return GetLike1Object();
                case FavorabilityType.Like2:
                    return GetLike2Object();
                case FavorabilityType.Like3:
                    return GetLike3Object();
            }
            // Any other FavorabilityType value, including an undefined numeric one, falls through
            // to null.
            return null;
        }

        /// <summary>
        /// Uses the same slot mapping as GetValue but returns the raw key without any lookup. A new
        /// slot has to be added to both switches for the two methods to agree.
        /// </summary>
        public string GetKey(FavorabilityType type)
        {
            switch (type)
            {
                case FavorabilityType.Love1:
                    return Love1;
                case FavorabilityType.Love2:
                    return Love2;
                case FavorabilityType.Love3:
                    return Love3;
                case FavorabilityType.Like1:
                    return Like1;
                case FavorabilityType.Like2:
                    return Like2;
                case FavorabilityType.Like3:
                    return Like3;
            }
            // Unmatched types also yield null here, so a caller cannot tell an unmapped type from
            // an unset key.
            return null;
        }

        /// <summary>
        /// The as cast turns a stored object of another type into null instead of throwing. The
        /// five methods below differ from this one only in the key field they pass.
        /// </summary>
        public RewardStrategyInfo GetLove1Object()
        {
            return DataStorage.GetObject(Love1,typeof(RewardStrategyInfo)) as RewardStrategyInfo;
        }

        public RewardStrategyInfo GetLove2Object()
        {
            return DataStorage.GetObject(Love2, typeof(RewardStrategyInfo)) as RewardStrategyInfo;
        }

        public RewardStrategyInfo GetLove3Object()
        {
            return DataStorage.GetObject(Love3, typeof(RewardStrategyInfo)) as RewardStrategyInfo;
        }

        public RewardStrategyInfo GetLike1Object()
        {
            return DataStorage.GetObject(Like1, typeof(RewardStrategyInfo)) as RewardStrategyInfo;
        }

        public RewardStrategyInfo GetLike2Object()
        {
            return DataStorage.GetObject(Like2, typeof(RewardStrategyInfo)) as RewardStrategyInfo;
        }

        public RewardStrategyInfo GetLike3Object()
        {
            return DataStorage.GetObject(Like3, typeof(RewardStrategyInfo)) as RewardStrategyInfo;
        }

        /// <summary>
        /// Only the key strings are read; no DataStorage lookup happens while deserializing.
        /// </summary>
        public static object ReadFavorabilityValue(IDataReader reader)
        {
            FavorabilityValue item = new FavorabilityValue();
            item.Love1 = ObjectType.ReadString(reader.Node("Love1"));
            item.Love2 = ObjectType.ReadString(reader.Node("Love2"));
            item.Love3 = ObjectType.ReadString(reader.Node("Love3"));
            item.Like1 = ObjectType.ReadString(reader.Node("Like1"));
            item.Like2 = ObjectType.ReadString(reader.Node("Like2"));
            item.Like3 = ObjectType.ReadString(reader.Node("Like3"));
            return item;
        }

        /// <summary>
        /// Writes the six keys in the same Love1 to Like3 order the reader uses.
        /// </summary>
        public static void WriteFavorabilityValue(IDataWriter writer, object value)
        {
            FavorabilityValue item = (FavorabilityValue)value;
            if (item == null)
            {
                return;
            }
            ObjectType.WriteString(writer.Node("Love1"), item.Love1);
            ObjectType.WriteString(writer.Node("Love2"), item.Love2);
            ObjectType.WriteString(writer.Node("Love3"), item.Love3);
            ObjectType.WriteString(writer.Node("Like1"), item.Like1);
            ObjectType.WriteString(writer.Node("Like2"), item.Like2);
            ObjectType.WriteString(writer.Node("Like3"), item.Like3);
        }

        /// <summary>
        /// Copies the six keys, so the clone resolves to the same DataStorage entries as the
        /// source.
        /// </summary>
        public static object CloneFavorabilityValue(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new FavorabilityValue() : null;
            }
            FavorabilityValue from = (FavorabilityValue)source;
            FavorabilityValue to = target != null ? (FavorabilityValue)target : new FavorabilityValue();
            to.Love1 = from.Love1;
            to.Love2 = from.Love2;
            to.Love3 = from.Love3;
            to.Like1 = from.Like1;
            to.Like2 = from.Like2;
            to.Like3 = from.Like3;
            return to;
        }

        /// <summary>
        /// Compares the keys only, never the objects they resolve to.
        /// </summary>
        public static bool ObjectEqualsFavorabilityValue(object obj1, object obj2)
        {
            FavorabilityValue left = (FavorabilityValue)obj1;
            FavorabilityValue right = (FavorabilityValue)obj2;
            if (left == null && right == null)
            {
                return true;
            }
            if (left == null || right == null)
            {
                return false;
            }
            return left.Love1 == right.Love1
                && left.Love2 == right.Love2
                && left.Love3 == right.Love3
                && left.Like1 == right.Like1
                && left.Like2 == right.Like2
                && left.Like3 == right.Like3;
        }

        /// <summary>
        /// Each key is exchanged as a string under its slot name, and the returned value replaces
        /// it.
        /// </summary>
        public static void ExchangeFavorabilityValue(object obj, IExchange ex)
        {
            FavorabilityValue item = (FavorabilityValue)obj;
            if (item == null)
            {
                return;
            }
            item.Love1 = (string)ex.Exchange("Love1", item.Love1);
            item.Love2 = (string)ex.Exchange("Love2", item.Love2);
            item.Love3 = (string)ex.Exchange("Love3", item.Love3);
            item.Like1 = (string)ex.Exchange("Like1", item.Like1);
            item.Like2 = (string)ex.Exchange("Like2", item.Like2);
            item.Like3 = (string)ex.Exchange("Like3", item.Like3);
        }
    }

    /// <summary>
    /// Holds a description plus an ordered list of choice strings. Choice is initialized to an
    /// empty list, so Read and Clone append to an existing list instead of creating one.
    /// </summary>
    public class FeedBackDesc
    {
        /// <summary>
        /// 描述
        /// </summary>
        public string Desc;

        /// <summary>
        /// 事件分类
        /// </summary>
        public System.Collections.Generic.List<string> Choice = new System.Collections.Generic.List<string>();

        /// <summary>
        /// Reads Desc, then appends one string per element of the Choice node sequence to the list
        /// made by the field initializer. Zero elements leave the list empty.
        /// </summary>
        public static object ReadFeedBackDesc(IDataReader reader)
        {
            FeedBackDesc item = new FeedBackDesc();
            item.Desc = ObjectType.ReadString(reader.Node("Desc"));
            foreach (IDataReader choiceReader in reader.Nodes("Choice"))
            {
                item.Choice.Add(ObjectType.ReadString(choiceReader));
            }
            return item;
        }

        /// <summary>
        /// Writes Desc first, then the Choice array.
        /// </summary>
        public static void WriteFeedBackDesc(IDataWriter writer, object value)
        {
            FeedBackDesc item = (FeedBackDesc)value;
            if (item == null)
            {
                return;
            }
            ObjectType.WriteString(writer.Node("Desc"), item.Desc);
            // A null list is still written as a Choice array opened with count 0 and closed with
            // Finish, so the node is emitted with zero items rather than skipped.
            if (item.Choice == null)
            {
                writer.Nodes("Choice", 0).Finish();
                return;
            }
            // The array writer is opened with the list's Count, which matches the number of Item
            // calls below. Finish is then called once to close it.
            IDataArrayWriter choiceWriter = writer.Nodes("Choice", item.Choice.Count);
            foreach (string choice in item.Choice)
            {
                ObjectType.WriteString(choiceWriter.Item(), choice);
            }
            choiceWriter.Finish();
        }

        /// <summary>
        /// Desc is shared as an immutable string, while the choices are copied into target's own
        /// list.
        /// </summary>
        public static object CloneFeedBackDesc(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new FeedBackDesc() : null;
            }
            FeedBackDesc from = (FeedBackDesc)source;
            FeedBackDesc to = target != null ? (FeedBackDesc)target : new FeedBackDesc();
            to.Desc = from.Desc;
            // Target's existing list object is emptied and refilled rather than replaced. Example:
            // a target holding ["x"] cloned from ["a","b"] keeps the same List instance, which now
            // contains "a" and "b".
            to.Choice.Clear();
            foreach (string choice in from.Choice)
            {
                to.Choice.Add(choice);
            }
            return to;
        }

        /// <summary>
        /// Lists are equal only when they have the same length and the same strings at every index.
        /// </summary>
        public static bool ObjectEqualsFeedBackDesc(object obj1, object obj2)
        {
            FeedBackDesc left = (FeedBackDesc)obj1;
            FeedBackDesc right = (FeedBackDesc)obj2;
            if (left == null && right == null)
            {
                return true;
            }
            if (left == null || right == null)
            {
                return false;
            }
            // Comparing Count first lets the loop below index both lists at i without going out of
            // range.
            if (left.Desc != right.Desc || left.Choice.Count != right.Choice.Count)
            {
                return false;
            }
            // Order matters: ["a","b"] and ["b","a"] differ at index 0 and compare unequal.
            for (int i = 0; i < left.Choice.Count; i++)
            {
                if (left.Choice[i] != right.Choice[i])
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Desc and the whole Choice list are exchanged under their node names.
        /// </summary>
        public static void ExchangeFeedBackDesc(object obj, IExchange ex)
        {
            FeedBackDesc item = (FeedBackDesc)obj;
            if (item == null)
            {
                return;
            }
            item.Desc = (string)ex.Exchange("Desc", item.Desc);
            // The list reference returned by the exchange replaces the field. Clone, by contrast,
            // refills the existing list.
            item.Choice = (System.Collections.Generic.List<string>)ex.Exchange("Choice", item.Choice);
        }
    }

    /// <summary>
    /// 反馈成果
    /// </summary>
    public class FeedBackInfo
    {
        /// <summary>
        /// 事件分类
        /// </summary>
        public ChoiceType ChoiceType;

        /// <summary>
        /// 反馈成果描述
        /// </summary>
        public string FeedBackDesc;

        /// <summary>
        /// Resolves the string key through DataStorage. Here this.FeedBackDesc names the field, not
        /// the FeedBackDesc type. The as cast yields null when the stored object is of another
        /// type.
        /// </summary>
        public FeedBackDesc GetFeedBackDescObject()
        {
            return DataStorage.GetObject(this.FeedBackDesc, typeof(FeedBackDesc)) as FeedBackDesc;
        }

        /// <summary>
        /// Reads the enum through ReadEnum and the key as a plain string. The FeedBackDesc it
        /// points to is not loaded here.
        /// </summary>
        public static object ReadFeedBackInfo(IDataReader reader)
        {
            FeedBackInfo item = new FeedBackInfo();
            item.ChoiceType = (ChoiceType)ObjectType.ReadEnum(reader.Node("ChoiceType"), typeof(ChoiceType));
            item.FeedBackDesc = ObjectType.ReadString(reader.Node("FeedBackDesc"));
            return item;
        }

        /// <summary>
        /// Writes ChoiceType and then the key, in the order the reader expects.
        /// </summary>
        public static void WriteFeedBackInfo(IDataWriter writer, object value)
        {
            FeedBackInfo item = (FeedBackInfo)value;
            if (item == null)
            {
                return;
            }
            ObjectType.WriteEnum(writer.Node("ChoiceType"), item.ChoiceType);
            ObjectType.WriteString(writer.Node("FeedBackDesc"), item.FeedBackDesc);
        }

        /// <summary>
        /// Copies the enum and the key shallowly. The resolved FeedBackDesc is not copied, only the
        /// key that points at it.
        /// </summary>
        public static object CloneFeedBackInfo(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new FeedBackInfo() : null;
            }
            FeedBackInfo from = (FeedBackInfo)source;
            FeedBackInfo to = target != null ? (FeedBackInfo)target : new FeedBackInfo();
            to.ChoiceType = from.ChoiceType;
            to.FeedBackDesc = from.FeedBackDesc;
            return to;
        }

        /// <summary>
        /// Compares ChoiceType and the key string, not the resolved descriptions.
        /// </summary>
        public static bool ObjectEqualsFeedBackInfo(object obj1, object obj2)
        {
            FeedBackInfo left = (FeedBackInfo)obj1;
            FeedBackInfo right = (FeedBackInfo)obj2;
            if (left == null && right == null)
            {
                return true;
            }
            if (left == null || right == null)
            {
                return false;
            }
            return left.ChoiceType == right.ChoiceType
                && left.FeedBackDesc == right.FeedBackDesc;
        }

        /// <summary>
        /// ChoiceType is unboxed from the exchange's result, so that value has to be a ChoiceType.
        /// </summary>
        public static void ExchangeFeedBackInfo(object obj, IExchange ex)
        {
            FeedBackInfo item = (FeedBackInfo)obj;
            if (item == null)
            {
                return;
            }
            item.ChoiceType = (ChoiceType)ex.Exchange("ChoiceType", item.ChoiceType);
            item.FeedBackDesc = (string)ex.Exchange("FeedBackDesc", item.FeedBackDesc);
        }
    }
}
