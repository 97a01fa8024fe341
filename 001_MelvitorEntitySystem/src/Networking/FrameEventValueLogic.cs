/*
 * Collects, for one component, the ids of entities whose value was added, removed or replaced
 * since the last update. Each update then passes those ids to
 * INetworkEntityManager.MarkEntityDirty, which in NetworkEntityManager stamps the value time and
 * marks the frame dirty. Every event must first pass Manager.CanValueOutput, and replacements also
 * depend on the sync mode. Only Frame and ChangedFrame flush the collected ids. The set is cleared
 * on every update, so ids never carry over to the next one.
 */
using Melvitor.EntitySystem.Filters;
using System;
using System.Collections.Generic;

namespace Melvitor.EntitySystem.Networking
{
    internal class FrameEventValueLogic : EntityUpdateLogic
    {
        private readonly EntityComponent _component;

        /// <summary>
        /// Set in OnStart with an as-cast, so it is null when the manager does not implement
        /// INetworkEntityManager. It is reset to null on stop.
        /// </summary>
        private INetworkEntityManager _manager;

        /// <summary>
        /// Entity ids in a set, so an entity changed several times between updates is marked dirty
        /// only once.
        /// </summary>
        private readonly HashSet<long> _changes = new HashSet<long>();

        public FrameEventValueLogic(EntityComponent component) : base()
        {
            if (component == null)
            {
                throw new ArgumentNullException(nameof(component));
            }
            _component = component;
        }

        /// <inheritdoc/>
        public override int Priority => -10000;

        /// <inheritdoc/>
        public override IFilter GetFilter()
        {
            return _component.Filter;
        }

        /// <inheritdoc/>
        protected override void OnStart()
        {
            base.OnStart();

            _manager = Manager as INetworkEntityManager;
        }

        /// <inheritdoc/>
        protected override void OnStop()
        {
            base.OnStop();

            _manager = null;
            _changes.Clear();
        }

        /// <inheritdoc/>
        protected override void OnEntityAdded(Entity entity, ValueContext context)
        {
            base.OnEntityAdded(entity, context);

            if (Manager.CanValueOutput(entity, _component, context, ValueChangeModes.Add, entity.GetValue(_component), null))
            {
                _changes.Add(entity.Id);
            }
        }

        /// <inheritdoc/>
        protected override void OnEntityRemoved(Entity entity, EntityComponent component, ValueContext context, object oldValue, bool entityDestroying)
        {
            base.OnEntityRemoved(entity, component, context, oldValue, entityDestroying);

            // When the whole entity is being destroyed, any pending change for it is dropped
            // instead of recorded.
            if (entityDestroying)
            {
                _changes.Remove(entity.Id);
            }
            else
            {
                if (Manager.CanValueOutput(entity, _component, context, ValueChangeModes.Remove, null, oldValue))
                {
                    _changes.Add(entity.Id);
                }
            }
        }

        /// <inheritdoc/>
        protected override void OnEntityValueReplaced(Entity entity, EntityComponent component, ValueContext context, object value, object oldValue)
        {
            base.OnEntityValueReplaced(entity, component, context, value, oldValue);

            if (Manager.CanValueOutput(entity, _component, context, ValueChangeModes.Replace, value, oldValue))
            {
                switch (_component.SyncMode)
                {
                    case ValueSyncModes.Frame:
                        _changes.Add(entity.Id);
                        break;
                    case ValueSyncModes.ChangedFrame:
                        // ChangedFrame records only real changes. Replacing a value with one that
                        // ObjectType.ObjectEquals reports as equal is ignored.
                        if (!ObjectType.ObjectEquals(value, oldValue))
                        {
                            _changes.Add(entity.Id);
                        }
                        break;

                    default:
                        break;
                }
            }
        }

        /// <inheritdoc/>
        protected override void OnUpdate()
        {
            base.OnUpdate();

            switch (_component.SyncMode)
            {
                case ValueSyncModes.Frame:
                case ValueSyncModes.ChangedFrame:
                    foreach (var item in _changes)
                    {
                        _manager.MarkEntityDirty(item, _component);
                    }
                    break;
                default:                     
                    break;
            }
            // Clearing after the switch also drops ids gathered under other sync modes, which the
            // add and remove handlers record without checking the mode.
            _changes.Clear();
        }

        /// <inheritdoc/>
        public override string ToString()
        {
            return "FrameEventValueLogic:" + _component.ValueType.Name;
        }
    }
}
