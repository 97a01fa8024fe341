/*
 * Keeps an ordered list of word strings and moves it through a node array called "Words". Write
 * declares the item count, writes one item per entry and then calls Finish, so the count and the
 * number of Item calls stay equal.
 */
using System;
using System.Collections.Generic;
using Melvitor;
using Melvitor.Rex;
using System.Linq;

namespace ZalreRen.Models.CoreModels
{
	public class NameWordsInfo
	{
		/// <summary>
		/// Starts as an empty list, so Read and Clone can append to it directly.
		/// </summary>
		public List<string> Words = new List<string>(); 

		public static object ReadNameWordsInfo(IDataReader reader)
		{
			NameWordsInfo __section = new NameWordsInfo();
			foreach(var __item in reader.Nodes("Words"))
			{
				__section.Words.Add(ObjectType.ReadString(__item));
			}
			return __section;
		}
		public static void WriteNameWordsInfo(IDataWriter writer, object value)
		{
			NameWordsInfo __section = (NameWordsInfo)value;
			if (__section == null)return;
			// A null list is written as an empty array, and Read always starts from a new empty
			// list. A null Words therefore comes back as an empty list after a round trip.
			if (__section.Words != null)
			{
				var __array = writer.Nodes("Words", __section.Words.Count);
				foreach(var __item in __section.Words)
				{
					ObjectType.WriteString(__array.Item(), __item);
				}
				__array.Finish();
			}
			else
			{
				writer.Nodes("Words", 0).Finish();
			}
		}
		public static object CloneNameWordsInfo(object source, object target, bool autoNew)
		{
			if (source == null) return autoNew ? new NameWordsInfo() : null;
			NameWordsInfo __s = (NameWordsInfo)source;
			NameWordsInfo __r = (target != null) ? (NameWordsInfo)target : new NameWordsInfo();
			// Clearing first keeps the stale entries of a reused target out. Items are added to
			// the target's own list, so source and copy do not share one list.
			__r.Words.Clear();
			foreach(var __item in __s.Words)
			{
				__r.Words.Add(__item);
			}
			return __r;
		}
		public static bool ObjectEqualsNameWordsInfo(object obj1, object obj2)
		{
			NameWordsInfo __s = (NameWordsInfo)obj1;
			NameWordsInfo __r = (NameWordsInfo)obj2;
			if (__s == null && __r == null) return true;
			if (__s == null || __r == null) return false;
			// Order matters: ["a","b"] and ["b","a"] have equal counts but differ at index 0.
			if (__s.Words.Count != __r.Words.Count) return false;
			for(int __i = 0; __i < __s.Words.Count; __i++)
			{
				if (__s.Words[__i] != __r.Words[__i]) return false;
			}
			return true;
		}
		public static void ExchangeNameWordsInfo(object obj, IExchange ex)
		{
			NameWordsInfo __section = (NameWordsInfo)obj;
			if (__section == null) return;
			// Replaces the list reference with what the exchange returns, instead of copying items
			// into the existing list.
			__section.Words = (List<string>)(ex.Exchange("Words", __section.Words));
		}
	}
}
