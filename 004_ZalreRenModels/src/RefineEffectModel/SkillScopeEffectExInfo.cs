/*
 * Wraps a single integer, AtkCount, as the numeric value of an effect. The value is exposed
 * through the GetValue and AddValue overrides and handled by the usual static read, write, clone,
 * compare and exchange methods.
 */
using System;
using Melvitor;
using ZalreRen.Models.BattleModels;

namespace ZalreRen.Models.RefineEffectModel
{
	public class SkillScopeEffectExInfo : EffectExInfo
	{
		public int AtkCount;

		#region Object Methods

		public override int GetValue()
		{
			return AtkCount;
		}

		/// <summary>
		/// Adds v in place. For example, AtkCount 3 with AddValue(2) becomes 5, and AddValue(-4)
		/// then gives 1. No bounds are applied, and unless overflow checking is enabled, a sum past
		/// int.MaxValue wraps to a negative number.
		/// </summary>
		public override void AddValue(int v)
		{
			AtkCount += v;
		}

		public static object ReadSkillScopeEffectExInfo(IDataReader reader)
		{
			var value = new SkillScopeEffectExInfo();
			value.AtkCount = ObjectType.ReadInt32(reader.Node(nameof(AtkCount)));
			return value;
		}

		public static void WriteSkillScopeEffectExInfo(IDataWriter writer, object value)
		{
			var obj = (SkillScopeEffectExInfo)value;
			if (obj != null)
			{
				ObjectType.WriteInt32(writer.Node(nameof(AtkCount)), obj.AtkCount);
			}
		}

		public static object CloneSkillScopeEffectExInfo(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				if (autoNew)
				{
					return new SkillScopeEffectExInfo();
				}
				else
				{
					return null;
				}
			}

			var src = (SkillScopeEffectExInfo)source;
			var tgt = (target != null ? (SkillScopeEffectExInfo)target : new SkillScopeEffectExInfo());
			tgt.AtkCount = src.AtkCount;
			return tgt;
		}

		public static bool ObjectEqualsSkillScopeEffectExInfo(object obj1, object obj2)
		{
			var val1 = (SkillScopeEffectExInfo)obj1;
			var val2 = (SkillScopeEffectExInfo)obj2;
			if (val1 == null && val2 == null)
			{
				return true;
			}
			if (val1 == null || val2 == null)
			{
				return false;
			}
			if (val1.AtkCount != val2.AtkCount) return false;
			return true;
		}

		public static void ExchangeSkillScopeEffectExInfo(object obj, IExchange ex)
		{
			var value = (SkillScopeEffectExInfo)obj;
			if (value == null)
			{
				return;
			}
			// The result is unboxed to int, so Exchange must return a non-null boxed int for this
			// key.
			value.AtkCount = (int)ex.Exchange("AtkCount", value.AtkCount);
		}
		#endregion Object Methods
	}
}
