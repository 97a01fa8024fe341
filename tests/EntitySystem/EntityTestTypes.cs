/*
 * Shared fixtures for the entity-system tests. It holds plain value classes and a synced global
 * component whose sync, handle and predict modes and roll-back flag come from its constructor. It
 * also has a family that registers the value classes as local values, a helper that builds and
 * starts a manager with given logics, and a recorder that turns change-listener calls into strings
 * for comparison.
 */
using System;
using System.Collections.Generic;
using Melvitor.EntitySystem;
using Melvitor.Networking;

namespace Tests.EntitySystem
{
    public class Position { public float X; public float Y; }
    public class Velocity { public float X; public float Y; }
    public class Health { public int Value; }
    public class Frozen { }
    public class Team { public string Name; }

    /// <summary>
    /// A synced (global) component with the given modes, as a game declares one.
    /// </summary>
    public class SyncedComponent<T> : EntityComponent<T> where T : class, new()
    {
        readonly ValueSyncModes _syncMode;
        readonly ValueHandleModes _handleMode;
        readonly ValuePredictModes _predictMode;
        readonly bool _canRollBack;

        public SyncedComponent(ValueSyncModes syncMode, ValueHandleModes handleMode, ValuePredictModes predictMode = ValuePredictModes.NotPredictable, bool canRollBack = false)
        {
            _syncMode = syncMode;
            _handleMode = handleMode;
            _predictMode = predictMode;
            _canRollBack = canRollBack;
        }

        /// <summary>
        /// Everything except the modes and roll-back is fixed: global, not pooled, writable, no
        /// sync interval, no requests, reliable ordered on channel 0.
        /// </summary>
        public override bool IsGlobal => true;
        public override bool IsPooled => false;
        public override bool IsReadonly => false;
        public override ValueSyncModes SyncMode => _syncMode;
        public override TimeSpan SyncTimeSpan => TimeSpan.Zero;
        public override ValueHandleModes HandleMode => _handleMode;
        public override ValuePredictModes PredictMode => _predictMode;
        public override bool CanRequest => false;
        public override bool CanRollBack => _canRollBack;
        public override NetworkDeliveryMethods DeliveryMethod => NetworkDeliveryMethods.ReliableOrdered;
        public override int Channel => 0;
    }

    /// <summary>
    /// Local values of a small game: position, velocity, health, a frozen mark and a team.
    /// </summary>
    public class UnitFamily : EntityFamily
    {
        public UnitFamily()
        {
            AddLocalValue<Position>();
            AddLocalValue<Velocity>();
            AddLocalValue<Health>();
            AddLocalValue<Frozen>();
            // Team alone is added with arguments (false, true); EntityValueTests shows that a Team
            // keeps its first value and cannot be removed.
            AddLocalValue<Team>(false, true);
        }
    }

    public static class TestManagers
    {
        public static EntityManager<Entity> StartLocal(params EntityLogic[] logics)
        {
            // Each call builds a new model, so managers from different tests share no family, and
            // logics are added before Start.
            var model = new EntityModel();
            model.AddFamily(new UnitFamily());
            var manager = new EntityManager<Entity>(model);
            foreach (var logic in logics)
                manager.AddLogic(logic);
            manager.Start();
            return manager;
        }
    }

    /// <summary>
    /// Records value-change listener calls as "Mode:value" strings.
    /// </summary>
    public class ChangeRecorder
    {
        public readonly List<string> Calls = new List<string>();

        public void OnChanged(Entity entity, EntityComponent component, ValueContext context, ValueChangeModes changeMode, object value, object oldValue)
        {
            // New value first, old value after the arrow: replacing Health 10 with 7 records
            // "Replace:7<-10".
            Calls.Add($"{changeMode}:{Describe(value)}<-{Describe(oldValue)}");
        }

        /// <summary>
        /// Health prints as its number, Position as "X,Y", null as "null", and any other value as
        /// its type name.
        /// </summary>
        static string Describe(object value) => value switch
        {
            null => "null",
            Health h => h.Value.ToString(),
            Position p => $"{p.X},{p.Y}",
            _ => value.GetType().Name,
        };
    }
}
