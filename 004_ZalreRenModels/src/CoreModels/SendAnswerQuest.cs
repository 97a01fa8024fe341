/*
 * Carries a list of integer answers, a message string and a success flag, with static routines to
 * read, write, clone, compare and exchange them. The answers list is written with its count first
 * and read back one element at a time. Its elements are plain integers, so Clone copies the values
 * directly.
 */
using System;
using Melvitor;
using System.Collections.Generic;

namespace ZalreRen.Models.CoreModels
{
	public class SendAnswerQuest
    {
		/// <summary>
		/// Starts empty, so Read and Clone can add to it without creating a list.
		/// </summary>
		public List<Int32> answers = new List<Int32>();
		public String msg;
		public Boolean IsSucc;

		public static object ReadSendAnswerQuest(IDataReader reader) 
		{ 
			var result = new SendAnswerQuest();
			foreach (var r in reader.Nodes("answers"))
			{
				result.answers.Add((Int32)(ObjectType.ReadInt32(r)));
			}
			result.msg = (String)(ObjectType.ReadString(reader.Node("msg")));
			result.IsSucc = (Boolean)(ObjectType.ReadBoolean(reader.Node("IsSucc")));

			return result; 
		}
		public static void WriteSendAnswerQuest(IDataWriter writer, object value) 
		{ 
			var data = (SendAnswerQuest)value;
			if (data == null)
				return;

			if (data.answers != null)
			{
				// Each Item call moves to the next slot of the count declared here, and Finish
				// must follow the last item.
				var array_0 = writer.Nodes("answers", data.answers.Count);
				foreach (var r in data.answers)
				{
					ObjectType.WriteInt32(array_0.Item(), r);
				}
				array_0.Finish();
			}
			else
			{
				// A null list is written as zero answers, so reading it back gives an empty list
				// and not null.
				writer.Nodes("answers",0).Finish();
			}
			ObjectType.WriteString(writer.Node("msg"), data.msg);
			ObjectType.WriteBoolean(writer.Node("IsSucc"), data.IsSucc);
		}

		public static object CloneSendAnswerQuest(object source, object target, bool autoNew)
		{ 
			if (source == null)
			{
				if (autoNew)
				{
					return new SendAnswerQuest();
				}
				else
				{
					return null;
				}
			}

			var sourceObj = (SendAnswerQuest)source;
			var targetObj = target != null ? (SendAnswerQuest)target : new SendAnswerQuest();
			// Clearing stops a reused target from keeping its old answers in front of the copied
			// ones. For example, target [9] and source [1,2] give [1,2], not [9,1,2].
			targetObj.answers.Clear();
			foreach (var r in sourceObj.answers)
			{
				targetObj.answers.Add(r);
			}
			targetObj.msg = sourceObj.msg;
			targetObj.IsSucc = sourceObj.IsSucc;
			return targetObj;
		}
		public static bool ObjectEqualsSendAnswerQuest(object obj1, object obj2)
		{ 
			var data1 = (SendAnswerQuest)obj1;
			var data2 = (SendAnswerQuest)obj2;

			if(data1 == null && data2 == null)
				return true;
			else if(data1 == null || data2 == null)
				return false;

			// Order counts: [1, 2] and [2, 1] have the same length but fail at index 0.
			if (data1.answers.Count != data2.answers.Count)
				return false;
			for (var i = 0; i < data1.answers.Count; i++)
			{
				if (data1.answers[i] != data2.answers[i])
					return false;
			}
			if (data1.msg != data2.msg)
				return false;
			if (data1.IsSucc != data2.IsSucc)
				return false;
			return true;
		}
		public static void ExchangeSendAnswerQuest(object obj, IExchange ex)
		{ 
			var data = (SendAnswerQuest)obj;
			if (data == null)
				return;

			// The list itself goes through the exchange, so the object ends up holding whatever
			// list the exchange returns.
			data.answers = (List<Int32>)ex.Exchange("answers", data.answers);
			data.msg = (String)ex.Exchange("msg", data.msg);
			data.IsSucc = (Boolean)ex.Exchange("IsSucc", data.IsSucc);
		}
	}
}
