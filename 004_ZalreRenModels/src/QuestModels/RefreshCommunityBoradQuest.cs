/*
 * Carries the key of one quest for a community board refresh. Static routines read, write, clone,
 * compare and exchange its single Quest string through Melvitor readers, writers and exchangers.
 * GetQuestObject turns that key back into a stored QuestInfo.
 */
using Melvitor;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.QuestModels;


namespace ZalreRen.Models.QuestModels
{
	/// <summary>
	/// 刷新社区任务板
	/// </summary>
	public class RefreshCommunityBoradQuest
	{
		/// <summary>
		/// 任务
		/// </summary>
		public string Quest;
	
		/// <summary>
		/// Looks up the stored object keyed by Quest; the as cast yields null when the object found
		/// is not a QuestInfo.
		/// </summary>
		public QuestInfo GetQuestObject()
		{
			return Melvitor.DataStorage.GetObject(Quest, typeof(QuestInfo)) as QuestInfo;
		}

		/// 读取数据
		public static object ReadRefreshCommunityBoradQuest(Melvitor.IDataReader reader)
		{
				var ret = new RefreshCommunityBoradQuest();
			{ret.Quest = Melvitor.ObjectType.ReadString(reader.Node("Quest"));}
			
			return ret;
		}
		
		/// 写入数据
		public static void WriteRefreshCommunityBoradQuest(Melvitor.IDataWriter writer, object value)
		{
				var data = (RefreshCommunityBoradQuest)value;
				// A null value passes the cast above and leaves the writer untouched, so no Quest
				// node is written.
				if(data == null)
				{
				}
			else
			{
			Melvitor.ObjectType.WriteString(writer.Node("Quest"), data.Quest);
			}
			
		}
		
		/// 克隆
		public static object CloneRefreshCommunityBoradQuest(object source, object target, bool autoNew)
		{
			if(source == null)
			{
				// With no source, autoNew decides between returning a fresh empty instance and
				// returning null.
				if(autoNew)
				{
					return new RefreshCommunityBoradQuest();
				}
				else
				{
					return null;
				}
			}
				var sour = (RefreshCommunityBoradQuest)source;
				// A given target is overwritten in place and returned; otherwise a new instance
				// receives the copy.
				var tar = target != null ? (RefreshCommunityBoradQuest)target : new RefreshCommunityBoradQuest();
			
			tar.Quest = sour.Quest;
			
			return tar;
		}

		/// 比较是否相同
		public static bool ObjectEqualsRefreshCommunityBoradQuest(object obj1, object obj2)
		{
			var o1 = (RefreshCommunityBoradQuest)obj1;
			var o2 = (RefreshCommunityBoradQuest)obj2;
			
			if(o1 == null && o2 == null)
			{
				return true;
			}
			
			if(o1 == null || o2 == null)
			{
				return false;
			}
			
			if(o1.Quest != o2.Quest) return false;
			
			return true;
		}

		// 修改
		public static void ExchangeRefreshCommunityBoradQuest(object obj, Melvitor.IExchange ex)
		{
			var data = (RefreshCommunityBoradQuest)obj;
			if(data == null)
			{
				return;
			}
			data.Quest = (string)ex.Exchange((string)"Quest", (object)data.Quest);
		}
	}
}
