/*
 * Holds one player character's saved state and moves it through a generic data layer: Read and
 * Write map each field to a named node, Clone copies it, ObjectEquals compares it and Exchange
 * swaps each field through an IExchange. The five static routines list the fields in the same
 * order and must be kept in step, so a new field needs a line in each of them. Strings such as
 * Info, CurSect and CurSectStatus are keys that the Get methods resolve through
 * Melvitor.DataStorage at call time. Lists start empty and nested values go through the TypeInfo
 * of their own formatter.
 */
using Melvitor;
using System;
using System.Collections.Generic;
using ZalreRen.Models.AttributeModel;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.SectModels;

namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// Instances are plain mutable field bags with no invariants of their own, and each static
    /// routine works directly on these public fields.
    /// </summary>
    public class NewPlayerCharacterItem
    {
        /// <summary>
        /// This is a lookup key rather than the data itself: GetInfoObject resolves it into a
        /// CharacterInfo each time it is called, and Clone and ObjectEquals treat it as a plain
        /// string.
        /// </summary>
        public string Info;
        public int Lv;
        public int LvExp;
        /// <summary>
        /// Every list starts empty, so Read can Add straight into them, and Clone and ObjectEquals
        /// can read Count and Clear without checking for null first.
        /// </summary>
        public List<PlayerCharacterLvItem> LvSpecBreakItem = new List<PlayerCharacterLvItem>();
        public List<string> DestinySkill = new List<string>();
        public AllAttrValue EleAptitude;
        public AllAttrValue DrugAddAttr;
        public List<PlayerInventoryItem> Equips = new List<PlayerInventoryItem>();
        public List<PlayerInventoryItem> Skills = new List<PlayerInventoryItem>();
        public List<string> SkillActive = new List<string>();
        /// <summary>
        /// Unlike the other nested values, this field is read, written, cloned and compared through
        /// the generic Melvitor.ObjectType calls instead of a type-specific TypeInfo.
        /// </summary>
        public PlayerCharacterItemEx ExInfo;
        public int CurHp;

        public PlayerBreakSkillEvent CurBreakEvent;
        public List<int> ReBreakLv = new List<int>();

        /// <summary>
        /// Like Info, this and CurSectStatus hold keys that are resolved by GetCurSectObject and
        /// GetCurSectStatusObject.
        /// </summary>
        public string CurSect;
        public string CurSectStatus;

        public List<TempAttr> TempAttr = new List<TempAttr>();

        public List<string> LoadItemSkills = new List<string>();

        public RoleShapeInfo RoleShape;
        public RoleShapeAvatarInfo RoleShapeAvatar;
        public RoleShapeBmAvatarInfo RoleShapeBmAvatar;

        /// <summary>
        /// The lookup uses an as-cast, so if the stored object for this key is not a CharacterInfo,
        /// the caller gets null instead of an exception.
        /// </summary>
        public CharacterInfo GetInfoObject()
        {
            return Melvitor.DataStorage.GetObject(this.Info, typeof(CharacterInfo)) as CharacterInfo;
        }

        /// <summary>
        /// This resolves CurSect the same way GetInfoObject resolves Info, and it returns null when
        /// the stored object is some other type.
        /// </summary>
        public SectInfo GetCurSectObject()
        {
            return Melvitor.DataStorage.GetObject(this.CurSect, typeof(SectInfo)) as SectInfo;
        }

        /// <summary>
        /// This resolves CurSectStatus by the same lookup pattern, with null for a stored object of
        /// another type.
        /// </summary>
        public SectStatus GetCurSectStatusObject()
        {
            return Melvitor.DataStorage.GetObject(this.CurSectStatus, typeof(SectStatus)) as SectStatus;
        }



        #region TypeInfo
        /// <summary>
        /// It builds a fresh instance and fills each field from the child node of the same name, in
        /// the same order that Write emits them. Lists are appended to the empty lists created by
        /// the field initializers.
        /// </summary>
        public static object ReadNewPlayerCharacterItem(Melvitor.IDataReader reader)
        {
            NewPlayerCharacterItem obj = new NewPlayerCharacterItem();
            obj.Info = Melvitor.ObjectType.ReadString(reader.Node("Info"));
            obj.Lv = Melvitor.ObjectType.ReadInt32(reader.Node("Lv"));
            obj.LvExp = Melvitor.ObjectType.ReadInt32(reader.Node("LvExp"));

            // Each element node goes through the PlayerCharacterLvItem TypeInfo. An empty array,
            // which Write also emits for a null list, leaves the list empty rather than null.
            foreach (IDataReader LvSpecBreakItem_reader in reader.Nodes("LvSpecBreakItem"))
            {
                obj.LvSpecBreakItem.Add((PlayerCharacterLvItem)CoreModelFormatter.PlayerCharacterLvItemTypeInfo.Read(LvSpecBreakItem_reader));
            }

            foreach (IDataReader DestinySkill_reader in reader.Nodes("DestinySkill"))
            {
                obj.DestinySkill.Add(Melvitor.ObjectType.ReadString(DestinySkill_reader));
            }

            // Nested objects are read directly from their node, so what a missing node produces
            // depends on the AllAttrValue TypeInfo and not on this method.
            obj.EleAptitude = (AllAttrValue)AttributeModelFormatter.AllAttrValueTypeInfo.Read(reader.Node("EleAptitude"));
            obj.DrugAddAttr = (AllAttrValue)AttributeModelFormatter.AllAttrValueTypeInfo.Read(reader.Node("DrugAddAttr"));

            foreach (IDataReader Equips_reader in reader.Nodes("Equips"))
            {
                obj.Equips.Add((PlayerInventoryItem)InventoryModelFormatter.PlayerInventoryItemTypeInfo.Read(Equips_reader));
            }

            foreach (IDataReader Skills_reader in reader.Nodes("Skills"))
            {
                obj.Skills.Add((PlayerInventoryItem)InventoryModelFormatter.PlayerInventoryItemTypeInfo.Read(Skills_reader));
            }

            foreach (IDataReader SkillActive_reader in reader.Nodes("SkillActive"))
            {
                obj.SkillActive.Add(Melvitor.ObjectType.ReadString(SkillActive_reader));
            }

            // ExInfo is read through the generic ReadObject, so the cast here throws if the node
            // yields an object that is not a PlayerCharacterItemEx.
            obj.ExInfo = (PlayerCharacterItemEx)Melvitor.ObjectType.ReadObject(reader.Node("ExInfo"), null);
            obj.CurHp = Melvitor.ObjectType.ReadInt32(reader.Node("CurHp"));

            obj.CurBreakEvent = (PlayerBreakSkillEvent)CoreModelFormatter.PlayerBreakSkillEventTypeInfo.Read(reader.Node("CurBreakEvent"));
            // ReBreakLv entries keep the order in which they were stored, and ObjectEquals depends
            // on that order.
            foreach (IDataReader ReBreakLv_reader in reader.Nodes("ReBreakLv"))
            {
                obj.ReBreakLv.Add(Melvitor.ObjectType.ReadInt32(ReBreakLv_reader));
            }

            obj.CurSect = Melvitor.ObjectType.ReadString(reader.Node("CurSect"));
            obj.CurSectStatus = Melvitor.ObjectType.ReadString(reader.Node("CurSectStatus"));

            foreach (IDataReader TempAttr_reader in reader.Nodes("TempAttr"))
            {
                obj.TempAttr.Add((TempAttr)CoreModelFormatter.TempAttrTypeInfo.Read(TempAttr_reader));
            }

            foreach (IDataReader LoadItemSkills_reader in reader.Nodes("LoadItemSkills"))
            {
                obj.LoadItemSkills.Add(Melvitor.ObjectType.ReadString(LoadItemSkills_reader));
            }

            obj.RoleShape = (RoleShapeInfo)CoreModelFormatter.RoleShapeInfoTypeInfo.Read(reader.Node("RoleShape"));
            obj.RoleShapeAvatar = (RoleShapeAvatarInfo)CoreModelFormatter.RoleShapeAvatarInfoTypeInfo.Read(reader.Node("RoleShapeAvatar"));
            obj.RoleShapeBmAvatar = (RoleShapeBmAvatarInfo)CoreModelFormatter.RoleShapeBmAvatarInfoTypeInfo.Read(reader.Node("RoleShapeBmAvatar"));
            return obj;
        }

        /// <summary>
        /// This is the inverse of Read and emits the nodes in the same order. Each list becomes an
        /// array node whose element count is declared up front, is filled with one Item() per
        /// element and is then closed with Finish().
        /// </summary>
        public static void WriteNewPlayerCharacterItem(Melvitor.IDataWriter writer, object value)
        {
            NewPlayerCharacterItem obj = ((NewPlayerCharacterItem)(value));
            // A null value produces no nodes at all, so the caller's node stays empty.
            if (obj == null)
            {
                return;
            }

            Melvitor.ObjectType.WriteString(writer.Node("Info"), obj.Info);
            Melvitor.ObjectType.WriteInt32(writer.Node("Lv"), obj.Lv);
            Melvitor.ObjectType.WriteInt32(writer.Node("LvExp"), obj.LvExp);

            // The count passed to Nodes has to match the number of Item() calls that follow, which
            // holds because the loop walks the same list whose Count was declared.
            if (obj.LvSpecBreakItem != null)
            {
                IDataArrayWriter LvSpecBreakItem_writer = writer.Nodes("LvSpecBreakItem", obj.LvSpecBreakItem.Count);
                foreach (PlayerCharacterLvItem LvSpecBreakItem_item in obj.LvSpecBreakItem)
                {
                    CoreModelFormatter.PlayerCharacterLvItemTypeInfo.Write(LvSpecBreakItem_writer.Item(), ((object)(LvSpecBreakItem_item)));
                }
                LvSpecBreakItem_writer.Finish();
            }
            else
            {
                // A null list is written as an empty array, so a round trip turns null into an
                // empty list. For example, LvSpecBreakItem = null is written with count 0, and
                // Read then returns an empty list.
                writer.Nodes("LvSpecBreakItem", 0).Finish();
            }

            if (obj.DestinySkill != null)
            {
                IDataArrayWriter DestinySkill_writer = writer.Nodes("DestinySkill", obj.DestinySkill.Count);
                foreach (string DestinySkill_item in obj.DestinySkill)
                {
                    Melvitor.ObjectType.WriteString(DestinySkill_writer.Item(), DestinySkill_item);
                }
                DestinySkill_writer.Finish();
            }
            else
            {
                writer.Nodes("DestinySkill", 0).Finish();
            }

            // Nested values are passed to their TypeInfo even when they are null, which leaves
            // null handling to that formatter.
            AttributeModelFormatter.AllAttrValueTypeInfo.Write(writer.Node("EleAptitude"), ((object)(obj.EleAptitude)));
            AttributeModelFormatter.AllAttrValueTypeInfo.Write(writer.Node("DrugAddAttr"), ((object)(obj.DrugAddAttr)));

            if (obj.Equips != null)
            {
                IDataArrayWriter Equips_writer = writer.Nodes("Equips", obj.Equips.Count);
                foreach (PlayerInventoryItem Equips_item in obj.Equips)
                {
                    InventoryModelFormatter.PlayerInventoryItemTypeInfo.Write(Equips_writer.Item(), ((object)(Equips_item)));
                }
                Equips_writer.Finish();
            }
            else
            {
                writer.Nodes("Equips", 0).Finish();
            }

            if (obj.Skills != null)
            {
                IDataArrayWriter Skills_writer = writer.Nodes("Skills", obj.Skills.Count);
                foreach (PlayerInventoryItem Skills_item in obj.Skills)
                {
                    InventoryModelFormatter.PlayerInventoryItemTypeInfo.Write(Skills_writer.Item(), ((object)(Skills_item)));
                }
                Skills_writer.Finish();
            }
            else
            {
                writer.Nodes("Skills", 0).Finish();
            }

            if (obj.SkillActive != null)
            {
                IDataArrayWriter SkillActive_writer = writer.Nodes("SkillActive", obj.SkillActive.Count);
                foreach (string SkillActive_item in obj.SkillActive)
                {
                    Melvitor.ObjectType.WriteString(SkillActive_writer.Item(), SkillActive_item);
                }
                SkillActive_writer.Finish();
            }
            else
            {
                writer.Nodes("SkillActive", 0).Finish();
            }

            // ExInfo goes through the generic WriteObject, to match the generic ReadObject used
            // for it in Read.
            Melvitor.ObjectType.WriteObject(writer.Node("ExInfo"), obj.ExInfo, false);
            Melvitor.ObjectType.WriteInt32(writer.Node("CurHp"), obj.CurHp);
            CoreModelFormatter.PlayerBreakSkillEventTypeInfo.Write(writer.Node("CurBreakEvent"), ((object)(obj.CurBreakEvent)));

            if (obj.ReBreakLv != null)
            {
                IDataArrayWriter ReBreakLv_writer = writer.Nodes("ReBreakLv", obj.ReBreakLv.Count);
                foreach (int ReBreakLv_item in obj.ReBreakLv)
                {
                    Melvitor.ObjectType.WriteInt32(ReBreakLv_writer.Item(), ReBreakLv_item);
                }
                ReBreakLv_writer.Finish();
            }
            else
            {
                writer.Nodes("ReBreakLv", 0).Finish();
            }

            Melvitor.ObjectType.WriteString(writer.Node("CurSect"), obj.CurSect);
            Melvitor.ObjectType.WriteString(writer.Node("CurSectStatus"), obj.CurSectStatus);

            if (obj.TempAttr != null)
            {
                IDataArrayWriter TempAttr_writer = writer.Nodes("TempAttr", obj.TempAttr.Count);
                foreach (TempAttr TempAttr_item in obj.TempAttr)
                {
                    CoreModelFormatter.TempAttrTypeInfo.Write(TempAttr_writer.Item(), ((object)(TempAttr_item)));
                }
                TempAttr_writer.Finish();
            }
            else
            {
                writer.Nodes("TempAttr", 0).Finish();
            }

            if (obj.LoadItemSkills != null)
            {
                IDataArrayWriter LoadItemSkills_writer = writer.Nodes("LoadItemSkills", obj.LoadItemSkills.Count);
                foreach (string LoadItemSkills_item in obj.LoadItemSkills)
                {
                    Melvitor.ObjectType.WriteString(LoadItemSkills_writer.Item(), LoadItemSkills_item);
                }
                LoadItemSkills_writer.Finish();
            }
            else
            {
                writer.Nodes("LoadItemSkills", 0).Finish();
            }

            CoreModelFormatter.RoleShapeInfoTypeInfo.Write(writer.Node("RoleShape"), ((object)(obj.RoleShape)));
            CoreModelFormatter.RoleShapeAvatarInfoTypeInfo.Write(writer.Node("RoleShapeAvatar"), ((object)(obj.RoleShapeAvatar)));
            CoreModelFormatter.RoleShapeBmAvatarInfoTypeInfo.Write(writer.Node("RoleShapeBmAvatar"), ((object)(obj.RoleShapeBmAvatar)));
        }

        /// <summary>
        /// This copies source into target, or into a new instance when target is null, and returns
        /// the object it filled. Scalars and strings are assigned, and nested objects are cloned
        /// into new instances, because each nested Clone gets a null target. Lists are cleared and
        /// then refilled, so a reused target keeps its own list objects but loses their old
        /// contents.
        /// </summary>
        public static object CloneNewPlayerCharacterItem(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                // With a null source, autoNew chooses between a blank instance with empty lists
                // and null. The target argument is ignored in this case and left as it is.
                return autoNew ? new NewPlayerCharacterItem() : null;
            }

            NewPlayerCharacterItem clSource = (NewPlayerCharacterItem)source;
            // When target is given, its existing list instances are reused, so any other reference
            // that holds one of those lists will see the new contents.
            NewPlayerCharacterItem clTarget = target != null ? (NewPlayerCharacterItem)target : new NewPlayerCharacterItem();
            clTarget.Info = clSource.Info;
            clTarget.Lv = clSource.Lv;
            clTarget.LvExp = clSource.LvExp;

            // The clear comes first so the target ends up equal to the source and is not merged
            // with it. For example, a target with two LvSpecBreakItem entries and a source with
            // one ends up with exactly one cloned entry.
            clTarget.LvSpecBreakItem.Clear();
            foreach (PlayerCharacterLvItem LvSpecBreakItem_item in clSource.LvSpecBreakItem)
            {
                // Each element is cloned on its own, so changing an item in the clone does not
                // reach back to the source. The value of autoNew is passed down to every element
                // clone.
                clTarget.LvSpecBreakItem.Add((PlayerCharacterLvItem)CoreModelFormatter.PlayerCharacterLvItemTypeInfo.Clone(LvSpecBreakItem_item, null, autoNew));
            }

            clTarget.DestinySkill.Clear();
            // Strings are immutable, so copying the references gives an independent list with no
            // need to clone each element.
            foreach (string DestinySkill_item in clSource.DestinySkill)
            {
                clTarget.DestinySkill.Add(DestinySkill_item);
            }

            // The target's old EleAptitude is replaced and not reused, because the nested Clone is
            // given null as its target.
            clTarget.EleAptitude = (AllAttrValue)AttributeModelFormatter.AllAttrValueTypeInfo.Clone(clSource.EleAptitude, null, autoNew);
            clTarget.DrugAddAttr = (AllAttrValue)AttributeModelFormatter.AllAttrValueTypeInfo.Clone(clSource.DrugAddAttr, null, autoNew);

            clTarget.Equips.Clear();
            foreach (PlayerInventoryItem Equips_item in clSource.Equips)
            {
                clTarget.Equips.Add((PlayerInventoryItem)InventoryModelFormatter.PlayerInventoryItemTypeInfo.Clone(Equips_item, null, autoNew));
            }

            clTarget.Skills.Clear();
            foreach (PlayerInventoryItem Skills_item in clSource.Skills)
            {
                clTarget.Skills.Add((PlayerInventoryItem)InventoryModelFormatter.PlayerInventoryItemTypeInfo.Clone(Skills_item, null, autoNew));
            }

            clTarget.SkillActive.Clear();
            foreach (string SkillActive_item in clSource.SkillActive)
            {
                clTarget.SkillActive.Add(SkillActive_item);
            }

            // ExInfo is cloned through the generic ObjectType.Clone, in line with its generic read
            // and write.
            clTarget.ExInfo = Melvitor.ObjectType.Clone<PlayerCharacterItemEx>(clSource.ExInfo, null, autoNew);
            clTarget.CurHp = clSource.CurHp;
            clTarget.CurBreakEvent = (PlayerBreakSkillEvent)CoreModelFormatter.PlayerBreakSkillEventTypeInfo.Clone(clSource.CurBreakEvent, null, autoNew);

            clTarget.ReBreakLv.Clear();
            foreach (int ReBreakLv_item in clSource.ReBreakLv)
            {
                clTarget.ReBreakLv.Add(ReBreakLv_item);
            }

            clTarget.CurSect = clSource.CurSect;
            clTarget.CurSectStatus = clSource.CurSectStatus;

            clTarget.TempAttr.Clear();
            foreach (TempAttr TempAttr_item in clSource.TempAttr)
            {
                clTarget.TempAttr.Add((TempAttr)CoreModelFormatter.TempAttrTypeInfo.Clone(TempAttr_item, null, autoNew));
            }

            clTarget.LoadItemSkills.Clear();
            foreach (string LoadItemSkills_item in clSource.LoadItemSkills)
            {
                clTarget.LoadItemSkills.Add(LoadItemSkills_item);
            }

            clTarget.RoleShape = (RoleShapeInfo)CoreModelFormatter.RoleShapeInfoTypeInfo.Clone(clSource.RoleShape, null, autoNew);
            clTarget.RoleShapeAvatar = (RoleShapeAvatarInfo)CoreModelFormatter.RoleShapeAvatarInfoTypeInfo.Clone(clSource.RoleShapeAvatar, null, autoNew);
            clTarget.RoleShapeBmAvatar = (RoleShapeBmAvatarInfo)CoreModelFormatter.RoleShapeBmAvatarInfoTypeInfo.Clone(clSource.RoleShapeBmAvatar, null, autoNew);
            return clTarget;
        }

        /// <summary>
        /// This compares field by field in declaration order and returns false at the first
        /// difference it finds. Two nulls are equal, and a null against a non-null is unequal.
        /// Nested values are compared by their TypeInfo's ObjectEquals and not by reference.
        /// </summary>
        public static bool ObjectEqualsNewPlayerCharacterItem(object obj1, object obj2)
        {
            // These casts throw for an argument that is neither null nor a NewPlayerCharacterItem,
            // so mixed types never get as far as the null checks.
            NewPlayerCharacterItem obj1_cast = (NewPlayerCharacterItem)obj1;
            NewPlayerCharacterItem obj2_cast = (NewPlayerCharacterItem)obj2;

            if (obj1_cast == null && obj2_cast == null)
            {
                return true;
            }
            else if (obj1_cast == null || obj2_cast == null)
            {
                return false;
            }

            // Comparing strings with != tests their contents and not their references, so two
            // separately loaded but identical keys are treated as equal.
            if (obj1_cast.Info != obj2_cast.Info)
            {
                return false;
            }

            if (obj1_cast.Lv != obj2_cast.Lv)
            {
                return false;
            }

            if (obj1_cast.LvExp != obj2_cast.LvExp)
            {
                return false;
            }

            // Count is read on both lists, so both objects need non-null lists here. Instances
            // from the constructor, from Read or from Clone always have them.
            if (obj1_cast.LvSpecBreakItem.Count != obj2_cast.LvSpecBreakItem.Count)
            {
                return false;
            }
            // Lists compare in order, item by item, so the same elements in a different order
            // count as unequal.
            for (int i = 0; i < obj1_cast.LvSpecBreakItem.Count; i++)
            {
                if (!CoreModelFormatter.PlayerCharacterLvItemTypeInfo.ObjectEquals(obj1_cast.LvSpecBreakItem[i], obj2_cast.LvSpecBreakItem[i]))
                {
                    return false;
                }
            }

            if (obj1_cast.DestinySkill.Count != obj2_cast.DestinySkill.Count)
            {
                return false;
            }
            // For example, DestinySkill lists of ["x", "y"] and ["y", "x"] pass the count check (2
            // == 2) but fail at index 0, so the method returns false.
            for (int i = 0; i < obj1_cast.DestinySkill.Count; i++)
            {
                if (obj1_cast.DestinySkill[i] != obj2_cast.DestinySkill[i])
                {
                    return false;
                }
            }

            if (!AttributeModelFormatter.AllAttrValueTypeInfo.ObjectEquals(obj1_cast.EleAptitude, obj2_cast.EleAptitude))
            {
                return false;
            }

            if (!AttributeModelFormatter.AllAttrValueTypeInfo.ObjectEquals(obj1_cast.DrugAddAttr, obj2_cast.DrugAddAttr))
            {
                return false;
            }

            if (obj1_cast.Equips.Count != obj2_cast.Equips.Count)
            {
                return false;
            }
            for (int i = 0; i < obj1_cast.Equips.Count; i++)
            {
                if (!InventoryModelFormatter.PlayerInventoryItemTypeInfo.ObjectEquals(obj1_cast.Equips[i], obj2_cast.Equips[i]))
                {
                    return false;
                }
            }

            if (obj1_cast.Skills.Count != obj2_cast.Skills.Count)
            {
                return false;
            }
            for (int i = 0; i < obj1_cast.Skills.Count; i++)
            {
                if (!InventoryModelFormatter.PlayerInventoryItemTypeInfo.ObjectEquals(obj1_cast.Skills[i], obj2_cast.Skills[i]))
                {
                    return false;
                }
            }

            if (obj1_cast.SkillActive.Count != obj2_cast.SkillActive.Count)
            {
                return false;
            }
            for (int i = 0; i < obj1_cast.SkillActive.Count; i++)
            {
                if (obj1_cast.SkillActive[i] != obj2_cast.SkillActive[i])
                {
                    return false;
                }
            }

            // ExInfo is compared through the generic ObjectType.ObjectEquals, matching the way it
            // is read, written and cloned.
            if (!Melvitor.ObjectType.ObjectEquals(obj1_cast.ExInfo, obj2_cast.ExInfo))
            {
                return false;
            }

            if (obj1_cast.CurHp != obj2_cast.CurHp)
            {
                return false;
            }

            if (!CoreModelFormatter.PlayerBreakSkillEventTypeInfo.ObjectEquals(obj1_cast.CurBreakEvent, obj2_cast.CurBreakEvent))
            {
                return false;
            }

            if (obj1_cast.ReBreakLv.Count != obj2_cast.ReBreakLv.Count)
            {
                return false;
            }
            for (int i = 0; i < obj1_cast.ReBreakLv.Count; i++)
            {
                if (obj1_cast.ReBreakLv[i] != obj2_cast.ReBreakLv[i])
                {
                    return false;
                }
            }

            if (obj1_cast.CurSect != obj2_cast.CurSect)
            {
                return false;
            }

            if (obj1_cast.CurSectStatus != obj2_cast.CurSectStatus)
            {
                return false;
            }

            if (obj1_cast.TempAttr.Count != obj2_cast.TempAttr.Count)
            {
                return false;
            }
            for (int i = 0; i < obj1_cast.TempAttr.Count; i++)
            {
                if (!CoreModelFormatter.TempAttrTypeInfo.ObjectEquals(obj1_cast.TempAttr[i], obj2_cast.TempAttr[i]))
                {
                    return false;
                }
            }

            if (obj1_cast.LoadItemSkills.Count != obj2_cast.LoadItemSkills.Count)
            {
                return false;
            }
            for (int i = 0; i < obj1_cast.LoadItemSkills.Count; i++)
            {
                if (obj1_cast.LoadItemSkills[i] != obj2_cast.LoadItemSkills[i])
                {
                    return false;
                }
            }

            if (!CoreModelFormatter.RoleShapeInfoTypeInfo.ObjectEquals(obj1_cast.RoleShape, obj2_cast.RoleShape))
            {
                return false;
            }

            if (!CoreModelFormatter.RoleShapeAvatarInfoTypeInfo.ObjectEquals(obj1_cast.RoleShapeAvatar, obj2_cast.RoleShapeAvatar))
            {
                return false;
            }

            if (!CoreModelFormatter.RoleShapeBmAvatarInfoTypeInfo.ObjectEquals(obj1_cast.RoleShapeBmAvatar, obj2_cast.RoleShapeBmAvatar))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Each field is passed to ex under its node name together with its current value, and the
        /// returned value is written back to the field, so the exchanger can read fields, replace
        /// them, or both. A null object is skipped completely.
        /// </summary>
        public static void ExchangeNewPlayerCharacterItem(object obj, Melvitor.IExchange ex)
        {
            NewPlayerCharacterItem org_obj = ((NewPlayerCharacterItem)(obj));
            if (org_obj == null)
            {
                return;
            }

            // Fields are exchanged in the same order and under the same names that Read and Write
            // use, so an exchanger keyed on names sees one consistent set of fields.
            org_obj.Info = (string)ex.Exchange("Info", org_obj.Info);
            // The (int) unboxing cast throws if the exchanger returns null or a boxed value of
            // some other type for an int field such as Lv, LvExp or CurHp.
            org_obj.Lv = (int)ex.Exchange("Lv", org_obj.Lv);
            org_obj.LvExp = (int)ex.Exchange("LvExp", org_obj.LvExp);
            // Whole lists are exchanged as single values. If the exchanger returns a different
            // list instance, it replaces the field, and the exchanger can even return null, which
            // later Count reads in ObjectEquals do not expect.
            org_obj.LvSpecBreakItem = (List<PlayerCharacterLvItem>)ex.Exchange("LvSpecBreakItem", org_obj.LvSpecBreakItem);
            org_obj.DestinySkill = (List<string>)ex.Exchange("DestinySkill", org_obj.DestinySkill);
            org_obj.EleAptitude = (AllAttrValue)ex.Exchange("EleAptitude", org_obj.EleAptitude);
            org_obj.DrugAddAttr = (AllAttrValue)ex.Exchange("DrugAddAttr", org_obj.DrugAddAttr);
            org_obj.Equips = (List<PlayerInventoryItem>)ex.Exchange("Equips", org_obj.Equips);
            org_obj.Skills = (List<PlayerInventoryItem>)ex.Exchange("Skills", org_obj.Skills);
            org_obj.SkillActive = (List<string>)ex.Exchange("SkillActive", org_obj.SkillActive);
            org_obj.ExInfo = (PlayerCharacterItemEx)ex.Exchange("ExInfo", org_obj.ExInfo);
            org_obj.CurHp = (int)ex.Exchange("CurHp", org_obj.CurHp);
            org_obj.CurBreakEvent = (PlayerBreakSkillEvent)ex.Exchange("CurBreakEvent", org_obj.CurBreakEvent);
            org_obj.ReBreakLv = (List<int>)ex.Exchange("ReBreakLv", org_obj.ReBreakLv);
            org_obj.CurSect = (string)ex.Exchange("CurSect", org_obj.CurSect);
            org_obj.CurSectStatus = (string)ex.Exchange("CurSectStatus", org_obj.CurSectStatus);
            org_obj.TempAttr = (List<TempAttr>)ex.Exchange("TempAttr", org_obj.TempAttr);
            org_obj.LoadItemSkills = (List<string>)ex.Exchange("LoadItemSkills", org_obj.LoadItemSkills);
            org_obj.RoleShape = (RoleShapeInfo)ex.Exchange("RoleShape", org_obj.RoleShape);
            org_obj.RoleShapeAvatar = (RoleShapeAvatarInfo)ex.Exchange("RoleShapeAvatar", org_obj.RoleShapeAvatar);
            org_obj.RoleShapeBmAvatar = (RoleShapeBmAvatarInfo)ex.Exchange("RoleShapeBmAvatar", org_obj.RoleShapeBmAvatar);
        }



        #endregion

    }
}
