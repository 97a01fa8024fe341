/*
 * Groups five difficulty bands, each a CommonGameDifficultyInfo with a level-difference threshold,
 * and classifies a pair of levels by their difference. GetInfo returns the matching band and
 * GetDifficultyLv returns a number for it. Both test the thresholds in the same order, so the two
 * methods must be changed together to stay in step. The static helpers pass each band to
 * CoreModelFormatter.CommonGameDifficultyInfoTypeInfo, so reading, writing, cloning and comparing
 * go one level deeper into each band.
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
    public class CommonGameDifficulty
    {
        /// <summary>
        /// Each band's LvDifference is a lower bound on compareLv minus targetLv. GetInfo and
        /// GetDifficultyLv read it from every band except Hard, which serves as the fallback.
        /// </summary>
        public CommonGameDifficultyInfo Easy;
        public CommonGameDifficultyInfo Normal;
        public CommonGameDifficultyInfo Hard;
        public CommonGameDifficultyInfo SoHard;
        public CommonGameDifficultyInfo Hell;

        /// <summary>
        /// 获取难度信息
        /// </summary>
        public CommonGameDifficultyInfo GetInfo(int targetLv, int compareLv)
        {
            // dif is positive when compareLv exceeds targetLv. For example, targetLv 10 and
            // compareLv 13 give 3; with Easy at 5 and Normal at 0, the first test fails and the
            // second returns Normal.
            int dif = compareLv - targetLv;
            // The first threshold that dif reaches wins, checked in the order Easy, Normal, Hell,
            // SoHard. Easy, Normal, Hell and SoHard must all be non-null, or the field access
            // throws.
            if(dif >= Easy.LvDifference)
            {
                return Easy;
            }
            if(dif >= Normal.LvDifference)
            {
                return Normal;
            }
            if(dif >= Hell.LvDifference)
            {
                return Hell;
            }
            if(dif >= SoHard.LvDifference)
            {
                return SoHard;
            }
            // Hard is returned when dif is below all four thresholds and is never read, so a null
            // Hard field comes back as null.
            return Hard;
        }

        /// <summary>
        /// 获取难度等级
        /// </summary>
        public int GetDifficultyLv(int targetLv, int compareLv)
        {
            // Uses the same test order as GetInfo, mapping Easy to -1, Normal to 0, Hell to 3,
            // SoHard to 2 and the fallback Hard to 1.
            int dif = compareLv - targetLv;
            if(dif >= Easy.LvDifference)
            {
                return -1;
            }
            if(dif >= Normal.LvDifference)
            {
                return 0;
            }
            if(dif >= Hell.LvDifference)
            {
                return 3;
            }
            if(dif >= SoHard.LvDifference)
            {
                return 2;
            }
            return 1;
        }


        public static object ReadCommonGameDifficulty(IDataReader reader)
        {
            CommonGameDifficulty obj = new CommonGameDifficulty();
            // Each band is read from its own named node by the shared type info and cast back to
            // CommonGameDifficultyInfo.
            obj.Easy = (CommonGameDifficultyInfo)CoreModelFormatter.CommonGameDifficultyInfoTypeInfo.Read(reader.Node("Easy"));
            obj.Normal = (CommonGameDifficultyInfo)CoreModelFormatter.CommonGameDifficultyInfoTypeInfo.Read(reader.Node("Normal"));
            obj.Hard = (CommonGameDifficultyInfo)CoreModelFormatter.CommonGameDifficultyInfoTypeInfo.Read(reader.Node("Hard"));
            obj.SoHard = (CommonGameDifficultyInfo)CoreModelFormatter.CommonGameDifficultyInfoTypeInfo.Read(reader.Node("SoHard"));
            obj.Hell = (CommonGameDifficultyInfo)CoreModelFormatter.CommonGameDifficultyInfoTypeInfo.Read(reader.Node("Hell"));
            return obj;
        }
        public static void WriteCommonGameDifficulty(IDataWriter writer, object value)
        {
            CommonGameDifficulty obj = (CommonGameDifficulty)value;
            if(obj == null)
                return;

            CoreModelFormatter.CommonGameDifficultyInfoTypeInfo.Write(writer.Node("Easy"), obj.Easy);
            CoreModelFormatter.CommonGameDifficultyInfoTypeInfo.Write(writer.Node("Normal"), obj.Normal);
            CoreModelFormatter.CommonGameDifficultyInfoTypeInfo.Write(writer.Node("Hard"), obj.Hard);
            CoreModelFormatter.CommonGameDifficultyInfoTypeInfo.Write(writer.Node("SoHard"), obj.SoHard);
            CoreModelFormatter.CommonGameDifficultyInfoTypeInfo.Write(writer.Node("Hell"), obj.Hell);
        }
        public static object CloneCommonGameDifficulty(object source, object target, bool autoNew)
        {
            if(source == null)
            {
                if(autoNew)
                    return new CommonGameDifficulty();
                else
                    return null;
            }

            CommonGameDifficulty obj = (CommonGameDifficulty)source;
            CommonGameDifficulty newObj = target != null ? ((CommonGameDifficulty)target) : new CommonGameDifficulty();
            // Every band is cloned with target null, so a supplied outer target receives the clone
            // results instead of having its existing band objects updated. autoNew is passed
            // through to each band's clone.
            newObj.Easy = (CommonGameDifficultyInfo)CoreModelFormatter.CommonGameDifficultyInfoTypeInfo.Clone(obj.Easy, null, autoNew);
            newObj.Normal = (CommonGameDifficultyInfo)CoreModelFormatter.CommonGameDifficultyInfoTypeInfo.Clone(obj.Normal, null, autoNew);
            newObj.Hard = (CommonGameDifficultyInfo)CoreModelFormatter.CommonGameDifficultyInfoTypeInfo.Clone(obj.Hard, null, autoNew);
            newObj.SoHard = (CommonGameDifficultyInfo)CoreModelFormatter.CommonGameDifficultyInfoTypeInfo.Clone(obj.SoHard, null, autoNew);
            newObj.Hell = (CommonGameDifficultyInfo)CoreModelFormatter.CommonGameDifficultyInfoTypeInfo.Clone(obj.Hell, null, autoNew);
            return newObj;
        }
        public static bool ObjectEqualsCommonGameDifficulty(object obj1, object obj2)
        {
            CommonGameDifficulty o1 = (CommonGameDifficulty)obj1;
            CommonGameDifficulty o2 = (CommonGameDifficulty)obj2;
            if(o1 == null && o2 == null)
                return true;
            if(o1 == null || o2 == null)
                return false;

            // Bands are compared through the shared type info, and the first differing band ends
            // the check.
            if(!CoreModelFormatter.CommonGameDifficultyInfoTypeInfo.ObjectEquals(o1.Easy, o2.Easy)) return false;
            if(!CoreModelFormatter.CommonGameDifficultyInfoTypeInfo.ObjectEquals(o1.Normal, o2.Normal)) return false;
            if(!CoreModelFormatter.CommonGameDifficultyInfoTypeInfo.ObjectEquals(o1.Hard, o2.Hard)) return false;
            if(!CoreModelFormatter.CommonGameDifficultyInfoTypeInfo.ObjectEquals(o1.SoHard, o2.SoHard)) return false;
            if(!CoreModelFormatter.CommonGameDifficultyInfoTypeInfo.ObjectEquals(o1.Hell, o2.Hell)) return false;
            return true;
        }
        public static void ExchangeCommonGameDifficulty(object obj, IExchange ex)
        {
            CommonGameDifficulty o = (CommonGameDifficulty)obj;
            if(o == null)
                return;

            // Each band is replaced by whatever object the exchange returns for its key, cast back
            // to CommonGameDifficultyInfo.
            o.Easy = (CommonGameDifficultyInfo)ex.Exchange("Easy", o.Easy);
            o.Normal = (CommonGameDifficultyInfo)ex.Exchange("Normal", o.Normal);
            o.Hard = (CommonGameDifficultyInfo)ex.Exchange("Hard", o.Hard);
            o.SoHard = (CommonGameDifficultyInfo)ex.Exchange("SoHard", o.SoHard);
            o.Hell = (CommonGameDifficultyInfo)ex.Exchange("Hell", o.Hell);
        }
    }
}
