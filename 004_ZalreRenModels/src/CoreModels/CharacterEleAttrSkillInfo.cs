/*
 * Defines an element attribute skill by name, with a list of unlock limits and a list of added
 * attribute items, plus static Read, Write, Clone, ObjectEquals and Exchange handlers. UnLockLimit
 * entries go through CharacterEleAttrLockLimitInfo's handlers via CoreModelFormatter. AddAttrs
 * entries go through AttrItem's handlers via AttributeModelFormatter. The stored shape of a skill
 * therefore depends on both nested formats as well as its own node names.
 */
using System.Collections.Generic;

namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// 角色五元素属性技能
    /// </summary>
    public class CharacterEleAttrSkillInfo
    {
        public string Name;

        /// <summary>
        /// Starts empty, like AddAttrs. Read, Clone and ObjectEquals use both lists without a null
        /// check; Write alone accepts null and stores it as an empty array.
        /// </summary>
        public List<CharacterEleAttrLockLimitInfo> UnLockLimit = new List<CharacterEleAttrLockLimitInfo>(); // 解锁条件（解锁条件附加的属性）


        public List<AttributeModel.AttrItem> AddAttrs = new List<AttributeModel.AttrItem>(); // 附加属性

        /// <summary>
        /// Reads Name, then builds one lock limit per UnLockLimit node and one AttrItem per
        /// AddAttrs node. Entries are appended in stored order to the lists created with the
        /// instance.
        /// </summary>
        public static object ReadCharacterEleAttrSkillInfo(Melvitor.IDataReader reader)
        {
            CharacterEleAttrSkillInfo instance = new CharacterEleAttrSkillInfo();
            instance.Name = Melvitor.ObjectType.ReadString(reader.Node("Name"));
            foreach (Melvitor.IDataReader node in reader.Nodes("UnLockLimit"))
            {
                instance.UnLockLimit.Add((CharacterEleAttrLockLimitInfo)CoreModels.CoreModelFormatter.CharacterEleAttrLockLimitInfoTypeInfo.Read(node));
            }
            foreach (Melvitor.IDataReader node in reader.Nodes("AddAttrs"))
            {
                instance.AddAttrs.Add((AttributeModel.AttrItem)AttributeModel.AttributeModelFormatter.AttrItemTypeInfo.Read(node));
            }
            return instance;
        }

        /// <summary>
        /// A null value writes nothing. Both lists are written as sized arrays in the order Read
        /// expects: three unlock limits give Nodes("UnLockLimit", 3), three Item calls each filled
        /// by the lock-limit handler, then Finish. A null list gives a zero-entry array.
        /// </summary>
        public static void WriteCharacterEleAttrSkillInfo(Melvitor.IDataWriter writer, object value)
        {
            CharacterEleAttrSkillInfo instance = (CharacterEleAttrSkillInfo)value;
            if (instance == null)
                return;
            Melvitor.ObjectType.WriteString(writer.Node("Name"), instance.Name);
            if (instance.UnLockLimit != null)
            {
                Melvitor.IDataArrayWriter nodearray = writer.Nodes("UnLockLimit", instance.UnLockLimit.Count);
                foreach (CharacterEleAttrLockLimitInfo item in instance.UnLockLimit)
                {
                    CoreModels.CoreModelFormatter.CharacterEleAttrLockLimitInfoTypeInfo.Write(nodearray.Item(), item);
                }
                nodearray.Finish();
            }
            else
            {
                writer.Nodes("UnLockLimit", 0).Finish();
            }
            if (instance.AddAttrs != null)
            {
                Melvitor.IDataArrayWriter nodearray2 = writer.Nodes("AddAttrs", instance.AddAttrs.Count);
                foreach (AttributeModel.AttrItem item2 in instance.AddAttrs)
                {
                    AttributeModel.AttributeModelFormatter.AttrItemTypeInfo.Write(nodearray2.Item(), item2);
                }
                nodearray2.Finish();
            }
            else
            {
                writer.Nodes("AddAttrs", 0).Finish();
            }
        }

        /// <summary>
        /// A null source yields a new default instance if autoNew is true, else null. Both target
        /// lists are cleared and refilled. Each source entry is passed through its handler's Clone
        /// with null as target, and the result is added instead of the entry itself.
        /// </summary>
        public static object CloneCharacterEleAttrSkillInfo(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new CharacterEleAttrSkillInfo() : null;
            }
            CharacterEleAttrSkillInfo from = (CharacterEleAttrSkillInfo)source;
            CharacterEleAttrSkillInfo to = target != null ? (CharacterEleAttrSkillInfo)target : new CharacterEleAttrSkillInfo();
            to.Name = from.Name;
            to.UnLockLimit.Clear();
            foreach (CharacterEleAttrLockLimitInfo item in from.UnLockLimit)
            {
                to.UnLockLimit.Add((CharacterEleAttrLockLimitInfo)CoreModels.CoreModelFormatter.CharacterEleAttrLockLimitInfoTypeInfo.Clone(item, null, autoNew));
            }
            to.AddAttrs.Clear();
            foreach (AttributeModel.AttrItem item in from.AddAttrs)
            {
                to.AddAttrs.Add((AttributeModel.AttrItem)AttributeModel.AttributeModelFormatter.AttrItemTypeInfo.Clone(item, null, autoNew));
            }
            return to;
        }

        /// <summary>
        /// Name must match by value. Then each list must match in count and, index by index,
        /// through the nested handler's ObjectEquals, so the same entries in another order return
        /// false.
        /// </summary>
        public static bool ObjectEqualsCharacterEleAttrSkillInfo(object obj1, object obj2)
        {
            CharacterEleAttrSkillInfo f1 = (CharacterEleAttrSkillInfo)obj1;
            CharacterEleAttrSkillInfo f2 = (CharacterEleAttrSkillInfo)obj2;
            if (f1 == null && f2 == null)
                return true;
            if (f1 == null || f2 == null)
                return false;
            if (f1.Name != f2.Name)
                return false;
            if (f1.UnLockLimit.Count != f2.UnLockLimit.Count)
                return false;
            for (int i = 0; i < f1.UnLockLimit.Count; i++)
            {
                if (!CoreModels.CoreModelFormatter.CharacterEleAttrLockLimitInfoTypeInfo.ObjectEquals(f1.UnLockLimit[i], f2.UnLockLimit[i]))
                    return false;
            }
            if (f1.AddAttrs.Count != f2.AddAttrs.Count)
                return false;
            for (int i = 0; i < f1.AddAttrs.Count; i++)
            {
                if (!AttributeModel.AttributeModelFormatter.AttrItemTypeInfo.ObjectEquals(f1.AddAttrs[i], f2.AddAttrs[i]))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Name and both lists are replaced by whatever ex.Exchange returns for each name, so the
        /// lists are swapped rather than refilled. A null object returns without calling ex.
        /// </summary>
        public static void ExchangeCharacterEleAttrSkillInfo(object obj, Melvitor.IExchange ex)
        {
            CharacterEleAttrSkillInfo f = (CharacterEleAttrSkillInfo)obj;
            if (f == null)
                return;
            f.Name = (string)ex.Exchange("Name", f.Name);
            f.UnLockLimit = (List<CharacterEleAttrLockLimitInfo>)ex.Exchange("UnLockLimit", f.UnLockLimit);
            f.AddAttrs = (List<AttributeModel.AttrItem>)ex.Exchange("AddAttrs", f.AddAttrs);
        }
    }
}
