/*
 * Holds one reward key for each collect action (Hand, Axe, Hoe, Pick and Fishing) and resolves
 * them on request into RewardStrategyInfo objects through DataStorage, with no caching. GetKey
 * returns the raw key for an action, GetValue returns the resolved object, and HasReward reports
 * whether that resolution yields one. The static routines read, write, clone, compare and exchange
 * the five strings under node names equal to the field names.
 */
using Melvitor;
using Melvitor.Rex;
using EnumsNET;

namespace ZalreRen.Models.CoreModels
{
	public class MaterialRewardPoolConfig
	{
		public string Hand = null;
		public string Axe = null;
		public string Hoe = null;
		public string Pick = null;
		public string Fishing = null;

		/// <summary>
		/// Each call makes a fresh lookup. An action outside the five cases returns null without
		/// any lookup.
		/// </summary>
		public RewardStrategyInfo GetValue(CollectActionType type)
		{
			switch(type)
			{
				case CollectActionType.Hand:
					return GetHandObject();
				case CollectActionType.Axe:
					return GetAxeObject();
				case CollectActionType.Hoe:
					return GetHoeObject();
				case CollectActionType.Pick:
					return GetPickObject();
				case CollectActionType.Fishing:
					return GetFishingObject();
				default:
					return null;
			}
		}
		/// <summary>
		/// Returns the stored key unresolved, so it can be non-null even when GetValue gives null
		/// for the same action.
		/// </summary>
		public string GetKey(CollectActionType type)
		{
			switch(type)
			{
				case CollectActionType.Hand:
					return Hand;
				case CollectActionType.Axe:
					return Axe;
				case CollectActionType.Hoe:
					return Hoe;
				case CollectActionType.Pick:
					return Pick;
				case CollectActionType.Fishing:
					return Fishing;
				default:
					return null;
			}
		}
		/// <summary>
		/// True only when the key resolves to a RewardStrategyInfo. A key that is set but resolves
		/// to nothing, or to another type, counts as no reward.
		/// </summary>
		public bool HasReward(CollectActionType type)
		{
			return GetValue(type) != null;
		}
		/// <summary>
		/// The int is cast to CollectActionType. A number that matches none of the five cases
		/// reaches the default branch and gives false.
		/// </summary>
		public bool HasReward(int index)
		{
			return GetValue((CollectActionType)index) != null;
		}
		public RewardStrategyInfo GetHandObject()
		{
			return DataStorage.GetObject(Hand, typeof(RewardStrategyInfo)) as RewardStrategyInfo;
		} 
		public RewardStrategyInfo GetAxeObject()
		{
			return DataStorage.GetObject(Axe, typeof(RewardStrategyInfo)) as RewardStrategyInfo;
		} 
		public RewardStrategyInfo GetHoeObject()
		{
			return DataStorage.GetObject(Hoe, typeof(RewardStrategyInfo)) as RewardStrategyInfo;
		} 
		public RewardStrategyInfo GetPickObject()
		{
			return DataStorage.GetObject(Pick, typeof(RewardStrategyInfo)) as RewardStrategyInfo;
		} 
		public RewardStrategyInfo GetFishingObject()
		{
			return DataStorage.GetObject(Fishing, typeof(RewardStrategyInfo)) as RewardStrategyInfo;
		} 

		public static object ReadMaterialRewardPoolConfig(IDataReader reader)
		{
			MaterialRewardPoolConfig __section = new MaterialRewardPoolConfig();
			__section.Hand = ObjectType.ReadString(reader.Node("Hand"));
			__section.Axe = ObjectType.ReadString(reader.Node("Axe"));
			__section.Hoe = ObjectType.ReadString(reader.Node("Hoe"));
			__section.Pick = ObjectType.ReadString(reader.Node("Pick"));
			__section.Fishing = ObjectType.ReadString(reader.Node("Fishing"));
			return __section;
		}
		public static void WriteMaterialRewardPoolConfig(IDataWriter writer, object value)
		{
			MaterialRewardPoolConfig __section = (MaterialRewardPoolConfig)value;
			if (__section == null)return;
			ObjectType.WriteString(writer.Node("Hand"), __section.Hand);
			ObjectType.WriteString(writer.Node("Axe"), __section.Axe);
			ObjectType.WriteString(writer.Node("Hoe"), __section.Hoe);
			ObjectType.WriteString(writer.Node("Pick"), __section.Pick);
			ObjectType.WriteString(writer.Node("Fishing"), __section.Fishing);
		}
		/// <summary>
		/// All five strings are assigned, so a given target is fully overwritten. A null source
		/// gives a new empty instance when autoNew is true and null otherwise.
		/// </summary>
		public static object CloneMaterialRewardPoolConfig(object source, object target, bool autoNew)
		{
			if (source == null) return autoNew ? new MaterialRewardPoolConfig() : null;
			MaterialRewardPoolConfig __s = (MaterialRewardPoolConfig)source;
			MaterialRewardPoolConfig __r = (target != null) ? (MaterialRewardPoolConfig)target : new MaterialRewardPoolConfig();
			__r.Hand = __s.Hand;
			__r.Axe = __s.Axe;
			__r.Hoe = __s.Hoe;
			__r.Pick = __s.Pick;
			__r.Fishing = __s.Fishing;
			return __r;
		}
		/// <summary>
		/// Two nulls are equal and one null is not. The keys compare by string value, not by what
		/// they resolve to.
		/// </summary>
		public static bool ObjectEqualsMaterialRewardPoolConfig(object obj1, object obj2)
		{
			MaterialRewardPoolConfig __s = (MaterialRewardPoolConfig)obj1;
			MaterialRewardPoolConfig __r = (MaterialRewardPoolConfig)obj2;
			if (__s == null && __r == null) return true;
			if (__s == null || __r == null) return false;
			if (__s.Hand != __r.Hand) return false;
			if (__s.Axe != __r.Axe) return false;
			if (__s.Hoe != __r.Hoe) return false;
			if (__s.Pick != __r.Pick) return false;
			if (__s.Fishing != __r.Fishing) return false;
			return true;
		}
		/// <summary>
		/// Each key goes through ex.Exchange under its field name and is replaced by the string
		/// returned; a null obj does nothing.
		/// </summary>
		public static void ExchangeMaterialRewardPoolConfig(object obj, IExchange ex)
		{
			MaterialRewardPoolConfig __section = (MaterialRewardPoolConfig)obj;
			if (__section == null) return;
			__section.Hand = (string)(ex.Exchange("Hand", __section.Hand));
			__section.Axe = (string)(ex.Exchange("Axe", __section.Axe));
			__section.Hoe = (string)(ex.Exchange("Hoe", __section.Hoe));
			__section.Pick = (string)(ex.Exchange("Pick", __section.Pick));
			__section.Fishing = (string)(ex.Exchange("Fishing", __section.Fishing));
		}
	}
}
