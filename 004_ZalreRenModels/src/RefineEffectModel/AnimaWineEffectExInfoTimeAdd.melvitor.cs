/*
 * Carries one integer, Value, that callers read through the GetValue override and grow through
 * AddValue. Static hooks read, write, clone, compare and exchange it under the node name "Value".
 */
namespace ZalreRen.Models.RefineEffectModel
{
    public class AnimaWineEffectExInfoTimeAdd : EffectExInfo
    {
		public int Value;

		public override int GetValue()
		{
			return this.Value;
		}

		/// <summary>
		/// Adds v to the stored total in place: Value 10 becomes 6 after AddValue(-4).
		/// </summary>
		public override void AddValue(int v)
		{
			this.Value += v;
		}
		public static object ReadAnimaWineEffectExInfoTimeAdd(Melvitor.IDataReader reader)
		{
			AnimaWineEffectExInfoTimeAdd _value = new AnimaWineEffectExInfoTimeAdd();
			_value.Value = Melvitor.ObjectType.ReadInt32(reader.Node("Value"));
			return _value;
		}

		public static void WriteAnimaWineEffectExInfoTimeAdd(Melvitor.IDataWriter writer, object value)
		{
			AnimaWineEffectExInfoTimeAdd _value = (AnimaWineEffectExInfoTimeAdd)value;
			// A null value writes nothing; an object of another type has already made the cast
			// throw InvalidCastException.
			if (_value == null)
				return;
			Melvitor.ObjectType.WriteInt32(writer.Node("Value"), _value.Value);
		}

		public static object CloneAnimaWineEffectExInfoTimeAdd(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				if (autoNew)
				{
					return new AnimaWineEffectExInfoTimeAdd();
				}
				else
				{
					return null;
				}
			}

			AnimaWineEffectExInfoTimeAdd _source = (AnimaWineEffectExInfoTimeAdd)source;
			
			// A supplied target is overwritten in place; without one, a new instance is returned.
			AnimaWineEffectExInfoTimeAdd _target = target != null ? (AnimaWineEffectExInfoTimeAdd)target : new AnimaWineEffectExInfoTimeAdd();
			_target.Value = _source.Value;
			return _target;
		}

		public static bool ObjectEqualsAnimaWineEffectExInfoTimeAdd(object obj1, object obj2)
		{
			AnimaWineEffectExInfoTimeAdd _obj1 = (AnimaWineEffectExInfoTimeAdd)obj1;
			AnimaWineEffectExInfoTimeAdd _obj2 = (AnimaWineEffectExInfoTimeAdd)obj2;

			if (_obj1 == null && _obj2 == null)
			{
				return true;
			}

			if (_obj1 == null || _obj2 == null)
			{
				return false;
			}

			if (_obj1.Value != _obj2.Value) return false;
			return true;
		}

		public static void ExchangeAnimaWineEffectExInfoTimeAdd(object obj, Melvitor.IExchange ex)
		{
			AnimaWineEffectExInfoTimeAdd _obj = (AnimaWineEffectExInfoTimeAdd)obj;
			if (_obj == null)
			{
				return;
			}
			// The exchange must return a boxed int for the unboxing cast, and its result replaces
			// Value.
			_obj.Value = (int)ex.Exchange("Value", _obj.Value);
		}

    }
}
