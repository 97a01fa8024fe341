/*
 * Records one effect attached to a unit: the effect's string key, a Count, BeAtkCount and ActCount
 * counters, an AtkAttr attribute value, and the applying unit's position and enemy flag.
 * GetBuffObject resolves the key to a BuffInfo through DataStorage. The static handlers read,
 * write, clone, compare and exchange instances, visiting Buff, Count, BeAtkCount, ActCount,
 * AtkAttr, AtkUnitPos and AtkUnitIsEnemy in that order. Only AtkAttr is a nested object, delegated
 * to AttributeModel.AttributeModelFormatter.AllAttrValueTypeInfo, while the other fields use
 * ObjectType's primitive helpers.
 */
using System;
using Melvitor;
using Melvitor.Synchonizing;
using Melvitor.Helpers;

namespace ZalreRen.Models.BattleModels
{
    /// <summary>
    /// 单位效果附加信息
    /// </summary>
    public class UnitBuffInfo
    {
        /// <summary>
        /// O效果
        /// </summary>
        public string Buff;

        /// <summary>
        /// #计数、层数
        /// </summary>
        public int Count;

        /// <summary>
        /// #被攻击计数
        /// </summary>
        public int BeAtkCount;

        /// <summary>
        /// #出手计数
        /// </summary>
        public int ActCount;

        /// <summary>
        /// △加载效果的单位执行时属性
        /// </summary>
        public AttributeModel.AllAttrValue AtkAttr;

        /// <summary>
        /// △加载效果的单位位置
        /// </summary>
        public int AtkUnitPos;

        /// <summary>
        /// △加载效果的单位是否为敌人
        /// </summary>
        public bool AtkUnitIsEnemy;

        /// <summary>
        /// 获取效果
        /// </summary>
        public BuffInfo GetBuffObject()
        {
            // The lookup runs on every call with no cached result. The as cast yields null instead
            // of throwing when the stored object is not a BuffInfo.
            return DataStorage.GetObject(Buff, typeof(BuffInfo)) as BuffInfo;
        }

        /// <summary>
        /// 数据读取函数
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static object ReadUnitBuffInfo(IDataReader reader)
        {
            // Every read builds a fresh instance and fills each field from the node of the same
            // name.
            UnitBuffInfo value = new UnitBuffInfo();
            value.Buff = ObjectType.ReadString(reader.Node("Buff"));
            value.Count = ObjectType.ReadInt32(reader.Node("Count"));
            value.BeAtkCount = ObjectType.ReadInt32(reader.Node("BeAtkCount"));
            value.ActCount = ObjectType.ReadInt32(reader.Node("ActCount"));
            // AtkAttr is the only field read through a type-info entry, the one from the
            // AttributeModel formatter.
            value.AtkAttr = (AttributeModel.AllAttrValue)AttributeModel.AttributeModelFormatter.AllAttrValueTypeInfo.Read(reader.Node("AtkAttr"));
            value.AtkUnitPos = ObjectType.ReadInt32(reader.Node("AtkUnitPos"));
            value.AtkUnitIsEnemy = ObjectType.ReadBoolean(reader.Node("AtkUnitIsEnemy"));
            return value;
        }

        /// <summary>
        /// 数据写入函数
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="value"></param>
        public static void WriteUnitBuffInfo(IDataWriter writer, object value)
        {
            UnitBuffInfo v = (UnitBuffInfo)value;
            // A null value writes nothing, so none of the seven nodes appear for it.
            if (v == null)
                return;

            // Only the key string is written, not the BuffInfo it refers to; GetBuffObject
            // resolves it again after reading.
            ObjectType.WriteString(writer.Node("Buff"), v.Buff);
            ObjectType.WriteInt32(writer.Node("Count"), v.Count);
            ObjectType.WriteInt32(writer.Node("BeAtkCount"), v.BeAtkCount);
            ObjectType.WriteInt32(writer.Node("ActCount"), v.ActCount);
            AttributeModel.AttributeModelFormatter.AllAttrValueTypeInfo.Write(writer.Node("AtkAttr"), v.AtkAttr);
            ObjectType.WriteInt32(writer.Node("AtkUnitPos"), v.AtkUnitPos);
            ObjectType.WriteBoolean(writer.Node("AtkUnitIsEnemy"), v.AtkUnitIsEnemy);
        }

        /// <summary>
        /// 数据克隆函数
        /// </summary>
        /// <param name="source"></param>
        /// <param name="target"></param>
        /// <param name="autoNew"></param>
        /// <returns></returns>
        public static object CloneUnitBuffInfo(object source, object target, bool autoNew)
        {
            // With no source, autoNew chooses between a default instance and null, and the target
            // is not used.
            if (source == null)
            {
                if (autoNew)
                    return new UnitBuffInfo();
                else
                    return null;
            }

            UnitBuffInfo s = (UnitBuffInfo)source;
            // A given target is overwritten field by field and returned; otherwise a new instance
            // is made.
            UnitBuffInfo value = target != null ? (UnitBuffInfo)target : new UnitBuffInfo();
            // Strings are immutable, so sharing the Buff reference with the source is enough.
            value.Buff = s.Buff;
            value.Count = s.Count;
            value.BeAtkCount = s.BeAtkCount;
            value.ActCount = s.ActCount;
            // AtkAttr is the one field cloned through a type-info entry, with a null target and
            // the caller's autoNew flag.
            value.AtkAttr = (AttributeModel.AllAttrValue)AttributeModel.AttributeModelFormatter.AllAttrValueTypeInfo.Clone(s.AtkAttr, null, autoNew);
            value.AtkUnitPos = s.AtkUnitPos;
            value.AtkUnitIsEnemy = s.AtkUnitIsEnemy;
            return value;
        }

        /// <summary>
        /// 数据比较函数
        /// </summary>
        /// <param name="obj1"></param>
        /// <param name="obj2"></param>
        /// <returns></returns>
        public static bool ObjectEqualsUnitBuffInfo(object obj1, object obj2)
        {
            UnitBuffInfo v1 = (UnitBuffInfo)obj1;
            UnitBuffInfo v2 = (UnitBuffInfo)obj2;
            if (v1 == null && v2 == null)
                return true;

            if (v1 == null || v2 == null)
                return false;

            // String != compares the characters ordinally, so two separate strings holding the
            // same key count as equal, while a null key and a non-null key are unequal.
            if (v1.Buff != v2.Buff)
            	return false;
            if (v1.Count != v2.Count)
            	return false;
            if (v1.BeAtkCount != v2.BeAtkCount)
            	return false;
            if (v1.ActCount != v2.ActCount)
            	return false;
            // AtkAttr is compared through its type-info entry, not by reference.
            if (!AttributeModel.AttributeModelFormatter.AllAttrValueTypeInfo.ObjectEquals(v1.AtkAttr, v2.AtkAttr))
            	return false;
            if (v1.AtkUnitPos != v2.AtkUnitPos)
            	return false;
            // Checks return at the first difference in field order, so one differing counter, such
            // as ActCount 1 versus 2, is enough for false.
            if (v1.AtkUnitIsEnemy != v2.AtkUnitIsEnemy)
            	return false;
            return true;
        }

        /// <summary>
        /// 数据同步函数
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="ex"></param>
        public static void ExchangeUnitBuffInfo(object obj, IExchange ex)
        {
            UnitBuffInfo v = (UnitBuffInfo)obj;
            if (v == null)
                return;

            // Each field is replaced by what the exchange returns for its name. The int and bool
            // fields are unboxed, so the exchange must hand back those exact types or the cast
            // throws.
            v.Buff = (string)ex.Exchange("Buff", v.Buff);
            v.Count = (int)ex.Exchange("Count", v.Count);
            v.BeAtkCount = (int)ex.Exchange("BeAtkCount", v.BeAtkCount);
            v.ActCount = (int)ex.Exchange("ActCount", v.ActCount);
            v.AtkAttr = (AttributeModel.AllAttrValue)ex.Exchange("AtkAttr", v.AtkAttr);
            v.AtkUnitPos = (int)ex.Exchange("AtkUnitPos", v.AtkUnitPos);
            v.AtkUnitIsEnemy = (bool)ex.Exchange("AtkUnitIsEnemy", v.AtkUnitIsEnemy);
        }

    }
}
