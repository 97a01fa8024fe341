/*
 * Carries one flag, IsPass, under the key "IsPass" in every path: Read and Write move it through a
 * data node, Clone copies it onto a reused or new target, ObjectEquals compares it, and Exchange
 * swaps it through an IExchange.
 */
using Melvitor;
using static Melvitor.ObjectType;

namespace ZalreRen.Models.SectModels
{
	public class GetSectStatusRewardResult
	{
		public bool IsPass = false;
		
		public static object ReadGetSectStatusRewardResult(IDataReader reader)
		{
			GetSectStatusRewardResult entity = new GetSectStatusRewardResult();
			entity.IsPass = ReadBoolean(reader.Node("IsPass"));
			return entity;
		}
		
		public static void WriteGetSectStatusRewardResult(IDataWriter writer, object value)
		{
			GetSectStatusRewardResult entity = (GetSectStatusRewardResult)value;
			if(entity == null) return;
			WriteBoolean(writer.Node("IsPass"), entity.IsPass);
		}
		
		/// <summary>
		/// With a null source, autoNew decides between a new instance (IsPass false) and null;
		/// otherwise the flag is copied onto target, so a passed-in target is changed in place and
		/// returned.
		/// </summary>
		public static object CloneGetSectStatusRewardResult(object source, object target, bool autoNew)
		{
			if(source == null)
			{
				if(autoNew)
				{
					return new GetSectStatusRewardResult();
				}
				else
				{
					return null;
				}
			}
			
			GetSectStatusRewardResult sourceValue = (GetSectStatusRewardResult)source;
			GetSectStatusRewardResult targetValue = (target != null) ? (GetSectStatusRewardResult)target : new GetSectStatusRewardResult();
			targetValue.IsPass = sourceValue.IsPass;
			return targetValue;
		}
		
		public static bool ObjectEqualsGetSectStatusRewardResult(object obj1, object obj2)
		{
			GetSectStatusRewardResult value1 = (GetSectStatusRewardResult)obj1;
			GetSectStatusRewardResult value2 = (GetSectStatusRewardResult)obj2;
			if(value1 == null && value2 == null)
			{
				return true;
			}
			else if(value1 == null || value2 == null)
			{
				return false;
			}
			
			if(value1.IsPass != value2.IsPass) return false;
			return true;
		}
		
		public static void ExchangeGetSectStatusRewardResult(object obj, IExchange ex)
		{
			GetSectStatusRewardResult entity = (GetSectStatusRewardResult)obj;
			if(entity == null) return;
			// The unboxing cast requires Exchange to return a boxed bool; any other value, null
			// included, throws.
			entity.IsPass = (bool)ex.Exchange("IsPass", entity.IsPass);
		}
	}
}
