/*
 * Wraps a single CoreModels.FlowerDrinkActionAddNumInfo value. Its Sugar routines delegate
 * reading, writing, cloning, comparing and exchanging that value to CoreModels.CoreModelFormatter.
 * It overrides no EffectExInfo get/add method, so merges in EffectProperties.Add reach only base
 * members.
 */
using Melvitor;
using Melvitor.Rex;
using Melvitor.Synchonizing; 

namespace ZalreRen.Models.RefineEffectModel
{	
	/// <summary>
	/// 天花露道具
	/// </summary>
	public class FlowerDrinkInventoryExInfo : EffectExInfo
	{
        /// <summary>
        /// The only field, and the only one each Sugar routine touches.
        /// </summary>
        public CoreModels.FlowerDrinkActionAddNumInfo Value;
		#region Sugar
		public static object ReadFlowerDrinkInventoryExInfo(IDataReader reader)
		{
			FlowerDrinkInventoryExInfo obj = new FlowerDrinkInventoryExInfo();
			obj.Value = (CoreModels.FlowerDrinkActionAddNumInfo)CoreModels.CoreModelFormatter.FlowerDrinkActionAddNumInfoTypeInfo.Read(reader.Node("Value"));
			return obj;
		}

		public static void WriteFlowerDrinkInventoryExInfo(IDataWriter writer, object value)
		{
			FlowerDrinkInventoryExInfo obj = (FlowerDrinkInventoryExInfo)value;
			if(obj == null) return;
			CoreModels.CoreModelFormatter.FlowerDrinkActionAddNumInfoTypeInfo.Write(writer.Node("Value"), obj.Value);
		}

		public static object CloneFlowerDrinkInventoryExInfo(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				return autoNew ? new FlowerDrinkInventoryExInfo() : null;
			}
		
			FlowerDrinkInventoryExInfo src = (FlowerDrinkInventoryExInfo)source; 
			FlowerDrinkInventoryExInfo tag = (target != null) ? (FlowerDrinkInventoryExInfo)target : new FlowerDrinkInventoryExInfo(); 
			// Cloned with a null target, so the copy never shares Value with the source, even when
			// a target is given.
			tag.Value = (CoreModels.FlowerDrinkActionAddNumInfo)CoreModels.CoreModelFormatter.FlowerDrinkActionAddNumInfoTypeInfo.Clone(src.Value, null, autoNew);
			return tag;
		}

		public static bool ObjectEqualsFlowerDrinkInventoryExInfo(object obj1, object obj2)
		{
			FlowerDrinkInventoryExInfo a = (FlowerDrinkInventoryExInfo)obj1;
			FlowerDrinkInventoryExInfo b = (FlowerDrinkInventoryExInfo)obj2;
			if (a == null && b == null) return true;
			if (a == null || b == null) return false;
			// Equality rests entirely on the CoreModelFormatter comparison of Value.
			if (!CoreModels.CoreModelFormatter.FlowerDrinkActionAddNumInfoTypeInfo.ObjectEquals(a.Value, b.Value)) return false;
			return true;
		}

		public static void ExchangeFlowerDrinkInventoryExInfo(object obj, IExchange ex)
		{
			FlowerDrinkInventoryExInfo val = (FlowerDrinkInventoryExInfo)obj;
			if(val == null) return;
			val.Value = (CoreModels.FlowerDrinkActionAddNumInfo)ex.Exchange("Value", val.Value);
		}
		#endregion Sugar
    }
}
