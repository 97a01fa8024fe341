/*
 * Holds one map area's state: a string key naming a MaterialAreaInfo, plus an integer that starts
 * at 0 and cannot go below 0 in the editor. The static methods read, write, clone, compare and
 * exchange both fields under the same node names, "Info" and "LastRefreshCheckAP". Any field added
 * later has to be handled in each of these methods to stay consistent.
 */
using System.Runtime.Serialization;
using Melvitor;
using Melvitor.Rex;
using Melvitor.Synchonizing;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.MapModels;

namespace ZalreRen.Models.MapModels
{
    [DesignObject("地区状态数据",
        Name = "MaterialAreaData",
        TypeDesc = "地区状态数据",
        DefaultValueMethod = "DefaultMaterialAreaData",
        DataSource = ConfigConst.CHARACTER_DATASOURCE,
        StorageRoot = ConfigConst.CONFIGS,
        StorageName = ConfigConst.SIMPLE_MAP_AREA_WMG,
        DataFilter = ConfigConst.MAIN_DATAFILTER,
        DataCategory = ConfigConst.GAME_DISPGROUP,
        TableGroup = DataTableGroups.MapData)]
    public class MaterialAreaData
    {
        [DataMember]
        [DesignMember("地点信息", Description = "地点基础信息")]
        [DesignIndex(1), Config(typeof(string))]
        [DesignAllowDebug]
        [DesignWidth(200), DesignHeight(80), DesignLayoutFlags(DesignLayoutFlags.NoBorder),
        DesignEditor("ObjectReference", typeof(MaterialAreaInfo)),
        EditorSourcing("Obj_Material_Area")]
        [DesignMemberConfig(ConfigConst.OBJECT_SELECT_EX), DesignEditorConfig("MapInfoConfig")]
        public string Info;


        [DataMember]
        [DesignMember("上次行动点刷新", Description = "上次行动点刷新")]
        [DesignIndex(11), Config(typeof(int))]
        [DesignHeight(30)]
        [DesignAllowDebug]
        [DesignMemberConfig(ConfigConst.IGNORE_SERIALIZE_TO_JSON)]
        [DesignEditor("Rex.Number", typeof(int), Min = 0)]
        public int LastRefreshCheckAP = 0;

        public MaterialAreaInfo GetInfoObject()
        {
            // The `as` cast gives null instead of throwing when the stored object is not a
            // MaterialAreaInfo.
            return DataStorage.GetObject(Info, typeof(MaterialAreaInfo)) as MaterialAreaInfo;
        }


        public static object ReadMaterialAreaData(IDataReader reader)
        {
            MaterialAreaData obj = new MaterialAreaData();

            // The node names read here have to match the ones the write and exchange methods use,
            // or stored values will not round-trip.
            obj.Info = ObjectType.ReadString(reader.Node("Info"));
            obj.LastRefreshCheckAP = ObjectType.ReadInt32(reader.Node("LastRefreshCheckAP"));

            return obj;
        }

        public static void WriteMaterialAreaData(IDataWriter writer, object value)
        {
            MaterialAreaData obj = (MaterialAreaData)value;
            // A null value writes no nodes at all.
            if (obj == null)
                return;

            ObjectType.WriteString(writer.Node("Info"), obj.Info);
            ObjectType.WriteInt32(writer.Node("LastRefreshCheckAP"), obj.LastRefreshCheckAP);
        }

        public static object CloneMaterialAreaData(object source, object target, bool autoNew)
        {
            // With a null source, autoNew gives a fresh instance holding default values; otherwise
            // the result is null.
            if (source == null)
            {
                if (autoNew)
                    return new MaterialAreaData();

                return null;
            }

            MaterialAreaData src = (MaterialAreaData)source;

            // A non-null target is reused and overwritten in place, so the caller's object
            // changes; otherwise a new instance is allocated.
            MaterialAreaData obj = target != null ? (MaterialAreaData)target : new MaterialAreaData();

            obj.Info = src.Info;
            obj.LastRefreshCheckAP = src.LastRefreshCheckAP;

            return obj;
        }

        public static bool ObjectEqualsMaterialAreaData(object obj1, object obj2)
        {
            MaterialAreaData v1 = (MaterialAreaData)obj1;
            MaterialAreaData v2 = (MaterialAreaData)obj2;

            // Two nulls count as equal, but exactly one null counts as unequal.
            if (v1 == null && v2 == null)
                return true;

            if (v1 == null || v2 == null)
                return false;

            // C# string != compares contents, so equal keys held in different string instances
            // still match.
            if (v1.Info != v2.Info) return false;
            if (v1.LastRefreshCheckAP != v2.LastRefreshCheckAP) return false;

            return true;
        }

        public static void ExchangeMaterialAreaData(object obj, IExchange ex)
        {
            // A non-null object of another type throws InvalidCastException here, while null just
            // returns.
            MaterialAreaData SelfObj = (MaterialAreaData)obj;
            if (SelfObj == null)
                return;

            SelfObj.Info = (string)ex.Exchange("Info", SelfObj.Info);
            // The value returned by Exchange is stored back, and the int cast throws unless it
            // returns a boxed int.
            SelfObj.LastRefreshCheckAP = (int)ex.Exchange("LastRefreshCheckAP", SelfObj.LastRefreshCheckAP);
        }
    }
}
