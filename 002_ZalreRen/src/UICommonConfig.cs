/*
 * Holds the shared UI configuration, a set of role-shape button lists, along with the static
 * serialization routines that UIViewModelFormatter registers for UICommonConfig and
 * RoleShapeParentInfo. UICommonConfig.Default lazily takes the first UICommonConfig found in
 * DataStorage and caches it. RoleShapeParentInfo keeps four lists, Hair, Face, Body and Pretend,
 * and each of its routines runs the same per-list step over all four in that order, handing every
 * element to the registered RoleShapeButtonIconInfo type info. Nested values are read, written,
 * cloned and compared through UIViewModelFormatter's static type infos, so
 * UIViewModelFormatter.Initialize has to run first or those fields are still null.
 */
using Melvitor;
using System;
using System.Collections.Generic;
using System.Linq;
using ZalreRen.Models.CoreModels;

namespace ZalreRen
{
    public class UICommonConfig
    {
        /// <summary>
        /// Stays null until the first successful lookup or an explicit set.
        /// </summary>
        private static UICommonConfig _default;
        public static UICommonConfig Default
        {
            // If DataStorage holds no UICommonConfig, FirstOrDefault yields null and ?? repeats
            // the lookup on every read until one exists; once found, the value is kept even if
            // DataStorage is reloaded, unless Default is set (for example to null) to force a
            // fresh lookup.
            get => _default ?? (_default = DataStorage.GetObjects<UICommonConfig>().FirstOrDefault());
            set => _default = value;
        }

        /// <summary>
        /// Read, write and exchange use the node name RoleShapButtonIcons with exactly this
        /// spelling, so stored data depends on it.
        /// </summary>
        public RoleShapeParentInfo RoleShapButtonIcons;

        /// <summary>
        /// Reads the nested value through the registered RoleShapeParentInfo type info under the
        /// RoleShapButtonIcons node.
        /// </summary>
        public static object ReadUICommonConfig(IDataReader reader)
        {
            return new UICommonConfig
            {
                RoleShapButtonIcons = (RoleShapeParentInfo)UIViewModelFormatter.RoleShapeParentInfoTypeInfo.Read(reader.Node("RoleShapButtonIcons")),
            };
        }

        /// <summary>
        /// A null config writes nothing; otherwise the nested value is written through the
        /// registered type info.
        /// </summary>
        public static void WriteUICommonConfig(IDataWriter writer, object value)
        {
            var config = (UICommonConfig)value;
            if (config == null)
            {
                return;
            }
            UIViewModelFormatter.RoleShapeParentInfoTypeInfo.Write(writer.Node("RoleShapButtonIcons"), config.RoleShapButtonIcons);
        }

        /// <summary>
        /// The nested value is cloned with a null target, so a new RoleShapeParentInfo replaces the
        /// target's old one instead of being refilled; autoNew is passed on, so a null nested value
        /// becomes an empty holder only when autoNew is true.
        /// </summary>
        public static object CloneUICommonConfig(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new UICommonConfig() : null;
            }
            var from = (UICommonConfig)source;
            var to = target != null ? (UICommonConfig)target : new UICommonConfig();
            to.RoleShapButtonIcons = (RoleShapeParentInfo)UIViewModelFormatter.RoleShapeParentInfoTypeInfo.Clone(from.RoleShapButtonIcons, null, autoNew);
            return to;
        }

        /// <summary>
        /// Two nulls are equal and a single null is unequal; otherwise the result comes from the
        /// nested type info's equality, list by list.
        /// </summary>
        public static bool ObjectEqualsUICommonConfig(object obj1, object obj2)
        {
            var left = (UICommonConfig)obj1;
            var right = (UICommonConfig)obj2;
            if (left == null && right == null)
            {
                return true;
            }
            if (left == null || right == null)
            {
                return false;
            }
            return UIViewModelFormatter.RoleShapeParentInfoTypeInfo.ObjectEquals(left.RoleShapButtonIcons, right.RoleShapButtonIcons);
        }

        /// <summary>
        /// The exchanger's return value replaces the nested value and must be a RoleShapeParentInfo
        /// or null, or the cast throws.
        /// </summary>
        public static void ExchangeUICommonConfig(object obj, IExchange ex)
        {
            var config = (UICommonConfig)obj;
            if (config == null)
            {
                return;
            }
            config.RoleShapButtonIcons = (RoleShapeParentInfo)ex.Exchange("RoleShapButtonIcons", config.RoleShapButtonIcons);
        }
    }
    /// <summary>
    /// Every list starts empty, so Read and Clone can Add to it directly without creating a list
    /// first.
    /// </summary>
    public class RoleShapeParentInfo
    {
        public List<RoleShapeButtonIconInfo> Hair = new List<RoleShapeButtonIconInfo>();
        public List<RoleShapeButtonIconInfo> Face = new List<RoleShapeButtonIconInfo>();
        public List<RoleShapeButtonIconInfo> Body = new List<RoleShapeButtonIconInfo>();
        public List<RoleShapeButtonIconInfo> Pretend = new List<RoleShapeButtonIconInfo>();

        /// <summary>
        /// Index 0 gives Hair, 1 Face, 2 Body and 3 Pretend; any other index gives a new empty list
        /// that is not attached to this object, so for example GetList(4).Add(x) changes nothing
        /// stored here.
        /// </summary>
        public List<RoleShapeButtonIconInfo> GetList(int index)
        {
            switch (index)
            {
                case 0:
                    return Hair;
                case 1:
                    return Face;
                case 2:
                    return Body;
                case 3:
                    return Pretend;
                default:
                    return new List<RoleShapeButtonIconInfo>();
            }
        }

        /// <summary>
        /// Starts from a new instance with empty lists and appends one element for each item node
        /// under a list's name, so three Hair items give Hair.Count of 3.
        /// </summary>
        public static object ReadRoleShapeParentInfo(IDataReader reader)
        {
            var info = new RoleShapeParentInfo();

            void ReadList(string name, List<RoleShapeButtonIconInfo> list)
            {
                foreach (IDataReader itemReader in reader.Nodes(name))
                {
                    list.Add((RoleShapeButtonIconInfo)UIViewModelFormatter.RoleShapeButtonIconInfoTypeInfo.Read(itemReader));
                }
            }

            ReadList("Hair", info.Hair);
            ReadList("Face", info.Face);
            ReadList("Body", info.Body);
            ReadList("Pretend", info.Pretend);
            return info;
        }

        public static void WriteRoleShapeParentInfo(IDataWriter writer, object value)
        {
            var info = (RoleShapeParentInfo)value;
            if (info == null)
            {
                return;
            }

            // A null list is written as an empty array under the same name, so all four names
            // appear in the output whenever info is not null.
            void WriteList(string name, List<RoleShapeButtonIconInfo> list)
            {
                if (list != null)
                {
                    IDataArrayWriter arrayWriter = writer.Nodes(name, list.Count);
                    foreach (RoleShapeButtonIconInfo item in list)
                    {
                        UIViewModelFormatter.RoleShapeButtonIconInfoTypeInfo.Write(arrayWriter.Item(), item);
                    }
                    // Called once per array, after all of its items have been written.
                    arrayWriter.Finish();
                }
                else
                {
                    writer.Nodes(name, 0).Finish();
                }
            }

            WriteList("Hair", info.Hair);
            WriteList("Face", info.Face);
            WriteList("Body", info.Body);
            WriteList("Pretend", info.Pretend);
        }

        /// <summary>
        /// When a target is given, each of its four lists is emptied and refilled; each element is
        /// cloned with a null target, so no element instance is shared with the source.
        /// </summary>
        public static object CloneRoleShapeParentInfo(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new RoleShapeParentInfo() : null;
            }
            var from = (RoleShapeParentInfo)source;
            var to = target != null ? (RoleShapeParentInfo)target : new RoleShapeParentInfo();

            void CloneList(List<RoleShapeButtonIconInfo> sourceList, List<RoleShapeButtonIconInfo> targetList)
            {
                // Clearing first keeps reuse from appending: a target Hair holding 2 items and a
                // source holding 3 ends with 3, not 5.
                targetList.Clear();
                foreach (RoleShapeButtonIconInfo item in sourceList)
                {
                    targetList.Add((RoleShapeButtonIconInfo)UIViewModelFormatter.RoleShapeButtonIconInfoTypeInfo.Clone(item, null, autoNew));
                }
            }

            CloneList(from.Hair, to.Hair);
            CloneList(from.Face, to.Face);
            CloneList(from.Body, to.Body);
            CloneList(from.Pretend, to.Pretend);
            return to;
        }

        public static bool ObjectEqualsRoleShapeParentInfo(object obj1, object obj2)
        {
            var left = (RoleShapeParentInfo)obj1;
            var right = (RoleShapeParentInfo)obj2;
            if (left == null && right == null)
            {
                return true;
            }
            if (left == null || right == null)
            {
                return false;
            }

            // Compares counts first and then elements pairwise in order, so the same items in a
            // different order count as unequal.
            bool ListEquals(List<RoleShapeButtonIconInfo> a, List<RoleShapeButtonIconInfo> b)
            {
                if (a.Count != b.Count)
                {
                    return false;
                }
                for (int i = 0; i < a.Count; i++)
                {
                    if (!UIViewModelFormatter.RoleShapeButtonIconInfoTypeInfo.ObjectEquals(a[i], b[i]))
                    {
                        return false;
                    }
                }
                return true;
            }

            // Stops at the first list that differs, checking Hair, Face, Body and Pretend in that
            // order.
            return ListEquals(left.Hair, right.Hair)
                && ListEquals(left.Face, right.Face)
                && ListEquals(left.Body, right.Body)
                && ListEquals(left.Pretend, right.Pretend);
        }

        /// <summary>
        /// Each list is replaced by whatever the exchanger returns under its name; the casts
        /// require a List&lt;RoleShapeButtonIconInfo&gt; or null.
        /// </summary>
        public static void ExchangeRoleShapeParentInfo(object obj, IExchange ex)
        {
            var info = (RoleShapeParentInfo)obj;
            if (info == null)
            {
                return;
            }
            info.Hair = (List<RoleShapeButtonIconInfo>)ex.Exchange("Hair", info.Hair);
            info.Face = (List<RoleShapeButtonIconInfo>)ex.Exchange("Face", info.Face);
            info.Body = (List<RoleShapeButtonIconInfo>)ex.Exchange("Body", info.Body);
            info.Pretend = (List<RoleShapeButtonIconInfo>)ex.Exchange("Pretend", info.Pretend);
        }
    }
}
