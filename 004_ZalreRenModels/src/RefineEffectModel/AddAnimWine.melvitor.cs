/*
 * Holds a plain pair of integer counters, Output and TimeS, with the static read, write, clone,
 * equality and exchange hooks. The effect classes in this folder build instances of it and add
 * their values into it. Each hook uses the node names "Output" and "TimeS", which must stay
 * identical across all five hooks.
 */
namespace ZalreRen.Models.RefineEffectModel
{
    public class AddAnimWine
    {
		public int Output;
		public int TimeS;

		public static object ReadAddAnimWine(Melvitor.IDataReader reader)
		{
			AddAnimWine _value = new AddAnimWine();
			_value.Output = Melvitor.ObjectType.ReadInt32(reader.Node("Output"));
			_value.TimeS = Melvitor.ObjectType.ReadInt32(reader.Node("TimeS"));
			return _value;
		}

		public static void WriteAddAnimWine(Melvitor.IDataWriter writer, object value)
		{
			AddAnimWine _value = (AddAnimWine)value;
			if (_value == null)
				return;
			Melvitor.ObjectType.WriteInt32(writer.Node("Output"), _value.Output);
			Melvitor.ObjectType.WriteInt32(writer.Node("TimeS"), _value.TimeS);
		}

		public static object CloneAddAnimWine(object source, object target, bool autoNew)
		{
			// With no source, the result depends only on autoNew: a default instance with both
			// counters at 0, or null. Any target passed in is then left untouched.
			if (source == null)
			{
				if (autoNew)
				{
					return new AddAnimWine();
				}
				else
				{
					return null;
				}
			}

			AddAnimWine _source = (AddAnimWine)source;
			
			AddAnimWine _target = target != null ? (AddAnimWine)target : new AddAnimWine();
			_target.Output = _source.Output;
			_target.TimeS = _source.TimeS;
			return _target;
		}

		public static bool ObjectEqualsAddAnimWine(object obj1, object obj2)
		{
			AddAnimWine _obj1 = (AddAnimWine)obj1;
			AddAnimWine _obj2 = (AddAnimWine)obj2;

			if (_obj1 == null && _obj2 == null)
			{
				return true;
			}

			if (_obj1 == null || _obj2 == null)
			{
				return false;
			}

			if (_obj1.Output != _obj2.Output) return false;
			if (_obj1.TimeS != _obj2.TimeS) return false;
			return true;
		}

		public static void ExchangeAddAnimWine(object obj, Melvitor.IExchange ex)
		{
			AddAnimWine _obj = (AddAnimWine)obj;
			if (_obj == null)
			{
				return;
			}
			// Each field is handed to the exchange and replaced by what it returns; the (int)
			// unboxing cast throws if that result is not a boxed int.
			_obj.Output = (int)ex.Exchange("Output", _obj.Output);
			_obj.TimeS = (int)ex.Exchange("TimeS", _obj.TimeS);
		}

    }
}
