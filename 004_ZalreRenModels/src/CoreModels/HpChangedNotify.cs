/*
 * Wraps a list of HpChanged entries so several health changes travel as one object. Each routine
 * passes over the list in order and hands every entry to CoreModelFormatter.HpChangedTypeInfo for
 * reading, writing, cloning or comparing.
 */
using System;
using System.Collections.Generic;
using Melvitor;
using Melvitor.Rex;

namespace ZalreRen.Models.CoreModels
{
    public class HpChangedNotify
    {
        public HpChangedNotify() { }

        public List<HpChanged> hpChangeds = new List<HpChanged>();

        public static object ReadHpChangedNotify(IDataReader reader)
        {
            HpChangedNotify obj = new HpChangedNotify();

            // Entries are appended in array order to the list built by the constructor.
            foreach(var item in reader.Nodes("hpChangeds"))
            {
                obj.hpChangeds.Add((HpChanged)CoreModelFormatter.HpChangedTypeInfo.Read(item));

            }


            return obj;
        }

        public static void WriteHpChangedNotify(IDataWriter writer, object value)
        {
            HpChangedNotify obj = (HpChangedNotify)value; if (obj == null) return;
            // A null list is written as a zero-length array, so reading it back yields an empty
            // list rather than null.
            if(obj.hpChangeds != null)
            {
                IDataArrayWriter childWriter = writer.Nodes("hpChangeds", obj.hpChangeds.Count);
                foreach (var item in obj.hpChangeds)
                {
                    CoreModelFormatter.HpChangedTypeInfo.Write(childWriter.Item(), (object)item);
                }
                childWriter.Finish();

            }
            else
            {
                writer.Nodes("hpChangeds", 0).Finish();
            }
        }

        /// <summary>
        /// With a null source, autoNew decides between a fresh empty notify and null; the given
        /// target is not cleared in that case.
        /// </summary>
        public static object CloneHpChangedNotify(object source, object target, bool autoNew)
        {
            if(source == null)
            {
                return autoNew ? new HpChangedNotify() : null;
            }
            HpChangedNotify sourceObj = (HpChangedNotify)source;
            HpChangedNotify targetObj = target != null ? (HpChangedNotify)target : new HpChangedNotify();
            // The target's list is cleared and refilled with clones, so its earlier entries are
            // dropped and no HpChanged instance is shared with the source.
            targetObj.hpChangeds.Clear();
            foreach (var item in sourceObj.hpChangeds)
            {
                targetObj.hpChangeds.Add((HpChanged)CoreModelFormatter.HpChangedTypeInfo.Clone(item, null, autoNew));

            }
            return targetObj;
        }

        public static bool ObjectEqualsHpChangedNotify(object obj1, object obj2)
        {
            HpChangedNotify item1 = (HpChangedNotify)obj1;
            HpChangedNotify item2 = (HpChangedNotify)obj2;
            if(item1 == null && item2 == null) return true;
            if(item1 == null || item2 == null) return false;
            // Equal only when both lists have the same length and the entries match index by
            // index; the same entries in another order differ.
            if(item1.hpChangeds.Count != item2.hpChangeds.Count) return false;
            for (int i = 0; i < item1.hpChangeds.Count; i++)
            {
                if(!CoreModelFormatter.HpChangedTypeInfo.ObjectEquals((object)item1.hpChangeds[i], (object)item2.hpChangeds[i])) return false;
            }
            return true;
        }

        public static void ExchangeHpChangedNotify(object obj, IExchange ex)
        {
            HpChangedNotify item = (HpChangedNotify)obj;if(item == null) return;
            // The exchanger may return a different list, which then replaces the field.
            item.hpChangeds = (List<HpChanged>)ex.Exchange(nameof(hpChangeds), item.hpChangeds);
        }
    }
}
