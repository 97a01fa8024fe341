/*
 * Pairs an integer position with a monster key string and resolves that key to a MonsterInfo
 * through DataStorage. It also supplies the read, write, clone, equality and exchange hooks that
 * ZoneModelFormatter registers for this type.
 */
namespace ZalreRen.Models.ZoneModel
{
    public class ZoneMonsterInfo
    {
        public int pos;
	
        public string monster;
	
        /// <summary>
        /// Looks up the stored object for the monster key on every call. The as cast gives null
        /// instead of throwing when the stored object is not a MonsterInfo.
        /// </summary>
        public ZalreRen.Models.MonsterModel.MonsterInfo GetmonsterObject()
        {
            return Melvitor.DataStorage.GetObject(this.monster, typeof(ZalreRen.Models.MonsterModel.MonsterInfo)) as ZalreRen.Models.MonsterModel.MonsterInfo;
        }

    public static object ReadZoneMonsterInfo(Melvitor.IDataReader reader)
		{
			ZoneMonsterInfo result = new ZoneMonsterInfo();
			result.pos = Melvitor.ObjectType.ReadInt32(reader.Node("pos"));
			result.monster = Melvitor.ObjectType.ReadString(reader.Node("monster"));
			return result;
		}
		public static void WriteZoneMonsterInfo(Melvitor.IDataWriter writer, object value)
		{
			ZoneMonsterInfo obj = (ZoneMonsterInfo)value;
			if (obj == null) return;
Melvitor.ObjectType.WriteInt32(writer.Node("pos"), obj.pos);
Melvitor.ObjectType.WriteString(writer.Node("monster"), obj.monster);
		}
		public static object CloneZoneMonsterInfo(object source, object target, bool autoNew)
		{
			if (source == null) return autoNew ? new ZoneMonsterInfo() : (object)null;
			ZoneMonsterInfo s = (ZoneMonsterInfo)source;
			ZoneMonsterInfo result = (target != null) ? (ZoneMonsterInfo)target : new ZoneMonsterInfo();
			result.pos = s.pos;
			// Copying the reference is enough here, because C# strings cannot be changed in place.
			result.monster = s.monster;
			return result;
		}
		public static bool ObjectEqualsZoneMonsterInfo(object obj1, object obj2)
		{
			ZoneMonsterInfo s1 = (ZoneMonsterInfo)obj1;
			ZoneMonsterInfo s2 = (ZoneMonsterInfo)obj2;
			if (s1 == null && s2 == null) return true;
			if (s1 == null || s2 == null) return false;
			if (s1.pos != s2.pos) return false;
			// String != compares contents ordinally, so two distinct string objects with the same
			// characters count as equal.
			if (s1.monster != s2.monster) return false;
			return true;
		}
		public static void ExchangeZoneMonsterInfo(object obj, Melvitor.IExchange ex)
		{
			ZoneMonsterInfo s = (ZoneMonsterInfo)obj;
			if (s == null) return;
			s.pos = (int)ex.Exchange("pos", s.pos);
			s.monster = (string)ex.Exchange("monster", s.monster);
		}
    }
}
