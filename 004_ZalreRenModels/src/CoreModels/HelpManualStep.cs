/*
 * Describes one help manual step with group, sort, sub and PaterID numbers, plus text fields for
 * description, picture, title, PaterTitle and popup description. The static helpers read, write,
 * clone, compare and exchange all nine scalar fields. Each helper uses node keys equal to the
 * field names, so the stored key names and the field names must stay in step.
 */
using Melvitor;

namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// 帮助手册步骤表
    /// </summary>
    public class HelpManualStep
    {
        /// <summary>
        /// 组ID
        /// </summary>
        public int GroupID;
        /// <summary>
        /// 排序ID
        /// </summary>
        public int SortID;
        /// <summary>
        /// 介绍描述
        /// </summary>
        public string Desc;
        /// <summary>
        /// 图片
        /// </summary>
        public string Pic;
        /// <summary>
        /// 子ID
        /// </summary>
        public int SubID;
        /// <summary>
        /// 标题
        /// </summary>
        public string Title;
        /// <summary>
        /// 父ID
        /// </summary>
        public int PaterID;
        /// <summary>
        /// 父标题
        /// </summary>
        public string PaterTitle;
        /// <summary>
        /// 二级界面描述
        /// </summary>
        public string PopupDesc;

        #region Utility
        /// <summary>
        /// Builds a new step, reading each field from the node with the matching key.
        /// </summary>
        public static object ReadHelpManualStep(IDataReader reader)
        {
            HelpManualStep value = new HelpManualStep();
            // GroupID, SortID, SubID and PaterID are read as 32-bit integers; the other five
            // fields are read as strings.
            value.GroupID = reader.Node("GroupID").ReadInt32();
            value.SortID = reader.Node("SortID").ReadInt32();
            value.Desc = reader.Node("Desc").ReadString();
            value.Pic = reader.Node("Pic").ReadString();
            value.SubID = reader.Node("SubID").ReadInt32();
            value.Title = reader.Node("Title").ReadString();
            value.PaterID = reader.Node("PaterID").ReadInt32();
            value.PaterTitle = reader.Node("PaterTitle").ReadString();
            value.PopupDesc = reader.Node("PopupDesc").ReadString();
            return value;
        }

        /// <summary>
        /// Writes the nine fields under the same keys that ReadHelpManualStep reads.
        /// </summary>
        public static void WriteHelpManualStep(IDataWriter writer, object value)
        {
            HelpManualStep vl = (HelpManualStep)value;
            if (vl == null)
            {
                // A null value writes nothing, so none of the nine nodes appear.
                return;
            }
            writer.Node("GroupID").WriteInt32(vl.GroupID);
            writer.Node("SortID").WriteInt32(vl.SortID);
            writer.Node("Desc").WriteString(vl.Desc);
            writer.Node("Pic").WriteString(vl.Pic);
            writer.Node("SubID").WriteInt32(vl.SubID);
            writer.Node("Title").WriteString(vl.Title);
            writer.Node("PaterID").WriteInt32(vl.PaterID);
            writer.Node("PaterTitle").WriteString(vl.PaterTitle);
            writer.Node("PopupDesc").WriteString(vl.PopupDesc);
        }

        public static object CloneHelpManualStep(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if(autoNew)
                {
                    return new HelpManualStep();
                }
                else
                {
                    return null;
                }
            }
            HelpManualStep vl = (HelpManualStep)source;
            // Every field is a number or an immutable string, so assignment gives target, or a new
            // step, its own copy.
            HelpManualStep value = target != null ? (HelpManualStep)target : new HelpManualStep();
            value.GroupID = vl.GroupID;
            value.SortID = vl.SortID;
            value.Desc = vl.Desc;
            value.Pic = vl.Pic;
            value.SubID = vl.SubID;
            value.Title = vl.Title;
            value.PaterID = vl.PaterID;
            value.PaterTitle = vl.PaterTitle;
            value.PopupDesc = vl.PopupDesc;
            return value;
        }

        /// <summary>
        /// Two nulls are equal and one null is not. Otherwise each of the nine fields is compared
        /// in turn.
        /// </summary>
        public static bool ObjectEqualsHelpManualStep(object obj1, object obj2)
        {
            HelpManualStep value1 = (HelpManualStep)obj1;
            HelpManualStep value2 = (HelpManualStep)obj2;
            if(value1 == null && value2 == null)
            {
                return true;
            }
            else if (value1 == null || value2 == null)
            {
                return false;
            }
            // The first field that differs returns false, so later fields are only checked while
            // all earlier ones match.
            if (value1.GroupID != value2.GroupID)
                return false;
            if (value1.SortID != value2.SortID)
                return false;
            if (value1.Desc != value2.Desc)
                return false;
            if (value1.Pic != value2.Pic)
                return false;
            if (value1.SubID != value2.SubID)
                return false;
            if (value1.Title != value2.Title)
                return false;
            if (value1.PaterID != value2.PaterID)
                return false;
            if (value1.PaterTitle != value2.PaterTitle)
                return false;
            if (value1.PopupDesc != value2.PopupDesc)
                return false;
            return true;
        }

        /// <summary>
        /// Passes each field through the exchange under its key and stores the result, or does
        /// nothing for a null object.
        /// </summary>
        public static void ExchangeHelpManualStep(object obj, IExchange ex)
        {
            HelpManualStep vl = (HelpManualStep)obj;
            if (vl == null)
            {
                return;
            }
            // The four integer fields unbox their results, so the exchange must return a boxed int
            // for each of them.
            vl.GroupID = (int)ex.Exchange("GroupID", vl.GroupID);
            vl.SortID = (int)ex.Exchange("SortID", vl.SortID);
            vl.Desc = (string)ex.Exchange("Desc", vl.Desc);
            vl.Pic = (string)ex.Exchange("Pic", vl.Pic);
            vl.SubID = (int)ex.Exchange("SubID", vl.SubID);
            vl.Title = (string)ex.Exchange("Title", vl.Title);
            vl.PaterID = (int)ex.Exchange("PaterID", vl.PaterID);
            vl.PaterTitle = (string)ex.Exchange("PaterTitle", vl.PaterTitle);
            vl.PopupDesc = (string)ex.Exchange("PopupDesc", vl.PopupDesc);
        }
        #endregion

    }
}
