/*
 * Runs a small movement example end to end. A model gets local Position and Velocity components,
 * and a manager runs MoveLogic once per frame. A listener on one entity records every Position
 * change. The assertions check that the first set is reported as Add, that each frame's move is
 * reported as Replace, and that the moves add up across frames.
 */
using System.Collections.Generic;
using Melvitor.EntitySystem;
using Xunit;

namespace Tests.EntitySystem
{
    /// <summary>
    /// The library's example (README.md), run as written.
    /// </summary>
    public class ExampleTests
    {
        // Moves every entity that has a Velocity and a Position, once per frame.
        class MoveLogic : EntityUpdateLogic<Velocity, Position>
        {
            /// <summary>
            /// Writes a new Position object instead of changing the old one, so the Position
            /// listener gets a Replace that carries the summed coordinates.
            /// </summary>
            protected override void OnUpdate()
            {
                foreach (var entity in Entities)
                {
                    var v = entity.GetValue<Velocity>();
                    var p = entity.GetValue<Position>();
                    entity.SetValue(new Position { X = p.X + v.X, Y = p.Y + v.Y });
                }
            }
        }

        [Fact]
        public void ExampleRuns()
        {
            var model = new EntityModel();
            model.AddComponent(new LocalEntityComponent<Position>());
            model.AddComponent(new LocalEntityComponent<Velocity>());
            var manager = new EntityManager<Entity>(model);
            manager.AddLogic(new MoveLogic());
            manager.Start();

            var ship = manager.CreateEntity();
            var seen = new List<string>();
            ship.AddListener<Position>((entity, component, context, mode, value, oldValue) =>
                seen.Add($"{mode} {((Position)value).X},{((Position)value).Y}"));
            ship.SetValue(new Position { X = 0, Y = 0 });
            // The listener watches only Position, so setting Velocity adds nothing to seen.
            ship.SetValue(new Velocity { X = 1, Y = 2 });
            // Position starts at 0,0 and gains the velocity 1,2 each frame: 1,2 after the first
            // frame and 2,4 after the second, so Y ends at 4.
            manager.UpdateFrame();
            manager.UpdateFrame();
            // seen: "Add 0,0", "Replace 1,2", "Replace 2,4"

            Assert.Equal(new[] { "Add 0,0", "Replace 1,2", "Replace 2,4" }, seen);
            Assert.Equal(4, ship.GetValue<Position>().Y);
        }
    }
}
