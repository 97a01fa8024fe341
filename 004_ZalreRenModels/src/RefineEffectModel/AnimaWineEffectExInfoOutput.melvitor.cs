/*
 * An effect detail holding Output and TimeS integers that contributes them to a shared AddAnimWine
 * accumulator and can also hand out its own AddAnimWine copy of them. AddAnimeWineValue pushes
 * this object's numbers into the caller's accumulator, while GetAddAnimWine builds its copy once
 * and keeps returning it. The static hooks read, write, clone, compare and exchange only Output
 * and TimeS.
 */
namespace ZalreRen.Models.RefineEffectModel
{
    public class AnimaWineEffectExInfoOutput : EffectExInfo
    {
		/// <summary>
		/// Cache filled by GetAddAnimWine; none of the static hooks read, write, clone or compare
		/// it.
		/// </summary>
		AddAnimWine AddObj;
		public int Output;
		public int TimeS;

		/// <summary>
		/// Adds into add and leaves this object unchanged. For example, add at Output 1, TimeS 10
		/// plus this at 2, 30 becomes 3, 40. A null add is skipped.
		/// </summary>
		public override void AddAnimeWineValue(AddAnimWine add)
		{
			if (add == null) return;
			add.Output += this.Output;
			add.TimeS += this.TimeS;
		}

		/// <summary>
		/// Built from the fields on the first call and returned as the same object afterwards.
		/// Later changes to Output or TimeS do not show in it, and edits made to the returned
		/// object stay in the cache.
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
		public static object ReadAnimaWineEffectExInfoOutput(Melvitor.IDataReader reader)
		{
			AnimaWineEffectExInfoOutput _value = new AnimaWineEffectExInfoOutput();
			_value.Output = Melvitor.ObjectType.ReadInt32(reader.Node("Output"));
			_value.TimeS = Melvitor.ObjectType.ReadInt32(reader.Node("TimeS"));
			return _value;
		}

		public static void WriteAnimaWineEffectExInfoOutput(Melvitor.IDataWriter writer, object value)
		{
			AnimaWineEffectExInfoOutput _value = (AnimaWineEffectExInfoOutput)value;
			if (_value == null)
				return;
			Melvitor.ObjectType.WriteInt32(writer.Node("Output"), _value.Output);
			Melvitor.ObjectType.WriteInt32(writer.Node("TimeS"), _value.TimeS);
		}

		public static object CloneAnimaWineEffectExInfoOutput(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				if (autoNew)
				{
					return new AnimaWineEffectExInfoOutput();
				}
				else
				{
					return null;
				}
			}

			AnimaWineEffectExInfoOutput _source = (AnimaWineEffectExInfoOutput)source;
			
			AnimaWineEffectExInfoOutput _target = target != null ? (AnimaWineEffectExInfoOutput)target : new AnimaWineEffectExInfoOutput();
			_target.Output = _source.Output;
			_target.TimeS = _source.TimeS;
			return _target;
		}

		public static bool ObjectEqualsAnimaWineEffectExInfoOutput(object obj1, object obj2)
		{
			AnimaWineEffectExInfoOutput _obj1 = (AnimaWineEffectExInfoOutput)obj1;
			AnimaWineEffectExInfoOutput _obj2 = (AnimaWineEffectExInfoOutput)obj2;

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

		public static void ExchangeAnimaWineEffectExInfoOutput(object obj, Melvitor.IExchange ex)
		{
			AnimaWineEffectExInfoOutput _obj = (AnimaWineEffectExInfoOutput)obj;
			if (_obj == null)
			{
				return;
			}
			_obj.Output = (int)ex.Exchange("Output", _obj.Output);
			_obj.TimeS = (int)ex.Exchange("TimeS", _obj.TimeS);
		}

    }
}
