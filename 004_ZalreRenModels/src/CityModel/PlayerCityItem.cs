/*
 * Keeps a player's progress in one city, identified by the key in Info: levels and experience,
 * bounty quests, the courier station, the market, arena progress and flags. Besides the usual
 * static read, write, clone, compare and exchange routines, it looks up the config rows for its
 * current levels. These lookups go through three private caches that are filled lazily from
 * DataStorage and filtered to this city. The caches are never read, written, cloned or compared,
 * so a fresh instance starts with them empty and fills them on the first lookup.
 */
using System; 
using System.Collections.Generic; 
using System.Linq; 
using Melvitor; 
using ZalreRen.Models.QuestModels; 
namespace ZalreRen.Models.CityModel 
{ 
	public  class PlayerCityItem
	{ 
		/// <summary>
		/// Key of the city this record belongs to. It filters every config lookup and is resolved
		/// by GetInfoObject.
		/// </summary>
		public string Info; 
		public int Lv; 
		public int Exp; 
		public DonateLimit LimitTime; 
		/// <summary>
		/// Read and Clone append to the existing list, while Exchange may replace the list object.
		/// </summary>
		public List<PlayerBountyQuest> Quests = new List<PlayerBountyQuest>() ;
		public int LastQuestRefreshMonth; 
		public int CourierStationLv; 
		public CityMarketItem CityMarket; 
		public int CourierStationExp; 
		public int ArenaLv; 
		public int EventsRecorded; 
		public List<string> FlowerCharacters = new List<string>() ;
		//相关信息
		private Dictionary<string,CourierStation> CourierStationInfoDictionary=new Dictionary<string, CourierStation>();
		//等级信息
		private Dictionary<string,CityLvInfo> LvInfoDictionary=new Dictionary<string, CityLvInfo>();
		//争霸赛信息
		private Dictionary<string,CityChallengeInfo> CityChallengeInfoDictionary=new Dictionary<string, CityChallengeInfo>();
		public int ShopSoldLimit;
		public bool IsGetChallengeReward;
		public bool IsChallengeContinue;
		public int TodayProsperous;
		/// <summary>
		/// Only records with Lv of zero or below change; on progress with Lv 1 or more this does
		/// nothing. The reset starts the arena at level 1, event 1. It leaves Quests, CityMarket,
		/// FlowerCharacters, LimitTime, ShopSoldLimit, TodayProsperous and the challenge cache as
		/// they were.
		/// </summary>
		public void FixData()
		{
			if(Lv<=0)
			{
				Lv=0;
				Exp=0;
				CourierStationLv=0;
				CourierStationExp=0;
				EventsRecorded=1;
				ArenaLv=1;
				IsChallengeContinue=true;
				IsGetChallengeReward=false;
				LvInfoDictionary=new Dictionary<string, CityLvInfo>();
				CourierStationInfoDictionary=new Dictionary<string, CourierStation>();
			}
		}
		/// <summary>
		/// Rebuilds the challenge cache from every CityChallengeInfo row whose City equals Info.
		/// The key is Level followed by Recorded as text, so Level 2 and Recorded 3 give "23".
		/// Dictionary.Add throws if two rows of this city produce the same key.
		/// </summary>
		private void InitCityChallengeInfoDic()
		{
			CityChallengeInfoDictionary.Clear();
			var data=DataStorage.GetObjects<CityChallengeInfo>().Where(o=>o.City.Equals(Info)).ToList();
			for(int i=0;i<data.Count;i++)
			{
				CityChallengeInfoDictionary.Add(data[i].Level.ToString()+data[i].Recorded.ToString(),data[i]);
			}
		}
		/// <summary>
		/// The cache is rebuilt whenever the key for the current ArenaLv and EventsRecorded is
		/// missing. A level with no row therefore rescans DataStorage on each call and then returns
		/// null.
		/// </summary>
		public CityChallengeInfo GetCityChallengeInfo()
		{
			if(!CityChallengeInfoDictionary.ContainsKey(ArenaLv.ToString()+EventsRecorded.ToString()))
			{
				InitCityChallengeInfoDic();
			}
			return CityChallengeInfoDictionary.ContainsKey(ArenaLv.ToString()+EventsRecorded.ToString())?CityChallengeInfoDictionary[ArenaLv.ToString()+EventsRecorded.ToString()]:null;
		}
		/// <summary>
		/// True when no row exists for the next event at the same arena level; with ArenaLv 2 and
		/// EventsRecorded 3 it looks for key "24".
		/// </summary>
		public bool IsCityChallengeMaxRecorded()
		{
			if(!CityChallengeInfoDictionary.ContainsKey(ArenaLv.ToString()+EventsRecorded.ToString()))
			{
				InitCityChallengeInfoDic();
			}
			return !CityChallengeInfoDictionary.ContainsKey(ArenaLv.ToString()+(EventsRecorded+1).ToString());
		}
		/// <summary>
		/// True when the next arena level has no row for its first event; with ArenaLv 2 it looks
		/// for key "31", whatever EventsRecorded is.
		/// </summary>
		public bool IsCityChallengeMaxLevel()
		{
			if(!CityChallengeInfoDictionary.ContainsKey(ArenaLv.ToString()+EventsRecorded.ToString()))
			{
				InitCityChallengeInfoDic();
			}
			return !CityChallengeInfoDictionary.ContainsKey((ArenaLv+1).ToString()+1.ToString());
		}
		/// <summary>
		/// Rebuilds the courier cache from every CourierStation row of this city, keyed as "lv"
		/// plus Level, so Level 4 gives "lv4". A duplicate level makes Add throw.
		/// </summary>
		private void InitCourierStationInfoDic()
		{
			CourierStationInfoDictionary.Clear();
			var data=DataStorage.GetObjects<CourierStation>().Where(o=>o.City.Equals(Info)).ToList();
			for(int i=0;i<data.Count;i++)
			{
				CourierStationInfoDictionary.Add("lv"+data[i].Level.ToString(),data[i]);
			}
		}
		/// <summary>
		/// The row of the station's level CourierStationLv. Returns null when no row matches.
		/// </summary>
		public CourierStation GetCourierStationInfoInfo()
		{
			// Checking twice lets a missing key trigger one rebuild before null is returned. A
			// level already in the cache is served without touching DataStorage.
			if(!CourierStationInfoDictionary.ContainsKey("lv"+CourierStationLv.ToString()))
			{
				InitCourierStationInfoDic();
			}
			return CourierStationInfoDictionary.ContainsKey("lv"+CourierStationLv.ToString())?CourierStationInfoDictionary["lv"+CourierStationLv.ToString()]:null;
				
		}
		/// <summary>
		/// Fills the level cache the same way from the CityLvInfo rows of this city, keyed "lv"
		/// plus Level.
		/// </summary>
		private void InitLvDic()
		{
			LvInfoDictionary.Clear();
			var data=DataStorage.GetObjects<CityLvInfo>().Where(o=>o.City.Equals(Info)).ToList();
			for(int i=0;i<data.Count;i++)
			{
				LvInfoDictionary.Add("lv"+data[i].Level.ToString(),data[i]);
			}
		}
		/// <summary>
		/// Uses the same lazy pattern as the courier lookup, keyed by Lv; after FixData sets Lv to
		/// 0, it looks for "lv0".
		/// </summary>
		public CityLvInfo GetLvInfo()
		{
			if(!LvInfoDictionary.ContainsKey("lv"+Lv.ToString()))
			{
				InitLvDic();
			}
			return LvInfoDictionary.ContainsKey("lv"+Lv.ToString())?LvInfoDictionary["lv"+Lv.ToString()]:null;
		}
		public CityInfo GetInfoObject()
		{
			return global::Melvitor.DataStorage.GetObject(Info,typeof(global::ZalreRen.Models.CityModel.CityInfo)) as CityInfo;
		}
		/// <summary>
		/// Each field is read from the node of its own name. LimitTime, CityMarket and each quest
		/// go through the formatter type infos for their types, and list entries are appended to
		/// the lists the constructor created.
		/// </summary>
		public static object ReadPlayerCityItem(IDataReader reader)
		{
			PlayerCityItem value=new PlayerCityItem();
			value.Info=reader.Node("Info").ReadString();
			value.Lv=reader.Node("Lv").ReadInt32();
			value.Exp=reader.Node("Exp").ReadInt32();
			value.LimitTime=(DonateLimit)CityModelFormatter.DonateLimitTypeInfo.Read(reader.Node("LimitTime"));
			value.LastQuestRefreshMonth=reader.Node("LastQuestRefreshMonth").ReadInt32();
			foreach (var _child_Quests in reader.Nodes("Quests"))
			{
				value.Quests.Add((global::ZalreRen.Models.QuestModels.PlayerBountyQuest)global::ZalreRen.Models.QuestModels.QuestModelFormatter.PlayerBountyQuestTypeInfo.Read(_child_Quests));
			}
			value.CourierStationLv=reader.Node("CourierStationLv").ReadInt32();
			value.CityMarket=(CityMarketItem)CityModelFormatter.CityMarketItemTypeInfo.Read(reader.Node("CityMarket"));
			value.CourierStationExp=reader.Node("CourierStationExp").ReadInt32();
			value.ArenaLv=reader.Node("ArenaLv").ReadInt32();
			value.EventsRecorded=reader.Node("EventsRecorded").ReadInt32();
			foreach (var _child_FlowerCharacters in reader.Nodes("FlowerCharacters"))
			{
				value.FlowerCharacters.Add(_child_FlowerCharacters.ReadString());
			}
			value.ShopSoldLimit=reader.Node("ShopSoldLimit").ReadInt32();
			value.IsGetChallengeReward=reader.Node("IsGetChallengeReward").ReadBoolean();
			value.IsChallengeContinue=reader.Node("IsChallengeContinue").ReadBoolean();
			value.TodayProsperous=reader.Node("TodayProsperous").ReadInt32();
			return value;
		}
		public static void WritePlayerCityItem(IDataWriter writer,object value)
		{
			var v=(PlayerCityItem)value;
			if(v!=null)
			{
				writer.Node("Info").WriteString(v.Info);
				writer.Node("Lv").WriteInt32(v.Lv);
				writer.Node("Exp").WriteInt32(v.Exp);
				CityModelFormatter.DonateLimitTypeInfo.Write(writer.Node("LimitTime"),v.LimitTime);
				writer.Node("LastQuestRefreshMonth").WriteInt32(v.LastQuestRefreshMonth);
				// A null list is written as an empty node list, so reading it back gives an empty
				// list, not null.
				if(v.Quests!=null)
				{
						var _child_Quests=writer.Nodes("Quests",v.Quests.Count);
						foreach (var item in v.Quests)
						{
							global::ZalreRen.Models.QuestModels.QuestModelFormatter.PlayerBountyQuestTypeInfo.Write(_child_Quests.Item(),item);
					}
					_child_Quests.Finish();
				}
				else
				{
					writer.Nodes("Quests",0).Finish();
				}
				writer.Node("CourierStationLv").WriteInt32(v.CourierStationLv);
				CityModelFormatter.CityMarketItemTypeInfo.Write(writer.Node("CityMarket"),v.CityMarket);
				writer.Node("CourierStationExp").WriteInt32(v.CourierStationExp);
				writer.Node("ArenaLv").WriteInt32(v.ArenaLv);
				writer.Node("EventsRecorded").WriteInt32(v.EventsRecorded);
				if(v.FlowerCharacters!=null)
				{
						var _child_FlowerCharacters=writer.Nodes("FlowerCharacters",v.FlowerCharacters.Count);
						foreach (var item in v.FlowerCharacters)
						{
							_child_FlowerCharacters.Item().WriteString(item);
					}
					_child_FlowerCharacters.Finish();
				}
				else
				{
					writer.Nodes("FlowerCharacters",0).Finish();
				}
				writer.Node("ShopSoldLimit").WriteInt32(v.ShopSoldLimit);
				writer.Node("IsGetChallengeReward").WriteBoolean(v.IsGetChallengeReward);
				writer.Node("IsChallengeContinue").WriteBoolean(v.IsChallengeContinue);
				writer.Node("TodayProsperous").WriteInt32(v.TodayProsperous);
			}
		}
		/// <summary>
		/// LimitTime, CityMarket and each quest are cloned by their formatters with a null target,
		/// so the nested objects target already held are not reused. Target's lists are cleared and
		/// refilled, and its private caches are left as they are.
		/// </summary>
		public static object ClonePlayerCityItem(object source,object target,bool autoNew)
		{
			if(source==null)
			{
				if(autoNew)
				{
					return new PlayerCityItem();
				}
				return null;
			}
			var v= (PlayerCityItem)source;
			var value=target!=null?(PlayerCityItem)target:new PlayerCityItem();
			value.Info=v.Info;
			value.Lv=v.Lv;
			value.Exp=v.Exp;
			value.LimitTime=(DonateLimit)CityModelFormatter.DonateLimitTypeInfo.Clone(v.LimitTime,null,autoNew);
			value.LastQuestRefreshMonth=v.LastQuestRefreshMonth;
			// Target's list is emptied first so that a reused target ends up with exactly the
			// source's quests.
			value.Quests.Clear();
			foreach (var item in v.Quests)
			{
				value.Quests.Add((global::ZalreRen.Models.QuestModels.PlayerBountyQuest)global::ZalreRen.Models.QuestModels.QuestModelFormatter.PlayerBountyQuestTypeInfo.Clone(item,null,autoNew));
			}
			value.CourierStationLv=v.CourierStationLv;
			value.CityMarket=(CityMarketItem)CityModelFormatter.CityMarketItemTypeInfo.Clone(v.CityMarket,null,autoNew);
			value.CourierStationExp=v.CourierStationExp;
			value.ArenaLv=v.ArenaLv;
			value.EventsRecorded=v.EventsRecorded;
			value.FlowerCharacters.Clear();
			foreach (var item in v.FlowerCharacters)
			{
				value.FlowerCharacters.Add(item);
			}
			value.ShopSoldLimit=v.ShopSoldLimit;
			value.IsGetChallengeReward=v.IsGetChallengeReward;
			value.IsChallengeContinue=v.IsChallengeContinue;
			value.TodayProsperous=v.TodayProsperous;
			return value;
		}
		public static bool ObjectEqualsPlayerCityItem(object obj1,object obj2)
		{
			var v1=(PlayerCityItem)obj1;
			var v2=(PlayerCityItem)obj2;
			if(v1==null && v2==null)
			{
				return true;
			}
			if(v1==null || v2==null)
			{
				return false;
			}
			if(v1.Info!=v2.Info)return false;
			if(v1.Lv!=v2.Lv)return false;
			if(v1.Exp!=v2.Exp)return false;
			if(!CityModelFormatter.DonateLimitTypeInfo.ObjectEquals(v1.LimitTime,v2.LimitTime))return false;
			if(v1.LastQuestRefreshMonth!=v2.LastQuestRefreshMonth)return false;
			// The lists must match in length and element by element in order; the same quests in a
			// different order are not equal.
			if(v1.Quests.Count!=v2.Quests.Count)return false;
			for(int i=0;i<v1.Quests.Count;i++)
			{
				if(!global::ZalreRen.Models.QuestModels.QuestModelFormatter.PlayerBountyQuestTypeInfo.ObjectEquals(v1.Quests[i],v2.Quests[i]))return false;
			}
			if(v1.CourierStationLv!=v2.CourierStationLv)return false;
			if(!CityModelFormatter.CityMarketItemTypeInfo.ObjectEquals(v1.CityMarket,v2.CityMarket))return false;
			if(v1.CourierStationExp!=v2.CourierStationExp)return false;
			if(v1.ArenaLv!=v2.ArenaLv)return false;
			if(v1.EventsRecorded!=v2.EventsRecorded)return false;
			if(v1.FlowerCharacters.Count!=v2.FlowerCharacters.Count)return false;
			for(int i=0;i<v1.FlowerCharacters.Count;i++)
			{
				if(v1.FlowerCharacters[i]!=v2.FlowerCharacters[i])return false;
			}
			if(v1.ShopSoldLimit!=v2.ShopSoldLimit)return false;
			if(v1.IsGetChallengeReward!=v2.IsGetChallengeReward)return false;
			if(v1.IsChallengeContinue!=v2.IsChallengeContinue)return false;
			if(v1.TodayProsperous!=v2.TodayProsperous)return false;
			return true;
		}
		/// <summary>
		/// Each field is replaced by whatever ex returns for its name, cast to the field's type.
		/// The lists may come back as different list objects.
		/// </summary>
		public static void ExchangePlayerCityItem(object obj,IExchange ex)
		{
			var v=(PlayerCityItem)obj;
			if(v!=null)
			{
				v.Info=(string)ex.Exchange("Info",v.Info);
				v.Lv=(int)ex.Exchange("Lv",v.Lv);
				v.Exp=(int)ex.Exchange("Exp",v.Exp);
				v.LimitTime=(DonateLimit)ex.Exchange("LimitTime",v.LimitTime);
				v.LastQuestRefreshMonth=(int)ex.Exchange("LastQuestRefreshMonth",v.LastQuestRefreshMonth);
				v.Quests=(List<global::ZalreRen.Models.QuestModels.PlayerBountyQuest>)ex.Exchange("Quests",v.Quests);
				v.CourierStationLv=(int)ex.Exchange("CourierStationLv",v.CourierStationLv);
				v.CityMarket=(CityMarketItem)ex.Exchange("CityMarket",v.CityMarket);
				v.CourierStationExp=(int)ex.Exchange("CourierStationExp",v.CourierStationExp);
				v.ArenaLv=(int)ex.Exchange("ArenaLv",v.ArenaLv);
				v.EventsRecorded=(int)ex.Exchange("EventsRecorded",v.EventsRecorded);
				v.FlowerCharacters=(List<string>)ex.Exchange("FlowerCharacters",v.FlowerCharacters);
				v.ShopSoldLimit=(int)ex.Exchange("ShopSoldLimit",v.ShopSoldLimit);
				v.IsGetChallengeReward=(bool)ex.Exchange("IsGetChallengeReward",v.IsGetChallengeReward);
				v.IsChallengeContinue=(bool)ex.Exchange("IsChallengeContinue",v.IsChallengeContinue);
				v.TodayProsperous=(int)ex.Exchange("TodayProsperous",v.TodayProsperous);
			}
		}
	} 
} 
