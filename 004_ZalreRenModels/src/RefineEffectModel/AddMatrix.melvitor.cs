/*
 * Holds two integers, Matrix and OO_Matrix, and the static read, write, clone, equality and
 * exchange hooks for them. Each hook addresses the fields through nodes named exactly like the
 * fields.
 */
namespace ZalreRen.Models.RefineEffectModel
{
    public class AddMatrix
    {
		public int Matrix;
		public int OO_Matrix;

		public static object ReadAddMatrix(Melvitor.IDataReader reader)
		{
			AddMatrix _value = new AddMatrix();
			_value.Matrix = Melvitor.ObjectType.ReadInt32(reader.Node("Matrix"));
			_value.OO_Matrix = Melvitor.ObjectType.ReadInt32(reader.Node("OO_Matrix"));
			return _value;
		}

		public static void WriteAddMatrix(Melvitor.IDataWriter writer, object value)
		{
			// The cast throws InvalidCastException for an object of another type, while null
			// passes through it and leads to writing nothing.
			AddMatrix _value = (AddMatrix)value;
			if (_value == null)
				return;
			Melvitor.ObjectType.WriteInt32(writer.Node("Matrix"), _value.Matrix);
			Melvitor.ObjectType.WriteInt32(writer.Node("OO_Matrix"), _value.OO_Matrix);
		}

		public static object CloneAddMatrix(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				if (autoNew)
				{
					return new AddMatrix();
				}
				else
				{
					return null;
				}
			}

			AddMatrix _source = (AddMatrix)source;
			
			// Reusing target lets a caller refresh an existing object; both fields are assigned,
			// so none of its previous values survive.
			AddMatrix _target = target != null ? (AddMatrix)target : new AddMatrix();
			_target.Matrix = _source.Matrix;
			_target.OO_Matrix = _source.OO_Matrix;
			return _target;
		}

		public static bool ObjectEqualsAddMatrix(object obj1, object obj2)
		{
			AddMatrix _obj1 = (AddMatrix)obj1;
			AddMatrix _obj2 = (AddMatrix)obj2;

			// Two nulls count as equal and one null as unequal; otherwise the fields are compared
			// in order and the first mismatch returns false.
			if (_obj1 == null && _obj2 == null)
			{
				return true;
			}

			if (_obj1 == null || _obj2 == null)
			{
				return false;
			}

			if (_obj1.Matrix != _obj2.Matrix) return false;
			if (_obj1.OO_Matrix != _obj2.OO_Matrix) return false;
			return true;
		}

		public static void ExchangeAddMatrix(object obj, Melvitor.IExchange ex)
		{
			AddMatrix _obj = (AddMatrix)obj;
			if (_obj == null)
			{
				return;
			}
			_obj.Matrix = (int)ex.Exchange("Matrix", _obj.Matrix);
			_obj.OO_Matrix = (int)ex.Exchange("OO_Matrix", _obj.OO_Matrix);
		}

    }
}
