/*
 * Keeps nine float totals, one for each RefineTypes member of the same name, and lets callers
 * reach them by enum value. GetValue reads one total; SetValue, Add and Multiply change one; the
 * whole-object Add, Multiply and Clear act on all nine field by field. CmpAndSetValue copies
 * another instance's values in and reports the changed ones as (type, value) pairs. These pairs
 * have the same shape SetValues takes, so a change list taken from one instance can be replayed on
 * another. The static hooks at the end move all nine fields under nodes named like the fields.
 */
using System;
using System.Collections.Generic;
using Melvitor;

namespace ZalreRen.Models.RefineEffectModel
{
    public class AllRefineValue
    {
		public float Collect;
		public float CollectCount;
		public float HandCollect;
		public float HandCollectCount;
		public float Essence;
		public float Compound;
		public float RingInto;
		public float Copy;
		public float Essential;

		/// <summary>
		/// Maps the enum to its field. Any RefineTypes value outside the nine cases returns 0,
		/// which cannot be told apart from a stored 0. For example, after SetValue(Essence, 4f),
		/// GetValue(Essence) returns 4.
		/// </summary>
		public float GetValue(RefineTypes type)
		{
			switch (type)
			{
			case RefineTypes.Collect:
				return this.Collect;
			case RefineTypes.CollectCount:
				return this.CollectCount;
			case RefineTypes.HandCollect:
				return this.HandCollect;
			case RefineTypes.HandCollectCount:
				return this.HandCollectCount;
			case RefineTypes.Essence:
				return this.Essence;
			case RefineTypes.Compound:
				return this.Compound;
			case RefineTypes.RingInto:
				return this.RingInto;
			case RefineTypes.Copy:
				return this.Copy;
			case RefineTypes.Essential:
				return this.Essential;
			default:
				return 0;
			}
		}

		/// <summary>
		/// An enum value with no matching case falls through the switch and is ignored without
		/// error, leaving the object unchanged.
		/// </summary>
		public void SetValue(RefineTypes type,float value)
		{
			switch (type)
			{
			case RefineTypes.Collect:
				this.Collect = value;
				break;
			case RefineTypes.CollectCount:
				this.CollectCount = value;
				break;
			case RefineTypes.HandCollect:
				this.HandCollect = value;
				break;
			case RefineTypes.HandCollectCount:
				this.HandCollectCount = value;
				break;
			case RefineTypes.Essence:
				this.Essence = value;
				break;
			case RefineTypes.Compound:
				this.Compound = value;
				break;
			case RefineTypes.RingInto:
				this.RingInto = value;
				break;
			case RefineTypes.Copy:
				this.Copy = value;
				break;
			case RefineTypes.Essential:
				this.Essential = value;
				break;
			}
		}

		/// <summary>
		/// Applies the pairs in list order through SetValue, so if a type appears twice the later
		/// value wins: [(Copy,1),(Copy,5)] leaves Copy at 5. A null list throws
		/// NullReferenceException at the foreach; an empty list changes nothing.
		/// </summary>
		public void SetValues(List<ValueTuple<RefineTypes,float>> keyValues)
		{
			foreach (var item in keyValues)
			{
				RefineTypes type =item.Item1;
				float value						= item.Item2;
				this.SetValue(type, value);
			}
		}

		/// <summary>
		/// Adds to one field and ignores unknown types. For example, Compound 2 after Add(Compound,
		/// 0.5f) is 2.5; a negative value subtracts.
		/// </summary>
		public void Add(RefineTypes type, float value)
		{
			switch (type)
			{
			case RefineTypes.Collect:
				this.Collect +=value;
				break;
			case RefineTypes.CollectCount:
				this.CollectCount += value;
				break;
			case RefineTypes.HandCollect:
				this.HandCollect += value;
				break;
			case RefineTypes.HandCollectCount:
				this.HandCollectCount += value;
				break;
			case RefineTypes.Essence:
				this.Essence += value;
				break;
			case RefineTypes.Compound:
				this.Compound += value;
				break;
			case RefineTypes.RingInto:
				this.RingInto += value;
				break;
			case RefineTypes.Copy:
				this.Copy += value;
				break;
			case RefineTypes.Essential:
				this.Essential += value;
				break;
			}
		}

		/// <summary>
		/// Adds every field of value into this instance. A null value throws NullReferenceException
		/// on the first line, and passing this instance itself doubles each field.
		/// </summary>
		public void Add(AllRefineValue value)
		{
			this.Collect				+=value.Collect;
			this.CollectCount			+=value.CollectCount;
			this.HandCollect			+=value.HandCollect;
			this.HandCollectCount		+=value.HandCollectCount;
			this.Essence				+=value.Essence;
			this.Compound				+=value.Compound;
			this.RingInto				+=value.RingInto;
			this.Copy					+=value.Copy;
			this.Essential				+=value.Essential;
		}

		/// <summary>
		/// Resets all nine totals to 0, the same state a new instance starts in.
		/// </summary>
		public void Clear()
		{
			this.Collect				=0;
			this.CollectCount			=0;
			this.HandCollect			=0;
			this.HandCollectCount		=0;
			this.Essence				=0;
			this.Compound				=0;
			this.RingInto				=0;
			this.Copy					=0;
			this.Essential				=0;
		}

		/// <summary>
		/// Scales one field: a factor of 1 keeps it and 0 zeroes it. For example, HandCollect 4
		/// times 0.5f gives 2. Unknown types are ignored.
		/// </summary>
		public void Multiply(RefineTypes type, float value)
		{
			switch (type)
			{
			case RefineTypes.Collect:
				this.Collect *=value;
				break;
			case RefineTypes.CollectCount:
				this.CollectCount *= value;
				break;
			case RefineTypes.HandCollect:
				this.HandCollect *= value;
				break;
			case RefineTypes.HandCollectCount:
				this.HandCollectCount *= value;
				break;
			case RefineTypes.Essence:
				this.Essence *= value;
				break;
			case RefineTypes.Compound:
				this.Compound *= value;
				break;
			case RefineTypes.RingInto:
				this.RingInto *= value;
				break;
			case RefineTypes.Copy:
				this.Copy *= value;
				break;
			case RefineTypes.Essential:
				this.Essential *= value;
				break;
			}
		}

		/// <summary>
		/// Multiplies field by field, so every field of value takes part. A new or cleared instance
		/// holds 0 everywhere and would zero all nine totals, so a multiplier meant to leave a
		/// field alone must hold 1 there. For example, Collect 2 times value.Collect 1.5 gives 3.
		/// </summary>
		public void Multiply(AllRefineValue value)
		{
			this.Collect				*=value.Collect;
			this.CollectCount			*=value.CollectCount;
			this.HandCollect			*=value.HandCollect;
			this.HandCollectCount		*=value.HandCollectCount;
			this.Essence				*=value.Essence;
			this.Compound				*=value.Compound;
			this.RingInto				*=value.RingInto;
			this.Copy					*=value.Copy;
			this.Essential				*=value.Essential;
		}

		/// <summary>
		/// Walks the nine fields in declaration order, overwriting each one that differs from value
		/// and listing it with its new value. The list is therefore empty when nothing differed,
		/// and afterwards every field holds value's number. For example, this.Collect 1 against
		/// value.Collect 2, with all else equal, yields [(Collect, 2)] and sets Collect to 2. A NaN
		/// field is listed on every call, since NaN != NaN is true.
		/// </summary>
		public List<ValueTuple<RefineTypes, float>> CmpAndSetValue(AllRefineValue value)
		{
			List<ValueTuple<RefineTypes, float>> changed = new List<ValueTuple<RefineTypes, float>>();
			if (Collect != value.Collect)
			{
				Collect = value.Collect;
				changed.Add(new ValueTuple<RefineTypes, float>(RefineTypes.Collect, value.Collect));
			}
			if (CollectCount != value.CollectCount)
			{
				CollectCount = value.CollectCount;
				changed.Add(new ValueTuple<RefineTypes, float>(RefineTypes.CollectCount, value.CollectCount));
			}
			if (HandCollect != value.HandCollect)
			{
				HandCollect = value.HandCollect;
				changed.Add(new ValueTuple<RefineTypes, float>(RefineTypes.HandCollect, value.HandCollect));
			}
			if (HandCollectCount != value.HandCollectCount)
			{
				HandCollectCount = value.HandCollectCount;
				changed.Add(new ValueTuple<RefineTypes, float>(RefineTypes.HandCollectCount, value.HandCollectCount));
			}
			if (Essence != value.Essence)
			{
				Essence = value.Essence;
				changed.Add(new ValueTuple<RefineTypes, float>(RefineTypes.Essence, value.Essence));
			}
			if (Compound != value.Compound)
			{
				Compound = value.Compound;
				changed.Add(new ValueTuple<RefineTypes, float>(RefineTypes.Compound, value.Compound));
			}
			if (RingInto != value.RingInto)
			{
				RingInto = value.RingInto;
				changed.Add(new ValueTuple<RefineTypes, float>(RefineTypes.RingInto, value.RingInto));
			}
			if (Copy != value.Copy)
			{
				Copy = value.Copy;
				changed.Add(new ValueTuple<RefineTypes, float>(RefineTypes.Copy, value.Copy));
			}
			if (Essential != value.Essential)
			{
				Essential = value.Essential;
				changed.Add(new ValueTuple<RefineTypes, float>(RefineTypes.Essential, value.Essential));
			}
			return changed;
		}
		/// <summary>
		/// Reads the nine nodes into a new instance, under the same names and in the same order
		/// that WriteAllRefineValue writes them.
		/// </summary>
		public static object ReadAllRefineValue(Melvitor.IDataReader reader)
		{
			AllRefineValue _value = new AllRefineValue();
			_value.Collect = Melvitor.ObjectType.ReadSingle(reader.Node("Collect"));
			_value.CollectCount = Melvitor.ObjectType.ReadSingle(reader.Node("CollectCount"));
			_value.HandCollect = Melvitor.ObjectType.ReadSingle(reader.Node("HandCollect"));
			_value.HandCollectCount = Melvitor.ObjectType.ReadSingle(reader.Node("HandCollectCount"));
			_value.Essence = Melvitor.ObjectType.ReadSingle(reader.Node("Essence"));
			_value.Compound = Melvitor.ObjectType.ReadSingle(reader.Node("Compound"));
			_value.RingInto = Melvitor.ObjectType.ReadSingle(reader.Node("RingInto"));
			_value.Copy = Melvitor.ObjectType.ReadSingle(reader.Node("Copy"));
			_value.Essential = Melvitor.ObjectType.ReadSingle(reader.Node("Essential"));
			return _value;
		}

		public static void WriteAllRefineValue(Melvitor.IDataWriter writer, object value)
		{
			AllRefineValue _value = (AllRefineValue)value;
			// A null value writes no nodes at all; a value of another type has already thrown
			// InvalidCastException at the cast above.
			if (_value == null)
				return;
			Melvitor.ObjectType.WriteSingle(writer.Node("Collect"), _value.Collect);
			Melvitor.ObjectType.WriteSingle(writer.Node("CollectCount"), _value.CollectCount);
			Melvitor.ObjectType.WriteSingle(writer.Node("HandCollect"), _value.HandCollect);
			Melvitor.ObjectType.WriteSingle(writer.Node("HandCollectCount"), _value.HandCollectCount);
			Melvitor.ObjectType.WriteSingle(writer.Node("Essence"), _value.Essence);
			Melvitor.ObjectType.WriteSingle(writer.Node("Compound"), _value.Compound);
			Melvitor.ObjectType.WriteSingle(writer.Node("RingInto"), _value.RingInto);
			Melvitor.ObjectType.WriteSingle(writer.Node("Copy"), _value.Copy);
			Melvitor.ObjectType.WriteSingle(writer.Node("Essential"), _value.Essential);
		}

		/// <summary>
		/// With no source, returns a zeroed instance when autoNew is set and null otherwise. With a
		/// source, all nine fields go into the supplied target, overwriting it in place, or into a
		/// new instance.
		/// </summary>
		public static object CloneAllRefineValue(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				if (autoNew)
				{
					return new AllRefineValue();
				}
				else
				{
					return null;
				}
			}

			AllRefineValue _source = (AllRefineValue)source;
			
			AllRefineValue _target = target != null ? (AllRefineValue)target : new AllRefineValue();
			_target.Collect = _source.Collect;
			_target.CollectCount = _source.CollectCount;
			_target.HandCollect = _source.HandCollect;
			_target.HandCollectCount = _source.HandCollectCount;
			_target.Essence = _source.Essence;
			_target.Compound = _source.Compound;
			_target.RingInto = _source.RingInto;
			_target.Copy = _source.Copy;
			_target.Essential = _source.Essential;
			return _target;
		}

		/// <summary>
		/// Uses float !=, so 0 and -0 compare equal, while a NaN in either object's field makes the
		/// objects unequal, even when an object is compared with itself.
		/// </summary>
		public static bool ObjectEqualsAllRefineValue(object obj1, object obj2)
		{
			AllRefineValue _obj1 = (AllRefineValue)obj1;
			AllRefineValue _obj2 = (AllRefineValue)obj2;

			if (_obj1 == null && _obj2 == null)
			{
				return true;
			}

			if (_obj1 == null || _obj2 == null)
			{
				return false;
			}

			if (_obj1.Collect != _obj2.Collect) return false;
			if (_obj1.CollectCount != _obj2.CollectCount) return false;
			if (_obj1.HandCollect != _obj2.HandCollect) return false;
			if (_obj1.HandCollectCount != _obj2.HandCollectCount) return false;
			if (_obj1.Essence != _obj2.Essence) return false;
			if (_obj1.Compound != _obj2.Compound) return false;
			if (_obj1.RingInto != _obj2.RingInto) return false;
			if (_obj1.Copy != _obj2.Copy) return false;
			if (_obj1.Essential != _obj2.Essential) return false;
			return true;
		}

		public static void ExchangeAllRefineValue(object obj, Melvitor.IExchange ex)
		{
			AllRefineValue _obj = (AllRefineValue)obj;
			if (_obj == null)
			{
				return;
			}
			// Each field round-trips through the exchange under its own name. The (float) cast is
			// an unboxing cast, so the exchange must return a boxed float, not a double or an int.
			_obj.Collect = (float)ex.Exchange("Collect", _obj.Collect);
			_obj.CollectCount = (float)ex.Exchange("CollectCount", _obj.CollectCount);
			_obj.HandCollect = (float)ex.Exchange("HandCollect", _obj.HandCollect);
			_obj.HandCollectCount = (float)ex.Exchange("HandCollectCount", _obj.HandCollectCount);
			_obj.Essence = (float)ex.Exchange("Essence", _obj.Essence);
			_obj.Compound = (float)ex.Exchange("Compound", _obj.Compound);
			_obj.RingInto = (float)ex.Exchange("RingInto", _obj.RingInto);
			_obj.Copy = (float)ex.Exchange("Copy", _obj.Copy);
			_obj.Essential = (float)ex.Exchange("Essential", _obj.Essential);
		}

    }
}
