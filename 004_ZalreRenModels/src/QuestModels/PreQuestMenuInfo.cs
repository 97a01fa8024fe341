/*
 * Links a menu entry to a role, quest, city and sect by key strings, with an integer Value and a
 * LockTip text. The Get methods resolve those keys through DataStorage. The static routines read,
 * write, copy, compare and exchange all six fields by their field names.
 */
using System;
using Melvitor;
using Melvitor.Collections;
using Melvitor.Helpers;
using Melvitor.Rex;
using ZalreRen.Models.CityModel;
using ZalreRen.Models.SectModels;
using ZalreRen.Models.QuestModels;
using ZalreRen.Models.CoreModels;

namespace ZalreRen.Models.QuestModels
{
	public class PreQuestMenuInfo
	{
		public string Role;
		public string Quest;
		public string City;
		public string Sect;
		public int Value;
		public string LockTip;

		/// <summary>
		/// Each getter looks the key up in DataStorage and uses as, so it returns null when the
		/// stored object is not of the requested type.
		/// </summary>
		public ZalreRen.Models.CoreModels.CharacterInfo GetRoleObject()
		{
			return DataStorage.GetObject(Role, typeof(ZalreRen.Models.CoreModels.CharacterInfo)) as ZalreRen.Models.CoreModels.CharacterInfo;
		}
		public QuestInfo GetQuestObject()
		{
			return DataStorage.GetObject(Quest, typeof(QuestInfo)) as QuestInfo;
		}
		public ZalreRen.Models.CityModel.CityInfo GetCityObject()
		{
			return DataStorage.GetObject(City, typeof(ZalreRen.Models.CityModel.CityInfo)) as ZalreRen.Models.CityModel.CityInfo;
		}
		public ZalreRen.Models.SectModels.SectInfo GetSectObject()
		{
			return DataStorage.GetObject(Sect, typeof(ZalreRen.Models.SectModels.SectInfo)) as ZalreRen.Models.SectModels.SectInfo;
		}

			/// <summary>
			/// Fields are read one node at a time by name, so the node names here must match those
			/// used by the writer below.
			/// </summary>
			public static object ReadPreQuestMenuInfo(IDataReader reader)
			{
			PreQuestMenuInfo ret = new PreQuestMenuInfo();
			 ret.Role = ObjectType.ReadString(reader.Node("Role"));
			 ret.Quest = ObjectType.ReadString(reader.Node("Quest"));
			 ret.City = ObjectType.ReadString(reader.Node("City"));
			 ret.Sect = ObjectType.ReadString(reader.Node("Sect"));
			 ret.Value = ObjectType.ReadInt32(reader.Node("Value"));
			 ret.LockTip = ObjectType.ReadString(reader.Node("LockTip"));
			return ret;
			}

			public static void WritePreQuestMenuInfo(IDataWriter writer, object value)
			{
			PreQuestMenuInfo obj = (PreQuestMenuInfo)value;
			// A null object writes nothing, so none of the six nodes is produced.
			if(obj == null) return;

			 ObjectType.WriteString(writer.Node("Role"), obj.Role);
			 ObjectType.WriteString(writer.Node("Quest"), obj.Quest);
			 ObjectType.WriteString(writer.Node("City"), obj.City);
			 ObjectType.WriteString(writer.Node("Sect"), obj.Sect);
			 ObjectType.WriteInt32(writer.Node("Value"), obj.Value);
			 ObjectType.WriteString(writer.Node("LockTip"), obj.LockTip);
			}
			public static object ClonePreQuestMenuInfo(object source, object target, bool autoNew)
			{
			if (source == null)
			{
			if (autoNew)
			{
			return new PreQuestMenuInfo();
			}
			else
			{
			return null;
			}
			}

			PreQuestMenuInfo src = (PreQuestMenuInfo)source;
			// Every field is a string or an int, so copying them one by one gives a copy that
			// shares nothing that can be changed.
			PreQuestMenuInfo desc = target != null ? (PreQuestMenuInfo)target : new PreQuestMenuInfo();
			
			desc.Role = src.Role;
			desc.Quest = src.Quest;
			desc.City = src.City;
			desc.Sect = src.Sect;
			desc.Value = src.Value;
			desc.LockTip = src.LockTip;
			
			return desc;
			}

			public static bool ObjectEqualsPreQuestMenuInfo(object obj1, object obj2)
			{
			PreQuestMenuInfo src = (PreQuestMenuInfo)obj1;
			PreQuestMenuInfo dest = (PreQuestMenuInfo)obj2;

			if (src == null && dest == null)
			{
			return true;
			}
			else if (src == null || dest == null)
			{
			return false;
			}
			
			
			// The first differing field returns false; strings compare by content, so two
			// separately read copies of one entry are equal.
			if(src.Role != dest.Role) return false;
			if(src.Quest != dest.Quest) return false;
			if(src.City != dest.City) return false;
			if(src.Sect != dest.Sect) return false;
			if(src.Value != dest.Value) return false;
			if(src.LockTip != dest.LockTip) return false;
			
			

			return true;
			}

			public static void ExchangePreQuestMenuInfo(object obj, IExchange ex)
			{
			PreQuestMenuInfo o = (PreQuestMenuInfo)obj;
			if (o == null)
			{
			return;
			}

			o.Role = (System.String)(object)ex.Exchange("Role", o.Role);
			o.Quest = (System.String)(object)ex.Exchange("Quest", o.Quest);
			o.City = (System.String)(object)ex.Exchange("City", o.City);
			o.Sect = (System.String)(object)ex.Exchange("Sect", o.Sect);
			// The cast unboxes the exchanged value and throws unless the exchange returns a boxed
			// Int32.
			o.Value = (System.Int32)(object)ex.Exchange("Value", o.Value);
			o.LockTip = (System.String)(object)ex.Exchange("LockTip", o.LockTip);
			}
	}
}
