/*
 * Describes a character event as an icon key, an ordered list of timed description lines and a
 * list of result descriptions, with static read, write, clone, value-compare and exchange
 * routines. Each list is read, written, cloned and compared one element at a time through the
 * CharactEventDescInfo and CharactEventResultDescInfo type infos on ViewModelFormatter. Every
 * routine keeps list order, and equality depends on that order.
 */
using System;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.Linq;
using Melvitor;
using Melvitor.Collections;
using Melvitor.Rex;
using Melvitor.Synchonizing;
using Melvitor.Helpers;
using ZalreRen.Models.InventoryModels;

namespace ZalreRen.Models.ViewModels
{
    /// <summary>
    /// 角色相关事件描述
    /// </summary>
    public class CharactEventInfo
    {
        // 事件标识符
        public string Icon;
        /// <summary>
        /// 事件描述，顺序执行
        /// </summary>
        public List<CharactEventDescInfo> DescList = new List<CharactEventDescInfo>();
        /// <summary>
        /// 对话结果，只会显示一个描述
        /// </summary>
        public List<CharactEventResultDescInfo> EndDescList = new List<CharactEventResultDescInfo>();

        /// <summary>
        /// 读取
        /// </summary>
        public static object ReadCharactEventInfo(IDataReader reader)
        {
            // Both lists start out empty from their field initializers, so a stored event with no
            // entries reads back with empty lists, not nulls.
            CharactEventInfo value = new CharactEventInfo();
            value.Icon = ObjectType.ReadString(reader.Node("Icon"));
            // Each element is appended in the order the reader yields it, so DescList keeps its
            // stored order.
            foreach(var eleReader in reader.Nodes("DescList"))
            {
                value.DescList.Add((CharactEventDescInfo)ViewModelFormatter.CharactEventDescInfoTypeInfo.Read(eleReader));
            }
            foreach(var eleReader in reader.Nodes("EndDescList"))
            {
                value.EndDescList.Add((CharactEventResultDescInfo)ViewModelFormatter.CharactEventResultDescInfoTypeInfo.Read(eleReader));
            }
            return value;
        }
        /// <summary>
        /// 写入
        /// </summary>
        public static void WriteCharactEventInfo(IDataWriter writer, object value)
        {
            var obj = (CharactEventInfo)value;
            if (obj == null)
                return;
            ObjectType.WriteString(writer.Node("Icon"), obj.Icon);
            // The element count is given when the array node is opened, each Item() call supplies
            // the writer for one element, and Finish closes the array after the last element.
            if (obj.DescList != null)
            {
                var arrayWriter = writer.Nodes("DescList", obj.DescList.Count);
                foreach(var ele in obj.DescList)
                {
                    ViewModelFormatter.CharactEventDescInfoTypeInfo.Write(arrayWriter.Item(), ele);
                }
                arrayWriter.Finish();
            }
            else
            {
                // A null list is still written, as an empty array node, so the data keeps the node
                // and a read returns an empty list; after a write and a read, null has become
                // empty.
                writer.Nodes("DescList", 0).Finish();
            }
            if (obj.EndDescList != null)
            {
                var arrayWriter = writer.Nodes("EndDescList", obj.EndDescList.Count);
                foreach(var ele in obj.EndDescList)
                {
                    ViewModelFormatter.CharactEventResultDescInfoTypeInfo.Write(arrayWriter.Item(), ele);
                }
                arrayWriter.Finish();
            }
            else
            {
                writer.Nodes("EndDescList", 0).Finish();
            }
        }
        /// <summary>
        /// 克隆
        /// </summary>
        public static object CloneCharactEventInfo(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                {
                    return new CharactEventInfo();
                }
                else
                {
                    return null;
                }
            }
            var src = (CharactEventInfo)source;
            var tar = target != null ? (CharactEventInfo)target : new CharactEventInfo();
            tar.Icon = src.Icon;
            // The target's existing list object is reused and must be non-null. If source and
            // target are the same object, this Clear empties the list before it is read, so both
            // lists come back empty.
            tar.DescList.Clear();
            foreach(var ori in src.DescList)
            {
                // Each element is cloned with a null target; with two source elements, the target
                // ends up holding exactly two new copies, whatever it held before.
                tar.DescList.Add((CharactEventDescInfo)ViewModelFormatter.CharactEventDescInfoTypeInfo.Clone(ori, null, autoNew));
            }
            tar.EndDescList.Clear();
            foreach(var ori in src.EndDescList)
            {
                tar.EndDescList.Add((CharactEventResultDescInfo)ViewModelFormatter.CharactEventResultDescInfoTypeInfo.Clone(ori, null, autoNew));
            }
            return tar;
        }
        /// <summary>
        /// 值比较
        /// </summary>
        public static bool ObjectEqualsCharactEventInfo(object obj1, object obj2)
        {
            var typeObj1 = (CharactEventInfo)obj1;
            var typeObj2 = (CharactEventInfo)obj2;
            if (typeObj1 == null && typeObj2 == null)
                return true;
            if (typeObj1 == null || typeObj2 == null)
                return false;
            if (typeObj1.Icon != typeObj2.Icon)   return false;
            // The counts are checked first so the loop below never indexes past the shorter list;
            // both lists must be non-null.
            if (typeObj1.DescList.Count != typeObj2.DescList.Count)   return false;
            // Comparison is by position, so lists holding the same elements in a different order
            // are unequal.
            for(int i=0;i<typeObj1.DescList.Count;i++)
            {
                if (!ViewModelFormatter.CharactEventDescInfoTypeInfo.ObjectEquals(typeObj1.DescList[i], typeObj2.DescList[i]))    return false;
            }
            if (typeObj1.EndDescList.Count != typeObj2.EndDescList.Count)   return false;
            for(int i=0;i<typeObj1.EndDescList.Count;i++)
            {
                if (!ViewModelFormatter.CharactEventResultDescInfoTypeInfo.ObjectEquals(typeObj1.EndDescList[i], typeObj2.EndDescList[i]))    return false;
            }
            return true;
        }
        /// <summary>
        /// 值交换
        /// </summary>
        public static void ExchangeCharactEventInfo(object obj, IExchange ex)
        {
            var typeObj = (CharactEventInfo)obj;
            if (typeObj == null)
                return;
            typeObj.Icon = (string)ex.Exchange("Icon", typeObj.Icon);
            // Exchange replaces each list reference as a whole, unlike Clone, which keeps the
            // target's list and refills it.
            typeObj.DescList = (List<CharactEventDescInfo>)ex.Exchange("DescList", typeObj.DescList);
            typeObj.EndDescList = (List<CharactEventResultDescInfo>)ex.Exchange("EndDescList", typeObj.EndDescList);
        }
    }
}
