/*
 * Extends an entity with per-component network bookkeeping. For each component index it records
 * when and in which frame version the value last changed, which entity sent the change, and an
 * optional ValueRecovery that may rewrite remote input. It also tracks the owning simulation
 * handler, the user info value and the latest remote time and latency. OnStart sizes the record
 * array to the manager's component count and subscribes to SimulationHandler changes. OnStop stops
 * every recovery, clears the records and unsubscribes.
 */
using Melvitor.Networking;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melvitor.EntitySystem.Networking
{
    /// <summary>
    /// 网络同步使用的预测模拟实体
    /// </summary>
    public abstract class NetworkEntity : Entity
    {
        /// <summary>
        /// Cast of Manager cached in OnStart and cleared in OnStop. UpdateValueTime reads the frame
        /// version and global time from it, so that method works only between start and stop.
        /// </summary>
        private INetworkEntityManager _networkManager;

        /// <summary>
        /// 是否是本地范围
        /// </summary>
        public abstract bool IsLocalUserHandled { get; }

        /// <summary>
        /// Mirrors the current SimulationHandler value; it is kept up to date by
        /// OnSimulationHandlerChanged rather than read on demand.
        /// </summary>
        private SimulationHandler _owner;
        /// <summary>
        /// 标记拥有者对象绑定的用户Id
        /// </summary>
        public string GetUserId() => GetValue<EntityUserInfo>()?.UserId;
        /// <summary>
        /// 标记拥有者对象绑定的用户Id
        /// </summary>
        public void SetUserId(string userId)
        {
            // A null or empty id removes the EntityUserInfo value instead of storing an empty one.
            // A non-empty id stores a new EntityUserInfo, so fields such as RemoteFrameVersion
            // held on the previous object are not copied over.
            if (!string.IsNullOrEmpty(userId))
            {
                SetValue(new EntityUserInfo
                {
                    UserId = userId
                });
            }
            else
            {
                RemoveValue<EntityUserInfo>();
            }
        }



        /// <summary>
        /// 获取用户的远程帧版本
        /// </summary>
        /// <returns></returns>
        public long GetUserFrameVersion() => GetValue<EntityUserInfo>()?.RemoteFrameVersion ?? 0;
        /// <summary>
        /// 获取用户的延迟时间
        /// </summary>
        /// <returns></returns>
        public TimeSpan GetUserLatency() => GetValue<EntityUserInfo>()?.Latency ?? TimeSpan.Zero;

        /// <summary>
        /// 判断某个组件是否是本地范围
        /// </summary>
        /// <param name="component"></param>
        /// <returns></returns>
        public abstract bool GetIsLocalUserHandled(EntityComponent component);

        /// <summary>
        /// 获取处理句柄
        /// </summary>
        public SimulationHandler Owner => _owner;

        /// <summary>
        /// 拥有者的用户Id
        /// </summary>
        public string OwnerUserId => _owner?.UserId;

        /// <summary>
        /// 预测模式
        /// </summary>
        public ValuePredictModes OwnerPredictMode => _owner?.PredictMode ?? ValuePredictModes.Bypass;

        /// <summary>
        /// One slot per component, indexed by EntityComponent.Index. Because it is a struct,
        /// updates must write through the array element, as in _records[i].Field = x; writing to a
        /// local copy changes nothing.
        /// </summary>
        struct ValueRecord
        {
            public DateTime ModifyTime;
            public long Sender;
            public long FrameVersion;
            public ValueRecovery Recovery;
        }


        /// <summary>
        /// Global components that currently hold a value on this entity. OnValueChanged maintains
        /// the set on add and remove, and it backs GlobalValues and GlobalComponents.
        /// </summary>
        private readonly HashSet<EntityComponent> _globalComponents = new HashSet<EntityComponent>();
        /// <summary>
        /// Allocated lazily, either in OnStart or in AddValueRecovery; its length follows
        /// Manager.ComponentCount.
        /// </summary>
        private ValueRecord[] _records;

        /// <summary>
        /// Frame version taken by the most recent UpdateValueTime call on any component of this
        /// entity.
        /// </summary>
        private long _highestframeVersion;


        private DateTime _lastRemoteTime;
        private TimeSpan _lastLatency;

        /// <summary>
        /// 最后远程时间
        /// </summary>
        public DateTime LastRemoteTime => _lastRemoteTime;
        /// <summary>
        /// 最后延迟时间
        /// </summary>
        public TimeSpan LastLatency => _lastLatency;

        /// <summary>
        /// 获取最高帧版本
        /// </summary>
        public long HighestFrameVersion => _highestframeVersion;

        /// <summary>
        /// 获取确认收到的最高帧版本
        /// </summary>
        public long RemoteFrameVersionAck { get; set; }

        /// <inheritdoc/>
        protected override void OnStart()
        {
            base.OnStart();

            AddListener<SimulationHandler>(OnSimulationHandlerChanged);

            _networkManager = (INetworkEntityManager)Manager;

            // Records are kept across restarts and resized only when the component count has
            // changed. Array.Resize keeps the leading entries and zero-fills any new ones.
            if (_records == null)
            {
                _records = new ValueRecord[Manager.ComponentCount];
            }
            else if (_records != null && _records.Length != Manager.ComponentCount)
            {
                Array.Resize(ref _records, Manager.ComponentCount);
            }
        }

        /// <inheritdoc/>
        protected override void OnStop()
        {
            _globalComponents.Clear();

            RemoveListener<SimulationHandler>(OnSimulationHandlerChanged);
            _owner = null;

            if (_records != null)
            {
                // Each attached recovery is stopped before the array is zeroed. Zeroing also drops
                // the references, so a later AddValueRecovery finds empty slots.
                foreach (var item in _records.Select(o => o.Recovery).Where(o => o != null))
                {
                    item.Stop();
                }
                Array.Clear(_records, 0, _records.Length);
            }

            _networkManager = null;

            base.OnStop();
        }

        /// <summary>
        /// 设置同步控制
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="predictMode">预测模式</param>
        public void SetSimulationHandler(string userId, ValuePredictModes predictMode)
        {
            if (userId == null)
            {
                throw new ArgumentNullException(nameof(userId));
            }

            // Stored as the entity's SimulationHandler value; _owner is then updated by the change
            // callback registered in OnStart.
            SetValue(new SimulationHandler(userId, predictMode));
        }

        /// <summary>
        /// 设置模拟器为空
        /// </summary>
        public void SetIdleSimulationHandler()
        {
            // An idle handler has a null user id and NotPredictable mode, so Owner stays non-null
            // while OwnerUserId is null. After RemoveSimulationHandler, Owner is null and
            // OwnerPredictMode falls back to Bypass.
            SetValue(new SimulationHandler(null, ValuePredictModes.NotPredictable));
        }

        /// <summary>
        /// 移除模拟器
        /// </summary>
        public void RemoveSimulationHandler()
        {
            RemoveValue<SimulationHandler>();
        }

        private void OnSimulationHandlerChanged(Entity entity, EntityComponent component, ValueContext context, ValueChangeModes changeMode, object value, object oldValue)
        {
            // The as-cast turns a null or foreign value into null, which clears _owner.
            _owner = value as SimulationHandler;
        }

        /// <summary>
        /// 添加值自动恢复
        /// </summary>
        /// <param name="recovery"></param>
        public void AddValueRecovery(ValueRecovery recovery)
        {
            if (recovery == null)
            {
                throw new ArgumentNullException(nameof(recovery));
            }
            // A recovery already bound to an entity is rejected, so one recovery instance cannot
            // serve two entities.
            if (recovery.Entity != null)
            {
                throw new ArgumentException("ValueRecovery entity is not empty.");
            }

            var component = Manager.GetComponent(recovery.ValueType);
            if (component == null)
            {
                throw new NullReferenceException("Component not found for value : " + recovery.ValueType.Name);
            }

            // Allocating here as well lets recoveries be attached before OnStart has run.
            if (_records == null)
            {
                _records = new ValueRecord[Manager.ComponentCount];
            }
            // Each component slot holds at most one recovery; a second recovery throws instead of
            // replacing the first.
            if (_records[component.Index].Recovery != null)
            {
                throw new InvalidOperationException("ValueRecovery slot is not empty : " + recovery.ValueType.Name);
            }
            _records[component.Index].Recovery = recovery;
            recovery.Start(this, component);
        }

        /// <summary>
        /// 移除值自动恢复
        /// </summary>
        /// <param name="recovery"></param>
        public void RemoveValueRecovery(ValueRecovery recovery)
        {
            var component = Manager.GetComponent(recovery.ValueType);
            if (component == null)
            {
                throw new NullReferenceException("Component not found for value : " + recovery.ValueType.Name);
            }

            // Stops the recovery only when it is the instance in the slot; a different recovery
            // for the same value type is left running.
            if (_records != null && _records[component.Index].Recovery == recovery)
            {
                _records[component.Index].Recovery = null;
                recovery.Stop();
            }
        }

        /// <summary>
        /// 移除值自动恢复
        /// </summary>
        /// <param name="component"></param>
        public void RemoveValueRecovery(EntityComponent component)
        {
            if (component == null)
            {
                throw new ArgumentNullException(nameof(component));
            }

            if (_records != null)
            {
                // Clears and stops whatever recovery occupies the component's slot, and does
                // nothing when the slot is empty.
                var value = _records[component.Index].Recovery;
                if (value != null)
                {
                    _records[component.Index].Recovery = null;
                    value.Stop();
                }
            }
        }

        /// <summary>
        /// 移除值自动恢复
        /// </summary>
        /// <typeparam name="TValue"></typeparam>
        public void RemoveValueRecovery<TValue>()
            where TValue : class, new()
        {
            // An unknown value type is ignored here, whereas the overload that takes a recovery
            // throws for it.
            var component = Manager.GetComponent<TValue>();
            if (component != null)
            {
                RemoveValueRecovery(component);
            }
        }

        internal override bool FilterValueInput(EntityComponent component, ValueContext context, ValueChangeModes changeMode, object value, object oldValue)
        {
            if (!base.FilterValueInput(component, context, changeMode, value, oldValue))
            {
                return false;
            }

            // A recovery intercepts only remote adds and replaces on components this entity does
            // not handle locally, and its RecoverValue result decides whether the input is
            // accepted. Removes, local changes and components without a recovery return true.
            var recovery = _records[component.Index].Recovery;
            if (recovery != null && context.IsRemote && !GetIsLocalUserHandled(component))
            {
                switch (changeMode)
                {
                    case ValueChangeModes.Add:
                    case ValueChangeModes.Replace:
                        return recovery.RecoverValue(context, value);
                }
            }
            return true;
        }

        /// <inheritdoc/>
        protected override void OnValueChanged(EntityComponent component, ValueContext context, ValueChangeModes changeMode, object value, object oldValue)
        {
            base.OnValueChanged(component, context, changeMode, value, oldValue);

            // The sender id is recorded for every change mode, including removal.
            _records[component.Index].Sender = context.SenderEntityId;

            switch (changeMode)
            {
                case ValueChangeModes.Add:
                    if (component.IsGlobal)
                    {
                        _globalComponents.Add(component);
                    }
                    break;
                case ValueChangeModes.Remove:
                    if (component.IsGlobal)
                    {
                        _globalComponents.Remove(component);
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 更新值历史记录
        /// </summary>
        /// <param name="component"></param>
        internal void UpdateValueTime(EntityComponent component)
        {
            // The entity-wide highest version and the component's slot both take the manager's
            // current frame version. HighestFrameVersion is therefore the version of the most
            // recently stamped component.
            _highestframeVersion = _networkManager.FrameVersion;
            _records[component.Index].ModifyTime = _networkManager.GlobalUtcNow;
            _records[component.Index].FrameVersion = _highestframeVersion;
        }

        /// <inheritdoc/>
        public override IEnumerable<object> GlobalValues => _globalComponents.Select(c => GetValue(c));

        /// <summary>
        /// 获取全局组件集合
        /// </summary>
        public override IEnumerable<EntityComponent> GlobalComponents => _globalComponents.Select(c => c);

        /// <summary>
        /// 获取组件的时间戳
        /// </summary>
        /// <param name="component"></param>
        /// <returns></returns>
        public DateTime GetValueTimeStamp(EntityComponent component)
        {
            // Until UpdateValueTime stamps the slot, this returns default(DateTime), which is
            // DateTime.MinValue.
            ValidateComponent(component);

            return _records[component.Index].ModifyTime;
        }
        
        /// <summary>
        /// 获取组件的修改方
        /// </summary>
        /// <param name="component"></param>
        /// <returns></returns>
        public long GetValueSender(EntityComponent component)
        {
            ValidateComponent(component);

            return _records[component.Index].Sender;
        }

        /// <summary>
        /// 获取组件的帧版本
        /// </summary>
        /// <param name="component"></param>
        /// <returns></returns>
        public long GetValueFrameVersion(EntityComponent component)
        {
            ValidateComponent(component);

            return _records[component.Index].FrameVersion;
        }

        /// <summary>
        /// 更新远程时间
        /// </summary>
        /// <param name="timeStamp"></param>
        public void UpdateRemoteTime(DateTime timeStamp)
        {
            _lastRemoteTime = timeStamp;
            // Latency is GlobalUtcNow minus the given stamp. For example, a stamp 40 ms behind
            // global time gives 40 ms, and a stamp ahead of global time gives a negative span.
            _lastLatency = ((INetworkEntityManager)Manager).GlobalUtcNow - timeStamp;
        }

        /// <summary>
        /// 更新远程时间
        /// </summary>
        public void UpdateRemoteTime()
        {
            // Treats the moment of the call as the remote time, with zero latency. The manager
            // calls this on entity creation and destruction.
            _lastRemoteTime = ((INetworkEntityManager)Manager).GlobalUtcNow;
            _lastLatency = TimeSpan.Zero;
        }

        /// <summary>
        /// 增加组件的帧版本
        /// </summary>
        /// <param name="component"></param>
        public void IncreaseValueVersion(EntityComponent component)
        {
            ValidateComponent(component);

            // Bumps only this component's version; HighestFrameVersion is left unchanged.
            _records[component.Index].FrameVersion++;
        }

    }
}
