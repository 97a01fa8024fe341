/*
 * Holds one item-use action type for an effect and supplies the static hooks a serialization layer
 * calls on it. Read builds a fresh instance from the "ActionType" node, write emits that node,
 * clone copies it into a given or new target, equality compares the one field, and exchange swaps
 * it through a named key. All five hooks use the same "ActionType" key, so renaming it in one
 * place breaks round trips.
 */
namespace ZalreRen.Models.RefineEffectModel
{
    public class ActionEffectGroupExInfo : EffectExInfo
    {
		public ItemUseActionType ActionType;

		public static object ReadActionEffectGroupExInfo(Melvitor.IDataReader reader)
		{
			ActionEffectGroupExInfo _value = new ActionEffectGroupExInfo();
			_value.ActionType = (ItemUseActionType)Melvitor.ObjectType.ReadEnum(reader.Node("ActionType"), typeof(ItemUseActionType));
			return _value;
		}

		public static void WriteActionEffectGroupExInfo(Melvitor.IDataWriter writer, object value)
		{
			ActionEffectGroupExInfo _value = (ActionEffectGroupExInfo)value;
			if (_value == null)
				return;
			Melvitor.ObjectType.WriteEnum(writer.Node("ActionType"), _value.ActionType);
		}

		public static object CloneActionEffectGroupExInfo(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				if (autoNew)
				{
					return new ActionEffectGroupExInfo();
				}
				else
				{
					return null;
				}
			}

			ActionEffectGroupExInfo _source = (ActionEffectGroupExInfo)source;
			
			// A supplied target is overwritten in place and returned, so the caller's object
			// changes; a new instance is made only when target is null.
			ActionEffectGroupExInfo _target = target != null ? (ActionEffectGroupExInfo)target : new ActionEffectGroupExInfo();
			_target.ActionType = _source.ActionType;
			return _target;
		}

		public static bool ObjectEqualsActionEffectGroupExInfo(object obj1, object obj2)
		{
			ActionEffectGroupExInfo _obj1 = (ActionEffectGroupExInfo)obj1;
			ActionEffectGroupExInfo _obj2 = (ActionEffectGroupExInfo)obj2;

			if (_obj1 == null && _obj2 == null)
			{
				return true;
			}

			if (_obj1 == null || _obj2 == null)
			{
				return false;
			}

			if (_obj1.ActionType != _obj2.ActionType) return false;
			return true;
		}

		public static void ExchangeActionEffectGroupExInfo(object obj, Melvitor.IExchange ex)
		{
			ActionEffectGroupExInfo _obj = (ActionEffectGroupExInfo)obj;
			if (_obj == null)
			{
				return;
			}
			_obj.ActionType = (ItemUseActionType)ex.Exchange("ActionType", _obj.ActionType);
		}

    }
}
