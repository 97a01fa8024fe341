/*
 * Describes one unlock limit as a list of attribute types and a single integer, with the usual
 * static Read, Write, Clone, ObjectEquals and Exchange handlers. CharacterEleAttrSkillInfo holds a
 * list of these in UnLockLimit and reaches these handlers through CoreModelFormatter.
 */
using System.Collections.Generic;

namespace ZalreRen.Models.CoreModels
{
    public class CharacterEleAttrLockLimitInfo
    {
        /// <summary>
        /// 属性类型
        /// </summary>
        public List<AttributeModel.AttrTypes> Attrs = new List<AttributeModel.AttrTypes>();

        /// <summary>
        /// 属性（最小值..）
        /// </summary>
        public int LimitNum;

        /// <summary>
        /// Attrs gets one AttrTypes value per array node, in stored order, before LimitNum is read
        /// as an int. A zero-entry array leaves Attrs empty.
        /// </summary>
        public static object ReadCharacterEleAttrLockLimitInfo(Melvitor.IDataReader reader)
        {
            CharacterEleAttrLockLimitInfo instance = new CharacterEleAttrLockLimitInfo();
            foreach (Melvitor.IDataReader node in reader.Nodes("Attrs"))
            {
                instance.Attrs.Add((AttributeModel.AttrTypes)Melvitor.ObjectType.ReadEnum(node, typeof(AttributeModel.AttrTypes)));
            }
            instance.LimitNum = Melvitor.ObjectType.ReadInt32(reader.Node("LimitNum"));
            return instance;
        }

        /// <summary>
        /// A null value writes nothing. A null Attrs is written as a zero-entry array, so Read
        /// still finds the name. Attrs is written before LimitNum, in Read's order.
        /// </summary>
        public static void WriteCharacterEleAttrLockLimitInfo(Melvitor.IDataWriter writer, object value)
        {
            CharacterEleAttrLockLimitInfo instance = (CharacterEleAttrLockLimitInfo)value;
            if (instance == null)
                return;
            if (instance.Attrs != null)
            {
                Melvitor.IDataArrayWriter nodearray = writer.Nodes("Attrs", instance.Attrs.Count);
                foreach (AttributeModel.AttrTypes item in instance.Attrs)
                {
                    Melvitor.ObjectType.WriteEnum(nodearray.Item(), item);
                }
                nodearray.Finish();
            }
            else
            {
                writer.Nodes("Attrs", 0).Finish();
            }
            Melvitor.ObjectType.WriteInt32(writer.Node("LimitNum"), instance.LimitNum);
        }

        /// <summary>
        /// A null source gives a new default instance when autoNew is true and null otherwise.
        /// Attrs is cleared and refilled so the target keeps its own list, and the enum values are
        /// copied as they are.
        /// </summary>
        public static object CloneCharacterEleAttrLockLimitInfo(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new CharacterEleAttrLockLimitInfo() : null;
            }
            CharacterEleAttrLockLimitInfo from = (CharacterEleAttrLockLimitInfo)source;
            CharacterEleAttrLockLimitInfo to = target != null ? (CharacterEleAttrLockLimitInfo)target : new CharacterEleAttrLockLimitInfo();
            to.Attrs.Clear();
            foreach (AttributeModel.AttrTypes item in from.Attrs)
            {
                to.Attrs.Add(item);
            }
            to.LimitNum = from.LimitNum;
            return to;
        }

        /// <summary>
        /// Attrs must match in count and order before LimitNum is compared. For example, equal
        /// Attrs with LimitNum 3 against 4 returns false only at the last check.
        /// </summary>
        public static bool ObjectEqualsCharacterEleAttrLockLimitInfo(object obj1, object obj2)
        {
            CharacterEleAttrLockLimitInfo f1 = (CharacterEleAttrLockLimitInfo)obj1;
            CharacterEleAttrLockLimitInfo f2 = (CharacterEleAttrLockLimitInfo)obj2;
            if (f1 == null && f2 == null)
                return true;
            if (f1 == null || f2 == null)
                return false;
            if (f1.Attrs.Count != f2.Attrs.Count)
                return false;
            for (int i = 0; i < f1.Attrs.Count; i++)
            {
                if (f1.Attrs[i] != f2.Attrs[i])
                    return false;
            }
            if (f1.LimitNum != f2.LimitNum)
                return false;
            return true;
        }

        /// <summary>
        /// Attrs and LimitNum are replaced by what ex.Exchange returns for each name. A null object
        /// returns without calling ex.
        /// </summary>
        public static void ExchangeCharacterEleAttrLockLimitInfo(object obj, Melvitor.IExchange ex)
        {
            CharacterEleAttrLockLimitInfo f = (CharacterEleAttrLockLimitInfo)obj;
            if (f == null)
                return;
            f.Attrs = (List<AttributeModel.AttrTypes>)ex.Exchange("Attrs", f.Attrs);
            f.LimitNum = (int)ex.Exchange("LimitNum", f.LimitNum);
        }
    }
}
