/*
 * Holds an integer X and Y pair, with static routines to read, write, clone, compare and exchange
 * it. Both read and write handle X before Y under nodes of those names, and clone and equality
 * work field by field.
 */
using System.Runtime.CompilerServices;
using Melvitor;
using Melvitor.Collections;

namespace ZalreRen.Models.CoreModels
{
    public partial class SetTrafficPosResult
    {
		public int X;
		public int Y;
    }
    public partial class SetTrafficPosResult
    {
        public static object ReadSetTrafficPosResult(IDataReader reader)
        {
            var value = new SetTrafficPosResult();
			value.X = reader.Node("X").ReadInt32();
			value.Y = reader.Node("Y").ReadInt32();
            return value;
        }

        public static void WriteSetTrafficPosResult(IDataWriter writer, object value)
        {
            // A null value writes no nodes at all, unlike the list types, which write an empty
            // sequence.
            var csValue = (SetTrafficPosResult)value;
            if (csValue == null) return;
        	writer.Node("X").WriteInt32((int)csValue.X);
        	writer.Node("Y").WriteInt32((int)csValue.Y);
        }
    }

    public partial class SetTrafficPosResult
    {
        /// <summary>
        /// A null source gives a new instance, with both fields zero, when autoNew is set, and null
        /// otherwise. Otherwise both ints are copied onto the target or onto a new instance.
        /// </summary>
        public static object CloneSetTrafficPosResult(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new SetTrafficPosResult() : null;
            }

            var src = (SetTrafficPosResult)source;
			var dest = (target != null) ? (SetTrafficPosResult)target : new SetTrafficPosResult();
			dest.X = src.X;
			dest.Y = src.Y;
            return dest;
        }

        public static bool ObjectEqualsSetTrafficPosResult(object obj1, object obj2)
        {
            var set1 = (SetTrafficPosResult)obj1;
            var set2 = (SetTrafficPosResult)obj2;

            if (set1 == null && set2 == null) return true;
            else if (set1 == null || set2 == null) return false;
			// Values are equal only when both coordinates match, so (3, 4) and (4, 3) are unequal.
			if (set1.X != set2.X) return false;
			if (set1.Y != set2.Y) return false;
		
            return true;
        }

        public static void ExchangeSetTrafficPosResult(object obj, IExchange ex)
        {
            var set = (SetTrafficPosResult)obj;
            if (set == null) return;
			set.X = (int)ex.Exchange(nameof(set.X), set.X);
			set.Y = (int)ex.Exchange(nameof(set.Y), set.Y);
		}
    }
}
