/*
 * Holds two daily int counters and provides static helpers that read, write, copy, compare and
 * exchange them under keys equal to the field names. Each helper that takes an object argument
 * casts it to CommonDayInitNotify, so passing another type throws InvalidCastException. Null is
 * handled explicitly by Write, Clone, ObjectEquals and Exchange.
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
    public class CommonDayInitNotify
    {
        public int TodayStamina;
        public int TodayFreeRemakeWordSkill; // 今天还可以免费重铸的技能点数量

        public static object ReadCommonDayInitNotify(IDataReader reader)
        {
            CommonDayInitNotify obj = new CommonDayInitNotify();
            obj.TodayStamina = ObjectType.ReadInt32(reader.Node("TodayStamina"));
            obj.TodayFreeRemakeWordSkill = ObjectType.ReadInt32(reader.Node("TodayFreeRemakeWordSkill"));
            return obj;
        }
        public static void WriteCommonDayInitNotify(IDataWriter writer, object value)
        {
            CommonDayInitNotify obj = (CommonDayInitNotify)value;
            // A null value leaves the writer untouched.
            if(obj == null)
                return;

            ObjectType.WriteInt32(writer.Node("TodayStamina"), obj.TodayStamina);
            ObjectType.WriteInt32(writer.Node("TodayFreeRemakeWordSkill"), obj.TodayFreeRemakeWordSkill);
        }
        public static object CloneCommonDayInitNotify(object source, object target, bool autoNew)
        {
            // With a null source, autoNew returns an instance with both counters at 0; otherwise
            // the result is null.
            if(source == null)
            {
                if(autoNew)
                    return new CommonDayInitNotify();
                else
                    return null;
            }

            CommonDayInitNotify obj = (CommonDayInitNotify)source;
            // Given a target, the copy overwrites it in place, so any caller holding that
            // reference sees the new values.
            CommonDayInitNotify newObj = target != null ? ((CommonDayInitNotify)target) : new CommonDayInitNotify();
            newObj.TodayStamina = obj.TodayStamina;
            newObj.TodayFreeRemakeWordSkill = obj.TodayFreeRemakeWordSkill;
            return newObj;
        }
        public static bool ObjectEqualsCommonDayInitNotify(object obj1, object obj2)
        {
            CommonDayInitNotify o1 = (CommonDayInitNotify)obj1;
            CommonDayInitNotify o2 = (CommonDayInitNotify)obj2;
            if(o1 == null && o2 == null)
                return true;
            if(o1 == null || o2 == null)
                return false;

            // Equality is checked field by field on the two ints; null equals only null.
            if(!(o1.TodayStamina == o2.TodayStamina)) return false;
            if(!(o1.TodayFreeRemakeWordSkill == o2.TodayFreeRemakeWordSkill)) return false;
            return true;
        }
        public static void ExchangeCommonDayInitNotify(object obj, IExchange ex)
        {
            CommonDayInitNotify o = (CommonDayInitNotify)obj;
            if(o == null)
                return;

            // The exchange result is unboxed back to int, so it must be a boxed int for each key.
            o.TodayStamina = (int)ex.Exchange("TodayStamina", o.TodayStamina);
            o.TodayFreeRemakeWordSkill = (int)ex.Exchange("TodayFreeRemakeWordSkill", o.TodayFreeRemakeWordSkill);
        }
    }
}
