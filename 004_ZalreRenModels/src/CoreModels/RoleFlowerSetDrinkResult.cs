/*
 * Wraps a single PlayerCharacterItemEx as the reply to the drink setup request, with static hooks
 * to read, write, clone, compare and exchange it. Every hook forwards the nested item, under the
 * node name exItem, to the generic ObjectType helpers or to the exchange. The reply adds no rules
 * of its own beyond its null checks.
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
	/// 音乐花娘系统&amp;#xD;&amp;#xA;设置喝茶物品和花娘【不是示例数组】返回值
	/// </summary>
	public class RoleFlowerSetDrinkResult
	{
		// Members
		/// <summary>
		/// 如果需要喝多个东西，会出现多个返回值
		/// </summary>
		public ZalreRen.Models.CoreModels.PlayerCharacterItemEx exItem;


		// Reader

		/// <summary>
		/// 读取RoleFlowerSetDrinkResult
		/// </summary>
		public static object ReadRoleFlowerSetDrinkResult(IDataReader reader)
		{
			RoleFlowerSetDrinkResult obj = new RoleFlowerSetDrinkResult();

			// Anything read that is not a PlayerCharacterItemEx becomes null through the as cast.
			obj.exItem = ObjectType.ReadObject(reader.Node("exItem")) as ZalreRen.Models.CoreModels.PlayerCharacterItemEx;

			return obj;
		}

		// Writer

		/// <summary>
		/// 写出RoleFlowerSetDrinkResult
		/// </summary>
		public static void WriteRoleFlowerSetDrinkResult(IDataWriter writer, object value)
		{
			RoleFlowerSetDrinkResult obj = (RoleFlowerSetDrinkResult)value;

			// A null reply writes no exItem node.
			if(obj == null)
				return;

			ObjectType.WriteObject(writer.Node("exItem"), obj.exItem, false);
		}

		// Clone

		/// <summary>
		/// Clone RoleFlowerSetDrinkResult
		/// </summary>
		public static object CloneRoleFlowerSetDrinkResult(object source, object target, bool autoNew)
		{
			if(source == null)
			{
				if(autoNew)
					return new RoleFlowerSetDrinkResult();
				else
					return null;
			}

			RoleFlowerSetDrinkResult ori = (RoleFlowerSetDrinkResult)source;
			// A supplied target is reused and returned, so the caller's object is modified.
			RoleFlowerSetDrinkResult value = target != null ? (RoleFlowerSetDrinkResult)target : new RoleFlowerSetDrinkResult();

			// The result of ObjectType.Clone is assigned, so any exItem already on a reused target
			// is replaced; autoNew is forwarded unchanged.
			value.exItem = (ZalreRen.Models.CoreModels.PlayerCharacterItemEx)ObjectType.Clone(ori.exItem, (ZalreRen.Models.CoreModels.PlayerCharacterItemEx)null, autoNew);

			return value;
		}
		
		// ObjectEquals

		/// <summary>
		/// ObjectEquals RoleFlowerSetDrinkResult
		/// </summary>
		public static bool ObjectEqualsRoleFlowerSetDrinkResult(object obj1, object obj2)
		{
			RoleFlowerSetDrinkResult value1 = (RoleFlowerSetDrinkResult)obj1;
			RoleFlowerSetDrinkResult value2 = (RoleFlowerSetDrinkResult)obj2;

			if(value1 == null && value2 == null)
				return true;
			if(value1 == null || value2 == null)
				return false;

			// Two replies are equal exactly when ObjectType.ObjectEquals says their nested items
			// are.
			if(!ObjectType.ObjectEquals(value1.exItem, value2.exItem))
				return false;

			return true;

		}

		// Exchange

		/// <summary>
		/// Exchange RoleFlowerSetDrinkResult
		/// </summary>
		public static void ExchangeRoleFlowerSetDrinkResult(object obj, IExchange ex)
		{
			RoleFlowerSetDrinkResult value = (RoleFlowerSetDrinkResult)obj;
			if(value == null)
				return;

			// Exchange can swap in a different item reference; the cast throws if it returns
			// another type.
			value.exItem = (ZalreRen.Models.CoreModels.PlayerCharacterItemEx)ex.Exchange("exItem", value.exItem);

		}
	}
}
