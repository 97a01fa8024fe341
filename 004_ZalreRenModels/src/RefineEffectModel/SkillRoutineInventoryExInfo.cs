/*
 * Stores one skill id in RoutineSkill and resolves it to a SkillInfo on demand through
 * DataStorage. It uses the same static Read, Write, Clone, ObjectEquals and Exchange set as the
 * other effect data models.
 */
using System;
using Melvitor;
using ZalreRen.Models.BattleModels;

namespace ZalreRen.Models.RefineEffectModel
{
	public class SkillRoutineInventoryExInfo : EffectExInfo
	{
		public string RoutineSkill;

		#region Properties

		/// <summary>
		/// Looks the id up on every call instead of caching the result. The as cast yields null
		/// whenever the stored object is not a SkillInfo, so callers must handle null.
		/// </summary>
		public ZalreRen.Models.BattleModels.SkillInfo GetRoutineSkillObject()
		{
			return DataStorage.GetObject(RoutineSkill, typeof(ZalreRen.Models.BattleModels.SkillInfo)) as ZalreRen.Models.BattleModels.SkillInfo;
		}

		#endregion


		#region Object Methods

		public static object ReadSkillRoutineInventoryExInfo(IDataReader reader)
		{
			var value = new SkillRoutineInventoryExInfo();
			value.RoutineSkill = ObjectType.ReadString(reader.Node(nameof(RoutineSkill)));
			return value;
		}

		public static void WriteSkillRoutineInventoryExInfo(IDataWriter writer, object value)
		{
			var obj = (SkillRoutineInventoryExInfo)value;
			if (obj != null)
			{
				ObjectType.WriteString(writer.Node(nameof(RoutineSkill)), obj.RoutineSkill);
			}
		}

		public static object CloneSkillRoutineInventoryExInfo(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				if (autoNew)
				{
					return new SkillRoutineInventoryExInfo();
				}
				else
				{
					return null;
				}
			}

			var src = (SkillRoutineInventoryExInfo)source;
			var tgt = (target != null ? (SkillRoutineInventoryExInfo)target : new SkillRoutineInventoryExInfo());
			tgt.RoutineSkill = src.RoutineSkill;
			return tgt;
		}

		public static bool ObjectEqualsSkillRoutineInventoryExInfo(object obj1, object obj2)
		{
			var val1 = (SkillRoutineInventoryExInfo)obj1;
			var val2 = (SkillRoutineInventoryExInfo)obj2;
			if (val1 == null && val2 == null)
			{
				return true;
			}
			if (val1 == null || val2 == null)
			{
				return false;
			}
			// Only the id is compared, with string value equality, so two instances naming the
			// same skill are equal without the skill ever being resolved.
			if (val1.RoutineSkill != val2.RoutineSkill) return false;
			return true;
		}

		public static void ExchangeSkillRoutineInventoryExInfo(object obj, IExchange ex)
		{
			var value = (SkillRoutineInventoryExInfo)obj;
			if (value == null)
			{
				return;
			}
			value.RoutineSkill = (string)ex.Exchange("RoutineSkill", value.RoutineSkill);
		}
		#endregion Object Methods
	}
}
