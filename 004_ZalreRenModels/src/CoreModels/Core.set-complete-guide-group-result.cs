/*
 * Gives a result type that has no fields the static read, write, clone, equality and exchange
 * routines, each taking and returning object, so a shared formatter can treat it like types that
 * carry data. With nothing to carry, reading only builds a new instance, writing emits no nodes,
 * and exchange does nothing beyond its null check.
 */
using System.Runtime.CompilerServices;
using Melvitor;
using Melvitor.Collections;

namespace ZalreRen.Models.CoreModels
{
    public partial class SetCompleteGuideGroupResult
    {
    }
    public partial class SetCompleteGuideGroupResult
    {
        public static object ReadSetCompleteGuideGroupResult(IDataReader reader)
        {
            var value = new SetCompleteGuideGroupResult();

            return value;
        }

        public static void WriteSetCompleteGuideGroupResult(IDataWriter writer, object value)
        {
            var csValue = (SetCompleteGuideGroupResult)value;
            if (csValue == null) return;
        }
    }

    public partial class SetCompleteGuideGroupResult
    {
        /// <summary>
        /// A null source gives a new instance only when autoNew is set, and null otherwise. A
        /// supplied target is returned unchanged, since there are no fields to copy.
        /// </summary>
        public static object CloneSetCompleteGuideGroupResult(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new SetCompleteGuideGroupResult() : null;
            }

            var src = (SetCompleteGuideGroupResult)source;
			var dest = (target != null) ? (SetCompleteGuideGroupResult)target : new SetCompleteGuideGroupResult();
            return dest;
        }

        /// <summary>
        /// Two nulls are equal and one null against a value is not. Any two non-null instances are
        /// equal.
        /// </summary>
        public static bool ObjectEqualsSetCompleteGuideGroupResult(object obj1, object obj2)
        {
            var set1 = (SetCompleteGuideGroupResult)obj1;
            var set2 = (SetCompleteGuideGroupResult)obj2;

            if (set1 == null && set2 == null) return true;
            else if (set1 == null || set2 == null) return false;
		
            return true;
        }

        public static void ExchangeSetCompleteGuideGroupResult(object obj, IExchange ex)
        {
            var set = (SetCompleteGuideGroupResult)obj;
            if (set == null) return;
		}
    }
}
