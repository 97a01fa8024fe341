/*
 * Holds one SectQuestSubTypeConstInfo for each of four quest sub types, Monster, Boss, Skill and
 * Material, and GetInfo picks one by SectQustSubType value. The static routines treat the four
 * entries as nested objects. Each entry is delegated to
 * SectModelFormatter.SectQuestSubTypeConstInfoTypeInfo to be read, written, cloned or compared
 * under a node named after the field. Unlike the list-holding models here, these fields have no
 * initializer, so each stays null until it is read, cloned or assigned.
 */
using ZalreRen.Models.SectModels;

namespace ZalreRen.Models.SectModels
{
    /// <summary>
    /// SectQuestSubTypeConst
    /// </summary>
    public class SectQuestSubTypeConst
    {
        /// <summary>
        /// Monster
        /// </summary>
        public SectQuestSubTypeConstInfo Monster;

        /// <summary>
        /// Boss
        /// </summary>
        public SectQuestSubTypeConstInfo Boss;

        /// <summary>
        /// Skill
        /// </summary>
        public SectQuestSubTypeConstInfo Skill;

        /// <summary>
        /// Material
        /// </summary>
        public SectQuestSubTypeConstInfo Material;

        /// <summary>
        /// GetInfo
        /// </summary>
        public SectQuestSubTypeConstInfo GetInfo(SectQustSubType type)
        {
            // Each enum member maps to the field of the same name; for example
            // SectQustSubType.Boss returns Boss, which may itself be null if never set.
            switch (type)
            {
                case SectQustSubType.Monster:
                    return Monster;
                case SectQustSubType.Boss:
                    return Boss;
                case SectQustSubType.Skill:
                    return Skill;
                case SectQustSubType.Material:
                    return Material;
            }
        
            // Any value not matched by the four cases, such as an undefined integer cast to the
            // enum, yields null, so callers need a null check.
            return null;
        }
        // ##Common_Members
        /// <summary>
        /// SectQuestSubTypeConst从IDataReader读取
        /// </summary>
        public static object ReadSectQuestSubTypeConst(Melvitor.IDataReader reader)
        {
            SectQuestSubTypeConst value = new SectQuestSubTypeConst();
            // Each entry is read from its own child node and cast from the formatter's object
            // result to SectQuestSubTypeConstInfo.
            value.Monster = (SectQuestSubTypeConstInfo)SectModels.SectModelFormatter.SectQuestSubTypeConstInfoTypeInfo.Read(reader.Node(@"Monster"));
            value.Boss = (SectQuestSubTypeConstInfo)SectModels.SectModelFormatter.SectQuestSubTypeConstInfoTypeInfo.Read(reader.Node(@"Boss"));
            value.Skill = (SectQuestSubTypeConstInfo)SectModels.SectModelFormatter.SectQuestSubTypeConstInfoTypeInfo.Read(reader.Node(@"Skill"));
            value.Material = (SectQuestSubTypeConstInfo)SectModels.SectModelFormatter.SectQuestSubTypeConstInfoTypeInfo.Read(reader.Node(@"Material"));
            return value;
        }


        /// <summary>
        /// SectQuestSubTypeConst写入IDataWriter
        /// </summary>
        public static void WriteSectQuestSubTypeConst(Melvitor.IDataWriter writer, object value)
        {
            SectQuestSubTypeConst v = (SectQuestSubTypeConst)value;
            if (v == null)
            {
                return;
            }
        
            // Each entry is written to a child node named after the field, in the same order the
            // reader reads them.
            SectModels.SectModelFormatter.SectQuestSubTypeConstInfoTypeInfo.Write(writer.Node(@"Monster"), v.Monster);
            SectModels.SectModelFormatter.SectQuestSubTypeConstInfoTypeInfo.Write(writer.Node(@"Boss"), v.Boss);
            SectModels.SectModelFormatter.SectQuestSubTypeConstInfoTypeInfo.Write(writer.Node(@"Skill"), v.Skill);
            SectModels.SectModelFormatter.SectQuestSubTypeConstInfoTypeInfo.Write(writer.Node(@"Material"), v.Material);
        }
        /// <summary>
        /// SectQuestSubTypeConst复制
        /// </summary>
        public static object CloneSectQuestSubTypeConst(object source, object target, bool autoNew)
        {
        
            if (source == null)
            {
                if (autoNew)
                    return new SectQuestSubTypeConst();
                else
                    return null;
            }
        
            SectQuestSubTypeConst s = (SectQuestSubTypeConst)source;
            SectQuestSubTypeConst t = (target != null) ? ((SectQuestSubTypeConst)target) : new SectQuestSubTypeConst();
        
            // Each entry goes to the formatter's Clone with a null target and the caller's
            // autoNew, so the result is assigned to the target rather than the source entry being
            // reused directly.
            t.Monster = (SectQuestSubTypeConstInfo)SectModels.SectModelFormatter.SectQuestSubTypeConstInfoTypeInfo.Clone(s.Monster, null, autoNew);
            t.Boss = (SectQuestSubTypeConstInfo)SectModels.SectModelFormatter.SectQuestSubTypeConstInfoTypeInfo.Clone(s.Boss, null, autoNew);
            t.Skill = (SectQuestSubTypeConstInfo)SectModels.SectModelFormatter.SectQuestSubTypeConstInfoTypeInfo.Clone(s.Skill, null, autoNew);
            t.Material = (SectQuestSubTypeConstInfo)SectModels.SectModelFormatter.SectQuestSubTypeConstInfoTypeInfo.Clone(s.Material, null, autoNew);
        
            return t;
        }
        /// <summary>
        /// SectQuestSubTypeConst比较
        /// </summary>
        public static bool ObjectEqualsSectQuestSubTypeConst(object obj1, object obj2)
        {
        
            SectQuestSubTypeConst value1 = (SectQuestSubTypeConst)obj1;
            SectQuestSubTypeConst value2 = (SectQuestSubTypeConst)obj2;
        
            if (value1 == null && value2 == null)
            {
                return true;
            }
        
            if (value1 == null || value2 == null)
            {
                return false;
            }
        
            // Entries are compared through the formatter's ObjectEquals in field order, and the
            // first mismatch returns false.
            if(!SectModels.SectModelFormatter.SectQuestSubTypeConstInfoTypeInfo.ObjectEquals(value1.Monster, value2.Monster))
                return false;
            if(!SectModels.SectModelFormatter.SectQuestSubTypeConstInfoTypeInfo.ObjectEquals(value1.Boss, value2.Boss))
                return false;
            if(!SectModels.SectModelFormatter.SectQuestSubTypeConstInfoTypeInfo.ObjectEquals(value1.Skill, value2.Skill))
                return false;
            if(!SectModels.SectModelFormatter.SectQuestSubTypeConstInfoTypeInfo.ObjectEquals(value1.Material, value2.Material))
                return false;
        
            return true;
        }
        /// <summary>
        /// SectQuestSubTypeConst交换
        /// </summary>
        public static void ExchangeSectQuestSubTypeConst(object obj, Melvitor.IExchange ex)
        {
            SectQuestSubTypeConst v = (SectQuestSubTypeConst)obj;
            if (v == null)
            {
                return;
            }
        
                // Each nested entry is exchanged as a whole object reference, not field by field.
                v.Monster = (SectQuestSubTypeConstInfo)ex.Exchange(@"Monster", v.Monster);
                v.Boss = (SectQuestSubTypeConstInfo)ex.Exchange(@"Boss", v.Boss);
                v.Skill = (SectQuestSubTypeConstInfo)ex.Exchange(@"Skill", v.Skill);
                v.Material = (SectQuestSubTypeConstInfo)ex.Exchange(@"Material", v.Material);
        }
        // ##Format_Methods
    }
}
