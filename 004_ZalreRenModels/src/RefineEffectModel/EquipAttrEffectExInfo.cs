/*
 * Holds an attribute block, a list of extra attribute items and a skill key, and resolves the
 * skill key to a SkillInfo through DataStorage. It overrides none of the EffectExInfo get/add
 * methods, so merges in EffectProperties.Add reach only the base members for this type. The Sugar
 * routines read, write, deep-clone, compare and exchange Attr, AttrPlus and Skill in that order.
 * They delegate the attribute types to AttributeModelFormatter.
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
	/// 负重强化
	/// </summary>
	public class EquipAttrEffectExInfo : EffectExInfo
	{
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
        /// Yields null when the DataStorage result is not a SkillInfo, because the cast uses as.
        /// </summary>
        public SkillInfo GetSkillObject()
        {
            return DataStorage.GetObject(Skill, typeof(SkillInfo)) as SkillInfo;
        }
		#region Sugar
		public static object ReadEquipAttrEffectExInfo(IDataReader reader)
		{
			EquipAttrEffectExInfo obj = new EquipAttrEffectExInfo();
			obj.Attr = (AllAttrValue)AttributeModelFormatter.AllAttrValueTypeInfo.Read(reader.Node("Attr"));
			// Items are appended to the list created by the field initializer.
			foreach (var item in reader.Nodes("AttrPlus"))
			{
				obj.AttrPlus.Add((AttrItem)AttributeModelFormatter.AttrItemTypeInfo.Read(item));
			}
			obj.Skill = ObjectType.ReadString(reader.Node("Skill"));
			return obj;
		}

		public static void WriteEquipAttrEffectExInfo(IDataWriter writer, object value)
		{
			EquipAttrEffectExInfo obj = (EquipAttrEffectExInfo)value;
			if(obj == null) return;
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
				// A null AttrPlus is written as an empty node list, so it reads back as empty.
				writer.Nodes("AttrPlus", 0).Finish();
			}
			ObjectType.WriteString(writer.Node("Skill"), obj.Skill);
		}

		public static object CloneEquipAttrEffectExInfo(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				return autoNew ? new EquipAttrEffectExInfo() : null;
			}
		
			EquipAttrEffectExInfo src = (EquipAttrEffectExInfo)source; 
			EquipAttrEffectExInfo tag = (target != null) ? (EquipAttrEffectExInfo)target : new EquipAttrEffectExInfo(); 
			// Attr is cloned with a null target, so the clone never shares it with the source.
			tag.Attr = (AllAttrValue)AttributeModelFormatter.AllAttrValueTypeInfo.Clone(src.Attr, null, autoNew);
			// Cleared before refilling so a reused target does not keep old items.
			tag.AttrPlus.Clear();
			foreach (var item in src.AttrPlus)
			{
				tag.AttrPlus.Add((AttrItem)AttributeModelFormatter.AttrItemTypeInfo.Clone(item, null, autoNew));
			}
			// Strings are immutable, so sharing the reference is enough.
			tag.Skill = src.Skill;
			return tag;
		}

		public static bool ObjectEqualsEquipAttrEffectExInfo(object obj1, object obj2)
		{
			EquipAttrEffectExInfo a = (EquipAttrEffectExInfo)obj1;
			EquipAttrEffectExInfo b = (EquipAttrEffectExInfo)obj2;
			if (a == null && b == null) return true;
			if (a == null || b == null) return false;
			if (!AttributeModelFormatter.AllAttrValueTypeInfo.ObjectEquals(a.Attr, b.Attr)) return false;
			if (a.AttrPlus.Count != b.AttrPlus.Count) return false;
			// Items are compared index by index, so the same items in another order are unequal.
			for (int i = 0; i < a.AttrPlus.Count; i++)
			{
				if (!AttributeModelFormatter.AttrItemTypeInfo.ObjectEquals(a.AttrPlus[i], b.AttrPlus[i])) return false;
			}
			// String inequality in C# compares contents, not references.
			if (a.Skill != b.Skill) return false;
			return true;
		}

		public static void ExchangeEquipAttrEffectExInfo(object obj, IExchange ex)
		{
			EquipAttrEffectExInfo val = (EquipAttrEffectExInfo)obj;
			if(val == null) return;
			val.Attr = (AllAttrValue)ex.Exchange("Attr", val.Attr);
			val.AttrPlus = (List<AttrItem>)ex.Exchange("AttrPlus", val.AttrPlus);
			val.Skill = (string)ex.Exchange("Skill", val.Skill);
		}
		#endregion Sugar
    }
}
