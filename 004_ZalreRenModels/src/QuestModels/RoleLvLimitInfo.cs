/*
 * Pairs a character key with a level to form a level limit. Static routines read, write, clone,
 * compare and exchange those two fields. GetCharacterObject resolves the key to a stored
 * CharacterInfo.
 */
using Melvitor;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.QuestModels;


namespace ZalreRen.Models.QuestModels
{
	/// <summary>
	/// 角色等级限制
	/// </summary>
	public class RoleLvLimitInfo
	{
		/// <summary>
		/// 角色
		/// </summary>
		public string Character;
		/// <summary>
		/// 等级
		/// </summary>
		public int Lv;
	
		/// <summary>
		/// Looks the Character key up in DataStorage; a found object that is not a CharacterInfo
		/// comes back as null through the as cast.
		/// </summary>
		public ZalreRen.Models.CoreModels.CharacterInfo GetCharacterObject()
		{
			return Melvitor.DataStorage.GetObject(Character, typeof(ZalreRen.Models.CoreModels.CharacterInfo)) as ZalreRen.Models.CoreModels.CharacterInfo;
		}

		/// 读取数据
		public static object ReadRoleLvLimitInfo(Melvitor.IDataReader reader)
		{
				var ret = new RoleLvLimitInfo();
			{ret.Character = Melvitor.ObjectType.ReadString(reader.Node("Character"));}
			{ret.Lv = Melvitor.ObjectType.ReadInt32(reader.Node("Lv"));}
			
			return ret;
		}
		
		/// 写入数据
		public static void WriteRoleLvLimitInfo(Melvitor.IDataWriter writer, object value)
		{
				var data = (RoleLvLimitInfo)value;
				// A null value writes neither node.
				if(data == null)
				{
				}
			else
			{
			Melvitor.ObjectType.WriteString(writer.Node("Character"), data.Character);
			Melvitor.ObjectType.WriteInt32(writer.Node("Lv"), data.Lv);
			}
			
		}
		
		/// 克隆
		public static object CloneRoleLvLimitInfo(object source, object target, bool autoNew)
		{
			// With a null source and autoNew false the result is null. With autoNew true it is a
			// new instance whose Character is null and whose Lv is zero.
			if(source == null)
			{
				if(autoNew)
				{
					return new RoleLvLimitInfo();
				}
				else
				{
					return null;
				}
			}
				var sour = (RoleLvLimitInfo)source;
				var tar = target != null ? (RoleLvLimitInfo)target : new RoleLvLimitInfo();
			
			tar.Character = sour.Character;
			tar.Lv = sour.Lv;
			
			return tar;
		}

		/// 比较是否相同
		public static bool ObjectEqualsRoleLvLimitInfo(object obj1, object obj2)
		{
			var o1 = (RoleLvLimitInfo)obj1;
			var o2 = (RoleLvLimitInfo)obj2;
			
			if(o1 == null && o2 == null)
			{
				return true;
			}
			
			if(o1 == null || o2 == null)
			{
				return false;
			}
			
			// Both fields must match. Character compares by string value, so two equal keys from
			// different reads count as equal.
			if(o1.Character != o2.Character) return false;
			if(o1.Lv != o2.Lv) return false;
			
			return true;
		}

		// 修改
		public static void ExchangeRoleLvLimitInfo(object obj, Melvitor.IExchange ex)
		{
			var data = (RoleLvLimitInfo)obj;
			if(data == null)
			{
				return;
			}
			data.Character = (string)ex.Exchange((string)"Character", (object)data.Character);
			data.Lv = (int)ex.Exchange((string)"Lv", (object)data.Lv);
		}
	}
}
