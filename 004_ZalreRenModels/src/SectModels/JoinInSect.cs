/*
 * Names a sect by a string key in Sect and lets callers turn that key into a SectInfo through
 * DataStorage; the static routines read, write, copy, compare and exchange that single string
 * under the node key "Sect".
 */
using Melvitor;
using static Melvitor.ObjectType;

namespace ZalreRen.Models.SectModels
{
	public class JoinInSect
	{
		public string Sect = default(string);
		
		/// <summary>
		/// The as cast yields null when DataStorage returns null or something that is not a
		/// SectInfo, so callers need to check the result.
		/// </summary>
		public SectInfo GetSectObject()
		{
			return DataStorage.GetObject(Sect, typeof(SectInfo)) as SectInfo;
		}
		
		public static object ReadJoinInSect(IDataReader reader)
		{
			JoinInSect entity = new JoinInSect();
			entity.Sect = ReadString(reader.Node("Sect"));
			return entity;
		}
		
		public static void WriteJoinInSect(IDataWriter writer, object value)
		{
			JoinInSect entity = (JoinInSect)value;
			if(entity == null) return;
			WriteString(writer.Node("Sect"), entity.Sect);
		}
		
		public static object CloneJoinInSect(object source, object target, bool autoNew)
		{
			if(source == null)
			{
				if(autoNew)
				{
					return new JoinInSect();
				}
				else
				{
					return null;
				}
			}
			
			JoinInSect sourceValue = (JoinInSect)source;
			JoinInSect targetValue = (target != null) ? (JoinInSect)target : new JoinInSect();
			targetValue.Sect = sourceValue.Sect;
			return targetValue;
		}
		
		public static bool ObjectEqualsJoinInSect(object obj1, object obj2)
		{
			JoinInSect value1 = (JoinInSect)obj1;
			JoinInSect value2 = (JoinInSect)obj2;
			if(value1 == null && value2 == null)
			{
				return true;
			}
			else if(value1 == null || value2 == null)
			{
				return false;
			}
			
			// String != compares contents ordinally, so two instances with equal text are equal
			// even if they hold different string objects.
			if(value1.Sect != value2.Sect) return false;
			return true;
		}
		
		public static void ExchangeJoinInSect(object obj, IExchange ex)
		{
			JoinInSect entity = (JoinInSect)obj;
			if(entity == null) return;
			entity.Sect = (string)ex.Exchange("Sect", entity.Sect);
		}
	}
}
