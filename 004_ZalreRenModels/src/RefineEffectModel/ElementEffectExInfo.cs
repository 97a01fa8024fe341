/*
 * Holds an element-type strengthening effect with a Type, a Value and a Ratio. It exposes Type and
 * Value as a single element item, so EffectProperties.Add can merge same-type values into Value,
 * and it maps Type to the matching attribute type. The Sugar routines read, write, clone, compare
 * and exchange all three fields.
 */
using System; 
using System.Collections.Generic;
using Melvitor;
using Melvitor.Rex;
using Melvitor.Synchonizing; 
using ZalreRen.Models.AttributeModel; 
using ZalreRen.Models.BattleModels; 

namespace ZalreRen.Models.RefineEffectModel
{	
	/// <summary>
	/// 五行属性强化
	/// </summary>
	public class ElementEffectExInfo : EffectExInfo
	{
		/// <summary>
		/// 元素类型
		/// </summary>
		public InventoryModels.ItemElementTypes Type;
		/// <summary>
		/// 我添加属性
		/// </summary>
		public int Value;

		/// <summary>
		/// Not used by the element-item merge; it only travels through the Sugar routines.
		/// </summary>
		public int Ratio;

		/// <summary>
		/// Builds a new one-item list on each call, so changing the returned item does not touch
		/// this object. Ratio is not included.
		/// </summary>
		public override List<InventoryModels.ElementItem> GetElementItem()
		{
			InventoryModels.ElementItem item = new InventoryModels.ElementItem();
			item.Type = Type;
			item.Value = Value;
			return new List<InventoryModels.ElementItem>() { item };
		}

		/// <summary>
		/// Only incoming items whose Type equals this Type are added; the rest are ignored.
		/// GetElementItem is rebuilt from the current Value on each pass, so repeated matches
		/// accumulate. For example, Value 5 given two matching items of 3 and 4 becomes 8, then 12.
		/// </summary>
		public override void AddElementItem(List<InventoryModels.ElementItem> item)
		{
			foreach (var it in item)
			{
				InventoryModels.ElementItem itt = GetElementItem().Find(t => t.Type == it.Type);
				if(itt!=null)
				{
					itt.Value += it.Value;
					// The found item is a temporary copy, so the sum has to be written back into
					// Value to last.
					Value = itt.Value;
				}
			}
		}

		/// <summary>
		/// Maps the five element types to their attribute counterparts; any other Type leaves None.
		/// </summary>
		public AttrTypes GetAttrType()
		{
			AttrTypes res = AttrTypes.None;
			switch (Type)
			{
				case InventoryModels.ItemElementTypes.Gold:
					res = AttrTypes.EleGold;
					break;
				case InventoryModels.ItemElementTypes.Wood:
					res = AttrTypes.EleWood;
					break;
				case InventoryModels.ItemElementTypes.Water:
					res = AttrTypes.EleWater;
					break;
				case InventoryModels.ItemElementTypes.Fire:
					res = AttrTypes.EleFire;
					break;
				case InventoryModels.ItemElementTypes.Soil:
					res = AttrTypes.EleSoil;
					break;
			}
			return res;
		}
		#region Sugar
		public static object ReadElementEffectExInfo(IDataReader reader)
		{
			ElementEffectExInfo obj = new ElementEffectExInfo();
			obj.Type = (InventoryModels.ItemElementTypes)ObjectType.ReadEnum(reader.Node("Type"), typeof(InventoryModels.ItemElementTypes));
			obj.Value = ObjectType.ReadInt32(reader.Node("Value"));
			obj.Ratio = ObjectType.ReadInt32(reader.Node("Ratio"));
			return obj;
		}

		public static void WriteElementEffectExInfo(IDataWriter writer, object value)
		{
			ElementEffectExInfo obj = (ElementEffectExInfo)value;
			if(obj == null) return;
			ObjectType.WriteEnum(writer.Node("Type"), obj.Type);
			ObjectType.WriteInt32(writer.Node("Value"), obj.Value);
			ObjectType.WriteInt32(writer.Node("Ratio"), obj.Ratio);
		}

		public static object CloneElementEffectExInfo(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				return autoNew ? new ElementEffectExInfo() : null;
			}
		
			ElementEffectExInfo src = (ElementEffectExInfo)source; 
			// Copies into the given target when one is passed, otherwise into a new instance.
			ElementEffectExInfo tag = (target != null) ? (ElementEffectExInfo)target : new ElementEffectExInfo(); 
			tag.Type = src.Type;
			tag.Value = src.Value;
			tag.Ratio = src.Ratio;
			return tag;
		}

		public static bool ObjectEqualsElementEffectExInfo(object obj1, object obj2)
		{
			ElementEffectExInfo a = (ElementEffectExInfo)obj1;
			ElementEffectExInfo b = (ElementEffectExInfo)obj2;
			if (a == null && b == null) return true;
			if (a == null || b == null) return false;
			if (a.Type != b.Type) return false;
			if (a.Value != b.Value) return false;
			if (a.Ratio != b.Ratio) return false;
			return true;
		}

		public static void ExchangeElementEffectExInfo(object obj, IExchange ex)
		{
			ElementEffectExInfo val = (ElementEffectExInfo)obj;
			if(val == null) return;
			val.Type = (InventoryModels.ItemElementTypes)ex.Exchange("Type", val.Type);
			val.Value = (int)ex.Exchange("Value", val.Value);
			val.Ratio = (int)ex.Exchange("Ratio", val.Ratio);
		}
		#endregion Sugar
    }
}
