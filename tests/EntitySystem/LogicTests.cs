/*
 * Checks the kinds of logic a manager runs. An entity logic is told of value changes on matching
 * entities, and update logics run each frame in priority order. A family brings its own components
 * and an index logic, values can be bound to their entity, and a transcription logic keeps one
 * value derived from another. Each test records calls in a list, so order and count can be
 * compared with an expected sequence.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melvitor.EntitySystem;
using Xunit;

namespace Tests.EntitySystem
{
    public class LogicTests
    {
        /// <summary>Tells what happens to the health of entities that have a team.</summary>
        class TeamHealthLogic : EntityLogic<Health, Team>
        {
            public readonly List<string> Log = new List<string>();
            protected override void OnValueAdded(Entity entity, Health value) => Log.Add($"added {value.Value}");
            protected override void OnValueReplaced(Entity entity, Health value, Health oldValue) => Log.Add($"replaced {oldValue.Value}->{value.Value}");
            protected override void OnValueRemoved(Entity entity, Health oldValue, bool entityDestroying) => Log.Add($"removed {oldValue?.Value} destroying={entityDestroying}");
        }

        class MoveLogic : EntityUpdateLogic<Velocity, Position>
        {
            public readonly List<string> Order;
            public MoveLogic(List<string> order) { Order = order; }
            protected override void OnUpdate()
            {
                Order.Add("move");
                foreach (var entity in Entities)
                {
                    var velocity = entity.GetValue<Velocity>();
                    var position = entity.GetValue<Position>();
                    // The old values are read into locals first, and the lambda writes the new
                    // coordinates into the Position it is given.
                    entity.SetValue<Position>(p => { p.X = position.X + velocity.X; p.Y = position.Y + velocity.Y; });
                }
            }
        }

        class FirstLogic : EntityUpdateLogic
        {
            public readonly List<string> Order;
            public FirstLogic(List<string> order) { Order = order; }
            /// <summary>
            /// A priority of 10 is expected to run this logic before MoveLogic each frame, even
            /// though MoveLogic is passed first.
            /// </summary>
            public override int Priority => 10;
            protected override void OnUpdate() => Order.Add("first");
        }

        [Fact]
        public void EntityLogicSeesValuesOfMatchingEntitiesIncludingOnesThatWereThereBefore()
        {
            var manager = TestManagers.StartLocal();
            var veteran = manager.CreateEntity();
            veteran.SetValue(new Team { Name = "red" });
            // veteran already matches before the logic is added, so the first entry, added 5,
            // shows that the logic takes up existing matches.
            veteran.SetValue(new Health { Value = 5 });

            var logic = new TeamHealthLogic();
            manager.AddLogic(logic);
            var loner = manager.CreateEntity();
            // loner has no Team, so this set is not reported.
            loner.SetValue(new Health { Value = 9 });
            veteran.SetValue(new Health { Value = 4 });
            veteran.RemoveValue<Health>();
            veteran.SetValue(new Health { Value = 3 });
            // Destroy is reported with destroying true, and the logic holds no entity afterwards.
            veteran.Destroy();

            Assert.Same(logic, manager.FindLogic<TeamHealthLogic>());
            Assert.Equal(new[] { "added 5", "replaced 5->4", "removed 4 destroying=False", "added 3", "removed 3 destroying=True" }, logic.Log);
            Assert.Equal(0, logic.EntityCount);
        }

        [Fact]
        public void UpdateLogicsRunEachFrameByPriorityUntilStopped()
        {
            var order = new List<string>();
            var move = new MoveLogic(order);
            var manager = TestManagers.StartLocal(move, new FirstLogic(order));
            var ship = manager.CreateEntity();
            ship.SetValue(new Position { X = 1 });
            ship.SetValue(new Velocity { X = 2, Y = 1 });
            var frame = manager.FrameVersion;

            manager.UpdateFrame();
            manager.UpdateFrame();

            // X goes 1 + 2 + 2 = 5 and Y goes 0 + 1 + 1 = 2 over the two frames.
            Assert.Equal(5, ship.GetValue<Position>().X);
            Assert.Equal(2, ship.GetValue<Position>().Y);
            Assert.Equal(new[] { "first", "move", "first", "move" }, order);
            Assert.Equal(frame + 2, manager.FrameVersion);

            manager.Stop();
            Assert.False(move.IsStarted);
            // Stop also unbinds entities, so ship.Manager is null afterwards.
            Assert.Null(ship.Manager);
        }

        class Weapon : ISetEntity
        {
            public Entity Owner;
            /// <summary>
            /// The Owner checks expect StartEntity to be called with the entity when a Weapon is
            /// set as its value, and StopEntity when that entity is destroyed.
            /// </summary>
            public void StartEntity(Entity entity) => Owner = entity;
            public void StopEntity() => Owner = null;
        }

        class ArmedFamily : EntityFamily
        {
            public ArmedFamily()
            {
                AddLocalValue<Weapon>();
                AddLocalValue<Team>();
                AddLocalValue<Health>();
                // The family adds the logic by type, so the test gets the instance back through
                // FindLogic.
                AddLogic<TeamIndexLogic>();
            }
        }

        class TeamIndexLogic : IndexLogic<Team, string>
        {
            /// <summary>
            /// Keys entities by team name; when b changes from red to blue, it moves to the blue
            /// key and leaves a alone under red.
            /// </summary>
            public TeamIndexLogic() : base(team => team.Name) { }
        }

        [Fact]
        public void FamilyLogicsIndexEntitiesAndSetEntityValuesAreBound()
        {
            var model = new EntityModel();
            model.AddFamily(new ArmedFamily());
            var manager = new EntityManager<Entity>(model);
            manager.Start();
            var index = manager.FindLogic<TeamIndexLogic>();

            var a = manager.CreateEntity();
            a.SetValue(new Team { Name = "red" });
            var b = manager.CreateEntity();
            b.SetValue(new Team { Name = "red" });
            b.SetValue(new Team { Name = "blue" });
            var weapon = new Weapon();
            a.SetValue(weapon);
            Assert.Same(a, weapon.Owner);

            Assert.Equal(new[] { a }, index["red"]);
            Assert.Equal(new[] { b }, index["blue"]);

            a.Destroy();
            Assert.Null(weapon.Owner);
            // Destroy takes a out of the index, so red counts zero.
            Assert.Equal(0, index.GetCount("red"));
        }

        [Fact]
        public void TranscriptionLogicKeepsAnOutputValueInStepWithItsInput()
        {
            // Each Health set writes a Position whose X is twice the health (3 gives 6, 4 gives
            // 8), and removing Health removes that Position too.
            var manager = TestManagers.StartLocal(new TranscriptionLogic<Health, Position>((health, position) => position.X = health.Value * 2));
            var entity = manager.CreateEntity();

            entity.SetValue(new Health { Value = 3 });
            Assert.Equal(6, entity.GetValue<Position>().X);
            entity.SetValue(new Health { Value = 4 });
            Assert.Equal(8, entity.GetValue<Position>().X);
            entity.RemoveValue<Health>();
            Assert.Null(entity.GetValue<Position>());
        }
    }
}
