/*
 * Supplies the static read, write, clone, equality and exchange routines for a result type with no
 * fields, in the same shape as the routines for types that carry data. Reading creates a new
 * instance without touching the reader, and writing adds no nodes.
 */
using System.Runtime.CompilerServices;
using Melvitor;
using Melvitor.Collections;

namespace ZalreRen.Models.CoreModels
{
    public partial class SetRoleLoadItemSkillsResult
    {
    }
    public partial class SetRoleLoadItemSkillsResult
    {
        public static object ReadSetRoleLoadItemSkillsResult(IDataReader reader)
        {
            var value = new SetRoleLoadItemSkillsResult();

            return value;
        }

        /// <summary>
        /// The cast throws for an object of another type, while null passes the cast and the method
        /// returns straight away.
        /// </summary>
        public static void WriteSetRoleLoadItemSkillsResult(IDataWriter writer, object value)
        {
            var csValue = (SetRoleLoadItemSkillsResult)value;
            if (csValue == null) return;
        }
    }

    public partial class SetRoleLoadItemSkillsResult
    {
        /// <summary>
        /// With no fields to copy, the result is the given target, a new instance, or null when the
        /// source is null and autoNew is not set.
        /// </summary>
        public static object CloneSetRoleLoadItemSkillsResult(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new SetRoleLoadItemSkillsResult() : null;
            }

            var src = (SetRoleLoadItemSkillsResult)source;
			var dest = (target != null) ? (SetRoleLoadItemSkillsResult)target : new SetRoleLoadItemSkillsResult();
            return dest;
        }

        public static bool ObjectEqualsSetRoleLoadItemSkillsResult(object obj1, object obj2)
        {
            var set1 = (SetRoleLoadItemSkillsResult)obj1;
            var set2 = (SetRoleLoadItemSkillsResult)obj2;

            if (set1 == null && set2 == null) return true;
            else if (set1 == null || set2 == null) return false;
		
            return true;
        }

        public static void ExchangeSetRoleLoadItemSkillsResult(object obj, IExchange ex)
        {
            var set = (SetRoleLoadItemSkillsResult)obj;
            if (set == null) return;
		}
    }
}
