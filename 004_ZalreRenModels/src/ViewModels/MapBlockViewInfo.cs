/*
 * Describes what sits on one map block: five string keys binding a building, an obstacle, a
 * monster, a treasure and an NPC, plus a resource path. Each key has a getter that resolves it
 * through Melvitor.DataStorage to a typed record; ResourcePath has no getter and is kept as text.
 * The static routines read, write, copy, compare and exchange the six strings under node names
 * equal to the field names, in the same order everywhere. Nothing here requires exactly one
 * binding, so any mix of the five keys, including none, is stored and copied unchanged.
 */
using System;
using Melvitor;
using ZalreRen.Models;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.MapModels;
using ZalreRen.Models.MonsterModel;
using ZalreRen.Models.QuestModels;

namespace ZalreRen.Models.ViewModels
{
    /// <summary>
    /// 地图块视图信息
    /// </summary>
	public partial class MapBlockViewInfo
	{
        /// <summary>
        /// 建筑绑定
        /// </summary>
		public String BuildingBind;
        /// <summary>
        /// 障碍绑定
        /// </summary>
		public String ObstacleBind;
        /// <summary>
        /// 怪物绑定
        /// </summary>
		public String MonsterBind;
        /// <summary>
        /// 宝物绑定
        /// </summary>
		public String TreasureBind;
        /// <summary>
        /// NPC绑定
        /// </summary>
		public String NpcBind;
        /// <summary>
        /// 资源路径
        /// </summary>
		public String ResourcePath;

        /// <summary>
        /// The getter passes the key and the expected record type to DataStorage.GetObject. The as
        /// cast turns an object of any other type into null, so a caller should check the result
        /// before use.
        /// </summary>
        public BuildingInfo GetBuildingBindObject()
        {
            return Melvitor.DataStorage.GetObject(BuildingBind, typeof(BuildingInfo)) as BuildingInfo;
        }
        public ObstacleInfo GetObstacleBindObject()
        {
            return Melvitor.DataStorage.GetObject(ObstacleBind, typeof(ObstacleInfo)) as ObstacleInfo;
        }
        public MonsterInfo GetMonsterBindObject()
        {
            return Melvitor.DataStorage.GetObject(MonsterBind, typeof(MonsterInfo)) as MonsterInfo;
        }
        public TreasureInfo GetTreasureBindObject()
        {
            return Melvitor.DataStorage.GetObject(TreasureBind, typeof(TreasureInfo)) as TreasureInfo;
        }
        /// <summary>
        /// The NPC key resolves to a CharacterInfo, and the as cast gives null for an object of any
        /// other type.
        /// </summary>
        public CharacterInfo GetNpcBindObject()
        {
            return Melvitor.DataStorage.GetObject(NpcBind, typeof(CharacterInfo)) as CharacterInfo;
        }


        public static object ReadMapBlockViewInfo(IDataReader reader)
        {
            MapBlockViewInfo instance = new MapBlockViewInfo();
            // Reading always creates a new instance. Keys are read as plain strings and are not
            // resolved here; resolution waits until a getter is called.
            instance.BuildingBind = (String)ObjectType.ReadString(reader.Node("BuildingBind"));
            instance.ObstacleBind = (String)ObjectType.ReadString(reader.Node("ObstacleBind"));
            instance.MonsterBind = (String)ObjectType.ReadString(reader.Node("MonsterBind"));
            instance.TreasureBind = (String)ObjectType.ReadString(reader.Node("TreasureBind"));
            instance.NpcBind = (String)ObjectType.ReadString(reader.Node("NpcBind"));
            instance.ResourcePath = (String)ObjectType.ReadString(reader.Node("ResourcePath"));

            return instance;
        }

        public static void WriteMapBlockViewInfo(IDataWriter writer, object value)
        {
            MapBlockViewInfo instance = (MapBlockViewInfo)value;
            // A null value writes no nodes, so null and an instance with all six strings null
            // produce different output.
            if (instance == null)
                return;

            ObjectType.WriteString(writer.Node("BuildingBind"), instance.BuildingBind);
            ObjectType.WriteString(writer.Node("ObstacleBind"), instance.ObstacleBind);
            ObjectType.WriteString(writer.Node("MonsterBind"), instance.MonsterBind);
            ObjectType.WriteString(writer.Node("TreasureBind"), instance.TreasureBind);
            ObjectType.WriteString(writer.Node("NpcBind"), instance.NpcBind);
            ObjectType.WriteString(writer.Node("ResourcePath"), instance.ResourcePath);
        }

        public static object CloneMapBlockViewInfo(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new MapBlockViewInfo() : null;
            }

            MapBlockViewInfo s = (MapBlockViewInfo)source;
            // A reused target keeps its identity, but all six fields are overwritten, so no
            // binding from its old state survives.
            MapBlockViewInfo t = target != null ? (MapBlockViewInfo)target : new MapBlockViewInfo();

            t.BuildingBind = s.BuildingBind;
            t.ObstacleBind = s.ObstacleBind;
            t.MonsterBind = s.MonsterBind;
            t.TreasureBind = s.TreasureBind;
            t.NpcBind = s.NpcBind;
            t.ResourcePath = s.ResourcePath;

            return t;
        }

        public static bool ObjectEqualsMapBlockViewInfo(object obj1, object obj2)
        {
            MapBlockViewInfo x = (MapBlockViewInfo)obj1;
            MapBlockViewInfo y = (MapBlockViewInfo)obj2;

            if (x == null && y == null)
                return true;

            if (x == null || y == null)
                return false;

            // All six strings must match as text. For example, two blocks differing only in
            // ResourcePath are unequal even when every binding is the same.
            if (x.BuildingBind != y.BuildingBind) return false;
            if (x.ObstacleBind != y.ObstacleBind) return false;
            if (x.MonsterBind != y.MonsterBind) return false;
            if (x.TreasureBind != y.TreasureBind) return false;
            if (x.NpcBind != y.NpcBind) return false;
            if (x.ResourcePath != y.ResourcePath) return false;

            return true;
        }

        public static void ExchangeMapBlockViewInfo(object obj, IExchange ex)
        {
            MapBlockViewInfo instance = (MapBlockViewInfo)obj;
            if (instance == null)
                return;

            // Each key is replaced by what Exchange returns, and the String cast throws if that
            // return is neither null nor a string.
            instance.BuildingBind = (String)ex.Exchange("BuildingBind", instance.BuildingBind);
            instance.ObstacleBind = (String)ex.Exchange("ObstacleBind", instance.ObstacleBind);
            instance.MonsterBind = (String)ex.Exchange("MonsterBind", instance.MonsterBind);
            instance.TreasureBind = (String)ex.Exchange("TreasureBind", instance.TreasureBind);
            instance.NpcBind = (String)ex.Exchange("NpcBind", instance.NpcBind);
            instance.ResourcePath = (String)ex.Exchange("ResourcePath", instance.ResourcePath);

        }


	}
}
