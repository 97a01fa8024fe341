/*
 * Describes one help manual menu row with an on flag, a group number, a title, an ID and a button
 * icon. The static helpers read, write, clone, compare and exchange these five scalar fields. Each
 * helper uses node keys equal to the field names and handles the fields in the same order.
 */
using Melvitor;

namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// 帮助手册目录表
    /// </summary>
    public class HelpManualConfigInfo
    {
        /// <summary>
        /// 是否开启
        /// </summary>
        public bool IsOn;
        /// <summary>
        /// 组ID
        /// </summary>
        public int GroupIDs;
        /// <summary>
        /// 标题
        /// </summary>
        public string Title;
        /// <summary>
        /// ID
        /// </summary>
        public string ID;
        /// <summary>
        /// 按钮图标
        /// </summary>
        public string BtnIcon;

        #region Utility
        /// <summary>
        /// Builds a new row from the reader, reading one node per field.
        /// </summary>
        public static object ReadHelpManualConfigInfo(IDataReader reader)
        {
            HelpManualConfigInfo value = new HelpManualConfigInfo();
            // IsOn is read as a boolean and GroupIDs as a 32-bit integer; the rest are strings.
            value.IsOn = reader.Node("IsOn").ReadBoolean();
            value.GroupIDs = reader.Node("GroupIDs").ReadInt32();
            value.Title = reader.Node("Title").ReadString();
            value.ID = reader.Node("ID").ReadString();
            value.BtnIcon = reader.Node("BtnIcon").ReadString();
            return value;
        }

        public static void WriteHelpManualConfigInfo(IDataWriter writer, object value)
        {
            HelpManualConfigInfo vl = (HelpManualConfigInfo)value;
            if (vl == null)
            {
                // A null value writes nothing, so none of the five nodes appear.
                return;
            }
            writer.Node("IsOn").WriteBoolean(vl.IsOn);
            writer.Node("GroupIDs").WriteInt32(vl.GroupIDs);
            writer.Node("Title").WriteString(vl.Title);
            writer.Node("ID").WriteString(vl.ID);
            writer.Node("BtnIcon").WriteString(vl.BtnIcon);
        }

        public static object CloneHelpManualConfigInfo(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if(autoNew)
                {
                    return new HelpManualConfigInfo();
                }
                else
                {
                    return null;
                }
            }
            HelpManualConfigInfo vl = (HelpManualConfigInfo)source;
            // All fields are scalars or immutable strings, so plain assignment yields an
            // independent copy in target or a new instance.
            HelpManualConfigInfo value = target != null ? (HelpManualConfigInfo)target : new HelpManualConfigInfo();
            value.IsOn = vl.IsOn;
            value.GroupIDs = vl.GroupIDs;
            value.Title = vl.Title;
            value.ID = vl.ID;
            value.BtnIcon = vl.BtnIcon;
            return value;
        }

        /// <summary>
        /// Two nulls are equal and one null is not. Otherwise all five fields must match, with
        /// strings compared ordinally.
        /// </summary>
        public static bool ObjectEqualsHelpManualConfigInfo(object obj1, object obj2)
        {
            HelpManualConfigInfo value1 = (HelpManualConfigInfo)obj1;
            HelpManualConfigInfo value2 = (HelpManualConfigInfo)obj2;
            if(value1 == null && value2 == null)
            {
                return true;
            }
            else if (value1 == null || value2 == null)
            {
                return false;
            }
            if (value1.IsOn != value2.IsOn)
                return false;
            if (value1.GroupIDs != value2.GroupIDs)
                return false;
            if (value1.Title != value2.Title)
                return false;
            if (value1.ID != value2.ID)
                return false;
            if (value1.BtnIcon != value2.BtnIcon)
                return false;
            return true;
        }

        public static void ExchangeHelpManualConfigInfo(object obj, IExchange ex)
        {
            HelpManualConfigInfo vl = (HelpManualConfigInfo)obj;
            if (vl == null)
            {
                return;
            }
            // Every field is cast back to its declared type, so the exchange must return a bool
            // for IsOn and a boxed int for GroupIDs.
            vl.IsOn = (bool)ex.Exchange("IsOn", vl.IsOn);
            vl.GroupIDs = (int)ex.Exchange("GroupIDs", vl.GroupIDs);
            vl.Title = (string)ex.Exchange("Title", vl.Title);
            vl.ID = (string)ex.Exchange("ID", vl.ID);
            vl.BtnIcon = (string)ex.Exchange("BtnIcon", vl.BtnIcon);
        }
        #endregion

    }
}
