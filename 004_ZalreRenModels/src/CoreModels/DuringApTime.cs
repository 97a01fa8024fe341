/*
 * A time span given by Start and End ApTimeInfo values plus an IsLoop flag, where LoopUnits
 * derives a loop length by comparing End with the unit constants on ActionPointHelper. Start and
 * End are nested objects handled through CoreModelFormatter.ApTimeInfoTypeInfo in every hook, so
 * cloning gives independent copies of both.
 */
using ZalreRen.Helpers;

namespace ZalreRen.Models.CoreModels
{
    public class DuringApTime
    {
        public ApTimeInfo Start;
        public ApTimeInfo End;
        public bool IsLoop;

        /// <summary>
        /// Each test overrides the one before, so the last comparison End.Time passes decides the
        /// result: none passed gives Day, &gt; Day gives Month, &gt; Month gives Year, and &gt;
        /// Year gives Year * (End.Year + 1). For example, End.Time beyond Year with End.Year 2
        /// gives 3 * Year. End is read on every call, so it must be set; Start and IsLoop play no
        /// part.
        /// </summary>
        public int LoopUnits
        {
            get
            {
                int month = ActionPointHelper.Day;

                if(End.Time > ActionPointHelper.Day)
                {
                    month = ActionPointHelper.Month;
                }

                if(End.Time > ActionPointHelper.Month)
                {
                    month = ActionPointHelper.Year;
                }

                if(End.Time > ActionPointHelper.Year)
                {
                    month = ActionPointHelper.Year * (End.Year + 1);
                }

                return month;
            }
        }

public static object ReadDuringApTime(Melvitor.IDataReader reader)
		{
			DuringApTime target = new DuringApTime();
			target.Start = (ApTimeInfo)CoreModelFormatter.ApTimeInfoTypeInfo.Read(reader.Node("Start"));
			target.End = (ApTimeInfo)CoreModelFormatter.ApTimeInfoTypeInfo.Read(reader.Node("End"));
			target.IsLoop = Melvitor.ObjectType.ReadBoolean(reader.Node("IsLoop"));
			return target;
		}

		public static void WriteDuringApTime(Melvitor.IDataWriter writer, object value)
		{
			DuringApTime target = (DuringApTime)value;
			// A null value writes nothing.
			if (target == null) return;
			CoreModelFormatter.ApTimeInfoTypeInfo.Write(writer.Node("Start"), target.Start);
			CoreModelFormatter.ApTimeInfoTypeInfo.Write(writer.Node("End"), target.End);
			Melvitor.ObjectType.WriteBoolean(writer.Node("IsLoop"), target.IsLoop);
		}
public static object CloneDuringApTime(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				if (autoNew)
					return new DuringApTime();
				else
					return null;
			}

			DuringApTime srcObj = (DuringApTime)source;
			DuringApTime newObj = target != null ? (DuringApTime)target : new DuringApTime();

			// Start and End are cloned with a null target, so a reused target still gets fresh
			// copies rather than the source's instances.
			newObj.Start = (ApTimeInfo)CoreModelFormatter.ApTimeInfoTypeInfo.Clone(srcObj.Start, null, autoNew);
			newObj.End = (ApTimeInfo)CoreModelFormatter.ApTimeInfoTypeInfo.Clone(srcObj.End, null, autoNew);
			newObj.IsLoop = srcObj.IsLoop;
			return newObj;
		}

		public static bool ObjectEqualsDuringApTime(object obj1, object obj2)
		{
			DuringApTime left = (DuringApTime)obj1;
			DuringApTime right = (DuringApTime)obj2;
			if (left == null && right == null)
				return true;

			if (left == null || right == null)
				return false;

			if (!CoreModelFormatter.ApTimeInfoTypeInfo.ObjectEquals(left.Start, right.Start))
				return false;
			if (!CoreModelFormatter.ApTimeInfoTypeInfo.ObjectEquals(left.End, right.End))
				return false;
			if (left.IsLoop != right.IsLoop)
				return false;
			return true;
		}

		public static void ExchangeDuringApTime(object obj, Melvitor.IExchange ex)
		{
			DuringApTime target = (DuringApTime)obj;
			if (target == null) return;
			target.Start = (ApTimeInfo)ex.Exchange("Start", target.Start);
			target.End = (ApTimeInfo)ex.Exchange("End", target.End);
			target.IsLoop = (bool)ex.Exchange("IsLoop", target.IsLoop);
		}
    }
}
