/*
 * Read, write, clone, compare and exchange hooks for CharacterInfo, a pair of base and extra
 * character data. BaseInfo always goes through CoreModelFormatter.CharacterBaseInfoTypeInfo, while
 * ExInfo goes through the generic Melvitor.ObjectType calls, and every hook keeps that split. Each
 * hook takes plain object arguments and casts them, so a value of another type throws
 * InvalidCastException.
 */
using Melvitor;
using Melvitor.Synchonizing;

namespace ZalreRen.Models.CoreModels
{
    public class CharacterInfo
    {
        public CharacterBaseInfo BaseInfo = null;
        public CharacterExInfo ExInfo = null;
        public static object ReadCharacterInfo(Melvitor.IDataReader reader)
        {
            CharacterInfo value = new CharacterInfo();
            value.BaseInfo = (CharacterBaseInfo)ZalreRen.Models.CoreModels.CoreModelFormatter.CharacterBaseInfoTypeInfo.Read(reader.Node("BaseInfo")); 
            // ExInfo has no typed formatter here; it is read by the generic object reader with a
            // null second argument, and the result is cast, so the node must yield a
            // CharacterExInfo or null.
            value.ExInfo = (CharacterExInfo)Melvitor.ObjectType.ReadObject(reader.Node("ExInfo"), null); 
            return value;
        }

        public static void WriteCharacterInfo(Melvitor.IDataWriter writer, object value)
        {
            CharacterInfo cvalue = (CharacterInfo)value;
            // A null value writes nothing, so neither the BaseInfo nor the ExInfo node is created.
            if (cvalue == null) return;
            ZalreRen.Models.CoreModels.CoreModelFormatter.CharacterBaseInfoTypeInfo.Write(writer.Node("BaseInfo"), cvalue.BaseInfo);
            Melvitor.ObjectType.WriteObject(writer.Node("ExInfo"), cvalue.ExInfo, false);
        }

        public static object CloneCharacterInfo(object source, object target, bool autoNew)
        {
            // A null source gives a fresh empty CharacterInfo when autoNew is set and null
            // otherwise, whatever target was passed.
            if (source == null)
            {
                if (autoNew)
                {
                    return new CharacterInfo();
                }
                else
                {
                    return null;
                }
            }

            CharacterInfo csource = (CharacterInfo)source;
            // A given target is filled in place, otherwise a new one is made; the nested parts are
            // cloned with a null target, so the target's old BaseInfo and ExInfo objects are
            // replaced rather than reused.
            CharacterInfo ctarget = (target != null) ? (CharacterInfo)target : (new CharacterInfo());
            ctarget.BaseInfo = (CharacterBaseInfo)ZalreRen.Models.CoreModels.CoreModelFormatter.CharacterBaseInfoTypeInfo.Clone(csource.BaseInfo, null, autoNew);
            ctarget.ExInfo = (CharacterExInfo)Melvitor.ObjectType.Clone(csource.ExInfo, null, autoNew);
            return ctarget;
        }

        public static bool ObjectEqualsCharacterInfo(object obj1, object obj2)
        {
            CharacterInfo cobj1 = (CharacterInfo)obj1;
            CharacterInfo cobj2 = (CharacterInfo)obj2;
            // Two nulls count as equal and exactly one null as unequal, before any field is looked
            // at.
            if (cobj1 == null && cobj2 == null) return true;
            else if (cobj1 == null || cobj2 == null) return false;
            if (!ZalreRen.Models.CoreModels.CoreModelFormatter.CharacterBaseInfoTypeInfo.ObjectEquals(cobj1.BaseInfo, cobj2.BaseInfo)) return false;
            if (!Melvitor.ObjectType.ObjectEquals(cobj1.ExInfo, cobj2.ExInfo)) return false;
            return true;
        }

        public static void ExchangeCharacterInfo(object obj, Melvitor.IExchange ex)
        {
            CharacterInfo cobj = (CharacterInfo)obj;
            if (cobj == null) return;
            // Each field is handed to the exchange under its own name and replaced by what comes
            // back, which must cast to the field's type.
            cobj.BaseInfo = (CharacterBaseInfo)ex.Exchange("BaseInfo", cobj.BaseInfo);
            cobj.ExInfo = (CharacterExInfo)ex.Exchange("ExInfo", cobj.ExInfo);
        }

    }
}
