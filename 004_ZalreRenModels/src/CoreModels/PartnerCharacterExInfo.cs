/*
 * Extends CharacterExInfo with a starting favorability value and a lookup that picks the dynamic
 * attribute entry for a given level. The static Read, Write, Clone, ObjectEquals and Exchange
 * functions each handle only FavorabilityInit. Each one takes and returns plain objects and casts
 * them to this type.
 */
using System;
using Melvitor;

namespace ZalreRen.Models.CoreModels
{
	public class PartnerCharacterExInfo : CharacterExInfo
	{
		public int FavorabilityInit = 0;

		public CharacterDynamicAttr GetCurrCharacterDynamicAttr(CharacterBaseInfo info, int Lv)
		{
			CharacterDynamicAttr curDAttr = null;
			// Sorts the caller's list in place, lowest Lv first, so the loop can stop at the first
			// entry above Lv. This changes the order of info.DynamicAttr for every later reader.
			info.DynamicAttr.Sort((a, b) => a.Lv.CompareTo(b.Lv));

			// Keeps the last entry whose Lv is at or below the requested level. With entries at
			// levels 1, 5 and 10, a request for Lv 7 returns the level-5 entry.
			foreach (var aAttr in info.DynamicAttr)
			{
				if (aAttr.Lv <= Lv)
					curDAttr = aAttr;
				else break;
			}
			// If the level is below every entry (for example Lv 0 against levels 1, 5 and 10), the
			// lowest entry is used instead. The result is null only when the list is empty.
			if (curDAttr == null && info.DynamicAttr.Count > 0) curDAttr = info.DynamicAttr[0];

			return curDAttr;
		}

		public static object ReadPartnerCharacterExInfo(IDataReader reader)
		{
			var target_ = new PartnerCharacterExInfo();
			target_.FavorabilityInit = ObjectType.ReadInt32(reader.Node("FavorabilityInit"));

			return target_;
		}
		public static void WritePartnerCharacterExInfo(IDataWriter writer, object value)
		{
			var val_ = (PartnerCharacterExInfo)value;
			// A null value writes no node at all.
			if (val_ == null)
			{
				return;
			}

			ObjectType.WriteInt32(writer.Node("FavorabilityInit"), val_.FavorabilityInit);
		}

		public static object ClonePartnerCharacterExInfo(object source, object target, bool autoNew)
		{
			// With a null source, autoNew decides between returning a fresh default instance and
			// returning null.
			if (source == null) 
				return autoNew ? new PartnerCharacterExInfo() : null;

			var source_ = (PartnerCharacterExInfo)source;
			// Fills the given target when there is one, so the caller's instance is updated rather
			// than replaced.
			var target_ = target != null ? (PartnerCharacterExInfo)target : new PartnerCharacterExInfo();

			target_.FavorabilityInit = source_.FavorabilityInit;

			return target_;
		}
		public static bool ObjectEqualsPartnerCharacterExInfo(object obj1, object obj2)
		{
			PartnerCharacterExInfo val1_ = (PartnerCharacterExInfo)obj1;
			PartnerCharacterExInfo val2_ = (PartnerCharacterExInfo)obj2;

			if (val1_ == null && val2_ == null)
			{
				return true;
			}
			if (val1_ == null || val2_ == null)
			{
				return false;
			}

			if (!(val1_.FavorabilityInit == val2_.FavorabilityInit)) return false;

			return true;
		}

		public static void ExchangePartnerCharacterExInfo(object obj, IExchange ex)
		{
			var obj_ = (PartnerCharacterExInfo)obj;
			if (obj_ == null)
			{
				return;
			}

			obj_.FavorabilityInit = (int)ex.Exchange("FavorabilityInit", obj_.FavorabilityInit);
		}
	}
}
