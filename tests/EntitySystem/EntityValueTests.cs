/*
 * Tests values on entities of a started local manager. Values are added, replaced through a
 * delegate and removed, and change listeners are told at each step. A Rex listener follows a value
 * only while it is subscribed, and destroying an entity removes every value and refuses new ones.
 * A Team value is read-only, and mismatched or unknown values and a reused entity id are rejected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melvitor.EntitySystem;
using Melvitor.Rex;
using Xunit;

namespace Tests.EntitySystem
{
    public class EntityValueTests
    {
        [Fact]
        public void ValuesAreSetReadReplacedAndRemovedWithListenersTold()
        {
            var manager = TestManagers.StartLocal();
            var entity = manager.CreateEntity();
            var recorder = new ChangeRecorder();
            entity.AddListener<Health>(recorder.OnChanged);

            entity.SetValue(new Health { Value = 10 });
            entity.SetValue<Health>(h => h.Value = 7);
            Assert.Equal(7, entity.GetValue<Health>().Value);
            Assert.Equal(1, entity.ValueCount);

            Assert.True(entity.RemoveValue<Health>());
            Assert.False(entity.ContainsValue<Health>());
            // A second remove finds nothing, returns false and calls no listener, so the recorder
            // holds only three entries.
            Assert.False(entity.RemoveValue<Health>());

            Assert.Equal(new[] { "Add:10<-null", "Replace:7<-10", "Remove:null<-7" }, recorder.Calls);
            Assert.Equal(0, entity.ValueCount);
            // Removing the last value leaves the entity registered with the manager.
            Assert.Same(entity, manager.GetEntity(entity.Id));
            Assert.Equal(1, manager.EntityCount);
        }

        [Fact]
        public void RexListenerFollowsTheValueAndPushesTheCurrentOne()
        {
            var manager = TestManagers.StartLocal();
            var entity = manager.CreateEntity();
            entity.SetValue(new Health { Value = 3 });
            var seen = new List<int?>();

            using (var listener = entity.AsRexListener<Health>())
            {
                listener.Subscribe(h => seen.Add(h?.Value));
                // Push delivers the current value 3. The later removal arrives as null, and the
                // value 5 set after disposal is never seen.
                listener.Push();
                entity.SetValue(new Health { Value = 4 });
                entity.RemoveValue<Health>();
            }
            entity.SetValue(new Health { Value = 5 });

            Assert.Equal(new int?[] { 3, 4, null }, seen);
        }

        [Fact]
        public void StoppedEntityRefusesValuesAndDestroyRemovesEveryValue()
        {
            var manager = TestManagers.StartLocal();
            var entity = manager.CreateEntity();
            var recorder = new ChangeRecorder();
            entity.AddListener<Health>(recorder.OnChanged);
            bool? setWhileStopping = null;
            // During destroy this listener tries to set Health again while the Remove is being
            // reported; the call returns false.
            entity.AddListener<Health>((e, component, context, mode, value, oldValue) =>
            {
                if (mode == ValueChangeModes.Remove)
                    setWhileStopping = e.SetValue(component, new Health { Value = 2 });
            });
            entity.SetValue(new Health { Value = 1 });
            // Position has no listener, so its removal during destroy adds nothing to the
            // recorder.
            entity.SetValue(new Position());

            entity.Destroy();

            Assert.Equal(new[] { "Add:1<-null", "Remove:null<-1" }, recorder.Calls);
            Assert.False(setWhileStopping);
            // The destroyed entity compares equal to null, yet its Id can still be read for the
            // lookup below.
            Assert.True(entity == null);
            Assert.Null(manager.GetEntity(entity.Id));
            Assert.Equal(0, manager.EntityCount);
        }

        [Fact]
        public void ReadonlyValueTakesAFirstValueButRefusesReplaceAndRemove()
        {
            var manager = TestManagers.StartLocal();
            var entity = manager.CreateEntity();

            entity.SetValue(new Team { Name = "red" });
            // The second Team set is ignored, so the name stays "red".
            entity.SetValue(new Team { Name = "blue" });

            Assert.Equal("red", entity.GetValue<Team>().Name);
            Assert.False(entity.RemoveValue<Team>());
        }

        [Fact]
        public void ValueOfAnotherTypeOrUnknownComponentIsRejected()
        {
            var manager = TestManagers.StartLocal();
            var entity = manager.CreateEntity();

            // Health's component given a Position throws. A Uri, which is in no family, is ignored
            // without an exception, so the value count stays 0.
            Assert.Throws<InvalidOperationException>(() => entity.SetValue(manager.GetComponent(typeof(Health)), new Position()));
            entity.SetValue(new Uri("http://unknown"));

            Assert.Equal(0, entity.ValueCount);
            // Creating an entity with an id that is already in use throws.
            Assert.Throws<InvalidOperationException>(() => manager.CreateEntity(entity.Id));
        }
    }
}
