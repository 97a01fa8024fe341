/*
 * Defines quest-related message and configuration models, each with static hooks the serialization
 * layer calls to read, write, clone, compare and exchange its fields. Reading builds a new
 * instance and fills fields by node name. Writing emits the same names in the same order, and a
 * null list is written as an empty list. Cloning copies scalars and strings directly and clones
 * nested models through the type infos on QuestModelFormatter, CoreModelFormatter and
 * InventoryModelFormatter. Equality walks fields in declaration order and compares lists by
 * position, and the GetXObject helpers resolve Ref string keys through DataStorage.
 */
using System;
using System.Collections.Generic;
using Melvitor;
using Melvitor.Rex;
using System.ComponentModel;
using ZalreRen;
using ZalreRen;
using ZalreRen.Models;
using ZalreRen.Models.QuestModels;
using ZalreRen.Models.CoreModels;

namespace ZalreRen.Models.QuestModels
{
    /// <summary>
    /// 探险事件更新推送
    /// </summary>
    [RexSerializable, TypeTag("AdventureEventsUpdateNotify", "AdventureEventsUpdateNotify", Comment = "探险事件更新推送")]
	[RexLanguage("zh-CHS", Name = "探险事件更新推送 ", Description = "探险事件更新推送")]
	[PushMessage]
	public class AdventureEventsUpdateNotify
    {
        /// <summary>
        /// 更新列表
        /// </summary>
        [RexMember]
		[RexLanguage("zh-CHS", Name = "更新列表 ")]
		public List<PlayerAdventureEventItem> AdventureEvents = new List<PlayerAdventureEventItem>();
		
		/// <summary>
		/// 触发事件
		/// </summary>
		[RexMember, RexDataMemberFlagsAttribute("Ref"), TypeTag("Ref", "引用 ")]
		[RexLanguage("zh-CHS", Name = "触发事件 ")]
		public string TriggerEvent;

		/// <summary>
		/// Looks up the TriggerEvent key in DataStorage. The as cast yields null when the returned
		/// object is null or is not an AdventureEventInfo, so callers must check the result before
		/// use.
		/// </summary>
		public AdventureEventInfo GetTriggerEventObject()
		{
			return DataStorage.GetObject(TriggerEvent, typeof(AdventureEventInfo)) as AdventureEventInfo;
		}


    	/// <summary>
    	/// Starts from a new instance whose AdventureEvents list already exists from its field
    	/// initializer, so read items are appended rather than assigned; with no child nodes the
    	/// list stays empty, not null.
    	/// </summary>
    	public static object ReadAdventureEventsUpdateNotify(Melvitor.IDataReader reader)
    	{
    		AdventureEventsUpdateNotify value = new AdventureEventsUpdateNotify();

    		foreach(var item in reader.Nodes("AdventureEvents"))
    		{
    			// Each child node is decoded by the PlayerAdventureEventItem type info, which
    			// returns object; the cast throws InvalidCastException if that info yields another
    			// type.
    			value.AdventureEvents.Add((PlayerAdventureEventItem)QuestModelFormatter.PlayerAdventureEventItemTypeInfo.Read(item));
    		};
    		// Only the key string is stored here; it is resolved later, on demand, by
    		// GetTriggerEventObject.
    		value.TriggerEvent = ObjectType.ReadString(reader.Node("TriggerEvent"));
    		return value;
    	}

    	/// <summary>
    	/// Writes fields in the same order Read consumes them, AdventureEvents then TriggerEvent. A
    	/// null value writes nothing at all.
    	/// </summary>
    	public static void WriteAdventureEventsUpdateNotify(Melvitor.IDataWriter writer, object value)
    	{
    		AdventureEventsUpdateNotify o = (AdventureEventsUpdateNotify)value;
    		if (o == null)
    			return;
    		if (o.AdventureEvents != null)
    		{
    			// The element count is declared before any item is written. For two events this is
    			// Nodes("AdventureEvents", 2), two Item() slots, then Finish.
    			var __writer1 = writer.Nodes("AdventureEvents", o.AdventureEvents.Count);
    			foreach(var item in o.AdventureEvents)
    			{
    				QuestModelFormatter.PlayerAdventureEventItemTypeInfo.Write(__writer1.Item(), (object)item);
    			}
    			__writer1.Finish();
    		}
    		else
    		{
    			// A null list is still written, as a list of count 0, so after a round trip the
    			// field reads back as an empty list rather than null.
    			writer.Nodes("AdventureEvents", 0).Finish();
    		}
    		ObjectType.WriteString(writer.Node("TriggerEvent"), o.TriggerEvent);
    	}
    	
    	/// <summary>
    	/// With a null source, returns a fresh empty instance when autoNew is true and null
    	/// otherwise. A non-null target is filled in place and returned; without one, a new
    	/// instance is created.
    	/// </summary>
    	public static object CloneAdventureEventsUpdateNotify(object source, object target, bool autoNew)
    	{
    		if (source == null)
    		{
    			return autoNew ? new AdventureEventsUpdateNotify() : (AdventureEventsUpdateNotify)null;
    		}
    		
    		AdventureEventsUpdateNotify src = (AdventureEventsUpdateNotify)source;
    		AdventureEventsUpdateNotify dest = target != null ? (AdventureEventsUpdateNotify)target : new AdventureEventsUpdateNotify();
		
    		// Clearing first makes the target's list match the source's length instead of
    		// appending to entries left from an earlier state.
    		dest.AdventureEvents.Clear();
    		foreach(var item in src.AdventureEvents)
    		{
    			// Each event is cloned with a null target, so the destination receives new element
    			// objects rather than references shared with the source; autoNew is passed down to
    			// the nested clone.
    			dest.AdventureEvents.Add((PlayerAdventureEventItem)QuestModelFormatter.PlayerAdventureEventItemTypeInfo.Clone((object)item, null, autoNew));
    		}
    		// Strings are immutable, so sharing the reference is enough to copy the key.
    		dest.TriggerEvent = src.TriggerEvent;
    		return dest;
    	}

    	/// <summary>
    	/// The casts throw InvalidCastException if either argument is another type. Two nulls
    	/// compare equal; exactly one null compares unequal.
    	/// </summary>
    	public static bool ObjectEqualsAdventureEventsUpdateNotify(object obj1, object obj2)
    	{
    		AdventureEventsUpdateNotify o1 = (AdventureEventsUpdateNotify)obj1;
    		AdventureEventsUpdateNotify o2 = (AdventureEventsUpdateNotify)obj2;
    		if (o1 == null && o2 == null)
    			return true;
    		if (o1 == null || o2 == null)
    			return false;
    		// The count check comes first so the indexed loop never reads past the end of o2's
    		// list. Lists compare by position, so the same events in a different order are
    		// unequal.
    		if (o1.AdventureEvents.Count != o2.AdventureEvents.Count)
    			return false;
    		for (int i = 0; i < o1.AdventureEvents.Count; i++)
    		{
    			if (!QuestModelFormatter.PlayerAdventureEventItemTypeInfo.ObjectEquals(o1.AdventureEvents[i], o2.AdventureEvents[i]))
    				return false;
    		}
    		// The string != operator compares contents ordinally, not references.
    		if (o1.TriggerEvent != o2.TriggerEvent)
    			return false;
    		return true;
    	}

    	/// <summary>
    	/// Hands each field's current value to ex under its member name and stores what ex returns,
    	/// cast back to the field type. A returned value of another type throws
    	/// InvalidCastException, and a null input writes nothing.
    	/// </summary>
    	public static void ExchangeAdventureEventsUpdateNotify(object obj, Melvitor.IExchange ex)
    	{
    		AdventureEventsUpdateNotify src = (AdventureEventsUpdateNotify)obj;
    		if (src == null)
    			return;
    		src.AdventureEvents = (List<PlayerAdventureEventItem>)ex.Exchange("AdventureEvents", src.AdventureEvents);
    		src.TriggerEvent = (string)ex.Exchange("TriggerEvent", src.TriggerEvent);
    	}
    }

    /// <summary>
    /// 悬赏任务扩展信息
    /// </summary>
    [RexSerializable, TypeTag("BountyQuestExInfo", "BountyQuestExInfo", Comment = "悬赏任务扩展信息")]
	[RexLanguage("zh-CHS", Name = "悬赏任务扩展信息 ", Description = "悬赏任务扩展信息")]
	[PushMessage]
	public class BountyQuestExInfo : QuestExInfo
    {
        /// <summary>
        /// 等级限制
        /// </summary>
        [RexMember]
		[RexLanguage("zh-CHS", Name = "等级限制 ")]
		public int Lv;
		
		/// <summary>
		/// 显示图标
		/// </summary>
		[RexMember]
		[RexLanguage("zh-CHS", Name = "显示图标 ")]
		public string Icon;
		
		/// <summary>
		/// 完成时限
		/// </summary>
		[RexMember]
		[RexLanguage("zh-CHS", Name = "完成时限 ")]
		public ApTimeInfo TimeLimit;
		
		/// <summary>
		/// 领取次数
		/// </summary>
		[RexMember]
		[RexLanguage("zh-CHS", Name = "领取次数 ")]
		public int GetCount;
		
		/// <summary>
		/// 是否公示
		/// </summary>
		[RexMember]
		[RexLanguage("zh-CHS", Name = "是否公示 ")]
		public bool IsNotices;
		
		/// <summary>
		/// 是否悬赏榜
		/// </summary>
		[RexMember]
		[RexLanguage("zh-CHS", Name = "是否悬赏榜 ")]
		public bool IsWanted;


    	/// <summary>
    	/// These hooks touch only the six fields declared on this class; nothing declared on
    	/// QuestExInfo is read, written, cloned or compared by them.
    	/// </summary>
    	public static object ReadBountyQuestExInfo(Melvitor.IDataReader reader)
    	{
    		BountyQuestExInfo value = new BountyQuestExInfo();
    		value.Lv = ObjectType.ReadInt32(reader.Node("Lv"));
    		value.Icon = ObjectType.ReadString(reader.Node("Icon"));
    		// The nested time limit is decoded by CoreModelFormatter's ApTimeInfo type info rather
    		// than read field by field here.
    		value.TimeLimit = (ApTimeInfo)CoreModelFormatter.ApTimeInfoTypeInfo.Read(reader.Node("TimeLimit"));
    		value.GetCount = ObjectType.ReadInt32(reader.Node("GetCount"));
    		value.IsNotices = ObjectType.ReadBoolean(reader.Node("IsNotices"));
    		value.IsWanted = ObjectType.ReadBoolean(reader.Node("IsWanted"));
    		return value;
    	}

    	/// <summary>
    	/// Emits Lv, Icon, TimeLimit, GetCount, IsNotices and IsWanted in the same order Read
    	/// expects them.
    	/// </summary>
    	public static void WriteBountyQuestExInfo(Melvitor.IDataWriter writer, object value)
    	{
    		BountyQuestExInfo o = (BountyQuestExInfo)value;
    		if (o == null)
    			return;
    		ObjectType.WriteInt32(writer.Node("Lv"), o.Lv);
    		ObjectType.WriteString(writer.Node("Icon"), o.Icon);
    		// TimeLimit is passed as is, including null; how a null is written is left to the
    		// ApTimeInfo type info.
    		CoreModelFormatter.ApTimeInfoTypeInfo.Write(writer.Node("TimeLimit"), (object)o.TimeLimit);
    		ObjectType.WriteInt32(writer.Node("GetCount"), o.GetCount);
    		ObjectType.WriteBoolean(writer.Node("IsNotices"), o.IsNotices);
    		ObjectType.WriteBoolean(writer.Node("IsWanted"), o.IsWanted);
    	}
    	
    	/// <summary>
    	/// Scalars and Icon are copied directly; only TimeLimit needs a nested clone.
    	/// </summary>
    	public static object CloneBountyQuestExInfo(object source, object target, bool autoNew)
    	{
    		if (source == null)
    		{
    			return autoNew ? new BountyQuestExInfo() : (BountyQuestExInfo)null;
    		}
    		
    		BountyQuestExInfo src = (BountyQuestExInfo)source;
    		BountyQuestExInfo dest = target != null ? (BountyQuestExInfo)target : new BountyQuestExInfo();
    		dest.Lv = src.Lv;
    		dest.Icon = src.Icon;
    		// A null target is passed, so a new ApTimeInfo replaces whatever object dest.TimeLimit
    		// held rather than being filled in place.
    		dest.TimeLimit = (ApTimeInfo)CoreModelFormatter.ApTimeInfoTypeInfo.Clone((object)src.TimeLimit, null, autoNew);
    		dest.GetCount = src.GetCount;
    		dest.IsNotices = src.IsNotices;
    		dest.IsWanted = src.IsWanted;
    		return dest;
    	}

    	/// <summary>
    	/// Fields are checked in declaration order and the first difference ends the comparison;
    	/// TimeLimit equality is delegated to its type info.
    	/// </summary>
    	public static bool ObjectEqualsBountyQuestExInfo(object obj1, object obj2)
    	{
    		BountyQuestExInfo o1 = (BountyQuestExInfo)obj1;
    		BountyQuestExInfo o2 = (BountyQuestExInfo)obj2;
    		if (o1 == null && o2 == null)
    			return true;
    		if (o1 == null || o2 == null)
    			return false;
    		if (o1.Lv != o2.Lv)
    			return false;
    		if (o1.Icon != o2.Icon)
    			return false;
    		if (!CoreModelFormatter.ApTimeInfoTypeInfo.ObjectEquals(o1.TimeLimit, o2.TimeLimit))
    			return false;
    		if (o1.GetCount != o2.GetCount)
    			return false;
    		if (o1.IsNotices != o2.IsNotices)
    			return false;
    		if (o1.IsWanted != o2.IsWanted)
    			return false;
    		return true;
    	}

    	public static void ExchangeBountyQuestExInfo(object obj, Melvitor.IExchange ex)
    	{
    		BountyQuestExInfo src = (BountyQuestExInfo)obj;
    		if (src == null)
    			return;
    		// The int and bool fields are unboxed from the returned object, so a null or
    		// differently typed return throws on that line and leaves the later fields
    		// unexchanged.
    		src.Lv = (int)ex.Exchange("Lv", src.Lv);
    		src.Icon = (string)ex.Exchange("Icon", src.Icon);
    		src.TimeLimit = (ApTimeInfo)ex.Exchange("TimeLimit", src.TimeLimit);
    		src.GetCount = (int)ex.Exchange("GetCount", src.GetCount);
    		src.IsNotices = (bool)ex.Exchange("IsNotices", src.IsNotices);
    		src.IsWanted = (bool)ex.Exchange("IsWanted", src.IsWanted);
    	}
    }

    /// <summary>
    /// 可接任务请求
    /// </summary>
    [RexSerializable, TypeTag("CheckQuestCan", "CheckQuestCan", Comment = "可接任务请求")]
	[RexLanguage("zh-CHS", Name = "可接任务请求 ", Description = "可接任务请求")]
	[SalesProtocol]
	public class CheckQuestCan
    {
        /// <summary>
        /// 请求任务
        /// </summary>
        [RexMember]
		[RexLanguage("zh-CHS", Name = "请求任务 ")]
		public List<string> Quest = new List<string>();


    	/// <summary>
    	/// Quest holds plain string keys; each child node is read as a string and appended to the
    	/// list the field initializer created.
    	/// </summary>
    	public static object ReadCheckQuestCan(Melvitor.IDataReader reader)
    	{
    		CheckQuestCan value = new CheckQuestCan();

    		foreach(var item in reader.Nodes("Quest"))
    		{
    			value.Quest.Add(ObjectType.ReadString(item));
    		};
    		return value;
    	}

    	/// <summary>
    	/// Same list pattern as the other models: count first, one Item() per string, then Finish,
    	/// with a null list written as count 0.
    	/// </summary>
    	public static void WriteCheckQuestCan(Melvitor.IDataWriter writer, object value)
    	{
    		CheckQuestCan o = (CheckQuestCan)value;
    		if (o == null)
    			return;
    		if (o.Quest != null)
    		{
    			var __writer1 = writer.Nodes("Quest", o.Quest.Count);
    			foreach(var item in o.Quest)
    			{
    				ObjectType.WriteString(__writer1.Item(), item);
    			}
    			__writer1.Finish();
    		}
    		else
    		{
    			writer.Nodes("Quest", 0).Finish();
    		}
    	}
    	
    	/// <summary>
    	/// Strings are copied by reference into the destination's existing list object, which is
    	/// cleared first and kept, not replaced.
    	/// </summary>
    	public static object CloneCheckQuestCan(object source, object target, bool autoNew)
    	{
    		if (source == null)
    		{
    			return autoNew ? new CheckQuestCan() : (CheckQuestCan)null;
    		}
    		
    		CheckQuestCan src = (CheckQuestCan)source;
    		CheckQuestCan dest = target != null ? (CheckQuestCan)target : new CheckQuestCan();
		
    		dest.Quest.Clear();
    		foreach(var item in src.Quest)
    		{
    			dest.Quest.Add(item);
    		}
    		return dest;
    	}

    	/// <summary>
    	/// Order-sensitive, ordinal comparison: ["a","b"] against ["b","a"] passes the count check
    	/// but fails at index 0.
    	/// </summary>
    	public static bool ObjectEqualsCheckQuestCan(object obj1, object obj2)
    	{
    		CheckQuestCan o1 = (CheckQuestCan)obj1;
    		CheckQuestCan o2 = (CheckQuestCan)obj2;
    		if (o1 == null && o2 == null)
    			return true;
    		if (o1 == null || o2 == null)
    			return false;
    		if (o1.Quest.Count != o2.Quest.Count)
    			return false;
    		for (int i = 0; i < o1.Quest.Count; i++)
    		{
    			if (o1.Quest[i] != o2.Quest[i])
    				return false;
    		}
    		return true;
    	}

    	/// <summary>
    	/// The whole list reference is replaced by what ex returns, which may be a different list
    	/// object from the one passed in.
    	/// </summary>
    	public static void ExchangeCheckQuestCan(object obj, Melvitor.IExchange ex)
    	{
    		CheckQuestCan src = (CheckQuestCan)obj;
    		if (src == null)
    			return;
    		src.Quest = (List<string>)ex.Exchange("Quest", src.Quest);
    	}
    }

    /// <summary>
    /// 可接任务请求返回
    /// </summary>
    [RexSerializable, TypeTag("CheckQuestCanResult", "CheckQuestCanResult", Comment = "可接任务请求返回")]
	[RexLanguage("zh-CHS", Name = "可接任务请求返回 ", Description = "可接任务请求返回")]
	[SalesProtocol]
	[Result]
	public class CheckQuestCanResult
    {
        /// <summary>
        /// 返回任务
        /// </summary>
        [RexMember]
		[RexLanguage("zh-CHS", Name = "返回任务 ")]
		public List<string> Quest = new List<string>();


    	/// <summary>
    	/// Uses the same Quest node name and string-list layout as CheckQuestCan, so the two
    	/// payloads share the same shape on the wire.
    	/// </summary>
    	public static object ReadCheckQuestCanResult(Melvitor.IDataReader reader)
    	{
    		CheckQuestCanResult value = new CheckQuestCanResult();

    		foreach(var item in reader.Nodes("Quest"))
    		{
    			value.Quest.Add(ObjectType.ReadString(item));
    		};
    		return value;
    	}

    	/// <summary>
    	/// A null result writes nothing, while a null Quest list writes an empty list of count 0.
    	/// </summary>
    	public static void WriteCheckQuestCanResult(Melvitor.IDataWriter writer, object value)
    	{
    		CheckQuestCanResult o = (CheckQuestCanResult)value;
    		if (o == null)
    			return;
    		if (o.Quest != null)
    		{
    			var __writer1 = writer.Nodes("Quest", o.Quest.Count);
    			foreach(var item in o.Quest)
    			{
    				ObjectType.WriteString(__writer1.Item(), item);
    			}
    			__writer1.Finish();
    		}
    		else
    		{
    			writer.Nodes("Quest", 0).Finish();
    		}
    	}
    	
    	/// <summary>
    	/// Destination list is cleared and refilled with the source strings; a null source yields a
    	/// new instance only when autoNew is true.
    	/// </summary>
    	public static object CloneCheckQuestCanResult(object source, object target, bool autoNew)
    	{
    		if (source == null)
    		{
    			return autoNew ? new CheckQuestCanResult() : (CheckQuestCanResult)null;
    		}
    		
    		CheckQuestCanResult src = (CheckQuestCanResult)source;
    		CheckQuestCanResult dest = target != null ? (CheckQuestCanResult)target : new CheckQuestCanResult();
		
    		dest.Quest.Clear();
    		foreach(var item in src.Quest)
    		{
    			dest.Quest.Add(item);
    		}
    		return dest;
    	}

    	/// <summary>
    	/// Equal only when both lists have the same length and the same strings at every index.
    	/// </summary>
    	public static bool ObjectEqualsCheckQuestCanResult(object obj1, object obj2)
    	{
    		CheckQuestCanResult o1 = (CheckQuestCanResult)obj1;
    		CheckQuestCanResult o2 = (CheckQuestCanResult)obj2;
    		if (o1 == null && o2 == null)
    			return true;
    		if (o1 == null || o2 == null)
    			return false;
    		if (o1.Quest.Count != o2.Quest.Count)
    			return false;
    		for (int i = 0; i < o1.Quest.Count; i++)
    		{
    			if (o1.Quest[i] != o2.Quest[i])
    				return false;
    		}
    		return true;
    	}

    	/// <summary>
    	/// A null object is skipped; otherwise the list is swapped for whatever ex returns, cast to
    	/// List&lt;string&gt;.
    	/// </summary>
    	public static void ExchangeCheckQuestCanResult(object obj, Melvitor.IExchange ex)
    	{
    		CheckQuestCanResult src = (CheckQuestCanResult)obj;
    		if (src == null)
    			return;
    		src.Quest = (List<string>)ex.Exchange("Quest", src.Quest);
    	}
    }

    /// <summary>
    /// 城市任务限制配置表
    /// </summary>
    [RexSerializable, TypeTag("CityLvLimitInfo", "CityLvLimitInfo", Comment = "城市任务限制配置表")]
	[RexLanguage("zh-CHS", Name = "城市任务限制配置表 ", Description = "城市任务限制配置表")]
	[PushMessage]
	public class CityLvLimitInfo
    {
        /// <summary>
        /// 城市
        /// </summary>
        [RexMember, RexDataMemberFlagsAttribute("Ref"), TypeTag("Ref", "引用 ")]
		[RexLanguage("zh-CHS", Name = "城市 ", Description = "城市")]
		public string City;
		
		/// <summary>
		/// 冒险者等级限制
		/// </summary>
		[RexMember]
		[RexLanguage("zh-CHS", Name = "冒险者等级限制 ")]
		public int Lv;

		/// <summary>
		/// Resolves the City key through DataStorage and returns null when the stored object is
		/// null or not a CityInfo.
		/// </summary>
		public ZalreRen.Models.CityModel.CityInfo GetCityObject()
		{
			return DataStorage.GetObject(City, typeof(ZalreRen.Models.CityModel.CityInfo)) as ZalreRen.Models.CityModel.CityInfo;
		}


    	/// <summary>
    	/// City is read as its raw key string and Lv as an int, in that order.
    	/// </summary>
    	public static object ReadCityLvLimitInfo(Melvitor.IDataReader reader)
    	{
    		CityLvLimitInfo value = new CityLvLimitInfo();
    		value.City = ObjectType.ReadString(reader.Node("City"));
    		value.Lv = ObjectType.ReadInt32(reader.Node("Lv"));
    		return value;
    	}

    	/// <summary>
    	/// Writes City then Lv, matching Read; a null value writes nothing.
    	/// </summary>
    	public static void WriteCityLvLimitInfo(Melvitor.IDataWriter writer, object value)
    	{
    		CityLvLimitInfo o = (CityLvLimitInfo)value;
    		if (o == null)
    			return;
    		ObjectType.WriteString(writer.Node("City"), o.City);
    		ObjectType.WriteInt32(writer.Node("Lv"), o.Lv);
    	}
    	
    	/// <summary>
    	/// Both fields are a string and an int, so this clone is a plain field copy with no nested
    	/// cloning.
    	/// </summary>
    	public static object CloneCityLvLimitInfo(object source, object target, bool autoNew)
    	{
    		if (source == null)
    		{
    			return autoNew ? new CityLvLimitInfo() : (CityLvLimitInfo)null;
    		}
    		
    		CityLvLimitInfo src = (CityLvLimitInfo)source;
    		CityLvLimitInfo dest = target != null ? (CityLvLimitInfo)target : new CityLvLimitInfo();
    		dest.City = src.City;
    		dest.Lv = src.Lv;
    		return dest;
    	}

    	/// <summary>
    	/// City is compared by string contents, then Lv by value; either difference returns false.
    	/// </summary>
    	public static bool ObjectEqualsCityLvLimitInfo(object obj1, object obj2)
    	{
    		CityLvLimitInfo o1 = (CityLvLimitInfo)obj1;
    		CityLvLimitInfo o2 = (CityLvLimitInfo)obj2;
    		if (o1 == null && o2 == null)
    			return true;
    		if (o1 == null || o2 == null)
    			return false;
    		if (o1.City != o2.City)
    			return false;
    		if (o1.Lv != o2.Lv)
    			return false;
    		return true;
    	}

    	/// <summary>
    	/// Lv is unboxed from the returned object, so a null return for it throws
    	/// NullReferenceException.
    	/// </summary>
    	public static void ExchangeCityLvLimitInfo(object obj, Melvitor.IExchange ex)
    	{
    		CityLvLimitInfo src = (CityLvLimitInfo)obj;
    		if (src == null)
    			return;
    		src.City = (string)ex.Exchange("City", src.City);
    		src.Lv = (int)ex.Exchange("Lv", src.Lv);
    	}
    }

    /// <summary>
    /// 城市任务超时处理请求
    /// </summary>
    [RexSerializable, TypeTag("CityQuestTimeOut", "CityQuestTimeOut", Comment = "城市任务超时处理请求")]
	[RexLanguage("zh-CHS", Name = "城市任务超时处理请求 ", Description = "城市任务超时处理请求")]
	[SalesProtocol]
	[Common]
	public class CityQuestTimeOut
    {
        /// <summary>
        /// 执行还是
        /// </summary>
        [RexMember]
		[RexLanguage("zh-CHS", Name = "执行还是 ")]
		public List<string> City = new List<string>();


    	/// <summary>
    	/// City holds plain strings; each child node is appended to the list created by the field
    	/// initializer.
    	/// </summary>
    	public static object ReadCityQuestTimeOut(Melvitor.IDataReader reader)
    	{
    		CityQuestTimeOut value = new CityQuestTimeOut();

    		foreach(var item in reader.Nodes("City"))
    		{
    			value.City.Add(ObjectType.ReadString(item));
    		};
    		return value;
    	}

    	/// <summary>
    	/// Writes the City list with its count first; a null list becomes count 0.
    	/// </summary>
    	public static void WriteCityQuestTimeOut(Melvitor.IDataWriter writer, object value)
    	{
    		CityQuestTimeOut o = (CityQuestTimeOut)value;
    		if (o == null)
    			return;
    		if (o.City != null)
    		{
    			var __writer1 = writer.Nodes("City", o.City.Count);
    			foreach(var item in o.City)
    			{
    				ObjectType.WriteString(__writer1.Item(), item);
    			}
    			__writer1.Finish();
    		}
    		else
    		{
    			writer.Nodes("City", 0).Finish();
    		}
    	}
    	
    	/// <summary>
    	/// Keeps the destination's list object and replaces its contents with the source strings.
    	/// </summary>
    	public static object CloneCityQuestTimeOut(object source, object target, bool autoNew)
    	{
    		if (source == null)
    		{
    			return autoNew ? new CityQuestTimeOut() : (CityQuestTimeOut)null;
    		}
    		
    		CityQuestTimeOut src = (CityQuestTimeOut)source;
    		CityQuestTimeOut dest = target != null ? (CityQuestTimeOut)target : new CityQuestTimeOut();
		
    		dest.City.Clear();
    		foreach(var item in src.City)
    		{
    			dest.City.Add(item);
    		}
    		return dest;
    	}

    	/// <summary>
    	/// Order and length both matter; a shorter list is rejected by the count check before any
    	/// element is compared.
    	/// </summary>
    	public static bool ObjectEqualsCityQuestTimeOut(object obj1, object obj2)
    	{
    		CityQuestTimeOut o1 = (CityQuestTimeOut)obj1;
    		CityQuestTimeOut o2 = (CityQuestTimeOut)obj2;
    		if (o1 == null && o2 == null)
    			return true;
    		if (o1 == null || o2 == null)
    			return false;
    		if (o1.City.Count != o2.City.Count)
    			return false;
    		for (int i = 0; i < o1.City.Count; i++)
    		{
    			if (o1.City[i] != o2.City[i])
    				return false;
    		}
    		return true;
    	}

    	/// <summary>
    	/// Replaces the City list reference with what ex returns.
    	/// </summary>
    	public static void ExchangeCityQuestTimeOut(object obj, Melvitor.IExchange ex)
    	{
    		CityQuestTimeOut src = (CityQuestTimeOut)obj;
    		if (src == null)
    			return;
    		src.City = (List<string>)ex.Exchange("City", src.City);
    	}
    }

    /// <summary>
    /// 城市任务超时处理返回
    /// </summary>
    [RexSerializable, TypeTag("CityQuestTimeOutResult", "CityQuestTimeOutResult", Comment = "城市任务超时处理返回")]
	[RexLanguage("zh-CHS", Name = "城市任务超时处理返回 ", Description = "城市任务超时处理返回")]
	[PushMessage]
	[Common]
	public class CityQuestTimeOutResult
    {
        /// <summary>
        /// 还是任务缓存
        /// </summary>
        [RexMember]
		[RexLanguage("zh-CHS", Name = "还是任务缓存 ")]
		public List<PlayerBountyQuest> Quests = new List<PlayerBountyQuest>();


    	/// <summary>
    	/// Each node under Quests is decoded by QuestModelFormatter's PlayerBountyQuest type info
    	/// and appended.
    	/// </summary>
    	public static object ReadCityQuestTimeOutResult(Melvitor.IDataReader reader)
    	{
    		CityQuestTimeOutResult value = new CityQuestTimeOutResult();

    		foreach(var item in reader.Nodes("Quests"))
    		{
    			value.Quests.Add((PlayerBountyQuest)QuestModelFormatter.PlayerBountyQuestTypeInfo.Read(item));
    		};
    		return value;
    	}

    	/// <summary>
    	/// Each quest is written through the PlayerBountyQuest type info into its own Item() slot,
    	/// and the list is closed with Finish.
    	/// </summary>
    	public static void WriteCityQuestTimeOutResult(Melvitor.IDataWriter writer, object value)
    	{
    		CityQuestTimeOutResult o = (CityQuestTimeOutResult)value;
    		if (o == null)
    			return;
    		if (o.Quests != null)
    		{
    			var __writer1 = writer.Nodes("Quests", o.Quests.Count);
    			foreach(var item in o.Quests)
    			{
    				QuestModelFormatter.PlayerBountyQuestTypeInfo.Write(__writer1.Item(), (object)item);
    			}
    			__writer1.Finish();
    		}
    		else
    		{
    			writer.Nodes("Quests", 0).Finish();
    		}
    	}
    	
    	/// <summary>
    	/// Unlike the string-list models, elements here are models, so each is cloned instead of
    	/// shared.
    	/// </summary>
    	public static object CloneCityQuestTimeOutResult(object source, object target, bool autoNew)
    	{
    		if (source == null)
    		{
    			return autoNew ? new CityQuestTimeOutResult() : (CityQuestTimeOutResult)null;
    		}
    		
    		CityQuestTimeOutResult src = (CityQuestTimeOutResult)source;
    		CityQuestTimeOutResult dest = target != null ? (CityQuestTimeOutResult)target : new CityQuestTimeOutResult();
    		// Clearing first means the target ends with exactly the source's quests, each as a new
    		// clone built with a null target.
    		dest.Quests.Clear();
    		foreach(var item in src.Quests)
    		{
    			dest.Quests.Add((PlayerBountyQuest)QuestModelFormatter.PlayerBountyQuestTypeInfo.Clone((object)item, null, autoNew));
    		}
    		return dest;
    	}

    	/// <summary>
    	/// Element equality is delegated to the PlayerBountyQuest type info, one index at a time.
    	/// </summary>
    	public static bool ObjectEqualsCityQuestTimeOutResult(object obj1, object obj2)
    	{
    		CityQuestTimeOutResult o1 = (CityQuestTimeOutResult)obj1;
    		CityQuestTimeOutResult o2 = (CityQuestTimeOutResult)obj2;
    		if (o1 == null && o2 == null)
    			return true;
    		if (o1 == null || o2 == null)
    			return false;
    		if (o1.Quests.Count != o2.Quests.Count)
    			return false;
    		for (int i = 0; i < o1.Quests.Count; i++)
    		{
    			if (!QuestModelFormatter.PlayerBountyQuestTypeInfo.ObjectEquals(o1.Quests[i], o2.Quests[i]))
    				return false;
    		}
    		return true;
    	}

    	/// <summary>
    	/// The list reference is replaced wholesale by the value ex returns.
    	/// </summary>
    	public static void ExchangeCityQuestTimeOutResult(object obj, Melvitor.IExchange ex)
    	{
    		CityQuestTimeOutResult src = (CityQuestTimeOutResult)obj;
    		if (src == null)
    			return;
    		src.Quests = (List<PlayerBountyQuest>)ex.Exchange("Quests", src.Quests);
    	}
    }

    /// <summary>
    /// 社区问题池单元配置表
    /// </summary>
    [RexSerializable, TypeTag("CommunityBoardPoolCell", "CommunityBoardPoolCell", Comment = "社区问题池单元配置表")]
	[RexLanguage("zh-CHS", Name = "社区问题池单元配置表 ", Description = "社区问题池单元配置表")]
	[PushMessage]
	public class CommunityBoardPoolCell
    {
        /// <summary>
        /// 任务ID
        /// </summary>
        [RexMember, RexDataMemberFlagsAttribute("Ref"), TypeTag("Ref", "引用 ")]
		[RexLanguage("zh-CHS", Name = "任务ID ")]
		public string Quest;
		
		/// <summary>
		/// 权重
		/// </summary>
		[RexMember]
		[RexLanguage("zh-CHS", Name = "权重 ")]
		public int Weigth;
		
		/// <summary>
		/// 任务等级
		/// </summary>
		[RexMember]
		[RexLanguage("zh-CHS", Name = "任务等级 ")]
		public int QuestLv;
		
		/// <summary>
		/// 限制
		/// </summary>
		[RexMember]
		[RexLanguage("zh-CHS", Name = "限制 ")]
		public List<string> Limit = new List<string>();

		/// <summary>
		/// Resolves the Quest key through DataStorage; null comes back when the stored object is
		/// null or not a QuestInfo.
		/// </summary>
		public QuestInfo GetQuestObject()
		{
			return DataStorage.GetObject(Quest, typeof(QuestInfo)) as QuestInfo;
		}


    	/// <summary>
    	/// Reads Quest, Weigth and QuestLv as scalars, then appends each Limit child string to the
    	/// initialized list.
    	/// </summary>
    	public static object ReadCommunityBoardPoolCell(Melvitor.IDataReader reader)
    	{
    		CommunityBoardPoolCell value = new CommunityBoardPoolCell();
    		value.Quest = ObjectType.ReadString(reader.Node("Quest"));
    		value.Weigth = ObjectType.ReadInt32(reader.Node("Weigth"));
    		value.QuestLv = ObjectType.ReadInt32(reader.Node("QuestLv"));

    		// Limit is read last, matching its position in Write.
    		foreach(var item in reader.Nodes("Limit"))
    		{
    			value.Limit.Add(ObjectType.ReadString(item));
    		};
    		return value;
    	}

    	public static void WriteCommunityBoardPoolCell(Melvitor.IDataWriter writer, object value)
    	{
    		CommunityBoardPoolCell o = (CommunityBoardPoolCell)value;
    		if (o == null)
    			return;
    		// Scalar fields are written before the Limit list, the same order Read consumes them.
    		ObjectType.WriteString(writer.Node("Quest"), o.Quest);
    		ObjectType.WriteInt32(writer.Node("Weigth"), o.Weigth);
    		ObjectType.WriteInt32(writer.Node("QuestLv"), o.QuestLv);
    		// A null Limit is written as an empty list, so it reads back as empty rather than
    		// null.
    		if (o.Limit != null)
    		{
    			var __writer1 = writer.Nodes("Limit", o.Limit.Count);
    			foreach(var item in o.Limit)
    			{
    				ObjectType.WriteString(__writer1.Item(), item);
    			}
    			__writer1.Finish();
    		}
    		else
    		{
    			writer.Nodes("Limit", 0).Finish();
    		}
    	}
    	
    	/// <summary>
    	/// Scalars are copied directly; Limit keeps the destination's list object and refills it
    	/// from the source.
    	/// </summary>
    	public static object CloneCommunityBoardPoolCell(object source, object target, bool autoNew)
    	{
    		if (source == null)
    		{
    			return autoNew ? new CommunityBoardPoolCell() : (CommunityBoardPoolCell)null;
    		}
    		
    		CommunityBoardPoolCell src = (CommunityBoardPoolCell)source;
    		CommunityBoardPoolCell dest = target != null ? (CommunityBoardPoolCell)target : new CommunityBoardPoolCell();
    		dest.Quest = src.Quest;
    		dest.Weigth = src.Weigth;
    		dest.QuestLv = src.QuestLv;

    		// Without this clear, a reused target would keep its old limits ahead of the copied
    		// ones.
    		dest.Limit.Clear();
    		foreach(var item in src.Limit)
    		{
    			dest.Limit.Add(item);
    		}
    		return dest;
    	}

    	/// <summary>
    	/// Scalars are compared first, then Limit by length and position; the first mismatch
    	/// returns false.
    	/// </summary>
    	public static bool ObjectEqualsCommunityBoardPoolCell(object obj1, object obj2)
    	{
    		CommunityBoardPoolCell o1 = (CommunityBoardPoolCell)obj1;
    		CommunityBoardPoolCell o2 = (CommunityBoardPoolCell)obj2;
    		if (o1 == null && o2 == null)
    			return true;
    		if (o1 == null || o2 == null)
    			return false;
    		if (o1.Quest != o2.Quest)
    			return false;
    		if (o1.Weigth != o2.Weigth)
    			return false;
    		if (o1.QuestLv != o2.QuestLv)
    			return false;
    		// The count check guards the indexed loop against reading past the shorter list.
    		if (o1.Limit.Count != o2.Limit.Count)
    			return false;
    		for (int i = 0; i < o1.Limit.Count; i++)
    		{
    			if (o1.Limit[i] != o2.Limit[i])
    				return false;
    		}
    		return true;
    	}

    	/// <summary>
    	/// Weigth and QuestLv are unboxed from the returned object, so a null return for either
    	/// throws.
    	/// </summary>
    	public static void ExchangeCommunityBoardPoolCell(object obj, Melvitor.IExchange ex)
    	{
    		CommunityBoardPoolCell src = (CommunityBoardPoolCell)obj;
    		if (src == null)
    			return;
    		src.Quest = (string)ex.Exchange("Quest", src.Quest);
    		src.Weigth = (int)ex.Exchange("Weigth", src.Weigth);
    		src.QuestLv = (int)ex.Exchange("QuestLv", src.QuestLv);
    		src.Limit = (List<string>)ex.Exchange("Limit", src.Limit);
    	}
    }

    /// <summary>
    /// 社区图鉴奖励描述
    /// </summary>
    [RexSerializable, TypeTag("CommunityBoradWeekInfo", "CommunityBoradWeekInfo", Comment = "社区图鉴奖励描述")]
	[RexLanguage("zh-CHS", Name = "社区图鉴奖励描述 ", Description = "社区图鉴奖励描述")]
	[PushMessage]
	public class CommunityBoradWeekInfo
    {
        /// <summary>
        /// 数量
        /// </summary>
        [RexMember]
		[RexLanguage("zh-CHS", Name = "数量 ")]
		public int Num;
		
		/// <summary>
		/// 奖励道具
		/// </summary>
		[RexMember]
		[RexLanguage("zh-CHS", Name = "奖励道具 ")]
		public List<ZalreRen.Models.InventoryModels.PlayerInventoryItem> RewardItems = new List<ZalreRen.Models.InventoryModels.PlayerInventoryItem>();


    	/// <summary>
    	/// Num is read first, then each RewardItems node is decoded by InventoryModelFormatter's
    	/// PlayerInventoryItem type info.
    	/// </summary>
    	public static object ReadCommunityBoradWeekInfo(Melvitor.IDataReader reader)
    	{
    		CommunityBoradWeekInfo value = new CommunityBoradWeekInfo();
    		value.Num = ObjectType.ReadInt32(reader.Node("Num"));

    		foreach(var item in reader.Nodes("RewardItems"))
    		{
    			// The cast throws InvalidCastException if the type info returns anything but a
    			// PlayerInventoryItem.
    			value.RewardItems.Add((ZalreRen.Models.InventoryModels.PlayerInventoryItem)ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Read(item));
    		};
    		return value;
    	}

    	public static void WriteCommunityBoradWeekInfo(Melvitor.IDataWriter writer, object value)
    	{
    		CommunityBoradWeekInfo o = (CommunityBoradWeekInfo)value;
    		if (o == null)
    			return;
    		// Num is written before the reward list, matching Read's order.
    		ObjectType.WriteInt32(writer.Node("Num"), o.Num);
    		if (o.RewardItems != null)
    		{
    			var __writer1 = writer.Nodes("RewardItems", o.RewardItems.Count);
    			foreach(var item in o.RewardItems)
    			{
    				ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Write(__writer1.Item(), (object)item);
    			}
    			__writer1.Finish();
    		}
    		else
    		{
    			writer.Nodes("RewardItems", 0).Finish();
    		}
    	}
    	
    	/// <summary>
    	/// A reused target keeps its RewardItems list object, but its contents are replaced.
    	/// </summary>
    	public static object CloneCommunityBoradWeekInfo(object source, object target, bool autoNew)
    	{
    		if (source == null)
    		{
    			return autoNew ? new CommunityBoradWeekInfo() : (CommunityBoradWeekInfo)null;
    		}
    		
    		CommunityBoradWeekInfo src = (CommunityBoradWeekInfo)source;
    		CommunityBoradWeekInfo dest = target != null ? (CommunityBoradWeekInfo)target : new CommunityBoradWeekInfo();
    		dest.Num = src.Num;
    		dest.RewardItems.Clear();
    		foreach(var item in src.RewardItems)
    		{
    			// Each reward item is cloned with a null target, so the destination never shares
    			// item objects with the source.
    			dest.RewardItems.Add((ZalreRen.Models.InventoryModels.PlayerInventoryItem)ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Clone((object)item, null, autoNew));
    		}
    		return dest;
    	}

    	/// <summary>
    	/// Num must match, then rewards are compared one index at a time through the inventory type
    	/// info.
    	/// </summary>
    	public static bool ObjectEqualsCommunityBoradWeekInfo(object obj1, object obj2)
    	{
    		CommunityBoradWeekInfo o1 = (CommunityBoradWeekInfo)obj1;
    		CommunityBoradWeekInfo o2 = (CommunityBoradWeekInfo)obj2;
    		if (o1 == null && o2 == null)
    			return true;
    		if (o1 == null || o2 == null)
    			return false;
    		if (o1.Num != o2.Num)
    			return false;
    		if (o1.RewardItems.Count != o2.RewardItems.Count)
    			return false;
    		for (int i = 0; i < o1.RewardItems.Count; i++)
    		{
    			if (!ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.ObjectEquals(o1.RewardItems[i], o2.RewardItems[i]))
    				return false;
    		}
    		return true;
    	}

    	/// <summary>
    	/// Num is unboxed and RewardItems cast from what ex returns; a wrong type throws
    	/// InvalidCastException.
    	/// </summary>
    	public static void ExchangeCommunityBoradWeekInfo(object obj, Melvitor.IExchange ex)
    	{
    		CommunityBoradWeekInfo src = (CommunityBoradWeekInfo)obj;
    		if (src == null)
    			return;
    		src.Num = (int)ex.Exchange("Num", src.Num);
    		src.RewardItems = (List<ZalreRen.Models.InventoryModels.PlayerInventoryItem>)ex.Exchange("RewardItems", src.RewardItems);
    	}
    }

    /// <summary>
    /// 任务条件:道具购买
    /// </summary>
    [RexSerializable, TypeTag("ConditionBugItem", "ConditionBugItem", Comment = "任务条件:道具购买")]
	[RexLanguage("zh-CHS", Name = "任务条件:道具购买 ", Description = "任务条件:道具购买")]
	public class ConditionBugItem : QuestCondition
    {
        /// <summary>
        /// 目标道具
        /// </summary>
        [RexMember, RexDataMemberFlagsAttribute("Ref"), TypeTag("Ref", "引用 ")]
		[RexLanguage("zh-CHS", Name = "目标道具 ", Description = "目标道具")]
		public string TargetItem;
		
		/// <summary>
		/// 描述字符串表
		/// </summary>
		[RexMember, RexDataMemberFlagsAttribute("Ref"), TypeTag("Ref", "引用 ")]
		[RexLanguage("zh-CHS", Name = "描述字符串表 ")]
		public string Desc;

        /// <summary>
        /// 条件事件
        /// </summary>
        public override IEnumerable<string> EventKeys => new List<string>() {CoreFunction.ItemBougth};

		/// <summary>
		/// Turns one purchase event into a progress amount: the bought count when the item matches
		/// TargetItem, otherwise 0. playerDataCache and questKey are not used.
		/// </summary>
		public override int CheckCondition(PlayerDataCache playerDataCache, FunctionContext context, string questKey)
		{
			// The Item argument is turned into a string through ToString, so any non-string value
			// is converted before the comparison.
			string item = context.GetArgument("Item").ToString();
			// Unboxing with (int) requires a boxed int exactly; a boxed long or another type
			// throws InvalidCastException.
			int count = (int)context.GetArgument("Count");
			// Example with TargetItem "A": Item "A" with Count 3 returns 3, Item "B" with Count 3
			// returns 0, and Item "A" with Count 0 returns 0. string.Equals here is an ordinal,
			// case-sensitive match.
			if (item == null || count == 0 || !item.Equals(TargetItem))
				return 0;
			
			// The count is returned unchanged; nothing here caps it or rejects negative values.
			return count;
		}

		/// <summary>
		/// Resolves TargetItem through DataStorage; null comes back when the stored object is null
		/// or not an InventoryItemInfo.
		/// </summary>
		public ZalreRen.Models.InventoryModels.InventoryItemInfo GetTargetItemObject()
		{
			return DataStorage.GetObject(TargetItem, typeof(ZalreRen.Models.InventoryModels.InventoryItemInfo)) as ZalreRen.Models.InventoryModels.InventoryItemInfo;
		}


    	/// <summary>
    	/// Reads only the two fields declared on this class; Desc is kept as its raw key string.
    	/// </summary>
    	public static object ReadConditionBugItem(Melvitor.IDataReader reader)
    	{
    		ConditionBugItem value = new ConditionBugItem();
    		value.TargetItem = ObjectType.ReadString(reader.Node("TargetItem"));
    		value.Desc = ObjectType.ReadString(reader.Node("Desc"));
    		return value;
    	}

    	/// <summary>
    	/// Writes TargetItem then Desc; a null value writes nothing.
    	/// </summary>
    	public static void WriteConditionBugItem(Melvitor.IDataWriter writer, object value)
    	{
    		ConditionBugItem o = (ConditionBugItem)value;
    		if (o == null)
    			return;
    		ObjectType.WriteString(writer.Node("TargetItem"), o.TargetItem);
    		ObjectType.WriteString(writer.Node("Desc"), o.Desc);
    	}
    	
    	/// <summary>
    	/// Both fields are strings, so copying the references is a full copy.
    	/// </summary>
    	public static object CloneConditionBugItem(object source, object target, bool autoNew)
    	{
    		if (source == null)
    		{
    			return autoNew ? new ConditionBugItem() : (ConditionBugItem)null;
    		}
    		
    		ConditionBugItem src = (ConditionBugItem)source;
    		ConditionBugItem dest = target != null ? (ConditionBugItem)target : new ConditionBugItem();
    		dest.TargetItem = src.TargetItem;
    		dest.Desc = src.Desc;
    		return dest;
    	}

    	/// <summary>
    	/// Both keys are compared by contents; any difference returns false.
    	/// </summary>
    	public static bool ObjectEqualsConditionBugItem(object obj1, object obj2)
    	{
    		ConditionBugItem o1 = (ConditionBugItem)obj1;
    		ConditionBugItem o2 = (ConditionBugItem)obj2;
    		if (o1 == null && o2 == null)
    			return true;
    		if (o1 == null || o2 == null)
    			return false;
    		if (o1.TargetItem != o2.TargetItem)
    			return false;
    		if (o1.Desc != o2.Desc)
    			return false;
    		return true;
    	}

    	/// <summary>
    	/// A null object is skipped; otherwise both keys are replaced by what ex returns, cast to
    	/// string.
    	/// </summary>
    	public static void ExchangeConditionBugItem(object obj, Melvitor.IExchange ex)
    	{
    		ConditionBugItem src = (ConditionBugItem)obj;
    		if (src == null)
    			return;
    		src.TargetItem = (string)ex.Exchange("TargetItem", src.TargetItem);
    		src.Desc = (string)ex.Exchange("Desc", src.Desc);
    	}
    }
}
