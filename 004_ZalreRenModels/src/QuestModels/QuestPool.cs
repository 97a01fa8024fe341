/*
 * Wraps a list of QuestPoolInfo entries and provides the static read, write, clone, compare and
 * exchange routines for it, handing every entry to QuestModelFormatter.QuestPoolInfoTypeInfo.
 */
using System.Collections.Generic;
using Melvitor;
using Melvitor.Helpers;
using Melvitor.Synchonizing;

namespace ZalreRen.Models.QuestModels
{
	public class QuestPool
	{
		public System.Collections.Generic.List<ZalreRen.Models.QuestModels.QuestPoolInfo> Info = new System.Collections.Generic.List<ZalreRen.Models.QuestModels.QuestPoolInfo>();
		#region GetObject

		#endregion
		/// <summary>
		/// 读取QuestPool
		/// </summary>
		public static object ReadQuestPool(IDataReader reader)
		{
			var value = new QuestPool(); 
			foreach(var item in reader.Nodes("Info"))
			{
				
				value.Info.Add((ZalreRen.Models.QuestModels.QuestPoolInfo)QuestModelFormatter.QuestPoolInfoTypeInfo.Read(item));
					
		}
			return value; 
		}
		/// <summary>
		/// 写入QuestPool
		/// </summary>
		public static void WriteQuestPool(IDataWriter writer, object value)
		{
			var obj = (QuestPool)value; 
			// A null pool writes nothing at all, not even an empty "Info" node.
			if(obj == null)return;
			if(obj.Info != null)
			{
				var item = writer.Nodes("Info", obj.Info.Count);
				foreach(var value1 in obj.Info)
				{
					QuestModelFormatter.QuestPoolInfoTypeInfo.Write(item.Item(), value1);
				}
				item.Finish();
			}
			else
			{
				// A null Info list still produces an "Info" node with zero items.
				writer.Nodes("Info", 0).Finish();
			}
					
		}
		/// <summary>
		/// 复制QuestPool
		/// </summary>
		public static object CloneQuestPool(object source, object target, bool autoNew)
		{
			// With no source, autoNew chooses between returning a fresh empty pool and returning
			// null.
			if(source == null)
			{
				if(autoNew)
				{
					return new QuestPool();
				}
				else
				{
					return null;
				}
			}
			else
			{
				var obj = (QuestPool)source;
				var value = target != null ? (QuestPool)target : new QuestPool();
				value.Info.Clear();
				foreach(var item in obj.Info)
				{
					// Each entry is cloned with a null target, which leaves it to the type-info
					// clone to supply the new object.
					value.Info.Add((ZalreRen.Models.QuestModels.QuestPoolInfo)QuestModelFormatter.QuestPoolInfoTypeInfo.Clone(item, null, autoNew));
				}
				return value;
			}
		}
		/// <summary>
		/// 对象比较QuestPool
		/// </summary>
		public static bool ObjectEqualsQuestPool(object obj1, object obj2)
		{
			var v1 = (QuestPool)obj1;
			var v2 = (QuestPool)obj2;
			if(v1 == null && v2 == null)return true;
			if(v1 == null || v2 == null)return false;
			// A count mismatch returns false at once; equal counts are then compared entry by
			// entry in index order.
			if(v1.Info.Count != v2.Info.Count)return false;
			for(int i=0;i<v1.Info.Count;i++)
			{
				if(!QuestModelFormatter.QuestPoolInfoTypeInfo.ObjectEquals(v1.Info[i],v2.Info[i]))return false;
			}
			return true;
		}
		/// <summary>
		/// 交换值QuestPool
		/// </summary>
		public static void ExchangeQuestPool(object obj, IExchange ex)
		{
			var value = (QuestPool)obj;
			if(value == null)return;
			// The exchange may hand back a different list, which replaces Info.
			value.Info = (System.Collections.Generic.List<ZalreRen.Models.QuestModels.QuestPoolInfo>)ex.Exchange("Info",value.Info);
		}

	}
}
