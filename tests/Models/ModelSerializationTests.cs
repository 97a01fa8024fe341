/*
 * Checks the game models' serialization and config lookup. A battle message is written through its
 * formatter's type info, turned into JSON and read back, and must equal the original. Clone is
 * checked to copy deeply. DataStorage must return config objects by key and type, both from inline
 * JSON and from the game's data file. A static constructor loads the models and runs their
 * initializers before any test reads type info.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Melvitor;
using Xunit;
using ZalreRen.Models.AttributeModel;
using ZalreRen.Models.BattleModels;
using ZalreRen.Models.CityModel;
using ZalreRen.Models.CoreModels;

namespace Tests.Models
{
    /// <summary>
    /// The models' own Read/Write/Clone/ObjectEquals methods, reached through their family's
    /// formatter (BattleModelFormatter) and through DataStorage.
    /// </summary>
    public class ModelSerializationTests
    {
        static ModelSerializationTests()
        {
            // Loads the models assembly, then lets every IInitialize (the formatters) register
            // its family, as the game does at start.
            ModelsLoaded.Touch();
        }

        /// <summary>
        /// Builds one unit entry with nested UnitProps, a skills list, attribute values, an enum
        /// and a bool, so the round trip covers each kind. ViewValue is hp / 10 in integer
        /// division, which gives 30 for 300.
        /// </summary>
        static UnitActExInfo Unit(string name, int hp, SkillDamageType type, bool crit)
        {
            var unit = new UnitProps { Name = name, RoleId = name + "_role", Atk = "Skill_" + name, BattlePos = 2, ActPoint = 3 };
            unit.Skills.Add("Skill_A");
            unit.Skills.Add("Skill_B");
            return new UnitActExInfo
            {
                Unit = unit,
                Attr = new AllAttrValue { Hp = hp, Atk = 40, Speed = 7 },
                Type = type,
                IsCrit = crit,
                ViewValue = hp / 10,
                ActionId = "act_" + name,
            };
        }

        /// <summary>
        /// An attack message with one attacker and two targets, so list order and nested data can
        /// be checked after the round trip.
        /// </summary>
        static UnitActInfo Message()
        {
            var msg = new UnitActInfo
            {
                AtkUnit = Unit("hero", 300, SkillDamageType.None, true),
                Type = UnitActType.Atk,
            };
            msg.TargetUnit.Add(Unit("wolf", 120, SkillDamageType.None, false));
            msg.TargetUnit.Add(Unit("bandit", 90, SkillDamageType.None, true));
            return msg;
        }

        [Fact]
        public void MessageRoundTripsThroughItsFamilyFormatterAndJson()
        {
            var info = BattleModelFormatter.UnitActInfoTypeInfo;
            Assert.NotNull(info);
            var msg = Message();

            var node = new DataNode();
            info.Write(node.AsWriter(), msg);
            // Through the text form as well, as it goes over the wire.
            var json = node.ToJson();
            // Reads from a new node parsed from the JSON text, not from the node that was written.
            var back = (UnitActInfo)info.Read(DataNode.FromJson(json).AsReader());

            Assert.True(info.ObjectEquals(msg, back));
            Assert.Equal(UnitActType.Atk, back.Type);
            Assert.Equal(2, back.TargetUnit.Count);
            Assert.Equal("bandit", back.TargetUnit[1].Unit.Name);
            Assert.Equal(new List<string> { "Skill_A", "Skill_B" }, back.AtkUnit.Unit.Skills);
            Assert.Equal(300, back.AtkUnit.Attr.Hp);
            Assert.True(back.AtkUnit.IsCrit);

            // A changed nested value is seen by ObjectEquals.
            back.TargetUnit[0].Attr.Hp = 1;
            Assert.False(info.ObjectEquals(msg, back));
        }

        [Fact]
        public void CloneCopiesDeeply()
        {
            var info = BattleModelFormatter.UnitActInfoTypeInfo;
            var msg = Message();

            // autoNew false: nested fields that are null stay null (true would fill them with new
            // objects).
            var copy = (UnitActInfo)info.Clone(msg, null, false);

            // Distinct objects at every checked level, yet equal by ObjectEquals.
            Assert.NotSame(msg, copy);
            Assert.NotSame(msg.AtkUnit, copy.AtkUnit);
            Assert.NotSame(msg.TargetUnit, copy.TargetUnit);
            Assert.True(info.ObjectEquals(msg, copy));

            copy.TargetUnit[1].Unit.Skills.Add("Skill_C");
            copy.Type = UnitActType.None;
            // Changes to the copy, including its nested skills list, leave the source unchanged.
            Assert.Equal(2, msg.TargetUnit[1].Unit.Skills.Count);
            Assert.Equal(UnitActType.Atk, msg.Type);
            Assert.False(info.ObjectEquals(msg, copy));

            // A null source gives a new object only when asked to.
            Assert.IsType<UnitActInfo>(info.Clone(null, null, true));
            Assert.Null(info.Clone(null, null, false));
        }

        [Fact]
        public void DataStorageServesConfigObjectsByKeyAndByType()
        {
            // Top-level keys are type names, and under each type, object ids map to field values.
            DataStorage.Load(@"{
  ""ZalreRen.Models.CityModel.CityInfo"": {
    ""Test_City_Qingshi"": { ""Name"": ""青石城"", ""MaxLv"": 5, ""FlowerCharacters"": [ ""Npc_A"", ""Npc_B"" ] },
    ""Test_City_Baima"": { ""Name"": ""白马镇"", ""MaxLv"": 3 }
  }
}");

            var city = DataStorage.GetObject("Test_City_Qingshi", typeof(CityInfo)) as CityInfo;
            Assert.NotNull(city);
            Assert.Equal("青石城", city.Name);
            Assert.Equal(5, city.MaxLv);
            Assert.Equal(new List<string> { "Npc_A", "Npc_B" }, city.FlowerCharacters);
            // The generic lookup returns the same instance, and GetDataId gives back the key it
            // was stored under.
            Assert.Same(city, DataStorage.GetObject<CityInfo>("Test_City_Qingshi"));
            Assert.Equal("Test_City_Qingshi", DataStorage.GetDataId(city));
            Assert.Contains(DataStorage.GetObjects<CityInfo>(), c => c.Name == "白马镇");

            // A key that nothing stored, and a stored key asked for under another type.
            Assert.Null(DataStorage.GetObject("Test_City_Nowhere", typeof(CityInfo)));
            Assert.Null(DataStorage.GetObject<CityInfo>("Test_City_Nowhere"));
            // A stored key asked for under another type gives null, so a lookup needs key and type
            // together.
            Assert.Null(DataStorage.GetObject("Test_City_Qingshi", typeof(CityLvInfo)));
        }

        [Fact]
        public void DataStorageServesTheGameDataFile()
        {
            // The game's own data file (Data/data.json at the root), as the client and the server
            // stand-in load it.
            var dir = new DirectoryInfo(System.AppContext.BaseDirectory);
            // Walks up from the test's output folder until a folder holding Data/data.json turns
            // up; dir ends null if none has it.
            while (dir != null && !File.Exists(Path.Combine(dir.FullName, "Data", "data.json")))
                dir = dir.Parent;
            Assert.NotNull(dir);
            DataStorage.Load(File.ReadAllText(Path.Combine(dir.FullName, "Data", "data.json")));

            // Checks shape rather than exact values: the config exists and has at least one grid,
            // each with positive width and height.
            var config = DataStorage.GetObject<GameConfigInfo>("GameConfig");
            Assert.NotNull(config);
            Assert.Contains(config, DataStorage.GetObjects<GameConfigInfo>());
            Assert.Equal("GameConfig", DataStorage.GetDataId(config));
            Assert.NotEmpty(config.InventoryGrids);
            Assert.All(config.InventoryGrids, g => Assert.True(g.Width > 0 && g.Height > 0));
            Assert.Null(DataStorage.GetObject<GameConfigInfo>("NoSuchGameConfig"));
        }
    }

    /// <summary>
    /// The static constructor runs once, on the first Touch: it forces UnitActInfo's static
    /// constructor to run and then calls ObjectType.InitializeAll. Touch does nothing itself;
    /// calling it only triggers that constructor.
    /// </summary>
    static class ModelsLoaded
    {
        static ModelsLoaded()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(UnitActInfo).TypeHandle);
            ObjectType.InitializeAll();
        }

        public static void Touch() { }
    }
}
