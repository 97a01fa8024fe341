/*
 * Adds a TrafficType to an X and Y integer pair and supplies static routines to read, write,
 * clone, compare and exchange all three fields. Nodes are handled in the order X, Y, Type on both
 * read and write, and every other routine covers the same three fields.
 */
using System;
using System.Runtime.CompilerServices;
using Melvitor;
using Melvitor.Collections;

namespace ZalreRen.Models.CoreModels
{
    public partial class SetTrafficPos
    {
		public int X;
		public int Y;
        public TrafficType Type;
    }
    public partial class SetTrafficPos
    {
        public static object ReadSetTrafficPos(IDataReader reader)
        {
            var value = new SetTrafficPos();
			value.X = reader.Node("X").ReadInt32();
			value.Y = reader.Node("Y").ReadInt32();
			// ReadEnum is given the enum type, and its object result is cast back to TrafficType.
			value.Type = (TrafficType)reader.Node("Type").ReadEnum(typeof(TrafficType));
            return value;
        }

        public static void WriteSetTrafficPos(IDataWriter writer, object value)
        {
            var csValue = (SetTrafficPos)value;
            if (csValue == null) return;
        	writer.Node("X").WriteInt32((int)csValue.X);
        	writer.Node("Y").WriteInt32((int)csValue.Y);
            writer.Node("Type").WriteEnum(csValue.Type);
        }
    }

    public partial class SetTrafficPos
    {
        /// <summary>
        /// All three fields are value types, so copying them makes a full clone. A null source
        /// gives a default-valued instance only when autoNew is set.
        /// </summary>
        public static object CloneSetTrafficPos(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new SetTrafficPos() : null;
            }

            var src = (SetTrafficPos)source;
			var dest = (target != null) ? (SetTrafficPos)target : new SetTrafficPos();
			dest.X = src.X;
			dest.Y = src.Y;
			dest.Type = src.Type;
            return dest;
        }

        public static bool ObjectEqualsSetTrafficPos(object obj1, object obj2)
        {
            var set1 = (SetTrafficPos)obj1;
            var set2 = (SetTrafficPos)obj2;

            if (set1 == null && set2 == null) return true;
            else if (set1 == null || set2 == null) return false;
			if (set1.X != set2.X) return false;
			if (set1.Y != set2.Y) return false;
			if (set1.Type != set2.Type) return false;
		
            return true;
        }

        public static void ExchangeSetTrafficPos(object obj, IExchange ex)
        {
            var set = (SetTrafficPos)obj;
            if (set == null) return;
			set.X = (int)ex.Exchange(nameof(set.X), set.X);
			set.Y = (int)ex.Exchange(nameof(set.Y), set.Y);
			// Each object the exchange returns is cast back to its field's type before it is
			// stored.
			set.Type = (TrafficType)ex.Exchange(nameof(set.Type), set.Type);
		}
    }
}
