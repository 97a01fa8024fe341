/*
 * Holds an ordered list of SkillSlot entries as effect data. Every per-slot operation is routed
 * through RefineEffectModelFormatter.SkillSlotTypeInfo. Reading, writing, cloning and comparing a
 * slot therefore follow whatever that type info does for SkillSlot, while this class only manages
 * the list around it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melvitor;
using ZalreRen.Models.BattleModels;

namespace ZalreRen.Models.RefineEffectModel
{
	public class SkillSlotProperties : EffectExInfo
	{
		public List<SkillSlot> Items = new List<SkillSlot>();

		/// <summary>
		/// Gives each new instance a fresh empty list. Read and Clone create instances with this
		/// constructor and then append to that list.
		/// </summary>
		public SkillSlotProperties()
		{
			this.Items = new List<SkillSlot>();

		}

		#region Object Methods

		public static object ReadSkillSlotProperties(IDataReader reader)
		{
			var value = new SkillSlotProperties();
			foreach (var e in reader.Nodes(nameof(Items))) value.Items.Add((SkillSlot)RefineEffectModelFormatter.SkillSlotTypeInfo.Read(e));
			return value;
		}

		public static void WriteSkillSlotProperties(IDataWriter writer, object value)
		{
			var obj = (SkillSlotProperties)value;
			if (obj != null)
			{
				// A null list is written with a count of 0, the same shape as an empty list.
				if (obj.Items != null)
				{
					var arrayWriter = writer.Nodes(nameof(Items), obj.Items.Count);
					foreach (var e in obj.Items)
					{
						RefineEffectModelFormatter.SkillSlotTypeInfo.Write(arrayWriter.Item(), (object)e);
					}
					arrayWriter.Finish();
				}
				else
				{
					writer.Nodes(nameof(Items), 0).Finish();
				}
			}
		}

		public static object CloneSkillSlotProperties(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				if (autoNew)
				{
					return new SkillSlotProperties();
				}
				else
				{
					return null;
				}
			}

			var src = (SkillSlotProperties)source;
			var tgt = (target != null ? (SkillSlotProperties)target : new SkillSlotProperties());
			// The target's existing slots are dropped before the source slots are cloned in, so
			// the result has exactly the source's count.
			tgt.Items.Clear();
			foreach (var e in src.Items)
			{
				tgt.Items.Add((SkillSlot)RefineEffectModelFormatter.SkillSlotTypeInfo.Clone(e, null, autoNew));
			}
			return tgt;
		}

		public static bool ObjectEqualsSkillSlotProperties(object obj1, object obj2)
		{
			var val1 = (SkillSlotProperties)obj1;
			var val2 = (SkillSlotProperties)obj2;
			if (val1 == null && val2 == null)
			{
				return true;
			}
			if (val1 == null || val2 == null)
			{
				return false;
			}
			// Order matters: slots are compared only at equal indices.
			if (val1.Items.Count != val2.Items.Count) return false; else
			{
				for (int i = 0; i < val1.Items.Count; i++)
				{
					if (!RefineEffectModelFormatter.SkillSlotTypeInfo.ObjectEquals(val1.Items[i], val2.Items[i])) return false;
				}
			}
			return true;
		}

		public static void ExchangeSkillSlotProperties(object obj, IExchange ex)
		{
			var value = (SkillSlotProperties)obj;
			if (value == null)
			{
				return;
			}
			value.Items = (List<SkillSlot>)ex.Exchange("Items", value.Items);
		}
		#endregion Object Methods
	}
}
