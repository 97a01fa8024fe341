/*
 * Wraps a single LightPlusInfo value and supplies the static read, write, clone, equality and
 * exchange callbacks for this type. All work on the nested value is handed to
 * ViewModelFormatter.LightPlusInfoTypeInfo, which is read at call time, so it has to be set by
 * then.
 */
using Melvitor;
using System.Runtime.CompilerServices;
using ZalreRen.Models.ViewModels;

namespace ZalreRen.Models.InventoryModels
{
	/// <summary>
	/// 使用光源类物品结果
	/// </summary>
	public class UseLightItemResult
	{
		/// <summary>
		/// 点亮许愿树信息
		/// </summary>
		public LightPlusInfo LightPlus;

		public static object ReadUseLightItemResult(IDataReader reader)
		{
			UseLightItemResult obj = new UseLightItemResult();
			// Reads the nested value from the LightPlus node; the writer uses the same node name.
			obj.LightPlus = (LightPlusInfo)ViewModelFormatter.LightPlusInfoTypeInfo.Read(reader.Node("LightPlus"));
			return obj;
		}

		public static void WriteUseLightItemResult(IDataWriter writer, object value)
		{
			UseLightItemResult obj = (UseLightItemResult)value;
			if (obj == null)
				return;
			ViewModelFormatter.LightPlusInfoTypeInfo.Write(writer.Node("LightPlus"), obj.LightPlus);
		}

		public static object CloneUseLightItemResult(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				if (autoNew)
					return new UseLightItemResult();
				else
					return null;
			}
			UseLightItemResult sourceObj = (UseLightItemResult)source;
			UseLightItemResult targetObj = target != null ? (UseLightItemResult)target : new UseLightItemResult();
			// The nested value is cloned with a null target and the caller's autoNew flag, so the
			// target's previous LightPlus object is replaced rather than filled in.
			targetObj.LightPlus = (LightPlusInfo)ViewModelFormatter.LightPlusInfoTypeInfo.Clone(sourceObj.LightPlus, null, autoNew);
			return targetObj;
		}

		public static bool ObjectEqualsUseLightItemResult(object obj1, object obj2)
		{
			UseLightItemResult objA = (UseLightItemResult)obj1;
			UseLightItemResult objB = (UseLightItemResult)obj2;
			if (objA == null && objB == null)
				return true;
			if (objA == null || objB == null)
				return false;
			// Equality rests entirely on the nested type info's comparison.
			if (!ViewModelFormatter.LightPlusInfoTypeInfo.ObjectEquals(objA.LightPlus, objB.LightPlus))
				return false;
			return true;
		}

		public static void ExchangeUseLightItemResult(object obj, IExchange ex)
		{
			UseLightItemResult temp = (UseLightItemResult)obj;
			if (temp == null)
				return;
			temp.LightPlus = (LightPlusInfo)ex.Exchange("LightPlus", temp.LightPlus);
		}
	}
}
