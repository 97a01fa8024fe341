/*
 * Dialog node with a DialogInfo, an integer Time, an ordered list of DialogQuestSwichInfo entries
 * in Options, and a separate EndOption of the same type. Each option, and EndOption, is read,
 * written, cloned and compared through DialogQuestSwichInfoTypeInfo, while Info uses
 * DialogInfoTypeInfo. Options starts as an empty list that Read and Clone fill by appending. The
 * node names used in Read and Write must stay identical for data to round-trip.
 */
using System;
using System.Collections.Generic;
using Melvitor;
using ZalreRen.Models.CoreModels;

namespace ZalreRen.Models.ViewModels
{
    public class DialogFlowerMeetingQuest : DialogBase
    {
		#region Properties

		public DialogInfo Info;
		public int Time;
		public List<DialogQuestSwichInfo> Options = new List<DialogQuestSwichInfo>();
		public DialogQuestSwichInfo EndOption;
		#endregion //Properties

		#region Constructors and Destructor

        public DialogFlowerMeetingQuest()
        {
        }

		#endregion //Constructors and Destructor



		public static object ReadDialogFlowerMeetingQuest(IDataReader reader)
		{
			DialogFlowerMeetingQuest result = new DialogFlowerMeetingQuest();
			
			result.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Read(reader.Node("Info"));
			result.Time = ObjectType.ReadInt32(reader.Node("Time"));
			// Each child node of "Options" becomes one entry in file order; no children leaves the
			// list empty.
			foreach (var _dataReader in reader.Nodes("Options"))
				result.Options.Add((DialogQuestSwichInfo)ViewModelFormatter.DialogQuestSwichInfoTypeInfo.Read(_dataReader));
			// EndOption comes from its own node and is never part of the Options list.
			result.EndOption = (DialogQuestSwichInfo)ViewModelFormatter.DialogQuestSwichInfoTypeInfo.Read(reader.Node("EndOption"));

			return result;
		}

		public static void WriteDialogFlowerMeetingQuest(IDataWriter writer, object value)
		{
			DialogFlowerMeetingQuest obj = (DialogFlowerMeetingQuest)value;
			if (obj == null)
				return;
			
			ViewModelFormatter.DialogInfoTypeInfo.Write(writer.Node("Info"), obj.Info);
			ObjectType.WriteInt32(writer.Node("Time"), obj.Time);
			// A null Options list is written as an empty array, so Read gets zero entries rather
			// than a missing node.
			if (obj.Options != null)
			{
				// The count is written first, then each option is written into its own item slot
				// before Finish closes the array.
				var arrWriter = writer.Nodes("Options", obj.Options.Count);
				foreach (var _item in obj.Options)
					ViewModelFormatter.DialogQuestSwichInfoTypeInfo.Write(arrWriter.Item(), _item);
				arrWriter.Finish();
			}
			else
			{
				writer.Nodes("Options", 0).Finish();
			}
			ViewModelFormatter.DialogQuestSwichInfoTypeInfo.Write(writer.Node("EndOption"), obj.EndOption);
		}

		public static object CloneDialogFlowerMeetingQuest(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				if (autoNew)
					return new DialogFlowerMeetingQuest();
				else
					return null;
			}

			DialogFlowerMeetingQuest src = (DialogFlowerMeetingQuest)source;
			DialogFlowerMeetingQuest result = target != null ? (DialogFlowerMeetingQuest)target : new DialogFlowerMeetingQuest();

			result.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Clone(src.Info, null, autoNew);
			result.Time = src.Time;
			// Clearing first keeps a reused target from holding old options: a target with three
			// options and a source with one end up with one.
			result.Options.Clear();
			foreach (var item in src.Options)
				result.Options.Add((DialogQuestSwichInfo)ViewModelFormatter.DialogQuestSwichInfoTypeInfo.Clone(item, null, autoNew));
			result.EndOption = (DialogQuestSwichInfo)ViewModelFormatter.DialogQuestSwichInfoTypeInfo.Clone(src.EndOption, null, autoNew);

			return result;
		}

		public static bool ObjectEqualsDialogFlowerMeetingQuest(object obj1, object obj2)
		{
			DialogFlowerMeetingQuest val1 = (DialogFlowerMeetingQuest)obj1;
			DialogFlowerMeetingQuest val2 = (DialogFlowerMeetingQuest)obj2;

			if (val1 == null && val2 == null)
				return true;

			if (val1 == null || val2 == null)
				return false;

			if (!ViewModelFormatter.DialogInfoTypeInfo.ObjectEquals(val1.Info, val2.Info)) return false;
			if (val1.Time != val2.Time) return false;
			// Options must match in count and then pairwise by position, so reordered options
			// compare unequal.
			if (val1.Options.Count != val2.Options.Count) return false;
			for (int i = 0; i < val1.Options.Count; i++)
			{
				if (!ViewModelFormatter.DialogQuestSwichInfoTypeInfo.ObjectEquals(val1.Options[i], val2.Options[i])) return false;
			}
			// EndOption is checked only after every option has matched.
			if (!ViewModelFormatter.DialogQuestSwichInfoTypeInfo.ObjectEquals(val1.EndOption, val2.EndOption)) return false;
			return true;
		}

		public static void ExchangeDialogFlowerMeetingQuest(object obj, IExchange ex)
		{
			DialogFlowerMeetingQuest val = (DialogFlowerMeetingQuest)obj;
			if (val == null)
				return;

			val.Info = (DialogInfo)ex.Exchange("Info", val.Info);
			val.Time = (int)ex.Exchange("Time", val.Time);
			// The whole list is exchanged as one value, and the returned list replaces the current
			// one.
			val.Options = (List<DialogQuestSwichInfo>)ex.Exchange("Options", val.Options);
			val.EndOption = (DialogQuestSwichInfo)ex.Exchange("EndOption", val.EndOption);
		}

	}
}
