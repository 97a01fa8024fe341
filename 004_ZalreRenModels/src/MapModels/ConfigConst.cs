namespace ZalreRen.Models.MapModels
{
    /// <summary>
    /// Names the map designer attributes refer to: data sources, storage places, filters and
    /// member configurations. They are constants so that attributes can use them.
    /// </summary>
    public static class ConfigConst
    {
        public const string CONFIGS = "Configs";
        public const string MAP_DATASOURCE = "MapDataSource";
        public const string CHARACTER_DATASOURCE = "CharacterDataSource";
        public const string MAP_DATAFILTER = "MapDataFilter";
        public const string MAIN_DATAFILTER = "MainDataFilter";
        public const string MAP_CATEGORY = "MapCategory";
        public const string GAME_DISPGROUP = "GameDispGroup";
        public const string NPC_NAME_PATTERN = "{Name}";

        public const string OBJECT_LIST_EX = "ObjectListEx";
        public const string OBJECT_SELECT_EX = "ObjectSelectEx";
        public const string IGNORE_SERIALIZE_TO_JSON = "IgnoreSerializeToJson";

        public const string SIMPLE_MAP_AREA_WMG = "SimpleMapArea.wmg";
        public const string SIMPLE_MAP_NPC_WMG = "SimpleMapNpc.wmg";
        public const string SIMPLE_MAP_OBSTACLE_WMG = "SimpleMapObstacle.wmg";
        public const string SIMPLE_MAP_POSEVENT_WMG = "SimpleMapPosEvent.wmg";
        public const string SIMPLE_MAP_RANDOM_NPC_WMG = "SimpleMapRandomNpc.wmg";
        public const string SIMPLE_MAP_RANDOM_NPC_LOCATION_WMG = "SimpleMapRandomNpcLocation.wmg";
        public const string SIMPLE_MAP_RANDOM_NPC_POOL_WMG = "SimpleMapRandomNpcPool.wmg";
        public const string SIMPLE_MAP_TREASURE_WMG = "SimpleMapTreasure.wmg";
    }

    /// <summary>Icon names of the designer's object types.</summary>
    public static class DesignerTypes
    {
        public const string NpcInfo = "NpcInfo";
    }

    /// <summary>Table groups of the designer's data objects.</summary>
    public static class DataTableGroups
    {
        public const string MapGroup = "MapGroup";
        public const string MapData = "MapData";
    }
}
