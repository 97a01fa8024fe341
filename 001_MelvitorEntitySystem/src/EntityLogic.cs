/*
 * Base classes for logics that react to the entities matching a filter inside an EntityManager.
 * Start binds a logic to a manager and reads the shared Rex models. It then calls OnStart, fetches
 * the filter group for GetFilter, hooks the group's add, remove and replace events, replays the
 * entities already in the group, registers with the manager and finally starts any child logics.
 * Stop runs roughly in reverse, stopping the children first. Group events go through private
 * handlers that log and swallow exceptions from overrides before notifying the manager and the
 * public events. The generic subclasses resolve the components for their value and condition types
 * in OnStart and build their filter from them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melvitor.Collections;
using Melvitor.EntitySystem.Filters;
using Melvitor.Rex;
using Melvitor.Rex.Mapping;
using Melvitor.Synchonizing;

namespace Melvitor.EntitySystem
{
    /// <summary>
    /// 逻辑基类
    /// </summary>
    public abstract class EntityLogic : Object
    {
        /// <summary>
        /// 在控制台显示每一个实体的状态修改
        /// </summary>
        public static bool LogDebug;

        /// <summary>
        /// 监听器集合，它的生命周期与当前逻辑一致
        /// </summary>
        protected DisposeCollector Listeners;

        /// <summary>
        /// Makes Start and Stop each run once per cycle; Stop sets it back to false at the end, so
        /// a stopped logic can be started again.
        /// </summary>
        bool _isStarted;
        /// <summary>
        /// Assigned at the top of Start and set to null in Stop.
        /// </summary>
        EntityManager _manager;
        /// <summary>
        /// The manager's group for this logic's filter; it supplies both the entity set and the
        /// change events hooked in Start and unhooked in Stop.
        /// </summary>
        FilterGroup _group;
        /// <summary>
        /// Created on the first AddChildLogic call; a HashSet, so each child is held once and
        /// iteration order is unspecified.
        /// </summary>
        HashSet<EntityLogic> _childLogics;
        /// <summary>
        /// Resolved in Start and cleared in Stop, the same as the mapper below.
        /// </summary>
        RexTree _rexTreeModel;
        RexMapper _rexMapperModel;

        /// <summary>
        /// 逻辑是否启动
        /// </summary>
        public bool IsStarted => _isStarted;

        /// <summary>
        /// 所处的管理器
        /// </summary>
        public EntityManager Manager => _manager;

        /// <summary>
        /// 过滤器组
        /// </summary>
        public FilterGroup Group => _group;

        /// <summary>
        /// Rex信号模型
        /// </summary>
        public RexTree RexTreeModel => _rexTreeModel;

        /// <summary>
        /// Rex映射模型
        /// </summary>
        public RexMapper RexMapperModel => _rexMapperModel;

        /// <summary>
        /// 添加实体
        /// </summary>
        public event Action<Entity> EntityAdded;

        /// <summary>
        /// 移除实体
        /// </summary>
        public event Action<Entity> EntityRemoved;

        /// <summary>
        /// 替换值
        /// </summary>
        public event Action<Entity, EntityComponent> EntityValueReplaced;

        /// <summary>
        /// 构造逻辑
        /// </summary>
        public EntityLogic()
        {
        }

        /// <summary>
        /// 获取过滤器
        /// </summary>
        /// <returns></returns>
        public virtual IFilter GetFilter() => EmptyFilter.Empty;

        /// <summary>
        /// 获取实体集合
        /// </summary>
        public IEnumerable<Entity> Entities
        {
            get
            {
                // The thread check runs first; before Start the group is null and an empty array
                // is returned instead.
                _manager.EnsureThreadSafe();
                return _group?.Entities ?? EmptyArray<Entity>.Empty;
            }
        }

        /// <summary>
        /// 获取具有相同类型的值的集合
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public IEnumerable<T> GetValues<T>() where T : class, new()
        {
            _manager.EnsureThreadSafe();
            // Entries for which GetValue returns null are dropped, so the count can be smaller
            // than EntityCount.
            return Entities.Select(o => o.GetValue<T>()).Where(o => o != null);
        }

        /// <summary>
        /// 获取实体数
        /// </summary>
        public int EntityCount => _group?.Count ?? 0;

        /// <summary>
        /// 是否包含实体
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public bool Contains(Entity entity)
        {
            _manager.EnsureThreadSafe();
            // With no group (not started, or already stopped) the answer is false, not an
            // exception from the group.
            return _group?.Contains(entity) ?? false;
        }

        internal virtual void Start(EntityManager manager)
        {
            // A second Start on a running logic is ignored, so a child that is already running is
            // not started twice when its parent starts.
            if (_isStarted)
            {
                return;
            }
            // The manager and the started flag are set before OnStart, so overrides can already
            // use Manager there.
            _manager = manager ?? throw new ArgumentNullException(nameof(manager));
            _isStarted = true;

            // A RexTree stored in the manager's shared properties takes precedence; only when none
            // is stored is the global one used. The mapper follows the same rule.
            _rexTreeModel = _manager.SharedProperty.GetProperty<RexTree>() ?? RexTree.Global;
            _rexMapperModel = _manager.SharedProperty.GetProperty<RexMapper>() ?? RexMapper.Global;

            // OnStart must come before GetFilter, because EntityLogic<TValue>.GetFilter returns
            // the component that its OnStart resolves; in the other order that component would
            // still be null.
            OnStart();

            var filter = GetFilter();
            // The concrete type name is put in the message to show which subclass returned null.
            if (filter == null)
            {
                throw new NullReferenceException("GetFilter() return null reference : " + GetType().Name);
            }

            // From here on the group is both the source of Entities and of every change callback
            // this logic receives.
            _group = manager.GetFilterGroup(filter);
            if (_group == null)
            {
                throw new NullReferenceException("Get FilterGroup fromn manager failed.");
            }

            // The events are hooked before the existing members are replayed below.
            _group.EntityAdded += InternalOnEntityAdded;
            _group.EntityRemoved += InternalOnEntityRemoved;
            _group.EntityValueReplaced += InternalOnEntityValueReplaced;

            // Entities already in the group go straight to OnEntityAdded with ValueContext.Started
            // and skip InternalOnEntityAdded. For them, exceptions are not caught, and neither the
            // manager's OnAddedToLogic nor the EntityAdded event is raised.
            foreach (var entity in _group.Entities)
            {
                if (LogDebug)
                {
                    Logs.LogDebug($"Entity {entity.Id} added to {GetType().Name}");
                }
                OnEntityAdded(entity, ValueContext.Started);
            }

            // The manager is told only after the initial entities have been processed.
            _manager.InternalStartLogic(this);

            // Children start last, once this logic is fully set up and registered with the
            // manager.
            if (_childLogics != null)
            {
                foreach(var child in _childLogics)
                {
                    child.Start(manager);
                }
            }
        }

        internal virtual void Stop()
        {
            // Stopping a logic that is not started does nothing, so repeated Stop calls are
            // harmless.
            if (!_isStarted)
            {
                return;
            }
            try
            {
                // Children stop before this logic's own OnStop, which mirrors Start, where
                // children start after it.
                if (_childLogics != null)
                {
                    foreach(var child in _childLogics)
                    {
                        child.Stop();
                    }
                }

                OnStop();
            }
            finally
            {
                // Everything in finally still runs if a child's Stop or OnStop throws. The manager
                // registration, the listeners and the group hooks are released, and the state is
                // reset so a later Start can proceed.
                _manager.InternalStopLogic(this);

                // Listeners is disposed and set to null, so a subclass that uses it needs a new
                // collector after each restart.
                if (Listeners != null)
                {
                    Listeners.Dispose();
                    Listeners = null;
                }

                _isStarted = false;
                _manager = null;
                // The group can still be null here if Start threw before obtaining it, while
                // _isStarted was already true.
                if (_group != null)
                {
                    _group.EntityAdded -= InternalOnEntityAdded;
                    _group.EntityRemoved -= InternalOnEntityRemoved;
                    _group.EntityValueReplaced -= InternalOnEntityValueReplaced;
                    _group = null;
                }

                _rexTreeModel = null;
                _rexMapperModel = null;
            }
        }

        /// <summary>
        /// 逻辑被开启时执行
        /// </summary>
        protected virtual void OnStart()
        {
        }

        /// <summary>
        /// 逻辑被关闭时执行
        /// </summary>
        protected virtual void OnStop()
        {
        }

        /// <summary>
        /// 实体被添加时的动作
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="context"></param>
        void InternalOnEntityAdded(Entity entity, ValueContext context)
        {
            // Exceptions from an override are logged and not rethrown, so the manager notification
            // and the EntityAdded event still run and nothing propagates into the group that
            // raised the event.
            try
            {
                OnEntityAdded(entity, context);
            }
            catch(Exception ex)
            {
                Logs.LogError(ex);
            }

            if (LogDebug)
            {
                Logs.LogDebug($"Entity {entity.Id} added to {GetType().Name}");
            }

            // Runs after OnEntityAdded, so the subclass has handled the entity before the manager
            // hears about it.
            Manager.OnAddedToLogic(entity, this);

            EntityAdded?.Invoke(entity);
        }

        /// <summary>
        /// 实体被移除时的动作
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="context"></param>
        void InternalOnEntityRemoved(Entity entity, EntityComponent component, ValueContext context, object oldValue, bool entityDestroying)
        {
            // Same pattern as the add handler: the override is guarded, then logging, the manager
            // call and the public event follow in that order.
            try
            {
                OnEntityRemoved(entity, component, context, oldValue, entityDestroying);
            }
            catch (Exception ex)
            {
                Logs.LogError(ex);
            }

            if (LogDebug)
            {
                Logs.LogDebug($"Entity {entity.Id} removed from {GetType().Name}");
            }

            // Removal is reported to the manager on every group removal, whether or not
            // OnEntityRemoved threw.
            Manager.OnRemovedFromLogic(entity, this);

            EntityRemoved?.Invoke(entity);
        }

        /// <summary>
        /// 实体的值被替换
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="component"></param>
        /// <param name="context"></param>
        void InternalOnEntityValueReplaced(Entity entity, EntityComponent component, ValueContext context, object value, object oldValue)
        {
            // Unlike add and remove, a replacement is not reported to the manager; only the public
            // event follows the override.
            try
            { 
                OnEntityValueReplaced(entity, component, context, value, oldValue);
            }
            catch (Exception ex)
            {
                Logs.LogError(ex);
            }
            EntityValueReplaced?.Invoke(entity, component);
        }

        /// <summary>
        /// 实体被添加时的动作
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="context"></param>
        protected virtual void OnEntityAdded(Entity entity, ValueContext context)
        {
        }

        /// <summary>
        /// 实体被移除时的动作
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="context"></param>
        protected virtual void OnEntityRemoved(Entity entity, EntityComponent component, ValueContext context, object oldValue, bool entityDestroying)
        {
        }

        /// <summary>
        /// 实体值被替换
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="component"></param>
        /// <param name="context"></param>
        protected virtual void OnEntityValueReplaced(Entity entity, EntityComponent component, ValueContext context, object value, object oldValue)
        {
        }

        /// <summary>
        /// 添加子逻辑，子逻辑在本逻辑开启时开启并随着本逻辑的停止而停止
        /// </summary>
        /// <param name="childLogic"></param>
        public void AddChildLogic(EntityLogic childLogic)
        {
            if(childLogic == null)
            {
                throw new ArgumentNullException(nameof(childLogic));
            }
            // A logic cannot be its own child; a longer cycle through other logics is not checked.
            if(childLogic == this)
            {
                throw new ArgumentException("Can not add self.");
            }
            // A running child is rejected because the parent decides when its children start.
            if (childLogic._isStarted)
            {
                throw new ArgumentException("Logic is started.");
            }

            // Adding a child that is already present returns early, so OnChildLogicAdded is not
            // called a second time.
            if(_childLogics != null && _childLogics.Contains(childLogic))
            {
                return;
            }

            if(_childLogics == null)
            {
                _childLogics = new HashSet<EntityLogic>();
            }

            _childLogics.Add(childLogic);

            // If this logic is already running, the new child starts at once; otherwise it waits
            // until this logic's Start reaches its children.
            if(Manager != null)
            {
                childLogic.Start(Manager);
            }

            OnChildLogicAdded(childLogic);
        }

        /// <summary>
        /// 移除子逻辑
        /// </summary>
        /// <param name="childLogic"></param>
        /// <returns></returns>
        public bool RemoveChildLogic(EntityLogic childLogic)
        {
            if (childLogic == null)
            {
                return false;
            }

            if (_childLogics == null || !_childLogics.Remove(childLogic))
            {
                return false;
            }

            // The hook runs before the child is stopped, so it still sees the child in whatever
            // state it was in.
            OnChildLogicRemoved(childLogic);
            // Stop returns at once for a child that never started, such as one added while this
            // logic was stopped.
            childLogic.Stop();

            return true;
        }

        /// <summary>
        /// 寻找子逻辑
        /// </summary>
        /// <typeparam name="TLogic"></typeparam>
        /// <returns></returns>
        public TLogic FindChildLogic<TLogic>() where TLogic : class
        {
            if(_childLogics == null)
            {
                return null;
            }

            // Direct children are searched first, then each child's subtree depth-first, so a
            // direct child wins over a deeper match. Among siblings the winner depends on HashSet
            // order.
            foreach( var logic in _childLogics)
            {
                if(logic is TLogic tLogic)
                {
                    return tLogic;
                }
            }

            foreach (var logic in _childLogics)
            { 
                var tLogic = logic.FindChildLogic<TLogic>();
                if(tLogic != null)
                {
                    return tLogic;
                }
            }

            return null;
        }

        /// <summary>
        /// 子逻辑集合
        /// </summary>
        /// <returns></returns>
        public IEnumerable<EntityLogic> ChildUpdateLogics => _childLogics?.Select(o => o) ?? EmptyArray<EntityUpdateLogic>.Empty;

        /// <summary>
        /// 当添加子逻辑时
        /// </summary>
        /// <param name="childLogic"></param>
        protected virtual void OnChildLogicAdded(EntityLogic childLogic)
        {
        }

        /// <summary>
        /// 当移除子逻辑时
        /// </summary>
        /// <param name="childLogic"></param>
        protected virtual void OnChildLogicRemoved(EntityLogic childLogic)
        {
        }

        /// <summary>
        /// 添加调试日志
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="message"></param>
        protected void AddLogDebug(Entity entity, string message)
        {
            // A null entity is logged with id 0 and a null name. Manager must be non-null, so
            // these helpers need a started logic; the same holds for the three below.
            Logs.AddEntityLog(Manager.ManagerId, entity?.Id ?? 0, entity?.Name, EntityActionTypes.Logic, LogMessageType.Debug, message);
        }

        /// <summary>
        /// 添加信息日志
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="message"></param>
        protected void AddLogInfo(Entity entity, string message)
        {
            Logs.AddEntityLog(Manager.ManagerId, entity?.Id ?? 0, entity?.Name, EntityActionTypes.Logic, LogMessageType.Info, message);
        }

        /// <summary>
        /// 添加警告日志
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="message"></param>
        protected void AddLogWarning(Entity entity, string message)
        {
            Logs.AddEntityLog(Manager.ManagerId, entity?.Id ?? 0, entity?.Name, EntityActionTypes.Logic, LogMessageType.Warning, message);
        }

        /// <summary>
        /// 添加错误日志
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="message"></param>
        protected void AddLogError(Entity entity, string message)
        {
            Logs.AddEntityLog(Manager.ManagerId, entity?.Id ?? 0, entity?.Name, EntityActionTypes.Logic, LogMessageType.Error, message);
        }

        /// <summary>
        /// 添加任务
        /// </summary>
        /// <param name="action"></param>
        protected virtual void QueueAction(Action action)
        {
            // Before Start or after Stop the manager is null and the action is dropped without any
            // error.
            _manager?.QueueAction(action);
        }
    }

    /// <summary>
    /// 单值逻辑
    /// </summary>
    /// <typeparam name="TValue"></typeparam>
    public abstract class EntityLogic<TValue> : EntityLogic where TValue : class, new()
    {
        /// <summary>
        /// 构造逻辑
        /// </summary>
        protected EntityLogic()
        {
        }

        /* Component */
        EntityComponent<TValue> _component;

        /// <summary>
        /// 获取组件
        /// </summary>
        public EntityComponent<TValue> Component => _component;

        #region Logic

        /// <summary>
        /// 当逻辑被启动时
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();
            // Resolved once per start; if the manager has no component for TValue, Start fails
            // here, before GetFilter is called.
            _component = Manager.GetComponent<TValue>();
            if(_component == null)
            {
                throw new NullReferenceException("Component not found : " + typeof(TValue).Name);
            }
        }

        /// <summary>
        /// 当逻辑被停止时
        /// </summary>
        protected override void OnStop()
        {
            base.OnStop();
            // Cleared so that GetFilter and Values cannot reach a component from a previous
            // manager.
            _component = null;
        }

        /// <summary>
        /// 获取实体过滤器
        /// </summary>
        /// <returns></returns>
        public override IFilter GetFilter() => _component.Filter;
        
        #endregion

        /// <summary>
        /// 获取值集合
        /// </summary>
        public IEnumerable<TValue> Values => Entities.Select(o => o.GetValue<TValue>(_component));

        #region Entity

        /// <summary>
        /// 实体被添加时的动作
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="context"></param>
        protected override void OnEntityAdded(Entity entity, ValueContext context)
        {
            base.OnEntityAdded(entity, context);

            // The value is read through the resolved component; a null value skips OnValueAdded,
            // so that hook only ever sees non-null values.
            var value = entity.GetValue<TValue>(_component);
            if(value != null)
            {
                OnValueAdded(entity, value);
            }
        }

        /// <summary>
        /// 实体被移除时的动作
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="context"></param>
        protected override void OnEntityRemoved(Entity entity, EntityComponent component, ValueContext context, object oldValue, bool entityDestroying)
        {
            base.OnEntityRemoved(entity, component, context, oldValue, entityDestroying);
            // If this logic's own component was removed, the old value comes from the event. If
            // another component in the filter was removed, the main value is fetched from the
            // context instead. For example, with EntityLogic<Health, Alive>, removing Alive gives
            // Alive's old value in oldValue, so Health is read via
            // context.GetValue<Health>(entity).
            if(component == _component)
            {
                // The cast assumes the event's oldValue belongs to this component; a null oldValue
                // passes through as null.
                OnValueRemoved(entity, (TValue)oldValue, entityDestroying);
            }
            else
            {
                OnValueRemoved(entity, context.GetValue<TValue>(entity), entityDestroying);
            }
        }

        /// <summary>
        /// 实体值被替换
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="component"></param>
        /// <param name="context"></param>
        protected override void OnEntityValueReplaced(Entity entity, EntityComponent component, ValueContext context, object value, object oldValue)
        {
            base.OnEntityValueReplaced(entity, component, context, value, oldValue);
            // Replacements of condition components reach OnEntityValueReplaced but are not
            // forwarded to OnValueReplaced.
            if(component == _component)
            {
                OnValueReplaced(entity, (TValue)value, (TValue)oldValue);
            }
        }

        /// <summary>
        /// 值被添加时
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="value"></param>
        protected virtual void OnValueAdded(Entity entity, TValue value)
        {
        }

        /// <summary>
        /// 值被移除时
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="oldValue"></param>
        protected virtual void OnValueRemoved(Entity entity, TValue oldValue, bool entityDestroying)
        {
        }

        /// <summary>
        /// 值被替换时
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="value"></param>
        /// <param name="oldValue"></param>
        protected virtual void OnValueReplaced(Entity entity, TValue value, TValue oldValue)
        {
        }

        #endregion

    }

    /// <summary>
    /// 逻辑主体
    /// </summary>
    /// <typeparam name="TValue">指定的主值类型</typeparam>
    /// <typeparam name="TCondition1">指定的判定值类型1</typeparam>
    public abstract class EntityLogic<TValue, TCondition1> : EntityLogic<TValue>
        where TValue : class, new()
        where TCondition1 : class, new()
    {
        /// <summary>
        /// Null until OnStart resolves it and again after OnStop.
        /// </summary>
        EntityComponent<TCondition1> _componentCondition1;

        /// <summary>
        /// 获取组件
        /// </summary>
        public EntityComponent<TCondition1> ComponentCondition1 => _componentCondition1;

        #region Logic

        /// <summary>
        /// 获取实体过滤器
        /// </summary>
        /// <returns></returns>
        public override IFilter GetFilter()
        {
            // Overrides the single-component filter of the base class with one built from TValue
            // and TCondition1. It reads Manager.Model, which works because Start assigns the
            // manager before calling GetFilter.
            return CachedAllOfFilter<TValue, TCondition1>.GetFilter(Manager.Model);
        }

        /// <summary>
        /// 当逻辑被启动时
        /// </summary>
        protected override void OnStart()
        {
            // base.OnStart runs first, so a missing main component is reported before a missing
            // condition component.
            base.OnStart();

            _componentCondition1 = Manager.GetComponent<TCondition1>();
            if (_componentCondition1 == null)
            {
                // An exception here aborts Start after the main component has been resolved; that
                // reference stays set until OnStop clears it.
                throw new NullReferenceException("Condition component 1 not found : " + typeof(TCondition1).Name);
            }
        }

        /// <summary>
        /// 当逻辑被停止时
        /// </summary>
        protected override void OnStop()
        {
            // base.OnStop clears the main component, and this override clears its own condition
            // reference.
            base.OnStop();

            _componentCondition1 = null;
        }

        #endregion
    }

    /// <summary>
    /// 逻辑主体
    /// </summary>
    /// <typeparam name="TValue">指定的主值类型</typeparam>
    /// <typeparam name="TCondition1">指定的判定值类型1</typeparam>
    /// <typeparam name="TCondition2">指定的判定值类型2</typeparam>
    public abstract class EntityLogic<TValue, TCondition1, TCondition2> : EntityLogic<TValue>
        where TValue : class, new()
        where TCondition1 : class, new()
        where TCondition2 : class, new()
    {
        EntityComponent<TCondition1> _componentCondition1;
        EntityComponent<TCondition2> _componentCondition2;

        /// <summary>
        /// 获取组件
        /// </summary>
        public EntityComponent<TCondition1> ComponentCondition1 => _componentCondition1;
        /// <summary>
        /// 获取组件
        /// </summary>
        public EntityComponent<TCondition2> ComponentCondition2 => _componentCondition2;

        #region Logic

        /// <summary>
        /// 获取实体过滤器
        /// </summary>
        /// <returns></returns>
        public override IFilter GetFilter()
        {
            // Same as the two-type variant, but the filter is built from all three value types.
            return CachedAllOfFilter<TValue, TCondition1, TCondition2>.GetFilter(Manager.Model);
        }

        /// <summary>
        /// 当逻辑被启动时
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();

            // Conditions are resolved in declaration order, so the first missing one decides the
            // error message.
            _componentCondition1 = Manager.GetComponent<TCondition1>();
            if (_componentCondition1 == null)
            {
                throw new NullReferenceException("Condition component 1 not found : " + typeof(TCondition1).Name);
            }

            _componentCondition2 = Manager.GetComponent<TCondition2>();
            if (_componentCondition2 == null)
            {
                throw new NullReferenceException("Condition component 2 not found : " + typeof(TCondition2).Name);
            }
        }

        /// <summary>
        /// 当逻辑被停止时
        /// </summary>
        protected override void OnStop()
        {
            // Both condition references are cleared so none outlives the manager it came from.
            base.OnStop();

            _componentCondition1 = null;
            _componentCondition2 = null;
        }

        #endregion
    }

    /// <summary>
    /// 逻辑主体
    /// </summary>
    /// <typeparam name="TValue">指定的主值类型</typeparam>
    /// <typeparam name="TCondition1">指定的判定值类型1</typeparam>
    /// <typeparam name="TCondition2">指定的判定值类型2</typeparam>
    /// <typeparam name="TCondition3">指定的判定值类型3</typeparam>
    public abstract class EntityLogic<TValue, TCondition1, TCondition2, TCondition3> : EntityLogic<TValue>
        where TValue : class, new()
        where TCondition1 : class, new()
        where TCondition2 : class, new()
        where TCondition3 : class, new()
    {
        EntityComponent<TCondition1> _componentCondition1;
        EntityComponent<TCondition2> _componentCondition2;
        EntityComponent<TCondition3> _componentCondition3;

        /// <summary>
        /// 获取组件
        /// </summary>
        public EntityComponent<TCondition1> ComponentCondition1 => _componentCondition1;

        /// <summary>
        /// 获取组件
        /// </summary>
        public EntityComponent<TCondition2> ComponentCondition2 => _componentCondition2;

        /// <summary>
        /// 获取组件
        /// </summary>
        public EntityComponent<TCondition3> ComponentCondition3 => _componentCondition3;

        #region Logic

        /// <summary>
        /// 获取实体过滤器
        /// </summary>
        /// <returns></returns>
        public override IFilter GetFilter()
        {
            // Same as the other variants, with the filter built from the main type and all three
            // condition types.
            return CachedAllOfFilter<TValue, TCondition1, TCondition2, TCondition3>.GetFilter(Manager.Model);
        }

        /// <summary>
        /// 当逻辑被启动时
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();

            // Each lookup throws as soon as its component is missing; later conditions are not
            // resolved.
            _componentCondition1 = Manager.GetComponent<TCondition1>();
            if (_componentCondition1 == null)
            {
                throw new NullReferenceException("Condition component 1 not found : " + typeof(TCondition1).Name);
            }

            _componentCondition2 = Manager.GetComponent<TCondition2>();
            if (_componentCondition2 == null)
            {
                throw new NullReferenceException("Condition component 2 not found : " + typeof(TCondition2).Name);
            }

            _componentCondition3 = Manager.GetComponent<TCondition3>();
            if (_componentCondition3 == null)
            {
                throw new NullReferenceException("Condition component 3 not found : " + typeof(TCondition3).Name);
            }
        }

        /// <summary>
        /// 当逻辑被停止时
        /// </summary>
        protected override void OnStop()
        {
            // The main component is cleared by the base, and the three condition references are
            // cleared here.
            base.OnStop();

            _componentCondition1 = null;
            _componentCondition2 = null;
            _componentCondition3 = null;
        }

        #endregion
    }
}
