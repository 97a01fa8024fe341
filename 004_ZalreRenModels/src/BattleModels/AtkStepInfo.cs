/*
 * Supplies the field-less AtkStepInfo type with static read, write, clone, compare and exchange
 * routines. Reading ignores the reader and returns a new instance, and writing or exchanging does
 * nothing beyond the null check.
 */
using Melvitor; 
namespace ZalreRen.Models.BattleModels 
{ 
	public  class AtkStepInfo
	{ 
		public static object ReadAtkStepInfo(IDataReader reader)
		{
			AtkStepInfo value=new AtkStepInfo();
			return value;
		}
		public static void WriteAtkStepInfo(IDataWriter writer,object value)
		{
			var v=(AtkStepInfo)value;
			if(v!=null)
			{
			}
		}
		/// <summary>
		/// A non-null target is returned unchanged, since there is nothing to copy into it.
		/// </summary>
		public static object CloneAtkStepInfo(object source,object target,bool autoNew)
		{
			if(source==null)
			{
				if(autoNew)
				{
					return new AtkStepInfo();
				}
				return null;
			}
			var v= (AtkStepInfo)source;
			var value=target!=null?(AtkStepInfo)target:new AtkStepInfo();
			return value;
		}
		public static bool ObjectEqualsAtkStepInfo(object obj1,object obj2)
		{
			var v1=(AtkStepInfo)obj1;
			var v2=(AtkStepInfo)obj2;
			if(v1==null && v2==null)
			{
				return true;
			}
			if(v1==null || v2==null)
			{
				return false;
			}
			return true;
		}
		public static void ExchangeAtkStepInfo(object obj,IExchange ex)
		{
			var v=(AtkStepInfo)obj;
			if(v!=null)
			{
			}
		}
	} 
} 
