/*
 * Holds no fields: Read yields a bare MeditationCompleteResult, Write and Exchange do nothing past
 * their cast and null check, Clone returns a target without copying, and ObjectEquals reports true
 * for two non-null values and false when exactly one is null.
 */
using Melvitor;

namespace ZalreRen.Models.SectModels
{
	public class MeditationCompleteResult
	{
		public static object ReadMeditationCompleteResult(IDataReader reader)
		{
			MeditationCompleteResult entity = new MeditationCompleteResult();
			return entity;
		}
		
		public static void WriteMeditationCompleteResult(IDataWriter writer, object value)
		{
			MeditationCompleteResult entity = (MeditationCompleteResult)value;
			if(entity == null) return;
		}
		
		/// <summary>
		/// With a null source the answer is a new instance if autoNew is set, else null; otherwise
		/// the passed target, or a new one if none, is returned untouched.
		/// </summary>
		public static object CloneMeditationCompleteResult(object source, object target, bool autoNew)
		{
			if(source == null)
			{
				if(autoNew)
				{
					return new MeditationCompleteResult();
				}
				else
				{
					return null;
				}
			}
			
			MeditationCompleteResult sourceValue = (MeditationCompleteResult)source;
			MeditationCompleteResult targetValue = (target != null) ? (MeditationCompleteResult)target : new MeditationCompleteResult();
			return targetValue;
		}
		
		public static bool ObjectEqualsMeditationCompleteResult(object obj1, object obj2)
		{
			MeditationCompleteResult value1 = (MeditationCompleteResult)obj1;
			MeditationCompleteResult value2 = (MeditationCompleteResult)obj2;
			if(value1 == null && value2 == null)
			{
				return true;
			}
			else if(value1 == null || value2 == null)
			{
				return false;
			}
			return true;
		}
		
		public static void ExchangeMeditationCompleteResult(object obj, IExchange ex)
		{
			MeditationCompleteResult entity = (MeditationCompleteResult)obj;
			if(entity == null) return;
		}
	}
}
