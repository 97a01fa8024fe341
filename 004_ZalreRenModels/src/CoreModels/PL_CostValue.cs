/*
 * Holds a three-tier integer cost and picks the tier that applies to a player. It asks the PL_Lv
 * entry of the shared default game configuration for the player's current level, then returns the
 * matching field. The static methods follow the same read, write, clone, compare and exchange
 * pattern, keyed by the literal node names Lv1 to Lv3.
 */
using Melvitor;
using Melvitor.Rex;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;

namespace ZalreRen.Models.CoreModels
{
	public partial class PL_CostValue
	{
		public int Lv1;
		public int Lv2;
		public int Lv3;
		public int GetCost(PlayerDataCache cache)
		{
			// The tier comes from the global GameConfigInfo.Default, so the same cache can cost
			// differently if that configuration changes. For example, a reported PL_LvType.Lv2
			// returns the Lv2 field.
			var cos = GameConfigInfo.Default.PL_Lv.GetCurrPL(cache);
			switch (cos)
			{
			case PL_LvType.Lv1:
				return Lv1;
			case PL_LvType.Lv2:
				return Lv2;
			case PL_LvType.Lv3:
				return Lv3;
			// Any enum value other than the three tiers costs 0.
			default:
				return 0;
			}
		}
		/// <summary>
		/// ֶŶ
		/// </summary>
		public static object ReadPL_CostValue(IDataReader reader)
		{
			var v = new PL_CostValue();
			v.Lv1 = ObjectType.ReadInt32(reader.Node("Lv1"));
			v.Lv2 = ObjectType.ReadInt32(reader.Node("Lv2"));
			v.Lv3 = ObjectType.ReadInt32(reader.Node("Lv3"));
			return v;
		}
		/// <summary>
		/// дֶŶ
		/// </summary>
		public static void WritePL_CostValue(IDataWriter writer, object value)
		{
			var v = (PL_CostValue)value;
			if (v is null)
			{
			}
			else
			{
				ObjectType.WriteInt32(writer.Node("Lv1"), v.Lv1);
				ObjectType.WriteInt32(writer.Node("Lv2"), v.Lv2);
				ObjectType.WriteInt32(writer.Node("Lv3"), v.Lv3);
			}
		}
		public static object ClonePL_CostValue(object source, object target, bool autoNew)
		{
			if (source is null)
			{
				if (autoNew)
					return new PL_CostValue();
				else
					return null;
			}

			var _s = (PL_CostValue)source;
			var _t = target != null ? (PL_CostValue)target : new PL_CostValue();

			_t.Lv1 = _s.Lv1;
			_t.Lv2 = _s.Lv2;
			_t.Lv3 = _s.Lv3;
			return _t;
		}
		public static bool ObjectEqualsPL_CostValue(object obj1, object obj2)
		{
			var v1 = (PL_CostValue)obj1;
			var v2 = (PL_CostValue)obj2;
			if (v1 is null && v2 is null)
				return true;
			if (v1 is null || v2 is null)
				return false;

			if (v1.Lv1 != v2.Lv1) return false;
			if (v1.Lv2 != v2.Lv2) return false;
			if (v1.Lv3 != v2.Lv3) return false;

			return true;
		}
		public static void ExchangePL_CostValue(object obj, IExchange ex)
		{
			var v = (PL_CostValue)obj;
			if (v is null)
				return;

			v.Lv1 = (int)ex.Exchange(nameof(v.Lv1), v.Lv1);
			v.Lv2 = (int)ex.Exchange(nameof(v.Lv2), v.Lv2);
			v.Lv3 = (int)ex.Exchange(nameof(v.Lv3), v.Lv3);
		}
	}
}
