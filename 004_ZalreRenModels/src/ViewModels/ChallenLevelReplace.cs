/*
 * Holds one dialog step made of its basic dialog info, a city key and a condition object, and
 * supplies static read, write, clone, value-compare and exchange routines for it. Read and write
 * use the same three named nodes, Info, City and AtPresentOver, in the same order, so the two must
 * be changed together. Exchange uses the same names as its keys. Info and AtPresentOver go through
 * the type infos held on ViewModelFormatter, while City is a plain string. GetCityObject looks
 * City up in DataStorage when it is called and returns null when the result is not a CityInfo.
 */
using System.Resources;
using System.Runtime.CompilerServices;
using Melvitor;
using Melvitor.Rex;
using Melvitor.Synchonizing;
using Melvitor.Collections;
using Melvitor.Helpers;
using ZalreRen.Models.CityModel;

namespace ZalreRen.Models.ViewModels
{
    /// <summary>
    /// 更换难度
    /// </summary>
    public class ChallenLevelReplace : DialogBase
    {
        /// <summary>
        /// 对话基本信息
        /// </summary>
        public DialogInfo Info;
        /// <summary>
        /// 出发地点
        /// </summary>
        public string City;
        /// <summary>
        /// 对话转换条件：目的地是否已经到达过
        /// </summary>
        public DialogSwitchEx AtPresentOver;

        /// <summary>
        /// 获取城市对象
        /// </summary>
        /// <returns></returns>
        public CityInfo GetCityObject() { return DataStorage.GetObject(City, typeof(CityInfo)) as CityInfo; }
        
        /// <summary>
        /// 读取
        /// </summary>
        public static object ReadChallenLevelReplace(IDataReader reader)
        {
            // Builds a new object on each call rather than filling an existing one; if a type info
            // returns an object of another type, the casts below throw InvalidCastException.
            ChallenLevelReplace value = new ChallenLevelReplace();
            value.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Read(reader.Node("Info"));
            value.City = ObjectType.ReadString(reader.Node("City"));
            value.AtPresentOver = (DialogSwitchEx)ViewModelFormatter.DialogSwitchExTypeInfo.Read(reader.Node("AtPresentOver"));
            return value;
        }
        /// <summary>
        /// 写入
        /// </summary>
        public static void WriteChallenLevelReplace(IDataWriter writer, object value)
        {
            var obj = (ChallenLevelReplace)value;
            // A null value writes no nodes at all, not even empty Info, City or AtPresentOver
            // entries.
            if (obj == null)
                return;
            ViewModelFormatter.DialogInfoTypeInfo.Write(writer.Node("Info"), obj.Info);
            ObjectType.WriteString(writer.Node("City"), obj.City);
            ViewModelFormatter.DialogSwitchExTypeInfo.Write(writer.Node("AtPresentOver"), obj.AtPresentOver);
        }
        /// <summary>
        /// 克隆
        /// </summary>
        public static object CloneChallenLevelReplace(object source, object target, bool autoNew)
        {
            // With a null source the target argument is ignored and only autoNew matters: true
            // gives a new ChallenLevelReplace with its fields unset, false gives null.
            if (source == null)
            {
                if (autoNew)
                {
                    return new ChallenLevelReplace();
                }
                else
                {
                    return null;
                }
            }
            var src = (ChallenLevelReplace)source;
            // A supplied target is overwritten in place and is itself the return value; without
            // one, the copy goes into a new instance.
            var tar = target != null ? (ChallenLevelReplace)target : new ChallenLevelReplace();
            // Nested values are cloned with a null target, so the target's former Info and
            // AtPresentOver objects are replaced rather than refilled.
            tar.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Clone(src.Info, null, autoNew);
            // Strings are immutable, so sharing the reference is a full copy.
            tar.City = src.City;
            tar.AtPresentOver = (DialogSwitchEx)ViewModelFormatter.DialogSwitchExTypeInfo.Clone(src.AtPresentOver, null, autoNew);
            return tar;
        }
        /// <summary>
        /// 值比较
        /// </summary>
        public static bool ObjectEqualsChallenLevelReplace(object obj1, object obj2)
        {
            // The casts run before the null checks; null casts to null, but a non-null object of
            // another type throws InvalidCastException.
            var typeObj1 = (ChallenLevelReplace)obj1;
            var typeObj2 = (ChallenLevelReplace)obj2;
            if (typeObj1 == null && typeObj2 == null)
                return true;
            if (typeObj1 == null || typeObj2 == null)
                return false;
            if (!ViewModelFormatter.DialogInfoTypeInfo.ObjectEquals(typeObj1.Info, typeObj2.Info))   return false;
            // String inequality compares characters ordinally, so distinct string objects with the
            // same text match, while "Rome" and "rome" do not.
            if (typeObj1.City != typeObj2.City)   return false;
            if (!ViewModelFormatter.DialogSwitchExTypeInfo.ObjectEquals(typeObj1.AtPresentOver, typeObj2.AtPresentOver))   return false;
            return true;
        }
        /// <summary>
        /// 值交换
        /// </summary>
        public static void ExchangeChallenLevelReplace(object obj, IExchange ex)
        {
            var typeObj = (ChallenLevelReplace)obj;
            if (typeObj == null)
                return;
            // Each field goes to the exchanger under the same key as its node name, and the
            // returned value replaces it; a result of the wrong type makes the cast throw.
            typeObj.Info = (DialogInfo)ex.Exchange("Info", typeObj.Info);
            typeObj.City = (string)ex.Exchange("City", typeObj.City);
            typeObj.AtPresentOver = (DialogSwitchEx)ex.Exchange("AtPresentOver", typeObj.AtPresentOver);
        }
    }
}
