/*
 * Describes one difficulty band: an int level-difference threshold and a text description.
 * CommonGameDifficulty holds five of these and compares the threshold against compareLv minus
 * targetLv. Static helpers read, write, clone, compare and exchange both fields under keys equal
 * to their names.
 */
using EnumsNET;
using Melvitor;
using Melvitor.Collections;
using Melvitor.Helpers;
using Melvitor.Rex;
using Melvitor.Synchonizing;
using System.Collections.Immutable;
using System.Drawing.Design;
using System.Runtime.CompilerServices;

namespace ZalreRen.Models.CoreModels
{
    public class CommonGameDifficultyInfo
    {
        /// <summary>
        /// GetInfo and GetDifficultyLv test dif &gt;= this value. A negative value therefore
        /// reaches cases where compareLv is below targetLv, and 0 matches equal levels.
        /// </summary>
        public int LvDifference; // 等级差
        public string Desc; // 说明

        public static object ReadCommonGameDifficultyInfo(IDataReader reader)
        {
            CommonGameDifficultyInfo obj = new CommonGameDifficultyInfo();
            obj.LvDifference = ObjectType.ReadInt32(reader.Node("LvDifference"));
            obj.Desc = ObjectType.ReadString(reader.Node("Desc"));
            return obj;
        }
        public static void WriteCommonGameDifficultyInfo(IDataWriter writer, object value)
        {
            CommonGameDifficultyInfo obj = (CommonGameDifficultyInfo)value;
            // A null value writes nothing.
            if(obj == null)
                return;

            ObjectType.WriteInt32(writer.Node("LvDifference"), obj.LvDifference);
            ObjectType.WriteString(writer.Node("Desc"), obj.Desc);
        }
        public static object CloneCommonGameDifficultyInfo(object source, object target, bool autoNew)
        {
            // With a null source, autoNew yields an empty band (LvDifference 0, Desc null);
            // otherwise the result is null.
            if(source == null)
            {
                if(autoNew)
                    return new CommonGameDifficultyInfo();
                else
                    return null;
            }

            CommonGameDifficultyInfo obj = (CommonGameDifficultyInfo)source;
            CommonGameDifficultyInfo newObj = target != null ? ((CommonGameDifficultyInfo)target) : new CommonGameDifficultyInfo();
            newObj.LvDifference = obj.LvDifference;
            // Copying the Desc reference is enough, as strings cannot be changed in place.
            newObj.Desc = obj.Desc;
            return newObj;
        }
        public static bool ObjectEqualsCommonGameDifficultyInfo(object obj1, object obj2)
        {
            CommonGameDifficultyInfo o1 = (CommonGameDifficultyInfo)obj1;
            CommonGameDifficultyInfo o2 = (CommonGameDifficultyInfo)obj2;
            if(o1 == null && o2 == null)
                return true;
            if(o1 == null || o2 == null)
                return false;

            if(!(o1.LvDifference == o2.LvDifference)) return false;
            // String != compares text, so equal descriptions in different instances still match.
            if(o1.Desc != o2.Desc) return false;
            return true;
        }
        public static void ExchangeCommonGameDifficultyInfo(object obj, IExchange ex)
        {
            CommonGameDifficultyInfo o = (CommonGameDifficultyInfo)obj;
            if(o == null)
                return;

            o.LvDifference = (int)ex.Exchange("LvDifference", o.LvDifference);
            // The result is cast back to string, so a null return clears Desc.
            o.Desc = (string)ex.Exchange("Desc", o.Desc);
        }
    }
}
