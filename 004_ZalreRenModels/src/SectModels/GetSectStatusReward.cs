/*
 * Holds no fields: Read returns a bare GetSectStatusReward, Write and Exchange do nothing beyond
 * the cast and null check, Clone returns a target without copying, and ObjectEquals only separates
 * null from non-null.
 */
using Melvitor;

namespace ZalreRen.Models.SectModels
{
	public class GetSectStatusReward
	{
		public static object ReadGetSectStatusReward(IDataReader reader)
		{
			GetSectStatusReward entity = new GetSectStatusReward();
			return entity;
		}
		
		public static void WriteGetSectStatusReward(IDataWriter writer, object value)
		{
			GetSectStatusReward entity = (GetSectStatusReward)value;
			if(entity == null) return;
		}
		
		/// <summary>
		/// A null source gives a new instance when autoNew is true and null when false; otherwise
		/// the given target, or a new one if target is null, comes back unchanged.
		/// </summary>
		public static object CloneGetSectStatusReward(object source, object target, bool autoNew)
		{
			if(source == null)
			{
				if(autoNew)
				{
					return new GetSectStatusReward();
				}
				else
				{
					return null;
				}
			}
			
			GetSectStatusReward sourceValue = (GetSectStatusReward)source;
			GetSectStatusReward targetValue = (target != null) ? (GetSectStatusReward)target : new GetSectStatusReward();
			return targetValue;
		}
		
		public static bool ObjectEqualsGetSectStatusReward(object obj1, object obj2)
		{
			GetSectStatusReward value1 = (GetSectStatusReward)obj1;
			GetSectStatusReward value2 = (GetSectStatusReward)obj2;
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
		
		public static void ExchangeGetSectStatusReward(object obj, IExchange ex)
		{
			GetSectStatusReward entity = (GetSectStatusReward)obj;
			if(entity == null) return;
		}
	}
}
