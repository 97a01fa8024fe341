/*
 * Serialization, copy, equality and exchange hooks for a type with no fields, each taking and
 * returning object so callers can dispatch without knowing the concrete type. Because there is no
 * data, reading builds a blank instance, writing emits nothing, and any two non-null instances
 * compare equal.
 */
using Melvitor;

namespace ZalreRen.Models.BattleModels
{
    public class LvUpSkillEquipResult
    {
        
        /// <summary>
        /// The reader is never consulted, so the result is a fresh empty instance whatever the
        /// input holds.
        /// </summary>
        public static object ReadLvUpSkillEquipResult(Melvitor.IDataReader reader)
        {
            LvUpSkillEquipResult value = new LvUpSkillEquipResult();
            return value;
        }
        public static void WriteLvUpSkillEquipResult(Melvitor.IDataWriter writer, object value)
        {
            LvUpSkillEquipResult obj = (LvUpSkillEquipResult) value;
            if (obj == null)
                return;
        }
        /// <summary>
        /// A null source gives a new instance only when autoNew is true, otherwise null; for a
        /// non-null source the given target is returned untouched, or a new instance when no target
        /// is passed.
        /// </summary>
        public static object CloneLvUpSkillEquipResult(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                    return new LvUpSkillEquipResult();
                else
                    return null;
            }
            LvUpSkillEquipResult obj = (LvUpSkillEquipResult) source;
            LvUpSkillEquipResult value = target != null ? (LvUpSkillEquipResult) target : new LvUpSkillEquipResult();
            return value;
        }
        public static bool ObjectEqualsLvUpSkillEquipResult(object obj1, object obj2)
        {
            LvUpSkillEquipResult o1 = (LvUpSkillEquipResult) obj1;
            LvUpSkillEquipResult o2 = (LvUpSkillEquipResult) obj2;
            if (o1 == null && o2 == null)
                return true;
            if (o1 == null || o2 == null)
                return false;
            return true;
        }
        public static void ExchangeLvUpSkillEquipResult(object obj, Melvitor.IExchange ex)
        {
            LvUpSkillEquipResult value = (LvUpSkillEquipResult) obj;
            if (value == null)
                return;
        }
    }
}
