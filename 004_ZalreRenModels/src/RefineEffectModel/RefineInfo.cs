/*
 * Holds one refine entry made of an id, a name, a display value, a description and extra info, and
 * supplies the five static handlers that RefineValueModelFormatter registers for this type: read,
 * write, clone, equality and exchange. Value goes through the RefineViewItem type info and ExInfo
 * goes through ObjectType, so each nested object is handled by its own registered handlers. Read
 * and Write use the same node names, so both must change together when a field is added or
 * renamed.
 */
using Melvitor;
using ZalreRen.Models.RefineEffectModel;
using static ZalreRen.Models.RefineEffectModel.RefineValueModelFormatter;

namespace ZalreRen.Models.RefineEffectModel
{
	public class RefineInfo
	{
		public string Id;
		public string Name;
		public RefineViewItem Value;
		public string Desc;
		public RefineExInfo ExInfo;

		#region static
		/// <summary>
		/// Builds a new instance and fills each field from its named node; each cast throws if a
		/// node yields an object of another type.
		/// </summary>
		public static object ReadRefineInfo(Melvitor.IDataReader reader)
		{
			RefineInfo obj = new RefineInfo();
			obj.Id = reader.Node("Id").ReadString();   //ReadString
			obj.Name = reader.Node("Name").ReadString();   //ReadString
			obj.Value = (RefineViewItem)RefineValueModelFormatter.RefineViewItemTypeInfo.Read(reader.Node("Value"));   //ReadObject
			obj.Desc = reader.Node("Desc").ReadString();   //ReadString
			obj.ExInfo = (RefineExInfo)reader.Node("ExInfo").ReadObject(null);   //ReadObject
			return obj;
		}

		/// <summary>
		/// A null value returns before any node is written.
		/// </summary>
		public static void WriteRefineInfo(Melvitor.IDataWriter writer, object value)
		{
			RefineInfo obj = (RefineInfo)value;
			if(obj == null)
				return;
			writer.Node("Id").WriteString(obj.Id);   //WriteString
			writer.Node("Name").WriteString(obj.Name);   //WriteString
			RefineValueModelFormatter.RefineViewItemTypeInfo.Write(writer.Node("Value"), obj.Value);   //WriteObject
			writer.Node("Desc").WriteString(obj.Desc);   //WriteString
			writer.Node("ExInfo").WriteObject(obj.ExInfo, false);   //WriteObject
		}

		/// <summary>
		/// With a null source, autoNew chooses between a fresh empty instance and null. Otherwise a
		/// supplied target is overwritten in place and returned. Strings are shared, while Value
		/// and ExInfo are cloned through their type handlers with a null target rather than
		/// assigned.
		/// </summary>
		public static object CloneRefineInfo(object source, object target, bool autoNew)
		{
			if(source == null)
			{
				if(autoNew)
					return new RefineInfo();
				return null;
			}

			RefineInfo src = (RefineInfo)source;
			RefineInfo dest = target != null ? (RefineInfo)target : new RefineInfo();
			dest.Id = src.Id;
			dest.Name = src.Name;
			dest.Value = (RefineViewItem)RefineValueModelFormatter.RefineViewItemTypeInfo.Clone(src.Value, null, autoNew);
			dest.Desc = src.Desc;
			dest.ExInfo = Melvitor.ObjectType.Clone<RefineExInfo>(src.ExInfo, null, autoNew);
			return dest;
		}

		/// <summary>
		/// Two nulls compare equal and a single null does not; strings compare by value with ==,
		/// and the nested fields defer to their registered equality handlers.
		/// </summary>
		public static bool ObjectEqualsRefineInfo(object obj1, object obj2)
		{
			RefineInfo v1 = (RefineInfo)obj1;
			RefineInfo v2 = (RefineInfo)obj2;
			if(v1 == null && v2 == null)
				return true;
			if(v1 == null || v2 == null)
				return false;
			if(v1.Id != v2.Id) return false;
			if(v1.Name != v2.Name) return false;
			if(!RefineValueModelFormatter.RefineViewItemTypeInfo.ObjectEquals(v1.Value, v2.Value)) return false;
			if(v1.Desc != v2.Desc) return false;
			if(!Melvitor.ObjectType.ObjectEquals(v1.ExInfo, v2.ExInfo)) return false;
			return true;
		}

		/// <summary>
		/// For each field, the current value is passed in under its name and the returned value is
		/// written back, so the result must cast to the field's type.
		/// </summary>
		public static void ExchangeRefineInfo(object obj, Melvitor.IExchange ex)
		{
			RefineInfo v = (RefineInfo)obj;
			if(v == null)
				return;
			v.Id = (string)ex.Exchange("Id", v.Id);
			v.Name = (string)ex.Exchange("Name", v.Name);
			v.Value = (RefineViewItem)ex.Exchange("Value", v.Value);
			v.Desc = (string)ex.Exchange("Desc", v.Desc);
			v.ExInfo = (RefineExInfo)ex.Exchange("ExInfo", v.ExInfo);
		}


		#endregion
	}
}
