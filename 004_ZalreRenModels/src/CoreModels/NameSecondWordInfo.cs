/*
 * Carries one Name string along with the routines that read it from and write it to a node called
 * "Name", copy it, compare it by value and pass it through an IExchange.
 */
using Melvitor;
using Melvitor.Rex;

namespace ZalreRen.Models.CoreModels
{
	public class NameSecondWordInfo
	{
		public string Name;

		public static object ReadNameSecondWordInfo(IDataReader reader)
		{
			NameSecondWordInfo __section = new NameSecondWordInfo();
			__section.Name = ObjectType.ReadString(reader.Node("Name"));
			return __section;
		}
		public static void WriteNameSecondWordInfo(IDataWriter writer, object value)
		{
			NameSecondWordInfo __section = (NameSecondWordInfo)value;
			if (__section == null)return;
			ObjectType.WriteString(writer.Node("Name"), __section.Name);
		}
		/// <summary>
		/// Reuses target when one is given and otherwise creates one. With a null source, the
		/// result is a blank instance if autoNew is set and null if not.
		/// </summary>
		public static object CloneNameSecondWordInfo(object source, object target, bool autoNew)
		{
			if (source == null) return autoNew ? new NameSecondWordInfo() : null;
			NameSecondWordInfo __s = (NameSecondWordInfo)source;
			NameSecondWordInfo __r = (target != null) ? (NameSecondWordInfo)target : new NameSecondWordInfo();
			__r.Name = __s.Name;
			return __r;
		}
		/// <summary>
		/// One null argument makes the result false; two nulls make it true.
		/// </summary>
		public static bool ObjectEqualsNameSecondWordInfo(object obj1, object obj2)
		{
			NameSecondWordInfo __s = (NameSecondWordInfo)obj1;
			NameSecondWordInfo __r = (NameSecondWordInfo)obj2;
			if (__s == null && __r == null) return true;
			if (__s == null || __r == null) return false;
			if (__s.Name != __r.Name) return false;
			return true;
		}
		/// <summary>
		/// A null obj is skipped; otherwise Name takes whatever string ex.Exchange hands back.
		/// </summary>
		public static void ExchangeNameSecondWordInfo(object obj, IExchange ex)
		{
			NameSecondWordInfo __section = (NameSecondWordInfo)obj;
			if (__section == null) return;
			__section.Name = (string)(ex.Exchange("Name", __section.Name));
		}
	}
}
