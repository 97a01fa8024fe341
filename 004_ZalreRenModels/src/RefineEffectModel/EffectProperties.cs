/*
 * Keeps a list of refine effects keyed by ExId and merges new effects into it. It also provides
 * static read, write, clone, equality and exchange routines for this type. Add looks for an
 * existing entry with the same ExId and takes one of three paths. It appends the new effect if
 * there is none, replaces the old entry when the new one is marked IsCoverage, or otherwise folds
 * six kinds of values into the existing entry's ExInfo through its Get/Add pairs. The static
 * routines walk Effects in list order and pass each element to the EffectInfo type info on
 * RefineEffectModelFormatter.
 */
using System; 
using System.Collections.Generic;
using Melvitor;
using Melvitor.Rex;
using Melvitor.Synchonizing; 

namespace ZalreRen.Models.RefineEffectModel
{	
	/// <summary>
	/// 效果组属性
	/// </summary>
	public class EffectProperties
	{
        /// <summary>
        /// 效果列表
        /// </summary>
        public List<EffectInfo> Effects = new List<EffectInfo>();

        /// <summary>
        /// Uses a linear scan, so cost grows with the list, and only the first entry with a
        /// matching ExId is considered.
        /// </summary>
        public void Add(EffectInfo info)
        {
            EffectInfo have = null;
            foreach (var item in Effects)
            {
                if (item.ExId == info.ExId)
                {
                    have = item;
                    break;
                }
            }
            if (have == null)
            {
                Effects.Add(info);
            }
            else
            {
                // A covering effect ends up at the end of the list, not at the old entry's
                // position.
                if (info.IsCoverage)
                {
                    Effects.Remove(have);
                    Effects.Add(info);
                }
                else
                {
                    // Merging keeps the existing entry and its position, and the incoming info
                    // object itself is not stored. Each Add call runs whatever the existing
                    // ExInfo's concrete type overrides.
                    have.ExInfo.AddAttr(info.ExInfo.GetAttr());
					have.ExInfo.AddValue(info.ExInfo.GetValue());
					have.ExInfo.AddAttrPlus(info.ExInfo.GetAttrPlus());
					have.ExInfo.AddQuality(info.ExInfo.GetQuality());
					have.ExInfo.AddItemType(info.ExInfo.GetItemTypes());
                    have.ExInfo.AddElementItem(info.ExInfo.GetElementItem());
                }
            }
        }
		#region Sugar
		public static object ReadEffectProperties(IDataReader reader)
		{
			EffectProperties obj = new EffectProperties();
			foreach (var item in reader.Nodes("Effects"))
			{
				obj.Effects.Add((EffectInfo)RefineEffectModelFormatter.EffectInfoTypeInfo.Read(item));
			}
			return obj;
		}

		public static void WriteEffectProperties(IDataWriter writer, object value)
		{
			EffectProperties obj = (EffectProperties)value;
			if(obj == null) return;
			if(obj.Effects != null)
			{
				var array_Effects = writer.Nodes("Effects", obj.Effects.Count);
				foreach (var item in obj.Effects)
				{
					RefineEffectModelFormatter.EffectInfoTypeInfo.Write(array_Effects.Item(), item);
				}
				array_Effects.Finish();
			}
			else
			{
				// A null list is written as an empty node list, so reading it back yields an empty
				// list rather than null.
				writer.Nodes("Effects", 0).Finish();
			}
		}

		public static object CloneEffectProperties(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				return autoNew ? new EffectProperties() : null;
			}
		
			EffectProperties src = (EffectProperties)source; 
			EffectProperties tag = (target != null) ? (EffectProperties)target : new EffectProperties(); 
			// Clearing first keeps a reused target from holding stale entries. Each element is
			// cloned into a fresh object because the target passed is null.
			tag.Effects.Clear();
			foreach (var item in src.Effects)
			{
				tag.Effects.Add((EffectInfo)RefineEffectModelFormatter.EffectInfoTypeInfo.Clone(item, null, autoNew));
			}
			return tag;
		}

		public static bool ObjectEqualsEffectProperties(object obj1, object obj2)
		{
			EffectProperties a = (EffectProperties)obj1;
			EffectProperties b = (EffectProperties)obj2;
			if (a == null && b == null) return true;
			if (a == null || b == null) return false;
			// The comparison is order-sensitive, so the same effects in a different order count as
			// unequal.
			if (a.Effects.Count != b.Effects.Count) return false;
			for (int i = 0; i < a.Effects.Count; i++)
			{
				if (!RefineEffectModelFormatter.EffectInfoTypeInfo.ObjectEquals(a.Effects[i], b.Effects[i])) return false;
			}
			return true;
		}

		public static void ExchangeEffectProperties(object obj, IExchange ex)
		{
			EffectProperties val = (EffectProperties)obj;
			if(val == null) return;
			// The list reference is replaced by whatever the exchange returns.
			val.Effects = (List<EffectInfo>)ex.Exchange("Effects", val.Effects);
		}
		#endregion Sugar
    }
}
