/*
 * Carries a count and a list of PlayerBountyQuest entries, with static routines that read, write,
 * clone, compare and exchange both members. Read, Write, Clone and ObjectEquals handle the list
 * entries one by one through QuestModelFormatter.PlayerBountyQuestTypeInfo. The list field starts
 * as an empty list, and Read and Clone fill that list by adding to it rather than replacing it.
 */
using System;
using System.Collections.Generic;
using Melvitor;

namespace ZalreRen.Models.QuestModels
{
    public class AbortCommunityBoradQuestResult
    {
        public int CommunityBoradQuestNum;
        public List<PlayerBountyQuest> CommunityBoardQuest=new List<PlayerBountyQuest>();

        public static object ReadAbortCommunityBoradQuestResult(IDataReader reader)
        {
            var __obj = new AbortCommunityBoradQuestResult();
            __obj.CommunityBoradQuestNum=ObjectType.ReadInt32(reader.Node("CommunityBoradQuestNum"));
            // One entry is added per node returned under CommunityBoardQuest, so zero nodes leave
            // the list empty rather than null.
            foreach(var __value in reader.Nodes("CommunityBoardQuest"))
            {
                __obj.CommunityBoardQuest.Add((PlayerBountyQuest)QuestModelFormatter.PlayerBountyQuestTypeInfo.Read(__value));
            }
            return __obj;
        }

        public static void WriteAbortCommunityBoradQuestResult(IDataWriter writer, object value)
        {
            AbortCommunityBoradQuestResult __obj = (AbortCommunityBoradQuestResult)value;
			if(__obj==null) return;
            ObjectType.WriteInt32(writer.Node("CommunityBoradQuestNum"), __obj.CommunityBoradQuestNum);
            if(__obj.CommunityBoardQuest!=null)
            {
                // The element count is passed before any item is written, and Finish closes the
                // collection after the last Item call.
                var __w=writer.Nodes("CommunityBoardQuest", __obj.CommunityBoardQuest.Count);
                foreach (var __value in __obj.CommunityBoardQuest)
                {
                    QuestModelFormatter.PlayerBountyQuestTypeInfo.Write(__w.Item(), __value);
                }
                __w.Finish();
            }
            else
            {
                // A null list is written as a zero-length collection, so reading it back gives an
                // empty list, not null.
                writer.Nodes("CommunityBoardQuest",0).Finish();
            }
        }

        public static object CloneAbortCommunityBoradQuestResult(object source,object target,bool autoNew)
        {
            if(source==null)
            {
                if(autoNew) return new AbortCommunityBoradQuestResult();
                else return null;
            }

            AbortCommunityBoradQuestResult __obj = (AbortCommunityBoradQuestResult)source;
            var __newTarget = target != null ? (AbortCommunityBoradQuestResult)target : new AbortCommunityBoradQuestResult();
			__newTarget.CommunityBoradQuestNum=__obj.CommunityBoradQuestNum;
            // Clearing the target's existing list before refilling keeps that list instance and
            // drops any entries a reused target already held; each element is cloned with a null
            // target and the same autoNew.
            __newTarget.CommunityBoardQuest.Clear();
            foreach (var __value in __obj.CommunityBoardQuest)
            {
                __newTarget.CommunityBoardQuest.Add((PlayerBountyQuest)QuestModelFormatter.PlayerBountyQuestTypeInfo.Clone(__value,null,autoNew));
            }
            return __newTarget;
        }

        public static bool ObjectEqualsAbortCommunityBoradQuestResult(object obj1,object obj2)
        {
            AbortCommunityBoradQuestResult __obj1=(AbortCommunityBoradQuestResult)obj1;
            AbortCommunityBoradQuestResult __obj2=(AbortCommunityBoradQuestResult)obj2;
            if(__obj1 == null && __obj2 == null)
                return true;
            else if(__obj1 == null || __obj2 == null)
                return false;

            if (__obj1.CommunityBoradQuestNum != __obj2.CommunityBoradQuestNum)  return false;
            // Lists are compared by count and then position by position, so the same two entries
            // stored as [a, b] and [b, a] make the objects unequal.
            if (__obj1.CommunityBoardQuest.Count!=__obj2.CommunityBoardQuest.Count)  return false;
            for (int i = 0; i < __obj1.CommunityBoardQuest.Count; i++)
            {
                if (!QuestModelFormatter.PlayerBountyQuestTypeInfo.ObjectEquals(__obj1.CommunityBoardQuest[i], __obj2.CommunityBoardQuest[i]))  return false;
            }
            return true;
        }

        public static void ExchangeAbortCommunityBoradQuestResult(object obj,IExchange ex)
        {
            AbortCommunityBoradQuestResult __obj = (AbortCommunityBoradQuestResult)obj;
            if(__obj==null) return;
			__obj.CommunityBoradQuestNum=(int)ex.Exchange("CommunityBoradQuestNum",__obj.CommunityBoradQuestNum);
			// Unlike Read and Clone, this replaces the list instance with the returned object
			// instead of filling the existing list.
			__obj.CommunityBoardQuest=(List<PlayerBountyQuest>)ex.Exchange("CommunityBoardQuest",__obj.CommunityBoardQuest);
        }

    }
}
