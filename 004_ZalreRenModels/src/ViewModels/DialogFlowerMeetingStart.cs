/*
 * Dialog node with a DialogInfo and an integer Time. Its static helpers build it from the "Info"
 * and "Time" nodes, write those nodes, clone into a new or given instance, compare field by field
 * and pass both fields through an IExchange.
 */
using Melvitor;
using ZalreRen.Models.CoreModels;

namespace ZalreRen.Models.ViewModels
{
    public class DialogFlowerMeetingStart : DialogBase
    {
		#region Properties

		public DialogInfo Info;
		public int Time;
		#endregion //Properties

		#region Constructors and Destructor

        public DialogFlowerMeetingStart()
        {
        }

		#endregion //Constructors and Destructor



		public static object ReadDialogFlowerMeetingStart(IDataReader reader)
		{
			DialogFlowerMeetingStart result = new DialogFlowerMeetingStart();
			
			result.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Read(reader.Node("Info"));
			// Time is read with ReadInt32, matching the WriteInt32 call in Write.
			result.Time = ObjectType.ReadInt32(reader.Node("Time"));

			return result;
		}

		public static void WriteDialogFlowerMeetingStart(IDataWriter writer, object value)
		{
			DialogFlowerMeetingStart obj = (DialogFlowerMeetingStart)value;
			// A null value writes nothing at all.
			if (obj == null)
				return;
			
			ViewModelFormatter.DialogInfoTypeInfo.Write(writer.Node("Info"), obj.Info);
			ObjectType.WriteInt32(writer.Node("Time"), obj.Time);
		}

		public static object CloneDialogFlowerMeetingStart(object source, object target, bool autoNew)
		{
			// A null source gives a blank instance when autoNew is set, and null otherwise.
			if (source == null)
			{
				if (autoNew)
					return new DialogFlowerMeetingStart();
				else
					return null;
			}

			DialogFlowerMeetingStart src = (DialogFlowerMeetingStart)source;
			DialogFlowerMeetingStart result = target != null ? (DialogFlowerMeetingStart)target : new DialogFlowerMeetingStart();

			// Only Info needs a real clone; Time is a value type and copies on assignment.
			result.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Clone(src.Info, null, autoNew);
			result.Time = src.Time;

			return result;
		}

		public static bool ObjectEqualsDialogFlowerMeetingStart(object obj1, object obj2)
		{
			DialogFlowerMeetingStart val1 = (DialogFlowerMeetingStart)obj1;
			DialogFlowerMeetingStart val2 = (DialogFlowerMeetingStart)obj2;

			// Both null counts as equal, one null as unequal; otherwise Info and then Time must
			// match.
			if (val1 == null && val2 == null)
				return true;

			if (val1 == null || val2 == null)
				return false;

			if (!ViewModelFormatter.DialogInfoTypeInfo.ObjectEquals(val1.Info, val2.Info)) return false;
			if (val1.Time != val2.Time) return false;
			return true;
		}

		public static void ExchangeDialogFlowerMeetingStart(object obj, IExchange ex)
		{
			DialogFlowerMeetingStart val = (DialogFlowerMeetingStart)obj;
			if (val == null)
				return;

			val.Info = (DialogInfo)ex.Exchange("Info", val.Info);
			// The exchanged object is unboxed with (int), so the exchange must return a boxed int
			// for Time.
			val.Time = (int)ex.Exchange("Time", val.Time);
		}

	}
}
