/*
 * Links a quest key, a dialog key and a title string. Two lookups resolve the keys through
 * DataStorage, and static routines read, write, clone, compare and exchange the three strings by
 * name.
 */
using Melvitor;
using Melvitor.Rex;
using ZalreRen.Models;
using ZalreRen.Models.QuestModels;
using ZalreRen.Models.ViewModels;


namespace ZalreRen.Models.CoreModels
{
	public class NpcQuestInfo
	{
		/// <summary>
		/// Quest and Dialog are keys, not objects. The Get...Object methods below call DataStorage
		/// each time they are used.
		/// </summary>
		public string Quest;
		public string Dialog;
		public string Title;

		#region Objects


		public QuestInfo GetQuestObject()
		{
			return DataStorage.GetObject(Quest, typeof(QuestInfo)) as QuestInfo;
		}

		/// <summary>
		/// The as cast means any stored object that is not a DialogBase, or derived from it, gives
		/// null.
		/// </summary>
		public DialogBase GetDialogObject()
		{
			return DataStorage.GetObject(Dialog, typeof(DialogBase)) as DialogBase;
		}


		#endregion

		#region IO

		public static object ReadNpcQuestInfo(IDataReader reader)
		{
			var value = new NpcQuestInfo();

			value.Quest = ObjectType.ReadString(reader.Node("Quest"));
			value.Dialog = ObjectType.ReadString(reader.Node("Dialog"));
			value.Title = ObjectType.ReadString(reader.Node("Title"));

			return value;
		}

		public static void WriteNpcQuestInfo(IDataWriter writer, object value)
		{
			var obj = (NpcQuestInfo)value;
			if (obj == null) return;
			ObjectType.WriteString(writer.Node("Quest"), obj.Quest);
			ObjectType.WriteString(writer.Node("Dialog"), obj.Dialog);
			ObjectType.WriteString(writer.Node("Title"), obj.Title);
		}

		/// <summary>
		/// All three fields are strings copied as they are. A given target is overwritten in place
		/// and returned.
		/// </summary>
		public static object CloneNpcQuestInfo(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				if(autoNew)
					return new NpcQuestInfo();
				else
					return null;
			}
			var src = (NpcQuestInfo)source;
			var value = target != null ? (NpcQuestInfo)target : new NpcQuestInfo();

			value.Quest = src.Quest;
			value.Dialog = src.Dialog;
			value.Title = src.Title;

			return value;
		}

		/// <summary>
		/// String == compares by value, so separately built but equal strings compare equal.
		/// </summary>
		public static bool ObjectEqualsNpcQuestInfo(object obj1, object obj2)
		{
			var value1 = (NpcQuestInfo)obj1;
			var value2 = (NpcQuestInfo)obj2;
			if(value1 == null && value2 == null)
				return true;
			if(value1 == null || value2 == null)
				return false;

			if(value1.Quest != value2.Quest) return false;
			if(value1.Dialog != value2.Dialog) return false;
			if(value1.Title != value2.Title) return false;

			return true;
		}

		public static void ExchangeNpcQuestInfo(object obj, IExchange ex)
		{
			var value = (NpcQuestInfo)obj;
			if (value == null) return;

			value.Quest = (string)ex.Exchange("Quest", value.Quest);
			value.Dialog = (string)ex.Exchange("Dialog", value.Dialog);
			value.Title = (string)ex.Exchange("Title", value.Title);
		}

		#endregion

		public NpcQuestInfo()
		{
		}
	}
}
