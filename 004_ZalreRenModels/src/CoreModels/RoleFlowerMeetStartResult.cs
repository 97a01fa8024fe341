/*
 * Holds the outcome of starting the encounter: two boolean flags plus one nested
 * PlayerCharacterItemEx, with static hooks that read, write, clone, compare and exchange it. The
 * flags are handled directly. The nested item is always delegated to the generic ObjectType
 * helpers, so its own format and equality rules live with that type. The node names IsEnought,
 * IsCan and exItem are repeated as strings across reader, writer and exchange and must stay
 * identical in each.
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
	/// 开始音乐花娘奇遇【电台播放】结果
	/// </summary>
	public class RoleFlowerMeetStartResult
	{
		// Members
		/// <summary>
		/// 物品不够
		/// </summary>
		public bool IsEnought;
		/// <summary>
		/// 天气条件不满足
		/// </summary>
		public bool IsCan;
		/// <summary>
		/// 获得的花娘信息
		/// </summary>
		public ZalreRen.Models.CoreModels.PlayerCharacterItemEx exItem;


		// Reader

		/// <summary>
		/// 读取RoleFlowerMeetStartResult
		/// </summary>
		public static object ReadRoleFlowerMeetStartResult(IDataReader reader)
		{
			RoleFlowerMeetStartResult obj = new RoleFlowerMeetStartResult();

			obj.IsEnought = ObjectType.ReadBoolean(reader.Node("IsEnought"));
			obj.IsCan = ObjectType.ReadBoolean(reader.Node("IsCan"));
			// The as cast turns an object of any other type into null rather than failing.
			obj.exItem = ObjectType.ReadObject(reader.Node("exItem")) as ZalreRen.Models.CoreModels.PlayerCharacterItemEx;

			return obj;
		}

		// Writer

		/// <summary>
		/// 写出RoleFlowerMeetStartResult
		/// </summary>
		public static void WriteRoleFlowerMeetStartResult(IDataWriter writer, object value)
		{
			RoleFlowerMeetStartResult obj = (RoleFlowerMeetStartResult)value;

			// A null result writes neither flag nor the nested item.
			if(obj == null)
				return;

			ObjectType.WriteBoolean(writer.Node("IsEnought"), obj.IsEnought);
			ObjectType.WriteBoolean(writer.Node("IsCan"), obj.IsCan);
			ObjectType.WriteObject(writer.Node("exItem"), obj.exItem, false);
		}

		// Clone

		/// <summary>
		/// Clone RoleFlowerMeetStartResult
		/// </summary>
		public static object CloneRoleFlowerMeetStartResult(object source, object target, bool autoNew)
		{
			if(source == null)
			{
				if(autoNew)
					return new RoleFlowerMeetStartResult();
				else
					return null;
			}

			RoleFlowerMeetStartResult ori = (RoleFlowerMeetStartResult)source;
			// A supplied target is filled in place and returned, so the caller sees its own object
			// changed.
			RoleFlowerMeetStartResult value = target != null ? (RoleFlowerMeetStartResult)target : new RoleFlowerMeetStartResult();

			value.IsEnought = ori.IsEnought;
			value.IsCan = ori.IsCan;
			// The nested item goes to ObjectType.Clone with a null target and the caller's
			// autoNew, and the result is assigned, so any exItem already on a reused target is
			// replaced rather than filled in.
			value.exItem = (ZalreRen.Models.CoreModels.PlayerCharacterItemEx)ObjectType.Clone(ori.exItem, (ZalreRen.Models.CoreModels.PlayerCharacterItemEx)null, autoNew);

			return value;
		}
		
		// ObjectEquals

		/// <summary>
		/// ObjectEquals RoleFlowerMeetStartResult
		/// </summary>
		public static bool ObjectEqualsRoleFlowerMeetStartResult(object obj1, object obj2)
		{
			RoleFlowerMeetStartResult value1 = (RoleFlowerMeetStartResult)obj1;
			RoleFlowerMeetStartResult value2 = (RoleFlowerMeetStartResult)obj2;

			if(value1 == null && value2 == null)
				return true;
			if(value1 == null || value2 == null)
				return false;

			if(value1.IsEnought != value2.IsEnought)
				return false;
			if(value1.IsCan != value2.IsCan)
				return false;
			// The flags are checked first, so a flag mismatch returns false without calling
			// ObjectType.ObjectEquals on the nested items.
			if(!ObjectType.ObjectEquals(value1.exItem, value2.exItem))
				return false;

			return true;

		}

		// Exchange

		/// <summary>
		/// Exchange RoleFlowerMeetStartResult
		/// </summary>
		public static void ExchangeRoleFlowerMeetStartResult(object obj, IExchange ex)
		{
			RoleFlowerMeetStartResult value = (RoleFlowerMeetStartResult)obj;
			if(value == null)
				return;

			value.IsEnought = (bool)ex.Exchange("IsEnought", value.IsEnought);
			value.IsCan = (bool)ex.Exchange("IsCan", value.IsCan);
			// Exchange may hand back a different object, which replaces the nested reference; the
			// cast throws if it is not a PlayerCharacterItemEx.
			value.exItem = (ZalreRen.Models.CoreModels.PlayerCharacterItemEx)ex.Exchange("exItem", value.exItem);

		}
	}
}
