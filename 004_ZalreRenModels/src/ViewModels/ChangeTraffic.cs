/*
 * Holds a dialog step that sets a traffic type and carries an optional move target, and supplies
 * static read, write, clone, value-compare and exchange routines for it. Every routine handles the
 * fields in the order Info, TrafficType, Move. Read, write and exchange share those names as node
 * names or keys. The enum goes through ObjectType's enum helpers, while Info and Move use the type
 * infos on ViewModelFormatter.
 */
using System.Resources;
using System.Runtime.CompilerServices;
using Melvitor;
using Melvitor.Rex;
using Melvitor.Synchonizing;
using Melvitor.Helpers;
using ZalreRen.Models.CoreModels;

namespace ZalreRen.Models.ViewModels
{
    /// <summary>
    /// A plain data holder for one dialog step; the static methods take it typed as object and cast
    /// it back.
    /// </summary>
    public class ChangeTraffic : DialogBase
    {
        /// <summary>
        /// 对话基本信息
        /// </summary>
        public DialogInfo Info;
        /// <summary>
        /// 交通类型
        /// </summary>
        public TrafficType TrafficType;
        /// <summary>
        /// 是否移动，移动的目标
        /// </summary>
        public MoveToEvent Move;

        /// <summary>
        /// 读取
        /// </summary>
        public static object ReadChangeTraffic(IDataReader reader)
        {
            ChangeTraffic value = new ChangeTraffic();
            value.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Read(reader.Node("Info"));
            // ReadEnum returns object, so the result is cast back to TrafficType; the typeof
            // argument names the enum it must produce.
            value.TrafficType = (TrafficType)ObjectType.ReadEnum(reader.Node("TrafficType"), typeof(TrafficType));
            value.Move = (MoveToEvent)ViewModelFormatter.MoveToEventTypeInfo.Read(reader.Node("Move"));
            return value;
        }
        /// <summary>
        /// 写入
        /// </summary>
        public static void WriteChangeTraffic(IDataWriter writer, object value)
        {
            var obj = (ChangeTraffic)value;
            if (obj == null)
                return;
            ViewModelFormatter.DialogInfoTypeInfo.Write(writer.Node("Info"), obj.Info);
            // Written between Info and Move, matching the order Read takes.
            ObjectType.WriteEnum(writer.Node("TrafficType"), obj.TrafficType);
            ViewModelFormatter.MoveToEventTypeInfo.Write(writer.Node("Move"), obj.Move);
        }
        /// <summary>
        /// 克隆
        /// </summary>
        public static object CloneChangeTraffic(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                {
                    return new ChangeTraffic();
                }
                else
                {
                    return null;
                }
            }
            var src = (ChangeTraffic)source;
            var tar = target != null ? (ChangeTraffic)target : new ChangeTraffic();
            tar.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Clone(src.Info, null, autoNew);
            // TrafficType is an enum, a value type, so plain assignment already makes an
            // independent copy.
            tar.TrafficType = src.TrafficType;
            // Move is cloned with a null target, so the result gets its own MoveToEvent instead of
            // refilling the one the target held.
            tar.Move = (MoveToEvent)ViewModelFormatter.MoveToEventTypeInfo.Clone(src.Move, null, autoNew);
            return tar;
        }
        /// <summary>
        /// 值比较
        /// </summary>
        public static bool ObjectEqualsChangeTraffic(object obj1, object obj2)
        {
            var typeObj1 = (ChangeTraffic)obj1;
            var typeObj2 = (ChangeTraffic)obj2;
            if (typeObj1 == null && typeObj2 == null)
                return true;
            if (typeObj1 == null || typeObj2 == null)
                return false;
            if (!ViewModelFormatter.DialogInfoTypeInfo.ObjectEquals(typeObj1.Info, typeObj2.Info))   return false;
            // Enum values compare by their underlying numbers.
            if (typeObj1.TrafficType != typeObj2.TrafficType)   return false;
            if (!ViewModelFormatter.MoveToEventTypeInfo.ObjectEquals(typeObj1.Move, typeObj2.Move))   return false;
            return true;
        }
        /// <summary>
        /// 值交换
        /// </summary>
        public static void ExchangeChangeTraffic(object obj, IExchange ex)
        {
            var typeObj = (ChangeTraffic)obj;
            if (typeObj == null)
                return;
            typeObj.Info = (DialogInfo)ex.Exchange("Info", typeObj.Info);
            // The exchanger works on object, so the enum is boxed on the way in and unboxed by the
            // cast on the way out; a null result throws NullReferenceException when unboxed.
            typeObj.TrafficType = (TrafficType)ex.Exchange("TrafficType", typeObj.TrafficType);
            typeObj.Move = (MoveToEvent)ex.Exchange("Move", typeObj.Move);
        }
    }
}
