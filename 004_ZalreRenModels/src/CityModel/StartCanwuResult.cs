/*
 * Gives the field-less StartCanwuResult type the standard static read, write, clone, compare and
 * exchange routines. None of them touch the reader, writer or exchange; they only create, return
 * or null-check instances.
 */
using Melvitor; 
using ZalreRen.Models.InventoryModels; 
using ZalreRen.Models.CoreModels; 
namespace ZalreRen.Models.CityModel 
{ 
	public  class StartCanwuResult
	{ 
		public static object ReadStartCanwuResult(IDataReader reader)
		{
			StartCanwuResult value=new StartCanwuResult();
			return value;
		}
		public static void WriteStartCanwuResult(IDataWriter writer,object value)
		{
			var v=(StartCanwuResult)value;
			if(v!=null)
			{
			}
		}
		/// <summary>
		/// With a null source, autoNew returns a new instance. Otherwise the given target is
		/// returned, or a new instance when there is no target.
		/// </summary>
		public static object CloneStartCanwuResult(object source,object target,bool autoNew)
		{
			if(source==null)
			{
				if(autoNew)
				{
					return new StartCanwuResult();
				}
				return null;
			}
			var v= (StartCanwuResult)source;
			var value=target!=null?(StartCanwuResult)target:new StartCanwuResult();
			return value;
		}
		public static bool ObjectEqualsStartCanwuResult(object obj1,object obj2)
		{
			var v1=(StartCanwuResult)obj1;
			var v2=(StartCanwuResult)obj2;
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
		public static void ExchangeStartCanwuResult(object obj,IExchange ex)
		{
			var v=(StartCanwuResult)obj;
			if(v!=null)
			{
			}
		}
	} 
} 
