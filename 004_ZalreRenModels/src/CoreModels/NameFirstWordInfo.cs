/*
 * Wraps a single Name string and gives it read, write, clone, equality and exchange routines, all
 * of which use the node name "Name".
 */
using Melvitor;
using Melvitor.Rex;

namespace ZalreRen.Models.CoreModels
{
	public class NameFirstWordInfo
	{
		public string Name;

		public static object ReadNameFirstWordInfo(IDataReader reader)
		{
			NameFirstWordInfo __section = new NameFirstWordInfo();
			__section.Name = ObjectType.ReadString(reader.Node("Name"));
			return __section;
		}
		/// <summary>
		/// A null value returns before writing, so no Name node is produced.
		/// </summary>
		public static void WriteNameFirstWordInfo(IDataWriter writer, object value)
		{
			NameFirstWordInfo __section = (NameFirstWordInfo)value;
			if (__section == null)return;
			ObjectType.WriteString(writer.Node("Name"), __section.Name);
		}
		/// <summary>
		/// A null source returns a new instance with a null Name when autoNew is true, and null
		/// otherwise. A given target is reused and its Name overwritten.
		/// </summary>
		public static object CloneNameFirstWordInfo(object source, object target, bool autoNew)
		{
			if (source == null) return autoNew ? new NameFirstWordInfo() : null;
			NameFirstWordInfo __s = (NameFirstWordInfo)source;
			NameFirstWordInfo __r = (target != null) ? (NameFirstWordInfo)target : new NameFirstWordInfo();
			__r.Name = __s.Name;
			return __r;
		}
		/// <summary>
		/// Equal when both are null, or when both exist and their Name strings match by value.
		/// </summary>
		public static bool ObjectEqualsNameFirstWordInfo(object obj1, object obj2)
		{
			NameFirstWordInfo __s = (NameFirstWordInfo)obj1;
			NameFirstWordInfo __r = (NameFirstWordInfo)obj2;
			if (__s == null && __r == null) return true;
			if (__s == null || __r == null) return false;
			if (__s.Name != __r.Name) return false;
			return true;
		}
		public static void ExchangeNameFirstWordInfo(object obj, IExchange ex)
		{
			NameFirstWordInfo __section = (NameFirstWordInfo)obj;
			if (__section == null) return;
			__section.Name = (string)(ex.Exchange("Name", __section.Name));
		}
	}
}
