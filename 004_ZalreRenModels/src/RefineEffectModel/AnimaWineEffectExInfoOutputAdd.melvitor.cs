/*
 * Wraps one integer, Value, and exposes it through the GetValue and AddValue overrides, so a
 * caller can read and accumulate it through the EffectExInfo type. It also supplies static read,
 * write, clone, equality and exchange hooks for that field under the node name "Value".
 */
namespace ZalreRen.Models.RefineEffectModel
{
    public class AnimaWineEffectExInfoOutputAdd : EffectExInfo
    {
		public int Value;

		public override int GetValue()
		{
			return this.Value;
		}

		/// <summary>
		/// Accumulates in place: Value 5 becomes 8 after AddValue(3), and a negative v lowers it.
		/// </summary>
		public override void AddValue(int v)
		{
			this.Value += v;
		}
		public static object ReadAnimaWineEffectExInfoOutputAdd(Melvitor.IDataReader reader)
		{
			AnimaWineEffectExInfoOutputAdd _value = new AnimaWineEffectExInfoOutputAdd();
			_value.Value = Melvitor.ObjectType.ReadInt32(reader.Node("Value"));
			return _value;
		}

		public static void WriteAnimaWineEffectExInfoOutputAdd(Melvitor.IDataWriter writer, object value)
		{
			AnimaWineEffectExInfoOutputAdd _value = (AnimaWineEffectExInfoOutputAdd)value;
			if (_value == null)
				return;
			Melvitor.ObjectType.WriteInt32(writer.Node("Value"), _value.Value);
		}

		/// <summary>
		/// A null source gives a fresh instance with Value 0 only when autoNew is true. Otherwise
		/// the supplied or new target receives the source's Value.
		/// </summary>
		public static object CloneAnimaWineEffectExInfoOutputAdd(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				if (autoNew)
				{
					return new AnimaWineEffectExInfoOutputAdd();
				}
				else
				{
					return null;
				}
			}

			AnimaWineEffectExInfoOutputAdd _source = (AnimaWineEffectExInfoOutputAdd)source;
			
			AnimaWineEffectExInfoOutputAdd _target = target != null ? (AnimaWineEffectExInfoOutputAdd)target : new AnimaWineEffectExInfoOutputAdd();
			_target.Value = _source.Value;
			return _target;
		}

		public static bool ObjectEqualsAnimaWineEffectExInfoOutputAdd(object obj1, object obj2)
		{
			AnimaWineEffectExInfoOutputAdd _obj1 = (AnimaWineEffectExInfoOutputAdd)obj1;
			AnimaWineEffectExInfoOutputAdd _obj2 = (AnimaWineEffectExInfoOutputAdd)obj2;

			if (_obj1 == null && _obj2 == null)
			{
				return true;
			}

			if (_obj1 == null || _obj2 == null)
			{
				return false;
			}

			// Any two non-null instances holding the same Value are equal.
			if (_obj1.Value != _obj2.Value) return false;
			return true;
		}

		public static void ExchangeAnimaWineEffectExInfoOutputAdd(object obj, Melvitor.IExchange ex)
		{
			AnimaWineEffectExInfoOutputAdd _obj = (AnimaWineEffectExInfoOutputAdd)obj;
			if (_obj == null)
			{
				return;
			}
			_obj.Value = (int)ex.Exchange("Value", _obj.Value);
		}

    }
}
