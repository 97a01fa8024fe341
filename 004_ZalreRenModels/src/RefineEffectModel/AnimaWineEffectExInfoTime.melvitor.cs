/*
 * An effect detail with Output and TimeS integers whose AddAnimeWineValue pulls numbers in: the
 * given AddAnimWine's values are added onto this object. This is the opposite direction from
 * AnimaWineEffectExInfoOutput. GetAddAnimWine exposes a lazily built AddAnimWine snapshot, and the
 * static hooks read, write, clone, compare and exchange only Output and TimeS.
 */
namespace ZalreRen.Models.RefineEffectModel
{
    public class AnimaWineEffectExInfoTime : EffectExInfo
    {
		/// <summary>
		/// Snapshot cache for GetAddAnimWine, which none of the static hooks touch.
		/// </summary>
		AddAnimWine AddObj;
		public int Output;
		public int TimeS;

		/// <summary>
		/// Leaves add unchanged and grows this object. For example, this at Output 2, TimeS 30 plus
		/// add at 1, 10 becomes 3, 40. A null add is skipped.
		/// </summary>
		public override void AddAnimeWineValue(AddAnimWine add)
		{
			if (add == null) return;
			this.Output += add.Output;
			this.TimeS +=  add.TimeS;
		}

		/// <summary>
		/// The snapshot is taken on the first call only. A later AddAnimeWineValue changes Output
		/// and TimeS but not the object already returned.
		/// </summary>
		public override AddAnimWine GetAddAnimWine()
		{
			if (AddObj == null)
			{
				AddObj = new AddAnimWine();
				AddObj.Output = this.Output;
				AddObj.TimeS = this.TimeS;
			}
			return AddObj;
		}
		public static object ReadAnimaWineEffectExInfoTime(Melvitor.IDataReader reader)
		{
			AnimaWineEffectExInfoTime _value = new AnimaWineEffectExInfoTime();
			_value.Output = Melvitor.ObjectType.ReadInt32(reader.Node("Output"));
			_value.TimeS = Melvitor.ObjectType.ReadInt32(reader.Node("TimeS"));
			return _value;
		}

		public static void WriteAnimaWineEffectExInfoTime(Melvitor.IDataWriter writer, object value)
		{
			AnimaWineEffectExInfoTime _value = (AnimaWineEffectExInfoTime)value;
			if (_value == null)
				return;
			Melvitor.ObjectType.WriteInt32(writer.Node("Output"), _value.Output);
			Melvitor.ObjectType.WriteInt32(writer.Node("TimeS"), _value.TimeS);
		}

		public static object CloneAnimaWineEffectExInfoTime(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				if (autoNew)
				{
					return new AnimaWineEffectExInfoTime();
				}
				else
				{
					return null;
				}
			}

			AnimaWineEffectExInfoTime _source = (AnimaWineEffectExInfoTime)source;
			
			AnimaWineEffectExInfoTime _target = target != null ? (AnimaWineEffectExInfoTime)target : new AnimaWineEffectExInfoTime();
			_target.Output = _source.Output;
			_target.TimeS = _source.TimeS;
			return _target;
		}

		public static bool ObjectEqualsAnimaWineEffectExInfoTime(object obj1, object obj2)
		{
			AnimaWineEffectExInfoTime _obj1 = (AnimaWineEffectExInfoTime)obj1;
			AnimaWineEffectExInfoTime _obj2 = (AnimaWineEffectExInfoTime)obj2;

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

		public static void ExchangeAnimaWineEffectExInfoTime(object obj, Melvitor.IExchange ex)
		{
			AnimaWineEffectExInfoTime _obj = (AnimaWineEffectExInfoTime)obj;
			if (_obj == null)
			{
				return;
			}
			_obj.Output = (int)ex.Exchange("Output", _obj.Output);
			_obj.TimeS = (int)ex.Exchange("TimeS", _obj.TimeS);
		}

    }
}
