/*
 * Checks how component filters pick entities. It covers all-of, any-of, except, their combinations
 * through Match and MatchExcept, and the empty filter. It also checks that filter groups keep
 * their membership current as values are set and removed and as the entity is destroyed. The four
 * entities have different component sets, so each filter gives a distinct answer. The expected
 * lists follow creation order.
 */
using System.Collections.Generic;
using System.Linq;
using Melvitor.EntitySystem;
using Melvitor.EntitySystem.Filters;
using Xunit;

namespace Tests.EntitySystem
{
    public class FilterTests
    {
        [Fact]
        public void FiltersSelectAllOfAnyOfAndExcept()
        {
            var manager = TestManagers.StartLocal();
            var position = manager.GetComponent<Position>();
            var velocity = manager.GetComponent<Velocity>();
            var health = manager.GetComponent<Health>();
            var frozen = manager.GetComponent<Frozen>();

            // ship has Position and Velocity, rock has Position only, ghost has Health only, and
            // wreck has Position, Velocity and Frozen; Frozen matters only to the except checks.
            var ship = manager.CreateEntity();
            ship.SetValue(new Position());
            ship.SetValue(new Velocity());
            var rock = manager.CreateEntity();
            rock.SetValue(new Position());
            var ghost = manager.CreateEntity();
            ghost.SetValue(new Health());
            var wreck = manager.CreateEntity();
            wreck.SetValue(new Position());
            wreck.SetValue(new Velocity());
            wreck.SetValue(new Frozen());

            Assert.Equal(new[] { ship, wreck }, manager.Entities.Match(manager.GetCachedAllOfFilter<Position, Velocity>()));
            Assert.Equal(new[] { ship, wreck }, manager.Entities.Match(position.And(velocity)));
            // ghost passes through Health, and rock passes because it has Position without
            // Velocity; ship and wreck fail both sides of the Or.
            Assert.Equal(new[] { rock, ghost }, manager.Entities.Match(health.Or(position.Except(velocity))));
            // MatchExcept keeps the entities the filter does not match, so only wreck, the one
            // holding Frozen, is left out.
            Assert.Equal(new[] { ship, rock, ghost }, manager.Entities.MatchExcept(frozen.Filter));
            Assert.Equal(new[] { ship, rock, ghost, wreck }, manager.Entities.Match(manager.GetCachedAnyOfFilter<Health, Position>()));
            // The empty filter is expected to match no entity at all.
            Assert.Empty(manager.Entities.Match(Filter.Empty));
        }

        [Fact]
        public void GroupMembershipFollowsValueChangesAndDestroy()
        {
            var manager = TestManagers.StartLocal();
            var position = manager.GetComponent<Position>();
            var frozen = manager.GetComponent<Frozen>();
            var active = manager.GetFilterGroup(position.Except(frozen));
            var moving = manager.GetFilterGroup(manager.GetCachedAllOfFilter<Position, Velocity>());
            var log = new List<string>();
            active.EntityAdded += (e, context) => log.Add("added " + e.Id);
            // The handler gets the component whose change removed the entity and a flag for
            // destruction; the log expects Frozen for the set that broke the except, and Position
            // with destroying true when Destroy removed it.
            active.EntityRemoved += (e, component, context, oldValue, destroying) => log.Add($"removed {e.Id} by {component?.ValueType.Name} destroying={destroying}");

            var ship = manager.CreateEntity();
            ship.SetValue(new Position());
            Assert.True(active.Contains(ship));
            Assert.False(moving.Contains(ship));

            ship.SetValue(new Velocity());
            Assert.True(moving.Contains(ship));

            ship.SetValue(new Frozen());
            Assert.False(active.Contains(ship));
            ship.RemoveValue<Frozen>();
            Assert.True(active.Contains(ship));

            // Destroy empties both groups, and only one removal is logged because only active has
            // a handler.
            ship.Destroy();
            Assert.Equal(0, active.Count);
            Assert.Equal(0, moving.Count);
            Assert.Equal(new[]
            {
                $"added {ship.Id}",
                $"removed {ship.Id} by Frozen destroying=False",
                $"added {ship.Id}",
                $"removed {ship.Id} by Position destroying=True",
            }, log);
        }
    }
}
