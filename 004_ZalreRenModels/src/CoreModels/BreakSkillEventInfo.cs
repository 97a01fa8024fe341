/*
 * Describes one weighted event made of a list of weighted skill entries plus a dialog key, and
 * GetDialogObject resolves that dialog through DataStorage. Reading, writing, cloning and
 * comparing the Skills list is delegated element by element to the BreakSkillCellInfo type info on
 * CoreModelFormatter. Dialog and Weight are handled inline. Write emits Skills before Dialog and
 * Weight, the same order in which Read consumes them.
 */
using Melvitor;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using ZalreRen.Models;
using ZalreRen.Models.ViewModels;

namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// 破解技能事件
    /// </summary>
    public class BreakSkillEventInfo
    {
        #region Model

	    /// <summary>
	    /// 技能列表
	    /// </summary>
		public List<BreakSkillCellInfo> Skills = new List<BreakSkillCellInfo>();
	    /// <summary>
	    /// 对话
	    /// </summary>
		public string Dialog;
	    /// <summary>
	    /// 权重
	    /// </summary>
		public int Weight;

        public DialogBase GetDialogObject()
        {
            // Resolves on each call and returns null when nothing castable to DialogBase is stored
            // under the key.
            return DataStorage.GetObject(Dialog, typeof(DialogBase)) as DialogBase;
        }

        #endregion

        #region DataFormatter

        /// <summary>
        /// Read from reader
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static object ReadBreakSkillEventInfo(IDataReader reader)
        {
		    BreakSkillEventInfo result = new BreakSkillEventInfo();

            // Each child node is read through the entry type info and appended in order. The list
            // keeps the source order, which the index-based equality check depends on.
            foreach (var child in reader.Nodes("Skills"))
            {
				result.Skills.Add((BreakSkillCellInfo)CoreModelFormatter.BreakSkillCellInfoTypeInfo.Read(child));
            }
		    result.Dialog = ObjectType.ReadString(reader.Node("Dialog"));
		    result.Weight = ObjectType.ReadInt32(reader.Node("Weight"));

            return result;
        }

        public static void WriteBreakSkillEventInfo(IDataWriter writer, object value)
        {
            var target = (BreakSkillEventInfo)value;
            if(target == null) return;    

            // A null Skills list is written as an empty counted collection, so it reads back as an
            // empty list rather than null.
            if(target.Skills != null)
            {
                var collectionWriter = writer.Nodes("Skills", target.Skills.Count);
                foreach (var item in target.Skills)
                {
				    CoreModelFormatter.BreakSkillCellInfoTypeInfo.Write(collectionWriter.Item(), item);
                }
                collectionWriter.Finish();
            }
            else
            {
                writer.Nodes("Skills", 0).Finish();
            }
		    ObjectType.WriteString(writer.Node("Dialog"), target.Dialog);
		    ObjectType.WriteInt32(writer.Node("Weight"), target.Weight);
        }

        public static object CloneBreakSkillEventInfo(object source, object target, bool autoNew)
        {
            if(source == null)
            {
                if(autoNew) return new BreakSkillEventInfo();
                else return null;
            }

            var _source = (BreakSkillEventInfo)source;
            var _target = target != null ? (BreakSkillEventInfo)target : new BreakSkillEventInfo();

		    {
                // The target's existing list is emptied first so that a reused target keeps no
                // stale entries. Each element is then cloned with a null target, which yields new
                // entry objects instead of shared ones. A null element becomes a fresh entry only
                // when autoNew is true.
                _target.Skills.Clear();
                foreach (var item in _source.Skills)
                {
				    _target.Skills.Add((BreakSkillCellInfo)CoreModelFormatter.BreakSkillCellInfoTypeInfo.Clone(item, null, autoNew));
                }
		    }
		    _target.Dialog = _source.Dialog;
		    _target.Weight = _source.Weight;

            return _target;
        }

        public static bool ObjectEqualsBreakSkillEventInfo(object obj1, object obj2)
        {
            var value1 = (BreakSkillEventInfo)obj1;
            var value2 = (BreakSkillEventInfo)obj2;

            if(value1 == null && value2 == null) return true;
            else if(value1 == null || value2 == null) return false;

		    if(value1.Skills.Count != value2.Skills.Count) return false;
		    for (var i = 0; i < value1.Skills.Count; i++)
		    {
                // Element equality goes through the entry comparer, and lists are matched by
                // index. [A(w1), B(w2)] and [B(w2), A(w1)] already differ at index 0.
                if(!CoreModelFormatter.BreakSkillCellInfoTypeInfo.ObjectEquals(value1.Skills[i], value2.Skills[i])) return false;
		    }
		    if(value1.Dialog != value2.Dialog) return false;
		    if(value1.Weight != value2.Weight) return false;

            return true;
        }

        public static void ExchangeBreakSkillEventInfo(object obj, IExchange ex)
        {
            var target = (BreakSkillEventInfo)obj;
            if(target == null) return;

		    // Only the list reference is exchanged; the entries inside it are not passed to
		    // Exchange one by one here.
		    target.Skills = (List<BreakSkillCellInfo>)ex.Exchange("Skills", target.Skills);
		    target.Dialog = (string)ex.Exchange("Dialog", target.Dialog);
		    target.Weight = (int)ex.Exchange("Weight", target.Weight);
        }

        #endregion
    }
}
