/*
 * Holds an integer action point amount that is exposed through the GetValue and AddValue
 * overrides. It also carries static read, write, clone, equality and exchange handlers, and each
 * of them touches only ActPoint. It has the same shape as RefineItemEffectExInfoOutput under a
 * different field name.
 */
namespace ZalreRen.Models.RefineEffectModel
{
	public class SkillActPointEffectExInfo : EffectExInfo
	{
		public int ActPoint;

		public SkillActPointEffectExInfo()
		{
			
		}

		public override int GetValue()
		{
			return this.ActPoint;
		}

		/// <summary>
		/// Accumulates in place, so an ActPoint of 5 with v = 2 becomes 7. A negative v lowers the
		/// amount, and an overflow wraps in the default unchecked context.
		/// </summary>
		public override void AddValue(int v)
		{
			this.ActPoint += v;
		}


		#region static
		public static object ReadSkillActPointEffectExInfo(Melvitor.IDataReader reader)
		{
			SkillActPointEffectExInfo obj = new SkillActPointEffectExInfo();
			obj.ActPoint = reader.Node("ActPoint").ReadInt32();   //ReadInt32
			return obj;
		}

		public static void WriteSkillActPointEffectExInfo(Melvitor.IDataWriter writer, object value)
		{
			SkillActPointEffectExInfo obj = (SkillActPointEffectExInfo)value;
			if(obj == null)
				return;
			writer.Node("ActPoint").WriteInt32(obj.ActPoint);   //WriteInt32
		}

		/// <summary>
		/// A supplied target is overwritten and returned; with a null source, autoNew chooses a
		/// fresh instance over null.
		/// </summary>
		public static object CloneSkillActPointEffectExInfo(object source, object target, bool autoNew)
		{
			if(source == null)
			{
				if(autoNew)
					return new SkillActPointEffectExInfo();
				return null;
			}

			SkillActPointEffectExInfo src = (SkillActPointEffectExInfo)source;
			SkillActPointEffectExInfo dest = target != null ? (SkillActPointEffectExInfo)target : new SkillActPointEffectExInfo();
			dest.ActPoint = src.ActPoint;
			return dest;
		}

		public static bool ObjectEqualsSkillActPointEffectExInfo(object obj1, object obj2)
		{
			SkillActPointEffectExInfo v1 = (SkillActPointEffectExInfo)obj1;
			SkillActPointEffectExInfo v2 = (SkillActPointEffectExInfo)obj2;
			if(v1 == null && v2 == null)
				return true;
			if(v1 == null || v2 == null)
				return false;
			if(!(v1.ActPoint == v2.ActPoint)) return false;
			return true;
		}

		/// <summary>
		/// A null object leaves the exchange unused; otherwise ActPoint is replaced by the returned
		/// value, which must unbox to int.
		/// </summary>
		public static void ExchangeSkillActPointEffectExInfo(object obj, Melvitor.IExchange ex)
		{
			SkillActPointEffectExInfo v = (SkillActPointEffectExInfo)obj;
			if(v == null)
				return;
			v.ActPoint = (int)ex.Exchange("ActPoint", v.ActPoint);
		}


		#endregion
	}
}
