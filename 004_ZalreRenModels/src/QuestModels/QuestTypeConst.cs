/*
 * Holds one QuestTypeConstInfo per named quest category in six fields, and maps a QuestType value
 * to the matching field. The static read, write, clone, compare and exchange routines treat all
 * six fields alike, each through QuestModelFormatter.QuestTypeConstInfoTypeInfo under a node named
 * after the field. Adding a category means adding a field and a line in each of the five routines.
 * If the category should be reachable by type, it also needs a case in GetInfo.
 */
using Melvitor;
using Melvitor.Helpers;
using Melvitor.Synchonizing;

namespace ZalreRen.Models.QuestModels
{
	public class QuestTypeConst
	{
		public ZalreRen.Models.QuestModels.QuestTypeConstInfo Main;
		public ZalreRen.Models.QuestModels.QuestTypeConstInfo Daily;
		public ZalreRen.Models.QuestModels.QuestTypeConstInfo Sect;
		public ZalreRen.Models.QuestModels.QuestTypeConstInfo SectBiography;
		public ZalreRen.Models.QuestModels.QuestTypeConstInfo Bounty;
		public ZalreRen.Models.QuestModels.QuestTypeConstInfo UnShow;
		#region GetObject
		#endregion
		/// <summary>
		/// Five QuestType values are mapped to fields, and UnShow has no case, so that field is
		/// reached only directly. Any unmapped value falls through to null.
		/// </summary>
		public ZalreRen.Models.QuestModels.QuestTypeConstInfo GetInfo(QuestType type)
		{
			switch(type)
			{
				case QuestType.Main:
					return Main;
				case QuestType.Daily:
					return Daily;
				case QuestType.Sect:
					return Sect;
				case QuestType.SectBiography:
					return SectBiography;
				case QuestType.Bounty:
					return Bounty;
			}
			
			// Callers must expect null here, and also from a mapped case whose field was never
			// set.
			return null;
		}
		/// <summary>
		/// 读取QuestTypeConst
		/// </summary>
		public static object ReadQuestTypeConst(IDataReader reader)
		{
			var value = new QuestTypeConst(); 
			// Each field is read from its own named node and cast back from object.
			value.Main = (ZalreRen.Models.QuestModels.QuestTypeConstInfo)QuestModelFormatter.QuestTypeConstInfoTypeInfo.Read(reader.Node("Main"));
			value.Daily = (ZalreRen.Models.QuestModels.QuestTypeConstInfo)QuestModelFormatter.QuestTypeConstInfoTypeInfo.Read(reader.Node("Daily"));
			value.Sect = (ZalreRen.Models.QuestModels.QuestTypeConstInfo)QuestModelFormatter.QuestTypeConstInfoTypeInfo.Read(reader.Node("Sect"));
			value.SectBiography = (ZalreRen.Models.QuestModels.QuestTypeConstInfo)QuestModelFormatter.QuestTypeConstInfoTypeInfo.Read(reader.Node("SectBiography"));
			value.Bounty = (ZalreRen.Models.QuestModels.QuestTypeConstInfo)QuestModelFormatter.QuestTypeConstInfoTypeInfo.Read(reader.Node("Bounty"));
			value.UnShow = (ZalreRen.Models.QuestModels.QuestTypeConstInfo)QuestModelFormatter.QuestTypeConstInfoTypeInfo.Read(reader.Node("UnShow"));
			return value; 
		}
		/// <summary>
		/// 写入QuestTypeConst
		/// </summary>
		public static void WriteQuestTypeConst(IDataWriter writer, object value)
		{
			var obj = (QuestTypeConst)value; 
			// A null object writes none of the six nodes. A null field is still passed to the
			// type-info writer, which decides how to record it.
			if(obj == null)return;
			QuestModelFormatter.QuestTypeConstInfoTypeInfo.Write(writer.Node("Main"), obj.Main);
			QuestModelFormatter.QuestTypeConstInfoTypeInfo.Write(writer.Node("Daily"), obj.Daily);
			QuestModelFormatter.QuestTypeConstInfoTypeInfo.Write(writer.Node("Sect"), obj.Sect);
			QuestModelFormatter.QuestTypeConstInfoTypeInfo.Write(writer.Node("SectBiography"), obj.SectBiography);
			QuestModelFormatter.QuestTypeConstInfoTypeInfo.Write(writer.Node("Bounty"), obj.Bounty);
			QuestModelFormatter.QuestTypeConstInfoTypeInfo.Write(writer.Node("UnShow"), obj.UnShow);
					
		}
		/// <summary>
		/// 复制QuestTypeConst
		/// </summary>
		public static object CloneQuestTypeConst(object source, object target, bool autoNew)
		{
			if(source == null)
			{
				if(autoNew)
				{
					return new QuestTypeConst();
				}
				else
				{
					return null;
				}
			}
			else
			{
				var obj = (QuestTypeConst)source;
				// A supplied target is updated in place. Its six fields are replaced by the
				// results of nested clones made with a null target, so no list-style clearing is
				// needed.
				var value = target != null ? (QuestTypeConst)target : new QuestTypeConst();
				// autoNew is passed down, so a missing nested field is handled by the same flag as
				// the outer call.
				value.Main = (ZalreRen.Models.QuestModels.QuestTypeConstInfo)QuestModelFormatter.QuestTypeConstInfoTypeInfo.Clone(obj.Main, null, autoNew);
				value.Daily = (ZalreRen.Models.QuestModels.QuestTypeConstInfo)QuestModelFormatter.QuestTypeConstInfoTypeInfo.Clone(obj.Daily, null, autoNew);
				value.Sect = (ZalreRen.Models.QuestModels.QuestTypeConstInfo)QuestModelFormatter.QuestTypeConstInfoTypeInfo.Clone(obj.Sect, null, autoNew);
				value.SectBiography = (ZalreRen.Models.QuestModels.QuestTypeConstInfo)QuestModelFormatter.QuestTypeConstInfoTypeInfo.Clone(obj.SectBiography, null, autoNew);
				value.Bounty = (ZalreRen.Models.QuestModels.QuestTypeConstInfo)QuestModelFormatter.QuestTypeConstInfoTypeInfo.Clone(obj.Bounty, null, autoNew);
				value.UnShow = (ZalreRen.Models.QuestModels.QuestTypeConstInfo)QuestModelFormatter.QuestTypeConstInfoTypeInfo.Clone(obj.UnShow, null, autoNew);
				return value;
			}
		}
		/// <summary>
		/// 对象比较QuestTypeConst
		/// </summary>
		public static bool ObjectEqualsQuestTypeConst(object obj1, object obj2)
		{
			var v1 = (QuestTypeConst)obj1;
			var v2 = (QuestTypeConst)obj2;
			if(v1 == null && v2 == null)return true;
			if(v1 == null || v2 == null)return false;
			// All six fields are compared, UnShow included, and the method stops at the first
			// mismatch.
			if(!QuestModelFormatter.QuestTypeConstInfoTypeInfo.ObjectEquals(v1.Main, v2.Main))return false;
			if(!QuestModelFormatter.QuestTypeConstInfoTypeInfo.ObjectEquals(v1.Daily, v2.Daily))return false;
			if(!QuestModelFormatter.QuestTypeConstInfoTypeInfo.ObjectEquals(v1.Sect, v2.Sect))return false;
			if(!QuestModelFormatter.QuestTypeConstInfoTypeInfo.ObjectEquals(v1.SectBiography, v2.SectBiography))return false;
			if(!QuestModelFormatter.QuestTypeConstInfoTypeInfo.ObjectEquals(v1.Bounty, v2.Bounty))return false;
			if(!QuestModelFormatter.QuestTypeConstInfoTypeInfo.ObjectEquals(v1.UnShow, v2.UnShow))return false;
			return true;
		}
		/// <summary>
		/// 交换值QuestTypeConst
		/// </summary>
		public static void ExchangeQuestTypeConst(object obj, IExchange ex)
		{
			var value = (QuestTypeConst)obj;
			if(value == null)return;
			// Each field is swapped through the exchange under its own name and replaced with the
			// returned object.
			value.Main = (ZalreRen.Models.QuestModels.QuestTypeConstInfo)ex.Exchange("Main",value.Main);
			value.Daily = (ZalreRen.Models.QuestModels.QuestTypeConstInfo)ex.Exchange("Daily",value.Daily);
			value.Sect = (ZalreRen.Models.QuestModels.QuestTypeConstInfo)ex.Exchange("Sect",value.Sect);
			value.SectBiography = (ZalreRen.Models.QuestModels.QuestTypeConstInfo)ex.Exchange("SectBiography",value.SectBiography);
			value.Bounty = (ZalreRen.Models.QuestModels.QuestTypeConstInfo)ex.Exchange("Bounty",value.Bounty);
			value.UnShow = (ZalreRen.Models.QuestModels.QuestTypeConstInfo)ex.Exchange("UnShow",value.UnShow);
		}

	}
}
