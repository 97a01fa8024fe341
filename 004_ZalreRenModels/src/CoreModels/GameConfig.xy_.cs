/*
 * Defines two three-level configuration records that are read, written, copied, compared and
 * exchanged field by field through static methods taking object parameters. PL_Desc holds three
 * strings under the keys Lv1 to Lv3. PL_LvInfo holds three integer thresholds. It also classifies
 * a player by comparing a ratio taken from the player data cache against those thresholds.
 */
using Melvitor;
using Melvitor.Rex;

namespace ZalreRen.Models.CoreModels
{
	/// <summary>
	/// ·˵Ԫ
	/// </summary>
	public partial class PL_Desc
	{
		/// <summary>
		/// Read and Write use literal node keys while Exchange uses nameof, so renaming a field
		/// changes its Exchange key but not its stored node key.
		/// </summary>
		public string Lv1;
		public string Lv2;
		public string Lv3;
		/// <summary>
		/// ·˵Ԫ
		/// </summary>
		public static object ReadPL_Desc(IDataReader reader)
		{
			var v = new PL_Desc();
			v.Lv1 = ObjectType.ReadString(reader.Node("Lv1"));
			v.Lv2 = ObjectType.ReadString(reader.Node("Lv2"));
			v.Lv3 = ObjectType.ReadString(reader.Node("Lv3"));
			return v;
		}
		/// <summary>
		/// ·˵Ԫ
		/// </summary>
		public static void WritePL_Desc(IDataWriter writer, object value)
		{
			var v = (PL_Desc)value;
			if (v is null)
			{
			}
			else
			{
				ObjectType.WriteString(writer.Node("Lv1"), v.Lv1);
				ObjectType.WriteString(writer.Node("Lv2"), v.Lv2);
				ObjectType.WriteString(writer.Node("Lv3"), v.Lv3);
			}
		}
		/// <summary>
		/// ·˵ԪͿ
		/// </summary>
		public static object ClonePL_Desc(object source, object target, bool autoNew)
		{
			// For a null source, autoNew gives a fresh PL_Desc with all three strings null;
			// otherwise null is returned. The target is ignored in both cases.
			if (source is null)
			{
				if (autoNew)
					return new PL_Desc();
				else
					return null;
			}

			var _s = (PL_Desc)source;
			// A supplied target is filled in place and returned, so the caller gets back the same
			// instance it passed.
			var _t = target != null ? (PL_Desc)target : new PL_Desc();

			_t.Lv1 = _s.Lv1;
			_t.Lv2 = _s.Lv2;
			_t.Lv3 = _s.Lv3;
			return _t;
		}
		/// <summary>
		/// ·˵ԪȽ
		/// </summary>
		public static bool ObjectEqualsPL_Desc(object obj1, object obj2)
		{
			var v1 = (PL_Desc)obj1;
			var v2 = (PL_Desc)obj2;
			if (v1 is null && v2 is null)
				return true;
			if (v1 is null || v2 is null)
				return false;

			// String != compares contents, so separate instances with equal text are equal, and a
			// null field matches only another null.
			if (v1.Lv1 != v2.Lv1) return false;
			if (v1.Lv2 != v2.Lv2) return false;
			if (v1.Lv3 != v2.Lv3) return false;

			return true;
		}
		/// <summary>
		/// ·˵Ԫ
		/// </summary>
		public static void ExchangePL_Desc(object obj, IExchange ex)
		{
			var v = (PL_Desc)obj;
			if (v is null)
				return;

			// Each field's name and current value go to the exchange, and whatever comes back is
			// cast and stored in place of the old value.
			v.Lv1 = (string)ex.Exchange(nameof(v.Lv1), v.Lv1);
			v.Lv2 = (string)ex.Exchange(nameof(v.Lv2), v.Lv2);
			v.Lv3 = (string)ex.Exchange(nameof(v.Lv3), v.Lv3);
		}
	}

	/// <summary>
	/// ·λֵ
	/// </summary>
	public partial class PL_LvInfo
	{
		public int Lv1;
		public int Lv2;
		public int Lv3;

        /// <summary>
        /// Divides TodayStamina by Stamina.MaxValue and returns the first tier whose threshold the
        /// result does not exceed. With Lv1 = 1 and Lv2 = 3, a ratio of 2 fails the Lv1 test and
        /// passes the Lv2 test, giving PL_LvType.Lv2. Anything above Lv2 yields PL_LvType.Lv3.
        /// </summary>
        public PL_LvType GetCurrPL(PlayerDataCache cache)
        {
            var play = cache.Data.TodayStamina;
            var pl=play / cache.Data.Stamina.MaxValue;
			// The tests are inclusive, so a ratio exactly equal to Lv1 still counts as Lv1. If Lv2
			// is not greater than Lv1, the Lv2 branch can never be reached.
			if (pl <= Lv1)
			{
				return PL_LvType.Lv1;
            }
            else if (pl<= Lv2)
			{
				return PL_LvType.Lv2;
            }
			else
			{
				return PL_LvType.Lv3;
            }
        }
        /// <summary>
        /// ·λֵ
        /// </summary>
        public static object ReadPL_LvInfo(IDataReader reader)
		{
			var v = new PL_LvInfo();
			v.Lv1 = ObjectType.ReadInt32(reader.Node("Lv1"));
			v.Lv2 = ObjectType.ReadInt32(reader.Node("Lv2"));
			v.Lv3 = ObjectType.ReadInt32(reader.Node("Lv3"));
			return v;
		}
		/// <summary>
		/// ·λֵ
		/// </summary>
		public static void WritePL_LvInfo(IDataWriter writer, object value)
		{
			var v = (PL_LvInfo)value;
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
		/// <summary>
		/// ·λֵ
		/// </summary>
		public static object ClonePL_LvInfo(object source, object target, bool autoNew)
		{
			if (source is null)
			{
				if (autoNew)
					return new PL_LvInfo();
				else
					return null;
			}

			var _s = (PL_LvInfo)source;
			var _t = target != null ? (PL_LvInfo)target : new PL_LvInfo();

			_t.Lv1 = _s.Lv1;
			_t.Lv2 = _s.Lv2;
			_t.Lv3 = _s.Lv3;
			return _t;
		}
		/// <summary>
		/// ·λֵ
		/// </summary>
		public static bool ObjectEqualsPL_LvInfo(object obj1, object obj2)
		{
			var v1 = (PL_LvInfo)obj1;
			var v2 = (PL_LvInfo)obj2;
			if (v1 is null && v2 is null)
				return true;
			if (v1 is null || v2 is null)
				return false;

			if (v1.Lv1 != v2.Lv1) return false;
			if (v1.Lv2 != v2.Lv2) return false;
			if (v1.Lv3 != v2.Lv3) return false;

			return true;
		}
		/// <summary>
		/// ·λֵ
		/// </summary>
		public static void ExchangePL_LvInfo(object obj, IExchange ex)
		{
			var v = (PL_LvInfo)obj;
			if (v is null)
				return;

			v.Lv1 = (int)ex.Exchange(nameof(v.Lv1), v.Lv1);
			v.Lv2 = (int)ex.Exchange(nameof(v.Lv2), v.Lv2);
			v.Lv3 = (int)ex.Exchange(nameof(v.Lv3), v.Lv3);
		}
	}
}
