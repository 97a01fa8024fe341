/*
 * Holds one equip record that links an item key, a character key and two integers. It supplies the
 * static read, write, clone, compare and exchange routines that move the record through a data
 * reader or writer, an IExchange, or another instance. The two Get methods resolve the stored keys
 * through DataStorage each time they are called, so the record itself holds only strings.
 */
using System; 
using Melvitor; 
using ZalreRen.Models.InventoryModels; 
using ZalreRen.Models.CoreModels; 
namespace ZalreRen.Models.BattleModels 
{ 
	public  class ActiveSkillEquip
	{ 
		public string Item; 
		public string Character; 
		public int Pos; 
		public int Type; 
		/// <summary>
		/// Because of the as cast, this returns null instead of throwing when the object found for
		/// Item is not an InventoryItemInfo.
		/// </summary>
		public InventoryItemInfo GetItemObject()
		{
			return global::Melvitor.DataStorage.GetObject(Item,typeof(global::ZalreRen.Models.InventoryModels.InventoryItemInfo)) as InventoryItemInfo;
		}
		public CharacterInfo GetCharacterObject()
		{
			return global::Melvitor.DataStorage.GetObject(Character,typeof(global::ZalreRen.Models.CoreModels.CharacterInfo)) as CharacterInfo;
		}
		public static object ReadActiveSkillEquip(IDataReader reader)
		{
			ActiveSkillEquip value=new ActiveSkillEquip();
			value.Item=reader.Node("Item").ReadString();
			value.Character=reader.Node("Character").ReadString();
			value.Pos=reader.Node("Pos").ReadInt32();
			value.Type=reader.Node("Type").ReadInt32();
			return value;
		}
		public static void WriteActiveSkillEquip(IDataWriter writer,object value)
		{
			var v=(ActiveSkillEquip)value;
			if(v!=null)
			{
				writer.Node("Item").WriteString(v.Item);
				writer.Node("Character").WriteString(v.Character);
				writer.Node("Pos").WriteInt32(v.Pos);
				writer.Node("Type").WriteInt32(v.Type);
			}
		}
		/// <summary>
		/// With a null source, autoNew chooses between a fresh default record and null. Otherwise
		/// the fields are copied into target if one is given, or into a new record, and that object
		/// is returned.
		/// </summary>
		public static object CloneActiveSkillEquip(object source,object target,bool autoNew)
		{
			if(source==null)
			{
				if(autoNew)
				{
					return new ActiveSkillEquip();
				}
				return null;
			}
			var v= (ActiveSkillEquip)source;
			var value=target!=null?(ActiveSkillEquip)target:new ActiveSkillEquip();
			value.Item=v.Item;
			value.Character=v.Character;
			value.Pos=v.Pos;
			value.Type=v.Type;
			return value;
		}
		public static bool ObjectEqualsActiveSkillEquip(object obj1,object obj2)
		{
			var v1=(ActiveSkillEquip)obj1;
			var v2=(ActiveSkillEquip)obj2;
			if(v1==null && v2==null)
			{
				return true;
			}
			if(v1==null || v2==null)
			{
				return false;
			}
			// Strings compare by value here, so two records loaded separately that hold the same
			// four values are equal.
			if(v1.Item!=v2.Item)return false;
			if(v1.Character!=v2.Character)return false;
			if(v1.Pos!=v2.Pos)return false;
			if(v1.Type!=v2.Type)return false;
			return true;
		}
		public static void ExchangeActiveSkillEquip(object obj,IExchange ex)
		{
			var v=(ActiveSkillEquip)obj;
			if(v!=null)
			{
				v.Item=(string)ex.Exchange("Item",v.Item);
				v.Character=(string)ex.Exchange("Character",v.Character);
				v.Pos=(int)ex.Exchange("Pos",v.Pos);
				v.Type=(int)ex.Exchange("Type",v.Type);
			}
		}
	} 
} 
