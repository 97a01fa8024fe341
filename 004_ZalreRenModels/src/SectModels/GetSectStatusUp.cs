/*
 * Holds no fields, so each static routine works on presence alone: Read creates an empty
 * GetSectStatusUp, Write and Exchange stop after the cast and null check, Clone returns an
 * uncopied target, and ObjectEquals compares only nullness.
 */
using Melvitor;

namespace ZalreRen.Models.SectModels
{
	public class GetSectStatusUp
	{
		public static object ReadGetSectStatusUp(IDataReader reader)
		{
			GetSectStatusUp entity = new GetSectStatusUp();
			return entity;
		}
		
		public static void WriteGetSectStatusUp(IDataWriter writer, object value)
		{
			GetSectStatusUp entity = (GetSectStatusUp)value;
			if(entity == null) return;
		}
		
		/// <summary>
		/// Null source returns a new instance under autoNew and null without it; a non-null source
		/// returns target as is, or a fresh instance when target is null.
		/// </summary>
		public static object CloneGetSectStatusUp(object source, object target, bool autoNew)
		{
			if(source == null)
			{
				if(autoNew)
				{
					return new GetSectStatusUp();
				}
				else
				{
					return null;
				}
			}
			
			GetSectStatusUp sourceValue = (GetSectStatusUp)source;
			GetSectStatusUp targetValue = (target != null) ? (GetSectStatusUp)target : new GetSectStatusUp();
			return targetValue;
		}
		
		public static bool ObjectEqualsGetSectStatusUp(object obj1, object obj2)
		{
			GetSectStatusUp value1 = (GetSectStatusUp)obj1;
			GetSectStatusUp value2 = (GetSectStatusUp)obj2;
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
		
		public static void ExchangeGetSectStatusUp(object obj, IExchange ex)
		{
			GetSectStatusUp entity = (GetSectStatusUp)obj;
			if(entity == null) return;
		}
	}
}
