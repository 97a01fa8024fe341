/*
 * Serialization, deep-copy, equality and exchange hooks for one character level entry, plus
 * lookups that resolve its string keys into stored objects. Plain fields are copied or compared
 * directly, while attribute, inventory and break-event data go through the type-info entries of
 * AttributeModelFormatter, InventoryModelFormatter and CoreModelFormatter. Read and Write use the
 * same node names, so renaming a node in one must be matched in the other. The four lists start
 * non-null; Clone and ObjectEquals dereference them, while Write tolerates a null list by writing
 * an empty array, which reads back as an empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melvitor;
using Melvitor.Synchonizing;
using ZalreRen.Models.InventoryModels;

namespace ZalreRen.Models.CoreModels
{
    public class CharacterLvInfo
    {
        /// <summary>
        /// Key of the CharacterInfo that GetCharacterObject looks up in DataStorage.
        /// </summary>
        public string Character = null;
        public int Lv = 0;
        public int LvExp = 0;
        public string TypeName = null;
        public string Name = null;
        public ZalreRen.Models.AttributeModel.AllAttrValue AddAttr = null;
        /// <summary>
        /// Unlike AddAttr, this starts as an empty list rather than null, which the list handling
        /// in Clone and ObjectEquals depends on.
        /// </summary>
        public List<ZalreRen.Models.AttributeModel.AttrItem> AddAttr2 = new List<ZalreRen.Models.AttributeModel.AttrItem>();

        /// <summary>
        /// Key of the SkillInfo that GetDefaultBreakSkillObject resolves.
        /// </summary>
        public string DefaultBreakSkill = null;
        /// <summary>
        /// Key of the InventoryItemInfo that GetDefaultAttrMaterialObject resolves.
        /// </summary>
        public string DefaultAttrMaterial = null;
        public bool IsSpecBreak = false;
        /// <summary>
        /// BreakCost, AttrMaterials and EventPool are created empty so Read can append to them and
        /// Clone can clear them without a null check.
        /// </summary>
        public List<PlayerInventoryItem> BreakCost = new List<PlayerInventoryItem>();
        public List<PlayerInventoryItem> AttrMaterials = new List<PlayerInventoryItem>();
        public List<ZalreRen.Models.CoreModels.BreakSkillEventInfo> EventPool = new List<BreakSkillEventInfo>();
        public ZalreRen.Models.AttributeModel.AllAttrValue MaxAttr = null;

        public CharacterInfo GetCharacterObject()
        {
            // The as cast makes a stored object of another type come back as null instead of
            // throwing, so callers must check the result.
            return DataStorage.GetObject(Character, typeof(CharacterInfo)) as CharacterInfo;
        }

        public ZalreRen.Models.BattleModels.SkillInfo GetDefaultBreakSkillObject()
        {
            return DataStorage.GetObject(DefaultBreakSkill, typeof(ZalreRen.Models.BattleModels.SkillInfo)) as ZalreRen.Models.BattleModels.SkillInfo;
        }

        public ZalreRen.Models.InventoryModels.InventoryItemInfo GetDefaultAttrMaterialObject()
        {
            return DataStorage.GetObject(DefaultAttrMaterial, typeof(ZalreRen.Models.InventoryModels.InventoryItemInfo)) as ZalreRen.Models.InventoryModels.InventoryItemInfo;
        }

        /// <summary>
        /// Builds a new entry and fills it from named nodes; list nodes are appended item by item
        /// to the lists the constructor already created.
        /// </summary>
        public static object ReadCharacterLvInfo(Melvitor.IDataReader reader)
        {
            CharacterLvInfo value = new CharacterLvInfo();
            value.Character = Melvitor.ObjectType.ReadString(reader.Node("Character")); 
            value.Lv = Melvitor.ObjectType.ReadInt32(reader.Node("Lv")); 
            value.LvExp = Melvitor.ObjectType.ReadInt32(reader.Node("LvExp")); 
            value.TypeName = Melvitor.ObjectType.ReadString(reader.Node("TypeName")); 
            value.Name = Melvitor.ObjectType.ReadString(reader.Node("Name")); 
            value.AddAttr = (ZalreRen.Models.AttributeModel.AllAttrValue)ZalreRen.Models.AttributeModel.AttributeModelFormatter.AllAttrValueTypeInfo.Read(reader.Node("AddAttr")); 
            // Each child node of AddAttr2 becomes one AttrItem in document order; zero children
            // leave the list empty.
            foreach(var item in reader.Nodes("AddAttr2"))
            {
                value.AddAttr2.Add((ZalreRen.Models.AttributeModel.AttrItem)ZalreRen.Models.AttributeModel.AttributeModelFormatter.AttrItemTypeInfo.Read(item)); 
            }
            value.DefaultBreakSkill = Melvitor.ObjectType.ReadString(reader.Node("DefaultBreakSkill")); 
            value.DefaultAttrMaterial = Melvitor.ObjectType.ReadString(reader.Node("DefaultAttrMaterial")); 
            value.IsSpecBreak = Melvitor.ObjectType.ReadBoolean(reader.Node("IsSpecBreak")); 
            foreach(var item in reader.Nodes("BreakCost"))
            {
                value.BreakCost.Add((ZalreRen.Models.InventoryModels.PlayerInventoryItem)ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Read(item)); 
            }
            foreach(var item in reader.Nodes("AttrMaterials"))
            {
                value.AttrMaterials.Add((ZalreRen.Models.InventoryModels.PlayerInventoryItem)ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Read(item)); 
            }
            foreach(var item in reader.Nodes("EventPool"))
            {
                value.EventPool.Add((ZalreRen.Models.CoreModels.BreakSkillEventInfo)ZalreRen.Models.CoreModels.CoreModelFormatter.BreakSkillEventInfoTypeInfo.Read(item)); 
            }
            // MaxAttr uses the same AllAttrValue formatter as AddAttr, read from its own node.
            value.MaxAttr = (ZalreRen.Models.AttributeModel.AllAttrValue)ZalreRen.Models.AttributeModel.AttributeModelFormatter.AllAttrValueTypeInfo.Read(reader.Node("MaxAttr")); 
            return value;
        }

        /// <summary>
        /// Writes every field under the node name Read expects; a null entry writes nothing at all.
        /// </summary>
        public static void WriteCharacterLvInfo(Melvitor.IDataWriter writer, object value)
        {
            CharacterLvInfo cvalue = (CharacterLvInfo)value;
            if (cvalue == null) return;
            Melvitor.ObjectType.WriteString(writer.Node("Character"), cvalue.Character);
            Melvitor.ObjectType.WriteInt32(writer.Node("Lv"), cvalue.Lv);
            Melvitor.ObjectType.WriteInt32(writer.Node("LvExp"), cvalue.LvExp);
            Melvitor.ObjectType.WriteString(writer.Node("TypeName"), cvalue.TypeName);
            Melvitor.ObjectType.WriteString(writer.Node("Name"), cvalue.Name);
            ZalreRen.Models.AttributeModel.AttributeModelFormatter.AllAttrValueTypeInfo.Write(writer.Node("AddAttr"), cvalue.AddAttr);
            // A null list is written as a zero-length array rather than skipped, so on reading
            // null and empty both come back as an empty list; the same pattern repeats for
            // BreakCost, AttrMaterials and EventPool.
            if (cvalue.AddAttr2 != null) { var wArray = writer.Nodes("AddAttr2", cvalue.AddAttr2.Count); foreach(var item in cvalue.AddAttr2) { ZalreRen.Models.AttributeModel.AttributeModelFormatter.AttrItemTypeInfo.Write(wArray.Item(), item); } wArray.Finish(); } else { writer.Nodes("AddAttr2", 0).Finish(); } 
            Melvitor.ObjectType.WriteString(writer.Node("DefaultBreakSkill"), cvalue.DefaultBreakSkill);
            Melvitor.ObjectType.WriteString(writer.Node("DefaultAttrMaterial"), cvalue.DefaultAttrMaterial);
            Melvitor.ObjectType.WriteBoolean(writer.Node("IsSpecBreak"), cvalue.IsSpecBreak);
            if (cvalue.BreakCost != null) { var wArray = writer.Nodes("BreakCost", cvalue.BreakCost.Count); foreach(var item in cvalue.BreakCost) { ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Write(wArray.Item(), item); } wArray.Finish(); } else { writer.Nodes("BreakCost", 0).Finish(); } 
            if (cvalue.AttrMaterials != null) { var wArray = writer.Nodes("AttrMaterials", cvalue.AttrMaterials.Count); foreach(var item in cvalue.AttrMaterials) { ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Write(wArray.Item(), item); } wArray.Finish(); } else { writer.Nodes("AttrMaterials", 0).Finish(); } 
            if (cvalue.EventPool != null) { var wArray = writer.Nodes("EventPool", cvalue.EventPool.Count); foreach(var item in cvalue.EventPool) { ZalreRen.Models.CoreModels.CoreModelFormatter.BreakSkillEventInfoTypeInfo.Write(wArray.Item(), item); } wArray.Finish(); } else { writer.Nodes("EventPool", 0).Finish(); } 
            ZalreRen.Models.AttributeModel.AttributeModelFormatter.AllAttrValueTypeInfo.Write(writer.Node("MaxAttr"), cvalue.MaxAttr);
        }

        /// <summary>
        /// Deep-copies source into target, or into a new instance when target is null; with a null
        /// source the result is a fresh empty entry if autoNew is set, else null.
        /// </summary>
        public static object CloneCharacterLvInfo(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                {
                    return new CharacterLvInfo();
                }
                else
                {
                    return null;
                }
            }

            CharacterLvInfo csource = (CharacterLvInfo)source;
            // An existing target object is reused, so references held elsewhere to it see the
            // copied values.
            CharacterLvInfo ctarget = (target != null) ? (CharacterLvInfo)target : (new CharacterLvInfo());
            // Strings, ints and the bool are assigned directly; only the structured fields below
            // are cloned through their formatters.
            ctarget.Character = csource.Character;
            ctarget.Lv = csource.Lv;
            ctarget.LvExp = csource.LvExp;
            ctarget.TypeName = csource.TypeName;
            ctarget.Name = csource.Name;
            ctarget.AddAttr = (ZalreRen.Models.AttributeModel.AllAttrValue)ZalreRen.Models.AttributeModel.AttributeModelFormatter.AllAttrValueTypeInfo.Clone(csource.AddAttr, null, autoNew);
            // Clearing first stops the target from keeping its old items: a target with 3 AddAttr2
            // items and a source with 1 ends with exactly 1 cloned item, not 4.
            ctarget.AddAttr2.Clear();
            foreach(var item in csource.AddAttr2)
            {
                ctarget.AddAttr2.Add((ZalreRen.Models.AttributeModel.AttrItem)ZalreRen.Models.AttributeModel.AttributeModelFormatter.AttrItemTypeInfo.Clone(item, null, autoNew)); 
            }
            // The three key strings are copied as is, so both entries resolve to the same stored
            // objects through the Get methods.
            ctarget.DefaultBreakSkill = csource.DefaultBreakSkill;
            ctarget.DefaultAttrMaterial = csource.DefaultAttrMaterial;
            ctarget.IsSpecBreak = csource.IsSpecBreak;
            // Each inventory item is cloned with a null target, so the two lists never share item
            // objects.
            ctarget.BreakCost.Clear();
            foreach(var item in csource.BreakCost)
            {
                ctarget.BreakCost.Add((ZalreRen.Models.InventoryModels.PlayerInventoryItem)ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Clone(item, null, autoNew)); 
            }
            ctarget.AttrMaterials.Clear();
            foreach(var item in csource.AttrMaterials)
            {
                ctarget.AttrMaterials.Add((ZalreRen.Models.InventoryModels.PlayerInventoryItem)ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Clone(item, null, autoNew)); 
            }
            ctarget.EventPool.Clear();
            foreach(var item in csource.EventPool)
            {
                ctarget.EventPool.Add((ZalreRen.Models.CoreModels.BreakSkillEventInfo)ZalreRen.Models.CoreModels.CoreModelFormatter.BreakSkillEventInfoTypeInfo.Clone(item, null, autoNew)); 
            }
            // MaxAttr is cloned last with a null target, replacing rather than reusing the
            // target's previous MaxAttr object.
            ctarget.MaxAttr = (ZalreRen.Models.AttributeModel.AllAttrValue)ZalreRen.Models.AttributeModel.AttributeModelFormatter.AllAttrValueTypeInfo.Clone(csource.MaxAttr, null, autoNew);
            return ctarget;
        }

        /// <summary>
        /// Field-by-field equality that returns false at the first difference, following the field
        /// order of Read and Write.
        /// </summary>
        public static bool ObjectEqualsCharacterLvInfo(object obj1, object obj2)
        {
            CharacterLvInfo cobj1 = (CharacterLvInfo)obj1;
            CharacterLvInfo cobj2 = (CharacterLvInfo)obj2;
            if (cobj1 == null && cobj2 == null) return true;
            else if (cobj1 == null || cobj2 == null) return false;
            // The string comparisons use C#'s string equality operator, so they compare text, not
            // references.
            if (cobj1.Character != cobj2.Character) return false;
            if (cobj1.Lv != cobj2.Lv) return false;
            if (cobj1.LvExp != cobj2.LvExp) return false;
            if (cobj1.TypeName != cobj2.TypeName) return false;
            if (cobj1.Name != cobj2.Name) return false;
            if (!ZalreRen.Models.AttributeModel.AttributeModelFormatter.AllAttrValueTypeInfo.ObjectEquals(cobj1.AddAttr, cobj2.AddAttr)) return false;
            // Lists must match in length and then item by item at the same index, so order
            // matters: [A, B] and [B, A] are unequal, and counts of 2 and 3 fail before any item
            // is compared.
            if (cobj1.AddAttr2.Count != cobj2.AddAttr2.Count) return false; for (int i = 0; i < cobj1.AddAttr2.Count; i++) { if (!ZalreRen.Models.AttributeModel.AttributeModelFormatter.AttrItemTypeInfo.ObjectEquals(cobj1.AddAttr2[i], cobj2.AddAttr2[i])) return false; }
            if (cobj1.DefaultBreakSkill != cobj2.DefaultBreakSkill) return false;
            if (cobj1.DefaultAttrMaterial != cobj2.DefaultAttrMaterial) return false;
            if (cobj1.IsSpecBreak != cobj2.IsSpecBreak) return false;
            // BreakCost and AttrMaterials hold the same item type and are compared with the same
            // inventory formatter.
            if (cobj1.BreakCost.Count != cobj2.BreakCost.Count) return false; for (int i = 0; i < cobj1.BreakCost.Count; i++) { if (!ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.ObjectEquals(cobj1.BreakCost[i], cobj2.BreakCost[i])) return false; }
            if (cobj1.AttrMaterials.Count != cobj2.AttrMaterials.Count) return false; for (int i = 0; i < cobj1.AttrMaterials.Count; i++) { if (!ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.ObjectEquals(cobj1.AttrMaterials[i], cobj2.AttrMaterials[i])) return false; }
            if (cobj1.EventPool.Count != cobj2.EventPool.Count) return false; for (int i = 0; i < cobj1.EventPool.Count; i++) { if (!ZalreRen.Models.CoreModels.CoreModelFormatter.BreakSkillEventInfoTypeInfo.ObjectEquals(cobj1.EventPool[i], cobj2.EventPool[i])) return false; }
            if (!ZalreRen.Models.AttributeModel.AttributeModelFormatter.AllAttrValueTypeInfo.ObjectEquals(cobj1.MaxAttr, cobj2.MaxAttr)) return false;
            return true;
        }

        /// <summary>
        /// Passes each field to the exchange by name and stores the returned value; a null entry is
        /// left untouched.
        /// </summary>
        public static void ExchangeCharacterLvInfo(object obj, Melvitor.IExchange ex)
        {
            CharacterLvInfo cobj = (CharacterLvInfo)obj;
            if (cobj == null) return;
            cobj.Character = (string)ex.Exchange("Character", cobj.Character);
            cobj.Lv = (int)ex.Exchange("Lv", cobj.Lv);
            cobj.LvExp = (int)ex.Exchange("LvExp", cobj.LvExp);
            cobj.TypeName = (string)ex.Exchange("TypeName", cobj.TypeName);
            cobj.Name = (string)ex.Exchange("Name", cobj.Name);
            cobj.AddAttr = (ZalreRen.Models.AttributeModel.AllAttrValue)ex.Exchange("AddAttr", cobj.AddAttr);
            // Lists are swapped as whole objects, so after this call the entry may hold a
            // different list instance than before.
            cobj.AddAttr2 = (List<ZalreRen.Models.AttributeModel.AttrItem>)ex.Exchange("AddAttr2", cobj.AddAttr2);
            cobj.DefaultBreakSkill = (string)ex.Exchange("DefaultBreakSkill", cobj.DefaultBreakSkill);
            cobj.DefaultAttrMaterial = (string)ex.Exchange("DefaultAttrMaterial", cobj.DefaultAttrMaterial);
            cobj.IsSpecBreak = (bool)ex.Exchange("IsSpecBreak", cobj.IsSpecBreak);
            cobj.BreakCost = (List<ZalreRen.Models.InventoryModels.PlayerInventoryItem>)ex.Exchange("BreakCost", cobj.BreakCost);
            cobj.AttrMaterials = (List<ZalreRen.Models.InventoryModels.PlayerInventoryItem>)ex.Exchange("AttrMaterials", cobj.AttrMaterials);
            cobj.EventPool = (List<ZalreRen.Models.CoreModels.BreakSkillEventInfo>)ex.Exchange("EventPool", cobj.EventPool);
            cobj.MaxAttr = (ZalreRen.Models.AttributeModel.AllAttrValue)ex.Exchange("MaxAttr", cobj.MaxAttr);
        }

    }
}
