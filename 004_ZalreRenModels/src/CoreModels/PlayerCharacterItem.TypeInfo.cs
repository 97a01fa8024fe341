/*
 * Moves a PlayerCharacterItem through the Melvitor data layer. Read builds a new instance from
 * named reader nodes, Write emits the same names, Clone copies one instance into another,
 * ObjectEquals compares two field by field, and Exchange passes each field through an IExchange
 * and stores what comes back. All five routines visit the same fields under the same names in the
 * same order, so a new persisted field needs a matching entry in each of them. Nested model fields
 * are delegated to the type infos of CoreModelFormatter, AttributeModelFormatter and
 * InventoryModelFormatter, while ExInfo alone goes through the generic ObjectType calls.
 */
namespace ZalreRen.Models.CoreModels
{
	using System;
	using System.Collections.Generic;
	using Melvitor;

	partial class PlayerCharacterItem
	{
		/// <summary>
		/// Reads into a freshly constructed instance, so every list field starts as the empty list
		/// its field initializer creates and the loops below only append to it; scalar and nested
		/// fields take whatever their named node decodes to.
		/// </summary>
		public static object ReadPlayerCharacterItem(Melvitor.IDataReader reader)
		{
			PlayerCharacterItem obj = new PlayerCharacterItem();

			obj.Info = ObjectType.ReadString(reader.Node("Info"));

			obj.Lv = ObjectType.ReadInt32(reader.Node("Lv"));

			obj.LvExp = ObjectType.ReadInt32(reader.Node("LvExp"));

			// Each node yielded under the name becomes one list entry, in the order the reader
			// yields them, and each is decoded by the element's own type info and then cast.
			foreach (var item in reader.Nodes("LvSpecBreakItem"))
			{
				obj.LvSpecBreakItem.Add((ZalreRen.Models.CoreModels.PlayerCharacterLvItem)CoreModelFormatter.PlayerCharacterLvItemTypeInfo.Read(item));
			}

			foreach (var item in reader.Nodes("DestinySkill"))
			{
				obj.DestinySkill.Add(ObjectType.ReadString(item));
			}

			obj.EleAptitude = (ZalreRen.Models.AttributeModel.AllAttrValue)ZalreRen.Models.AttributeModel.AttributeModelFormatter.AllAttrValueTypeInfo.Read(reader.Node("EleAptitude"));

			obj.DrugAddAttr = (ZalreRen.Models.AttributeModel.AllAttrValue)ZalreRen.Models.AttributeModel.AttributeModelFormatter.AllAttrValueTypeInfo.Read(reader.Node("DrugAddAttr"));

			foreach (var item in reader.Nodes("Equips"))
			{
				obj.Equips.Add((ZalreRen.Models.InventoryModels.PlayerInventoryItem)ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Read(item));
			}

			foreach (var item in reader.Nodes("Skills"))
			{
				obj.Skills.Add((ZalreRen.Models.InventoryModels.PlayerInventoryItem)ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Read(item));
			}

			foreach (var item in reader.Nodes("SkillActive"))
			{
				obj.SkillActive.Add(ObjectType.ReadString(item));
			}

			// ExInfo is decoded by the generic ReadObject and then cast, so the stored node must
			// decode to a PlayerCharacterItemEx or a subtype of it; any other type makes the cast
			// throw InvalidCastException, while null passes through.
			obj.ExInfo = (ZalreRen.Models.CoreModels.PlayerCharacterItemEx)ObjectType.ReadObject(reader.Node("ExInfo"));

			obj.CurHp = ObjectType.ReadInt32(reader.Node("CurHp"));

			obj.CurBreakEvent = (ZalreRen.Models.CoreModels.PlayerBreakSkillEvent)CoreModelFormatter.PlayerBreakSkillEventTypeInfo.Read(reader.Node("CurBreakEvent"));

			foreach (var item in reader.Nodes("ReBreakLv"))
			{
				obj.ReBreakLv.Add(ObjectType.ReadInt32(item));
			}

			obj.CurSect = ObjectType.ReadString(reader.Node("CurSect"));

			obj.CurSectStatus = ObjectType.ReadString(reader.Node("CurSectStatus"));

			foreach (var item in reader.Nodes("TempAttr"))
			{
				obj.TempAttr.Add((ZalreRen.Models.CoreModels.TempAttr)CoreModelFormatter.TempAttrTypeInfo.Read(item));
			}

			foreach (var item in reader.Nodes("LoadItemSkills"))
			{
				obj.LoadItemSkills.Add(ObjectType.ReadString(item));
			}

			obj.RoleShape = (ZalreRen.Models.CoreModels.RoleShapeInfo)CoreModelFormatter.RoleShapeInfoTypeInfo.Read(reader.Node("RoleShape"));

			obj.RoleShapeAvatar = (ZalreRen.Models.CoreModels.RoleShapeAvatarInfo)CoreModelFormatter.RoleShapeAvatarInfoTypeInfo.Read(reader.Node("RoleShapeAvatar"));

			obj.RoleShapeBmAvatar = (ZalreRen.Models.CoreModels.RoleShapeBmAvatarInfo)CoreModelFormatter.RoleShapeBmAvatarInfoTypeInfo.Read(reader.Node("RoleShapeBmAvatar"));

			obj.NormalBuffMgr = (ZalreRen.Models.CoreModels.NormalBuffManager)CoreModelFormatter.NormalBuffManagerTypeInfo.Read(reader.Node("NormalBuffMgr"));

			foreach (var item in reader.Nodes("UseSkills"))
			{
				obj.UseSkills.Add((ZalreRen.Models.CoreModels.SkillItem)CoreModelFormatter.SkillItemTypeInfo.Read(item));
			}

			foreach (var item in reader.Nodes("XinFaSkills"))
			{
				obj.XinFaSkills.Add((ZalreRen.Models.CoreModels.SkillItem)CoreModelFormatter.SkillItemTypeInfo.Read(item));
			}

			return obj;
		}

		/// <summary>
		/// A null value returns before anything is written, so no field nodes at all are produced
		/// for it; a non-null value always produces every field node below.
		/// </summary>
		public static void WritePlayerCharacterItem(Melvitor.IDataWriter writer, object value)
		{
			// The cast comes before the null check, so a value of another type throws
			// InvalidCastException here instead of being skipped.
			PlayerCharacterItem obj = (PlayerCharacterItem)value;
			if (obj == null)
			{
				return;
			}

			ObjectType.WriteString(writer.Node("Info"), obj.Info);

			ObjectType.WriteInt32(writer.Node("Lv"), obj.Lv);

			ObjectType.WriteInt32(writer.Node("LvExp"), obj.LvExp);

			// Each list is written as a counted array: Nodes receives the element count up front,
			// each element gets its own Item() slot, and Finish() closes the array, so the count
			// passed must match the number of Item() calls made.
			if (obj.LvSpecBreakItem != null)
			{
				var array = writer.Nodes("LvSpecBreakItem", obj.LvSpecBreakItem.Count);
				foreach (var item in obj.LvSpecBreakItem)
				{
					CoreModelFormatter.PlayerCharacterLvItemTypeInfo.Write(array.Item(), item);
				}
				array.Finish();
			}
			else
			{
				// A null list is still emitted as a zero-length array under its name instead of
				// being left out, so the node is present either way.
				writer.Nodes("LvSpecBreakItem", 0).Finish();
			}

			if (obj.DestinySkill != null)
			{
				var array = writer.Nodes("DestinySkill", obj.DestinySkill.Count);
				foreach (var item in obj.DestinySkill)
				{
					ObjectType.WriteString(array.Item(), item);
				}
				array.Finish();
			}
			else
			{
				writer.Nodes("DestinySkill", 0).Finish();
			}

			// Single nested values go straight to their formatter's Write with no null check here;
			// how a null is encoded is left to that type info.
			ZalreRen.Models.AttributeModel.AttributeModelFormatter.AllAttrValueTypeInfo.Write(writer.Node("EleAptitude"), obj.EleAptitude);

			ZalreRen.Models.AttributeModel.AttributeModelFormatter.AllAttrValueTypeInfo.Write(writer.Node("DrugAddAttr"), obj.DrugAddAttr);

			if (obj.Equips != null)
			{
				var array = writer.Nodes("Equips", obj.Equips.Count);
				foreach (var item in obj.Equips)
				{
					ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Write(array.Item(), item);
				}
				array.Finish();
			}
			else
			{
				writer.Nodes("Equips", 0).Finish();
			}

			if (obj.Skills != null)
			{
				var array = writer.Nodes("Skills", obj.Skills.Count);
				foreach (var item in obj.Skills)
				{
					ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Write(array.Item(), item);
				}
				array.Finish();
			}
			else
			{
				writer.Nodes("Skills", 0).Finish();
			}

			if (obj.SkillActive != null)
			{
				var array = writer.Nodes("SkillActive", obj.SkillActive.Count);
				foreach (var item in obj.SkillActive)
				{
					ObjectType.WriteString(array.Item(), item);
				}
				array.Finish();
			}
			else
			{
				writer.Nodes("SkillActive", 0).Finish();
			}

			// ExInfo uses the generic WriteObject, matching the generic ReadObject on the read
			// side.
			ObjectType.WriteObject(writer.Node("ExInfo"), obj.ExInfo);

			ObjectType.WriteInt32(writer.Node("CurHp"), obj.CurHp);

			CoreModelFormatter.PlayerBreakSkillEventTypeInfo.Write(writer.Node("CurBreakEvent"), obj.CurBreakEvent);

			if (obj.ReBreakLv != null)
			{
				var array = writer.Nodes("ReBreakLv", obj.ReBreakLv.Count);
				foreach (var item in obj.ReBreakLv)
				{
					ObjectType.WriteInt32(array.Item(), item);
				}
				array.Finish();
			}
			else
			{
				writer.Nodes("ReBreakLv", 0).Finish();
			}

			ObjectType.WriteString(writer.Node("CurSect"), obj.CurSect);

			ObjectType.WriteString(writer.Node("CurSectStatus"), obj.CurSectStatus);

			if (obj.TempAttr != null)
			{
				var array = writer.Nodes("TempAttr", obj.TempAttr.Count);
				foreach (var item in obj.TempAttr)
				{
					CoreModelFormatter.TempAttrTypeInfo.Write(array.Item(), item);
				}
				array.Finish();
			}
			else
			{
				writer.Nodes("TempAttr", 0).Finish();
			}

			if (obj.LoadItemSkills != null)
			{
				var array = writer.Nodes("LoadItemSkills", obj.LoadItemSkills.Count);
				foreach (var item in obj.LoadItemSkills)
				{
					ObjectType.WriteString(array.Item(), item);
				}
				array.Finish();
			}
			else
			{
				writer.Nodes("LoadItemSkills", 0).Finish();
			}

			CoreModelFormatter.RoleShapeInfoTypeInfo.Write(writer.Node("RoleShape"), obj.RoleShape);

			CoreModelFormatter.RoleShapeAvatarInfoTypeInfo.Write(writer.Node("RoleShapeAvatar"), obj.RoleShapeAvatar);

			CoreModelFormatter.RoleShapeBmAvatarInfoTypeInfo.Write(writer.Node("RoleShapeBmAvatar"), obj.RoleShapeBmAvatar);

			CoreModelFormatter.NormalBuffManagerTypeInfo.Write(writer.Node("NormalBuffMgr"), obj.NormalBuffMgr);

			if (obj.UseSkills != null)
			{
				var array = writer.Nodes("UseSkills", obj.UseSkills.Count);
				foreach (var item in obj.UseSkills)
				{
					CoreModelFormatter.SkillItemTypeInfo.Write(array.Item(), item);
				}
				array.Finish();
			}
			else
			{
				writer.Nodes("UseSkills", 0).Finish();
			}

			if (obj.XinFaSkills != null)
			{
				var array = writer.Nodes("XinFaSkills", obj.XinFaSkills.Count);
				foreach (var item in obj.XinFaSkills)
				{
					CoreModelFormatter.SkillItemTypeInfo.Write(array.Item(), item);
				}
				array.Finish();
			}
			else
			{
				writer.Nodes("XinFaSkills", 0).Finish();
			}
		}

		/// <summary>
		/// Deep copy used by the formatter. With a null source it returns a new empty instance when
		/// autoNew is set and null otherwise. Strings and ints are copied directly, lists are
		/// emptied and refilled, and every nested object is cloned with a null target, so the
		/// result never shares nested objects with the source.
		/// </summary>
		public static object ClonePlayerCharacterItem(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				if (autoNew)
				{
					return new PlayerCharacterItem();
				}
				else
				{
					return null;
				}
			}

			var s = (PlayerCharacterItem)source;
			// A supplied target is overwritten in place and returned, which lets callers refill an
			// existing instance; a target of another type throws on the cast.
			var t = target == null ? new PlayerCharacterItem() : (PlayerCharacterItem)target;

			t.Info = s.Info;

			t.Lv = s.Lv;

			t.LvExp = s.LvExp;

			// Clearing first makes the target's list mirror the source exactly; without it,
			// entries already in a reused target would stay ahead of the copied ones. The target
			// keeps its own List instance.
			t.LvSpecBreakItem.Clear();
			foreach (var item in s.LvSpecBreakItem)
			{
				// Elements are cloned with a null target and the same autoNew flag, so each copied
				// entry is a new object instead of a shared reference.
				t.LvSpecBreakItem.Add((ZalreRen.Models.CoreModels.PlayerCharacterLvItem)CoreModelFormatter.PlayerCharacterLvItemTypeInfo.Clone(item, null, autoNew));
			}

			t.DestinySkill.Clear();
			// String elements are copied as references; strings are immutable, so sharing them
			// does not couple the two instances.
			foreach (var item in s.DestinySkill)
			{
				t.DestinySkill.Add(item);
			}

			// Nested values are cloned with a null target even when the target already holds one,
			// so the target's old nested object is replaced, not refilled.
			t.EleAptitude = (ZalreRen.Models.AttributeModel.AllAttrValue)ZalreRen.Models.AttributeModel.AttributeModelFormatter.AllAttrValueTypeInfo.Clone(s.EleAptitude, null, autoNew);

			t.DrugAddAttr = (ZalreRen.Models.AttributeModel.AllAttrValue)ZalreRen.Models.AttributeModel.AttributeModelFormatter.AllAttrValueTypeInfo.Clone(s.DrugAddAttr, null, autoNew);

			t.Equips.Clear();
			foreach (var item in s.Equips)
			{
				t.Equips.Add((ZalreRen.Models.InventoryModels.PlayerInventoryItem)ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Clone(item, null, autoNew));
			}

			t.Skills.Clear();
			foreach (var item in s.Skills)
			{
				t.Skills.Add((ZalreRen.Models.InventoryModels.PlayerInventoryItem)ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Clone(item, null, autoNew));
			}

			t.SkillActive.Clear();
			foreach (var item in s.SkillActive)
			{
				t.SkillActive.Add(item);
			}

			// ExInfo goes through the generic ObjectType.Clone and is cast back to
			// PlayerCharacterItemEx.
			t.ExInfo = (ZalreRen.Models.CoreModels.PlayerCharacterItemEx)ObjectType.Clone(s.ExInfo, null, autoNew);

			t.CurHp = s.CurHp;

			t.CurBreakEvent = (ZalreRen.Models.CoreModels.PlayerBreakSkillEvent)CoreModelFormatter.PlayerBreakSkillEventTypeInfo.Clone(s.CurBreakEvent, null, autoNew);

			t.ReBreakLv.Clear();
			foreach (var item in s.ReBreakLv)
			{
				t.ReBreakLv.Add(item);
			}

			t.CurSect = s.CurSect;

			t.CurSectStatus = s.CurSectStatus;

			t.TempAttr.Clear();
			foreach (var item in s.TempAttr)
			{
				t.TempAttr.Add((ZalreRen.Models.CoreModels.TempAttr)CoreModelFormatter.TempAttrTypeInfo.Clone(item, null, autoNew));
			}

			t.LoadItemSkills.Clear();
			foreach (var item in s.LoadItemSkills)
			{
				t.LoadItemSkills.Add(item);
			}

			t.RoleShape = (ZalreRen.Models.CoreModels.RoleShapeInfo)CoreModelFormatter.RoleShapeInfoTypeInfo.Clone(s.RoleShape, null, autoNew);

			t.RoleShapeAvatar = (ZalreRen.Models.CoreModels.RoleShapeAvatarInfo)CoreModelFormatter.RoleShapeAvatarInfoTypeInfo.Clone(s.RoleShapeAvatar, null, autoNew);

			t.RoleShapeBmAvatar = (ZalreRen.Models.CoreModels.RoleShapeBmAvatarInfo)CoreModelFormatter.RoleShapeBmAvatarInfoTypeInfo.Clone(s.RoleShapeBmAvatar, null, autoNew);

			t.NormalBuffMgr = (ZalreRen.Models.CoreModels.NormalBuffManager)CoreModelFormatter.NormalBuffManagerTypeInfo.Clone(s.NormalBuffMgr, null, autoNew);

			t.UseSkills.Clear();
			foreach (var item in s.UseSkills)
			{
				t.UseSkills.Add((ZalreRen.Models.CoreModels.SkillItem)CoreModelFormatter.SkillItemTypeInfo.Clone(item, null, autoNew));
			}

			t.XinFaSkills.Clear();
			foreach (var item in s.XinFaSkills)
			{
				t.XinFaSkills.Add((ZalreRen.Models.CoreModels.SkillItem)CoreModelFormatter.SkillItemTypeInfo.Clone(item, null, autoNew));
			}

			return t;
		}

		/// <summary>
		/// Two nulls count as equal and exactly one null as unequal. After that, fields are
		/// compared in the same order as Read and Write, and the method returns false at the first
		/// difference. Lists must match in both length and element order, so [A, B] and [B, A] are
		/// unequal.
		/// </summary>
		public static bool ObjectEqualsPlayerCharacterItem(object obj1, object obj2)
		{
			PlayerCharacterItem s = (PlayerCharacterItem)obj1;
			PlayerCharacterItem t = (PlayerCharacterItem)obj2;

			if (s == null && t == null)
			{
				return true;
			}
			if (s == null || t == null)
			{
				return false;
			}

			// C# string != compares contents, not references, and treats two nulls as equal.
			if (s.Info != t.Info)
				return false;

			if (s.Lv != t.Lv)
				return false;

			if (s.LvExp != t.LvExp)
				return false;

			// Counts are checked before elements, so indexing t's list inside the loop always
			// stays in range.
			if (s.LvSpecBreakItem.Count != t.LvSpecBreakItem.Count)
				return false;
			for (int i = 0; i < s.LvSpecBreakItem.Count; i++)
			{
				if (!CoreModelFormatter.PlayerCharacterLvItemTypeInfo.ObjectEquals(s.LvSpecBreakItem[i], t.LvSpecBreakItem[i]))
					return false;
			}

			if (s.DestinySkill.Count != t.DestinySkill.Count)
				return false;
			for (int i = 0; i < s.DestinySkill.Count; i++)
			{
				if (s.DestinySkill[i] != t.DestinySkill[i])
					return false;
			}

			if (!ZalreRen.Models.AttributeModel.AttributeModelFormatter.AllAttrValueTypeInfo.ObjectEquals(s.EleAptitude, t.EleAptitude))
				return false;

			if (!ZalreRen.Models.AttributeModel.AttributeModelFormatter.AllAttrValueTypeInfo.ObjectEquals(s.DrugAddAttr, t.DrugAddAttr))
				return false;

			if (s.Equips.Count != t.Equips.Count)
				return false;
			for (int i = 0; i < s.Equips.Count; i++)
			{
				if (!ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.ObjectEquals(s.Equips[i], t.Equips[i]))
					return false;
			}

			if (s.Skills.Count != t.Skills.Count)
				return false;
			for (int i = 0; i < s.Skills.Count; i++)
			{
				if (!ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.ObjectEquals(s.Skills[i], t.Skills[i]))
					return false;
			}

			if (s.SkillActive.Count != t.SkillActive.Count)
				return false;
			for (int i = 0; i < s.SkillActive.Count; i++)
			{
				if (s.SkillActive[i] != t.SkillActive[i])
					return false;
			}

			// ExInfo is compared with the generic ObjectEquals, because its concrete type can
			// vary.
			if (!ObjectType.ObjectEquals(s.ExInfo, t.ExInfo))
				return false;

			if (s.CurHp != t.CurHp)
				return false;

			if (!CoreModelFormatter.PlayerBreakSkillEventTypeInfo.ObjectEquals(s.CurBreakEvent, t.CurBreakEvent))
				return false;

			if (s.ReBreakLv.Count != t.ReBreakLv.Count)
				return false;
			for (int i = 0; i < s.ReBreakLv.Count; i++)
			{
				if (s.ReBreakLv[i] != t.ReBreakLv[i])
					return false;
			}

			if (s.CurSect != t.CurSect)
				return false;

			if (s.CurSectStatus != t.CurSectStatus)
				return false;

			if (s.TempAttr.Count != t.TempAttr.Count)
				return false;
			for (int i = 0; i < s.TempAttr.Count; i++)
			{
				if (!CoreModelFormatter.TempAttrTypeInfo.ObjectEquals(s.TempAttr[i], t.TempAttr[i]))
					return false;
			}

			if (s.LoadItemSkills.Count != t.LoadItemSkills.Count)
				return false;
			for (int i = 0; i < s.LoadItemSkills.Count; i++)
			{
				if (s.LoadItemSkills[i] != t.LoadItemSkills[i])
					return false;
			}

			if (!CoreModelFormatter.RoleShapeInfoTypeInfo.ObjectEquals(s.RoleShape, t.RoleShape))
				return false;

			if (!CoreModelFormatter.RoleShapeAvatarInfoTypeInfo.ObjectEquals(s.RoleShapeAvatar, t.RoleShapeAvatar))
				return false;

			if (!CoreModelFormatter.RoleShapeBmAvatarInfoTypeInfo.ObjectEquals(s.RoleShapeBmAvatar, t.RoleShapeBmAvatar))
				return false;

			if (!CoreModelFormatter.NormalBuffManagerTypeInfo.ObjectEquals(s.NormalBuffMgr, t.NormalBuffMgr))
				return false;

			if (s.UseSkills.Count != t.UseSkills.Count)
				return false;
			for (int i = 0; i < s.UseSkills.Count; i++)
			{
				if (!CoreModelFormatter.SkillItemTypeInfo.ObjectEquals(s.UseSkills[i], t.UseSkills[i]))
					return false;
			}

			if (s.XinFaSkills.Count != t.XinFaSkills.Count)
				return false;
			for (int i = 0; i < s.XinFaSkills.Count; i++)
			{
				if (!CoreModelFormatter.SkillItemTypeInfo.ObjectEquals(s.XinFaSkills[i], t.XinFaSkills[i]))
					return false;
			}

			return true;
		}

		/// <summary>
		/// Unlike Clone, this passes each field by name to the exchange and stores its return
		/// value, in the same order as Read and Write. A null object is a no-op. A returned value
		/// of the wrong type throws InvalidCastException. A null returned for an Int32 field throws
		/// NullReferenceException when unboxed.
		/// </summary>
		public static void ExchangePlayerCharacterItem(object obj, Melvitor.IExchange ex)
		{
			PlayerCharacterItem s = (PlayerCharacterItem)obj;
			if (s == null)
			{
				return;
			}

			s.Info = (System.String)ex.Exchange("Info", s.Info);
			s.Lv = (System.Int32)ex.Exchange("Lv", s.Lv);
			s.LvExp = (System.Int32)ex.Exchange("LvExp", s.LvExp);
			// The exchange may hand back a different List instance, which then replaces the
			// character's list wholesale; Clone, by contrast, keeps the target's lists and refills
			// them.
			s.LvSpecBreakItem = (System.Collections.Generic.List<ZalreRen.Models.CoreModels.PlayerCharacterLvItem>)ex.Exchange("LvSpecBreakItem", s.LvSpecBreakItem);
			s.DestinySkill = (System.Collections.Generic.List<System.String>)ex.Exchange("DestinySkill", s.DestinySkill);
			s.EleAptitude = (ZalreRen.Models.AttributeModel.AllAttrValue)ex.Exchange("EleAptitude", s.EleAptitude);
			s.DrugAddAttr = (ZalreRen.Models.AttributeModel.AllAttrValue)ex.Exchange("DrugAddAttr", s.DrugAddAttr);
			s.Equips = (System.Collections.Generic.List<ZalreRen.Models.InventoryModels.PlayerInventoryItem>)ex.Exchange("Equips", s.Equips);
			s.Skills = (System.Collections.Generic.List<ZalreRen.Models.InventoryModels.PlayerInventoryItem>)ex.Exchange("Skills", s.Skills);
			s.SkillActive = (System.Collections.Generic.List<System.String>)ex.Exchange("SkillActive", s.SkillActive);
			s.ExInfo = (ZalreRen.Models.CoreModels.PlayerCharacterItemEx)ex.Exchange("ExInfo", s.ExInfo);
			s.CurHp = (System.Int32)ex.Exchange("CurHp", s.CurHp);
			s.CurBreakEvent = (ZalreRen.Models.CoreModels.PlayerBreakSkillEvent)ex.Exchange("CurBreakEvent", s.CurBreakEvent);
			s.ReBreakLv = (System.Collections.Generic.List<System.Int32>)ex.Exchange("ReBreakLv", s.ReBreakLv);
			s.CurSect = (System.String)ex.Exchange("CurSect", s.CurSect);
			s.CurSectStatus = (System.String)ex.Exchange("CurSectStatus", s.CurSectStatus);
			s.TempAttr = (System.Collections.Generic.List<ZalreRen.Models.CoreModels.TempAttr>)ex.Exchange("TempAttr", s.TempAttr);
			s.LoadItemSkills = (System.Collections.Generic.List<System.String>)ex.Exchange("LoadItemSkills", s.LoadItemSkills);
			s.RoleShape = (ZalreRen.Models.CoreModels.RoleShapeInfo)ex.Exchange("RoleShape", s.RoleShape);
			s.RoleShapeAvatar = (ZalreRen.Models.CoreModels.RoleShapeAvatarInfo)ex.Exchange("RoleShapeAvatar", s.RoleShapeAvatar);
			s.RoleShapeBmAvatar = (ZalreRen.Models.CoreModels.RoleShapeBmAvatarInfo)ex.Exchange("RoleShapeBmAvatar", s.RoleShapeBmAvatar);
			s.NormalBuffMgr = (ZalreRen.Models.CoreModels.NormalBuffManager)ex.Exchange("NormalBuffMgr", s.NormalBuffMgr);
			s.UseSkills = (System.Collections.Generic.List<ZalreRen.Models.CoreModels.SkillItem>)ex.Exchange("UseSkills", s.UseSkills);
			s.XinFaSkills = (System.Collections.Generic.List<ZalreRen.Models.CoreModels.SkillItem>)ex.Exchange("XinFaSkills", s.XinFaSkills);
		}

	}
}
