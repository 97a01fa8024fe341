/*
 * Holds extra per-character data: two integers, three NpcQuestInfo lists, string keys for a shop,
 * a FuncOpenInfo record and an AI record, a CityShopKey, and two Canwu lists. The Get...Object
 * methods turn the string keys into objects through DataStorage when asked. Static routines read,
 * write, clone, compare and exchange the fields, visiting them in the same order under the same
 * node names. GetCurrCharacterDynamicAttr picks, from a separate CharacterBaseInfo, the attribute
 * set in force at a given action-point value.
 */
using System;
using System.Collections.Generic;
using Melvitor;
using Melvitor.Rex;
using ZalreRen.Helpers;
using ZalreRen.Models;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.CityModel;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.QuestModels;
using ZalreRen.Models.ViewModels;


namespace ZalreRen.Models.CoreModels
{
	/// <summary>
	/// Inherits from CharacterExInfo, but the IO routines below create, copy and compare only the
	/// fields declared in this class.
	/// </summary>
	public class NpcCharacterExInfo : CharacterExInfo
	{
		public int ReviveTime;
		public int FavorabilityInit;
		/// <summary>
		/// The list fields start empty. Clone and ObjectEquals read their Count and items without
		/// null checks, so they must stay non-null unless Exchange swaps them.
		/// </summary>
		public List<NpcQuestInfo> HasQuests = new List<NpcQuestInfo>();
		public List<NpcQuestInfo> HasQuestsGet = new List<NpcQuestInfo>();
		public List<NpcQuestInfo> HasQuestsFinish = new List<NpcQuestInfo>();
		/// <summary>
		/// Shop, CanwuOpenId and AiInfo are lookup keys, stored, copied and compared as plain
		/// strings.
		/// </summary>
		public string Shop;
		public CityShopKey CityShop;
		public string CanwuOpenId;
		public List<string> CanwuItem = new List<string>();
		public List<ItemType> CanwuItemTypes = new List<ItemType>();
		public string AiInfo;

		/// <summary>
		/// Walks the Day-sorted list and keeps the last entry whose Day is on or before the date
		/// derived from ap. Example: Days 1, 5 and 10 with a date of 7 return the Day 5 entry. If
		/// every entry is later, the earliest entry is returned, and an empty list returns null.
		/// info and its DynamicAttr list must be non-null.
		/// </summary>
		public CharacterDynamicAttr GetCurrCharacterDynamicAttr(CharacterBaseInfo info, int ap)
		{
			CharacterDynamicAttr attr = null;

			// Sorting first lets the loop stop at the first later Day. The caller's list stays
			// reordered afterwards.
			info.DynamicAttr.Sort((a, b) => a.Day.CompareTo(b.Day));
			foreach (var a in info.DynamicAttr)
			{
				if (a.Day <= ActionPointHelper.GetDate(ap))
				{
					attr = a;
				}
				else
				{
					break;
				}
			}

			// Reached with attr still null only when no Day is on or before the date. The earliest
			// entry is used instead, so a non-empty list never yields null.
			if(attr == null && info.DynamicAttr.Count > 0)
			{
				attr = info.DynamicAttr[0];
			}

			return attr;
		}

		#region Objects



		/// <summary>
		/// The as cast yields null when the stored object is not a ShopInfo. The FuncOpenInfo and
		/// NpcAiInfo lookups below behave the same way.
		/// </summary>
		public ShopInfo GetShopObject()
		{
			return DataStorage.GetObject(Shop, typeof(ShopInfo)) as ShopInfo;
		}

		public FuncOpenInfo GetCanwuOpenIdObject()
		{
			return DataStorage.GetObject(CanwuOpenId, typeof(FuncOpenInfo)) as FuncOpenInfo;
		}

		public NpcAiInfo GetAiInfoObject()
		{
			return DataStorage.GetObject(AiInfo, typeof(NpcAiInfo)) as NpcAiInfo;
		}



		#endregion

		#region IO

		/// <summary>
		/// Builds a fresh instance and fills each field from the child node of the same name. List
		/// nodes are appended one element at a time to the lists the constructor created. Quests go
		/// through the NpcQuestInfo type info, CityShop through the city-model formatter, and item
		/// types through ReadEnum.
		/// </summary>
		public static object ReadNpcCharacterExInfo(IDataReader reader)
		{
			var value = new NpcCharacterExInfo();

			value.ReviveTime = ObjectType.ReadInt32(reader.Node("ReviveTime"));
			value.FavorabilityInit = ObjectType.ReadInt32(reader.Node("FavorabilityInit"));
			foreach (IDataReader cur in reader.Nodes("HasQuests"))
			{
				
				value.HasQuests.Add((NpcQuestInfo)CoreModelFormatter.NpcQuestInfoTypeInfo.Read(cur));
				
			}
			foreach (IDataReader cur in reader.Nodes("HasQuestsGet"))
			{
				
				value.HasQuestsGet.Add((NpcQuestInfo)CoreModelFormatter.NpcQuestInfoTypeInfo.Read(cur));
				
			}
			foreach (IDataReader cur in reader.Nodes("HasQuestsFinish"))
			{
				
				value.HasQuestsFinish.Add((NpcQuestInfo)CoreModelFormatter.NpcQuestInfoTypeInfo.Read(cur));
				
			}
			value.Shop = ObjectType.ReadString(reader.Node("Shop"));
			value.CityShop = (CityShopKey)CityModelFormatter.CityShopKeyTypeInfo.Read(reader.Node("CityShop"));
			value.CanwuOpenId = ObjectType.ReadString(reader.Node("CanwuOpenId"));
			foreach (IDataReader cur in reader.Nodes("CanwuItem"))
			{
				
				value.CanwuItem.Add(ObjectType.ReadString(cur));
				
			}
			foreach (IDataReader cur in reader.Nodes("CanwuItemTypes"))
			{
				
				value.CanwuItemTypes.Add((ItemType)ObjectType.ReadEnum(cur, typeof(ItemType)));
				
			}
			value.AiInfo = ObjectType.ReadString(reader.Node("AiInfo"));

			return value;
		}

		/// <summary>
		/// A null value writes nothing, and a value of another type throws on the cast. Each list
		/// is written with its count first, and a null list is written as an empty array, so it
		/// reads back as an empty list rather than null.
		/// </summary>
		public static void WriteNpcCharacterExInfo(IDataWriter writer, object value)
		{
			var obj = (NpcCharacterExInfo)value;
			if (obj == null) return;
			ObjectType.WriteInt32(writer.Node("ReviveTime"), obj.ReviveTime);
			ObjectType.WriteInt32(writer.Node("FavorabilityInit"), obj.FavorabilityInit);
			if (obj.HasQuests != null)
			{
				var arrayWriter = writer.Nodes("HasQuests", obj.HasQuests.Count);
				foreach (var item in obj.HasQuests)
				{
					
					CoreModelFormatter.NpcQuestInfoTypeInfo.Write(arrayWriter.Item(), item);
					
				}
				arrayWriter.Finish();
			}
			else
			{
				writer.Nodes("HasQuests", 0).Finish();
			}
			if (obj.HasQuestsGet != null)
			{
				var arrayWriter = writer.Nodes("HasQuestsGet", obj.HasQuestsGet.Count);
				foreach (var item in obj.HasQuestsGet)
				{
					
					CoreModelFormatter.NpcQuestInfoTypeInfo.Write(arrayWriter.Item(), item);
					
				}
				arrayWriter.Finish();
			}
			else
			{
				writer.Nodes("HasQuestsGet", 0).Finish();
			}
			if (obj.HasQuestsFinish != null)
			{
				var arrayWriter = writer.Nodes("HasQuestsFinish", obj.HasQuestsFinish.Count);
				foreach (var item in obj.HasQuestsFinish)
				{
					
					CoreModelFormatter.NpcQuestInfoTypeInfo.Write(arrayWriter.Item(), item);
					
				}
				arrayWriter.Finish();
			}
			else
			{
				writer.Nodes("HasQuestsFinish", 0).Finish();
			}
			ObjectType.WriteString(writer.Node("Shop"), obj.Shop);
			CityModelFormatter.CityShopKeyTypeInfo.Write(writer.Node("CityShop"), obj.CityShop);
			ObjectType.WriteString(writer.Node("CanwuOpenId"), obj.CanwuOpenId);
			if (obj.CanwuItem != null)
			{
				var arrayWriter = writer.Nodes("CanwuItem", obj.CanwuItem.Count);
				foreach (var item in obj.CanwuItem)
				{
					
					ObjectType.WriteString(arrayWriter.Item(), item);
					
				}
				arrayWriter.Finish();
			}
			else
			{
				writer.Nodes("CanwuItem", 0).Finish();
			}
			if (obj.CanwuItemTypes != null)
			{
				var arrayWriter = writer.Nodes("CanwuItemTypes", obj.CanwuItemTypes.Count);
				foreach (var item in obj.CanwuItemTypes)
				{
					
					ObjectType.WriteEnum(arrayWriter.Item(), item);
					
				}
				arrayWriter.Finish();
			}
			else
			{
				writer.Nodes("CanwuItemTypes", 0).Finish();
			}
			ObjectType.WriteString(writer.Node("AiInfo"), obj.AiInfo);
		}

		/// <summary>
		/// Copies src into target, or into a new instance when target is null, and returns it. With
		/// a null source, autoNew chooses between a new empty instance and null. Target lists are
		/// cleared before refilling, so none of their old items survive. Quests and CityShop are
		/// cloned through their type infos with autoNew passed down, while strings and enum values
		/// are copied as they are.
		/// </summary>
		public static object CloneNpcCharacterExInfo(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				if(autoNew)
					return new NpcCharacterExInfo();
				else
					return null;
			}
			var src = (NpcCharacterExInfo)source;
			var value = target != null ? (NpcCharacterExInfo)target : new NpcCharacterExInfo();

			value.ReviveTime = src.ReviveTime;
			value.FavorabilityInit = src.FavorabilityInit;
			value.HasQuests.Clear();
			foreach (var item in src.HasQuests)
				value.HasQuests.Add((NpcQuestInfo)CoreModelFormatter.NpcQuestInfoTypeInfo.Clone(item, null, autoNew));
			value.HasQuestsGet.Clear();
			foreach (var item in src.HasQuestsGet)
				value.HasQuestsGet.Add((NpcQuestInfo)CoreModelFormatter.NpcQuestInfoTypeInfo.Clone(item, null, autoNew));
			value.HasQuestsFinish.Clear();
			foreach (var item in src.HasQuestsFinish)
				value.HasQuestsFinish.Add((NpcQuestInfo)CoreModelFormatter.NpcQuestInfoTypeInfo.Clone(item, null, autoNew));
			value.Shop = src.Shop;
			value.CityShop = (CityShopKey)CityModelFormatter.CityShopKeyTypeInfo.Clone(src.CityShop, null, autoNew);
			value.CanwuOpenId = src.CanwuOpenId;
			value.CanwuItem.Clear();
			foreach (var item in src.CanwuItem)
				value.CanwuItem.Add(item);
			value.CanwuItemTypes.Clear();
			foreach (var item in src.CanwuItemTypes)
				value.CanwuItemTypes.Add(item);
			value.AiInfo = src.AiInfo;

			return value;
		}

		/// <summary>
		/// Two nulls are equal, and exactly one null is not. Lists must match in length and item by
		/// item in order, so the same quests in a different order compare unequal. Strings are
		/// compared by value with ==.
		/// </summary>
		public static bool ObjectEqualsNpcCharacterExInfo(object obj1, object obj2)
		{
			var value1 = (NpcCharacterExInfo)obj1;
			var value2 = (NpcCharacterExInfo)obj2;
			if(value1 == null && value2 == null)
				return true;
			if(value1 == null || value2 == null)
				return false;

			if(value1.ReviveTime != value2.ReviveTime) return false;
			if(value1.FavorabilityInit != value2.FavorabilityInit) return false;
			if(value1.HasQuests.Count != value2.HasQuests.Count) return false;
			for (var i = 0; i < value1.HasQuests.Count; i++) 
			{
				if (!CoreModelFormatter.NpcQuestInfoTypeInfo.ObjectEquals(value1.HasQuests[i], value2.HasQuests[i])) return false;
			}
			if(value1.HasQuestsGet.Count != value2.HasQuestsGet.Count) return false;
			for (var i = 0; i < value1.HasQuestsGet.Count; i++) 
			{
				if (!CoreModelFormatter.NpcQuestInfoTypeInfo.ObjectEquals(value1.HasQuestsGet[i], value2.HasQuestsGet[i])) return false;
			}
			if(value1.HasQuestsFinish.Count != value2.HasQuestsFinish.Count) return false;
			for (var i = 0; i < value1.HasQuestsFinish.Count; i++) 
			{
				if (!CoreModelFormatter.NpcQuestInfoTypeInfo.ObjectEquals(value1.HasQuestsFinish[i], value2.HasQuestsFinish[i])) return false;
			}
			if(value1.Shop != value2.Shop) return false;
			if (!CityModelFormatter.CityShopKeyTypeInfo.ObjectEquals(value1.CityShop, value2.CityShop)) return false;
			if(value1.CanwuOpenId != value2.CanwuOpenId) return false;
			if(value1.CanwuItem.Count != value2.CanwuItem.Count) return false;
			for (var i = 0; i < value1.CanwuItem.Count; i++) 
			{
				if(value1.CanwuItem[i] != value2.CanwuItem[i]) return false;
			}
			if(value1.CanwuItemTypes.Count != value2.CanwuItemTypes.Count) return false;
			for (var i = 0; i < value1.CanwuItemTypes.Count; i++) 
			{
				if(value1.CanwuItemTypes[i] != value2.CanwuItemTypes[i]) return false;
			}
			if(value1.AiInfo != value2.AiInfo) return false;

			return true;
		}

		/// <summary>
		/// Passes each field with its name to ex and stores whatever comes back, cast to the
		/// field's type. A returned value of another type throws, and the list fields can end up
		/// holding a different list.
		/// </summary>
		public static void ExchangeNpcCharacterExInfo(object obj, IExchange ex)
		{
			var value = (NpcCharacterExInfo)obj;
			if (value == null) return;

			value.ReviveTime = (int)ex.Exchange("ReviveTime", value.ReviveTime);
			value.FavorabilityInit = (int)ex.Exchange("FavorabilityInit", value.FavorabilityInit);
			value.HasQuests = (List<NpcQuestInfo>)ex.Exchange("HasQuests", value.HasQuests);
			value.HasQuestsGet = (List<NpcQuestInfo>)ex.Exchange("HasQuestsGet", value.HasQuestsGet);
			value.HasQuestsFinish = (List<NpcQuestInfo>)ex.Exchange("HasQuestsFinish", value.HasQuestsFinish);
			value.Shop = (string)ex.Exchange("Shop", value.Shop);
			value.CityShop = (CityShopKey)ex.Exchange("CityShop", value.CityShop);
			value.CanwuOpenId = (string)ex.Exchange("CanwuOpenId", value.CanwuOpenId);
			value.CanwuItem = (List<string>)ex.Exchange("CanwuItem", value.CanwuItem);
			value.CanwuItemTypes = (List<ItemType>)ex.Exchange("CanwuItemTypes", value.CanwuItemTypes);
			value.AiInfo = (string)ex.Exchange("AiInfo", value.AiInfo);
		}

		#endregion

		public NpcCharacterExInfo()
		{
		}
	}
}
