/*
 * Carries one quest key string and resolves it to a QuestInfo through DataStorage. Its static
 * routines read, write, copy, compare and exchange that single Quest field, and each casts its
 * object argument to this type.
 */
using System;
using Melvitor;
using Melvitor.Collections;
using Melvitor.Helpers;
using Melvitor.Rex;

namespace ZalreRen.Models.QuestModels
{
	public class QuestGetNotify
	{
		public string Quest;

		/// <summary>
		/// Returns null when the stored object under this key is not a QuestInfo, because of the as
		/// cast.
		/// </summary>
		public QuestInfo GetQuestObject()
		{
			return DataStorage.GetObject(Quest, typeof(QuestInfo)) as QuestInfo;
		}

			public static object ReadQuestGetNotify(IDataReader reader)
			{
			QuestGetNotify ret = new QuestGetNotify();
			 ret.Quest = ObjectType.ReadString(reader.Node("Quest"));
			return ret;
			}

			public static void WriteQuestGetNotify(IDataWriter writer, object value)
			{
			QuestGetNotify obj = (QuestGetNotify)value;
			// A null notification writes no Quest node at all.
			if(obj == null) return;

			 ObjectType.WriteString(writer.Node("Quest"), obj.Quest);
			}
			public static object CloneQuestGetNotify(object source, object target, bool autoNew)
			{
			if (source == null)
			{
			if (autoNew)
			{
			return new QuestGetNotify();
			}
			else
			{
			return null;
			}
			}

			QuestGetNotify src = (QuestGetNotify)source;
			QuestGetNotify desc = target != null ? (QuestGetNotify)target : new QuestGetNotify();
			
			desc.Quest = src.Quest;
			
			return desc;
			}

			public static bool ObjectEqualsQuestGetNotify(object obj1, object obj2)
			{
			QuestGetNotify src = (QuestGetNotify)obj1;
			QuestGetNotify dest = (QuestGetNotify)obj2;

			if (src == null && dest == null)
			{
			return true;
			}
			else if (src == null || dest == null)
			{
			return false;
			}
			
			// String == compares the key text, so two separately read notifications for the same
			// quest are equal.
			if(src.Quest != dest.Quest) return false;
			

			return true;
			}

			public static void ExchangeQuestGetNotify(object obj, IExchange ex)
			{
			QuestGetNotify o = (QuestGetNotify)obj;
			if (o == null)
			{
			return;
			}

			o.Quest = (System.String)(object)ex.Exchange("Quest", o.Quest);
			}
	}
}
