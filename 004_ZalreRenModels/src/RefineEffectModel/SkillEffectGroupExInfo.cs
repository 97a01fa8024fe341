/*
 * Carries two strings, an effect group and its parameter, with static read, write, clone, equality
 * and exchange handlers that cover both. Unlike the other EffectExInfo subclasses here, it
 * overrides neither GetValue nor AddValue, so those calls run the base implementation.
 */
namespace ZalreRen.Models.RefineEffectModel
{
	public class SkillEffectGroupExInfo : EffectExInfo
	{
		public string EffectGroup;
		public string EffectParam;

		public SkillEffectGroupExInfo()
		{
			
		}


		#region static
		public static object ReadSkillEffectGroupExInfo(Melvitor.IDataReader reader)
		{
			SkillEffectGroupExInfo obj = new SkillEffectGroupExInfo();
			obj.EffectGroup = reader.Node("EffectGroup").ReadString();   //ReadString
			obj.EffectParam = reader.Node("EffectParam").ReadString();   //ReadString
			return obj;
		}

		/// <summary>
		/// Fields are written in the same order and under the same names that
		/// ReadSkillEffectGroupExInfo reads them.
		/// </summary>
		public static void WriteSkillEffectGroupExInfo(Melvitor.IDataWriter writer, object value)
		{
			SkillEffectGroupExInfo obj = (SkillEffectGroupExInfo)value;
			if(obj == null)
				return;
			writer.Node("EffectGroup").WriteString(obj.EffectGroup);   //WriteString
			writer.Node("EffectParam").WriteString(obj.EffectParam);   //WriteString
		}

		/// <summary>
		/// Strings are assigned rather than copied; they are immutable, so sharing them between src
		/// and dest has no side effect.
		/// </summary>
		public static object CloneSkillEffectGroupExInfo(object source, object target, bool autoNew)
		{
			if(source == null)
			{
				if(autoNew)
					return new SkillEffectGroupExInfo();
				return null;
			}

			SkillEffectGroupExInfo src = (SkillEffectGroupExInfo)source;
			SkillEffectGroupExInfo dest = target != null ? (SkillEffectGroupExInfo)target : new SkillEffectGroupExInfo();
			dest.EffectGroup = src.EffectGroup;
			dest.EffectParam = src.EffectParam;
			return dest;
		}

		/// <summary>
		/// Strings compare by value with ==, and two null strings count as equal.
		/// </summary>
		public static bool ObjectEqualsSkillEffectGroupExInfo(object obj1, object obj2)
		{
			SkillEffectGroupExInfo v1 = (SkillEffectGroupExInfo)obj1;
			SkillEffectGroupExInfo v2 = (SkillEffectGroupExInfo)obj2;
			if(v1 == null && v2 == null)
				return true;
			if(v1 == null || v2 == null)
				return false;
			if(v1.EffectGroup != v2.EffectGroup) return false;
			if(v1.EffectParam != v2.EffectParam) return false;
			return true;
		}

		public static void ExchangeSkillEffectGroupExInfo(object obj, Melvitor.IExchange ex)
		{
			SkillEffectGroupExInfo v = (SkillEffectGroupExInfo)obj;
			if(v == null)
				return;
			v.EffectGroup = (string)ex.Exchange("EffectGroup", v.EffectGroup);
			v.EffectParam = (string)ex.Exchange("EffectParam", v.EffectParam);
		}


		#endregion
	}
}
