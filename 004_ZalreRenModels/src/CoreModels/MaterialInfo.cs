/*
 * Describes one material entry as public fields and gives it the routines a data framework uses:
 * read from and write to named nodes, clone, compare field by field, and pass each field through
 * an IExchange. Several fields are string keys, not objects. The Get...Object methods turn them
 * into typed objects through DataStorage.GetObject on every call, so nothing resolved is kept on
 * the instance. ActionRewards is the only nested object, and each routine hands it to
 * CoreModelFormatter.MaterialRewardPoolConfigTypeInfo. The node names in Read, Write and Exchange
 * match one for one, so renaming one on a single side breaks round trips.
 */
using System;
using Melvitor;
using Melvitor.Rex;
using ZalreRen.Models.ViewModels;
using EnumsNET;
namespace ZalreRen.Models.CoreModels
{
	/// <summary>
	/// Fields with no initializer (Name, Type, ResourcePath, CollectValueAdd, ActionRewards) start
	/// at the language defaults of null, 0 or the enum's zero value. A freshly made instance, such
	/// as the one Clone returns for a null source with autoNew set, therefore has no ActionRewards
	/// object.
	/// </summary>
	public class MaterialInfo
	{
		public string Name;
		public MaterialType Type;
		public int Quality = 0;
		public int GrowthTimeSpanS = 0;
		public string Desc = null;
		public string GrowthResourcePath = null;
		public string ResourcePath;
		public string AnimRes = null;
		public int AnimResCount = 0;
		public bool IsAlphaCanEff = false;
		/// <summary>
		/// Key for a LightConfigInfo, looked up anew each time GetLightObject is called.
		/// </summary>
		public string Light = null;
		public int MinCount = 0;
		public int MaxCount = 0;
		public float GetNum = 0f;
		public int CollectValueAdd;
		/// <summary>
		/// Key for a RewardStrategyInfo, resolved by GetExRewardObject.
		/// </summary>
		public string ExReward = null;
		/// <summary>
		/// Nested per-action reward keys; this is read, written, cloned and compared through
		/// CoreModelFormatter rather than field by field here.
		/// </summary>
		public MaterialRewardPoolConfig ActionRewards;
		/// <summary>
		/// Four keys for CollectLvRewardsInfo objects, one per level 0 to 3, chosen by
		/// GetLvRewards.
		/// </summary>
		public string RewardsLv0 = null;
		public string RewardsLv1 = null;
		public string RewardsLv2 = null;
		public string RewardsLv3 = null;
		/// <summary>
		/// Maps a level to its RewardsLv key and resolves it. For lv 2 it returns
		/// GetRewardsLv2Object(). Any level outside 0 to 3, such as -1 or 4, returns null at once
		/// without calling DataStorage.
		/// </summary>
		public CollectLvRewardsInfo GetLvRewards(int lv)
		{
			switch (lv)
			{
				case 0:
					return GetRewardsLv0Object();
				case 1:
					return GetRewardsLv1Object();
				case 2:
					return GetRewardsLv2Object();
				case 3:
					return GetRewardsLv3Object();
				default:
					return null;
			}
		}
		/// <summary>
		/// The as cast yields null instead of throwing when the object stored under the key is not
		/// a LightConfigInfo; the same holds for each Get...Object method below.
		/// </summary>
		public LightConfigInfo GetLightObject()
		{
			return DataStorage.GetObject(Light, typeof(LightConfigInfo)) as LightConfigInfo;
		} 
		public RewardStrategyInfo GetExRewardObject()
		{
			return DataStorage.GetObject(ExReward, typeof(RewardStrategyInfo)) as RewardStrategyInfo;
		} 
		public CollectLvRewardsInfo GetRewardsLv0Object()
		{
			return DataStorage.GetObject(RewardsLv0, typeof(CollectLvRewardsInfo)) as CollectLvRewardsInfo;
		} 
		public CollectLvRewardsInfo GetRewardsLv1Object()
		{
			return DataStorage.GetObject(RewardsLv1, typeof(CollectLvRewardsInfo)) as CollectLvRewardsInfo;
		} 
		public CollectLvRewardsInfo GetRewardsLv2Object()
		{
			return DataStorage.GetObject(RewardsLv2, typeof(CollectLvRewardsInfo)) as CollectLvRewardsInfo;
		} 
		public CollectLvRewardsInfo GetRewardsLv3Object()
		{
			return DataStorage.GetObject(RewardsLv3, typeof(CollectLvRewardsInfo)) as CollectLvRewardsInfo;
		} 


		/// <summary>
		/// Always builds a new instance and fills each field from the child node that has the same
		/// name.
		/// </summary>
		public static object ReadMaterialInfo(IDataReader reader)
		{
			MaterialInfo __section = new MaterialInfo();
			__section.Name = ObjectType.ReadString(reader.Node("Name"));
			__section.Type = (MaterialType)(ObjectType.ReadEnum(reader.Node("Type"), typeof(MaterialType)));
			__section.Quality = ObjectType.ReadInt32(reader.Node("Quality"));
			__section.GrowthTimeSpanS = ObjectType.ReadInt32(reader.Node("GrowthTimeSpanS"));
			__section.Desc = ObjectType.ReadString(reader.Node("Desc"));
			__section.GrowthResourcePath = ObjectType.ReadString(reader.Node("GrowthResourcePath"));
			__section.ResourcePath = ObjectType.ReadString(reader.Node("ResourcePath"));
			__section.AnimRes = ObjectType.ReadString(reader.Node("AnimRes"));
			__section.AnimResCount = ObjectType.ReadInt32(reader.Node("AnimResCount"));
			__section.IsAlphaCanEff = ObjectType.ReadBoolean(reader.Node("IsAlphaCanEff"));
			__section.Light = ObjectType.ReadString(reader.Node("Light"));
			__section.MinCount = ObjectType.ReadInt32(reader.Node("MinCount"));
			__section.MaxCount = ObjectType.ReadInt32(reader.Node("MaxCount"));
			__section.GetNum = ObjectType.ReadSingle(reader.Node("GetNum"));
			__section.CollectValueAdd = ObjectType.ReadInt32(reader.Node("CollectValueAdd"));
			__section.ExReward = ObjectType.ReadString(reader.Node("ExReward"));
			// The formatter's Read returns object, hence the cast back to the config type.
			__section.ActionRewards = (MaterialRewardPoolConfig)(CoreModelFormatter.MaterialRewardPoolConfigTypeInfo.Read(reader.Node("ActionRewards")));
			__section.RewardsLv0 = ObjectType.ReadString(reader.Node("RewardsLv0"));
			__section.RewardsLv1 = ObjectType.ReadString(reader.Node("RewardsLv1"));
			__section.RewardsLv2 = ObjectType.ReadString(reader.Node("RewardsLv2"));
			__section.RewardsLv3 = ObjectType.ReadString(reader.Node("RewardsLv3"));
			return __section;
		}
		/// <summary>
		/// A null value returns before anything is written, so no nodes at all are produced. An
		/// argument of any other type makes the cast throw.
		/// </summary>
		public static void WriteMaterialInfo(IDataWriter writer, object value)
		{
			MaterialInfo __section = (MaterialInfo)value;
			if (__section == null)return;
			ObjectType.WriteString(writer.Node("Name"), __section.Name);
			ObjectType.WriteEnum(writer.Node("Type"), __section.Type);
			ObjectType.WriteInt32(writer.Node("Quality"), __section.Quality);
			ObjectType.WriteInt32(writer.Node("GrowthTimeSpanS"), __section.GrowthTimeSpanS);
			ObjectType.WriteString(writer.Node("Desc"), __section.Desc);
			ObjectType.WriteString(writer.Node("GrowthResourcePath"), __section.GrowthResourcePath);
			ObjectType.WriteString(writer.Node("ResourcePath"), __section.ResourcePath);
			ObjectType.WriteString(writer.Node("AnimRes"), __section.AnimRes);
			ObjectType.WriteInt32(writer.Node("AnimResCount"), __section.AnimResCount);
			ObjectType.WriteBoolean(writer.Node("IsAlphaCanEff"), __section.IsAlphaCanEff);
			ObjectType.WriteString(writer.Node("Light"), __section.Light);
			ObjectType.WriteInt32(writer.Node("MinCount"), __section.MinCount);
			ObjectType.WriteInt32(writer.Node("MaxCount"), __section.MaxCount);
			ObjectType.WriteSingle(writer.Node("GetNum"), __section.GetNum);
			ObjectType.WriteInt32(writer.Node("CollectValueAdd"), __section.CollectValueAdd);
			ObjectType.WriteString(writer.Node("ExReward"), __section.ExReward);
			CoreModelFormatter.MaterialRewardPoolConfigTypeInfo.Write(writer.Node("ActionRewards"), __section.ActionRewards);
			ObjectType.WriteString(writer.Node("RewardsLv0"), __section.RewardsLv0);
			ObjectType.WriteString(writer.Node("RewardsLv1"), __section.RewardsLv1);
			ObjectType.WriteString(writer.Node("RewardsLv2"), __section.RewardsLv2);
			ObjectType.WriteString(writer.Node("RewardsLv3"), __section.RewardsLv3);
		}
		/// <summary>
		/// Copies source into target, or into a new instance when target is null, and returns the
		/// copy. With a null source it returns a fresh default instance if autoNew is true and null
		/// otherwise, leaving a given target untouched. Strings are shared by reference, which is
		/// enough because strings are immutable.
		/// </summary>
		public static object CloneMaterialInfo(object source, object target, bool autoNew)
		{
			if (source == null) return autoNew ? new MaterialInfo() : null;
			MaterialInfo __s = (MaterialInfo)source;
			MaterialInfo __r = (target != null) ? (MaterialInfo)target : new MaterialInfo();
			__r.Name = __s.Name;
			__r.Type = __s.Type;
			__r.Quality = __s.Quality;
			__r.GrowthTimeSpanS = __s.GrowthTimeSpanS;
			__r.Desc = __s.Desc;
			__r.GrowthResourcePath = __s.GrowthResourcePath;
			__r.ResourcePath = __s.ResourcePath;
			__r.AnimRes = __s.AnimRes;
			__r.AnimResCount = __s.AnimResCount;
			__r.IsAlphaCanEff = __s.IsAlphaCanEff;
			__r.Light = __s.Light;
			__r.MinCount = __s.MinCount;
			__r.MaxCount = __s.MaxCount;
			__r.GetNum = __s.GetNum;
			__r.CollectValueAdd = __s.CollectValueAdd;
			__r.ExReward = __s.ExReward;
			// The nested config is not assigned by reference. It goes through the formatter's
			// Clone with null as target and autoNew passed on, so the target's existing
			// ActionRewards object is not passed in to be reused.
			__r.ActionRewards = (MaterialRewardPoolConfig)(CoreModelFormatter.MaterialRewardPoolConfigTypeInfo.Clone(__s.ActionRewards, null, autoNew));
			__r.RewardsLv0 = __s.RewardsLv0;
			__r.RewardsLv1 = __s.RewardsLv1;
			__r.RewardsLv2 = __s.RewardsLv2;
			__r.RewardsLv3 = __s.RewardsLv3;
			return __r;
		}
		/// <summary>
		/// Two nulls are equal and one null is not. Otherwise the first differing field returns
		/// false: strings compare by value through the string != operator, GetNum by exact float
		/// comparison, and ActionRewards through the formatter.
		/// </summary>
		public static bool ObjectEqualsMaterialInfo(object obj1, object obj2)
		{
			MaterialInfo __s = (MaterialInfo)obj1;
			MaterialInfo __r = (MaterialInfo)obj2;
			if (__s == null && __r == null) return true;
			if (__s == null || __r == null) return false;
			if (__s.Name != __r.Name) return false;
			if (__s.Type != __r.Type) return false;
			if (__s.Quality != __r.Quality) return false;
			if (__s.GrowthTimeSpanS != __r.GrowthTimeSpanS) return false;
			if (__s.Desc != __r.Desc) return false;
			if (__s.GrowthResourcePath != __r.GrowthResourcePath) return false;
			if (__s.ResourcePath != __r.ResourcePath) return false;
			if (__s.AnimRes != __r.AnimRes) return false;
			if (__s.AnimResCount != __r.AnimResCount) return false;
			if (__s.IsAlphaCanEff != __r.IsAlphaCanEff) return false;
			if (__s.Light != __r.Light) return false;
			if (__s.MinCount != __r.MinCount) return false;
			if (__s.MaxCount != __r.MaxCount) return false;
			if (__s.GetNum != __r.GetNum) return false;
			if (__s.CollectValueAdd != __r.CollectValueAdd) return false;
			if (__s.ExReward != __r.ExReward) return false;
			if (!CoreModelFormatter.MaterialRewardPoolConfigTypeInfo.ObjectEquals(__s.ActionRewards, __r.ActionRewards)) return false;
			if (__s.RewardsLv0 != __r.RewardsLv0) return false;
			if (__s.RewardsLv1 != __r.RewardsLv1) return false;
			if (__s.RewardsLv2 != __r.RewardsLv2) return false;
			if (__s.RewardsLv3 != __r.RewardsLv3) return false;
			return true;
		}
		/// <summary>
		/// Sends each field's name and current value to ex.Exchange and stores what comes back, so
		/// the IExchange can read or replace any field. Each cast requires the returned object to
		/// fit the field's type, or it throws. A null obj returns before any call.
		/// </summary>
		public static void ExchangeMaterialInfo(object obj, IExchange ex)
		{
			MaterialInfo __section = (MaterialInfo)obj;
			if (__section == null) return;
			__section.Name = (string)(ex.Exchange("Name", __section.Name));
			__section.Type = (MaterialType)(ex.Exchange("Type", __section.Type));
			__section.Quality = (int)(ex.Exchange("Quality", __section.Quality));
			__section.GrowthTimeSpanS = (int)(ex.Exchange("GrowthTimeSpanS", __section.GrowthTimeSpanS));
			__section.Desc = (string)(ex.Exchange("Desc", __section.Desc));
			__section.GrowthResourcePath = (string)(ex.Exchange("GrowthResourcePath", __section.GrowthResourcePath));
			__section.ResourcePath = (string)(ex.Exchange("ResourcePath", __section.ResourcePath));
			__section.AnimRes = (string)(ex.Exchange("AnimRes", __section.AnimRes));
			__section.AnimResCount = (int)(ex.Exchange("AnimResCount", __section.AnimResCount));
			__section.IsAlphaCanEff = (bool)(ex.Exchange("IsAlphaCanEff", __section.IsAlphaCanEff));
			__section.Light = (string)(ex.Exchange("Light", __section.Light));
			__section.MinCount = (int)(ex.Exchange("MinCount", __section.MinCount));
			__section.MaxCount = (int)(ex.Exchange("MaxCount", __section.MaxCount));
			__section.GetNum = (float)(ex.Exchange("GetNum", __section.GetNum));
			__section.CollectValueAdd = (int)(ex.Exchange("CollectValueAdd", __section.CollectValueAdd));
			__section.ExReward = (string)(ex.Exchange("ExReward", __section.ExReward));
			// Unlike the other routines, this hands the nested config object itself to the
			// exchange instead of going through the formatter.
			__section.ActionRewards = (MaterialRewardPoolConfig)(ex.Exchange("ActionRewards", __section.ActionRewards));
			__section.RewardsLv0 = (string)(ex.Exchange("RewardsLv0", __section.RewardsLv0));
			__section.RewardsLv1 = (string)(ex.Exchange("RewardsLv1", __section.RewardsLv1));
			__section.RewardsLv2 = (string)(ex.Exchange("RewardsLv2", __section.RewardsLv2));
			__section.RewardsLv3 = (string)(ex.Exchange("RewardsLv3", __section.RewardsLv3));
		}
	}
}
