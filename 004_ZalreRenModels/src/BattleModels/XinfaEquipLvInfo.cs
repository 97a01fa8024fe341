/*
 * Holds one level of a xinfa enhancement table: level numbers, break limits, an item key, cost and
 * element lists, an attribute list and keys to change-attribute records. GetEleAttrChangeAttr
 * resolves each ChangeAttr key through DataStorage, maps the record's element type to an attribute
 * type, and adds the record's attributes once per step of that element in a given base attribute
 * set. The formatter region reads, writes, clones, compares and exchanges all eleven fields under
 * fixed node names. Read and Write visit the fields in the same order, with WordCount after UpCost
 * and BreakProbability after BreakElementValue.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melvitor;
using Melvitor.Synchonizing;
using Melvitor.Rex;
using Melvitor.Helpers;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.AttributeModel;

namespace ZalreRen.Models.BattleModels
{
	/// <summary>
	/// 心法强化信息 XinfaEquipLvInfo
	/// </summary>
	public class XinfaEquipLvInfo
	{
		public int Lv;
		public string LvName;
		public int BreakLv;
		public int BreakMax;
		public string Item;
		public int WordCount;
		public int BreakProbability;
		/// <summary>
		/// The list fields start as empty lists, so Read can add to them directly and Clone can
		/// clear and refill them in place.
		/// </summary>
		public List<global::ZalreRen.Models.InventoryModels.PlayerInventoryItem> UpCost = new List<global::ZalreRen.Models.InventoryModels.PlayerInventoryItem>();
		public List<global::ZalreRen.Models.InventoryModels.ElementItem> BreakElementValue = new List<global::ZalreRen.Models.InventoryModels.ElementItem>();
		public List<global::ZalreRen.Models.AttributeModel.AttrItem> Attr = new List<global::ZalreRen.Models.AttributeModel.AttrItem>();
		/// <summary>
		/// Each entry is a key passed to DataStorage.GetObject&lt;XinFaChangeAttrInfo&gt; in
		/// GetEleAttrChangeAttr.
		/// </summary>
		public List<string> ChangeAttr = new List<string>();

		/// <summary>
		/// 根据基础属性获得附加属性
		/// </summary>
		public AllAttrValue GetEleAttrChangeAttr(AllAttrValue baseAttr)
		{
			// Starts empty, so an empty ChangeAttr list, or keys whose element type maps to None,
			// yield an empty result.
			AllAttrValue retAttr = new AllAttrValue();

			for (int i = 0; i < ChangeAttr.Count; i++)
			{
				var r = DataStorage.GetObject<XinFaChangeAttrInfo>(ChangeAttr[i]);

				// Only the five element types Gold, Wood, Water, Fire and Soil map to an attribute
				// type; any other maps to None, and that record adds nothing.
				var attrEleType = ItemElementTypeChangeAttrEle(r.EleAttr.Type);

				if (attrEleType != AttrTypes.None)
				{
					// Adds r.Attr once, then raises the threshold by r.EleAttr.Value, repeating
					// while the base value is still above it. With a base value of 25 and a step
					// of 10, the thresholds 0, 10 and 20 each add once, so there are three
					// additions. A base value of 0 adds nothing.
					int changeNum = 0;
					var eleValue = baseAttr.GetValue(attrEleType);
					while (eleValue > changeNum)
					{
						retAttr.Add(r.Attr);
						changeNum += r.EleAttr.Value;
					}
				}
			}

			return retAttr;
		}

		/// <summary>
		/// Translates an item element type into the matching element attribute type. The initial
		/// EleGold is always overwritten, because every branch, including default, assigns retType.
		/// </summary>
		AttrTypes ItemElementTypeChangeAttrEle(ItemElementTypes type)
		{
			AttrTypes retType = AttrTypes.EleGold;

			switch (type)
			{
				case ItemElementTypes.Gold:
					retType = AttrTypes.EleGold;
					break;

				case ItemElementTypes.Wood:
					retType = AttrTypes.EleWood;
					break;

				case ItemElementTypes.Water:
					retType = AttrTypes.EleWater;
					break;

				case ItemElementTypes.Fire:
					retType = AttrTypes.EleFire;
					break;

				case ItemElementTypes.Soil:
					retType = AttrTypes.EleSoil;
					break;

				default:
					retType = AttrTypes.None;
					break;
			}

			return retType;
		}

		/// <summary>
		/// Looks up the Item key in DataStorage. The "as" cast returns null if the stored object is
		/// not an InventoryItemInfo.
		/// </summary>
		public InventoryItemInfo GetItemObject()
		{
			return DataStorage.GetObject(Item, typeof(InventoryItemInfo)) as InventoryItemInfo;
		}

		#region * 格式器

		/// <summary>
		/// Builds a new instance from the named child nodes of reader. Each repeated node is read
		/// once per child, and nested items go through their own formatter type info, so list order
		/// follows the stored order.
		/// </summary>
		public static object ReadXinfaEquipLvInfo(IDataReader reader)
		{
			XinfaEquipLvInfo v = new XinfaEquipLvInfo();
			v.Lv = ObjectType.ReadInt32(reader.Node("Lv"));
			v.LvName = ObjectType.ReadString(reader.Node("LvName"));
			v.BreakLv = ObjectType.ReadInt32(reader.Node("BreakLv"));
			v.BreakMax = ObjectType.ReadInt32(reader.Node("BreakMax"));
			v.Item = ObjectType.ReadString(reader.Node("Item"));

			foreach (var childReader in reader.Nodes("UpCost"))
			{
				v.UpCost.Add((global::ZalreRen.Models.InventoryModels.PlayerInventoryItem)global::ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Read(childReader));
			}
			v.WordCount = ObjectType.ReadInt32(reader.Node("WordCount"));

			foreach (var childReader in reader.Nodes("BreakElementValue"))
			{
				v.BreakElementValue.Add((global::ZalreRen.Models.InventoryModels.ElementItem)global::ZalreRen.Models.InventoryModels.InventoryModelFormatter.ElementItemTypeInfo.Read(childReader));
			}
			v.BreakProbability = ObjectType.ReadInt32(reader.Node("BreakProbability"));

			foreach (var childReader in reader.Nodes("Attr"))
			{
				v.Attr.Add((global::ZalreRen.Models.AttributeModel.AttrItem)global::ZalreRen.Models.AttributeModel.AttributeModelFormatter.AttrItemTypeInfo.Read(childReader));
			}

			foreach (var childReader in reader.Nodes("ChangeAttr"))
			{
				v.ChangeAttr.Add(ObjectType.ReadString(childReader));
			}

			return v;
		}
		/// <summary>
		/// A null value writes nothing. A null list is written as a zero-length array, so the node
		/// is always present. Each array is opened with its element count and closed with Finish
		/// after its items.
		/// </summary>
		public static void WriteXinfaEquipLvInfo(IDataWriter writer, object value)
		{
			XinfaEquipLvInfo v = (XinfaEquipLvInfo)value;
			if (v == null)
				return;

			ObjectType.WriteInt32(writer.Node("Lv"), v.Lv);
			ObjectType.WriteString(writer.Node("LvName"), v.LvName);
			ObjectType.WriteInt32(writer.Node("BreakLv"), v.BreakLv);
			ObjectType.WriteInt32(writer.Node("BreakMax"), v.BreakMax);
			ObjectType.WriteString(writer.Node("Item"), v.Item);
			if (v.UpCost != null)
			{
				IDataArrayWriter childWriter = writer.Nodes("UpCost", v.UpCost.Count);
				foreach (var p in v.UpCost)
				{
					global::ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Write(childWriter.Item(), p);
				}
				childWriter.Finish();
			}
			else
			{
				writer.Nodes("UpCost", 0).Finish();
			}
			ObjectType.WriteInt32(writer.Node("WordCount"), v.WordCount);
			if (v.BreakElementValue != null)
			{
				IDataArrayWriter childWriter = writer.Nodes("BreakElementValue", v.BreakElementValue.Count);
				foreach (var p in v.BreakElementValue)
				{
					global::ZalreRen.Models.InventoryModels.InventoryModelFormatter.ElementItemTypeInfo.Write(childWriter.Item(), p);
				}
				childWriter.Finish();
			}
			else
			{
				writer.Nodes("BreakElementValue", 0).Finish();
			}
			ObjectType.WriteInt32(writer.Node("BreakProbability"), v.BreakProbability);
			if (v.Attr != null)
			{
				IDataArrayWriter childWriter = writer.Nodes("Attr", v.Attr.Count);
				foreach (var p in v.Attr)
				{
					global::ZalreRen.Models.AttributeModel.AttributeModelFormatter.AttrItemTypeInfo.Write(childWriter.Item(), p);
				}
				childWriter.Finish();
			}
			else
			{
				writer.Nodes("Attr", 0).Finish();
			}
			if (v.ChangeAttr != null)
			{
				IDataArrayWriter childWriter = writer.Nodes("ChangeAttr", v.ChangeAttr.Count);
				foreach (var p in v.ChangeAttr)
				{
					ObjectType.WriteString(childWriter.Item(), p);
				}
				childWriter.Finish();
			}
			else
			{
				writer.Nodes("ChangeAttr", 0).Finish();
			}
		}
		/// <summary>
		/// With a null source, autoNew chooses between a fresh empty instance and null. A given
		/// target is filled in place; otherwise a new one is made. Each list is cleared and
		/// refilled with element clones made with a null target. ChangeAttr strings are added as
		/// they are, since strings are immutable.
		/// </summary>
		public static object CloneXinfaEquipLvInfo(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				if (autoNew)
				{
					return new XinfaEquipLvInfo();
				}
				else
				{
					return null;
				}
			}

			XinfaEquipLvInfo sour = (XinfaEquipLvInfo)source;
			XinfaEquipLvInfo tar = target != null ? (XinfaEquipLvInfo)target : new XinfaEquipLvInfo();
			tar.Lv = sour.Lv;
			tar.LvName = sour.LvName;
			tar.BreakLv = sour.BreakLv;
			tar.BreakMax = sour.BreakMax;
			tar.Item = sour.Item;

			tar.UpCost.Clear();
			foreach (var p in sour.UpCost)
			{
				tar.UpCost.Add((global::ZalreRen.Models.InventoryModels.PlayerInventoryItem)global::ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Clone(p, null, autoNew));
			}
			tar.WordCount = sour.WordCount;

			tar.BreakElementValue.Clear();
			foreach (var p in sour.BreakElementValue)
			{
				tar.BreakElementValue.Add((global::ZalreRen.Models.InventoryModels.ElementItem)global::ZalreRen.Models.InventoryModels.InventoryModelFormatter.ElementItemTypeInfo.Clone(p, null, autoNew));
			}
			tar.BreakProbability = sour.BreakProbability;

			tar.Attr.Clear();
			foreach (var p in sour.Attr)
			{
				tar.Attr.Add((global::ZalreRen.Models.AttributeModel.AttrItem)global::ZalreRen.Models.AttributeModel.AttributeModelFormatter.AttrItemTypeInfo.Clone(p, null, autoNew));
			}

			tar.ChangeAttr.Clear();
			foreach (var p in sour.ChangeAttr)
			{
				tar.ChangeAttr.Add(p);
			}

			return tar;
		}
		/// <summary>
		/// Two nulls are equal and a single null is unequal. Otherwise the fields are compared in
		/// declaration order, and lists are compared element by element at the same index, so the
		/// same items in a different order count as different. String fields compare by value under
		/// C#'s string inequality operator.
		/// </summary>
		public static bool ObjectEqualsXinfaEquipLvInfo(object obj1, object obj2)
		{
			XinfaEquipLvInfo v1 = (XinfaEquipLvInfo)obj1;
			XinfaEquipLvInfo v2 = (XinfaEquipLvInfo)obj2;

			if (v1 == null && v2 == null)
			{
				return true;
			}
			else if (v1 == null || v2 == null)
			{
				return false;
			}

			if (v1.Lv != v2.Lv)
				return false;
			if (v1.LvName != v2.LvName)
				return false;
			if (v1.BreakLv != v2.BreakLv)
				return false;
			if (v1.BreakMax != v2.BreakMax)
				return false;
			if (v1.Item != v2.Item)
				return false;
			if (v1.UpCost.Count != v2.UpCost.Count)
				return false;
			for (int i = 0; i < v1.UpCost.Count; i++)
			{
				if (!global::ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.ObjectEquals(v1.UpCost[i],v2.UpCost[i]))
					return false;
			}
			if (v1.WordCount != v2.WordCount)
				return false;
			if (v1.BreakElementValue.Count != v2.BreakElementValue.Count)
				return false;
			for (int i = 0; i < v1.BreakElementValue.Count; i++)
			{
				if (!global::ZalreRen.Models.InventoryModels.InventoryModelFormatter.ElementItemTypeInfo.ObjectEquals(v1.BreakElementValue[i],v2.BreakElementValue[i]))
					return false;
			}
			if (v1.BreakProbability != v2.BreakProbability)
				return false;
			if (v1.Attr.Count != v2.Attr.Count)
				return false;
			for (int i = 0; i < v1.Attr.Count; i++)
			{
				if (!global::ZalreRen.Models.AttributeModel.AttributeModelFormatter.AttrItemTypeInfo.ObjectEquals(v1.Attr[i],v2.Attr[i]))
					return false;
			}
			if (v1.ChangeAttr.Count != v2.ChangeAttr.Count)
				return false;
			for (int i = 0; i < v1.ChangeAttr.Count; i++)
			{
				if (v1.ChangeAttr[i] != v2.ChangeAttr[i])
					return false;
			}

			return true;
		}
		/// <summary>
		/// Passes each field and its node name to ex and stores the returned value back, including
		/// the list references. A null object is left alone.
		/// </summary>
		public static void ExchangeXinfaEquipLvInfo(object obj, IExchange ex)
		{
			XinfaEquipLvInfo v = (XinfaEquipLvInfo)obj;
			if (v == null)
			{
				return;
			}
			v.Lv = (int)ex.Exchange("Lv", v.Lv);
			v.LvName = (string)ex.Exchange("LvName", v.LvName);
			v.BreakLv = (int)ex.Exchange("BreakLv", v.BreakLv);
			v.BreakMax = (int)ex.Exchange("BreakMax", v.BreakMax);
			v.Item = (string)ex.Exchange("Item", v.Item);
			v.UpCost = (List<global::ZalreRen.Models.InventoryModels.PlayerInventoryItem>)ex.Exchange("UpCost", v.UpCost);
			v.WordCount = (int)ex.Exchange("WordCount", v.WordCount);
			v.BreakElementValue = (List<global::ZalreRen.Models.InventoryModels.ElementItem>)ex.Exchange("BreakElementValue", v.BreakElementValue);
			v.BreakProbability = (int)ex.Exchange("BreakProbability", v.BreakProbability);
			v.Attr = (List<global::ZalreRen.Models.AttributeModel.AttrItem>)ex.Exchange("Attr", v.Attr);
			v.ChangeAttr = (List<string>)ex.Exchange("ChangeAttr", v.ChangeAttr);
		}

		#endregion
	}
}
