/*
 * Gives LineupData the Melvitor handlers for its three integer fields X, Y and Scale, each
 * addressed by field name: read, write, clone, compare and exchange. They take and return object,
 * in the shape ProtocolFormatter passes to RegisterClassType for the login messages, so a new
 * field must be added to all five.
 */
using System.CodeDom.Compiler;
using Melvitor;

namespace ZalreRen.Models.ZoneModel
{
    public partial class LineupData
    {
        public int X;
        public int Y;
        public int Scale;

        public static object ReadLineupData(Melvitor.IDataReader reader)
        {
            var objType = new LineupData();
            objType.X = Melvitor.ObjectType.ReadInt32(reader.Node("X"));
            objType.Y = Melvitor.ObjectType.ReadInt32(reader.Node("Y"));
            objType.Scale = Melvitor.ObjectType.ReadInt32(reader.Node("Scale"));
            return objType;
        }
        public static void WriteLineupData(Melvitor.IDataWriter writer, object value)
        {
            var objType = (LineupData)value;
            // A null value writes no nodes at all.
            if (objType == null)
                return;
            Melvitor.ObjectType.WriteInt32(writer.Node("X"), objType.X);
            Melvitor.ObjectType.WriteInt32(writer.Node("Y"), objType.Y);
            Melvitor.ObjectType.WriteInt32(writer.Node("Scale"), objType.Scale);
        }
        public static object CloneLineupData(object source, object target, bool autoNew)
        {
            // A null source gives a fresh LineupData with all fields zero when autoNew is set,
            // otherwise null.
            if(source == null)
            {
                if(autoNew)
                {
                    return new LineupData();
                }
                else
                {
                    return null;
                }
            }

            var src = (LineupData)source;
            // A given target is filled in place and returned, so callers can copy into an existing
            // instance.
            var obj = target != null ? (LineupData)target : new LineupData();
            
            obj.X = src.X;
            obj.Y = src.Y;
            obj.Scale = src.Scale;
            return obj;
        }
        public static bool ObjectEqualsLineupData(object obj1, object obj2)
        {
            var x1 = (LineupData)obj1;
            var x2 = (LineupData)obj2;

            // Two nulls count as equal and one null as unequal; otherwise fields are compared in
            // order, so (1,2,100) and (1,2,50) differ at Scale.
            if (x1 == null && x2 == null)
            {
                return true;
            }
            else if (x1 == null || x2 == null)
            {
                return false;
            }

            if (x1.X != x2.X) return false;
            if (x1.Y != x2.Y) return false;
            if (x1.Scale != x2.Scale) return false;
            return true;
        }
        public static void ExchangeLineupData(object obj, Melvitor.IExchange ex)
        {
            var t = (LineupData)obj;

            if (t == null)
                return;

            // The unboxing cast needs Exchange to return a boxed int.
            t.X = (int)ex.Exchange("X", t.X);
            t.Y = (int)ex.Exchange("Y", t.Y);
            t.Scale = (int)ex.Exchange("Scale", t.Scale);
        }
    }
}
