/*
 * Holds one item definition read from data, with the editor attributes on each public field
 * grouping it under a category string. Static Read and Write functions move the fields to and from
 * named nodes, and both use the same names in the same order. Clone, ObjectEquals and Exchange
 * copy, compare or hand over those same fields. Nested element-value and sell-price objects are
 * left to the InventoryModelFormatter entries. At run time, the effect keys in EffExInfos are
 * turned into EffectInfo objects through DataStorage on first use and cached in a private list,
 * which the typed lookup then searches.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Melvitor;
using ZalreRen.Models.ViewModels;
using ZalreRen.Models.CoreModels;
using Melvitor.Rex;
using ZalreRen.Models.RefineEffectModel;
namespace ZalreRen.Models.InventoryModels
{
	/// <summary>
	/// The static functions take object parameters and cast them to InventoryItemInfo, so passing
	/// any other type throws InvalidCastException.
	/// </summary>
	public class InventoryItemInfo
	{
		private List<ZalreRen.Models.InventoryModels.ItemType> types;

		[ZalreRen.Models.CategoryAttribute("01基础")]
		[Description("ID")]
		[FullModelMemberAttribute("ID", true, false, "")]
		public string Id;

		[ZalreRen.Models.CategoryAttribute("01基础")]
		[Description("名称")]
		[FullModelMemberAttribute("名称", true, false, "")]
		public string Name;

		[ZalreRen.Models.CategoryAttribute("01基础")]
		[Description("扩展数据标识")]
		[FullModelMemberAttribute("扩展数据标识", false, false, "")]
		public string ExId;

		[ZalreRen.Models.CategoryAttribute("01基础")]
		[Description("品阶")]
		[FullModelMemberAttribute("品阶", true, false, "")]
		public int QualityLv;

		[ZalreRen.Models.CategoryAttribute("01基础")]
		[Description("品级")]
		[FullModelMemberAttribute("品级", true, false, "")]
		public int QualityValue;


		[ZalreRen.Models.CategoryAttribute("01基础")]
		[Description("非量化属性境界")]
		[FullModelMemberAttribute("境界", true, false, "")]
		public int RealmLv;

		[ZalreRen.Models.CategoryAttribute("01基础")]
		[Description("描述")]
		[FullModelMemberAttribute("描述", true, true, "")]
		public string Desc;

		/// <summary>
		/// Starts as an empty list rather than null, and it must stay non-null: Clone calls Clear
		/// on it and ObjectEquals reads Count on it with no null check.
		/// </summary>
		[ZalreRen.Models.CategoryAttribute("01基础")]
		[Description("分类")]
		[FullModelMemberAttribute("分类", true, false, "")]
		public List<ZalreRen.Models.InventoryModels.ItemType> Type = new List<ZalreRen.Models.InventoryModels.ItemType>();

		/// <summary>
		/// Like Type, this list starts empty, and Clone and ObjectEquals use it without a null
		/// check.
		/// </summary>
		[ZalreRen.Models.CategoryAttribute("01基础")]
		[Description("标签")]
		[FullModelMemberAttribute("标签", true, false, "")]
		public List<ZalreRen.Models.InventoryModels.ItemTag> Tag = new List<ZalreRen.Models.InventoryModels.ItemTag>();

		[ZalreRen.Models.CategoryAttribute("01基础")]
		[Description("资源路径")]
		[FullModelMemberAttribute("资源路径", false, false, "")]
		public string ResourcePath;

		[ZalreRen.Models.CategoryAttribute("01基础")]
		[Description("品质")]
		[FullModelMemberAttribute("品质", false, false, "")]
		public ZalreRen.Models.InventoryModels.QualityType Quality;

		[ZalreRen.Models.CategoryAttribute("01基础")]
		[Description("可使用")]
		[FullModelMemberAttribute("可使用", false, false, "")]
		public bool Usable;

		[ZalreRen.Models.CategoryAttribute("01基础")]
		[Description("格子占用宽度")]
		[FullModelMemberAttribute("格子占用宽度", false, false, "")]
		public int SlotW;

		[ZalreRen.Models.CategoryAttribute("01基础")]
		[Description("格子占用高度")]
		[FullModelMemberAttribute("格子占用高度", false, false, "")]
		public int SlotH;


		/// <summary>
		/// Null by default. Write, Clone and ObjectEquals pass it to the AllElementValue formatter,
		/// so how a null value is handled is up to that formatter.
		/// </summary>
		[ZalreRen.Models.CategoryAttribute("01基础")]
		[Description("价值")]
		[FullModelMemberAttribute("价值", true, false, "")]
		public ZalreRen.Models.InventoryModels.AllElementValue ElementValue =  null;

		[ZalreRen.Models.CategoryAttribute("01基础")]
		[Description("是否在角色第一页展示")]
		[FullModelMemberAttribute("在角色第一页展示", false, false, "")]
		public bool Display;

		[ZalreRen.Models.CategoryAttribute("01基础")]
		[Description("需要额外不显示tip")]
		[FullModelMemberAttribute("需要额外不显示tip", false, false, "")]
		public bool IsUnShowTip;

		[ZalreRen.Models.CategoryAttribute("01基础")]
		[Description("特殊物品描述")]
		[FullModelMemberAttribute("特殊物品描述", false, false, "")]
		public string SpecTipDesc;

		[ZalreRen.Models.CategoryAttribute("01基础")]
		[Description("可以堆叠的数量")]
		[FullModelMemberAttribute("最大堆叠数量", false, false, "")]
		public int MaxStack;

		[ZalreRen.Models.CategoryAttribute("01基础")]
		[Description("是否堆叠")]
		[FullModelMemberAttribute("是否堆叠", false, false, "")]
		public bool Pileup;


		/// <summary>
		/// Null by default and typed as a PlayerInventoryItem. It is read, written, cloned and
		/// compared as a whole through the PlayerInventoryItem formatter, not field by field here.
		/// </summary>
		[ZalreRen.Models.CategoryAttribute("02数值")]
		[Description("单价")]
		[FullModelMemberAttribute("单价", true, false, "")]
		public ZalreRen.Models.InventoryModels.PlayerInventoryItem UnitSellPrice =  null;

		/// <summary>
		/// A DataStorage key rather than a dialog object; GetGetDialogObject resolves it.
		/// </summary>
		[ZalreRen.Models.CategoryAttribute("03特效")]
		[Description("获得弹窗")]
		[FullModelMemberAttribute("获得弹窗", true, true, "")]
		public string GetDialog;

		/// <summary>
		/// A DataStorage key, resolved by GetUseDialogObject.
		/// </summary>
		[ZalreRen.Models.CategoryAttribute("03特效")]
		[Description("使用弹窗")]
		[FullModelMemberAttribute("使用弹窗", true, true, "")]
		public string UseDialog;

		/// <summary>
		/// Keys that GetBaseExInfos resolves into EffectInfo objects. A key that resolves to null
		/// is dropped from the cached list but stays in this list, so it is still written, cloned
		/// and compared.
		/// </summary>
		[ZalreRen.Models.CategoryAttribute("03特效")]
		[Description("额外效果")]
		[FullModelMemberAttribute("额外效果", true, true, "")]
		public List<string> EffExInfos = new List<string>();

		/// <summary>
		/// A DataStorage key, resolved by GetRewardObject.
		/// </summary>
		[ZalreRen.Models.CategoryAttribute("04使用特效")]
		[Description("奖励")]
		[FullModelMemberAttribute("奖励", true, true, "")]
		public string Reward;

		/// <summary>
		/// Stays null until GetBaseExInfos first runs. Read, Write, Clone, ObjectEquals and
		/// Exchange never touch it, so once built it keeps the effects for the keys that were
		/// present at that moment.
		/// </summary>
		private List<ZalreRen.Models.RefineEffectModel.EffectInfo> _exInfoList = null;

		/// <summary>
		/// Uses List.Contains with enum equality, so it is true if the type appears at least once;
		/// duplicates make no difference.
		/// </summary>
		public bool HasType(ItemType type)
		{
			return Type.Contains(type);
		}

		/// <summary>
		/// Returns the live list, not a copy, so a caller that edits it changes what HasType,
		/// Write, Clone and ObjectEquals see.
		/// </summary>
		public List<ItemType> GetItemTypeList()
		{
			return Type;
		}

		private bool IsValidType(ItemType Type)
		{
			return Type != ItemType.None && Type != ItemType.end;
		}

		/// <summary>
		/// The first call walks EffExInfos in order, looks up each key with DataStorage.GetObject
		/// as an EffectInfo, and keeps only the non-null results. Later calls return the same list
		/// instance without looking anything up again. For example, keys "a", "b", "c" where "b"
		/// resolves to null give a two-entry list holding the effects for "a" and "c". Because the
		/// cached instance is returned, changes a caller makes to it persist for every later call.
		/// </summary>
		public List<ZalreRen.Models.RefineEffectModel.EffectInfo> GetBaseExInfos()
		{
			if (_exInfoList == null)
			{
				_exInfoList = new List<ZalreRen.Models.RefineEffectModel.EffectInfo>();
				foreach (string exstr in EffExInfos)
				{
					ZalreRen.Models.RefineEffectModel.EffectInfo exInfo = DataStorage.GetObject<ZalreRen.Models.RefineEffectModel.EffectInfo>(exstr);
					if (exInfo != null)
					{
                        _exInfoList.Add(exInfo);
					}
				}
			}
            return _exInfoList;
		}

		/// <summary>
		/// Builds the cache if needed, then scans it in order and returns the ExInfo of the first
		/// effect whose ExInfo is a T or derives from T. The as-cast skips any entry that does not
		/// match. When two effects both carry a T, only the first is ever returned. It returns null
		/// when no entry matches, including when EffExInfos is empty.
		/// </summary>
		public T GetExInfo<T>() where T : RefineEffectModel.EffectExInfo
		{
			List<EffectInfo> exInfoList = GetBaseExInfos();
			foreach (var exInfo in exInfoList)
			{
				var Info = exInfo.ExInfo as T;
				if (Info != null)
				{
					return Info;
				}
			}

			return null;
		}

		/// <summary>
		/// The as-cast gives null, rather than throwing, when the stored object is not a
		/// DialogBase.
		/// </summary>
		public DialogBase GetGetDialogObject()
		{
				return DataStorage.GetObject(GetDialog,typeof(DialogBase)) as DialogBase;
		}

		/// <summary>
		/// Works the same way as GetGetDialogObject, but uses the UseDialog key.
		/// </summary>
		public DialogBase GetUseDialogObject()
		{
				return DataStorage.GetObject(UseDialog,typeof(DialogBase)) as DialogBase;
		}

		[ZalreRen.Models.CategoryAttribute("04使用特效")]
		[Description("用于额外扩展的数据")]
		[FullModelMemberAttribute("扩展数据", false, false, "")]
		public int AnimaWineTimeS;

		[ZalreRen.Models.CategoryAttribute("04使用特效")]
		[Description("用于额外扩展的数据")]
		[FullModelMemberAttribute("扩展数据", false, false, "")]
		public int AnimaWineRatio;

		[ZalreRen.Models.CategoryAttribute("04使用特效")]
		[Description("用于额外扩展的数据")]
		[FullModelMemberAttribute("扩展数据", false, false, "")]
		public int LimtTimeS;

		[ZalreRen.Models.CategoryAttribute("04使用特效")]
		[Description("用于额外扩展的数据")]
		[FullModelMemberAttribute("扩展数据", false, false, "")]
		public int GutLimit;

		/// <summary>
		/// Resolves the Reward key. The as-cast gives null when the stored object is not a
		/// RewardStrategyInfo.
		/// </summary>
		public CoreModels.RewardStrategyInfo GetRewardObject()
		{
			return DataStorage.GetObject(Reward,typeof(CoreModels.RewardStrategyInfo)) as CoreModels.RewardStrategyInfo;
		}

		[ZalreRen.Models.CategoryAttribute("04使用特效")]
		[Description("用于额外扩展的数据")]
		[FullModelMemberAttribute("扩展数据", false, false, "")]
		public bool Nothorw;

		[ZalreRen.Models.CategoryAttribute("04使用特效")]
		[Description("用于额外扩展的数据")]
		[FullModelMemberAttribute("扩展数据", false, false, "")]
		public bool IsTaskItem;

		[ZalreRen.Models.CategoryAttribute("04使用特效")]
		[Description("")]
		[FullModelMemberAttribute("", false, false, "")]
		public int DonateCardinalNum;

		[ZalreRen.Models.CategoryAttribute("04使用特效")]
		[Description("用于额外扩展的数据")]
		[FullModelMemberAttribute("扩展数据", false, false, "")]
		public bool NotCost;

		/// <summary>
		/// Builds a new object and fills each scalar field from the node of the same name. Enums
		/// are read through ReadEnum with their target type, and the two nested objects are read
		/// through their formatters. The cache field is left null, so effects are resolved afresh
		/// on first use.
		/// </summary>
		public static object ReadInventoryItemInfo(IDataReader reader)
		{
			InventoryItemInfo obj = new InventoryItemInfo();

			obj.Id = ObjectType.ReadString(reader.Node( "Id"));
			obj.Name = ObjectType.ReadString(reader.Node( "Name"));
			obj.ExId = ObjectType.ReadString(reader.Node( "ExId"));
			obj.QualityLv = ObjectType.ReadInt32(reader.Node( "QualityLv"));
			obj.QualityValue = ObjectType.ReadInt32(reader.Node( "QualityValue"));
			obj.RealmLv = ObjectType.ReadInt32(reader.Node( "RealmLv"));
			obj.Desc = ObjectType.ReadString(reader.Node( "Desc"));
			// The field initializers have already created the lists, so each node is appended in
			// document order to an empty list.
			foreach (var node0 in reader.Nodes("Type"))
			{
				obj.Type.Add((ZalreRen.Models.InventoryModels.ItemType)ObjectType.ReadEnum(node0, typeof(ZalreRen.Models.InventoryModels.ItemType)));
			}
			foreach (var node0 in reader.Nodes("Tag"))
			{
				obj.Tag.Add((ZalreRen.Models.InventoryModels.ItemTag)ObjectType.ReadEnum(node0, typeof(ZalreRen.Models.InventoryModels.ItemTag)));
			}
			obj.ResourcePath = ObjectType.ReadString(reader.Node( "ResourcePath"));
			obj.Quality = (ZalreRen.Models.InventoryModels.QualityType)ObjectType.ReadEnum(reader.Node( "Quality"), typeof(ZalreRen.Models.InventoryModels.QualityType));
			obj.Usable = ObjectType.ReadBoolean(reader.Node( "Usable"));
			obj.SlotW = ObjectType.ReadInt32(reader.Node( "SlotW"));
			obj.SlotH = ObjectType.ReadInt32(reader.Node( "SlotH"));
			obj.ElementValue = (ZalreRen.Models.InventoryModels.AllElementValue)InventoryModelFormatter.AllElementValueTypeInfo.Read(reader.Node( "ElementValue"));
			obj.Display = ObjectType.ReadBoolean(reader.Node( "Display"));
			obj.IsUnShowTip = ObjectType.ReadBoolean(reader.Node( "IsUnShowTip"));
			obj.SpecTipDesc = ObjectType.ReadString(reader.Node( "SpecTipDesc"));
			obj.MaxStack = ObjectType.ReadInt32(reader.Node( "MaxStack"));
			obj.Pileup = ObjectType.ReadBoolean(reader.Node( "Pileup"));
			obj.UnitSellPrice = (ZalreRen.Models.InventoryModels.PlayerInventoryItem)InventoryModelFormatter.PlayerInventoryItemTypeInfo.Read(reader.Node( "UnitSellPrice"));
			obj.GetDialog = ObjectType.ReadString(reader.Node( "GetDialog"));
			obj.UseDialog = ObjectType.ReadString(reader.Node( "UseDialog"));
			foreach (var node0 in reader.Nodes("EffExInfos"))
			{
				obj.EffExInfos.Add(ObjectType.ReadString(node0));
			}
			obj.Reward = ObjectType.ReadString(reader.Node( "Reward"));
			obj.AnimaWineTimeS = ObjectType.ReadInt32(reader.Node( "AnimaWineTimeS"));
			obj.AnimaWineRatio = ObjectType.ReadInt32(reader.Node( "AnimaWineRatio"));
			obj.LimtTimeS = ObjectType.ReadInt32(reader.Node( "LimtTimeS"));
			obj.GutLimit = ObjectType.ReadInt32(reader.Node( "GutLimit"));
			obj.Nothorw = ObjectType.ReadBoolean(reader.Node( "Nothorw"));
			obj.IsTaskItem = ObjectType.ReadBoolean(reader.Node( "IsTaskItem"));
			obj.DonateCardinalNum = ObjectType.ReadInt32(reader.Node( "DonateCardinalNum"));
			obj.NotCost = ObjectType.ReadBoolean(reader.Node( "NotCost"));
			return obj;
		}

		/// <summary>
		/// A null value writes nothing at all. The node names match those in ReadInventoryItemInfo,
		/// so a written item reads back with the same field values.
		/// </summary>
		public static void WriteInventoryItemInfo(IDataWriter writer, object value)
		{
			InventoryItemInfo obj = (InventoryItemInfo)value;
			if(obj == null)
				return;

			ObjectType.WriteString(writer.Node( "Id"), obj.Id);
			ObjectType.WriteString(writer.Node( "Name"), obj.Name);
			ObjectType.WriteString(writer.Node( "ExId"), obj.ExId);
			ObjectType.WriteInt32(writer.Node( "QualityLv"), obj.QualityLv);
			ObjectType.WriteInt32(writer.Node( "QualityValue"), obj.QualityValue);
			ObjectType.WriteInt32(writer.Node( "RealmLv"), obj.RealmLv);
			ObjectType.WriteString(writer.Node( "Desc"), obj.Desc);
			// A null list is written as an empty array. Reading it back therefore gives an empty
			// list, not null.
			if(obj.Type != null)
			{
				// The count given to Nodes equals the number of Item calls made in the loop below,
				// and Finish is called after the last one.
				var array0 = writer.Nodes("Type", obj.Type.Count);
				foreach (var item0 in obj.Type)
				{
					ObjectType.WriteEnum(array0.Item(), item0);
				}
				array0.Finish();
			}
			else
			{
				writer.Nodes("Type", 0).Finish();
			}
			if(obj.Tag != null)
			{
				var array0 = writer.Nodes("Tag", obj.Tag.Count);
				foreach (var item0 in obj.Tag)
				{
					ObjectType.WriteEnum(array0.Item(), item0);
				}
				array0.Finish();
			}
			else
			{
				writer.Nodes("Tag", 0).Finish();
			}
			ObjectType.WriteString(writer.Node( "ResourcePath"), obj.ResourcePath);
			ObjectType.WriteEnum(writer.Node( "Quality"), obj.Quality);
			ObjectType.WriteBoolean(writer.Node( "Usable"), obj.Usable);
			ObjectType.WriteInt32(writer.Node( "SlotW"), obj.SlotW);
			ObjectType.WriteInt32(writer.Node( "SlotH"), obj.SlotH);
			InventoryModelFormatter.AllElementValueTypeInfo.Write(writer.Node( "ElementValue"), obj.ElementValue);
			ObjectType.WriteBoolean(writer.Node( "Display"), obj.Display);
			ObjectType.WriteBoolean(writer.Node( "IsUnShowTip"), obj.IsUnShowTip);
			ObjectType.WriteString(writer.Node( "SpecTipDesc"), obj.SpecTipDesc);
			ObjectType.WriteInt32(writer.Node( "MaxStack"), obj.MaxStack);
			ObjectType.WriteBoolean(writer.Node( "Pileup"), obj.Pileup);
			InventoryModelFormatter.PlayerInventoryItemTypeInfo.Write(writer.Node( "UnitSellPrice"), obj.UnitSellPrice);
			ObjectType.WriteString(writer.Node( "GetDialog"), obj.GetDialog);
			ObjectType.WriteString(writer.Node( "UseDialog"), obj.UseDialog);
			if(obj.EffExInfos != null)
			{
				var array0 = writer.Nodes("EffExInfos", obj.EffExInfos.Count);
				foreach (var item0 in obj.EffExInfos)
				{
					ObjectType.WriteString(array0.Item(), item0);
				}
				array0.Finish();
			}
			else
			{
				writer.Nodes("EffExInfos", 0).Finish();
			}
			ObjectType.WriteString(writer.Node( "Reward"), obj.Reward);
			ObjectType.WriteInt32(writer.Node( "AnimaWineTimeS"), obj.AnimaWineTimeS);
			ObjectType.WriteInt32(writer.Node( "AnimaWineRatio"), obj.AnimaWineRatio);
			ObjectType.WriteInt32(writer.Node( "LimtTimeS"), obj.LimtTimeS);
			ObjectType.WriteInt32(writer.Node( "GutLimit"), obj.GutLimit);
			ObjectType.WriteBoolean(writer.Node( "Nothorw"), obj.Nothorw);
			ObjectType.WriteBoolean(writer.Node( "IsTaskItem"), obj.IsTaskItem);
			ObjectType.WriteInt32(writer.Node( "DonateCardinalNum"), obj.DonateCardinalNum);
			ObjectType.WriteBoolean(writer.Node( "NotCost"), obj.NotCost);
		}

		/// <summary>
		/// When source is null, it returns a new empty item if autoNew is set and null otherwise.
		/// When source is not null, it fills target if one is given, reusing and overwriting it, or
		/// else a new instance. Strings, ints, bools and enums are assigned directly.
		/// </summary>
		public static object CloneInventoryItemInfo(object source, object target, bool autoNew)
		{
			if(source == null)
			{
				if(autoNew)
					return new InventoryItemInfo();
				else
					return null;
			}

			InventoryItemInfo src = (InventoryItemInfo)source;
			InventoryItemInfo dest = target != null ? (InventoryItemInfo)target : new InventoryItemInfo();

			dest.Id = src.Id;
			dest.Name = src.Name;
			dest.ExId = src.ExId;
			dest.QualityLv = src.QualityLv;
			dest.QualityValue = src.QualityValue;
			dest.RealmLv = src.RealmLv;
			dest.Desc = src.Desc;
			// Clearing first means a reused target keeps none of its old entries. Copying element
			// by element gives dest its own list, separate from src, so later edits to one do not
			// show in the other.
			dest.Type.Clear();
			foreach (var srcItem0 in src.Type)
			{
				dest.Type.Add(srcItem0);
			}
			dest.Tag.Clear();
			foreach (var srcItem0 in src.Tag)
			{
				dest.Tag.Add(srcItem0);
			}
			dest.ResourcePath = src.ResourcePath;
			dest.Quality = src.Quality;
			dest.Usable = src.Usable;
			dest.SlotW = src.SlotW;
			dest.SlotH = src.SlotH;
			// The target passed is null, so dest gets a new copy from the formatter rather than
			// reusing its existing ElementValue. autoNew is passed through, so the formatter
			// decides what a null value becomes.
			dest.ElementValue = (ZalreRen.Models.InventoryModels.AllElementValue)InventoryModelFormatter.AllElementValueTypeInfo.Clone( src.ElementValue, null, autoNew);
			dest.Display = src.Display;
			dest.IsUnShowTip = src.IsUnShowTip;
			dest.SpecTipDesc = src.SpecTipDesc;
			dest.MaxStack = src.MaxStack;
			dest.Pileup = src.Pileup;
			// Cloned the same way as ElementValue, through the PlayerInventoryItem formatter with
			// a null target.
			dest.UnitSellPrice = (ZalreRen.Models.InventoryModels.PlayerInventoryItem)InventoryModelFormatter.PlayerInventoryItemTypeInfo.Clone( src.UnitSellPrice, null, autoNew);
			dest.GetDialog = src.GetDialog;
			dest.UseDialog = src.UseDialog;
			dest.EffExInfos.Clear();
			foreach (var srcItem0 in src.EffExInfos)
			{
				dest.EffExInfos.Add(srcItem0);
			}
			dest.Reward = src.Reward;
			dest.AnimaWineTimeS = src.AnimaWineTimeS;
			dest.AnimaWineRatio = src.AnimaWineRatio;
			dest.LimtTimeS = src.LimtTimeS;
			dest.GutLimit = src.GutLimit;
			dest.Nothorw = src.Nothorw;
			dest.IsTaskItem = src.IsTaskItem;
			dest.DonateCardinalNum = src.DonateCardinalNum;
			dest.NotCost = src.NotCost;

			return dest;
		}

		/// <summary>
		/// Two nulls are equal, and one null is not. Otherwise it compares field by field and
		/// returns false at the first difference. Strings use ==, which compares values, not
		/// references. Lists must match in count and at each position, so Type [A, B] and [B, A]
		/// are unequal. The two nested objects are compared by their formatters, and the effect
		/// cache is not compared.
		/// </summary>
		public static bool ObjectEqualsInventoryItemInfo(object obj1, object obj2)
		{
			InventoryItemInfo src = (InventoryItemInfo)obj1;
			InventoryItemInfo dest = (InventoryItemInfo)obj2;
			if(src == null && dest == null)
				return true;
			else if(src == null || dest == null)
				return false;
			if(src.Id != dest.Id) return false;
			if(src.Name != dest.Name) return false;
			if(src.ExId != dest.ExId) return false;
			if(src.QualityLv != dest.QualityLv) return false;
			if(src.QualityValue != dest.QualityValue) return false;
			if(src.RealmLv != dest.RealmLv) return false;
			if(src.Desc != dest.Desc) return false;
			if(src.Type.Count != dest.Type.Count) return false;
			for (int srcItem0 = 0; srcItem0 < src.Type.Count; srcItem0++)
			{
				if(src.Type[srcItem0] != dest.Type[srcItem0]) return false;
			}
			if(src.Tag.Count != dest.Tag.Count) return false;
			for (int srcItem0 = 0; srcItem0 < src.Tag.Count; srcItem0++)
			{
				if(src.Tag[srcItem0] != dest.Tag[srcItem0]) return false;
			}
			if(src.ResourcePath != dest.ResourcePath) return false;
			if(src.Quality != dest.Quality) return false;
			if(src.Usable != dest.Usable) return false;
			if(src.SlotW != dest.SlotW) return false;
			if(src.SlotH != dest.SlotH) return false;
			if(!InventoryModelFormatter.AllElementValueTypeInfo.ObjectEquals( src.ElementValue, dest.ElementValue)) return false;
			if(src.Display != dest.Display) return false;
			if(src.IsUnShowTip != dest.IsUnShowTip) return false;
			if(src.SpecTipDesc != dest.SpecTipDesc) return false;
			if(src.MaxStack != dest.MaxStack) return false;
			if(src.Pileup != dest.Pileup) return false;
			if(!InventoryModelFormatter.PlayerInventoryItemTypeInfo.ObjectEquals( src.UnitSellPrice, dest.UnitSellPrice)) return false;
			if(src.GetDialog != dest.GetDialog) return false;
			if(src.UseDialog != dest.UseDialog) return false;
			if(src.EffExInfos.Count != dest.EffExInfos.Count) return false;
			for (int srcItem0 = 0; srcItem0 < src.EffExInfos.Count; srcItem0++)
			{
				if(src.EffExInfos[srcItem0] != dest.EffExInfos[srcItem0]) return false;
			}
			if(src.Reward != dest.Reward) return false;
			if(src.AnimaWineTimeS != dest.AnimaWineTimeS) return false;
			if(src.AnimaWineRatio != dest.AnimaWineRatio) return false;
			if(src.LimtTimeS != dest.LimtTimeS) return false;
			if(src.GutLimit != dest.GutLimit) return false;
			if(src.Nothorw != dest.Nothorw) return false;
			if(src.IsTaskItem != dest.IsTaskItem) return false;
			if(src.DonateCardinalNum != dest.DonateCardinalNum) return false;
			if(src.NotCost != dest.NotCost) return false;
			return true;
		}

		/// <summary>
		/// Passes each field name and its current value to the exchanger, then casts the result
		/// back into the field. The cast must match the field type exactly; a boxed long, for
		/// example, cannot be unboxed into an int field. List fields take whatever instance the
		/// exchanger returns, which may replace the list itself. A null object is skipped.
		/// </summary>
		public static void ExchangeInventoryItemInfo(object obj, Melvitor.IExchange ex)
		{
			InventoryItemInfo val = (InventoryItemInfo)obj;
			if(val == null)
				return;

			val.Id = (string)ex.Exchange("Id", val.Id);
			val.Name = (string)ex.Exchange("Name", val.Name);
			val.ExId = (string)ex.Exchange("ExId", val.ExId);
			val.QualityLv = (int)ex.Exchange("QualityLv", val.QualityLv);
			val.QualityValue = (int)ex.Exchange("QualityValue", val.QualityValue);
			val.RealmLv = (int)ex.Exchange("RealmLv", val.RealmLv);
			val.Desc = (string)ex.Exchange("Desc", val.Desc);
			val.Type = (List<ZalreRen.Models.InventoryModels.ItemType>)ex.Exchange("Type", val.Type);
			val.Tag = (List<ZalreRen.Models.InventoryModels.ItemTag>)ex.Exchange("Tag", val.Tag);
			val.ResourcePath = (string)ex.Exchange("ResourcePath", val.ResourcePath);
			val.Quality = (ZalreRen.Models.InventoryModels.QualityType)ex.Exchange("Quality", val.Quality);
			val.Usable = (bool)ex.Exchange("Usable", val.Usable);
			val.SlotW = (int)ex.Exchange("SlotW", val.SlotW);
			val.SlotH = (int)ex.Exchange("SlotH", val.SlotH);
			val.ElementValue = (ZalreRen.Models.InventoryModels.AllElementValue)ex.Exchange("ElementValue", val.ElementValue);
			val.Display = (bool)ex.Exchange("Display", val.Display);
			val.IsUnShowTip = (bool)ex.Exchange("IsUnShowTip", val.IsUnShowTip);
			val.SpecTipDesc = (string)ex.Exchange("SpecTipDesc", val.SpecTipDesc);
			val.MaxStack = (int)ex.Exchange("MaxStack", val.MaxStack);
			val.Pileup = (bool)ex.Exchange("Pileup", val.Pileup);
			val.UnitSellPrice = (ZalreRen.Models.InventoryModels.PlayerInventoryItem)ex.Exchange("UnitSellPrice", val.UnitSellPrice);
			val.GetDialog = (string)ex.Exchange("GetDialog", val.GetDialog);
			val.UseDialog = (string)ex.Exchange("UseDialog", val.UseDialog);
			val.EffExInfos = (List<string>)ex.Exchange("EffExInfos", val.EffExInfos);
			val.Reward = (string)ex.Exchange("Reward", val.Reward);
			val.AnimaWineTimeS = (int)ex.Exchange("AnimaWineTimeS", val.AnimaWineTimeS);
			val.AnimaWineRatio = (int)ex.Exchange("AnimaWineRatio", val.AnimaWineRatio);
			val.LimtTimeS = (int)ex.Exchange("LimtTimeS", val.LimtTimeS);
			val.GutLimit = (int)ex.Exchange("GutLimit", val.GutLimit);
			val.Nothorw = (bool)ex.Exchange("Nothorw", val.Nothorw);
			val.IsTaskItem = (bool)ex.Exchange("IsTaskItem", val.IsTaskItem);
			val.DonateCardinalNum = (int)ex.Exchange("DonateCardinalNum", val.DonateCardinalNum);
			val.NotCost = (bool)ex.Exchange("NotCost", val.NotCost);
		}
	}
}
