/*
 * Describes a request with no fields, so its static routines only deal with presence: Read builds
 * an empty instance, Write and Exchange touch nothing, Clone returns an instance without copying,
 * and ObjectEquals tells null from non-null.
 */
using Melvitor;

namespace ZalreRen.Models.SectModels
{
	public class GetSectQuestHas
	{
		public static object ReadGetSectQuestHas(IDataReader reader)
		{
			GetSectQuestHas entity = new GetSectQuestHas();
			return entity;
		}
		
		public static void WriteGetSectQuestHas(IDataWriter writer, object value)
		{
			GetSectQuestHas entity = (GetSectQuestHas)value;
			if(entity == null) return;
		}
		
		/// <summary>
		/// With a null source the result is a new instance if autoNew is set, else null; otherwise
		/// target is reused, or created when null.
		/// </summary>
		public static object CloneGetSectQuestHas(object source, object target, bool autoNew)
		{
			if(source == null)
			{
				if(autoNew)
				{
					return new GetSectQuestHas();
				}
				else
				{
					return null;
				}
			}
			
			GetSectQuestHas sourceValue = (GetSectQuestHas)source;
			GetSectQuestHas targetValue = (target != null) ? (GetSectQuestHas)target : new GetSectQuestHas();
			return targetValue;
		}
		
		public static bool ObjectEqualsGetSectQuestHas(object obj1, object obj2)
		{
			GetSectQuestHas value1 = (GetSectQuestHas)obj1;
			GetSectQuestHas value2 = (GetSectQuestHas)obj2;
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
		
		public static void ExchangeGetSectQuestHas(object obj, IExchange ex)
		{
			GetSectQuestHas entity = (GetSectQuestHas)obj;
			if(entity == null) return;
		}
	}
}
