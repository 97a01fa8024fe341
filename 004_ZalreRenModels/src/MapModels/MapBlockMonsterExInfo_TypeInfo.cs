/*
 * Converts MapBlockMonsterExInfo to and from the Melvitor node format, and copies, compares and
 * exchanges it, all through static routines that take plain object arguments. Read builds a new
 * instance from five named nodes, and Write emits the same five names, so a field added to the
 * class needs a matching node in both. Clone, equality and Exchange walk the same five fields, and
 * each routine first casts its argument with "as".
 */
namespace ZalreRen.Models.MapModels
{
    using ZalreRen.Models.ZoneModel;
    using ZalreRen.Models.ViewModels;
    using System;
    using Melvitor;

	public partial class MapBlockMonsterExInfo : ZalreRen.Models.MapModels.MapBlockExInfo
	{
		public static object ReadMapBlockMonsterExInfo(IDataReader reader)
		{
			MapBlockMonsterExInfo value = new MapBlockMonsterExInfo();
			value.MapMonster = ObjectType.ReadString(reader.Node("MapMonster"));
			value.Fight = ObjectType.ReadString(reader.Node("Fight"));
			value.Light = ObjectType.ReadString(reader.Node("Light"));
			value.DeadApTime = ObjectType.ReadInt32(reader.Node("DeadApTime"));
			value.DeadRealTime = ObjectType.ReadDateTime(reader.Node("DeadRealTime"));
			return value;
		}

		public static void WriteMapBlockMonsterExInfo(IDataWriter writer, object value)
		{
			MapBlockMonsterExInfo var = value as MapBlockMonsterExInfo;
			// A null or differently typed value is skipped, so the writer gets no nodes for it.
			if(var == null)
				return;
			ObjectType.WriteString(writer.Node("MapMonster"), var.MapMonster);
			ObjectType.WriteString(writer.Node("Fight"), var.Fight);
			ObjectType.WriteString(writer.Node("Light"), var.Light);
			ObjectType.WriteInt32(writer.Node("DeadApTime"), var.DeadApTime);
			ObjectType.WriteDateTime(writer.Node("DeadRealTime"), var.DeadRealTime);
		}

		public static object CloneMapBlockMonsterExInfo(object source, object target, bool autoNew)
		{
			if(source == null)
			{
				// A null source gives a fresh empty instance when autoNew is true and null
				// otherwise; target is not used on this path.
				return autoNew ? new MapBlockMonsterExInfo() : null;
			}
			MapBlockMonsterExInfo sourceValue = source as MapBlockMonsterExInfo;
			// A target of another type is ignored, and a new instance is filled instead.
			MapBlockMonsterExInfo value = target as MapBlockMonsterExInfo ?? new MapBlockMonsterExInfo();
			value.MapMonster = sourceValue.MapMonster;
			value.Fight = sourceValue.Fight;
			value.Light = sourceValue.Light;
			value.DeadApTime = sourceValue.DeadApTime;
			value.DeadRealTime = sourceValue.DeadRealTime;
			return value;
		}

		public static bool ObjectEqualsMapBlockMonsterExInfo(object obj1, object obj2)
		{
			MapBlockMonsterExInfo a = obj1 as MapBlockMonsterExInfo;
			MapBlockMonsterExInfo b = obj2 as MapBlockMonsterExInfo;
			// Two null arguments count as equal, and so do two arguments of other types, because
			// "as" turns both into null.
			if (a == null && b == null)
				return true;
			if (a == null || b == null)
				return false;
			if(a.MapMonster != b.MapMonster)return false;
			if(a.Fight != b.Fight)return false;
			if(a.Light != b.Light)return false;
			if(a.DeadApTime != b.DeadApTime)return false;
			// DateTime comparison uses the tick count only, so equal times with a different Kind
			// still match.
			if(a.DeadRealTime != b.DeadRealTime)return false;
			return true;
		}

		public static void ExchangeMapBlockMonsterExInfo(object obj, IExchange ex)
		{
			MapBlockMonsterExInfo value = obj as MapBlockMonsterExInfo;
			if(value == null)
				return;
			value.MapMonster = (string)ex.Exchange("MapMonster", value.MapMonster);
			value.Fight = (string)ex.Exchange("Fight", value.Fight);
			value.Light = (string)ex.Exchange("Light", value.Light);
			value.DeadApTime = (int)ex.Exchange("DeadApTime", value.DeadApTime);
			// The returned object is unboxed, so Exchange has to give back a DateTime here.
			value.DeadRealTime = (System.DateTime)ex.Exchange("DeadRealTime", value.DeadRealTime);
		}
	}
}
