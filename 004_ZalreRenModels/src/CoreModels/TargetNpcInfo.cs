/*
 * Holds two string keys, Npc and TargetMap, plus a MapKeyLocation, and resolves the keys to
 * CharacterInfo and MapConfigInfo objects through DataStorage.GetObject. The static hooks read,
 * write, clone, compare and exchange these three fields by name for a formatter, handing Pos to
 * MapModelFormatter.MapKeyLocationTypeInfo.
 */
using Melvitor;
using ZalreRen.Models.MapModels;

namespace ZalreRen.Models.CoreModels
{
    public class TargetNpcInfo
    {
		public string Npc;
		public string TargetMap;
		public MapKeyLocation Pos;
        public CharacterInfo GetNpcObject()
        {
            // The lookup runs on every call with no caching, and the as-cast yields null if the
            // stored object is not a CharacterInfo; GetTargetMapObject does the same for
            // MapConfigInfo.
            return DataStorage.GetObject(this.Npc, typeof(CharacterInfo)) as CharacterInfo;
        }
        public MapConfigInfo GetTargetMapObject()
        {
            return DataStorage.GetObject(this.TargetMap, typeof(MapConfigInfo)) as MapConfigInfo;
        }
		public static object ReadTargetNpcInfo(IDataReader reader)
		{
			TargetNpcInfo obj = new TargetNpcInfo();
			obj.Npc = ObjectType.ReadString(reader.Node("Npc"));
			obj.TargetMap = ObjectType.ReadString(reader.Node("TargetMap"));
			obj.Pos = (MapKeyLocation)MapModelFormatter.MapKeyLocationTypeInfo.Read(reader.Node("Pos"));
			return obj;
		}
		public static void WriteTargetNpcInfo(IDataWriter writer, object value)
		{
			var obj = (TargetNpcInfo)value;
			if (obj == null)
			{
				return;
			}
			ObjectType.WriteString(writer.Node("Npc"), obj.Npc);
			ObjectType.WriteString(writer.Node("TargetMap"), obj.TargetMap);
			MapModelFormatter.MapKeyLocationTypeInfo.Write(writer.Node("Pos"), obj.Pos);
		}
		public static object CloneTargetNpcInfo(object source, object target, bool autoNew)
		{
			if (source==null)
			{
				if (autoNew)
				{
					return new TargetNpcInfo();
				}
				return null;
			}
			var s = (TargetNpcInfo)source;
			var t = target != null ? (TargetNpcInfo)target : new TargetNpcInfo();
			t.Npc = (string)s.Npc;
			t.TargetMap = (string)s.TargetMap;
			// Pos goes through MapKeyLocationTypeInfo.Clone with a null target, while the two
			// strings are copied as references.
			t.Pos = (MapKeyLocation)MapModelFormatter.MapKeyLocationTypeInfo.Clone(s.Pos, null, autoNew);
			return t;
		}
		public static bool ObjectEqualsTargetNpcInfo(object obj1, object obj2)
		{
			var s = (TargetNpcInfo)obj1;
			var d = (TargetNpcInfo)obj2;
			
            if (s == null && d == null)
            {
                return true;
            }
            if (s == null || d == null)
            {
                return false;
            }
			// String != compares contents, so equal keys held by different instances still match.
			if(s.Npc!=d.Npc) return false;
			if(s.TargetMap!=d.TargetMap) return false;
			if(!MapModelFormatter.MapKeyLocationTypeInfo.ObjectEquals(s.Pos, d.Pos)) return false;
			return true;
		}
		public static void ExchangeTargetNpcInfo(object obj, IExchange ex)
		{
			var s = (TargetNpcInfo)obj;
			if(s==null) return;
			s.Npc = (string)ex.Exchange("Npc", s.Npc);
			s.TargetMap = (string)ex.Exchange("TargetMap", s.TargetMap);
			s.Pos = (MapKeyLocation)ex.Exchange("Pos", s.Pos);
		}
	}
}
