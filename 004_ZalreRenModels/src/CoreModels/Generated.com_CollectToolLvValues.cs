/*
 * Holds five string keys, one per collect tool level, and turns a level into a
 * RewardStrategyCommon by looking up that level's key with DataStorage.GetObject. GetValue
 * dispatches on the CollectToolLv value to one of the five GetLvNObject helpers, and each helper
 * is bound to its own field. The static Read, Write, Clone, ObjectEquals and Exchange methods take
 * and return object. They handle the five fields in the same Lv1 to Lv5 order and key each one by
 * its field name, so renaming a field changes its stored node and exchange key.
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
    public class CollectToolLvValues
    {
        /// <summary>
        /// Key passed to DataStorage.GetObject by GetLv1Object; the other four fields play the same
        /// role for their own levels.
        /// </summary>
        public string Lv1; // 工具等级描述1
        public string Lv2; // 工具等级描述2
        public string Lv3; // 工具等级描述3
        public string Lv4; // 工具等级描述4
        public string Lv5; // 工具等级描述5

        /// <summary>
        /// Maps each of the five enum members to the lookup for its matching field. A value outside
        /// them gets a new default RewardStrategyCommon rather than null, while a matched level can
        /// still give null when the lookup result is not a RewardStrategyCommon.
        /// </summary>
        public RewardStrategyCommon GetValue(CollectToolLv collectToolLv)
        {
            switch (collectToolLv)
            {
                case CollectToolLv.Lv1:
                    return GetLv1Object();
                case CollectToolLv.Lv2:
                    return GetLv2Object();
                case CollectToolLv.Lv3:
                    return GetLv3Object();
                case CollectToolLv.Lv4:
                    return GetLv4Object();
                case CollectToolLv.Lv5:
                    return GetLv5Object();
                default:
                    return new RewardStrategyCommon();
            }
        }
        public RewardStrategyCommon GetLv1Object()
        {
            // The as cast turns a result of any other type into null instead of throwing.
            return DataStorage.GetObject(Lv1,typeof(RewardStrategyCommon)) as RewardStrategyCommon;
        }
        public RewardStrategyCommon GetLv2Object()
        {
            return DataStorage.GetObject(Lv2,typeof(RewardStrategyCommon)) as RewardStrategyCommon;
        }
        public RewardStrategyCommon GetLv3Object()
        {
            return DataStorage.GetObject(Lv3,typeof(RewardStrategyCommon)) as RewardStrategyCommon;
        }
        public RewardStrategyCommon GetLv4Object()
        {
            return DataStorage.GetObject(Lv4,typeof(RewardStrategyCommon)) as RewardStrategyCommon;
        }
        public RewardStrategyCommon GetLv5Object()
        {
            return DataStorage.GetObject(Lv5,typeof(RewardStrategyCommon)) as RewardStrategyCommon;
        }

        /// <summary>
        /// Builds a fresh instance and fills each field from the reader node of the same name.
        /// </summary>
        public static object ReadCollectToolLvValues(IDataReader reader)
        {
            CollectToolLvValues obj = new CollectToolLvValues();
            obj.Lv1 = ObjectType.ReadString(reader.Node("Lv1"));
            obj.Lv2 = ObjectType.ReadString(reader.Node("Lv2"));
            obj.Lv3 = ObjectType.ReadString(reader.Node("Lv3"));
            obj.Lv4 = ObjectType.ReadString(reader.Node("Lv4"));
            obj.Lv5 = ObjectType.ReadString(reader.Node("Lv5"));
            return obj;
        }
        public static void WriteCollectToolLvValues(IDataWriter writer, object value)
        {
            CollectToolLvValues obj = (CollectToolLvValues)value;
            // A null value writes no nodes at all.
            if(obj == null)
                return;

            ObjectType.WriteString(writer.Node("Lv1"), obj.Lv1);
            ObjectType.WriteString(writer.Node("Lv2"), obj.Lv2);
            ObjectType.WriteString(writer.Node("Lv3"), obj.Lv3);
            ObjectType.WriteString(writer.Node("Lv4"), obj.Lv4);
            ObjectType.WriteString(writer.Node("Lv5"), obj.Lv5);
        }
        public static object CloneCollectToolLvValues(object source, object target, bool autoNew)
        {
            // With no source, autoNew decides between a fresh empty instance and null.
            if(source == null)
            {
                if(autoNew)
                    return new CollectToolLvValues();
                else
                    return null;
            }

            CollectToolLvValues obj = (CollectToolLvValues)source;
            // A supplied target is overwritten in place and returned; strings are immutable, so
            // copying the references is enough.
            CollectToolLvValues newObj = target != null ? ((CollectToolLvValues)target) : new CollectToolLvValues();
            newObj.Lv1 = obj.Lv1;
            newObj.Lv2 = obj.Lv2;
            newObj.Lv3 = obj.Lv3;
            newObj.Lv4 = obj.Lv4;
            newObj.Lv5 = obj.Lv5;
            return newObj;
        }
        public static bool ObjectEqualsCollectToolLvValues(object obj1, object obj2)
        {
            CollectToolLvValues o1 = (CollectToolLvValues)obj1;
            CollectToolLvValues o2 = (CollectToolLvValues)obj2;
            if(o1 == null && o2 == null)
                return true;
            if(o1 == null || o2 == null)
                return false;

            // String != compares contents, so two distinct instances holding equal keys compare
            // equal.
            if(o1.Lv1 != o2.Lv1) return false;
            if(o1.Lv2 != o2.Lv2) return false;
            if(o1.Lv3 != o2.Lv3) return false;
            if(o1.Lv4 != o2.Lv4) return false;
            if(o1.Lv5 != o2.Lv5) return false;
            return true;
        }
        public static void ExchangeCollectToolLvValues(object obj, IExchange ex)
        {
            CollectToolLvValues o = (CollectToolLvValues)obj;
            if(o == null)
                return;

            // Each field is passed to the exchange under its own name and replaced by the returned
            // value cast back to string.
            o.Lv1 = (string)ex.Exchange("Lv1", o.Lv1);
            o.Lv2 = (string)ex.Exchange("Lv2", o.Lv2);
            o.Lv3 = (string)ex.Exchange("Lv3", o.Lv3);
            o.Lv4 = (string)ex.Exchange("Lv4", o.Lv4);
            o.Lv5 = (string)ex.Exchange("Lv5", o.Lv5);
        }
    }
}
