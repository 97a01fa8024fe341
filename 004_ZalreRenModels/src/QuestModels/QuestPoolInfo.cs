/*
 * Groups a list of weighted quest cells with a list of CommonCountInfo values, and supplies the
 * static read, write, clone, compare and exchange routines for both. Cells go through
 * QuestModelFormatter.QuestPoolCellTypeInfo, while Count goes through
 * CoreModels.CoreModelFormatter.CommonCountInfoTypeInfo, so the two lists rely on formatters from
 * different model groups. Every routine handles Cells first and Count second.
 */
using System.Collections.Generic;
using Melvitor;
using Melvitor.Helpers;
using Melvitor.Synchonizing;

namespace ZalreRen.Models.QuestModels
{
	public class QuestPoolInfo
	{
		public System.Collections.Generic.List<ZalreRen.Models.QuestModels.QuestPoolCell> Cells = new System.Collections.Generic.List<ZalreRen.Models.QuestModels.QuestPoolCell>();
		public System.Collections.Generic.List<ZalreRen.Models.CoreModels.CommonCountInfo> Count = new System.Collections.Generic.List<ZalreRen.Models.CoreModels.CommonCountInfo>();
		#region GetObject

		#endregion
		/// <summary>
		/// 读取QuestPoolInfo
		/// </summary>
		public static object ReadQuestPoolInfo(IDataReader reader)
		{
			var value = new QuestPoolInfo(); 
			// Both loops append to the lists made by the field initializers, preserving node order
			// within each list.
			foreach(var item in reader.Nodes("Cells"))
			{
				
				value.Cells.Add((ZalreRen.Models.QuestModels.QuestPoolCell)QuestModelFormatter.QuestPoolCellTypeInfo.Read(item));
					
		}
			foreach(var item in reader.Nodes("Count"))
			{
				
				value.Count.Add((ZalreRen.Models.CoreModels.CommonCountInfo)ZalreRen.Models.CoreModels.CoreModelFormatter.CommonCountInfoTypeInfo.Read(item));
					
		}
			return value; 
		}
		/// <summary>
		/// 写入QuestPoolInfo
		/// </summary>
		public static void WriteQuestPoolInfo(IDataWriter writer, object value)
		{
			var obj = (QuestPoolInfo)value; 
			if(obj == null)return;
			// Each null list is written as an empty node under its own name, so both "Cells" and
			// "Count" nodes always appear for a non-null object.
			if(obj.Cells != null)
			{
				var item = writer.Nodes("Cells", obj.Cells.Count);
				foreach(var value1 in obj.Cells)
				{
					QuestModelFormatter.QuestPoolCellTypeInfo.Write(item.Item(), value1);
				}
				item.Finish();
			}
			else
			{
				writer.Nodes("Cells", 0).Finish();
			}
					
			// This item is a new local scoped to this block, separate from the Cells writer above.
			if(obj.Count != null)
			{
				var item = writer.Nodes("Count", obj.Count.Count);
				foreach(var value1 in obj.Count)
				{
					ZalreRen.Models.CoreModels.CoreModelFormatter.CommonCountInfoTypeInfo.Write(item.Item(), value1);
				}
				item.Finish();
			}
			else
			{
				writer.Nodes("Count", 0).Finish();
			}
					
		}
		/// <summary>
		/// 复制QuestPoolInfo
		/// </summary>
		public static object CloneQuestPoolInfo(object source, object target, bool autoNew)
		{
			if(source == null)
			{
				if(autoNew)
				{
					return new QuestPoolInfo();
				}
				else
				{
					return null;
				}
			}
			else
			{
				var obj = (QuestPoolInfo)source;
				// A supplied target has both lists cleared before refilling, so nothing from its
				// earlier contents survives.
				var value = target != null ? (QuestPoolInfo)target : new QuestPoolInfo();
				value.Cells.Clear();
				foreach(var item in obj.Cells)
				{
					value.Cells.Add((ZalreRen.Models.QuestModels.QuestPoolCell)QuestModelFormatter.QuestPoolCellTypeInfo.Clone(item, null, autoNew));
				}
				value.Count.Clear();
				foreach(var item in obj.Count)
				{
					value.Count.Add((ZalreRen.Models.CoreModels.CommonCountInfo)ZalreRen.Models.CoreModels.CoreModelFormatter.CommonCountInfoTypeInfo.Clone(item, null, autoNew));
				}
				return value;
			}
		}
		/// <summary>
		/// 对象比较QuestPoolInfo
		/// </summary>
		public static bool ObjectEqualsQuestPoolInfo(object obj1, object obj2)
		{
			var v1 = (QuestPoolInfo)obj1;
			var v2 = (QuestPoolInfo)obj2;
			if(v1 == null && v2 == null)return true;
			if(v1 == null || v2 == null)return false;
			// Cells are checked in full before Count. For example, 3 cells against 2 returns false
			// without looking at Count at all.
			if(v1.Cells.Count != v2.Cells.Count)return false;
			for(int i=0;i<v1.Cells.Count;i++)
			{
				if(!QuestModelFormatter.QuestPoolCellTypeInfo.ObjectEquals(v1.Cells[i],v2.Cells[i]))return false;
			}
			if(v1.Count.Count != v2.Count.Count)return false;
			for(int i=0;i<v1.Count.Count;i++)
			{
				if(!ZalreRen.Models.CoreModels.CoreModelFormatter.CommonCountInfoTypeInfo.ObjectEquals(v1.Count[i],v2.Count[i]))return false;
			}
			return true;
		}
		/// <summary>
		/// 交换值QuestPoolInfo
		/// </summary>
		public static void ExchangeQuestPoolInfo(object obj, IExchange ex)
		{
			var value = (QuestPoolInfo)obj;
			if(value == null)return;
			// Both list fields may be replaced by the objects the exchange returns.
			value.Cells = (System.Collections.Generic.List<ZalreRen.Models.QuestModels.QuestPoolCell>)ex.Exchange("Cells",value.Cells);
			value.Count = (System.Collections.Generic.List<ZalreRen.Models.CoreModels.CommonCountInfo>)ex.Exchange("Count",value.Count);
		}

	}
}
