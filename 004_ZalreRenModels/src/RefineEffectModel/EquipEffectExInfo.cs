/*
 * Holds an equipment strengthening effect for an equip type and location, with an attribute block,
 * extra attribute items and a skill key. It overrides the attribute and extra-attribute Get/Add
 * pairs. When EffectProperties.Add merges two effects with the same ExId, the new Attr goes to
 * Attr.Add on the existing one, and its AttrPlus values are summed into matching items. The Sugar
 * routines serialize, clone, compare and exchange all five fields, delegating the attribute types
 * to AttributeModelFormatter.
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
	/// 装备强化
	/// </summary>
	public class EquipEffectExInfo : EffectExInfo
	{
        /// <summary>
        /// 装备类型
        /// </summary>
        public EquipModels.EquipType EquipType;
		/// <summary>
		/// 对应部位
		/// </summary>
		public EquipModels.EquipLocation EquipLocation;
        /// <summary>
        /// 我的属性
        /// </summary>
        public AllAttrValue Attr;
		/// <summary>
		/// 增加属性
		/// </summary>
		public List<AttrItem> AttrPlus = new List<AttrItem>();
        /// <summary>
        /// 技能
        /// </summary>
        public string Skill;

        /// <summary>
        /// Returns the live field, not a copy, so callers that change it change this effect.
        /// </summary>
        public override AllAttrValue GetAttr()
        {
            return Attr;
        }

        /// <summary>
        /// Attr must be non-null here, since Add is called on it. The combining itself is done by
        /// AllAttrValue.Add.
        /// </summary>
        public override void AddAttr(AllAttrValue attr)
        {
            Attr.Add(attr);
        }

        /// <summary>
        /// Returns the live list, which EffectProperties.Add hands to the other effect's
        /// AddAttrPlus.
        /// </summary>
        public override List<AttrItem> GetAttrPlus()
        {
            return AttrPlus;
        }

        /// <summary>
        /// Only types already present are increased. Incoming types with no match are dropped, and
        /// if a type repeats, Find picks its first item. For example, an item with Value 10, given
        /// 5 of that type and 3 of an absent type, ends at 15 with no item added.
        /// </summary>
        public override void AddAttrPlus(List<AttrItem> attrs)
        {
            foreach (var item in attrs)
            {
                AttrItem a = AttrPlus.Find(t => t.Type == item.Type);
                if(a!=null)
                {
                    a.Value += item.Value;
                }
            }
        }

        /// <summary>
        /// Yields null when the DataStorage result is not a SkillInfo, because the cast uses as.
        /// </summary>
        public SkillInfo GetSkillObject()
        {
            return DataStorage.GetObject(Skill, typeof(SkillInfo)) as SkillInfo;
        }
		#region Sugar
		public static object ReadEquipEffectExInfo(IDataReader reader)
		{
			EquipEffectExInfo obj = new EquipEffectExInfo();
			obj.EquipType = (EquipModels.EquipType)ObjectType.ReadEnum(reader.Node("EquipType"), typeof(EquipModels.EquipType));
			obj.EquipLocation = (EquipModels.EquipLocation)ObjectType.ReadEnum(reader.Node("EquipLocation"), typeof(EquipModels.EquipLocation));
			obj.Attr = (AllAttrValue)AttributeModelFormatter.AllAttrValueTypeInfo.Read(reader.Node("Attr"));
			foreach (var item in reader.Nodes("AttrPlus"))
			{
				obj.AttrPlus.Add((AttrItem)AttributeModelFormatter.AttrItemTypeInfo.Read(item));
			}
			obj.Skill = ObjectType.ReadString(reader.Node("Skill"));
			return obj;
		}

		public static void WriteEquipEffectExInfo(IDataWriter writer, object value)
		{
			EquipEffectExInfo obj = (EquipEffectExInfo)value;
			if(obj == null) return;
			ObjectType.WriteEnum(writer.Node("EquipType"), obj.EquipType);
			ObjectType.WriteEnum(writer.Node("EquipLocation"), obj.EquipLocation);
			AttributeModelFormatter.AllAttrValueTypeInfo.Write(writer.Node("Attr"), obj.Attr);
			if(obj.AttrPlus != null)
			{
				var array_AttrPlus = writer.Nodes("AttrPlus", obj.AttrPlus.Count);
				foreach (var item in obj.AttrPlus)
				{
					AttributeModelFormatter.AttrItemTypeInfo.Write(array_AttrPlus.Item(), item);
				}
				array_AttrPlus.Finish();
			}
			else
			{
				writer.Nodes("AttrPlus", 0).Finish();
			}
			ObjectType.WriteString(writer.Node("Skill"), obj.Skill);
		}

		public static object CloneEquipEffectExInfo(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				return autoNew ? new EquipEffectExInfo() : null;
			}
		
			EquipEffectExInfo src = (EquipEffectExInfo)source; 
			EquipEffectExInfo tag = (target != null) ? (EquipEffectExInfo)target : new EquipEffectExInfo(); 
			tag.EquipType = src.EquipType;
			tag.EquipLocation = src.EquipLocation;
			tag.Attr = (AllAttrValue)AttributeModelFormatter.AllAttrValueTypeInfo.Clone(src.Attr, null, autoNew);
			// Cleared before refilling so a reused target does not keep old items; each item is
			// cloned into a fresh object.
			tag.AttrPlus.Clear();
			foreach (var item in src.AttrPlus)
			{
				tag.AttrPlus.Add((AttrItem)AttributeModelFormatter.AttrItemTypeInfo.Clone(item, null, autoNew));
			}
			tag.Skill = src.Skill;
			return tag;
		}

		public static bool ObjectEqualsEquipEffectExInfo(object obj1, object obj2)
		{
			EquipEffectExInfo a = (EquipEffectExInfo)obj1;
			EquipEffectExInfo b = (EquipEffectExInfo)obj2;
			if (a == null && b == null) return true;
			if (a == null || b == null) return false;
			if (a.EquipType != b.EquipType) return false;
			if (a.EquipLocation != b.EquipLocation) return false;
			if (!AttributeModelFormatter.AllAttrValueTypeInfo.ObjectEquals(a.Attr, b.Attr)) return false;
			// The AttrPlus comparison is order-sensitive.
			if (a.AttrPlus.Count != b.AttrPlus.Count) return false;
			for (int i = 0; i < a.AttrPlus.Count; i++)
			{
				if (!AttributeModelFormatter.AttrItemTypeInfo.ObjectEquals(a.AttrPlus[i], b.AttrPlus[i])) return false;
			}
			if (a.Skill != b.Skill) return false;
			return true;
		}

		public static void ExchangeEquipEffectExInfo(object obj, IExchange ex)
		{
			EquipEffectExInfo val = (EquipEffectExInfo)obj;
			if(val == null) return;
			val.EquipType = (EquipModels.EquipType)ex.Exchange("EquipType", val.EquipType);
			val.EquipLocation = (EquipModels.EquipLocation)ex.Exchange("EquipLocation", val.EquipLocation);
			val.Attr = (AllAttrValue)ex.Exchange("Attr", val.Attr);
			// Each field is replaced by whatever the exchange returns.
			val.AttrPlus = (List<AttrItem>)ex.Exchange("AttrPlus", val.AttrPlus);
			val.Skill = (string)ex.Exchange("Skill", val.Skill);
		}
		#endregion Sugar
    }
}
