/*
 * Holds the reply to a community board refresh: a count and a list of PlayerBountyQuest entries.
 * Each list element is handled by QuestModelFormatter.PlayerBountyQuestTypeInfo, so reading,
 * writing, cloning and comparing recurse into that type. The count is a plain Int32 field, kept
 * separately from the list's length.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melvitor;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.QuestModels;


namespace ZalreRen.Models.QuestModels
{
	public class RefreshCommunityBoradQuestResult
	{
		public int CommunityBoradQuestNum;
		/// <summary>
		/// Starts empty so Read can append straight into it and Clone can clear it.
		/// </summary>
		public List<PlayerBountyQuest> CommunityBoardQuest = new List<PlayerBountyQuest>();
	
		/// 读取数据
		public static object ReadRefreshCommunityBoradQuestResult(Melvitor.IDataReader reader)
		{
				var ret = new RefreshCommunityBoradQuestResult();
			{ret.CommunityBoradQuestNum = Melvitor.ObjectType.ReadInt32(reader.Node("CommunityBoradQuestNum"));}
			
		    // Each node under CommunityBoardQuest becomes one element, in node order; when there
		    // are no nodes the list stays empty.
		    foreach(var item1 in reader.Nodes("CommunityBoardQuest"))
		    {
			    ret.CommunityBoardQuest.Add((PlayerBountyQuest)QuestModelFormatter.PlayerBountyQuestTypeInfo.Read(item1));
		    }
			return ret;
		}
		
		/// 写入数据
		public static void WriteRefreshCommunityBoradQuestResult(Melvitor.IDataWriter writer, object value)
		{
				var data = (RefreshCommunityBoradQuestResult)value;
				if(data == null)
				{
				}
			else
			{
			Melvitor.ObjectType.WriteInt32(writer.Node("CommunityBoradQuestNum"), data.CommunityBoradQuestNum);
			// A null list is still written as a CommunityBoardQuest node with a count of zero.
			if(data.CommunityBoardQuest != null)
		    {
				// The count is declared first, then one Item slot is taken per element, and Finish
				// closes the sequence.
				var sw = writer.Nodes("CommunityBoardQuest", data.CommunityBoardQuest.Count);
				foreach(var item1 in data.CommunityBoardQuest)
				{
				    QuestModelFormatter.PlayerBountyQuestTypeInfo.Write(sw.Item(), item1);
				}
			    sw.Finish();
		    }
		    else
		    {
			    writer.Nodes("CommunityBoardQuest", 0).Finish();
		    }
			}
			
		}
		
		/// 克隆
		public static object CloneRefreshCommunityBoradQuestResult(object source, object target, bool autoNew)
		{
			if(source == null)
			{
				if(autoNew)
				{
					return new RefreshCommunityBoradQuestResult();
				}
				else
				{
					return null;
				}
			}
				var sour = (RefreshCommunityBoradQuestResult)source;
				var tar = target != null ? (RefreshCommunityBoradQuestResult)target : new RefreshCommunityBoradQuestResult();
			
			tar.CommunityBoradQuestNum = sour.CommunityBoradQuestNum;
			// Clearing first stops a reused target from keeping its old entries. Each element is
			// cloned with a null target, so every copied entry is a new object from the clone
			// routine.
			tar.CommunityBoardQuest.Clear();
				foreach(var item1 in sour.CommunityBoardQuest)
				{
				tar.CommunityBoardQuest.Add((PlayerBountyQuest)QuestModelFormatter.PlayerBountyQuestTypeInfo.Clone(item1, null, autoNew));
				}
			
			return tar;
		}

		/// 比较是否相同
		public static bool ObjectEqualsRefreshCommunityBoradQuestResult(object obj1, object obj2)
		{
			var o1 = (RefreshCommunityBoradQuestResult)obj1;
			var o2 = (RefreshCommunityBoradQuestResult)obj2;
			
			if(o1 == null && o2 == null)
			{
				return true;
			}
			
			if(o1 == null || o2 == null)
			{
				return false;
			}
			
			// Equality depends on order: lists with the same entries in a different sequence
			// compare unequal. Both lists are dereferenced here, so both must be non-null.
			if(o1.CommunityBoradQuestNum != o2.CommunityBoradQuestNum) return false;
			if(o1.CommunityBoardQuest.Count != o2.CommunityBoardQuest.Count) return false;
			for(int i = 0; i < o1.CommunityBoardQuest.Count; i++)
			{
			    if(!QuestModelFormatter.PlayerBountyQuestTypeInfo.ObjectEquals(o1.CommunityBoardQuest[i], o2.CommunityBoardQuest[i])) return false;
			}
			
			return true;
		}

		// 修改
		public static void ExchangeRefreshCommunityBoradQuestResult(object obj, Melvitor.IExchange ex)
		{
			var data = (RefreshCommunityBoradQuestResult)obj;
			if(data == null)
			{
				return;
			}
			data.CommunityBoradQuestNum = (int)ex.Exchange((string)"CommunityBoradQuestNum", (object)data.CommunityBoradQuestNum);
			data.CommunityBoardQuest = (List<PlayerBountyQuest>)ex.Exchange((string)"CommunityBoardQuest", (object)data.CommunityBoardQuest);
		}
	}
}
