/*
 * A span given as a start time, an integer duration and a stored DateType2 loop unit, plus a loop
 * flag. Unlike DuringApTime, the loop unit here is a saved enum field, not something derived from
 * an end time. Every hook visits Start, DurTime, LoopUnits and IsLoop in that order, with Start
 * going through CoreModelFormatter.ApTimeInfoTypeInfo.
 */
using ZalreRen.Helpers;

namespace ZalreRen.Models.CoreModels
{
    public class DuringApTime1
    {
        public ApTimeInfo Start;
        public int DurTime;
        public DateType2 LoopUnits;
        public bool IsLoop;

public static object ReadDuringApTime1(Melvitor.IDataReader reader)
		{
			DuringApTime1 target = new DuringApTime1();
			target.Start = (ApTimeInfo)CoreModelFormatter.ApTimeInfoTypeInfo.Read(reader.Node("Start"));
			target.DurTime = Melvitor.ObjectType.ReadInt32(reader.Node("DurTime"));
			// The enum type is passed explicitly, and the object result is cast back to DateType2.
			target.LoopUnits = (DateType2)Melvitor.ObjectType.ReadEnum(reader.Node("LoopUnits"), typeof(DateType2));
			target.IsLoop = Melvitor.ObjectType.ReadBoolean(reader.Node("IsLoop"));
			return target;
		}

		public static void WriteDuringApTime1(Melvitor.IDataWriter writer, object value)
		{
			DuringApTime1 target = (DuringApTime1)value;
			if (target == null) return;
			CoreModelFormatter.ApTimeInfoTypeInfo.Write(writer.Node("Start"), target.Start);
			Melvitor.ObjectType.WriteInt32(writer.Node("DurTime"), target.DurTime);
			Melvitor.ObjectType.WriteEnum(writer.Node("LoopUnits"), target.LoopUnits);
			Melvitor.ObjectType.WriteBoolean(writer.Node("IsLoop"), target.IsLoop);
		}
public static object CloneDuringApTime1(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				if (autoNew)
					return new DuringApTime1();
				else
					return null;
			}

			DuringApTime1 srcObj = (DuringApTime1)source;
			DuringApTime1 newObj = target != null ? (DuringApTime1)target : new DuringApTime1();

			// Start is deep-cloned with a null target; the other three fields are value types and
			// are copied directly.
			newObj.Start = (ApTimeInfo)CoreModelFormatter.ApTimeInfoTypeInfo.Clone(srcObj.Start, null, autoNew);
			newObj.DurTime = srcObj.DurTime;
			newObj.LoopUnits = srcObj.LoopUnits;
			newObj.IsLoop = srcObj.IsLoop;
			return newObj;
		}

		public static bool ObjectEqualsDuringApTime1(object obj1, object obj2)
		{
			DuringApTime1 left = (DuringApTime1)obj1;
			DuringApTime1 right = (DuringApTime1)obj2;
			if (left == null && right == null)
				return true;

			if (left == null || right == null)
				return false;

			if (!CoreModelFormatter.ApTimeInfoTypeInfo.ObjectEquals(left.Start, right.Start))
				return false;
			if (left.DurTime != right.DurTime)
				return false;
			// Enum values compare by their underlying number.
			if (left.LoopUnits != right.LoopUnits)
				return false;
			if (left.IsLoop != right.IsLoop)
				return false;
			return true;
		}

		public static void ExchangeDuringApTime1(object obj, Melvitor.IExchange ex)
		{
			DuringApTime1 target = (DuringApTime1)obj;
			if (target == null) return;
			target.Start = (ApTimeInfo)ex.Exchange("Start", target.Start);
			target.DurTime = (int)ex.Exchange("DurTime", target.DurTime);
			// The cast succeeds only if the exchange hands back a boxed DateType2 value.
			target.LoopUnits = (DateType2)ex.Exchange("LoopUnits", target.LoopUnits);
			target.IsLoop = (bool)ex.Exchange("IsLoop", target.IsLoop);
		}

    }
}
