/*
 * Runs per-component network sync logics that decide when an entity's value is handed to the
 * network manager through MarkEntityDirty. It also holds a logic that resets an acknowledgement
 * counter and a type describing simulation control. PeriodicValueLogic collects changed entity ids
 * and flushes them together once per SyncTimeSpan. TimeSpanEventValueLogic sends each entity's
 * first change at once, then allows that entity one send per SyncTimeSpan. TriggerValueLogic
 * removes its component from every matched entity on each update. Each logic caches the manager as
 * INetworkEntityManager in OnStart and clears it in OnStop, so its update and callbacks expect to
 * run between those two calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melvitor.Collections;
using Melvitor.EntitySystem.Filters;

namespace Melvitor.EntitySystem.Networking
{
    /// <summary>
    /// Collects the ids of entities whose value should be sent and marks them all dirty together
    /// once the sync period has passed since the last flush. Several changes to one entity within a
    /// period collapse into one send, because the set ignores duplicates.
    /// </summary>
    internal class PeriodicValueLogic : EntityUpdateLogic
    {
        readonly EntityComponent _component;
        INetworkEntityManager _manager;
        DateTime _lastSendTime;
        readonly HashSet<long> _changedEntities = new HashSet<long>();

        public PeriodicValueLogic(EntityComponent component)
        {
            _component = component ?? throw new ArgumentNullException(nameof(component));
            // The clock starts at construction, so the first flush happens at least one full
            // period after the logic is created.
            _lastSendTime = DateTime.UtcNow;
        }

        public override int Priority => -10000;

        public override IFilter GetFilter() => _component.Filter;

        protected override void OnStart()
        {
            base.OnStart();
            // OnUpdate flushes through this field, so the logic expects the manager to be a
            // network manager.
            _manager = Manager as INetworkEntityManager;
        }

        protected override void OnStop()
        {
            base.OnStop();
            _manager = null;
        }

        protected override void OnUpdate()
        {
            base.OnUpdate();

            var now = DateTime.UtcNow;
            var sendingPeriod = _component.SyncTimeSpan;

            // Example: with a 100 ms period, an update 120 ms after the last flush sends every
            // queued id and restarts the clock at now.
            if (now - _lastSendTime >= sendingPeriod)
            {
                _lastSendTime = now;

                foreach (var id in _changedEntities)
                {
                    _manager.MarkEntityDirty(id, _component);
                }
                // Cleared only after a flush, so ids keep accumulating across updates until the
                // period passes.
                _changedEntities.Clear();
            }
        }

        protected override void OnEntityAdded(Entity entity, ValueContext context)
        {
            base.OnEntityAdded(entity, context);

            // Queues only changes the manager allows to be output, passing the added value as the
            // new value and null as the old one.
            if (Manager.CanValueOutput(entity, _component, context, ValueChangeModes.Add, entity.GetValue(_component), null))
            {
                _changedEntities.Add(entity.Id);
            }
        }
        protected override void OnEntityRemoved(Entity entity, EntityComponent component, ValueContext context, object oldValue, bool entityDestroying)
        {
            base.OnEntityRemoved(entity, component, context, oldValue, entityDestroying);

            // A destroyed entity needs no send, so its pending id is dropped instead of queued.
            if (entityDestroying)
            {
                _changedEntities.Remove(entity.Id);
            }
            else
            {
                if (Manager.CanValueOutput(entity, _component, context, ValueChangeModes.Remove, null, oldValue))
                {
                    _changedEntities.Add(entity.Id);
                }
            }
        }
        protected override void OnEntityValueReplaced(Entity entity, EntityComponent component, ValueContext context, object value, object oldValue)
        {
            base.OnEntityValueReplaced(entity, component, context, value, oldValue);

            if (Manager.CanValueOutput(entity, _component, context, ValueChangeModes.Replace, value, oldValue))
            {
                // Periodic queues every permitted replace, and ChangedPeriodic queues only when
                // the new value differs from the old one by ObjectType.ObjectEquals. Any other
                // mode queues nothing here.
                switch (_component.SyncMode)
                {
                    case ValueSyncModes.Periodic:
                        //Normal or Recover in periodic mode, periodically
                        _changedEntities.Add(entity.Id);
                        break;
                    case ValueSyncModes.ChangedPeriodic:
                        if (!ObjectType.ObjectEquals(value, oldValue))
                        {
                            _changedEntities.Add(entity.Id);
                        }
                        break;
                }
            }
        }

        public override string ToString() => "PeriodicValueLogic:" + _component.ValueType.Name;
    }

    /// <summary>
    /// 表示帧同步模拟状态控制器
    /// </summary>
    public class SimulationHandler
    {
        /// <summary>
        /// Shared instance with no user id and Predictable mode.
        /// </summary>
        public static readonly SimulationHandler Idle = new SimulationHandler(null,ValuePredictModes.Predictable);

        public string UserId { get; private set; }
        public ValuePredictModes PredictMode { get; private set; }


        /// <summary>
        /// Leaves UserId null and PredictMode at its default value.
        /// </summary>
        public SimulationHandler()
        { }
        public SimulationHandler(string userId, ValuePredictModes predictMode)
        {
            UserId = userId;
            PredictMode = predictMode;
        }


        public override string ToString()
        {
            return $"SimulationHandler:{UserId} PredictMode:{PredictMode}";
        }
    }

    /// <summary>
    /// Resets the entity's RemoteFrameVersionAck to zero whenever a SimulationHandler value is
    /// added, removed or replaced.
    /// </summary>
    public class SimulationHandlerCleanUpLogic : EntityLogic<SimulationHandler>
    {
        /// <summary>
        /// The cast below expects a NetworkEntity; any other entity type throws
        /// InvalidCastException.
        /// </summary>
        protected override void OnEntityAdded(Entity entity, ValueContext context)
        {
            base.OnEntityAdded(entity, context);

            ((NetworkEntity)entity).RemoteFrameVersionAck = 0;
        }

        protected override void OnEntityRemoved(Entity entity, EntityComponent component, ValueContext context, object oldValue, bool entityDestroying)
        {
            base.OnEntityRemoved(entity, component, context, oldValue, entityDestroying);

            ((NetworkEntity)entity).RemoteFrameVersionAck = 0;
        }

        protected override void OnEntityValueReplaced(Entity entity, EntityComponent component, ValueContext context, object value, object oldValue)
        {
            base.OnEntityValueReplaced(entity, component, context, value, oldValue);

            ((NetworkEntity)entity).RemoteFrameVersionAck = 0;
        }
    }

    /// <summary>
    /// Throttles sends per entity: the first permitted change is sent at once, later changes within
    /// SyncTimeSpan are held and sent by OnUpdate once the period passes, and an entry that stays
    /// idle for a full period is removed and its holding recycled.
    /// </summary>
    internal class TimeSpanEventValueLogic : EntityUpdateLogic
    {
        readonly EntityComponent _component;
        INetworkEntityManager _manager;
        /// <summary>
        /// Scratch list for entries to drop, because a Dictionary cannot be changed while foreach
        /// enumerates it.
        /// </summary>
        readonly List<KeyValuePair<long, ValueHolding>> _removings = new List<KeyValuePair<long, ValueHolding>>();
        /// <summary>
        /// Per-entity timer: Time is the last send, and HoldingValue records whether a change
        /// arrived since then.
        /// </summary>
        readonly Dictionary<long, ValueHolding> _holdings = new Dictionary<long, ValueHolding>();

        /// <summary>
        /// Each thread gets its own pool, made on its first use there.
        /// </summary>
        [ThreadStatic]
        static Pool<ValueHolding> _threadPool;
        /// <summary>
        /// Holdings are taken from and returned to the pool of whichever thread runs the call.
        /// </summary>
        static Pool<ValueHolding> _pool => _threadPool ??= new Pool<ValueHolding>();

        class ValueHolding
        {
            public DateTime Time;
            public bool HoldingValue;
        }


        public TimeSpanEventValueLogic(EntityComponent component)
        {
            _component = component ?? throw new ArgumentNullException(nameof(component));
        }

        public override int Priority => -10000;

        public override IFilter GetFilter() => _component.Filter;

        protected override void OnStart()
        {
            base.OnStart();
            _manager = Manager as INetworkEntityManager;
        }

        protected override void OnStop()
        {
            _manager = null;
            // With all timers dropped, the next permitted change of any entity is sent at once.
            _holdings.Clear();
            _removings.Clear();

            base.OnStop();
        }

        protected override void OnUpdate()
        {
            base.OnUpdate();

            var now = DateTime.UtcNow;
            var sendingPeriod = _component.SyncTimeSpan;

            _removings.Clear();

            foreach (var kvp in _holdings)
            {
                var holding = kvp.Value;

                // Example: with a 200 ms period, a send at t=0 and a change at t=50, the update at
                // or after t=200 sends and restarts the timer. If no change follows, the update at
                // or after t=400 removes the entry.
                if (now - holding.Time >= sendingPeriod)
                {
                    if (holding.HoldingValue)
                    {
                        //在频率时间后发送
                        holding.Time = now;
                        holding.HoldingValue = false;
                        _manager.MarkEntityDirty(kvp.Key, _component);
                    }
                    else
                    {
                        //在频率时间后第二帧删除计时
                        _removings.Add(kvp);
                    }
                }
            }

            // Removal happens here because _holdings was being enumerated above.
            if (_removings.Count > 0)
            {
                foreach (var kvp in _removings)
                {
                    _holdings.Remove(kvp.Key);
                    // Recycled only after removal, so the dictionary no longer refers to the
                    // pooled object.
                    _pool.Recycle(kvp.Value);
                }

                _removings.Clear();
            }
        }

        protected override void OnEntityAdded(Entity entity, ValueContext context)
        {
            base.OnEntityAdded(entity, context);

            if (Manager.CanValueOutput(entity, _component, context, ValueChangeModes.Add, entity.GetValue(_component), null))
            {
                MarkDirty(entity.Id);
            }
        }

        protected override void OnEntityRemoved(Entity entity, EntityComponent component, ValueContext context, object oldValue, bool entityDestroying)
        {
            base.OnEntityRemoved(entity, component, context, oldValue, entityDestroying);

            if (entityDestroying)
            {
                // The is test recycles only when a holding was returned for this id.
                if (_holdings.RemoveAndGet(entity.Id) is ValueHolding holding)
                {
                    _pool.Recycle(holding);
                }
            }
            else
            {
                if (Manager.CanValueOutput(entity, _component, context, ValueChangeModes.Remove, null, oldValue))
                {
                    MarkDirty(entity.Id);
                }
            }
        }
        protected override void OnEntityValueReplaced(Entity entity, EntityComponent component, ValueContext context, object value, object oldValue)
        {
            base.OnEntityValueReplaced(entity, component, context, value, oldValue);

            if (Manager.CanValueOutput(entity, component, context, ValueChangeModes.Replace, value, oldValue))
            {
                // TimeSpan throttles every permitted replace, and ChangedTimeSpan only replaces
                // whose value differs by ObjectType.ObjectEquals. Any other mode is ignored.
                switch (_component.SyncMode)
                {
                    case ValueSyncModes.TimeSpan:
                        //Normal or Recover in periodic mode, periodically
                        MarkDirty(entity.Id);
                        break;
                    case ValueSyncModes.ChangedTimeSpan:
                        if (!ObjectType.ObjectEquals(value, oldValue))
                        {
                            MarkDirty(entity.Id);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Example: with a 100 ms period, a change at t=0 sends at once, changes at t=30 and t=60
        /// only set HoldingValue, and OnUpdate at or after t=100 sends once for both.
        /// </summary>
        private void MarkDirty(long entityId)
        {
            var now = DateTime.UtcNow;

            if (!_holdings.TryGetValue(entityId, out var holding))
            {
                // Both fields are set below because a recycled holding keeps its old values.
                holding = _pool.Get();
                //创建计时并立刻发送；下一帧进行计时
                holding.Time = now;
                holding.HoldingValue = false;
                _holdings[entityId] = holding;

                _manager.MarkEntityDirty(entityId, _component);
            }
            else
            {
                if (now - holding.Time >= _component.SyncTimeSpan)
                {
                    //超过频率时间并立刻发送；下一帧进行计时
                    holding.Time = now;
                    holding.HoldingValue = false;
                    _manager.MarkEntityDirty(entityId, _component);
                }
                else
                {
                    //非发送帧；缓存数值；等到频率时间后发送
                    holding.HoldingValue = true;
                }
            }
        }

        public override string ToString() => "TimeSpanEventValueLogic:" + _component.ValueType.Name;
    }

    /// <summary>
    /// Treats the component as one-shot: every update removes it from all entities that currently
    /// match, using ValueContext.Recover.
    /// </summary>
    internal class TriggerValueLogic : EntityUpdateLogic
    {
        readonly EntityComponent _component;
        INetworkEntityManager _manager;
        readonly List<Entity> _removes = new List<Entity>();


        public TriggerValueLogic(EntityComponent component)
        {
            _component = component ?? throw new ArgumentNullException(nameof(component));
        }

        public override IFilter GetFilter() => _component.Filter;

        protected override void OnStart()
        {
            base.OnStart();
            _manager = Manager as INetworkEntityManager;
        }

        protected override void OnStop()
        {
            base.OnStop();
            _manager = null;
        }

        protected override void OnUpdate()
        {
            base.OnUpdate();

            if (Entities.Any())
            {
                try
                {
                    // Iterating a copy keeps the loop independent of Entities while removals make
                    // entities stop matching.
                    _removes.AddRange(Entities);
                    foreach (var entity in _removes)
                    {
                        entity.RemoveValue(_component, ValueContext.Recover);
                    }
                }
                catch (Exception err)
                {
                    // An exception ends the loop, so entities after the failing one keep the value
                    // until the next update; finally clears the copy either way.
                    Logs.LogError(err);
                }
                finally
                {
                    _removes.Clear();
                }
            }
        }

        public override string ToString() => "TriggerLogic:" + _component.ValueType.Name;
    }
}
