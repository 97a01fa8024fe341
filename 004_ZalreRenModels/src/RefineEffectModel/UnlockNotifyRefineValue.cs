/*
 * Bundles an AllRefineValue with a RefineViewItem. It has no base class and no logic of its own:
 * every operation on the two fields is delegated to the type infos of RefineValueModelFormatter,
 * and this class supplies only the node names and the null handling around them.
 */
using System;
using Melvitor;
using ZalreRen.Models.BattleModels;

namespace ZalreRen.Models.RefineEffectModel
{
	public class UnlockNotifyRefineValue
	{
		public AllRefineValue RefineValue;

		public RefineViewItem Value;

		#region Object Methods

		/// <summary>
		/// Both nodes are handed to their type infos. How a missing or empty node is turned into a
		/// value is up to reader.Node and those readers.
		/// </summary>
		public static object ReadUnlockNotifyRefineValue(IDataReader reader)
		{
			var value = new UnlockNotifyRefineValue();
			value.RefineValue = (AllRefineValue)RefineValueModelFormatter.AllRefineValueTypeInfo.Read(reader.Node(nameof(RefineValue)));
			value.Value = (RefineViewItem)RefineValueModelFormatter.RefineViewItemTypeInfo.Read(reader.Node(nameof(Value)));
			return value;
		}

		public static void WriteUnlockNotifyRefineValue(IDataWriter writer, object value)
		{
			var obj = (UnlockNotifyRefineValue)value;
			if (obj != null)
			{
				RefineValueModelFormatter.AllRefineValueTypeInfo.Write(writer.Node(nameof(RefineValue)), (object)obj.RefineValue);
				RefineValueModelFormatter.RefineViewItemTypeInfo.Write(writer.Node(nameof(Value)), (object)obj.Value);
			}
		}

		/// <summary>
		/// Both fields are cloned through their type infos with a null target. The target's
		/// existing RefineValue and Value objects are not passed in, and the fields simply receive
		/// whatever Clone returns. A null source gives a new empty instance only when autoNew is
		/// set.
		/// </summary>
		public static object CloneUnlockNotifyRefineValue(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				if (autoNew)
				{
					return new UnlockNotifyRefineValue();
				}
				else
				{
					return null;
				}
			}

			var src = (UnlockNotifyRefineValue)source;
			var tgt = (target != null ? (UnlockNotifyRefineValue)target : new UnlockNotifyRefineValue());
			tgt.RefineValue = (AllRefineValue)RefineValueModelFormatter.AllRefineValueTypeInfo.Clone(src.RefineValue, null, autoNew);
			tgt.Value = (RefineViewItem)RefineValueModelFormatter.RefineViewItemTypeInfo.Clone(src.Value, null, autoNew);
			return tgt;
		}

		public static bool ObjectEqualsUnlockNotifyRefineValue(object obj1, object obj2)
		{
			var val1 = (UnlockNotifyRefineValue)obj1;
			var val2 = (UnlockNotifyRefineValue)obj2;
			if (val1 == null && val2 == null)
			{
				return true;
			}
			if (val1 == null || val2 == null)
			{
				return false;
			}
			// Equality is decided entirely by the two type infos' ObjectEquals, with RefineValue
			// checked first.
			if (!RefineValueModelFormatter.AllRefineValueTypeInfo.ObjectEquals(val1.RefineValue, val2.RefineValue)) return false;
			if (!RefineValueModelFormatter.RefineViewItemTypeInfo.ObjectEquals(val1.Value, val2.Value)) return false;
			return true;
		}

		public static void ExchangeUnlockNotifyRefineValue(object obj, IExchange ex)
		{
			var value = (UnlockNotifyRefineValue)obj;
			if (value == null)
			{
				return;
			}
			// The keys are the field names written as literals, so renaming a field means updating
			// them alongside the nameof-based node names.
			value.RefineValue = (AllRefineValue)ex.Exchange("RefineValue", value.RefineValue);
			value.Value = (RefineViewItem)ex.Exchange("Value", value.Value);
		}
		#endregion Object Methods
	}
}
