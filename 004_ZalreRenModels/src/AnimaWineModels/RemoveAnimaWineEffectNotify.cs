/*
 * Serialization handlers for RemoveAnimaWineEffectNotify, which holds a PlayerValueFloat under
 * AnimaWine and a list of AnimaWineEffectInfo under AccelerateEffects. Reading, writing, cloning,
 * comparing and exchanging all visit these two fields in that order. List items are handled one at
 * a time through AnimaWineModelFormatter.AnimaWineEffectInfoTypeInfo, which is null until
 * AnimaWineModelFormatter.Initialize has run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melvitor;
using ZalreRen.Models.CoreModels;

namespace ZalreRen.Models.AnimaWineModels
{
    /// <summary>
    /// 删除精华酒效果
    /// </summary>
    public partial class RemoveAnimaWineEffectNotify
    {
		/// <summary>
		/// 精华相关信息
		/// </summary>
		public PlayerValueFloat AnimaWine;

		/// <summary>
		/// 精华酒效果
		/// </summary>
		public List<AnimaWineEffectInfo> AccelerateEffects = new List<AnimaWineEffectInfo>();

        public static object ReadRemoveAnimaWineEffectNotify(IDataReader reader)
        {
            RemoveAnimaWineEffectNotify value = new RemoveAnimaWineEffectNotify();
			// AnimaWine goes through the core formatter's PlayerValueFloat handler rather than
			// being read field by field here.
			value.AnimaWine = (PlayerValueFloat)CoreModelFormatter.PlayerValueFloatTypeInfo.Read(reader.Node("AnimaWine"));
			// Items are appended in node order to the list made by the field initializer, so zero
			// nodes give an empty list, not null.
			foreach(var readerChild in reader.Nodes("AccelerateEffects"))
			{
				value.AccelerateEffects.Add((AnimaWineEffectInfo)AnimaWineModelFormatter.AnimaWineEffectInfoTypeInfo.Read(readerChild));
			}


            return value;
        }

        public static void WriteRemoveAnimaWineEffectNotify(IDataWriter writer, object value)
        {
            RemoveAnimaWineEffectNotify realValue = (RemoveAnimaWineEffectNotify)value;
            if (realValue == null)
            {
                return;
            }
            CoreModelFormatter.PlayerValueFloatTypeInfo.Write(writer.Node("AnimaWine"), realValue.AnimaWine);
			// A null list is written as an AccelerateEffects array with count 0, so the node is
			// present either way and reads back as an empty list.
			if (realValue.AccelerateEffects != null)
			{
				// The array is opened with its final count, filled with one Item per effect and
				// closed by Finish.
				var writerArray = writer.Nodes("AccelerateEffects", realValue.AccelerateEffects.Count);
				foreach (var valueChild in realValue.AccelerateEffects)
				{
					AnimaWineModelFormatter.AnimaWineEffectInfoTypeInfo.Write(writerArray.Item(), valueChild);
				}
				writerArray.Finish();
			}
			else
			{
				writer.Nodes("AccelerateEffects", 0).Finish();
			}

        }
  
        public static object CloneRemoveAnimaWineEffectNotify(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                {
                    return new RemoveAnimaWineEffectNotify();
                }
                else
                {
                    return null;
                }
            }

            var sourceValue = (RemoveAnimaWineEffectNotify)source;
            // A given target is filled in and returned; without one, a new instance is made.
            var result = target != null ? (RemoveAnimaWineEffectNotify)target : new RemoveAnimaWineEffectNotify();
			result.AnimaWine = (PlayerValueFloat)CoreModelFormatter.PlayerValueFloatTypeInfo.Clone(sourceValue.AnimaWine, null, autoNew);
			// Clearing first keeps the result's effect list exactly equal in length to the
			// source's, whatever the target held before.
			result.AccelerateEffects.Clear();
			foreach (var child in sourceValue.AccelerateEffects)
			{
				result.AccelerateEffects.Add((AnimaWineEffectInfo)AnimaWineModelFormatter.AnimaWineEffectInfoTypeInfo.Clone(child, null, autoNew));
			}

            return result;
        }

        public static bool ObjectEqualsRemoveAnimaWineEffectNotify(object obj1, object obj2)
        {
            
            var value1 = (RemoveAnimaWineEffectNotify)obj1;
            var value2 = (RemoveAnimaWineEffectNotify)obj2;
            if (value1 == null && value2 == null)
            {
                return true;
            }
            else if (value1 == null || value2 == null)
            {
                return false;
            }

			if (!CoreModelFormatter.PlayerValueFloatTypeInfo.ObjectEquals(value1.AnimaWine, value2.AnimaWine))
				return false;

			// Equal lists need the same count and matching effects at each index, so the same
			// effects in a different order compare unequal.
			if (value1.AccelerateEffects.Count != value2.AccelerateEffects.Count)
				return false;
			for (int indexValue = 0; indexValue < value1.AccelerateEffects.Count; indexValue++)
			{
				if (!AnimaWineModelFormatter.AnimaWineEffectInfoTypeInfo.ObjectEquals(value1.AccelerateEffects[indexValue], value2.AccelerateEffects[indexValue]))
					return false;
			}

            return true;
        }

        public static void ExchangeRemoveAnimaWineEffectNotify(object obj, IExchange ex)
        {
            var value = (RemoveAnimaWineEffectNotify)obj;
            if (value == null)
            {
                return;
            }
			// Each field takes the value the exchange returns for its name, cast back to the
			// field's type.
			value.AnimaWine = (PlayerValueFloat)ex.Exchange("AnimaWine", value.AnimaWine);
			value.AccelerateEffects = (List<AnimaWineEffectInfo>)ex.Exchange("AccelerateEffects", value.AccelerateEffects);

        }

    }
}
