/*
 * Carries the extra data of one effect: a list of skill id strings, a list of inventory items, two
 * lists of element items, several strings, two nested pool objects, a flag and two integers. Five
 * static methods give it the model framework's operations. Read builds an instance from named
 * nodes, and Write emits those same nodes. Clone copies into a new or given target, ObjectEquals
 * compares field by field, and Exchange passes each field through an IExchange by name. Nested
 * items and pools are always handled by the type infos of their own model formatters, never by
 * this class directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melvitor;
using ZalreRen.Models.BattleModels;

namespace ZalreRen.Models.RefineEffectModel
{
	/// <summary>
	/// Every list field starts as an empty list, so Read, Clone and ObjectEquals use the lists
	/// without null checks.
	/// </summary>
	public class SkillEquipInventoryExInfo : EffectExInfo
	{
		/// <summary>
		/// Skill ids as plain strings. ObjectEquals compares them by value and in order, and Clone
		/// copies the references, since strings are immutable.
		/// </summary>
		public List<string> Skills = new List<string>();

		/// <summary>
		/// Each entry is read, written, cloned and compared through PlayerInventoryItemTypeInfo, so
		/// any change to that item model's format carries through here.
		/// </summary>
		public List<ZalreRen.Models.InventoryModels.PlayerInventoryItem> EquipCost = new List<ZalreRen.Models.InventoryModels.PlayerInventoryItem>();

		public string QualityName;

		public string ExId;

		public string Subordinate;

		/// <summary>
		/// Handled through ElementItemTypeInfo, exactly as StudyElementValue is.
		/// </summary>
		public List<ZalreRen.Models.InventoryModels.ElementItem> EleAptitudeNeed = new List<ZalreRen.Models.InventoryModels.ElementItem>();

		/// <summary>
		/// A single nested object, not a list. Read, Write and Clone pass it straight to
		/// BattleModelFormatter, so a null pool is handed to that type info rather than skipped
		/// here.
		/// </summary>
		public WordSkillPoolInfo WordSkillPool;

		public WordSkillPoolWeightInfo WordSkillPoolWeights;

		public bool ChongZhuGF;

		public int GonfaType;

		public List<ZalreRen.Models.InventoryModels.ElementItem> StudyElementValue = new List<ZalreRen.Models.InventoryModels.ElementItem>();

		public int GenreType;

		public string GenreDesc;

		#region Object Methods

		/// <summary>
		/// Builds a fresh instance and fills it from named child nodes. The node names come from
		/// nameof, so renaming a field changes the key it reads, and data stored under the old name
		/// is no longer found. List nodes are appended to the empty lists the field initialisers
		/// create, so an empty node sequence leaves an empty list.
		/// </summary>
		public static object ReadSkillEquipInventoryExInfo(IDataReader reader)
		{
			var value = new SkillEquipInventoryExInfo();
			foreach (var e in reader.Nodes(nameof(Skills))) value.Skills.Add(ObjectType.ReadString(e));
			foreach (var e in reader.Nodes(nameof(EquipCost))) value.EquipCost.Add((ZalreRen.Models.InventoryModels.PlayerInventoryItem)ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Read(e));
			value.QualityName = ObjectType.ReadString(reader.Node(nameof(QualityName)));
			value.ExId = ObjectType.ReadString(reader.Node(nameof(ExId)));
			value.Subordinate = ObjectType.ReadString(reader.Node(nameof(Subordinate)));
			foreach (var e in reader.Nodes(nameof(EleAptitudeNeed))) value.EleAptitudeNeed.Add((ZalreRen.Models.InventoryModels.ElementItem)ZalreRen.Models.InventoryModels.InventoryModelFormatter.ElementItemTypeInfo.Read(e));
			value.WordSkillPool = (WordSkillPoolInfo)BattleModelFormatter.WordSkillPoolInfoTypeInfo.Read(reader.Node(nameof(WordSkillPool)));
			value.WordSkillPoolWeights = (WordSkillPoolWeightInfo)BattleModelFormatter.WordSkillPoolWeightInfoTypeInfo.Read(reader.Node(nameof(WordSkillPoolWeights)));
			value.ChongZhuGF = ObjectType.ReadBoolean(reader.Node(nameof(ChongZhuGF)));
			value.GonfaType = ObjectType.ReadInt32(reader.Node(nameof(GonfaType)));
			foreach (var e in reader.Nodes(nameof(StudyElementValue))) value.StudyElementValue.Add((ZalreRen.Models.InventoryModels.ElementItem)ZalreRen.Models.InventoryModels.InventoryModelFormatter.ElementItemTypeInfo.Read(e));
			value.GenreType = ObjectType.ReadInt32(reader.Node(nameof(GenreType)));
			value.GenreDesc = ObjectType.ReadString(reader.Node(nameof(GenreDesc)));
			return value;
		}

		/// <summary>
		/// Writes the same fields in the same order that Read reads them, and a null value writes
		/// nothing at all. For each list, the element count is declared up front to writer.Nodes
		/// and Finish closes the array. A null list is written as an array of length 0, so it reads
		/// back as an empty list rather than null.
		/// </summary>
		public static void WriteSkillEquipInventoryExInfo(IDataWriter writer, object value)
		{
			var obj = (SkillEquipInventoryExInfo)value;
			if (obj != null)
			{
				if (obj.Skills != null)
				{
					var arrayWriter = writer.Nodes(nameof(Skills), obj.Skills.Count);
					foreach (var e in obj.Skills)
					{
						ObjectType.WriteString(arrayWriter.Item(), e);
					}
					arrayWriter.Finish();
				}
				else
				{
					writer.Nodes(nameof(Skills), 0).Finish();
				}
				if (obj.EquipCost != null)
				{
					var arrayWriter = writer.Nodes(nameof(EquipCost), obj.EquipCost.Count);
					foreach (var e in obj.EquipCost)
					{
						ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Write(arrayWriter.Item(), (object)e);
					}
					arrayWriter.Finish();
				}
				else
				{
					writer.Nodes(nameof(EquipCost), 0).Finish();
				}
				ObjectType.WriteString(writer.Node(nameof(QualityName)), obj.QualityName);
				ObjectType.WriteString(writer.Node(nameof(ExId)), obj.ExId);
				ObjectType.WriteString(writer.Node(nameof(Subordinate)), obj.Subordinate);
				if (obj.EleAptitudeNeed != null)
				{
					var arrayWriter = writer.Nodes(nameof(EleAptitudeNeed), obj.EleAptitudeNeed.Count);
					foreach (var e in obj.EleAptitudeNeed)
					{
						ZalreRen.Models.InventoryModels.InventoryModelFormatter.ElementItemTypeInfo.Write(arrayWriter.Item(), (object)e);
					}
					arrayWriter.Finish();
				}
				else
				{
					writer.Nodes(nameof(EleAptitudeNeed), 0).Finish();
				}
				BattleModelFormatter.WordSkillPoolInfoTypeInfo.Write(writer.Node(nameof(WordSkillPool)), (object)obj.WordSkillPool);
				BattleModelFormatter.WordSkillPoolWeightInfoTypeInfo.Write(writer.Node(nameof(WordSkillPoolWeights)), (object)obj.WordSkillPoolWeights);
				ObjectType.WriteBoolean(writer.Node(nameof(ChongZhuGF)), obj.ChongZhuGF);
				ObjectType.WriteInt32(writer.Node(nameof(GonfaType)), obj.GonfaType);
				if (obj.StudyElementValue != null)
				{
					var arrayWriter = writer.Nodes(nameof(StudyElementValue), obj.StudyElementValue.Count);
					foreach (var e in obj.StudyElementValue)
					{
						ZalreRen.Models.InventoryModels.InventoryModelFormatter.ElementItemTypeInfo.Write(arrayWriter.Item(), (object)e);
					}
					arrayWriter.Finish();
				}
				else
				{
					writer.Nodes(nameof(StudyElementValue), 0).Finish();
				}
				ObjectType.WriteInt32(writer.Node(nameof(GenreType)), obj.GenreType);
				ObjectType.WriteString(writer.Node(nameof(GenreDesc)), obj.GenreDesc);
			}
		}

		/// <summary>
		/// Copies source into target, or into a new instance when target is null, and returns it.
		/// With a null source it returns a new empty instance when autoNew is set and null
		/// otherwise: Clone(null, x, false) yields null and leaves x untouched. Each target list is
		/// cleared before refilling, so entries from the target's earlier state do not remain. List
		/// elements and both pools are cloned through their type infos with a null target, while
		/// strings, the flag and the integers are copied as values.
		/// </summary>
		public static object CloneSkillEquipInventoryExInfo(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				if (autoNew)
				{
					return new SkillEquipInventoryExInfo();
				}
				else
				{
					return null;
				}
			}

			var src = (SkillEquipInventoryExInfo)source;
			var tgt = (target != null ? (SkillEquipInventoryExInfo)target : new SkillEquipInventoryExInfo());
			tgt.Skills.Clear();
			foreach (var e in src.Skills)
			{
				tgt.Skills.Add(e);
			}
			tgt.EquipCost.Clear();
			foreach (var e in src.EquipCost)
			{
				tgt.EquipCost.Add((ZalreRen.Models.InventoryModels.PlayerInventoryItem)ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Clone(e, null, autoNew));
			}
			tgt.QualityName = src.QualityName;
			tgt.ExId = src.ExId;
			tgt.Subordinate = src.Subordinate;
			tgt.EleAptitudeNeed.Clear();
			foreach (var e in src.EleAptitudeNeed)
			{
				tgt.EleAptitudeNeed.Add((ZalreRen.Models.InventoryModels.ElementItem)ZalreRen.Models.InventoryModels.InventoryModelFormatter.ElementItemTypeInfo.Clone(e, null, autoNew));
			}
			tgt.WordSkillPool = (WordSkillPoolInfo)BattleModelFormatter.WordSkillPoolInfoTypeInfo.Clone(src.WordSkillPool, null, autoNew);
			tgt.WordSkillPoolWeights = (WordSkillPoolWeightInfo)BattleModelFormatter.WordSkillPoolWeightInfoTypeInfo.Clone(src.WordSkillPoolWeights, null, autoNew);
			tgt.ChongZhuGF = src.ChongZhuGF;
			tgt.GonfaType = src.GonfaType;
			tgt.StudyElementValue.Clear();
			foreach (var e in src.StudyElementValue)
			{
				tgt.StudyElementValue.Add((ZalreRen.Models.InventoryModels.ElementItem)ZalreRen.Models.InventoryModels.InventoryModelFormatter.ElementItemTypeInfo.Clone(e, null, autoNew));
			}
			tgt.GenreType = src.GenreType;
			tgt.GenreDesc = src.GenreDesc;
			return tgt;
		}

		/// <summary>
		/// Returns true when both are null and false when only one is. Otherwise every field must
		/// match, and lists must match element by element in order, so [a, b] and [b, a] differ.
		/// Strings use C# value equality, and nested items and pools defer to their type info's
		/// ObjectEquals. The first mismatch returns false at once. The list fields are read without
		/// null checks, so they must be non-null on both sides.
		/// </summary>
		public static bool ObjectEqualsSkillEquipInventoryExInfo(object obj1, object obj2)
		{
			var val1 = (SkillEquipInventoryExInfo)obj1;
			var val2 = (SkillEquipInventoryExInfo)obj2;
			if (val1 == null && val2 == null)
			{
				return true;
			}
			if (val1 == null || val2 == null)
			{
				return false;
			}
			// Counts are checked before the loop so that indexing val2 with val1's indices stays
			// in range.
			if (val1.Skills.Count != val2.Skills.Count) return false; else
			{
				for (int i = 0; i < val1.Skills.Count; i++)
				{
					if (val1.Skills[i] != val2.Skills[i]) return false;
				}
			}
			if (val1.EquipCost.Count != val2.EquipCost.Count) return false; else
			{
				for (int i = 0; i < val1.EquipCost.Count; i++)
				{
					if (!ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.ObjectEquals(val1.EquipCost[i], val2.EquipCost[i])) return false;
				}
			}
			if (val1.QualityName != val2.QualityName) return false;
			if (val1.ExId != val2.ExId) return false;
			if (val1.Subordinate != val2.Subordinate) return false;
			if (val1.EleAptitudeNeed.Count != val2.EleAptitudeNeed.Count) return false; else
			{
				for (int i = 0; i < val1.EleAptitudeNeed.Count; i++)
				{
					if (!ZalreRen.Models.InventoryModels.InventoryModelFormatter.ElementItemTypeInfo.ObjectEquals(val1.EleAptitudeNeed[i], val2.EleAptitudeNeed[i])) return false;
				}
			}
			if (!BattleModelFormatter.WordSkillPoolInfoTypeInfo.ObjectEquals(val1.WordSkillPool, val2.WordSkillPool)) return false;
			if (!BattleModelFormatter.WordSkillPoolWeightInfoTypeInfo.ObjectEquals(val1.WordSkillPoolWeights, val2.WordSkillPoolWeights)) return false;
			if (val1.ChongZhuGF != val2.ChongZhuGF) return false;
			if (val1.GonfaType != val2.GonfaType) return false;
			if (val1.StudyElementValue.Count != val2.StudyElementValue.Count) return false; else
			{
				for (int i = 0; i < val1.StudyElementValue.Count; i++)
				{
					if (!ZalreRen.Models.InventoryModels.InventoryModelFormatter.ElementItemTypeInfo.ObjectEquals(val1.StudyElementValue[i], val2.StudyElementValue[i])) return false;
				}
			}
			if (val1.GenreType != val2.GenreType) return false;
			if (val1.GenreDesc != val2.GenreDesc) return false;
			return true;
		}

		/// <summary>
		/// Passes every field through ex.Exchange under a string key and stores the returned object
		/// back, cast to the field's type. The keys are literals, unlike the nameof names in Read
		/// and Write, so renaming a field means updating them by hand. A null value returns without
		/// calling ex.
		/// </summary>
		public static void ExchangeSkillEquipInventoryExInfo(object obj, IExchange ex)
		{
			var value = (SkillEquipInventoryExInfo)obj;
			if (value == null)
			{
				return;
			}
			value.Skills = (List<string>)ex.Exchange("Skills", value.Skills);
			value.EquipCost = (List<ZalreRen.Models.InventoryModels.PlayerInventoryItem>)ex.Exchange("EquipCost", value.EquipCost);
			value.QualityName = (string)ex.Exchange("QualityName", value.QualityName);
			value.ExId = (string)ex.Exchange("ExId", value.ExId);
			value.Subordinate = (string)ex.Exchange("Subordinate", value.Subordinate);
			value.EleAptitudeNeed = (List<ZalreRen.Models.InventoryModels.ElementItem>)ex.Exchange("EleAptitudeNeed", value.EleAptitudeNeed);
			value.WordSkillPool = (WordSkillPoolInfo)ex.Exchange("WordSkillPool", value.WordSkillPool);
			value.WordSkillPoolWeights = (WordSkillPoolWeightInfo)ex.Exchange("WordSkillPoolWeights", value.WordSkillPoolWeights);
			// The bool and int results are unboxed, so Exchange must return a non-null boxed value
			// of a matching type here; a null result throws.
			value.ChongZhuGF = (bool)ex.Exchange("ChongZhuGF", value.ChongZhuGF);
			value.GonfaType = (int)ex.Exchange("GonfaType", value.GonfaType);
			value.StudyElementValue = (List<ZalreRen.Models.InventoryModels.ElementItem>)ex.Exchange("StudyElementValue", value.StudyElementValue);
			value.GenreType = (int)ex.Exchange("GenreType", value.GenreType);
			value.GenreDesc = (string)ex.Exchange("GenreDesc", value.GenreDesc);
		}
		#endregion Object Methods
	}
}
