/*
 * Converts a MonsterInfo to and from Melvitor reader and writer nodes, and supplies clone,
 * equality and exchange routines for it. Each routine walks the fields in the same order under the
 * same string keys. A key renamed in one routine but not in the others makes that field read,
 * write or exchange under a different name than the rest. Lists go through Nodes, one item per
 * element, while attribute and use-limit entries are handed to the AttributeModelFormatter and
 * MonsterModelFormatter type infos. None of the routines touches the cached UnitProps, so it is
 * neither written, copied nor compared.
 */
using Melvitor;
using System;
using System.Collections.Generic;
using System.Linq;
using ZalreRen.Models.AttributeModel;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.MonsterModel;

namespace ZalreRen.Models.MonsterModel
{
    partial class MonsterInfo
    {
        /// <summary>
        /// Builds a fresh MonsterInfo from one reader node. The object is created first, so every
        /// list field starts as the empty list from its initializer and each loop below appends to
        /// that list.
        /// </summary>
        public static object ReadMonsterInfo(IDataReader reader)
        {
            MonsterInfo valueInstance = new MonsterInfo();
            // Each scalar is read from the child node named after the field and cast to the
            // field's type.
            valueInstance.Id = (System.String)(ObjectType.ReadString(reader.Node("Id")));
			valueInstance.Name = (System.String)(ObjectType.ReadString(reader.Node("Name")));
			valueInstance.IsNTR = (System.Boolean)(ObjectType.ReadBoolean(reader.Node("IsNTR")));
			valueInstance.Race = (System.String)(ObjectType.ReadString(reader.Node("Race")));
			// Enums are read through ReadEnum with the target enum type and then cast back to it.
			valueInstance.Profession = (global::ZalreRen.Models.CoreModels.CharacterProfessionType)(ObjectType.ReadEnum(reader.Node("Profession"), typeof(global::ZalreRen.Models.CoreModels.CharacterProfessionType)));
			valueInstance.Quality = (global::ZalreRen.Models.InventoryModels.QualityType)(ObjectType.ReadEnum(reader.Node("Quality"), typeof(global::ZalreRen.Models.InventoryModels.QualityType)));
			valueInstance.NormalAtk = (System.String)(ObjectType.ReadString(reader.Node("NormalAtk")));
            // Each child reader from Nodes becomes one element. Element order matters for Skills,
            // because SkillWeight and IsRebacks are matched to it by index.
            foreach(var reader2 in reader.Nodes("Skills"))
            {
                valueInstance.Skills.Add((System.String)(ObjectType.ReadString(reader2)));
            }
            foreach(var reader2 in reader.Nodes("PassivitySkills"))
            {
                valueInstance.PassivitySkills.Add((System.String)(ObjectType.ReadString(reader2)));
            }
			// Attr is read as one whole AllAttrValue by the attribute formatter rather than field
			// by field.
			valueInstance.Attr = (global::ZalreRen.Models.AttributeModel.AllAttrValue)(global::ZalreRen.Models.AttributeModel.AttributeModelFormatter.AllAttrValueTypeInfo.Read(reader.Node("Attr")));
            foreach(var reader2 in reader.Nodes("AddAttr"))
            {
                // Each AddAttr entry is decoded by the AttrItem type info and cast back to
                // AttrItem.
                valueInstance.AddAttr.Add((global::ZalreRen.Models.AttributeModel.AttrItem)(global::ZalreRen.Models.AttributeModel.AttributeModelFormatter.AttrItemTypeInfo.Read(reader2)));
            }
			valueInstance.Lv = (System.Int32)(ObjectType.ReadInt32(reader.Node("Lv")));
			valueInstance.Scale = (System.Int32)(ObjectType.ReadInt32(reader.Node("Scale")));
			valueInstance.Icon = (System.String)(ObjectType.ReadString(reader.Node("Icon")));
			valueInstance.ResFight = (System.String)(ObjectType.ReadString(reader.Node("ResFight")));
			valueInstance.Rescue = (System.String)(ObjectType.ReadString(reader.Node("Rescue")));
			valueInstance.RescueUI = (System.String)(ObjectType.ReadString(reader.Node("RescueUI")));
			valueInstance.ElementType = (global::ZalreRen.Models.CoreModels.CharacterElementType)(ObjectType.ReadEnum(reader.Node("ElementType"), typeof(global::ZalreRen.Models.CoreModels.CharacterElementType)));
			// The key is the lowercase isNpc, the same spelling as the field, so stored data must
			// use that spelling too.
			valueInstance.isNpc = (System.Boolean)(ObjectType.ReadBoolean(reader.Node("isNpc")));
            // SkillWeight and IsRebacks are read with whatever lengths are stored, independent of
            // how many Skills were read.
            foreach(var reader2 in reader.Nodes("SkillWeight"))
            {
                valueInstance.SkillWeight.Add((System.Int32)(ObjectType.ReadInt32(reader2)));
            }
            foreach(var reader2 in reader.Nodes("IsRebacks"))
            {
                valueInstance.IsRebacks.Add((System.Boolean)(ObjectType.ReadBoolean(reader2)));
            }
			// Stored as is; a 0 here is what GetSkillList treats as one draw per skill.
			valueInstance.SkillCount = (System.Int32)(ObjectType.ReadInt32(reader.Node("SkillCount")));
			valueInstance.ChangeId = (System.String)(ObjectType.ReadString(reader.Node("ChangeId")));
			// condType and condArgs keep the lowercase keys of their fields.
			valueInstance.condType = (System.Int32)(ObjectType.ReadInt32(reader.Node("condType")));
            foreach(var reader2 in reader.Nodes("condArgs"))
            {
                valueInstance.condArgs.Add((System.String)(ObjectType.ReadString(reader2)));
            }
            foreach(var reader2 in reader.Nodes("Uselimit"))
            {
                // Use-limit entries are decoded by MonsterModelFormatter's SkillUselimitInfo type
                // info.
                valueInstance.Uselimit.Add((global::ZalreRen.Models.MonsterModel.SkillUselimitInfo)(global::ZalreRen.Models.MonsterModel.MonsterModelFormatter.SkillUselimitInfoTypeInfo.Read(reader2)));
            }
            foreach(var reader2 in reader.Nodes("FiveElements"))
            {
                valueInstance.FiveElements.Add((System.Int32)(ObjectType.ReadInt32(reader2)));
            }
			// Type is read last, matching its place in WriteMonsterInfo.
			valueInstance.Type = (System.String)(ObjectType.ReadString(reader.Node("Type")));
			return valueInstance;
        }

        /// <summary>
        /// Writes every field under the same keys that ReadMonsterInfo looks up, so any key change
        /// has to be made in both methods together.
        /// </summary>
        public static void WriteMonsterInfo(IDataWriter writer, object value)
        {
            MonsterInfo obj = (MonsterInfo)value;
            // A null value writes nothing at all, not even the empty list nodes.
            if(obj == null)
            {
                return;
            }
            // Strings, booleans, ints and enums each go to the child node named after the field.
            ObjectType.WriteString(writer.Node("Id"), obj.Id);
			ObjectType.WriteString(writer.Node("Name"), obj.Name);
			ObjectType.WriteBoolean(writer.Node("IsNTR"), obj.IsNTR);
			ObjectType.WriteString(writer.Node("Race"), obj.Race);
			ObjectType.WriteEnum(writer.Node("Profession"), obj.Profession);
			ObjectType.WriteEnum(writer.Node("Quality"), obj.Quality);
			ObjectType.WriteString(writer.Node("NormalAtk"), obj.NormalAtk);
            // Each list states its count to Nodes, writes one Item per element and calls Finish.
            if(obj.Skills != null)
            {
                var writer3 = writer.Nodes("Skills", obj.Skills.Count);
                foreach(var item2 in obj.Skills)
                {
                    ObjectType.WriteString(writer3.Item(), item2);
                }
                writer3.Finish();
            }
            else
            {
                // A null list still writes a list node with count 0, so the key is present for
                // every non-null object.
                writer.Nodes("Skills", 0).Finish();;
            }
            if(obj.PassivitySkills != null)
            {
                var writer3 = writer.Nodes("PassivitySkills", obj.PassivitySkills.Count);
                foreach(var item2 in obj.PassivitySkills)
                {
                    ObjectType.WriteString(writer3.Item(), item2);
                }
                writer3.Finish();
            }
            else
            {
                writer.Nodes("PassivitySkills", 0).Finish();;
            }
			// Attr is passed to the formatter as it is, with no null check here.
			global::ZalreRen.Models.AttributeModel.AttributeModelFormatter.AllAttrValueTypeInfo.Write(writer.Node("Attr"), (global::ZalreRen.Models.AttributeModel.AllAttrValue)(obj.Attr));
            if(obj.AddAttr != null)
            {
                // AddAttr entries are written one per Item through the AttrItem type info.
                var writer3 = writer.Nodes("AddAttr", obj.AddAttr.Count);
                foreach(var item2 in obj.AddAttr)
                {
                    global::ZalreRen.Models.AttributeModel.AttributeModelFormatter.AttrItemTypeInfo.Write(writer3.Item(), (global::ZalreRen.Models.AttributeModel.AttrItem)(item2));
                }
                writer3.Finish();
            }
            else
            {
                writer.Nodes("AddAttr", 0).Finish();;
            }
			ObjectType.WriteInt32(writer.Node("Lv"), obj.Lv);
			ObjectType.WriteInt32(writer.Node("Scale"), obj.Scale);
			ObjectType.WriteString(writer.Node("Icon"), obj.Icon);
			ObjectType.WriteString(writer.Node("ResFight"), obj.ResFight);
			ObjectType.WriteString(writer.Node("Rescue"), obj.Rescue);
			ObjectType.WriteString(writer.Node("RescueUI"), obj.RescueUI);
			ObjectType.WriteEnum(writer.Node("ElementType"), obj.ElementType);
			// Written under isNpc, the same key ReadMonsterInfo reads.
			ObjectType.WriteBoolean(writer.Node("isNpc"), obj.isNpc);
            if(obj.SkillWeight != null)
            {
                // SkillWeight and IsRebacks are written with their own counts; they are not padded
                // to the length of Skills.
                var writer3 = writer.Nodes("SkillWeight", obj.SkillWeight.Count);
                foreach(var item2 in obj.SkillWeight)
                {
                    ObjectType.WriteInt32(writer3.Item(), item2);
                }
                writer3.Finish();
            }
            else
            {
                writer.Nodes("SkillWeight", 0).Finish();;
            }
            if(obj.IsRebacks != null)
            {
                var writer3 = writer.Nodes("IsRebacks", obj.IsRebacks.Count);
                foreach(var item2 in obj.IsRebacks)
                {
                    ObjectType.WriteBoolean(writer3.Item(), item2);
                }
                writer3.Finish();
            }
            else
            {
                writer.Nodes("IsRebacks", 0).Finish();;
            }
			// SkillCount is written as is, including 0.
			ObjectType.WriteInt32(writer.Node("SkillCount"), obj.SkillCount);
			ObjectType.WriteString(writer.Node("ChangeId"), obj.ChangeId);
			ObjectType.WriteInt32(writer.Node("condType"), obj.condType);
            if(obj.condArgs != null)
            {
                var writer3 = writer.Nodes("condArgs", obj.condArgs.Count);
                foreach(var item2 in obj.condArgs)
                {
                    ObjectType.WriteString(writer3.Item(), item2);
                }
                writer3.Finish();
            }
            else
            {
                writer.Nodes("condArgs", 0).Finish();;
            }
            if(obj.Uselimit != null)
            {
                // Use-limit entries are written through the SkillUselimitInfo type info, one per
                // Item.
                var writer3 = writer.Nodes("Uselimit", obj.Uselimit.Count);
                foreach(var item2 in obj.Uselimit)
                {
                    global::ZalreRen.Models.MonsterModel.MonsterModelFormatter.SkillUselimitInfoTypeInfo.Write(writer3.Item(), (global::ZalreRen.Models.MonsterModel.SkillUselimitInfo)(item2));
                }
                writer3.Finish();
            }
            else
            {
                writer.Nodes("Uselimit", 0).Finish();;
            }
            if(obj.FiveElements != null)
            {
                var writer3 = writer.Nodes("FiveElements", obj.FiveElements.Count);
                foreach(var item2 in obj.FiveElements)
                {
                    ObjectType.WriteInt32(writer3.Item(), item2);
                }
                writer3.Finish();
            }
            else
            {
                writer.Nodes("FiveElements", 0).Finish();;
            }
			// Type is the last field written, matching the order of the other routines.
			ObjectType.WriteString(writer.Node("Type"), obj.Type);
        }

        /// <summary>
        /// Copies source into target, or into a new MonsterInfo when target is null. With a null
        /// source it returns a new empty MonsterInfo if autoNew is set, and null otherwise.
        /// </summary>
        public static object CloneMonsterInfo(object source, object target, bool autoNew)
        {
            if(source == null)
            {
                return autoNew ? new MonsterInfo() : null;
            }

            MonsterInfo objSource = (MonsterInfo)source;
            // A supplied target is overwritten in place and returned. Its own cached UnitProps is
            // left as it was, so a later GetUnitProps call on it refills that object.
            MonsterInfo objTarget = target != null ? (MonsterInfo)target : new MonsterInfo();
            objTarget.Id = objSource.Id;
			objTarget.Name = objSource.Name;
			objTarget.IsNTR = objSource.IsNTR;
			objTarget.Race = objSource.Race;
			objTarget.Profession = objSource.Profession;
			objTarget.Quality = objSource.Quality;
			objTarget.NormalAtk = objSource.NormalAtk;
            // Lists are cleared and refilled instead of being replaced, so anyone holding the
            // target's list instance sees the new contents. String and number elements are added
            // as they are.
            objTarget.Skills.Clear();
            foreach(var item in objSource.Skills)
            {
                objTarget.Skills.Add(item);
            }
            objTarget.PassivitySkills.Clear();
            foreach(var item in objSource.PassivitySkills)
            {
                objTarget.PassivitySkills.Add(item);
            }
			// Attr is cloned with a null target, so the target's previous Attr instance is not
			// reused and the field takes whatever the formatter returns.
			objTarget.Attr = (global::ZalreRen.Models.AttributeModel.AllAttrValue)(global::ZalreRen.Models.AttributeModel.AttributeModelFormatter.AllAttrValueTypeInfo.Clone(objSource.Attr, null, autoNew));
            objTarget.AddAttr.Clear();
            foreach(var item in objSource.AddAttr)
            {
                // Each AddAttr entry goes through the AttrItem type info's Clone with a null
                // target and the caller's autoNew, rather than being added directly.
                objTarget.AddAttr.Add((global::ZalreRen.Models.AttributeModel.AttrItem)(global::ZalreRen.Models.AttributeModel.AttributeModelFormatter.AttrItemTypeInfo.Clone(item, null, autoNew)));
            }
			objTarget.Lv = objSource.Lv;
			objTarget.Scale = objSource.Scale;
			objTarget.Icon = objSource.Icon;
			objTarget.ResFight = objSource.ResFight;
			objTarget.Rescue = objSource.Rescue;
			objTarget.RescueUI = objSource.RescueUI;
			objTarget.ElementType = objSource.ElementType;
			objTarget.isNpc = objSource.isNpc;
            objTarget.SkillWeight.Clear();
            foreach(var item in objSource.SkillWeight)
            {
                objTarget.SkillWeight.Add(item);
            }
            objTarget.IsRebacks.Clear();
            foreach(var item in objSource.IsRebacks)
            {
                objTarget.IsRebacks.Add(item);
            }
			// Scalars such as SkillCount, ChangeId and condType are assigned directly.
			objTarget.SkillCount = objSource.SkillCount;
			objTarget.ChangeId = objSource.ChangeId;
			objTarget.condType = objSource.condType;
            objTarget.condArgs.Clear();
            foreach(var item in objSource.condArgs)
            {
                objTarget.condArgs.Add(item);
            }
            objTarget.Uselimit.Clear();
            foreach(var item in objSource.Uselimit)
            {
                // Use-limit entries are cloned the same way, through the SkillUselimitInfo type
                // info.
                objTarget.Uselimit.Add((global::ZalreRen.Models.MonsterModel.SkillUselimitInfo)(global::ZalreRen.Models.MonsterModel.MonsterModelFormatter.SkillUselimitInfoTypeInfo.Clone(item, null, autoNew)));
            }
            objTarget.FiveElements.Clear();
            foreach(var item in objSource.FiveElements)
            {
                objTarget.FiveElements.Add(item);
            }
			objTarget.Type = objSource.Type;
            // The returned object is target itself when one was given.
            return objTarget;
        }

        /// <summary>
        /// Compares two MonsterInfo values field by field and returns false at the first
        /// difference. Two nulls count as equal and one null as unequal. Both casts need
        /// MonsterInfo or null; any other type throws InvalidCastException.
        /// </summary>
        public static bool ObjectEqualsMonsterInfo(object obj1, object obj2)
        {
            MonsterInfo source = (MonsterInfo)obj1;
            MonsterInfo target = (MonsterInfo)obj2;
            if(source == null && target == null)
            {
                return true;
            }
            if(source == null || target == null)
            {
                return false;
            }
            // Strings are compared with ==, so by value and case-sensitive, and two nulls match.
            if(source.Id != target.Id) return false;
			if(source.Name != target.Name) return false;
			if(source.IsNTR != target.IsNTR) return false;
			if(source.Race != target.Race) return false;
			if(source.Profession != target.Profession) return false;
			if(source.Quality != target.Quality) return false;
			if(source.NormalAtk != target.NormalAtk) return false;
            // Lists need equal counts and equal elements at each index, so the same skills in a
            // different order count as different.
            if(source.Skills.Count != target.Skills.Count) return false;
            for(int i = 0; i < source.Skills.Count; i ++)
            {
            if(source.Skills[i] != target.Skills[i]) return false;
            }
            if(source.PassivitySkills.Count != target.PassivitySkills.Count) return false;
            for(int i = 0; i < source.PassivitySkills.Count; i ++)
            {
            if(source.PassivitySkills[i] != target.PassivitySkills[i]) return false;
            }
			// Attr, and each AddAttr and Uselimit entry, are compared through their formatter type
			// infos rather than by reference.
			if(!global::ZalreRen.Models.AttributeModel.AttributeModelFormatter.AllAttrValueTypeInfo.ObjectEquals(source.Attr, target.Attr)) return false;
            if(source.AddAttr.Count != target.AddAttr.Count) return false;
            for(int i = 0; i < source.AddAttr.Count; i ++)
            {
            if(!global::ZalreRen.Models.AttributeModel.AttributeModelFormatter.AttrItemTypeInfo.ObjectEquals(source.AddAttr[i], target.AddAttr[i])) return false;
            }
			if(source.Lv != target.Lv) return false;
			if(source.Scale != target.Scale) return false;
			if(source.Icon != target.Icon) return false;
			if(source.ResFight != target.ResFight) return false;
			if(source.Rescue != target.Rescue) return false;
			if(source.RescueUI != target.RescueUI) return false;
			if(source.ElementType != target.ElementType) return false;
			if(source.isNpc != target.isNpc) return false;
            // SkillWeight and IsRebacks are compared on their own, so two monsters with the same
            // Skills but different weights are unequal.
            if(source.SkillWeight.Count != target.SkillWeight.Count) return false;
            for(int i = 0; i < source.SkillWeight.Count; i ++)
            {
            if(source.SkillWeight[i] != target.SkillWeight[i]) return false;
            }
            if(source.IsRebacks.Count != target.IsRebacks.Count) return false;
            for(int i = 0; i < source.IsRebacks.Count; i ++)
            {
            if(source.IsRebacks[i] != target.IsRebacks[i]) return false;
            }
			if(source.SkillCount != target.SkillCount) return false;
			if(source.ChangeId != target.ChangeId) return false;
			if(source.condType != target.condType) return false;
            if(source.condArgs.Count != target.condArgs.Count) return false;
            for(int i = 0; i < source.condArgs.Count; i ++)
            {
            if(source.condArgs[i] != target.condArgs[i]) return false;
            }
            if(source.Uselimit.Count != target.Uselimit.Count) return false;
            for(int i = 0; i < source.Uselimit.Count; i ++)
            {
            if(!global::ZalreRen.Models.MonsterModel.MonsterModelFormatter.SkillUselimitInfoTypeInfo.ObjectEquals(source.Uselimit[i], target.Uselimit[i])) return false;
            }
            if(source.FiveElements.Count != target.FiveElements.Count) return false;
            for(int i = 0; i < source.FiveElements.Count; i ++)
            {
            if(source.FiveElements[i] != target.FiveElements[i]) return false;
            }
			// Type is the last check; reaching the end means every listed field matched.
			if(source.Type != target.Type) return false;
            return true;
        }

        /// <summary>
        /// Passes each field with its key and current value to the IExchange and stores what comes
        /// back, so the exchanger can read, replace or keep each value. A null object is skipped
        /// entirely.
        /// </summary>
        public static void ExchangeMonsterInfo(object obj, IExchange ex)
        {
            MonsterInfo objInstance = (MonsterInfo)obj;
            if(objInstance == null)
            {
                return;
            }
            // Keys match the ones used by ReadMonsterInfo and WriteMonsterInfo.
            objInstance.Id = (System.String)(ex.Exchange("Id", objInstance.Id));
			objInstance.Name = (System.String)(ex.Exchange("Name", objInstance.Name));
			objInstance.IsNTR = (System.Boolean)(ex.Exchange("IsNTR", objInstance.IsNTR));
			objInstance.Race = (System.String)(ex.Exchange("Race", objInstance.Race));
			objInstance.Profession = (global::ZalreRen.Models.CoreModels.CharacterProfessionType)(ex.Exchange("Profession", objInstance.Profession));
			objInstance.Quality = (global::ZalreRen.Models.InventoryModels.QualityType)(ex.Exchange("Quality", objInstance.Quality));
			objInstance.NormalAtk = (System.String)(ex.Exchange("NormalAtk", objInstance.NormalAtk));
			// Unlike CloneMonsterInfo, list fields are replaced by whatever instance Exchange
			// returns. An earlier reference to the old list may then no longer be the field's
			// list.
			objInstance.Skills = (System.Collections.Generic.List<System.String>)(ex.Exchange("Skills", objInstance.Skills));
			objInstance.PassivitySkills = (System.Collections.Generic.List<System.String>)(ex.Exchange("PassivitySkills", objInstance.PassivitySkills));
			objInstance.Attr = (global::ZalreRen.Models.AttributeModel.AllAttrValue)(ex.Exchange("Attr", objInstance.Attr));
			objInstance.AddAttr = (global::System.Collections.Generic.List<global::ZalreRen.Models.AttributeModel.AttrItem>)ex.Exchange("AddAttr", objInstance.AddAttr);
			// Value-type results are unboxed by these casts, so a null return here throws
			// NullReferenceException.
			objInstance.Lv = (System.Int32)(ex.Exchange("Lv", objInstance.Lv));
			objInstance.Scale = (System.Int32)(ex.Exchange("Scale", objInstance.Scale));
			objInstance.Icon = (System.String)(ex.Exchange("Icon", objInstance.Icon));
			objInstance.ResFight = (System.String)(ex.Exchange("ResFight", objInstance.ResFight));
			objInstance.Rescue = (System.String)(ex.Exchange("Rescue", objInstance.Rescue));
			objInstance.RescueUI = (System.String)(ex.Exchange("RescueUI", objInstance.RescueUI));
			objInstance.ElementType = (global::ZalreRen.Models.CoreModels.CharacterElementType)(ex.Exchange("ElementType", objInstance.ElementType));
			objInstance.isNpc = (System.Boolean)(ex.Exchange("isNpc", objInstance.isNpc));
			objInstance.SkillWeight = (System.Collections.Generic.List<System.Int32>)(ex.Exchange("SkillWeight", objInstance.SkillWeight));
			objInstance.IsRebacks = (System.Collections.Generic.List<System.Boolean>)(ex.Exchange("IsRebacks", objInstance.IsRebacks));
			objInstance.SkillCount = (System.Int32)(ex.Exchange("SkillCount", objInstance.SkillCount));
			objInstance.ChangeId = (System.String)(ex.Exchange("ChangeId", objInstance.ChangeId));
			objInstance.condType = (System.Int32)(ex.Exchange("condType", objInstance.condType));
			objInstance.condArgs = (System.Collections.Generic.List<System.String>)(ex.Exchange("condArgs", objInstance.condArgs));
			// Uselimit and AddAttr are exchanged as whole lists; their entries are not passed
			// through the formatter type infos here.
			objInstance.Uselimit = (global::System.Collections.Generic.List<global::ZalreRen.Models.MonsterModel.SkillUselimitInfo>)ex.Exchange("Uselimit", objInstance.Uselimit);
			objInstance.FiveElements = (System.Collections.Generic.List<System.Int32>)(ex.Exchange("FiveElements", objInstance.FiveElements));
			// Type is exchanged last, in the same order as the other routines.
			objInstance.Type = (System.String)(ex.Exchange("Type", objInstance.Type));
        }
    }
}
