/*
 * Carries a request that names an NPC by key and lists the inventory items submitted with it,
 * together with static read, write, clone, compare and exchange routines. Each item in the list is
 * handled by the inventory formatter's PlayerInventoryItem type info. GetNpcObject resolves Npc to
 * a CharacterInfo through DataStorage.
 */
using System; 
using System.Collections.Generic; 
using System.Linq; 
using Melvitor; 
using ZalreRen.Models.InventoryModels; 
using ZalreRen.Models.CoreModels; 
namespace ZalreRen.Models.CityModel 
{ 
	public  class StartCanwu
	{ 
		public string Npc; 
		public List<PlayerInventoryItem> SubmissionItems = new List<PlayerInventoryItem>() ;
		public CharacterInfo GetNpcObject()
		{
			return global::Melvitor.DataStorage.GetObject(Npc,typeof(global::ZalreRen.Models.CoreModels.CharacterInfo)) as CharacterInfo;
		}
		public static object ReadStartCanwu(IDataReader reader)
		{
			StartCanwu value=new StartCanwu();
			value.Npc=reader.Node("Npc").ReadString();
			// Entries are appended to the list the constructor created, in the order the reader
			// yields them.
			foreach (var _child_SubmissionItems in reader.Nodes("SubmissionItems"))
			{
				value.SubmissionItems.Add((global::ZalreRen.Models.InventoryModels.PlayerInventoryItem)global::ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Read(_child_SubmissionItems));
			}
			return value;
		}
		public static void WriteStartCanwu(IDataWriter writer,object value)
		{
			var v=(StartCanwu)value;
			if(v!=null)
			{
				writer.Node("Npc").WriteString(v.Npc);
				// The node list is sized by Count before the items are written and is closed with
				// Finish. A null list still produces an empty node list.
				if(v.SubmissionItems!=null)
				{
						var _child_SubmissionItems=writer.Nodes("SubmissionItems",v.SubmissionItems.Count);
						foreach (var item in v.SubmissionItems)
						{
							global::ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Write(_child_SubmissionItems.Item(),item);
					}
					_child_SubmissionItems.Finish();
				}
				else
				{
					writer.Nodes("SubmissionItems",0).Finish();
				}
			}
		}
		public static object CloneStartCanwu(object source,object target,bool autoNew)
		{
			if(source==null)
			{
				if(autoNew)
				{
					return new StartCanwu();
				}
				return null;
			}
			var v= (StartCanwu)source;
			var value=target!=null?(StartCanwu)target:new StartCanwu();
			value.Npc=v.Npc;
			// Target's items are dropped first, and each source item is cloned by the formatter
			// with a null target, so the two objects do not share the list.
			value.SubmissionItems.Clear();
			foreach (var item in v.SubmissionItems)
			{
				value.SubmissionItems.Add((global::ZalreRen.Models.InventoryModels.PlayerInventoryItem)global::ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Clone(item,null,autoNew));
			}
			return value;
		}
		public static bool ObjectEqualsStartCanwu(object obj1,object obj2)
		{
			var v1=(StartCanwu)obj1;
			var v2=(StartCanwu)obj2;
			if(v1==null && v2==null)
			{
				return true;
			}
			if(v1==null || v2==null)
			{
				return false;
			}
			if(v1.Npc!=v2.Npc)return false;
			// The item lists must match in length and in order, and each pair is compared by the
			// formatter.
			if(v1.SubmissionItems.Count!=v2.SubmissionItems.Count)return false;
			for(int i=0;i<v1.SubmissionItems.Count;i++)
			{
				if(!global::ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.ObjectEquals(v1.SubmissionItems[i],v2.SubmissionItems[i]))return false;
			}
			return true;
		}
		public static void ExchangeStartCanwu(object obj,IExchange ex)
		{
			var v=(StartCanwu)obj;
			if(v!=null)
			{
				v.Npc=(string)ex.Exchange("Npc",v.Npc);
				v.SubmissionItems=(List<global::ZalreRen.Models.InventoryModels.PlayerInventoryItem>)ex.Exchange("SubmissionItems",v.SubmissionItems);
			}
		}
	} 
} 
