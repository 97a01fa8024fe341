/*
 * Wraps a single IsPass flag stored under the node key "IsPass"; Read, Write, Clone, ObjectEquals
 * and Exchange each move or compare only that flag, and a null entity makes Write and Exchange
 * return without effect.
 */
using Melvitor;
using static Melvitor.ObjectType;

namespace ZalreRen.Models.SectModels
{
	public class GetSectStatusUpResult
	{
		public bool IsPass = false;
		
		public static object ReadGetSectStatusUpResult(IDataReader reader)
		{
			GetSectStatusUpResult entity = new GetSectStatusUpResult();
			entity.IsPass = ReadBoolean(reader.Node("IsPass"));
			return entity;
		}
		
		public static void WriteGetSectStatusUpResult(IDataWriter writer, object value)
		{
			GetSectStatusUpResult entity = (GetSectStatusUpResult)value;
			if(entity == null) return;
			WriteBoolean(writer.Node("IsPass"), entity.IsPass);
		}
		
		/// <summary>
		/// A null source yields null, or with autoNew a new instance holding false; a non-null
		/// source has its flag written into target, which is reused when supplied and created
		/// otherwise.
		/// </summary>
		public static object CloneGetSectStatusUpResult(object source, object target, bool autoNew)
		{
			if(source == null)
			{
				if(autoNew)
				{
					return new GetSectStatusUpResult();
				}
				else
				{
					return null;
				}
			}
			
			GetSectStatusUpResult sourceValue = (GetSectStatusUpResult)source;
			GetSectStatusUpResult targetValue = (target != null) ? (GetSectStatusUpResult)target : new GetSectStatusUpResult();
			targetValue.IsPass = sourceValue.IsPass;
			return targetValue;
		}
		
		public static bool ObjectEqualsGetSectStatusUpResult(object obj1, object obj2)
		{
			GetSectStatusUpResult value1 = (GetSectStatusUpResult)obj1;
			GetSectStatusUpResult value2 = (GetSectStatusUpResult)obj2;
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
		
		public static void ExchangeGetSectStatusUpResult(object obj, IExchange ex)
		{
			GetSectStatusUpResult entity = (GetSectStatusUpResult)obj;
			if(entity == null) return;
			// The (bool) cast throws unless Exchange hands back a boxed bool, so a null result is
			// not accepted here.
			entity.IsPass = (bool)ex.Exchange("IsPass", entity.IsPass);
		}
	}
}
