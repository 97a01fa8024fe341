/*
 * Holds a character key, a destiny key and a level, with static routines to read, write, clone,
 * compare and exchange those three values. The two key strings are turned into CharacterInfo and
 * BattleModels.SkillInfo objects only when asked, through DataStorage.GetObject. Only the keys are
 * stored, written or copied.
 */
using System;
using Melvitor;

namespace ZalreRen.Models.CoreModels
{
	public class SelectRoleDestiny
    {
		public String Character;
		public String Destiny;
		public Int32 Lv;

		/// <summary>
		/// Looks up the Character key as a CharacterInfo. The as cast yields null if the lookup
		/// returns null or an object of another type.
		/// </summary>
		public CharacterInfo GetCharacterObject()
		{ 
			return DataStorage.GetObject(Character, typeof(CharacterInfo)) as CharacterInfo;
		}
		/// <summary>
		/// Does the same lookup for the Destiny key, typed as the battle model SkillInfo.
		/// </summary>
		public ZalreRen.Models.BattleModels.SkillInfo GetDestinyObject()
		{ 
			return DataStorage.GetObject(Destiny, typeof(ZalreRen.Models.BattleModels.SkillInfo)) as ZalreRen.Models.BattleModels.SkillInfo;
		}

		public static object ReadSelectRoleDestiny(IDataReader reader) 
		{ 
			var result = new SelectRoleDestiny();
			result.Character = (String)(ObjectType.ReadString(reader.Node("Character")));
			result.Destiny = (String)(ObjectType.ReadString(reader.Node("Destiny")));
			result.Lv = (Int32)(ObjectType.ReadInt32(reader.Node("Lv")));

			return result; 
		}
		public static void WriteSelectRoleDestiny(IDataWriter writer, object value) 
		{ 
			var data = (SelectRoleDestiny)value;
			if (data == null)
				return;

			ObjectType.WriteString(writer.Node("Character"), data.Character);
			ObjectType.WriteString(writer.Node("Destiny"), data.Destiny);
			ObjectType.WriteInt32(writer.Node("Lv"), data.Lv);
		}

		/// <summary>
		/// With a null source, autoNew decides between a fresh default instance and null. Otherwise
		/// a given target is overwritten in place and returned, and if there is none a new one is
		/// made.
		/// </summary>
		public static object CloneSelectRoleDestiny(object source, object target, bool autoNew)
		{ 
			if (source == null)
			{
				if (autoNew)
				{
					return new SelectRoleDestiny();
				}
				else
				{
					return null;
				}
			}

			var sourceObj = (SelectRoleDestiny)source;
			var targetObj = target != null ? (SelectRoleDestiny)target : new SelectRoleDestiny();
			targetObj.Character = sourceObj.Character;
			targetObj.Destiny = sourceObj.Destiny;
			targetObj.Lv = sourceObj.Lv;
			return targetObj;
		}
		public static bool ObjectEqualsSelectRoleDestiny(object obj1, object obj2)
		{ 
			var data1 = (SelectRoleDestiny)obj1;
			var data2 = (SelectRoleDestiny)obj2;

			if(data1 == null && data2 == null)
				return true;
			else if(data1 == null || data2 == null)
				return false;

			// String fields use C# value equality, so two different strings with the same
			// characters compare equal, and two nulls match.
			if (data1.Character != data2.Character)
				return false;
			if (data1.Destiny != data2.Destiny)
				return false;
			if (data1.Lv != data2.Lv)
				return false;
			return true;
		}
		public static void ExchangeSelectRoleDestiny(object obj, IExchange ex)
		{ 
			var data = (SelectRoleDestiny)obj;
			if (data == null)
				return;

			data.Character = (String)ex.Exchange("Character", data.Character);
			data.Destiny = (String)ex.Exchange("Destiny", data.Destiny);
			data.Lv = (Int32)ex.Exchange("Lv", data.Lv);
		}
	}
}
