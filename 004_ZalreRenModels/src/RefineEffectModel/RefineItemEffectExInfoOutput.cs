/*
 * Stores one integer effect amount that GetValue reads and AddValue accumulates. It also carries
 * the static read, write, clone, equality and exchange handlers in the form the formatter
 * registers, and each of them touches only the Output field.
 */
namespace ZalreRen.Models.RefineEffectModel
{
	public class RefineItemEffectExInfoOutput : EffectExInfo
	{
		public int Output;

		public RefineItemEffectExInfoOutput()
		{
			
		}

		public override int GetValue()
		{
			return this.Output;
		}

		/// <summary>
		/// Adds in place, so v = -3 on an Output of 10 leaves 7; in the default unchecked context a
		/// sum past int.MaxValue wraps to a negative number.
		/// </summary>
		public override void AddValue(int v)
		{
			this.Output += v;
		}


		#region static
		public static object ReadRefineItemEffectExInfoOutput(Melvitor.IDataReader reader)
		{
			RefineItemEffectExInfoOutput obj = new RefineItemEffectExInfoOutput();
			obj.Output = reader.Node("Output").ReadInt32();   //ReadInt32
			return obj;
		}

		public static void WriteRefineItemEffectExInfoOutput(Melvitor.IDataWriter writer, object value)
		{
			RefineItemEffectExInfoOutput obj = (RefineItemEffectExInfoOutput)value;
			if(obj == null)
				return;
			writer.Node("Output").WriteInt32(obj.Output);   //WriteInt32
		}

		/// <summary>
		/// A null source gives a new instance with Output 0 when autoNew is set and null otherwise;
		/// a supplied target is reused and returned.
		/// </summary>
		public static object CloneRefineItemEffectExInfoOutput(object source, object target, bool autoNew)
		{
			if(source == null)
			{
				if(autoNew)
					return new RefineItemEffectExInfoOutput();
				return null;
			}

			RefineItemEffectExInfoOutput src = (RefineItemEffectExInfoOutput)source;
			RefineItemEffectExInfoOutput dest = target != null ? (RefineItemEffectExInfoOutput)target : new RefineItemEffectExInfoOutput();
			dest.Output = src.Output;
			return dest;
		}

		/// <summary>
		/// Equal when both are null or when both hold the same Output.
		/// </summary>
		public static bool ObjectEqualsRefineItemEffectExInfoOutput(object obj1, object obj2)
		{
			RefineItemEffectExInfoOutput v1 = (RefineItemEffectExInfoOutput)obj1;
			RefineItemEffectExInfoOutput v2 = (RefineItemEffectExInfoOutput)obj2;
			if(v1 == null && v2 == null)
				return true;
			if(v1 == null || v2 == null)
				return false;
			if(!(v1.Output == v2.Output)) return false;
			return true;
		}

		public static void ExchangeRefineItemEffectExInfoOutput(object obj, Melvitor.IExchange ex)
		{
			RefineItemEffectExInfoOutput v = (RefineItemEffectExInfoOutput)obj;
			if(v == null)
				return;
			v.Output = (int)ex.Exchange("Output", v.Output);
		}


		#endregion
	}
}
