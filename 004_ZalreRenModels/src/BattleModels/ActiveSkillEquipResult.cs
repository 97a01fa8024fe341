/*
 * Gives the field-less ActiveSkillEquipResult type the same static read, write, clone, compare and
 * exchange routines as the other models. Each routine only creates, returns or null-checks an
 * instance.
 */
using Melvitor; 
using ZalreRen.Models.InventoryModels; 
using ZalreRen.Models.CoreModels; 
namespace ZalreRen.Models.BattleModels 
{ 
	public  class ActiveSkillEquipResult
	{ 
		public static object ReadActiveSkillEquipResult(IDataReader reader)
		{
			ActiveSkillEquipResult value=new ActiveSkillEquipResult();
			return value;
		}
		public static void WriteActiveSkillEquipResult(IDataWriter writer,object value)
		{
			var v=(ActiveSkillEquipResult)value;
			if(v!=null)
			{
			}
		}
		public static object CloneActiveSkillEquipResult(object source,object target,bool autoNew)
		{
			if(source==null)
			{
				if(autoNew)
				{
					return new ActiveSkillEquipResult();
				}
				return null;
			}
			var v= (ActiveSkillEquipResult)source;
			var value=target!=null?(ActiveSkillEquipResult)target:new ActiveSkillEquipResult();
			return value;
		}
		/// <summary>
		/// Any two non-null instances are equal because there are no fields to compare; a null
		/// compared with a non-null is unequal.
		/// </summary>
		public static bool ObjectEqualsActiveSkillEquipResult(object obj1,object obj2)
		{
			var v1=(ActiveSkillEquipResult)obj1;
			var v2=(ActiveSkillEquipResult)obj2;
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
		public static void ExchangeActiveSkillEquipResult(object obj,IExchange ex)
		{
			var v=(ActiveSkillEquipResult)obj;
			if(v!=null)
			{
			}
		}
	} 
} 
