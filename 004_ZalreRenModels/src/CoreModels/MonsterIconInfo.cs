/*
 * Holds a Title and an Icon string and supplies the framework routines that read, write, clone,
 * compare and exchange them under nodes named after the fields.
 */
using Melvitor;
using Melvitor.Rex;

namespace ZalreRen.Models.CoreModels
{
	public class MonsterIconInfo
	{
		public string Title;
		public string Icon;

		public static object ReadMonsterIconInfo(IDataReader reader)
		{
			MonsterIconInfo __section = new MonsterIconInfo();
			__section.Title = ObjectType.ReadString(reader.Node("Title"));
			__section.Icon = ObjectType.ReadString(reader.Node("Icon"));
			return __section;
		}
		public static void WriteMonsterIconInfo(IDataWriter writer, object value)
		{
			MonsterIconInfo __section = (MonsterIconInfo)value;
			if (__section == null)return;
			ObjectType.WriteString(writer.Node("Title"), __section.Title);
			ObjectType.WriteString(writer.Node("Icon"), __section.Icon);
		}
		/// <summary>
		/// Both strings are copied by reference into target or into a new instance. A null source
		/// yields a new empty instance only when autoNew is true, and null otherwise.
		/// </summary>
		public static object CloneMonsterIconInfo(object source, object target, bool autoNew)
		{
			if (source == null) return autoNew ? new MonsterIconInfo() : null;
			MonsterIconInfo __s = (MonsterIconInfo)source;
			MonsterIconInfo __r = (target != null) ? (MonsterIconInfo)target : new MonsterIconInfo();
			__r.Title = __s.Title;
			__r.Icon = __s.Icon;
			return __r;
		}
		/// <summary>
		/// Two nulls are equal and one null is not; otherwise both strings must match by value.
		/// </summary>
		public static bool ObjectEqualsMonsterIconInfo(object obj1, object obj2)
		{
			MonsterIconInfo __s = (MonsterIconInfo)obj1;
			MonsterIconInfo __r = (MonsterIconInfo)obj2;
			if (__s == null && __r == null) return true;
			if (__s == null || __r == null) return false;
			if (__s.Title != __r.Title) return false;
			if (__s.Icon != __r.Icon) return false;
			return true;
		}
		/// <summary>
		/// A null obj returns before any exchange. Otherwise each string is replaced by what ex
		/// returns for its name.
		/// </summary>
		public static void ExchangeMonsterIconInfo(object obj, IExchange ex)
		{
			MonsterIconInfo __section = (MonsterIconInfo)obj;
			if (__section == null) return;
			__section.Title = (string)(ex.Exchange("Title", __section.Title));
			__section.Icon = (string)(ex.Exchange("Icon", __section.Icon));
		}
	}
}
