/*
 * Wraps a single PlayerQuest in a notification. Every read, write, clone and comparison of that
 * field is handed to QuestModelFormatter.PlayerQuestTypeInfo. Each static routine casts its object
 * argument to this type.
 */
using Melvitor;
using Melvitor.Collections;
using Melvitor.Helpers;
using Melvitor.Rex;

namespace ZalreRen.Models.QuestModels
{
	public class QuestFinishNotify
	{
			public ZalreRen.Models.QuestModels.PlayerQuest Quest;

			public static object ReadQuestFinishNotify(IDataReader reader)
			{
			QuestFinishNotify ret = new QuestFinishNotify();
			 // The PlayerQuest is read from the Quest node by its type info, and the result is
			 // cast back from object.
			 ret.Quest = (PlayerQuest)(object)ZalreRen.Models.QuestModels.QuestModelFormatter.PlayerQuestTypeInfo.Read(reader.Node("Quest"));
			return ret;
			}

			public static void WriteQuestFinishNotify(IDataWriter writer, object value)
			{
			QuestFinishNotify obj = (QuestFinishNotify)value;
			// A null notification writes nothing; a non-null one always hands its Quest, even if
			// null, to the type info writer.
			if(obj == null) return;

			 ZalreRen.Models.QuestModels.QuestModelFormatter.PlayerQuestTypeInfo.Write(writer.Node("Quest"), obj.Quest);
			}
			public static object CloneQuestFinishNotify(object source, object target, bool autoNew)
			{
			if (source == null)
			{
			if (autoNew)
			{
			return new QuestFinishNotify();
			}
			else
			{
			return null;
			}
			}

			QuestFinishNotify src = (QuestFinishNotify)source;
			QuestFinishNotify desc = target != null ? (QuestFinishNotify)target : new QuestFinishNotify();
			
			// The quest is cloned with a null target, so a reused target gets a new PlayerQuest
			// instead of having its old one overwritten.
			desc.Quest = (PlayerQuest)(object)ZalreRen.Models.QuestModels.QuestModelFormatter.PlayerQuestTypeInfo.Clone(src.Quest, null, autoNew);
			
			return desc;
			}

			public static bool ObjectEqualsQuestFinishNotify(object obj1, object obj2)
			{
			QuestFinishNotify src = (QuestFinishNotify)obj1;
			QuestFinishNotify dest = (QuestFinishNotify)obj2;

			if (src == null && dest == null)
			{
			return true;
			}
			else if (src == null || dest == null)
			{
			return false;
			}
			
			// Two notifications are equal exactly when the type info finds their quests equal.
			if(!ZalreRen.Models.QuestModels.QuestModelFormatter.PlayerQuestTypeInfo.ObjectEquals(src.Quest, dest.Quest)) return false;
			

			return true;
			}

			public static void ExchangeQuestFinishNotify(object obj, IExchange ex)
			{
			QuestFinishNotify o = (QuestFinishNotify)obj;
			if (o == null)
			{
			return;
			}

			o.Quest = (ZalreRen.Models.QuestModels.PlayerQuest)(object)ex.Exchange("Quest", o.Quest);
			}
	}
}
