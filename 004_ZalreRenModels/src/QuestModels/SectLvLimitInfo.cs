/*
 * Pairs a sect key with a minimum level. Static routines read, write, clone, compare and exchange
 * the two fields, and GetSectObject resolves the key to a stored SectInfo from
 * ZalreRen.Models.SectModels.
 */
using Melvitor;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.QuestModels;


namespace ZalreRen.Models.QuestModels
{
	/// <summary>
	/// 流派等级限制
	/// </summary>
	public class SectLvLimitInfo
	{
		/// <summary>
		/// 特性树
		/// </summary>
		public string Sect;
		/// <summary>
		/// 最低等级
		/// </summary>
		public int Lv;
	
		/// <summary>
		/// Returns null when the object stored under Sect is not a SectInfo, because of the as
		/// cast.
		/// </summary>
		public ZalreRen.Models.SectModels.SectInfo GetSectObject()
		{
			return Melvitor.DataStorage.GetObject(Sect, typeof(ZalreRen.Models.SectModels.SectInfo)) as ZalreRen.Models.SectModels.SectInfo;
		}

		/// 读取数据
		public static object ReadSectLvLimitInfo(Melvitor.IDataReader reader)
		{
				// Sect and Lv are each read from their own named node.
				var ret = new SectLvLimitInfo();
			{ret.Sect = Melvitor.ObjectType.ReadString(reader.Node("Sect"));}
			{ret.Lv = Melvitor.ObjectType.ReadInt32(reader.Node("Lv"));}
			
			return ret;
		}
		
		/// 写入数据
		public static void WriteSectLvLimitInfo(Melvitor.IDataWriter writer, object value)
		{
				var data = (SectLvLimitInfo)value;
				if(data == null)
				{
				}
			else
			{
			Melvitor.ObjectType.WriteString(writer.Node("Sect"), data.Sect);
			Melvitor.ObjectType.WriteInt32(writer.Node("Lv"), data.Lv);
			}
			
		}
		
		/// 克隆
		public static object CloneSectLvLimitInfo(object source, object target, bool autoNew)
		{
			if(source == null)
			{
				// A null source yields a default instance only when autoNew is set; otherwise the
				// result is null.
				if(autoNew)
				{
					return new SectLvLimitInfo();
				}
				else
				{
					return null;
				}
			}
				var sour = (SectLvLimitInfo)source;
				// When a target is passed it is filled in and returned, so the caller's object is
				// changed.
				var tar = target != null ? (SectLvLimitInfo)target : new SectLvLimitInfo();
			
			tar.Sect = sour.Sect;
			tar.Lv = sour.Lv;
			
			return tar;
		}

		/// 比较是否相同
		public static bool ObjectEqualsSectLvLimitInfo(object obj1, object obj2)
		{
			var o1 = (SectLvLimitInfo)obj1;
			var o2 = (SectLvLimitInfo)obj2;
			
			if(o1 == null && o2 == null)
			{
				return true;
			}
			
			if(o1 == null || o2 == null)
			{
				return false;
			}
			
			if(o1.Sect != o2.Sect) return false;
			if(o1.Lv != o2.Lv) return false;
			
			return true;
		}

		// 修改
		public static void ExchangeSectLvLimitInfo(object obj, Melvitor.IExchange ex)
		{
			var data = (SectLvLimitInfo)obj;
			if(data == null)
			{
				return;
			}
			// Each field is replaced by what the exchanger returns for its name. The Lv result is
			// unboxed to int, so it must be a boxed int.
			data.Sect = (string)ex.Exchange((string)"Sect", (object)data.Sect);
			data.Lv = (int)ex.Exchange((string)"Lv", (object)data.Lv);
		}
	}
}
