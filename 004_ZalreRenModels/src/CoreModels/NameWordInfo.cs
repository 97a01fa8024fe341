/*
 * Keeps one Name string and provides node read and write, clone, equality and exchange routines,
 * all keyed on "Name".
 */
using Melvitor;
using Melvitor.Rex;

namespace ZalreRen.Models.CoreModels
{
	public class NameWordInfo
	{
		public string Name;

		/// <summary>
		/// Always returns a new instance, whose only field comes from the reader's "Name" node.
		/// </summary>
		public static object ReadNameWordInfo(IDataReader reader)
		{
			NameWordInfo __section = new NameWordInfo();
			__section.Name = ObjectType.ReadString(reader.Node("Name"));
			return __section;
		}
		public static void WriteNameWordInfo(IDataWriter writer, object value)
		{
			NameWordInfo __section = (NameWordInfo)value;
			if (__section == null)return;
			ObjectType.WriteString(writer.Node("Name"), __section.Name);
		}
		/// <summary>
		/// With a null source, autoNew decides between a blank instance and null; otherwise Name is
		/// copied into target or into a new instance.
		/// </summary>
		public static object CloneNameWordInfo(object source, object target, bool autoNew)
		{
			if (source == null) return autoNew ? new NameWordInfo() : null;
			NameWordInfo __s = (NameWordInfo)source;
			NameWordInfo __r = (target != null) ? (NameWordInfo)target : new NameWordInfo();
			__r.Name = __s.Name;
			return __r;
		}
		/// <summary>
		/// Strings compare by value, so two distinct instances with equal Name text are equal.
		/// </summary>
		public static bool ObjectEqualsNameWordInfo(object obj1, object obj2)
		{
			NameWordInfo __s = (NameWordInfo)obj1;
			NameWordInfo __r = (NameWordInfo)obj2;
			if (__s == null && __r == null) return true;
			if (__s == null || __r == null) return false;
			if (__s.Name != __r.Name) return false;
			return true;
		}
		public static void ExchangeNameWordInfo(object obj, IExchange ex)
		{
			NameWordInfo __section = (NameWordInfo)obj;
			if (__section == null) return;
			__section.Name = (string)(ex.Exchange("Name", __section.Name));
		}
	}
}
