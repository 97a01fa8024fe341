/*
 * Describes one level of a skill-equip entry: its cost list, upgrade time, skill ids, experience
 * and lock counts and element values. It also looks up the active skill and the item object
 * through DataStorage. The second partial part adds static helpers that read, write, clone,
 * compare and exchange the fields by node name. Each helper handles the same eleven fields in the
 * same order, so a field left out of one helper is lost by that operation. Read always builds a
 * new instance, Write skips a null instance and writes null lists as empty, and Clone can refill
 * an existing target.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EnumsNET;
using Melvitor;
using ZalreRen.Models.InventoryModels;
namespace ZalreRen.Models.BattleModels
{
    public partial class SkillEquipLvInfo
    {
        public int Lv;//等级
        public string LvName;//名称
        public string Item;
        public List<PlayerInventoryItem> UpCost = new List<PlayerInventoryItem>();//提升消耗（多少人员经验值）
        public int UpTime;//升级所需时间（单位秒）
        public List<string> Skills = new List<string>();//技能【包括主动和被动技能】
        public int WordCount;//领会书卷数量（品质：蓝色=技能经验点300，紫色=技能经验点600，金色=技能经验点2000）
        public int TotalExp;//累计技能经验点（等级提升条件）
        public int LockCount;//解除锁链花费数量（每条）
        public List<ElementItem> BreakElementValue = new List<ElementItem>();
        
        public List<string> ChangeSkills = new List<string>();//改变的技能【点击学习可以替换技能组中的技能】

        /// <summary>
        /// Returns ChangeSkills whenever it holds at least one id, otherwise Skills. The list
        /// itself is returned, not a copy, so changes the caller makes alter this level. Example:
        /// Skills [a, b] with ChangeSkills [c] gives [c]; with ChangeSkills empty it gives [a, b].
        /// </summary>
        public List<string> GetSkills()
        {
            if (ChangeSkills.Count > 0)
            {
                return ChangeSkills;
            }
            else
            {
                return Skills;
            }
        }
        /// <summary>
        /// Looks up only the first id of the list chosen by GetSkills, so with ChangeSkills [c] and
        /// Skills [a, b] it fetches c. It returns null without calling DataStorage when that list
        /// is empty.
        /// </summary>
        public SkillInfo GetSkillInfo()
        {
            List<string> skills = GetSkills();
            if (skills.Count > 0)
            {
                return DataStorage.GetObject<SkillInfo>(skills[0]);
            }
            return null;
        }
        /// <summary>
        /// Looks up the Item id through DataStorage; the as cast yields null when the returned
        /// object is not an InventoryItemInfo.
        /// </summary>
        public InventoryItemInfo GetItemObject()
        {
            return DataStorage.GetObject(Item, typeof(InventoryItemInfo)) as InventoryItemInfo;
        }
    }
}
namespace ZalreRen.Models.BattleModels
{
    public partial class SkillEquipLvInfo
    {
        /// <summary>
        /// Builds a fresh instance and fills each field from the reader node of the same name. List
        /// nodes are appended to the empty lists the field initialisers create, so each list holds
        /// exactly the items read. Nested cost and element entries are parsed by the type infos of
        /// InventoryModelFormatter.
        /// </summary>
        public static object ReadSkillEquipLvInfo(IDataReader reader)
        {
            SkillEquipLvInfo ret = new SkillEquipLvInfo();

			ret.Lv = ObjectType.ReadInt32(reader.Node("Lv")); //	int
			ret.LvName = ObjectType.ReadString(reader.Node("LvName")); //	string
			ret.Item = ObjectType.ReadString(reader.Node("Item")); //	string
			foreach(var v in reader.Nodes("UpCost"))
			{
				ret.UpCost.Add((InventoryModels.PlayerInventoryItem)InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Read(v)); //	PlayerInventoryItem
			}
			ret.UpTime = ObjectType.ReadInt32(reader.Node("UpTime")); //	int
			foreach(var v in reader.Nodes("Skills"))
			{
				ret.Skills.Add(ObjectType.ReadString(v)); //	string
			}
			ret.WordCount = ObjectType.ReadInt32(reader.Node("WordCount")); //	int
			ret.TotalExp = ObjectType.ReadInt32(reader.Node("TotalExp")); //	int
			ret.LockCount = ObjectType.ReadInt32(reader.Node("LockCount")); //	int
			foreach(var v in reader.Nodes("BreakElementValue"))
			{
				ret.BreakElementValue.Add((InventoryModels.ElementItem)InventoryModels.InventoryModelFormatter.ElementItemTypeInfo.Read(v)); //	ElementItem
			}
			foreach(var v in reader.Nodes("ChangeSkills"))
			{
				ret.ChangeSkills.Add(ObjectType.ReadString(v)); //	string
			}
            return ret;
        }

        /// <summary>
        /// A null value writes nothing at all. A null list is still written as a node with count
        /// zero, so a later read gets an empty list rather than a missing one. Each list node is
        /// opened with its element count, given one Item() per element, and closed with Finish().
        /// </summary>
        public static void WriteSkillEquipLvInfo(IDataWriter writer, object value)
        {
            SkillEquipLvInfo obj = (SkillEquipLvInfo)value;
            if (obj == null)
                return;

			ObjectType.WriteInt32(writer.Node("Lv"), obj.Lv); //	int
			ObjectType.WriteString(writer.Node("LvName"), obj.LvName); //	string
			ObjectType.WriteString(writer.Node("Item"), obj.Item); //	string
			if(obj.UpCost != null)
			{
				var el_UpCost = writer.Nodes("UpCost", obj.UpCost.Count); //	PlayerInventoryItem
				foreach(var v in obj.UpCost)
				{
					InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Write(el_UpCost.Item(), (InventoryModels.PlayerInventoryItem)v);
				}
				el_UpCost.Finish();
			}
			else
			{
				writer.Nodes("UpCost", 0).Finish();
			}
			ObjectType.WriteInt32(writer.Node("UpTime"), obj.UpTime); //	int
			if(obj.Skills != null)
			{
				var el_Skills = writer.Nodes("Skills", obj.Skills.Count); //	string
				foreach(var v in obj.Skills)
				{
					ObjectType.WriteString(el_Skills.Item(), v);
				}
				el_Skills.Finish();
			}
			else
			{
				writer.Nodes("Skills", 0).Finish();
			}
			ObjectType.WriteInt32(writer.Node("WordCount"), obj.WordCount); //	int
			ObjectType.WriteInt32(writer.Node("TotalExp"), obj.TotalExp); //	int
			ObjectType.WriteInt32(writer.Node("LockCount"), obj.LockCount); //	int
			if(obj.BreakElementValue != null)
			{
				var el_BreakElementValue = writer.Nodes("BreakElementValue", obj.BreakElementValue.Count); //	ElementItem
				foreach(var v in obj.BreakElementValue)
				{
					InventoryModels.InventoryModelFormatter.ElementItemTypeInfo.Write(el_BreakElementValue.Item(), (InventoryModels.ElementItem)v);
				}
				el_BreakElementValue.Finish();
			}
			else
			{
				writer.Nodes("BreakElementValue", 0).Finish();
			}
			if(obj.ChangeSkills != null)
			{
				var el_ChangeSkills = writer.Nodes("ChangeSkills", obj.ChangeSkills.Count); //	string
				foreach(var v in obj.ChangeSkills)
				{
					ObjectType.WriteString(el_ChangeSkills.Item(), v);
				}
				el_ChangeSkills.Finish();
			}
			else
			{
				writer.Nodes("ChangeSkills", 0).Finish();
			}
        }
        /// <summary>
        /// Copies source into target, or into a new instance when target is null. With a null
        /// source it returns a default instance if autoNew is set, else null, and leaves target
        /// untouched.
        /// </summary>
        public static object CloneSkillEquipLvInfo(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new SkillEquipLvInfo() : null;
            }

            SkillEquipLvInfo s = (SkillEquipLvInfo)source;
            SkillEquipLvInfo r = target != null ? (SkillEquipLvInfo)target : new SkillEquipLvInfo();

			r.Lv = s.Lv;
			r.LvName = s.LvName;
			r.Item = s.Item;
			// The target's lists are cleared first, so entries it held before are dropped rather
			// than merged. Cost items are cloned with a null target, which gives new instances
			// rather than references shared with the source.
			r.UpCost.Clear();
			foreach(var v in s.UpCost)
			{
				r.UpCost.Add((InventoryModels.PlayerInventoryItem)InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Clone(v, null, autoNew)); //	PlayerInventoryItem
			}
			r.UpTime = s.UpTime;
			r.Skills.Clear();
			// Strings are immutable, so adding the same references makes the skill list an
			// independent copy.
			foreach(var v in s.Skills)
			{
				r.Skills.Add(v); //	string
			}
			r.WordCount = s.WordCount;
			r.TotalExp = s.TotalExp;
			r.LockCount = s.LockCount;
			r.BreakElementValue.Clear();
			foreach(var v in s.BreakElementValue)
			{
				r.BreakElementValue.Add((InventoryModels.ElementItem)InventoryModels.InventoryModelFormatter.ElementItemTypeInfo.Clone(v, null, autoNew)); //	ElementItem
			}
			r.ChangeSkills.Clear();
			foreach(var v in s.ChangeSkills)
			{
				r.ChangeSkills.Add(v); //	string
			}
            return r;
        }

        /// <summary>
        /// Two nulls are equal and a single null is not. Lists compare by count and then index by
        /// index, so order matters: Skills [a, b] and [b, a] are unequal. Strings use ==, which
        /// compares their values.
        /// </summary>
        public static bool ObjectEqualsSkillEquipLvInfo(object obj1, object obj2)
        {
            SkillEquipLvInfo o1 = (SkillEquipLvInfo)obj1;
            SkillEquipLvInfo o2 = (SkillEquipLvInfo)obj2;

            if (o1 == null && o2 == null)
                return true;

            if (o1 == null || o2 == null)
                return false;

		
			if(o1.Lv != o2.Lv) //	int
				 return false;
		
			if(o1.LvName != o2.LvName) //	string
				 return false;
		
			if(o1.Item != o2.Item) //	string
				 return false;
		
			if(o1.UpCost.Count != o2.UpCost.Count) //	PlayerInventoryItem
				return false;
			for(int i = 0; i < o1.UpCost.Count; i++)
			{
				if (!InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.ObjectEquals(o1.UpCost[i], o2.UpCost[i]))
					return false;
			}
			if(o1.UpTime != o2.UpTime) //	int
				 return false;
		
			if(o1.Skills.Count != o2.Skills.Count) //	string
				return false;
			for(int i = 0; i < o1.Skills.Count; i++)
			{
				if(o1.Skills[i] != o2.Skills[i])
				 return false;
			}
			if(o1.WordCount != o2.WordCount) //	int
				 return false;
		
			if(o1.TotalExp != o2.TotalExp) //	int
				 return false;
		
			if(o1.LockCount != o2.LockCount) //	int
				 return false;
		
			if(o1.BreakElementValue.Count != o2.BreakElementValue.Count) //	ElementItem
				return false;
			for(int i = 0; i < o1.BreakElementValue.Count; i++)
			{
				if (!InventoryModels.InventoryModelFormatter.ElementItemTypeInfo.ObjectEquals(o1.BreakElementValue[i], o2.BreakElementValue[i]))
					return false;
			}
			if(o1.ChangeSkills.Count != o2.ChangeSkills.Count) //	string
				return false;
			for(int i = 0; i < o1.ChangeSkills.Count; i++)
			{
				if(o1.ChangeSkills[i] != o2.ChangeSkills[i])
				 return false;
			}
            return true;
        }

        /// <summary>
        /// Passes each field's name and current value to ex.Exchange and stores what it returns.
        /// The returned object must match the field's type or the cast throws, and the list fields
        /// are replaced by whatever list comes back.
        /// </summary>
        public static void ExchangeSkillEquipLvInfo(object obj, IExchange ex)
        {
            SkillEquipLvInfo o = (SkillEquipLvInfo)obj;
            if (o == null)
                return;

			o.Lv = (int)ex.Exchange("Lv", o.Lv);
			o.LvName = (string)ex.Exchange("LvName", o.LvName);
			o.Item = (string)ex.Exchange("Item", o.Item);
			o.UpCost = (List<InventoryModels.PlayerInventoryItem>)ex.Exchange("UpCost", o.UpCost);
			o.UpTime = (int)ex.Exchange("UpTime", o.UpTime);
			o.Skills = (List<string>)ex.Exchange("Skills", o.Skills);
			o.WordCount = (int)ex.Exchange("WordCount", o.WordCount);
			o.TotalExp = (int)ex.Exchange("TotalExp", o.TotalExp);
			o.LockCount = (int)ex.Exchange("LockCount", o.LockCount);
			o.BreakElementValue = (List<InventoryModels.ElementItem>)ex.Exchange("BreakElementValue", o.BreakElementValue);
			o.ChangeSkills = (List<string>)ex.Exchange("ChangeSkills", o.ChangeSkills);
        }
    }


}
