// The start: what the map scene (GameMapScene) holds in the game, and the map tile data asset the
// map code loads. Both are made in the Unity editor; here they are built from the game data: every
// map config (by its MapID) gets a map of Width x Height walkable cells centred on the origin, with
// its NPC, monster, object, key point and gathering points laid out on it, one per location of the
// config, in the config's order.
using System.Collections.Generic;
using System.Linq;
using IxmeNo;
using LanneVel;
using MapNormalInfo = IxmeNo.MapNormalInfo;
using MapKeyPosInfo = IxmeNo.MapKeyPosInfo;
using Melvitor;
using UnityEngine;
using UnityEngine.Experimental.Rendering.Universal;
using UnityEngine.Tilemaps;
using ZalreRen.Models.MapModels;
using MapConfigInfo = ZalreRen.Models.MapModels.MapConfigInfo;
using TileMapSerialize = LanneVel.TileMapSerialize;

namespace Start
{
    public static class MapScene
    {
        /// <summary>
        /// Registers the map tile data asset and the prefabs of the map's blocks.
        /// </summary>
        public static void Register()
        {
            UnityEngine.Assets.Register(IxmeNoData.MapDataKey, BuildTileData);
            Prefabs.Register("MapNpc", go =>
            {
                Block<NpcMapBlockInfo, NpcMapBlockContrl>(go);
                // The NPC's name is shown on its canvas (ShowUI/HideUI).
                var npc = go.GetComponent<NpcMapBlockContrl>();
                npc.NameTxt.transform.SetParent(npc.canvas.transform, false);
            });
            Prefabs.Register("MapMonster", go =>
            {
                Block<MonsterMapBlockInfo, MonsterMapBlockContrl>(go);
                // The monster's map states (the controller looks them up on its own object).
                var ai = go.AddComponent<Share.IxmeNo.MonsterAiStateMachine>();
                ai.defaultState = go.AddComponent<MapMonsterDefaultState>();
                foreach (var state in new[] { typeof(MapMonsterStandbyState), typeof(MapMonsterPatrolState), typeof(MapMonsterPursuitState), typeof(MapMonsterRunOutState), typeof(MapMonsterFightCdState), typeof(MapMonsterDeadCdState) })
                    go.AddComponent(state);
                // The ambush area round the monster (its back trigger: the cells next to it), entered by the player's collider.
                var contrl = go.GetComponent<MonsterMapBlockContrl>();
                contrl.AssCollider.gameObject.AddComponent<MonsterBackTrigger>().Contrl = contrl;
                var area = contrl.AssCollider.gameObject.AddComponent<BoxCollider2D>();
                area.isTrigger = true;
                area.size = new Vector2(2, 2);
                // The ambush button is drawn on the monster's own canvas.
                var canvas = new GameObject("canvas").AddComponent<Canvas>();
                canvas.transform.SetParent(go.transform, false);
                contrl.AssBtn.transform.SetParent(canvas.transform, false);
            });
            Prefabs.Register("MapNormal", go =>
            {
                Block<MapNormalInfo, MapNormalContrl>(go);
                var normal = go.GetComponent<MapNormalContrl>();
                normal.MapButton = Prefabs.Load("MapEventButton");
                normal.animator.gameObject.AddComponent<SpriteAnimation>();
            });
            Prefabs.Register("MapEventButton", go => Prefabs.AddStandardChildren(go.AddComponent<UnityEngine.UI.Button>()));
            Prefabs.Register("MapKeyPos", go => Block<MapKeyPosInfo, MapKeyPosContrl>(go));
            Prefabs.Register("MapNext", go => Block<NextMapPointInfo, NextMapPointContrl>(go));
            Prefabs.Register("MapCollect", go =>
            {
                Block<CollectInfo, CollectContrl>(go);
                // The gathering point's bar, bubble and buttons are shown on its canvas.
                var contrl = go.GetComponent<CollectContrl>();
                foreach (var part in new Component[] { contrl.slider, contrl.bubbleModel, contrl.buttonModel })
                    part.transform.SetParent(contrl.canvas.transform, false);
                // The gathering buttons: a layout per number of actions, its second child holding
                // that many buttons.
                foreach (var model in go.GetComponentsInChildren<CollectButtonModel>(true))
                {
                    var layouts = new[] { model.OneActType, model.TwoActType, model.ThreeActType, model.FourActType, model.FiveActType };
                    for (int n = 0; n < layouts.Length; n++)
                    {
                        Child<Transform>(layouts[n], "Bg");
                        var group = Child<Transform>(layouts[n], "Buttons");
                        for (int i = 0; i <= n; i++)
                            Prefabs.Fill(Child<CollectButtonView>(group.gameObject, "Button" + i));
                    }
                }
            });
            // One dropped item (the drop manager makes the drop blocks that hold them itself).
            Prefabs.Register("MapDrop", go => Prefabs.Fill(go.AddComponent<DropContrl>()));
            Prefabs.Register("MapTile", go => go.AddComponent<Tilemap>());
            ConsoleScreen.SceneLines = MapView;
        }

        /// <summary>
        /// What the phone shows of the map, for the console screen: the player's cell and the cells
        /// of the characters, monsters, drops and points the main camera has in view, each with the
        /// screen position of the cell's centre (the camera's WorldToScreenPoint, which a tap there
        /// turns back into the cell with ScreenToWorldPoint), and under a cell its shown buttons.
        /// </summary>
        static IEnumerable<string> MapView()
        {
            var map = Object.FindObjectOfType<MapManager>();
            var cam = Camera.main;
            // A fight's scene covers the map.
            if (map == null || !map.isActiveAndEnabled || map.IsInit || map.Player == null || map.bgTilemap == null || cam == null || Object.FindObjectOfType<FightScene>() != null)
                yield break;
            yield return $"== map {map.Config?.Name}: cells in view, `tap x y` walks to one";
            var blocks = new List<(string kind, BaseMapContrl block, string name)> { ("player", map.Player.GetComponent<PlayerContrl>(), "") };
            blocks.AddRange(map.npcPosManager.MapBlocks.Select(b => ("character", (BaseMapContrl)b, b.NameTxt?.text)));
            blocks.AddRange(map.monsterPosManager.MapBlocks.Select(b => ("monster", (BaseMapContrl)b, (b.BlockInfo?.ExInfo as MapBlockMonsterExInfo)?.GetFightObject()?.Name)));
            blocks.AddRange(map.dropPointManager.MapBlocks.Select(b => ("drop", (BaseMapContrl)b, "")));
            blocks.AddRange(map.collectPointManager.MapBlocks.Select(b => ("gathering point", (BaseMapContrl)b, "")));
            blocks.AddRange(map.mapNormalManager.MapBlocks.Select(b => ("point", (BaseMapContrl)b, string.Join("/", (b.BlockInfo?.ExInfo as MapBlockNormalExInfo)?.Event.Select(e => e.Name) ?? new string[0]))));
            blocks.AddRange(map.mapKeyPosManager.MapBlocks.Select(b => ("key point", (BaseMapContrl)b, b.BlockInfo?.Key)));
            blocks.AddRange(map.nextMapPointManager.MapBlocks.Select(b => ("way out", (BaseMapContrl)b, (b.BlockInfo?.ExInfo as MapBlockNextMapPointExInfo)?.PointName)));
            foreach (var (kind, block, name) in blocks)
            {
                if (block == null || !block.gameObject.activeInHierarchy)
                    continue;
                var cell = block.mapPos;
                var at = cam.WorldToScreenPoint(map.bgTilemap.GetCellCenterWorld(cell));
                if (at.x < 0 || at.y < 0 || at.x > Screen.width || at.y > Screen.height)
                    continue;
                yield return string.Format(System.Globalization.CultureInfo.InvariantCulture, "   {0}{1}  cell ({2},{3})  tap {4:0} {5:0}",
                    kind, string.IsNullOrEmpty(name) ? "" : " " + name, cell.x, cell.y, at.x, at.y);
                // The point's buttons beside its canvas (a point's event buttons in btnGp), with the path `click` takes.
                foreach (var b in block.GetComponentsInChildren<UnityEngine.UI.Button>().Where(b => b.isActiveAndEnabled && b.GetComponentInParent<Canvas>() == null))
                    yield return $"      [button] \"{string.Join(" / ", b.GetComponentsInChildren<UnityEngine.UI.Text>().Select(t => t.text))}\"  {ConsoleScreen.PathOf(b.gameObject)}";
            }
        }

        static void Block<TInfo, TContrl>(GameObject go) where TInfo : Component where TContrl : Component
        {
            go.AddComponent<TInfo>();
            Prefabs.Fill(go.AddComponent<TContrl>());
        }

        /// <summary>
        /// The map object of the scene: the map manager with its point managers, the map behaviour
        /// and its layers, the tile reader, the fog, the player and the map's network requests.
        /// </summary>
        public static GameObject Build()
        {
            var map = new GameObject("Map");
            map.SetActive(false);
            var manager = map.AddComponent<MapManager>();
            // The scene's map (the first of the game data) until the map load sets the player's:
            // the fog reads its config when a function-open notice comes before that.
            manager.mapKey = DataStorage.GetDataId(DataStorage.GetObjects<MapConfigInfo>().OrderBy(c => c.MapID).First());
            var behaviour = map.AddComponent<MapBehaviour>();
            var reader = map.AddComponent<TilemapReader>();
            var center = map.AddComponent<XYtileCenter>();
            map.AddComponent<MapBaseInfoConfig>();
            var fog = map.AddComponent<FogBehaviour>();
            map.AddComponent<MapNetSendManager>();

            center.NpcObj = Prefabs.Load("MapNpc");
            center.MonsterObj = Prefabs.Load("MapMonster");
            center.NormalObj = Prefabs.Load("MapNormal");
            center.KeyObj = Prefabs.Load("MapKeyPos");
            center.NextObj = Prefabs.Load("MapNext");
            center.CollectObj = Prefabs.Load("MapCollect");
            center.BaseTliemap = Prefabs.Load("MapTile");

            manager.collectPointManager = Child<CollectPointManager>(map, "CollectPoints");
            manager.dropPointManager = Child<DropPointManager>(map, "DropPoints");
            manager.dropPointManager.DropObj = Prefabs.Load("MapDrop");
            manager.npcPosManager = Child<NpcPosManager>(map, "NpcPoints");
            manager.npcPosManager.RandomNpcPosGroup = Child<Transform>(map, "RandomNpcs");
            manager.monsterPosManager = Child<MonsterPosPointManager>(map, "MonsterPoints");
            manager.nextMapPointManager = Child<NextMapPointManager>(map, "NextMapPoints");
            manager.mapKeyPosManager = Child<MapKeyPosManager>(map, "KeyPoints");
            manager.mapNormalManager = Child<MapNormalManager>(map, "NormalPoints");
            manager.adventureEventPointManager = Child<AdventureEventPointManager>(map, "AdventurePoints");
            manager.adventureEventPointManager.AdventureEventPointObj = Prefabs.Load("AdventureEventPoint");
            manager.demonizationPosManager = Child<DemonizationPosManager>(map, "DemonizationPoints");
            manager.demonizationPosManager.CollectObj = center.CollectObj;
            manager.demonizationPosManager.MonsterObj = center.MonsterObj;
            manager.bgTilemap = Child<Tilemap>(map, "Bg");
            manager.GlobalLight = Child<Light2D>(map, "GlobalLight");
            manager.sizePoints = new Transform[0];

            var player = new GameObject("Player") { tag = "Player" };
            player.transform.SetParent(map.transform);
            // The player's body for the map's triggers (a monster's back trigger).
            player.AddComponent<BoxCollider2D>().size = new Vector2(0.5f, 0.5f);
            player.AddComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
            var playerContrl = player.AddComponent<PlayerContrl>();
            playerContrl.characterSpine = Child<PlayerCharacterSpine>(player, "Spine");
            Prefabs.Fill(playerContrl.characterSpine);
            Prefabs.Fill(playerContrl);
            // The player's animator of each way of travel.
            playerContrl.trafficContrlList = Enumerable.Range(0, 6).Select(i => new AnimatorOverrideController { name = "Traffic" + i }).ToArray();
            manager.Player = player;
            fog.player = player.GetComponent<PlayerContrl>();

            reader.SpriteTilemaps = new[] { Child<Tilemap>(map, "Sprites") };
            reader.BgImg = Child<UnityEngine.UI.Image>(Child<Transform>(map, "Bgs").gameObject, "BgImg");
            Prefabs.Fill(reader);
            Prefabs.Fill(behaviour);
            behaviour.SpecAreaTilmaps = new Tilemap[0];
            behaviour.CityAreaTilmaps = new Tilemap[0];
            Prefabs.Fill(fog);
            // The main camera looks at the map from a virtual camera that follows the camera
            // target, which rides on the player (a dialog moves it to another target and back).
            var camera = new GameObject("Main Camera") { tag = "MainCamera" };
            camera.AddComponent<Camera>().orthographic = true;
            camera.AddComponent<Cinemachine.CinemachineBrain>();
            var vcam = new GameObject("CM vcam").AddComponent<Cinemachine.CinemachineVirtualCamera>();
            vcam.m_Lens.OrthographicSize = 5;
            var target = new GameObject("CameraTarget").AddComponent<CameraTargetContrl>();
            target.transform.SetParent(player.transform, false);
            target.CameraMachine = vcam;
            vcam.Follow = target.transform;
            map.SetActive(true);
            return map;
        }

        static T Child<T>(GameObject parent, string name) where T : Component
        {
            var go = new GameObject(name);
            go.transform.SetParent(parent.transform);
            return go.GetComponent<T>() ?? go.AddComponent<T>();
        }

        /// <summary>
        /// The tile data of every map of the game data.
        /// </summary>
        static Object BuildTileData()
        {
            var asset = ScriptableObject.CreateInstance<TileMapSerialize>();
            asset.name = IxmeNoData.MapDataKey;
            var tile = ScriptableObject.CreateInstance<LanneVelTile>();
            foreach (var config in DataStorage.GetObjects<MapConfigInfo>().OrderBy(c => c.MapID))
            {
                while (asset.Data.Count < config.MapID)
                    asset.Data.Add(new TileMapDataList());
                asset.Data.Add(Layout(config, tile));
            }
            return asset;
        }

        static TileMapDataList Layout(MapConfigInfo config, Tile tile)
        {
            int w = config.Width > 0 ? config.Width : 40, h = config.Height > 0 ? config.Height : 30;
            var area = new BoundsInt(-w / 2, -h / 2, 0, w, h, 1);
            var walk = new List<TileInfo>();
            foreach (var p in area.allPositionsWithin)
                walk.Add(new TileInfo { tile = tile, ipos = p, pos = p });
            var data = new TileMapDataList
            {
                mapName = config.Name,
                mapArea = area,
                walkMapDataList = new List<TileMapData> { new TileMapData { TilemapName = "Walk", tileInfoList = walk } },
            };
            // Blocks stand on rows spread over the map, a few cells apart.
            int row = area.yMax - 3;
            List<ObjTileInfo> Row(int count, System.Func<int, string> id)
            {
                var list = Enumerable.Range(0, count).Select(i => new ObjTileInfo
                {
                    objName = "Block" + i,
                    id = id(i),
                    ipos = new Vector3Int(area.xMin + 2 + 3 * i, row, 0),
                    dir = Vector3.one,
                }).ToList();
                row -= 3;
                return list;
            }
            data.npcDataList = Row(config.MapNpcLocation?.Count ?? 0, i => "");
            data.monsterDataList = Row(config.MapMonterLocation?.Count ?? 0, i => "");
            data.normalDataList = Row(config.MapNormalLocation?.Count ?? 0, i => "");
            data.keyDataList = Row(config.MapKeyLocations?.Count ?? 0, i => config.MapKeyLocations[i].Key);
            data.nextMapDataList = Row(config.MapNextMapPointLocations?.Count ?? 0, i => "");
            // A city's area is painted on the cells around the key points that its places of the
            // big map (WorldMapConfig) move to on this map; a cell of no area is the town's.
            var id = DataStorage.GetDataId(config);
            data.cityAreaMapDataList = (config.CityArea ?? new List<ZalreRen.Models.MapModels.CityAreaInfo>()).Select(a => new TileMapData
            {
                TilemapName = a.City,
                tileInfoList = DataStorage.GetObjects<ZalreRen.Models.CityModel.BigMapInfo>()
                    .Where(b => b.City == a.City && b.MoveTo?.TargetMap == id)
                    .SelectMany(b => data.keyDataList.Where(k => k.id == b.MoveTo.TargetPos?.Key))
                    .SelectMany(k => new BoundsInt(k.ipos.x - 1, k.ipos.y - 1, 0, 3, 3, 1).allPositionsWithin)
                    .Select(p => new TileInfo { tile = tile, ipos = p, pos = p }).ToList(),
            }).ToList();
            var materials = config.MaterialLocations ?? new List<ZalreRen.Models.MapModels.MapMaterialLocation>();
            data.collectAreaDataList = materials.Select((m, k) => new CollectAreaInfo
            {
                objName = "Collect" + k,
                areaKeys = m.MaterialArea.ToList(),
                collectPointList = Row(m.PointCount, i => "").Select(o => new TileInfo { ipos = o.ipos, pos = o.ipos, dir = Vector3.one }).ToList(),
            }).ToList();
            return data;
        }
    }
}
