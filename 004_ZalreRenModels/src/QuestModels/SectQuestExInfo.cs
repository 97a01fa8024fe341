/*
 * Extends QuestExInfo with a level limit, a sub type enum and a time limit. Its read, write,
 * clone, equality and exchange routines cover only these three fields. Lv and SubType are handled
 * directly as an Int32 and an enum. TimeLimit is handed to CoreModelFormatter.ApTimeInfoTypeInfo
 * for every operation, so its nested layout is defined there.
 */
using Melvitor;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.QuestModels;


namespace ZalreRen.Models.QuestModels
{
	/// <summary>
	/// 流派日常任务扩展
	/// </summary>
	public class SectQuestExInfo : QuestExInfo
	{
		/// <summary>
		/// 等级限制
		/// </summary>
		public int Lv;
		/// <summary>
		/// 子类型
		/// </summary>
		public ZalreRen.Models.SectModels.SectQustSubType SubType;
		/// <summary>
		/// 时间限制
		/// </summary>
		public ZalreRen.Models.CoreModels.ApTimeInfo TimeLimit;
	
		/// 读取数据
		public static object ReadSectQuestExInfo(Melvitor.IDataReader reader)
		{
				var ret = new SectQuestExInfo();
			{ret.Lv = Melvitor.ObjectType.ReadInt32(reader.Node("Lv"));}
			{ret.SubType = (ZalreRen.Models.SectModels.SectQustSubType)Melvitor.ObjectType.ReadEnum(reader.Node("SubType"), typeof(ZalreRen.Models.SectModels.SectQustSubType));}
			{ret.TimeLimit = (ZalreRen.Models.CoreModels.ApTimeInfo)ZalreRen.Models.CoreModels.CoreModelFormatter.ApTimeInfoTypeInfo.Read(reader.Node("TimeLimit"));}
			
			return ret;
		}
		
		/// 写入数据
		public static void WriteSectQuestExInfo(Melvitor.IDataWriter writer, object value)
		{
				var data = (SectQuestExInfo)value;
				if(data == null)
				{
				}
			else
			{
			Melvitor.ObjectType.WriteInt32(writer.Node("Lv"), data.Lv);
			Melvitor.ObjectType.WriteEnum(writer.Node("SubType"), data.SubType);
			// The nested ApTimeInfo is written under its own TimeLimit node by its type's writer.
			ZalreRen.Models.CoreModels.CoreModelFormatter.ApTimeInfoTypeInfo.Write(writer.Node("TimeLimit"), data.TimeLimit);
			}
			
		}
		
		/// 克隆
		public static object CloneSectQuestExInfo(object source, object target, bool autoNew)
		{
			if(source == null)
			{
				if(autoNew)
				{
					return new SectQuestExInfo();
				}
				else
				{
					return null;
				}
			}
				var sour = (SectQuestExInfo)source;
				var tar = target != null ? (SectQuestExInfo)target : new SectQuestExInfo();
			
			tar.Lv = sour.Lv;
			tar.SubType = sour.SubType;
			// TimeLimit is cloned through its type's routine with a null target and the result is
			// assigned. Any ApTimeInfo that tar held before is therefore replaced, not filled in.
			tar.TimeLimit = (ZalreRen.Models.CoreModels.ApTimeInfo)ZalreRen.Models.CoreModels.CoreModelFormatter.ApTimeInfoTypeInfo.Clone(sour.TimeLimit, null, autoNew);
			
			return tar;
		}

		/// 比较是否相同
		public static bool ObjectEqualsSectQuestExInfo(object obj1, object obj2)
		{
			var o1 = (SectQuestExInfo)obj1;
			var o2 = (SectQuestExInfo)obj2;
			
			if(o1 == null && o2 == null)
			{
				return true;
			}
			
			if(o1 == null || o2 == null)
			{
				return false;
			}
			
			if(o1.Lv != o2.Lv) return false;
			// Enums compare by value; TimeLimit equality is decided by the ApTimeInfo routine.
			if(o1.SubType != o2.SubType) return false;
			if(!ZalreRen.Models.CoreModels.CoreModelFormatter.ApTimeInfoTypeInfo.ObjectEquals(o1.TimeLimit, o2.TimeLimit)) return false;
			
			return true;
		}

		// 修改
		public static void ExchangeSectQuestExInfo(object obj, Melvitor.IExchange ex)
		{
			var data = (SectQuestExInfo)obj;
			if(data == null)
			{
				return;
			}
			data.Lv = (int)ex.Exchange((string)"Lv", (object)data.Lv);
			data.SubType = (ZalreRen.Models.SectModels.SectQustSubType)ex.Exchange((string)"SubType", (object)data.SubType);
			// The returned object is cast to ApTimeInfo, so the exchanger must give that type or
			// null for this key.
			data.TimeLimit = (ZalreRen.Models.CoreModels.ApTimeInfo)ex.Exchange((string)"TimeLimit", (object)data.TimeLimit);
		}
	}
}
