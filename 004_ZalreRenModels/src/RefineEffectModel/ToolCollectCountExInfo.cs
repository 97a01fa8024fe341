/*
 * Pairs a CollectActionType with a float value as effect data. The static methods read, write,
 * copy, compare and exchange those two fields by name.
 */
using System;
using Melvitor;
using ZalreRen.Models.BattleModels;
using ZalreRen.Models.CoreModels;

namespace ZalreRen.Models.RefineEffectModel
{
	public class ToolCollectCountExInfo : EffectExInfo
	{
		public ZalreRen.Models.CoreModels.CollectActionType Type;

		public float Value;

		#region Object Methods

		public static object ReadToolCollectCountExInfo(IDataReader reader)
		{
			var value = new ToolCollectCountExInfo();
			// The enum's type is passed to ReadEnum so the node can be turned into a
			// CollectActionType value.
			value.Type = (ZalreRen.Models.CoreModels.CollectActionType)(object)ObjectType.ReadEnum(reader.Node(nameof(Type)), typeof(ZalreRen.Models.CoreModels.CollectActionType));
			value.Value = ObjectType.ReadSingle(reader.Node(nameof(Value)));
			return value;
		}

		public static void WriteToolCollectCountExInfo(IDataWriter writer, object value)
		{
			var obj = (ToolCollectCountExInfo)value;
			if (obj != null)
			{
				ObjectType.WriteEnum(writer.Node(nameof(Type)), (Enum)obj.Type);
				ObjectType.WriteSingle(writer.Node(nameof(Value)), obj.Value);
			}
		}

		public static object CloneToolCollectCountExInfo(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				if (autoNew)
				{
					return new ToolCollectCountExInfo();
				}
				else
				{
					return null;
				}
			}

			var src = (ToolCollectCountExInfo)source;
			var tgt = (target != null ? (ToolCollectCountExInfo)target : new ToolCollectCountExInfo());
			tgt.Type = src.Type;
			tgt.Value = src.Value;
			return tgt;
		}

		public static bool ObjectEqualsToolCollectCountExInfo(object obj1, object obj2)
		{
			var val1 = (ToolCollectCountExInfo)obj1;
			var val2 = (ToolCollectCountExInfo)obj2;
			if (val1 == null && val2 == null)
			{
				return true;
			}
			if (val1 == null || val2 == null)
			{
				return false;
			}
			if (val1.Type != val2.Type) return false;
			// Value is compared with exact float equality, so a NaN Value never equals anything,
			// itself included, and two values that differ in the last bit count as different.
			if (val1.Value != val2.Value) return false;
			return true;
		}

		public static void ExchangeToolCollectCountExInfo(object obj, IExchange ex)
		{
			var value = (ToolCollectCountExInfo)obj;
			if (value == null)
			{
				return;
			}
			// Both results are unboxed, so Exchange must return non-null boxed values of matching
			// types for these keys.
			value.Type = (ZalreRen.Models.CoreModels.CollectActionType)ex.Exchange("Type", value.Type);
			value.Value = (float)ex.Exchange("Value", value.Value);
		}
		#endregion Object Methods
	}
}
