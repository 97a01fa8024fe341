/*
 * Serialization handlers for UnlockAnimaWineSlotResult, whose one field is a list of
 * AnimaWineEffectInfo under the name AccelerateEffects. Every handler walks that list item by item
 * through AnimaWineModelFormatter.AnimaWineEffectInfoTypeInfo, so that formatter must be
 * initialized before any non-empty list is read, written, cloned or compared.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melvitor;
using ZalreRen.Models.CoreModels;

namespace ZalreRen.Models.AnimaWineModels
{
    /// <summary>
    /// 解锁精华酒增幅技能栏位结果
    /// </summary>
    public partial class UnlockAnimaWineSlotResult
    {
		/// <summary>
		/// 精华酒效果
		/// </summary>
		public List<AnimaWineEffectInfo> AccelerateEffects = new List<AnimaWineEffectInfo>();

        public static object ReadUnlockAnimaWineSlotResult(IDataReader reader)
        {
            UnlockAnimaWineSlotResult value = new UnlockAnimaWineSlotResult();
			// Each AccelerateEffects child node is read as one effect and appended in order to the
			// list from the field initializer.
			foreach(var readerChild in reader.Nodes("AccelerateEffects"))
			{
				value.AccelerateEffects.Add((AnimaWineEffectInfo)AnimaWineModelFormatter.AnimaWineEffectInfoTypeInfo.Read(readerChild));
			}


            return value;
        }

        public static void WriteUnlockAnimaWineSlotResult(IDataWriter writer, object value)
        {
            UnlockAnimaWineSlotResult realValue = (UnlockAnimaWineSlotResult)value;
            if (realValue == null)
            {
                return;
            }
			// Writing a null list as an empty array keeps the AccelerateEffects node present, so a
			// later read yields an empty list rather than null.
			if (realValue.AccelerateEffects != null)
			{
				// The count given here is the list's current size, and exactly that many Items
				// follow before Finish.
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
  
        public static object CloneUnlockAnimaWineSlotResult(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                {
                    return new UnlockAnimaWineSlotResult();
                }
                else
                {
                    return null;
                }
            }

            var sourceValue = (UnlockAnimaWineSlotResult)source;
            // Fills the given target if there is one, otherwise a new instance.
            var result = target != null ? (UnlockAnimaWineSlotResult)target : new UnlockAnimaWineSlotResult();
			// Clearing first means cloning into a target that held 4 effects from a source with 1
			// leaves exactly 1.
			result.AccelerateEffects.Clear();
			foreach (var child in sourceValue.AccelerateEffects)
			{
				// Each effect is cloned with a null target, passing autoNew through unchanged.
				result.AccelerateEffects.Add((AnimaWineEffectInfo)AnimaWineModelFormatter.AnimaWineEffectInfoTypeInfo.Clone(child, null, autoNew));
			}

            return result;
        }

        public static bool ObjectEqualsUnlockAnimaWineSlotResult(object obj1, object obj2)
        {
            
            var value1 = (UnlockAnimaWineSlotResult)obj1;
            var value2 = (UnlockAnimaWineSlotResult)obj2;
            if (value1 == null && value2 == null)
            {
                return true;
            }
            else if (value1 == null || value2 == null)
            {
                return false;
            }

			// A count mismatch ends the comparison before any item is checked; after that, items
			// are compared pairwise by index.
			if (value1.AccelerateEffects.Count != value2.AccelerateEffects.Count)
				return false;
			for (int indexValue = 0; indexValue < value1.AccelerateEffects.Count; indexValue++)
			{
				if (!AnimaWineModelFormatter.AnimaWineEffectInfoTypeInfo.ObjectEquals(value1.AccelerateEffects[indexValue], value2.AccelerateEffects[indexValue]))
					return false;
			}

            return true;
        }

        public static void ExchangeUnlockAnimaWineSlotResult(object obj, IExchange ex)
        {
            var value = (UnlockAnimaWineSlotResult)obj;
            if (value == null)
            {
                return;
            }
			// The list is replaced by whatever the exchange returns for AccelerateEffects, cast
			// back to a list of AnimaWineEffectInfo.
			value.AccelerateEffects = (List<AnimaWineEffectInfo>)ex.Exchange("AccelerateEffects", value.AccelerateEffects);

        }

    }
}
