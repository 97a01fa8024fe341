/*
 * Carries a character key and a boolean flag as one message, with the read, write, clone, compare
 * and exchange hooks the data layer calls through plain object arguments. Each hook handles the
 * same two fields under the node names Character and IsDrink. A field renamed or added must
 * therefore be changed in all five hooks together. GetCharacterObject turns the stored key into
 * the matching CharacterInfo on demand.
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
	/// 开始音乐花娘奇遇【电台播放】
	/// </summary>
	public class RoleFlowerMeetStart
	{
		// Members
		/// <summary>
		/// 花娘
		/// </summary>
		public string Character;
		/// <summary>
		/// 具体用户获得的音乐花娘
		/// </summary>
		public bool IsDrink;

		// Accessor
		/// <summary>
		/// 获得 花娘
		/// </summary>
		public ZalreRen.Models.CoreModels.CharacterInfo GetCharacterObject()
		{
			// The key is looked up in DataStorage on every call, and nothing is cached; the as
			// cast gives null instead of throwing when the stored object is not a CharacterInfo.
			return DataStorage.GetObject(Character, typeof(ZalreRen.Models.CoreModels.CharacterInfo)) as ZalreRen.Models.CoreModels.CharacterInfo;
		}


		// Reader

		/// <summary>
		/// 读取RoleFlowerMeetStart
		/// </summary>
		public static object ReadRoleFlowerMeetStart(IDataReader reader)
		{
			// Always starts from a new instance, so fields not present in the reader keep whatever
			// ObjectType returns for a missing node.
			RoleFlowerMeetStart obj = new RoleFlowerMeetStart();

			obj.Character = ObjectType.ReadString(reader.Node("Character"));
			obj.IsDrink = ObjectType.ReadBoolean(reader.Node("IsDrink"));

			return obj;
		}

		// Writer

		/// <summary>
		/// 写出RoleFlowerMeetStart
		/// </summary>
		public static void WriteRoleFlowerMeetStart(IDataWriter writer, object value)
		{
			RoleFlowerMeetStart obj = (RoleFlowerMeetStart)value;

			// A null value writes no nodes at all.
			if(obj == null)
				return;

			ObjectType.WriteString(writer.Node("Character"), obj.Character);
			ObjectType.WriteBoolean(writer.Node("IsDrink"), obj.IsDrink);
		}

		// Clone

		/// <summary>
		/// Clone RoleFlowerMeetStart
		/// </summary>
		public static object CloneRoleFlowerMeetStart(object source, object target, bool autoNew)
		{
			if(source == null)
			{
				if(autoNew)
					return new RoleFlowerMeetStart();
				else
					return null;
			}

			RoleFlowerMeetStart ori = (RoleFlowerMeetStart)source;
			// A supplied target is overwritten in place and returned, so the caller's object
			// changes; otherwise a new instance receives the copy.
			RoleFlowerMeetStart value = target != null ? (RoleFlowerMeetStart)target : new RoleFlowerMeetStart();

			value.Character = ori.Character;
			value.IsDrink = ori.IsDrink;

			return value;
		}
		
		// ObjectEquals

		/// <summary>
		/// ObjectEquals RoleFlowerMeetStart
		/// </summary>
		public static bool ObjectEqualsRoleFlowerMeetStart(object obj1, object obj2)
		{
			RoleFlowerMeetStart value1 = (RoleFlowerMeetStart)obj1;
			RoleFlowerMeetStart value2 = (RoleFlowerMeetStart)obj2;

			if(value1 == null && value2 == null)
				return true;
			if(value1 == null || value2 == null)
				return false;

			// String != compares content, so two distinct string objects holding the same key
			// count as equal.
			if(value1.Character != value2.Character)
				return false;
			if(value1.IsDrink != value2.IsDrink)
				return false;

			return true;

		}

		// Exchange

		/// <summary>
		/// Exchange RoleFlowerMeetStart
		/// </summary>
		public static void ExchangeRoleFlowerMeetStart(object obj, IExchange ex)
		{
			RoleFlowerMeetStart value = (RoleFlowerMeetStart)obj;
			if(value == null)
				return;

			value.Character = (string)ex.Exchange("Character", value.Character);
			// The (bool) cast unboxes, so Exchange must hand back a boxed bool; null or another
			// type throws here.
			value.IsDrink = (bool)ex.Exchange("IsDrink", value.IsDrink);

		}
	}
}
