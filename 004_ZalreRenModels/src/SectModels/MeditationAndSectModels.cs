/*
 * Defines data models for sect meditation bubbles, their reward tiers, meditation places, the
 * quit-sect request and its result, sect biography entries, and a notice listing sect IDs. Every
 * class has the same five static hooks taking plain objects: Read, Write, Clone, ObjectEquals and
 * Exchange. Nested values are not handled inline but passed to the type-info objects on
 * CoreModelFormatter and SectModelFormatter, so a whole object graph is walked one field at a
 * time. Read and Write use the same node names, Clone can fill an existing target in place, and
 * SectBiographyInfo also looks up its sect and quest by ID through DataStorage.
 */
using Melvitor;
using System;
using System.Collections.Generic;
using System.Linq;
using ZalreRen.Models.CoreModels;

namespace ZalreRen.Models.SectModels
{
    /// <summary>
    /// 门派修炼泡泡信息
    /// </summary>
    public  class MeditationPaopaoInfo
    {
        /// <summary>
        /// 地图提示NPC的一个范围
        /// </summary>
        public Int2 CreatreArea;

        /// <summary>
        /// 每日修炼的次数
        /// </summary>
        public List<RandomWeightCellInfo> TotalTimes = new List<RandomWeightCellInfo>();

        /// <summary>
        /// 地图出现NPC的次数
        /// </summary>
        public List<RandomWeightCellInfo> CreatreSpace = new List<RandomWeightCellInfo>();

        /// <summary>
        /// 限制距离
        /// </summary>
        public int LimitDistance;

        /// <summary>
        /// 大成 区域范围
        /// </summary>
        public NumRangeInfo GreatRange;

        /// <summary>
        /// 良好 区域范围
        /// </summary>
        public NumRangeInfo GoodRange;

        /// <summary>
        /// 奖励信息
        /// </summary>
        public MeditationPaopaoRewardInfo Reward;

        /// <summary>
        /// Builds a fresh instance from named child nodes. Nested values are read through the
        /// matching type-info objects, and each result is cast back to the field's type.
        /// </summary>
        public static object ReadMeditationPaopaoInfo(IDataReader reader)
        {
            var info = new MeditationPaopaoInfo();
            info.CreatreArea = (Int2)CoreModelFormatter.Int2TypeInfo.Read(reader.Node("CreatreArea"));
            // Items are appended to the list made by the field initializer, in source order. An
            // array node with no items leaves the list empty.
            foreach (IDataReader item in reader.Nodes("TotalTimes"))
            {
                info.TotalTimes.Add((RandomWeightCellInfo)CoreModelFormatter.RandomWeightCellInfoTypeInfo.Read(item));
            }
            foreach (IDataReader item in reader.Nodes("CreatreSpace"))
            {
                info.CreatreSpace.Add((RandomWeightCellInfo)CoreModelFormatter.RandomWeightCellInfoTypeInfo.Read(item));
            }
            // LimitDistance is the only plain scalar here and is read directly as a 32-bit
            // integer. The neighbouring fields go through type-info objects.
            info.LimitDistance = ObjectType.ReadInt32(reader.Node("LimitDistance"));
            info.GreatRange = (NumRangeInfo)CoreModelFormatter.NumRangeInfoTypeInfo.Read(reader.Node("GreatRange"));
            info.GoodRange = (NumRangeInfo)CoreModelFormatter.NumRangeInfoTypeInfo.Read(reader.Node("GoodRange"));
            // Reward is handled by SectModelFormatter, not CoreModelFormatter, because its type is
            // defined in this file.
            info.Reward = (MeditationPaopaoRewardInfo)SectModelFormatter.MeditationPaopaoRewardInfoTypeInfo.Read(reader.Node("Reward"));
            return info;
        }

        /// <summary>
        /// Writes the same node names that ReadMeditationPaopaoInfo reads. A null value returns
        /// before any node is written, so nothing is emitted for it.
        /// </summary>
        public static void WriteMeditationPaopaoInfo(IDataWriter writer, object value)
        {
            var info = (MeditationPaopaoInfo)value;
            if (info == null)
            {
                return;
            }

            CoreModelFormatter.Int2TypeInfo.Write(writer.Node("CreatreArea"), info.CreatreArea);

            if (info.TotalTimes != null)
            {
                // The item count is given before the items. It always matches the number of Item()
                // calls because the loop walks the same list, and Finish closes the array node.
                IDataArrayWriter totalTimesWriter = writer.Nodes("TotalTimes", info.TotalTimes.Count);
                foreach (RandomWeightCellInfo cell in info.TotalTimes)
                {
                    CoreModelFormatter.RandomWeightCellInfoTypeInfo.Write(totalTimesWriter.Item(), cell);
                }
                totalTimesWriter.Finish();
            }
            else
            {
                // A null list is still written as a zero-length array node. The node is then
                // always present and reads back as an empty list.
                writer.Nodes("TotalTimes", 0).Finish();
            }

            if (info.CreatreSpace != null)
            {
                IDataArrayWriter spaceWriter = writer.Nodes("CreatreSpace", info.CreatreSpace.Count);
                foreach (RandomWeightCellInfo cell in info.CreatreSpace)
                {
                    CoreModelFormatter.RandomWeightCellInfoTypeInfo.Write(spaceWriter.Item(), cell);
                }
                spaceWriter.Finish();
            }
            else
            {
                writer.Nodes("CreatreSpace", 0).Finish();
            }

            ObjectType.WriteInt32(writer.Node("LimitDistance"), info.LimitDistance);
            CoreModelFormatter.NumRangeInfoTypeInfo.Write(writer.Node("GreatRange"), info.GreatRange);
            CoreModelFormatter.NumRangeInfoTypeInfo.Write(writer.Node("GoodRange"), info.GoodRange);
            SectModelFormatter.MeditationPaopaoRewardInfoTypeInfo.Write(writer.Node("Reward"), info.Reward);
        }

        /// <summary>
        /// A null source gives a new empty instance when autoNew is true, otherwise null. A
        /// non-null target is overwritten in place and returned; with no target a new instance is
        /// made. Nested values are cloned with a null target, so the result never shares them with
        /// the source. The lists on the source and target are iterated and cleared without null
        /// checks, so both must be non-null.
        /// </summary>
        public static object CloneMeditationPaopaoInfo(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new MeditationPaopaoInfo() : null;
            }

            var from = (MeditationPaopaoInfo)source;
            // The target must be a MeditationPaopaoInfo, otherwise the cast throws
            // InvalidCastException.
            var to = target != null ? (MeditationPaopaoInfo)target : new MeditationPaopaoInfo();

            to.CreatreArea = (Int2)CoreModelFormatter.Int2TypeInfo.Clone(from.CreatreArea, null, autoNew);
            // Clearing first makes the target's list an exact copy. If a reused target holds three
            // cells and the source holds two, the result holds those two only.
            to.TotalTimes.Clear();
            foreach (RandomWeightCellInfo cell in from.TotalTimes)
            {
                to.TotalTimes.Add((RandomWeightCellInfo)CoreModelFormatter.RandomWeightCellInfoTypeInfo.Clone(cell, null, autoNew));
            }
            to.CreatreSpace.Clear();
            foreach (RandomWeightCellInfo cell in from.CreatreSpace)
            {
                to.CreatreSpace.Add((RandomWeightCellInfo)CoreModelFormatter.RandomWeightCellInfoTypeInfo.Clone(cell, null, autoNew));
            }
            to.LimitDistance = from.LimitDistance;
            to.GreatRange = (NumRangeInfo)CoreModelFormatter.NumRangeInfoTypeInfo.Clone(from.GreatRange, null, autoNew);
            to.GoodRange = (NumRangeInfo)CoreModelFormatter.NumRangeInfoTypeInfo.Clone(from.GoodRange, null, autoNew);
            to.Reward = (MeditationPaopaoRewardInfo)SectModelFormatter.MeditationPaopaoRewardInfoTypeInfo.Clone(from.Reward, null, autoNew);
            return to;
        }

        /// <summary>
        /// Two nulls are equal, and exactly one null is unequal. Otherwise fields are compared in
        /// declaration order and the first difference returns false.
        /// </summary>
        public static bool ObjectEqualsMeditationPaopaoInfo(object obj1, object obj2)
        {
            var left = (MeditationPaopaoInfo)obj1;
            var right = (MeditationPaopaoInfo)obj2;

            if (left == null && right == null)
            {
                return true;
            }
            if (left == null || right == null)
            {
                return false;
            }
            if (!CoreModelFormatter.Int2TypeInfo.ObjectEquals(left.CreatreArea, right.CreatreArea))
            {
                return false;
            }
            // Lists are compared by count and then index by index. The same cells in another order
            // are unequal: [A, B] against [B, A] gives false.
            if (left.TotalTimes.Count != right.TotalTimes.Count)
            {
                return false;
            }
            for (int i = 0; i < left.TotalTimes.Count; i++)
            {
                if (!CoreModelFormatter.RandomWeightCellInfoTypeInfo.ObjectEquals(left.TotalTimes[i], right.TotalTimes[i]))
                {
                    return false;
                }
            }
            if (left.CreatreSpace.Count != right.CreatreSpace.Count)
            {
                return false;
            }
            for (int i = 0; i < left.CreatreSpace.Count; i++)
            {
                if (!CoreModelFormatter.RandomWeightCellInfoTypeInfo.ObjectEquals(left.CreatreSpace[i], right.CreatreSpace[i]))
                {
                    return false;
                }
            }
            // The remaining fields are joined with &&, so comparison stops at the first mismatch.
            return left.LimitDistance == right.LimitDistance
                && CoreModelFormatter.NumRangeInfoTypeInfo.ObjectEquals(left.GreatRange, right.GreatRange)
                && CoreModelFormatter.NumRangeInfoTypeInfo.ObjectEquals(left.GoodRange, right.GoodRange)
                && SectModelFormatter.MeditationPaopaoRewardInfoTypeInfo.ObjectEquals(left.Reward, right.Reward);
        }

        /// <summary>
        /// Each field is passed with its name to IExchange, and whatever comes back is stored. The
        /// exchanger can therefore read or replace any value. For the two lists, the returned
        /// reference replaces the field outright rather than being merged. A null object is
        /// skipped.
        /// </summary>
        public static void ExchangeMeditationPaopaoInfo(object obj, IExchange ex)
        {
            var info = (MeditationPaopaoInfo)obj;
            if (info == null)
            {
                return;
            }

            info.CreatreArea = (Int2)ex.Exchange("CreatreArea", info.CreatreArea);
            info.TotalTimes = (List<RandomWeightCellInfo>)ex.Exchange("TotalTimes", info.TotalTimes);
            info.CreatreSpace = (List<RandomWeightCellInfo>)ex.Exchange("CreatreSpace", info.CreatreSpace);
            info.LimitDistance = (int)ex.Exchange("LimitDistance", info.LimitDistance);
            info.GreatRange = (NumRangeInfo)ex.Exchange("GreatRange", info.GreatRange);
            info.GoodRange = (NumRangeInfo)ex.Exchange("GoodRange", info.GoodRange);
            info.Reward = (MeditationPaopaoRewardInfo)ex.Exchange("Reward", info.Reward);
        }

    }

    /// <summary>
    /// Three integer amounts, one for each result tier. Only the Great and Good tiers have a
    /// matching range field on MeditationPaopaoInfo.
    /// </summary>
    public  class MeditationPaopaoRewardInfo
    {
        /// <summary>
        /// 大成
        /// </summary>
        public int Great;

        /// <summary>
        /// 良好
        /// </summary>
        public int Good;

        /// <summary>
        /// 较差
        /// </summary>
        public int Bad;

        /// <summary>
        /// Reads the three tier amounts from nodes named the same as the fields.
        /// </summary>
        public static object ReadMeditationPaopaoRewardInfo(IDataReader reader)
        {
            var info = new MeditationPaopaoRewardInfo();
            info.Great = ObjectType.ReadInt32(reader.Node("Great"));
            info.Good = ObjectType.ReadInt32(reader.Node("Good"));
            info.Bad = ObjectType.ReadInt32(reader.Node("Bad"));
            return info;
        }

        /// <summary>
        /// Writes nothing for null; otherwise writes the three nodes that
        /// ReadMeditationPaopaoRewardInfo expects.
        /// </summary>
        public static void WriteMeditationPaopaoRewardInfo(IDataWriter writer, object value)
        {
            var info = (MeditationPaopaoRewardInfo)value;
            if (info == null)
            {
                return;
            }

            ObjectType.WriteInt32(writer.Node("Great"), info.Great);
            ObjectType.WriteInt32(writer.Node("Good"), info.Good);
            ObjectType.WriteInt32(writer.Node("Bad"), info.Bad);
        }

        /// <summary>
        /// All fields are ints, so copying them by value makes a full, independent copy. A given
        /// target is reused and returned.
        /// </summary>
        public static object CloneMeditationPaopaoRewardInfo(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new MeditationPaopaoRewardInfo() : null;
            }

            var from = (MeditationPaopaoRewardInfo)source;
            var to = target != null ? (MeditationPaopaoRewardInfo)target : new MeditationPaopaoRewardInfo();
            to.Great = from.Great;
            to.Good = from.Good;
            to.Bad = from.Bad;
            return to;
        }

        /// <summary>
        /// Equal only when all three amounts match or both sides are null.
        /// </summary>
        public static bool ObjectEqualsMeditationPaopaoRewardInfo(object obj1, object obj2)
        {
            var left = (MeditationPaopaoRewardInfo)obj1;
            var right = (MeditationPaopaoRewardInfo)obj2;

            if (left == null && right == null)
            {
                return true;
            }
            if (left == null || right == null)
            {
                return false;
            }
            return left.Great == right.Great
                && left.Good == right.Good
                && left.Bad == right.Bad;
        }

        /// <summary>
        /// The amounts are swapped through IExchange one by one and cast back to int.
        /// </summary>
        public static void ExchangeMeditationPaopaoRewardInfo(object obj, IExchange ex)
        {
            var info = (MeditationPaopaoRewardInfo)obj;
            if (info == null)
            {
                return;
            }

            info.Great = (int)ex.Exchange("Great", info.Great);
            info.Good = (int)ex.Exchange("Good", info.Good);
            info.Bad = (int)ex.Exchange("Bad", info.Bad);
        }

    }

    /// <summary>
    /// 门派修炼 地点信息
    /// </summary>
    public  class MeditationPlaceInfo
    {
        /// <summary>
        /// 场景名字
        /// </summary>
        public string Name;


        /// <summary>
        /// 修炼范围与配置
        /// </summary>
        public MeditationLvInfo LvInfo;

        /// <summary>
        /// Reads the scene name directly; the level configuration is passed to SectModelFormatter's
        /// MeditationLvInfo type info.
        /// </summary>
        public static object ReadMeditationPlaceInfo(IDataReader reader)
        {
            var info = new MeditationPlaceInfo();
            info.Name = ObjectType.ReadString(reader.Node("Name"));
            info.LvInfo = (MeditationLvInfo)SectModelFormatter.MeditationLvInfoTypeInfo.Read(reader.Node("LvInfo"));
            return info;
        }

        /// <summary>
        /// Null writes nothing. Otherwise the name and the nested level node are written under the
        /// names Read uses.
        /// </summary>
        public static void WriteMeditationPlaceInfo(IDataWriter writer, object value)
        {
            var info = (MeditationPlaceInfo)value;
            if (info == null)
            {
                return;
            }

            ObjectType.WriteString(writer.Node("Name"), info.Name);
            SectModelFormatter.MeditationLvInfoTypeInfo.Write(writer.Node("LvInfo"), info.LvInfo);
        }

        /// <summary>
        /// Strings are immutable, so copying the Name reference is a full copy. LvInfo is cloned
        /// into a new object with a null target.
        /// </summary>
        public static object CloneMeditationPlaceInfo(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new MeditationPlaceInfo() : null;
            }

            var from = (MeditationPlaceInfo)source;
            var to = target != null ? (MeditationPlaceInfo)target : new MeditationPlaceInfo();
            to.Name = from.Name;
            to.LvInfo = (MeditationLvInfo)SectModelFormatter.MeditationLvInfoTypeInfo.Clone(from.LvInfo, null, autoNew);
            return to;
        }

        public static bool ObjectEqualsMeditationPlaceInfo(object obj1, object obj2)
        {
            var left = (MeditationPlaceInfo)obj1;
            var right = (MeditationPlaceInfo)obj2;

            if (left == null && right == null)
            {
                return true;
            }
            if (left == null || right == null)
            {
                return false;
            }
            // Name uses string ==, which compares by value and treats two nulls as equal. LvInfo
            // equality is left to its type info.
            return left.Name == right.Name
                && SectModelFormatter.MeditationLvInfoTypeInfo.ObjectEquals(left.LvInfo, right.LvInfo);
        }

        /// <summary>
        /// Both fields are replaced with what the exchanger returns, including a possibly different
        /// LvInfo instance.
        /// </summary>
        public static void ExchangeMeditationPlaceInfo(object obj, IExchange ex)
        {
            var info = (MeditationPlaceInfo)obj;
            if (info == null)
            {
                return;
            }

            info.Name = (string)ex.Exchange("Name", info.Name);
            info.LvInfo = (MeditationLvInfo)ex.Exchange("LvInfo", info.LvInfo);
        }

    }


    /// <summary>
    /// 退出门派
    /// </summary>
    public  class QuitSect
    {
        /// <summary>
        /// The type has no fields, so reading ignores the reader and returns a new empty instance.
        /// </summary>
        public static object ReadQuitSect(IDataReader reader)
        {
            return new QuitSect();
        }

        /// <summary>
        /// There are no fields to write, so no nodes are emitted, even for a non-null value.
        /// </summary>
        public static void WriteQuitSect(IDataWriter writer, object value)
        {
        }

        /// <summary>
        /// With no state to copy, a given target comes back unchanged; otherwise a new instance is
        /// made.
        /// </summary>
        public static object CloneQuitSect(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new QuitSect() : null;
            }

            return target != null ? (QuitSect)target : new QuitSect();
        }

        /// <summary>
        /// Any two non-null instances are equal because there are no fields to compare. Only null
        /// against non-null is unequal.
        /// </summary>
        public static bool ObjectEqualsQuitSect(object obj1, object obj2)
        {
            var left = (QuitSect)obj1;
            var right = (QuitSect)obj2;

            if (left == null && right == null)
            {
                return true;
            }
            return left != null && right != null;
        }

        /// <summary>
        /// Nothing to exchange, as the type has no fields.
        /// </summary>
        public static void ExchangeQuitSect(object obj, IExchange ex)
        {
        }

    }

    /// <summary>
    /// 退出门派反馈
    /// </summary>
    public  class QuitSectResult
    {
        /// <summary>
        /// 是否通过
        /// </summary>
        public bool IsPass;

        /// <summary>
        /// Reads the single pass flag from the "IsPass" node.
        /// </summary>
        public static object ReadQuitSectResult(IDataReader reader)
        {
            var result = new QuitSectResult();
            result.IsPass = ObjectType.ReadBoolean(reader.Node("IsPass"));
            return result;
        }

        /// <summary>
        /// Null writes nothing; otherwise only the IsPass flag is written.
        /// </summary>
        public static void WriteQuitSectResult(IDataWriter writer, object value)
        {
            var result = (QuitSectResult)value;
            if (result == null)
            {
                return;
            }

            ObjectType.WriteBoolean(writer.Node("IsPass"), result.IsPass);
        }

        /// <summary>
        /// Copies the one flag into the reused or newly created target.
        /// </summary>
        public static object CloneQuitSectResult(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new QuitSectResult() : null;
            }

            var from = (QuitSectResult)source;
            var to = target != null ? (QuitSectResult)target : new QuitSectResult();
            to.IsPass = from.IsPass;
            return to;
        }

        /// <summary>
        /// Equal when both are null or both flags match.
        /// </summary>
        public static bool ObjectEqualsQuitSectResult(object obj1, object obj2)
        {
            var left = (QuitSectResult)obj1;
            var right = (QuitSectResult)obj2;

            if (left == null && right == null)
            {
                return true;
            }
            if (left == null || right == null)
            {
                return false;
            }
            return left.IsPass == right.IsPass;
        }

        /// <summary>
        /// The flag comes back from the exchanger boxed and is unboxed with a bool cast.
        /// </summary>
        public static void ExchangeQuitSectResult(object obj, IExchange ex)
        {
            var result = (QuitSectResult)obj;
            if (result == null)
            {
                return;
            }

            result.IsPass = (bool)ex.Exchange("IsPass", result.IsPass);
        }
    }

    /// <summary>
    /// 门派传记
    /// </summary>
    public  class SectBiographyInfo
    {
        /// <summary>
        /// 所属门派
        /// </summary>
        public string Sect;

        /// <summary>
        /// 排序顺序
        /// </summary>
        public int Sort;

        /// <summary>
        /// 头像
        /// </summary>
        public string HeadIcon;

        /// <summary>
        /// 姓名
        /// </summary>
        public string RoleName;

        /// <summary>
        /// 称谓,比如入门弟子
        /// </summary>
        public string Title;

        /// <summary>
        /// 领取任务触发
        /// </summary>
        public string Quest;

        /// <summary>
        /// 人物传记
        /// </summary>
        public string Desc;

        /// <summary>
        /// 领取必需提示
        /// </summary>
        public string Clue;

        /// <summary>
        /// Looks the sect up on each call using the stored Sect ID, with nothing cached. The "as"
        /// cast gives null if the stored object is not a SectInfo.
        /// </summary>
        public SectInfo GetSectObject()
        {
            return DataStorage.GetObject(Sect, typeof(SectInfo)) as SectInfo;
        }

        /// <summary>
        /// Resolves the Quest ID the same way, asking DataStorage for a QuestInfo. The result is
        /// null when the object found is not a QuestInfo.
        /// </summary>
        public Models.QuestModels.QuestInfo GetQuestObject()
        {
             return DataStorage.GetObject(Quest, typeof(Models.QuestModels.QuestInfo)) as Models.QuestModels.QuestInfo;
        }

        /// <summary>
        /// Reads the eight fields in declaration order from nodes named after them.
        /// </summary>
        public static object ReadSectBiographyInfo(IDataReader reader)
        {
            var info = new SectBiographyInfo();
            info.Sect = ObjectType.ReadString(reader.Node("Sect"));
            info.Sort = ObjectType.ReadInt32(reader.Node("Sort"));
            info.HeadIcon = ObjectType.ReadString(reader.Node("HeadIcon"));
            info.RoleName = ObjectType.ReadString(reader.Node("RoleName"));
            info.Title = ObjectType.ReadString(reader.Node("Title"));
            info.Quest = ObjectType.ReadString(reader.Node("Quest"));
            info.Desc = ObjectType.ReadString(reader.Node("Desc"));
            info.Clue = ObjectType.ReadString(reader.Node("Clue"));
            return info;
        }

        /// <summary>
        /// Null writes nothing. Otherwise the same eight node names are written, so the output
        /// reads back through ReadSectBiographyInfo.
        /// </summary>
        public static void WriteSectBiographyInfo(IDataWriter writer, object value)
        {
            var info = (SectBiographyInfo)value;
            if (info == null)
            {
                return;
            }

            ObjectType.WriteString(writer.Node("Sect"), info.Sect);
            ObjectType.WriteInt32(writer.Node("Sort"), info.Sort);
            ObjectType.WriteString(writer.Node("HeadIcon"), info.HeadIcon);
            ObjectType.WriteString(writer.Node("RoleName"), info.RoleName);
            ObjectType.WriteString(writer.Node("Title"), info.Title);
            ObjectType.WriteString(writer.Node("Quest"), info.Quest);
            ObjectType.WriteString(writer.Node("Desc"), info.Desc);
            ObjectType.WriteString(writer.Node("Clue"), info.Clue);
        }

        /// <summary>
        /// Every field is a string or an int, so a field-by-field copy fully separates source and
        /// target.
        /// </summary>
        public static object CloneSectBiographyInfo(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new SectBiographyInfo() : null;
            }

            var from = (SectBiographyInfo)source;
            var to = target != null ? (SectBiographyInfo)target : new SectBiographyInfo();
            to.Sect = from.Sect;
            to.Sort = from.Sort;
            to.HeadIcon = from.HeadIcon;
            to.RoleName = from.RoleName;
            to.Title = from.Title;
            to.Quest = from.Quest;
            to.Desc = from.Desc;
            to.Clue = from.Clue;
            return to;
        }

        /// <summary>
        /// All eight fields must match. Strings use value equality, so an empty string and null
        /// count as different.
        /// </summary>
        public static bool ObjectEqualsSectBiographyInfo(object obj1, object obj2)
        {
            var left = (SectBiographyInfo)obj1;
            var right = (SectBiographyInfo)obj2;

            if (left == null && right == null)
            {
                return true;
            }
            if (left == null || right == null)
            {
                return false;
            }
            return left.Sect == right.Sect
                && left.Sort == right.Sort
                && left.HeadIcon == right.HeadIcon
                && left.RoleName == right.RoleName
                && left.Title == right.Title
                && left.Quest == right.Quest
                && left.Desc == right.Desc
                && left.Clue == right.Clue;
        }

        /// <summary>
        /// Each field is passed to the exchanger and replaced with its result, cast back to string
        /// or int.
        /// </summary>
        public static void ExchangeSectBiographyInfo(object obj, IExchange ex)
        {
            var info = (SectBiographyInfo)obj;
            if (info == null)
            {
                return;
            }

            info.Sect = (string)ex.Exchange("Sect", info.Sect);
            info.Sort = (int)ex.Exchange("Sort", info.Sort);
            info.HeadIcon = (string)ex.Exchange("HeadIcon", info.HeadIcon);
            info.RoleName = (string)ex.Exchange("RoleName", info.RoleName);
            info.Title = (string)ex.Exchange("Title", info.Title);
            info.Quest = (string)ex.Exchange("Quest", info.Quest);
            info.Desc = (string)ex.Exchange("Desc", info.Desc);
            info.Clue = (string)ex.Exchange("Clue", info.Clue);
        }

    }

    /// <summary>
    /// 门派有可接任务刷新提示
    /// </summary>
    public  class SectHasQuestsRefreshNotify
    {
        /// <summary>
        /// 门派ID
        /// </summary>
        public List<string> SectHasQuests = new List<string>();

        /// <summary>
        /// Each array item is read as a string sect ID and appended in order to the initialized
        /// list.
        /// </summary>
        public static object ReadSectHasQuestsRefreshNotify(IDataReader reader)
        {
            var notify = new SectHasQuestsRefreshNotify();
            foreach (IDataReader item in reader.Nodes("SectHasQuests"))
            {
                notify.SectHasQuests.Add(ObjectType.ReadString(item));
            }
            return notify;
        }

        public static void WriteSectHasQuestsRefreshNotify(IDataWriter writer, object value)
        {
            var notify = (SectHasQuestsRefreshNotify)value;
            if (notify == null)
            {
                return;
            }

            // A null list is written as an empty array node, so readers always find
            // "SectHasQuests".
            if (notify.SectHasQuests != null)
            {
                IDataArrayWriter listWriter = writer.Nodes("SectHasQuests", notify.SectHasQuests.Count);
                foreach (string sectId in notify.SectHasQuests)
                {
                    ObjectType.WriteString(listWriter.Item(), sectId);
                }
                listWriter.Finish();
            }
            else
            {
                writer.Nodes("SectHasQuests", 0).Finish();
            }
        }

        /// <summary>
        /// A null source gives a new empty notice or null, depending on autoNew.
        /// </summary>
        public static object CloneSectHasQuestsRefreshNotify(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new SectHasQuestsRefreshNotify() : null;
            }

            var from = (SectHasQuestsRefreshNotify)source;
            var to = target != null ? (SectHasQuestsRefreshNotify)target : new SectHasQuestsRefreshNotify();
            // Clearing first stops a reused target from keeping old IDs. The ID strings themselves
            // are shared, which is harmless since strings are immutable.
            to.SectHasQuests.Clear();
            foreach (string sectId in from.SectHasQuests)
            {
                to.SectHasQuests.Add(sectId);
            }
            return to;
        }

        public static bool ObjectEqualsSectHasQuestsRefreshNotify(object obj1, object obj2)
        {
            var left = (SectHasQuestsRefreshNotify)obj1;
            var right = (SectHasQuestsRefreshNotify)obj2;

            if (left == null && right == null)
            {
                return true;
            }
            if (left == null || right == null)
            {
                return false;
            }
            // The comparison depends on order: ["a", "b"] against ["b", "a"] gives false even
            // though both hold the same IDs.
            if (left.SectHasQuests.Count != right.SectHasQuests.Count)
            {
                return false;
            }
            for (int i = 0; i < left.SectHasQuests.Count; i++)
            {
                if (left.SectHasQuests[i] != right.SectHasQuests[i])
                {
                    return false;
                }
            }
            return true;
        }

        public static void ExchangeSectHasQuestsRefreshNotify(object obj, IExchange ex)
        {
            var notify = (SectHasQuestsRefreshNotify)obj;
            if (notify == null)
            {
                return;
            }

            // The exchanger may return a different list, which then replaces the field outright.
            notify.SectHasQuests = (List<string>)ex.Exchange("SectHasQuests", notify.SectHasQuests);
        }

    }

}
