/*
 * Defines several data records, each with a set of static helpers that take and return plain
 * object so a generic serialization layer can call them without knowing the type. Read builds a
 * new instance and fills it from named nodes of an IDataReader. Write emits the same node names to
 * an IDataWriter, and writes a null list as a zero-length array. Clone copies a source into a
 * given or new target, ObjectEquals compares field by field in declaration order, and Exchange
 * routes each field through an IExchange and stores the value it returns. Nested records go
 * through formatter TypeInfo objects: CoreModelFormatter, AttributeModelFormatter and
 * InventoryModelFormatter.
 */
using EnumsNET;
using Melvitor;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// 交通信息
    /// </summary>
    public class TaxiingInfo
    {
        public int Append;
        /// <summary>
        /// TaxiingAreas, ZoneList and NoTaxiingAreas start as empty lists, and Read and Clone
        /// depend on that because they append to them without allocating.
        /// </summary>
        public List<MapModels.MapAreaType> TaxiingAreas = new List<MapModels.MapAreaType>();
        public string ModelIcon;
        public int AnimatorType;
        public List<string> ZoneList = new List<string>();
        public List<MapModels.MapAreaType> NoTaxiingAreas = new List<MapModels.MapAreaType>();

		/// <summary>
		/// Builds a new instance and fills each field from its named node. Each list gets one entry
		/// per child of its array node, so an empty array leaves the list empty rather than null.
		/// </summary>
		public static object ReadTaxiingInfo(IDataReader reader)
		{
			var result = new TaxiingInfo();
			result.Append = ObjectType.ReadInt32(reader.Node("Append"));
			
			foreach(var item in reader.Nodes("TaxiingAreas"))
			{
				// ObjectType.ReadEnum decodes each child against MapAreaType, and the cast unboxes
				// the result, which throws if the value returned is not that enum.
				result.TaxiingAreas.Add((MapModels.MapAreaType)ObjectType.ReadEnum(item, typeof(MapModels.MapAreaType)));
			}
			result.ModelIcon = ObjectType.ReadString(reader.Node("ModelIcon"));
			result.AnimatorType = ObjectType.ReadInt32(reader.Node("AnimatorType"));
			
			foreach(var item in reader.Nodes("ZoneList"))
			{
				// Each ZoneList child is read as a plain string, in the order the reader yields
				// the children.
				result.ZoneList.Add(ObjectType.ReadString(item));
			}
			
			foreach(var item in reader.Nodes("NoTaxiingAreas"))
			{
				result.NoTaxiingAreas.Add((MapModels.MapAreaType)ObjectType.ReadEnum(item, typeof(MapModels.MapAreaType)));
			}
			
			return result;
		}
		/// <summary>
		/// Writes the same node names that ReadTaxiingInfo reads, so the two must change together;
		/// renaming a node on one side only would lose that field on a round trip.
		/// </summary>
		public static void WriteTaxiingInfo(IDataWriter writer, object value)
		{
			var obj = (TaxiingInfo)value;
			// A null value produces no nodes at all, not an empty record.
			if (obj == null)
			{
				return;
			}
			
			ObjectType.WriteInt32(writer.Node("Append"), obj.Append);
			if (obj.TaxiingAreas != null)
			{
				// The array node is opened with the item count up front, and Finish closes it
				// after the loop has written that many items.
				var arrayWriter = writer.Nodes("TaxiingAreas", obj.TaxiingAreas.Count);
				foreach(var item in obj.TaxiingAreas)
				{
					ObjectType.WriteEnum(arrayWriter.Item(), item);
				}
				arrayWriter.Finish();
			}
			else
			{
				// A null list is written as an empty array, so reading it back yields an empty
				// list; null and empty cannot be told apart after a round trip.
				writer.Nodes("TaxiingAreas", 0).Finish();
			}
			ObjectType.WriteString(writer.Node("ModelIcon"), obj.ModelIcon);
			ObjectType.WriteInt32(writer.Node("AnimatorType"), obj.AnimatorType);
			if (obj.ZoneList != null)
			{
				var arrayWriter = writer.Nodes("ZoneList", obj.ZoneList.Count);
				foreach(var item in obj.ZoneList)
				{
					ObjectType.WriteString(arrayWriter.Item(), item);
				}
				arrayWriter.Finish();
			}
			else
			{
				writer.Nodes("ZoneList", 0).Finish();
			}
			if (obj.NoTaxiingAreas != null)
			{
				var arrayWriter = writer.Nodes("NoTaxiingAreas", obj.NoTaxiingAreas.Count);
				foreach(var item in obj.NoTaxiingAreas)
				{
					ObjectType.WriteEnum(arrayWriter.Item(), item);
				}
				arrayWriter.Finish();
			}
			else
			{
				writer.Nodes("NoTaxiingAreas", 0).Finish();
			}
		}
		/// <summary>
		/// Copies source into target, allocating a target when none is given, and returns the
		/// filled object. When source is null the target is ignored, and the result is a fresh
		/// default instance if autoNew is set, otherwise null.
		/// </summary>
		public static object CloneTaxiingInfo(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				if (autoNew)
				{
					return new TaxiingInfo();
				}
				else
				{
					return null;
				}
			}
			
			var src = (TaxiingInfo)source;
			// A supplied target is filled in place, so the caller's object is changed and is also
			// the value returned.
			var tg = target == null ? new TaxiingInfo() : (TaxiingInfo)target;
			
			tg.Append = src.Append;
			// Clearing first makes the target's list an exact copy rather than an append when an
			// existing target is reused; the target keeps its own list object.
			tg.TaxiingAreas.Clear();
			// Enum values and strings are copied as they are into the target's own list, so the
			// copy shares no list object with the source.
			foreach(var item in src.TaxiingAreas)
			{
				tg.TaxiingAreas.Add(item);
			}
			tg.ModelIcon = src.ModelIcon;
			tg.AnimatorType = src.AnimatorType;
			tg.ZoneList.Clear();
			foreach(var item in src.ZoneList)
			{
				tg.ZoneList.Add(item);
			}
			tg.NoTaxiingAreas.Clear();
			foreach(var item in src.NoTaxiingAreas)
			{
				tg.NoTaxiingAreas.Add(item);
			}
			return tg;
		}
		/// <summary>
		/// Two nulls are equal and one null is not. Otherwise fields are compared in declaration
		/// order, and the first difference returns false.
		/// </summary>
		public static bool ObjectEqualsTaxiingInfo(object obj1, object obj2)
		{
			var v1 = (TaxiingInfo)obj1;
			var v2 = (TaxiingInfo)obj2;
			if (v1 == null && v2 == null)
			{
				return true;
			}
			else if (v1 == null || v2 == null)
			{
				return false;
			}
			
			if (v1.Append != v2.Append) return false;
			// Lists must match position by position, so order counts: [A, B] against [B, A] fails
			// at index 0 even though the contents are the same.
			if (v1.TaxiingAreas.Count != v2.TaxiingAreas.Count) return false;
			for (int i_TaxiingAreas = 0; i_TaxiingAreas < v1.TaxiingAreas.Count; i_TaxiingAreas++)
			{
				if (v1.TaxiingAreas[i_TaxiingAreas] != v2.TaxiingAreas[i_TaxiingAreas]) return false;
			}
			// String inequality in C# compares values ordinally, so a difference only in letter
			// case makes the records unequal.
			if (v1.ModelIcon != v2.ModelIcon) return false;
			if (v1.AnimatorType != v2.AnimatorType) return false;
			if (v1.ZoneList.Count != v2.ZoneList.Count) return false;
			for (int i_ZoneList = 0; i_ZoneList < v1.ZoneList.Count; i_ZoneList++)
			{
				if (v1.ZoneList[i_ZoneList] != v2.ZoneList[i_ZoneList]) return false;
			}
			if (v1.NoTaxiingAreas.Count != v2.NoTaxiingAreas.Count) return false;
			for (int i_NoTaxiingAreas = 0; i_NoTaxiingAreas < v1.NoTaxiingAreas.Count; i_NoTaxiingAreas++)
			{
				if (v1.NoTaxiingAreas[i_NoTaxiingAreas] != v2.NoTaxiingAreas[i_NoTaxiingAreas]) return false;
			}
			
			return true;
		}
		/// <summary>
		/// Passes each field through the exchanger under its node name and stores what comes back,
		/// so a list field ends up holding the object the exchanger returns, not necessarily the
		/// original list.
		/// </summary>
		public static void ExchangeTaxiingInfo(object obj, Melvitor.IExchange ex)
		{
			var item = (TaxiingInfo)obj;
			if (item == null)
			{
				return;
			}
			// The (Int32) cast unboxes, so the exchanger must hand back a boxed int for this name;
			// any other type throws InvalidCastException.
			item.Append = (Int32)ex.Exchange("Append", item.Append);
			item.TaxiingAreas = (List<MapModels.MapAreaType>)ex.Exchange("TaxiingAreas", item.TaxiingAreas);
			item.ModelIcon = (String)ex.Exchange("ModelIcon", item.ModelIcon);
			item.AnimatorType = (Int32)ex.Exchange("AnimatorType", item.AnimatorType);
			item.ZoneList = (List<String>)ex.Exchange("ZoneList", item.ZoneList);
			item.NoTaxiingAreas = (List<MapModels.MapAreaType>)ex.Exchange("NoTaxiingAreas", item.NoTaxiingAreas);
		}
		
    }
    /// <summary>
    /// 临时性加载属性
    /// </summary>
    public class TempAttr
    {
        /// <summary>
        /// 终止时间
        /// </summary>
        public int EndTime;
        /// <summary>
        /// 物品Id或者技能Id
        /// </summary>
        public string ItemId;
        /// <summary>
        /// 属性列表
        /// </summary>
        public List<ZalreRen.Models.AttributeModel.AttrItem> AttrItem = new List<ZalreRen.Models.AttributeModel.AttrItem>();
        /// <summary>
        /// 构造函数
        /// </summary>
        public TempAttr()
        {
            if (AttrItem == null)
            {
                AttrItem = new List<ZalreRen.Models.AttributeModel.AttrItem>();
            }
            // The current local clock time minus midnight 1 January 1970 gives EndTime in seconds,
            // and the int cast drops the fraction. A parameterless instance therefore ends at the
            // moment it was created.
            TimeSpan ts = DateTime.Now - new DateTime(1970, 1, 1, 0, 0, 0, 0);
            this.EndTime = (int)ts.TotalSeconds;
        }
        
        /// <summary>
        /// Copies the given attributes into its own list and sets EndTime Second seconds past now.
        /// For example, an instance created 1,000,000 seconds after 1970 with Second = 300 gets
        /// EndTime 1,000,300. A null list makes AddRange throw ArgumentNullException.
        /// </summary>
        public TempAttr(List<ZalreRen.Models.AttributeModel.AttrItem> list, int Second)
        {
            if (AttrItem == null)
            {
                AttrItem = new List<ZalreRen.Models.AttributeModel.AttrItem>();
            }
            // AddRange copies the entries but not the list, so later changes to the caller's list
            // do not affect this one; the AttrItem objects themselves are shared.
            AttrItem.AddRange(list);
            TimeSpan ts = DateTime.Now - new DateTime(1970, 1, 1, 0, 0, 0, 0);
            this.EndTime = (int)ts.TotalSeconds + Second;
        }
        /// <summary>
        /// 为时效buff添加属性
        /// </summary>
        /// <param name="type"></param>
        /// <param name="Value"></param>
        public void AddAttr(ZalreRen.Models.AttributeModel.AttrTypes type, int Value)
        {
            // Each call appends a new entry even if one of the same type already exists, so adding
            // the same type twice leaves two entries rather than a sum.
            ZalreRen.Models.AttributeModel.AttrItem attritem = new ZalreRen.Models.AttributeModel.AttrItem();
            attritem.Type = type;
            attritem.Value = Value;
            AttrItem.Add(attritem);
        }
        /// <summary>
        /// 添加属性
        /// </summary>
        /// <param name="attr"></param>
        public void AddAttr(ZalreRen.Models.AttributeModel.AttrItem attr)
        {
            AttrItem.Add(attr);
        }

        /// <summary>
        /// Moves EndTime by Second seconds, and a negative value moves it earlier. For example,
        /// EndTime 1,000,300 with Second = -100 becomes 1,000,200.
        /// </summary>
        public void AddEndTime(int Second)
        {
            this.EndTime += Second;
        }

		public static object ReadTempAttr(IDataReader reader)
		{
			// The constructor stamps EndTime with the current time, but the stored value read
			// below overwrites it.
			var result = new TempAttr();
			
			foreach(var item in reader.Nodes("AttrItem"))
			{
				// Each element is decoded by the AttrItem formatter of the attribute model, so its
				// node layout is defined there, not here.
				result.AttrItem.Add((ZalreRen.Models.AttributeModel.AttrItem)ZalreRen.Models.AttributeModel.AttributeModelFormatter.AttrItemTypeInfo.Read(item));
			}
			result.EndTime = ObjectType.ReadInt32(reader.Node("EndTime"));
			result.ItemId = ObjectType.ReadString(reader.Node("ItemId"));
			
			return result;
		}
		public static void WriteTempAttr(IDataWriter writer, object value)
		{
			var obj = (TempAttr)value;
			if (obj == null)
			{
				return;
			}
			
			if (obj.AttrItem != null)
			{
				var arrayWriter = writer.Nodes("AttrItem", obj.AttrItem.Count);
				foreach(var item in obj.AttrItem)
				{
					ZalreRen.Models.AttributeModel.AttributeModelFormatter.AttrItemTypeInfo.Write(arrayWriter.Item(), item);
				}
				arrayWriter.Finish();
			}
			else
			{
				writer.Nodes("AttrItem", 0).Finish();
			}
			ObjectType.WriteInt32(writer.Node("EndTime"), obj.EndTime);
			ObjectType.WriteString(writer.Node("ItemId"), obj.ItemId);
		}
		/// <summary>
		/// Unlike the string and enum lists of TaxiingInfo, the elements here are AttrItem objects.
		/// Each one is passed to its formatter's Clone with a null target instead of being added by
		/// reference.
		/// </summary>
		public static object CloneTempAttr(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				if (autoNew)
				{
					return new TempAttr();
				}
				else
				{
					return null;
				}
			}
			
			var src = (TempAttr)source;
			// A newly made target first gets EndTime from the clock, and the source's EndTime then
			// replaces it.
			var tg = target == null ? new TempAttr() : (TempAttr)target;
			
			// Clearing before refilling keeps a reused target from keeping its old attributes
			// alongside the copied ones.
			tg.AttrItem.Clear();
			foreach(var item in src.AttrItem)
			{
				tg.AttrItem.Add((ZalreRen.Models.AttributeModel.AttrItem)ZalreRen.Models.AttributeModel.AttributeModelFormatter.AttrItemTypeInfo.Clone(item, null, autoNew));
			}
			tg.EndTime = src.EndTime;
			tg.ItemId = src.ItemId;
			return tg;
		}
		public static bool ObjectEqualsTempAttr(object obj1, object obj2)
		{
			var v1 = (TempAttr)obj1;
			var v2 = (TempAttr)obj2;
			if (v1 == null && v2 == null)
			{
				return true;
			}
			else if (v1 == null || v2 == null)
			{
				return false;
			}
			
			if (v1.AttrItem.Count != v2.AttrItem.Count) return false;
			for (int i_AttrItem = 0; i_AttrItem < v1.AttrItem.Count; i_AttrItem++)
			{
				// Elements are compared through the AttrItem formatter's ObjectEquals, not by
				// reference.
				if (!ZalreRen.Models.AttributeModel.AttributeModelFormatter.AttrItemTypeInfo.ObjectEquals(v1.AttrItem[i_AttrItem], v2.AttrItem[i_AttrItem])) return false;
			}
			if (v1.EndTime != v2.EndTime) return false;
			if (v1.ItemId != v2.ItemId) return false;
			
			return true;
		}
		public static void ExchangeTempAttr(object obj, Melvitor.IExchange ex)
		{
			var item = (TempAttr)obj;
			if (item == null)
			{
				return;
			}
			item.AttrItem = (List<ZalreRen.Models.AttributeModel.AttrItem>)ex.Exchange("AttrItem", item.AttrItem);
			item.EndTime = (Int32)ex.Exchange("EndTime", item.EndTime);
			item.ItemId = (String)ex.Exchange("ItemId", item.ItemId);
		}
		
    }
    /// <summary>
    /// 宝箱信息
    /// </summary>
    public class TreasureInfo
    {
        public string Reward;

        /// <summary>
        /// 从表格获取奖励对象
        /// </summary>
        /// <returns></returns>
        public RewardStrategyInfo GetRewardObject()
        {
            // Uses Reward as the key in DataStorage for type RewardStrategyInfo. The as cast
            // yields null when the returned object is not a RewardStrategyInfo, so callers must
            // handle null.
            return Melvitor.DataStorage.GetObject(Reward, typeof(RewardStrategyInfo)) as RewardStrategyInfo;
        }

		public static object ReadTreasureInfo(IDataReader reader)
		{
			var result = new TreasureInfo();
			result.Reward = ObjectType.ReadString(reader.Node("Reward"));
			
			return result;
		}
		public static void WriteTreasureInfo(IDataWriter writer, object value)
		{
			var obj = (TreasureInfo)value;
			if (obj == null)
			{
				return;
			}
			
			ObjectType.WriteString(writer.Node("Reward"), obj.Reward);
		}
		public static object CloneTreasureInfo(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				if (autoNew)
				{
					return new TreasureInfo();
				}
				else
				{
					return null;
				}
			}
			
			var src = (TreasureInfo)source;
			var tg = target == null ? new TreasureInfo() : (TreasureInfo)target;
			
			// Only the Reward string is copied; strings are immutable, so sharing the reference
			// needs no deep copy.
			tg.Reward = src.Reward;
			return tg;
		}
		public static bool ObjectEqualsTreasureInfo(object obj1, object obj2)
		{
			var v1 = (TreasureInfo)obj1;
			var v2 = (TreasureInfo)obj2;
			if (v1 == null && v2 == null)
			{
				return true;
			}
			else if (v1 == null || v2 == null)
			{
				return false;
			}
			
			// Equality rests entirely on the Reward key, compared ordinally.
			if (v1.Reward != v2.Reward) return false;
			
			return true;
		}
		public static void ExchangeTreasureInfo(object obj, Melvitor.IExchange ex)
		{
			var item = (TreasureInfo)obj;
			if (item == null)
			{
				return;
			}
			item.Reward = (String)ex.Exchange("Reward", item.Reward);
		}
		
    }
    /// <summary>
    /// 未开启角色战斗
    /// </summary>
    public class UnActiveCharacterFight
    {
        /// <summary>
        /// 角色ID
        /// </summary>
        public string Character;

        /// <summary>
        /// 从表格获取角色表对象
        /// </summary>
        /// <returns></returns>
        public CharacterInfo GetCharacterObject()
        {
            // Uses the same lookup as GetRewardObject with Character as the key, and a result that
            // is not a CharacterInfo comes back as null.
            return Melvitor.DataStorage.GetObject(Character, typeof(CharacterInfo)) as CharacterInfo;
        }

		public static object ReadUnActiveCharacterFight(IDataReader reader)
		{
			var result = new UnActiveCharacterFight();
			result.Character = ObjectType.ReadString(reader.Node("Character"));
			
			return result;
		}
		public static void WriteUnActiveCharacterFight(IDataWriter writer, object value)
		{
			var obj = (UnActiveCharacterFight)value;
			if (obj == null)
			{
				return;
			}
			
			ObjectType.WriteString(writer.Node("Character"), obj.Character);
		}
		public static object CloneUnActiveCharacterFight(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				if (autoNew)
				{
					return new UnActiveCharacterFight();
				}
				else
				{
					return null;
				}
			}
			
			var src = (UnActiveCharacterFight)source;
			var tg = target == null ? new UnActiveCharacterFight() : (UnActiveCharacterFight)target;
			
			tg.Character = src.Character;
			return tg;
		}
		public static bool ObjectEqualsUnActiveCharacterFight(object obj1, object obj2)
		{
			var v1 = (UnActiveCharacterFight)obj1;
			var v2 = (UnActiveCharacterFight)obj2;
			if (v1 == null && v2 == null)
			{
				return true;
			}
			else if (v1 == null || v2 == null)
			{
				return false;
			}
			
			if (v1.Character != v2.Character) return false;
			
			return true;
		}
		public static void ExchangeUnActiveCharacterFight(object obj, Melvitor.IExchange ex)
		{
			var item = (UnActiveCharacterFight)obj;
			if (item == null)
			{
				return;
			}
			item.Character = (String)ex.Exchange("Character", item.Character);
		}
		
    }
    /// <summary>
    /// 角色未开启数据返回
    /// </summary>
    public class UnActiveCharacterFightResult
    {
        /// <summary>
        /// Holds only a list of character keys, which Read, Write, Clone and equality all treat as
        /// an ordered list of strings.
        /// </summary>
        public List<string> Character = new List<string>();

		public static object ReadUnActiveCharacterFightResult(IDataReader reader)
		{
			var result = new UnActiveCharacterFightResult();
			
			foreach(var item in reader.Nodes("Character"))
			{
				result.Character.Add(ObjectType.ReadString(item));
			}
			
			return result;
		}
		public static void WriteUnActiveCharacterFightResult(IDataWriter writer, object value)
		{
			var obj = (UnActiveCharacterFightResult)value;
			if (obj == null)
			{
				return;
			}
			
			if (obj.Character != null)
			{
				var arrayWriter = writer.Nodes("Character", obj.Character.Count);
				foreach(var item in obj.Character)
				{
					ObjectType.WriteString(arrayWriter.Item(), item);
				}
				arrayWriter.Finish();
			}
			else
			{
				// Null is written as an empty array, as with the other list fields here.
				writer.Nodes("Character", 0).Finish();
			}
		}
		public static object CloneUnActiveCharacterFightResult(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				if (autoNew)
				{
					return new UnActiveCharacterFightResult();
				}
				else
				{
					return null;
				}
			}
			
			var src = (UnActiveCharacterFightResult)source;
			var tg = target == null ? new UnActiveCharacterFightResult() : (UnActiveCharacterFightResult)target;
			
			// Clearing first means a reused target ends with exactly the source's keys, in the
			// same order.
			tg.Character.Clear();
			foreach(var item in src.Character)
			{
				tg.Character.Add(item);
			}
			return tg;
		}
		public static bool ObjectEqualsUnActiveCharacterFightResult(object obj1, object obj2)
		{
			var v1 = (UnActiveCharacterFightResult)obj1;
			var v2 = (UnActiveCharacterFightResult)obj2;
			if (v1 == null && v2 == null)
			{
				return true;
			}
			else if (v1 == null || v2 == null)
			{
				return false;
			}
			
			if (v1.Character.Count != v2.Character.Count) return false;
			for (int i_Character = 0; i_Character < v1.Character.Count; i_Character++)
			{
				if (v1.Character[i_Character] != v2.Character[i_Character]) return false;
			}
			
			return true;
		}
		public static void ExchangeUnActiveCharacterFightResult(object obj, Melvitor.IExchange ex)
		{
			var item = (UnActiveCharacterFightResult)obj;
			if (item == null)
			{
				return;
			}
			item.Character = (List<String>)ex.Exchange("Character", item.Character);
		}
		
    }
    /// <summary>
    /// 更新角色武功技能
    /// </summary>
    public class UpdateCharacterSkillNotify
    {
        /// <summary>
        /// The field is named result, so inside ReadUpdateCharacterSkillNotify the local variable
        /// result and its field result.result are different things.
        /// </summary>
        public List<CharacterSkill> result = new List<CharacterSkill>();

		public static object ReadUpdateCharacterSkillNotify(IDataReader reader)
		{
			var result = new UpdateCharacterSkillNotify();
			
			foreach(var item in reader.Nodes("result"))
			{
				// Each child node is decoded as a CharacterSkill by CoreModelFormatter.
				result.result.Add((CharacterSkill)CoreModelFormatter.CharacterSkillTypeInfo.Read(item));
			}
			
			return result;
		}
		public static void WriteUpdateCharacterSkillNotify(IDataWriter writer, object value)
		{
			var obj = (UpdateCharacterSkillNotify)value;
			if (obj == null)
			{
				return;
			}
			
			if (obj.result != null)
			{
				var arrayWriter = writer.Nodes("result", obj.result.Count);
				foreach(var item in obj.result)
				{
					CoreModelFormatter.CharacterSkillTypeInfo.Write(arrayWriter.Item(), item);
				}
				arrayWriter.Finish();
			}
			else
			{
				writer.Nodes("result", 0).Finish();
			}
		}
		public static object CloneUpdateCharacterSkillNotify(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				if (autoNew)
				{
					return new UpdateCharacterSkillNotify();
				}
				else
				{
					return null;
				}
			}
			
			var src = (UpdateCharacterSkillNotify)source;
			var tg = target == null ? new UpdateCharacterSkillNotify() : (UpdateCharacterSkillNotify)target;
			
			tg.result.Clear();
			foreach(var item in src.result)
			{
				// Each CharacterSkill is passed to the formatter's Clone with a null target rather
				// than added by reference, and autoNew is passed on unchanged.
				tg.result.Add((CharacterSkill)CoreModelFormatter.CharacterSkillTypeInfo.Clone(item, null, autoNew));
			}
			return tg;
		}
		public static bool ObjectEqualsUpdateCharacterSkillNotify(object obj1, object obj2)
		{
			var v1 = (UpdateCharacterSkillNotify)obj1;
			var v2 = (UpdateCharacterSkillNotify)obj2;
			if (v1 == null && v2 == null)
			{
				return true;
			}
			else if (v1 == null || v2 == null)
			{
				return false;
			}
			
			if (v1.result.Count != v2.result.Count) return false;
			for (int i_result = 0; i_result < v1.result.Count; i_result++)
			{
				// Skills are compared pairwise through the formatter, so the lists must hold equal
				// skills in the same order.
				if (!CoreModelFormatter.CharacterSkillTypeInfo.ObjectEquals(v1.result[i_result], v2.result[i_result])) return false;
			}
			
			return true;
		}
		public static void ExchangeUpdateCharacterSkillNotify(object obj, Melvitor.IExchange ex)
		{
			var item = (UpdateCharacterSkillNotify)obj;
			if (item == null)
			{
				return;
			}
			item.result = (List<CharacterSkill>)ex.Exchange("result", item.result);
		}
		
    }
    /// <summary>
    /// 更新快捷栏格子，发送武功物品id
    /// </summary>
    public class UpdateSkillLoadItemNotify
    {
        public string roleId;
        public ZalreRen.Models.InventoryModels.PlayerInventoryItem Gongfa;
        public string GongfaId;

		public static object ReadUpdateSkillLoadItemNotify(IDataReader reader)
		{
			var result = new UpdateSkillLoadItemNotify();
			result.roleId = ObjectType.ReadString(reader.Node("roleId"));
			// Gongfa is a single nested record that the inventory formatter reads from its own
			// node, not an array.
			result.Gongfa = (ZalreRen.Models.InventoryModels.PlayerInventoryItem)ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Read(reader.Node("Gongfa"));
			result.GongfaId = ObjectType.ReadString(reader.Node("GongfaId"));
			
			return result;
		}
		public static void WriteUpdateSkillLoadItemNotify(IDataWriter writer, object value)
		{
			var obj = (UpdateSkillLoadItemNotify)value;
			if (obj == null)
			{
				return;
			}
			
			ObjectType.WriteString(writer.Node("roleId"), obj.roleId);
			ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Write(writer.Node("Gongfa"), obj.Gongfa);
			ObjectType.WriteString(writer.Node("GongfaId"), obj.GongfaId);
		}
		public static object CloneUpdateSkillLoadItemNotify(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				if (autoNew)
				{
					return new UpdateSkillLoadItemNotify();
				}
				else
				{
					return null;
				}
			}
			
			var src = (UpdateSkillLoadItemNotify)source;
			var tg = target == null ? new UpdateSkillLoadItemNotify() : (UpdateSkillLoadItemNotify)target;
			
			tg.roleId = src.roleId;
			// The target's Gongfa is replaced by the result of the inventory formatter's Clone
			// with a null target, not filled in place and not copied by reference.
			tg.Gongfa = (ZalreRen.Models.InventoryModels.PlayerInventoryItem)ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Clone(src.Gongfa, null, autoNew);
			tg.GongfaId = src.GongfaId;
			return tg;
		}
		public static bool ObjectEqualsUpdateSkillLoadItemNotify(object obj1, object obj2)
		{
			var v1 = (UpdateSkillLoadItemNotify)obj1;
			var v2 = (UpdateSkillLoadItemNotify)obj2;
			if (v1 == null && v2 == null)
			{
				return true;
			}
			else if (v1 == null || v2 == null)
			{
				return false;
			}
			
			if (v1.roleId != v2.roleId) return false;
			// Gongfa is compared through the inventory formatter's ObjectEquals, not by reference;
			// the two string fields around it are compared ordinally.
			if (!ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.ObjectEquals(v1.Gongfa, v2.Gongfa)) return false;
			if (v1.GongfaId != v2.GongfaId) return false;
			
			return true;
		}
		public static void ExchangeUpdateSkillLoadItemNotify(object obj, Melvitor.IExchange ex)
		{
			var item = (UpdateSkillLoadItemNotify)obj;
			if (item == null)
			{
				return;
			}
			item.roleId = (String)ex.Exchange("roleId", item.roleId);
			// The field takes whatever object the exchanger returns, which need not be the
			// PlayerInventoryItem passed in.
			item.Gongfa = (ZalreRen.Models.InventoryModels.PlayerInventoryItem)ex.Exchange("Gongfa", item.Gongfa);
			item.GongfaId = (String)ex.Exchange("GongfaId", item.GongfaId);
		}
		
    }
    /// <summary>
    /// 仓库信息
    /// </summary>
    public class WarehouseInfo
    {
        /// <summary>
        /// 首个仓库最大容量
        /// </summary>
        public int MaxGrid;
        /// <summary>
        /// 需要激活的格子
        /// </summary>
        public List<ActivateGridInfo> ActivateGrid = new List<ActivateGridInfo>();

		public static object ReadWarehouseInfo(IDataReader reader)
		{
			var result = new WarehouseInfo();
			// MaxGrid is read as a plain int, and ActivateGrid is then filled one entry per child
			// node.
			result.MaxGrid = ObjectType.ReadInt32(reader.Node("MaxGrid"));
			
			foreach(var item in reader.Nodes("ActivateGrid"))
			{
				// Each activation entry is decoded by the ActivateGridInfo formatter in
				// CoreModelFormatter.
				result.ActivateGrid.Add((ActivateGridInfo)CoreModelFormatter.ActivateGridInfoTypeInfo.Read(item));
			}
			
			return result;
		}
		public static void WriteWarehouseInfo(IDataWriter writer, object value)
		{
			var obj = (WarehouseInfo)value;
			if (obj == null)
			{
				return;
			}
			
			ObjectType.WriteInt32(writer.Node("MaxGrid"), obj.MaxGrid);
			if (obj.ActivateGrid != null)
			{
				var arrayWriter = writer.Nodes("ActivateGrid", obj.ActivateGrid.Count);
				foreach(var item in obj.ActivateGrid)
				{
					CoreModelFormatter.ActivateGridInfoTypeInfo.Write(arrayWriter.Item(), item);
				}
				arrayWriter.Finish();
			}
			else
			{
				// A null ActivateGrid is written as an empty array, so reading it back yields an
				// empty list.
				writer.Nodes("ActivateGrid", 0).Finish();
			}
		}
		public static object CloneWarehouseInfo(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				if (autoNew)
				{
					return new WarehouseInfo();
				}
				else
				{
					return null;
				}
			}
			
			var src = (WarehouseInfo)source;
			var tg = target == null ? new WarehouseInfo() : (WarehouseInfo)target;
			
			tg.MaxGrid = src.MaxGrid;
			tg.ActivateGrid.Clear();
			foreach(var item in src.ActivateGrid)
			{
				// Each activation entry is passed to its formatter's Clone with a null target
				// rather than added by reference, so the target's list is rebuilt from those
				// results.
				tg.ActivateGrid.Add((ActivateGridInfo)CoreModelFormatter.ActivateGridInfoTypeInfo.Clone(item, null, autoNew));
			}
			return tg;
		}
		public static bool ObjectEqualsWarehouseInfo(object obj1, object obj2)
		{
			var v1 = (WarehouseInfo)obj1;
			var v2 = (WarehouseInfo)obj2;
			if (v1 == null && v2 == null)
			{
				return true;
			}
			else if (v1 == null || v2 == null)
			{
				return false;
			}
			
			// MaxGrid is compared first, so a difference in capacity returns false before the list
			// is walked.
			if (v1.MaxGrid != v2.MaxGrid) return false;
			if (v1.ActivateGrid.Count != v2.ActivateGrid.Count) return false;
			for (int i_ActivateGrid = 0; i_ActivateGrid < v1.ActivateGrid.Count; i_ActivateGrid++)
			{
				if (!CoreModelFormatter.ActivateGridInfoTypeInfo.ObjectEquals(v1.ActivateGrid[i_ActivateGrid], v2.ActivateGrid[i_ActivateGrid])) return false;
			}
			
			return true;
		}
		public static void ExchangeWarehouseInfo(object obj, Melvitor.IExchange ex)
		{
			var item = (WarehouseInfo)obj;
			if (item == null)
			{
				return;
			}
			item.MaxGrid = (Int32)ex.Exchange("MaxGrid", item.MaxGrid);
			// The list field takes whatever list object the exchanger returns for this name.
			item.ActivateGrid = (List<ActivateGridInfo>)ex.Exchange("ActivateGrid", item.ActivateGrid);
		}
		
    }
}
