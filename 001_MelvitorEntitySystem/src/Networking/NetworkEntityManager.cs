/*
 * Adds network output to the entity manager. The constructor picks a message dispatcher from the
 * model's FrameDispatcherType and registers the scheduling and value-recovery logics. Entity
 * creation and destruction go straight to the dispatcher. Value changes on global components that
 * pass CanValueOutput are stamped with UpdateValueTime, then either sent as an update or marked
 * frame-dirty depending on the sync mode. Sync logics join and leave the dispatcher's observers as
 * they start and stop, and each update frame is bracketed by BeginFrame and EndFrame.
 */
using Melvitor.EntitySystem.Dispatching;
using System;
using System.Collections.Generic;

namespace Melvitor.EntitySystem.Networking
{
    /// <summary>
    /// 调度和发送位置中心
    /// </summary>
    public abstract class NetworkEntityManager<TEntity> : EntityManager<TEntity>, INetworkEntityManager
        where TEntity : NetworkEntity, new()
    {
        /// <summary>
        /// Chosen once in the constructor and never replaced. It is started after the base start
        /// and stopped before the base stop.
        /// </summary>
        NetworkMessageDispatcher _dispatcher;

        readonly EntitySchedualLogic _schedualLogic = new EntitySchedualLogic();
        readonly EntityValueRecoveryLogic _valueRecoveryLogic = new EntityValueRecoveryLogic();

        /// <summary>
        /// 全球时间
        /// </summary>
        public abstract DateTime GlobalUtcNow { get; }

        /// <summary>
        /// 调度逻辑
        /// </summary>
        public EntitySchedualLogic SchedualLogic => _schedualLogic;
        /// <summary>
        /// 实体值恢复逻辑
        /// </summary>
        public EntityValueRecoveryLogic ValueRecoveryLogic => _valueRecoveryLogic;

        /// <summary>
        /// 消息调度器
        /// </summary>
        public NetworkMessageDispatcher Dispatcher => _dispatcher;

        /// <inheritdoc/>
        /// <param name="model"></param>
        public NetworkEntityManager(NetworkEntityModel model)
            : base(model)
        {
            // 根据不同分发类型新建分发调度
            switch (model.FrameDispatcherType)
            {
                case FrameDispatcherTypes.AllReliable:
                    _dispatcher = new PerFrameReliableDispatcher(this);
                    break;
                case FrameDispatcherTypes.UdpPerDeliveryMethod:
                    _dispatcher = new PerDeliveryMessageDispatcher(this);
                    break;
                case FrameDispatcherTypes.UdpPerFrame:
                    // Both UdpPerFrame variants receive the model's MaxReliableFrameSpan, and the
                    // sequence variant also receives its SequenceChannel.
                    _dispatcher = new PerFrameDispatcher(this, model.MaxReliableFrameSpan);
                    break;
                case FrameDispatcherTypes.UdpPerFrameSequence:
                    _dispatcher = new PerFrameSequenceDispatcher(this, model.SequenceChannel, model.MaxReliableFrameSpan);
                    break;
                case FrameDispatcherTypes.UdpPerEntity:
                    _dispatcher = new PerEntityDispatcher(this);
                    break;

                // An unrecognised type falls back to the same all-reliable dispatcher used for
                // AllReliable.
                default:
                    _dispatcher = new PerFrameReliableDispatcher(this);
                    break;
            }


            // Added in the constructor, so both logics are registered before the manager starts.
            AddLogic(_schedualLogic);
            AddLogic(_valueRecoveryLogic);
        }

        /// <inheritdoc/>
        protected override void OnStart()
        {
            base.OnStart();

            _dispatcher.Start();
        }

        /// <inheritdoc/>
        protected override void OnStop()
        {
            _dispatcher.Stop();

            base.OnStop();
        }

        /// <inheritdoc/>
        internal override void InternalStartLogic(EntityLogic logic)
        {
            base.InternalStartLogic(logic);

            // Only EntitySyncLogic instances become dispatcher observers; other logics just start
            // as normal.
            if (logic is EntitySyncLogic)
            {
                _dispatcher.Observers.Add(logic as EntitySyncLogic);
            }
        }

        /// <inheritdoc/>
        internal override void InternalStopLogic(EntityLogic logic)
        {
            base.InternalStopLogic(logic);

            if (logic is EntitySyncLogic)
            {
                _dispatcher.Observers.Remove(logic as EntitySyncLogic);
            }
        }

        /// <inheritdoc/>
        protected override void OnBeginUpdateFrame()
        {
            base.OnBeginUpdateFrame();

            _dispatcher.BeginFrame();

        }

        /// <inheritdoc/>
        protected override void OnEndUpdateFrame()
        {
            base.OnEndUpdateFrame();

            _dispatcher.EndFrame();
        }

        #region Events

        /// <inheritdoc/>
        protected override void OnEntityCreated(TEntity entity, ValueContext context)
        {
            base.OnEntityCreated(entity, context);

            // Refreshes the entity's remote time with zero latency before the dispatcher is told,
            // passing along the sender entity id from the context.
            entity.UpdateRemoteTime();
            _dispatcher.CreateEntity(entity, context.SenderEntityId);
        }

        /// <inheritdoc/>
        protected override void OnEntityDestroyed(TEntity entity, ValueContext context)
        {
            base.OnEntityDestroyed(entity, context);

            entity.UpdateRemoteTime();
            _dispatcher.DestroyEntity(entity, context.SenderEntityId);
        }


        /// <inheritdoc/>
        protected override void OnEntityValueAdded(TEntity entity, EntityComponent component, ValueContext context, object value)
        {
            base.OnEntityValueAdded(entity, component, context, value);

            // Non-global components, such as LocalEntityComponent, never reach the dispatcher.
            if (!component.IsGlobal)
            {
                return;
            }

            if (!CanValueOutput(entity, component, context, ValueChangeModes.Add, value, null))
            {
                return;
            }

            // The time and frame version are stamped for every sync mode that passes the filter,
            // including modes the switch below then ignores.
            entity.UpdateValueTime(component);

            switch (component.SyncMode)
            {
                // Trigger and Event modes send the change immediately, while Frame modes only mark
                // it for the frame dispatch. TimeSpan and Periodic modes are left to the logics
                // that EntitySchedualLogic creates.
                case ValueSyncModes.Trigger:
                case ValueSyncModes.Event:
                case ValueSyncModes.ChangedEvent:
                    _dispatcher.UpdateEntity(entity, component, context.SenderEntityId);
                    break;
                case ValueSyncModes.Frame:
                case ValueSyncModes.ChangedFrame:
                    _dispatcher.MarkFrameDirty(entity, component);
                    break;

                default:
                    break;
            }
        }

        /// <inheritdoc/>
        protected override void OnEntityValueRemoved(TEntity entity, EntityComponent component, ValueContext context, object oldValue, bool entityDestroying)
        {
            base.OnEntityValueRemoved(entity, component, context, oldValue, entityDestroying);

            // A value removed because its entity is being destroyed is not sent as a value change.
            if (entityDestroying)
            {
                return;
            }

            if (!component.IsGlobal)
            {
                return;
            }

            if (!CanValueOutput(entity, component, context, ValueChangeModes.Remove, null, oldValue))
            {
                return;
            }

            entity.UpdateValueTime(component);

            switch (component.SyncMode)
            {
                // Trigger is missing from this list, unlike in add and replace, so removing a
                // trigger value sends nothing.
                case ValueSyncModes.Event:
                case ValueSyncModes.ChangedEvent:
                    _dispatcher.UpdateEntity(entity, component, context.SenderEntityId);
                    break;
                case ValueSyncModes.Frame:
                case ValueSyncModes.ChangedFrame:
                    _dispatcher.MarkFrameDirty(entity, component);
                    break;

                default:
                    break;
            }
        }

        /// <inheritdoc/>
        protected override void OnEntityValueReplaced(TEntity entity, EntityComponent component, ValueContext context, object value, object oldValue)
        {
            base.OnEntityValueReplaced(entity, component, context, value, oldValue);

            if (!component.IsGlobal)
            {
                return;
            }

            if (!CanValueOutput(entity, component, context, ValueChangeModes.Replace, value, oldValue))
            {
                return;
            }

            // For replacement, the stamp is taken inside each case. A ChangedEvent or ChangedFrame
            // replace with an equal value therefore neither stamps nor sends. For example,
            // replacing a value with an equal copy under ChangedFrame leaves GetValueTimeStamp
            // unchanged.
            switch (component.SyncMode)
            {
                case ValueSyncModes.Trigger:
                case ValueSyncModes.Event:
                    entity.UpdateValueTime(component);
                    _dispatcher.UpdateEntity(entity, component, context.SenderEntityId);
                    break;
                case ValueSyncModes.ChangedEvent:
                    if (!ObjectType.ObjectEquals(value, oldValue))
                    {
                        entity.UpdateValueTime(component);
                        _dispatcher.UpdateEntity(entity, component, context.SenderEntityId);
                    }
                    break;
                case ValueSyncModes.Frame:
                    entity.UpdateValueTime(component);
                    _dispatcher.MarkFrameDirty(entity, component);
                    break;
                case ValueSyncModes.ChangedFrame:
                    if (!ObjectType.ObjectEquals(value, oldValue))
                    {
                        entity.UpdateValueTime(component);
                        _dispatcher.MarkFrameDirty(entity, component);
                    }
                    break;

                default:
                    break;
            }
        }

        /// <inheritdoc/>
        protected override bool ProcessUnhandledValueLocal(TEntity entity, EntityComponent component, ValueContext context, ValueChangeModes changeMode, object value, object oldValue)
        {
            // Only components with CanRequest are forwarded. The value goes to the dispatcher and
            // true reports the change as handled; false leaves it unhandled.
            if (component.CanRequest)
            {
                if (CanValueOutput(entity, component, context, changeMode, value, oldValue))
                {
                    _dispatcher.UpdateEntity(entity, component, value, context.SenderEntityId);
                    return true;
                }
            }
            return false;
        }
        #endregion

        /// <summary>
        /// Called from FrameEventValueLogic on each update. An id with no live entity is skipped.
        /// </summary>
        void INetworkEntityManager.MarkEntityDirty(long entityId, EntityComponent component)
        {
            var entity = Typed.GetEntity(entityId);
            if (entity != null)
            {
                entity.UpdateValueTime(component);
                _dispatcher.MarkFrameDirty(entity, component);
            }
        }
        /// <summary>
        /// 标记帧已被接收
        /// </summary>
        /// <param name="userEntityId"></param>
        /// <param name="entityId"></param>
        /// <param name="frameVersion"></param>
        public void MarkFrameReceived(long userEntityId, long entityId, long frameVersion)
        {
            // Forwards the receipt of one entity's frame version, reported for a user entity, to
            // the dispatcher.
            _dispatcher.MarkFrameReceived(userEntityId, entityId, frameVersion);
        }
    }
}
