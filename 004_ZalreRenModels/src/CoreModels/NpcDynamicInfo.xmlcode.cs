/*
 * Pairs a Day number with a string key for a CharacterDynamicAttr, with static routines that read,
 * write, clone, compare and exchange both fields by name.
 */
using Melvitor;
using Melvitor.Rex;
using ZalreRen.Models;
using ZalreRen.Models.CoreModels;


namespace ZalreRen.Models.CoreModels
{
	public class NpcDynamicInfo
	{
		public int Day;
		/// <summary>
		/// Attr is a lookup key. GetAttrObject resolves it through DataStorage and returns null
		/// when the stored object is not a CharacterDynamicAttr.
		/// </summary>
		public string Attr;

		#region Objects


		public CharacterDynamicAttr GetAttrObject()
		{
			return DataStorage.GetObject(Attr, typeof(CharacterDynamicAttr)) as CharacterDynamicAttr;
		}


		#endregion

		#region IO

		public static object ReadNpcDynamicInfo(IDataReader reader)
		{
			var value = new NpcDynamicInfo();

			value.Day = ObjectType.ReadInt32(reader.Node("Day"));
			value.Attr = ObjectType.ReadString(reader.Node("Attr"));

			return value;
		}

		public static void WriteNpcDynamicInfo(IDataWriter writer, object value)
		{
			var obj = (NpcDynamicInfo)value;
			if (obj == null) return;
			ObjectType.WriteInt32(writer.Node("Day"), obj.Day);
			ObjectType.WriteString(writer.Node("Attr"), obj.Attr);
		}

		/// <summary>
		/// Both fields are value copies, and a given target is overwritten in place. A null source
		/// gives a new empty instance when autoNew is set, and null otherwise.
		/// </summary>
		public static object CloneNpcDynamicInfo(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				if(autoNew)
					return new NpcDynamicInfo();
				else
					return null;
			}
			var src = (NpcDynamicInfo)source;
			var value = target != null ? (NpcDynamicInfo)target : new NpcDynamicInfo();

			value.Day = src.Day;
			value.Attr = src.Attr;

			return value;
		}

		/// <summary>
		/// Equal when both are null, or when both are non-null with the same Day and the same Attr
		/// string by value.
		/// </summary>
		public static bool ObjectEqualsNpcDynamicInfo(object obj1, object obj2)
		{
			var value1 = (NpcDynamicInfo)obj1;
			var value2 = (NpcDynamicInfo)obj2;
			if(value1 == null && value2 == null)
				return true;
			if(value1 == null || value2 == null)
				return false;

			if(value1.Day != value2.Day) return false;
			if(value1.Attr != value2.Attr) return false;

			return true;
		}

		public static void ExchangeNpcDynamicInfo(object obj, IExchange ex)
		{
			var value = (NpcDynamicInfo)obj;
			if (value == null) return;

			value.Day = (int)ex.Exchange("Day", value.Day);
			value.Attr = (string)ex.Exchange("Attr", value.Attr);
		}

		#endregion

		public NpcDynamicInfo()
		{
		}
	}
}
