/*
 * Names a character and an item by their string keys, with static read, write, clone, compare and
 * exchange hooks that move the pair through the data layer. The two accessors resolve those keys
 * into the CharacterInfo and InventoryItemInfo objects held in DataStorage, so the message itself
 * stores only keys. Every hook handles Character before Item, under node names that must match
 * across reader, writer and exchange.
 */
using System.Data;
using IDataReader = Melvitor.IDataReader; // System.Data has an IDataReader too
using Melvitor;
using Melvitor.Helpers;
using Melvitor.Rex;
using Melvitor.Synchonizing;
using ZalreRen.Models.InventoryModels;

namespace ZalreRen.Models.CoreModels
{
	/// <summary>
	/// 音乐花娘系统&amp;#xD;&amp;#xA;设置喝茶物品和花娘【不是示例数组】
	/// </summary>
	public class RoleFlowerSetDrink
	{
		// Members
		/// <summary>
		/// 花娘模板
		/// </summary>
		public string Character;
		/// <summary>
		/// 物品类型
		/// </summary>
		public string Item;

		// Accessor
		/// <summary>
		/// 获得 花娘模板
		/// </summary>
		public ZalreRen.Models.CoreModels.CharacterInfo GetCharacterObject()
		{
			// Resolved afresh on each call; the as cast yields null when the stored object is not
			// a CharacterInfo.
			return DataStorage.GetObject(Character, typeof(ZalreRen.Models.CoreModels.CharacterInfo)) as ZalreRen.Models.CoreModels.CharacterInfo;
		}
		/// <summary>
		/// 获得 物品类型
		/// </summary>
		public ZalreRen.Models.InventoryModels.InventoryItemInfo GetItemObject()
		{
			// Same lookup for the item key; the as cast yields null when the stored object is not
			// an InventoryItemInfo.
			return DataStorage.GetObject(Item, typeof(ZalreRen.Models.InventoryModels.InventoryItemInfo)) as ZalreRen.Models.InventoryModels.InventoryItemInfo;
		}


		// Reader

		/// <summary>
		/// 读取RoleFlowerSetDrink
		/// </summary>
		public static object ReadRoleFlowerSetDrink(IDataReader reader)
		{
			RoleFlowerSetDrink obj = new RoleFlowerSetDrink();

			obj.Character = ObjectType.ReadString(reader.Node("Character"));
			obj.Item = ObjectType.ReadString(reader.Node("Item"));

			return obj;
		}

		// Writer

		/// <summary>
		/// 写出RoleFlowerSetDrink
		/// </summary>
		public static void WriteRoleFlowerSetDrink(IDataWriter writer, object value)
		{
			RoleFlowerSetDrink obj = (RoleFlowerSetDrink)value;

			// A null value writes neither key.
			if(obj == null)
				return;

			ObjectType.WriteString(writer.Node("Character"), obj.Character);
			ObjectType.WriteString(writer.Node("Item"), obj.Item);
		}

		// Clone

		/// <summary>
		/// Clone RoleFlowerSetDrink
		/// </summary>
		public static object CloneRoleFlowerSetDrink(object source, object target, bool autoNew)
		{
			if(source == null)
			{
				if(autoNew)
					return new RoleFlowerSetDrink();
				else
					return null;
			}

			RoleFlowerSetDrink ori = (RoleFlowerSetDrink)source;
			// A supplied target is overwritten and returned; both keys are strings, so sharing the
			// references is enough for a copy.
			RoleFlowerSetDrink value = target != null ? (RoleFlowerSetDrink)target : new RoleFlowerSetDrink();

			value.Character = ori.Character;
			value.Item = ori.Item;

			return value;
		}
		
		// ObjectEquals

		/// <summary>
		/// ObjectEquals RoleFlowerSetDrink
		/// </summary>
		public static bool ObjectEqualsRoleFlowerSetDrink(object obj1, object obj2)
		{
			RoleFlowerSetDrink value1 = (RoleFlowerSetDrink)obj1;
			RoleFlowerSetDrink value2 = (RoleFlowerSetDrink)obj2;

			if(value1 == null && value2 == null)
				return true;
			if(value1 == null || value2 == null)
				return false;

			// Keys are compared by content, and the first difference returns false; for example,
			// Character a with Item x against a with y passes here and fails on Item.
			if(value1.Character != value2.Character)
				return false;
			if(value1.Item != value2.Item)
				return false;

			return true;

		}

		// Exchange

		/// <summary>
		/// Exchange RoleFlowerSetDrink
		/// </summary>
		public static void ExchangeRoleFlowerSetDrink(object obj, IExchange ex)
		{
			RoleFlowerSetDrink value = (RoleFlowerSetDrink)obj;
			if(value == null)
				return;

			value.Character = (string)ex.Exchange("Character", value.Character);
			// Each key is replaced by what the exchange returns under its node name; a non-string
			// result makes the cast throw.
			value.Item = (string)ex.Exchange("Item", value.Item);

		}
	}
}
