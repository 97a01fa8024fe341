/*
 * Abstract base for an entity manager bound to one entity model and to the thread that created it:
 * Start, Stop and UpdateFrame throw when called from any other thread. Start runs the model's
 * start and resets the timing and the frame version. UpdateFrame measures the time since the
 * previous frame, then runs due timed actions. Stop clears shared properties and pending timed
 * actions. Component lookups and cached filters read the model's component tables, while entity
 * storage, logic and value changes are left to subclasses. Input, prediction and output decisions
 * combine the model's global IO filter with each component's own checks, routed by whether the
 * context is remote.
 */
using Melvitor.Collections;
using Melvitor.EntitySystem.Filters;
using Melvitor.Helpers;
using Melvitor.NodeQuery;
using Melvitor.Sync;
using System;
using System.Collections.Generic;
using System.Threading;

namespace Melvitor.EntitySystem
{
    /// <summary>
    /// 实体管理器
    /// </summary>
    /// <remarks>
    /// 管理实体和逻辑
    /// </remarks>
    public abstract class EntityManager : SystemObject, IEntityManager, IInfoNode
    {
        /// <summary>
        /// Captured once in the constructor; EnsureThreadSafe compares every guarded call against
        /// it, so the manager must be started, updated and stopped on the thread that constructed
        /// it.
        /// </summary>
        internal readonly Thread _runningThread;
        internal readonly EntityModel _model;
        /// <summary>
        /// Holds EmptyEntityIOFilter.Empty when the model supplies no filter, so the value-filter
        /// methods below call it without a null test.
        /// </summary>
        internal readonly IEntityIOFilter _ioFilter;
        /// <summary>
        /// Changed only by Start and Stop, and read through IsStarted by EnsureStarted and
        /// EnsureNotStarted.
        /// </summary>
        bool _isStarted;
        /// <summary>
        /// Timed actions added by the TimeSpan and DateTime QueueAction overloads; UpdateFrame
        /// advances it once per frame and Stop empties it.
        /// </summary>
        readonly DelayedActionQueue _delayedActionQueue = new DelayedActionQueue();

        #region Ctor

        /// <summary>
        /// 创建实体管理器，使用指定的实体模型。
        /// </summary>
        /// <param name="model">实体模型</param>
        public EntityManager(EntityModel model)
        {
            // A null model fails here, before any other field is set.
            _model = model ?? throw new ArgumentNullException(nameof(model));
            _ioFilter = _model.IOFilter ?? EmptyEntityIOFilter.Empty;
            // The constructing thread becomes the only thread allowed past EnsureThreadSafe.
            _runningThread = Thread.CurrentThread;
            SharedProperty = new SharedPropertyCollection();
        }

        /// <summary>
        /// 实体管理器Id
        /// </summary>
        public long ManagerId { get; set; }

        #endregion

        #region Destroy

        /// <summary>
        /// 销毁
        /// </summary>
        protected override void Destroy()
        {
            // Destroy goes through Stop, so it gets Stop's thread check: destroying from another
            // thread throws, and destroying a manager that never started changes nothing.
            Stop();
        }

        #endregion

        #region Model

        /// <summary>
        /// 实体模型
        /// </summary>
        public EntityModel Model
        {
            get { return _model; }
        }

        /// <summary>
        /// 共享属性集合，用于在逻辑间传操作函数信息。
        /// </summary>
        public SharedPropertyCollection SharedProperty { get; private set; }

        #endregion

        #region Run

        /// <summary>
        /// 是否已经启动
        /// </summary>
        public override bool IsStarted
        {
            get
            {
                return _isStarted;
            }
        }

        /// <summary>
        /// 启动时刻
        /// </summary>
        public DateTime StartTime { get; private set; }

        /// <summary>
        /// 帧更新时间差
        /// </summary>
        public TimeSpan DeltaTime { get; private set; }

        /// <summary>
        /// 帧版本
        /// </summary>
        public long FrameVersion { get; set; }

        /// <summary>
        /// Time of the last Start or UpdateFrame; the next UpdateFrame measures DeltaTime from it.
        /// </summary>
        DateTime _lastUpdateTime;

        /// <summary>
        /// 开始运行
        /// </summary>
        /// <exception cref="System.InvalidOperationException">跨线程访问</exception>
        public override void Start()
        {
            // The thread check runs before the started check, so even a redundant Start from the
            // wrong thread throws instead of returning quietly.
            EnsureThreadSafe();

            // A second Start returns early, without starting the model again or resetting
            // StartTime and FrameVersion.
            if (_isStarted)
                return;

            // The model starts before the flag is set; if _model.Start throws, the manager stays
            // not started and a later Start tries again.
            _model.Start();

            // Setting _lastUpdateTime here makes the first UpdateFrame after Start measure
            // DeltaTime from the moment of starting.
            StartTime = _lastUpdateTime = DateTime.UtcNow;
            // This class sets the frame version only here, back to 1 on each start; the public
            // setter is the only other way to change it.
            FrameVersion = 1;

            _isStarted = true;
        }

        /// <summary>
        /// 停止运行
        /// </summary>
        /// <exception cref="System.InvalidOperationException">跨线程访问</exception>
        public override void Stop()
        {
            EnsureThreadSafe();

            if (!_isStarted)
                return;

            // Stop does not call into the model; it only clears the flag and this manager's own
            // state below.
            _isStarted = false;

            // Cleared so that shared values and pending timed actions from this run are not
            // carried into a later Start.
            SharedProperty.Clear();
            _delayedActionQueue.Clear();
        }

        #endregion

        #region Action

        /// <summary>
        /// 排队执行
        /// </summary>
        /// <param name="action">要执行的操作</param>
        public virtual void QueueAction(Action action)
        {
            // Goes to QueuedAction.Do, not to _delayedActionQueue, so the Clear in Stop does not
            // reach it; subclasses may override this routing.
            QueuedAction.Do(action);
        }

        /// <summary>
        /// 计时执行
        /// </summary>
        /// <param name="timeSpan">经过时间</param>
        /// <param name="action">计时到达后执行的操作</param>
        public void QueueAction(TimeSpan timeSpan, Action action)
        {
            // The action waits in the timed queue, so it can run only during an UpdateFrame, and
            // it is discarded if Stop runs first.
            _delayedActionQueue.AddAction(timeSpan, action);
        }

        /// <summary>
        /// 计时执行
        /// </summary>
        /// <param name="time">到达时刻</param>
        /// <param name="action">计时到达后执行的操作</param>
        public void QueueAction(DateTime time, Action action)
        {
            // Same queue as the TimeSpan overload, with an absolute time instead of an offset; it
            // can run only during an UpdateFrame, and Stop discards it.
            _delayedActionQueue.AddAction(time, action);
        }

        #endregion

        #region Events

        /// <summary>
        /// 值未处理事件
        /// </summary>
        public event EntityValueListener LocalValueUnhandled;

        /// <summary>
        /// 值未处理事件
        /// </summary>
        public event EntityValueListener RemoteValueUnhandled;

        /// <summary>
        /// 实体重新出现事件
        /// </summary>
        public event Action<Entity, ValueContext> EntityUndestroyed;

        #endregion

        #region Component

        /// <summary>
        /// 获取指定索引的组件
        /// </summary>
        /// <param name="index">索引</param>
        /// <returns>查询到的组件或null</returns>
        public EntityComponent GetComponent(int index)
        {
            // The documented result is null when no component is found for the index.
            return _model._components.GetListItemSafe(index);
        }

        /// <summary>
        /// 获取指定类型的组件
        /// </summary>
        /// <typeparam name="TValue">组件类型</typeparam>
        /// <returns>查询到的组件或null</returns>
        public EntityComponent<TValue> GetComponent<TValue>() where TValue : class, new()
        {
            // The "as" cast gives null both when no component is registered for TValue and when
            // the registered one is not an EntityComponent<TValue>.
            return _model._compsByType.GetValueOrDefault(typeof(TValue)) as EntityComponent<TValue>;
        }

        /// <summary>
        /// 获取指定类型的组件
        /// </summary>
        /// <param name="type">类型</param>
        /// <returns>查询到的组件或null</returns>
        public EntityComponent GetComponent(Type type)
        {
            // Non-generic form of the lookup above; it returns the base type, with no cast.
            return _model._compsByType.GetValueOrDefault(type);
        }

        /// <summary>
        /// 组件数量
        /// </summary>
        public int ComponentCount
        {
            get { return _model._components.Count; }
        }

        #endregion

        #region Filter

        /// <summary>
        /// 获取实体过滤器组。所有相同配置的过滤器都会共享同一组。
        /// </summary>
        /// <param name="filter">实体过滤器</param>
        /// <returns>过滤器的组</returns>
        public abstract FilterGroup GetFilterGroup(IFilter filter);

        /// <summary>
        /// 获取缓存组件的过滤器。
        /// </summary>
        /// <typeparam name="TValue">组件类型</typeparam>
        /// <returns>缓存组件的过滤器</returns>
        public IFilter GetCachedFilter<TValue>() where TValue : class, new()
        {
            // Reuses GetComponent<TValue>, so a missing or mistyped component comes back as null
            // here.
            EntityComponent component = GetComponent<TValue>();
            if (component != null)
            {
                return component.Filter;
            }
            else
            {
                // Returns the shared empty filter instead of null, so callers can use the result
                // without a null check.
                return EmptyFilter.Empty;
            }
        }

        /// <summary>
        /// 获取缓存全部拥有指定任一项组件的过滤器。
        /// </summary>
        /// <typeparam name="TValue1">组件类型</typeparam>
        /// <typeparam name="TValue2">组件类型</typeparam>
        /// <returns>缓存的过滤器</returns>
        public IFilter GetCachedAnyOfFilter<TValue1, TValue2>()
            where TValue1 : class, new()
            where TValue2 : class, new()
        {
            // Delegates to the generic CachedAnyOfFilter for this pair of types, passing this
            // manager's model; the three- and four-type overloads follow the same pattern.
            return CachedAnyOfFilter<TValue1, TValue2>.GetFilter(_model);
        }

        /// <summary>
        /// 获取缓存全部拥有指定任一项组件的过滤器。
        /// </summary>
        /// <typeparam name="TValue1">组件类型</typeparam>
        /// <typeparam name="TValue2">组件类型</typeparam>
        /// <typeparam name="TValue3">组件类型</typeparam>
        /// <returns>缓存的过滤器</returns>
        public IFilter GetCachedAnyOfFilter<TValue1, TValue2, TValue3>()
            where TValue1 : class, new()
            where TValue2 : class, new()
            where TValue3 : class, new()
        {
            return CachedAnyOfFilter<TValue1, TValue2, TValue3>.GetFilter(_model);
        }

        /// <summary>
        /// 获取缓存全部拥有指定任一项组件的过滤器。
        /// </summary>
        /// <typeparam name="TValue1">组件类型</typeparam>
        /// <typeparam name="TValue2">组件类型</typeparam>
        /// <typeparam name="TValue3">组件类型</typeparam>
        /// <typeparam name="TValue4">组件类型</typeparam>
        /// <returns>缓存的过滤器</returns>
        public IFilter GetCachedAnyOfFilter<TValue1, TValue2, TValue3, TValue4>()
            where TValue1 : class, new()
            where TValue2 : class, new()
            where TValue3 : class, new()
            where TValue4 : class, new()
        {
            return CachedAnyOfFilter<TValue1, TValue2, TValue3, TValue4>.GetFilter(_model);
        }

        /// <summary>
        /// 获取缓存全部拥有全部指定项组件的过滤器。
        /// </summary>
        /// <typeparam name="TValue1">组件类型</typeparam>
        /// <typeparam name="TValue2">组件类型</typeparam>
        /// <returns>缓存的过滤器</returns>
        public IFilter GetCachedAllOfFilter<TValue1, TValue2>()
            where TValue1 : class, new()
            where TValue2 : class, new()
        {
            // Same pattern as the any-of overloads, through CachedAllOfFilter; every all-of
            // overload passes _model.
            return CachedAllOfFilter<TValue1, TValue2>.GetFilter(_model);
        }

        /// <summary>
        /// 获取缓存全部拥有全部指定项组件的过滤器。
        /// </summary>
        /// <typeparam name="TValue1">组件类型</typeparam>
        /// <typeparam name="TValue2">组件类型</typeparam>
        /// <typeparam name="TValue3">组件类型</typeparam>
        /// <returns>缓存的过滤器</returns>
        public IFilter GetCachedAllOfFilter<TValue1, TValue2, TValue3>()
            where TValue1 : class, new()
            where TValue2 : class, new()
            where TValue3 : class, new()
        {
            return CachedAllOfFilter<TValue1, TValue2, TValue3>.GetFilter(_model);
        }

        /// <summary>
        /// 获取缓存全部拥有全部指定项组件的过滤器。
        /// </summary>
        /// <typeparam name="TValue1">组件类型</typeparam>
        /// <typeparam name="TValue2">组件类型</typeparam>
        /// <typeparam name="TValue3">组件类型</typeparam>
        /// <typeparam name="TValue4">组件类型</typeparam>
        /// <returns>缓存的过滤器</returns>
        public IFilter GetCachedAllOfFilter<TValue1, TValue2, TValue3, TValue4>()
            where TValue1 : class, new()
            where TValue2 : class, new()
            where TValue3 : class, new()
            where TValue4 : class, new()
        {
            return CachedAllOfFilter<TValue1, TValue2, TValue3, TValue4>.GetFilter(_model);
        }

        #endregion

        #region Entity

        /// <summary>
        /// 创建实体
        /// </summary>
        /// <returns>创建成功的实体</returns>
        /// <exception cref="System.InvalidOperationException">实体管理器尚未开始运行</exception>
        public abstract Entity CreateEntity(ValueContext context = null);

        /// <summary>
        /// 创建实体
        /// </summary>
        /// <param name="id">编号</param>
        /// <returns>创建成功的实体</returns>
        /// <exception cref="System.InvalidOperationException">实体管理器尚未开始运行</exception>
        /// <exception cref="System.InvalidOperationException">实体已经存在</exception>
        public abstract Entity CreateEntity(long id, ValueContext context = null);

        /// <summary>
        /// 如果实体不存在，创建实体，如果存在，则取实体
        /// </summary>
        /// <param name="id">编号</param>
        /// <returns>实体</returns>
        /// <exception cref="System.InvalidOperationException">实体管理器尚未开始运行</exception>
        public abstract Entity GetOrCreateEntity(long id, ValueContext context = null);

        /// <summary>
        /// 销毁实体
        /// </summary>
        /// <param name="id">实体编号</param>
        /// <param name="context">上下文</param>
        /// <returns>成功</returns>
        /// <exception cref="System.InvalidOperationException">实体管理器尚未开始运行</exception>
        public abstract bool DestroyEntity(long id, ValueContext context = null);

        /// <summary>
        /// 销毁实体
        /// </summary>
        /// <param name="entity">实体</param>
        /// <param name="context">上下文</param>
        /// <returns>成功</returns>
        /// <exception cref="System.InvalidOperationException">实体管理器尚未开始运行</exception>
        internal abstract bool DestroyEntity(Entity entity, ValueContext context);

        /// <summary>
        /// 排队销毁实体
        /// </summary>
        /// <param name="entity">实体</param>
        /// <param name="context">上下文</param>
        internal void QueueDestroyEntity(Entity entity, ValueContext context)
        {
            // Wraps the destroy in the virtual QueueAction, so it runs later instead of inside the
            // caller's current step; the bool that DestroyEntity returns is discarded.
            QueueAction(() => DestroyEntity(entity, context));
        }

        /// <summary>
        /// 实体数量
        /// </summary>
        public abstract int EntityCount { get; }

        /// <summary>
        /// 在上下文中获取实体
        /// </summary>
        /// <param name="id">实体编号</param>
        /// <returns>指定编号的实体，未找到则返回null</returns>
        public abstract Entity GetEntity(long id);

        /// <summary>
        /// 实体集合
        /// </summary>
        public abstract IEnumerable<Entity> Entities { get; }

        #endregion

        #region Value

        /// <summary>
        /// Value hooks that subclasses implement; the add, remove and replace forms carry the new
        /// value, the old value, or both.
        /// </summary>
        internal abstract void InternalAddEntityValue(Entity entity, EntityComponent component, ValueContext context, object value);

        /// <summary>
        /// entityDestroying tells the subclass whether the value is being removed as part of
        /// destroying the whole entity.
        /// </summary>
        internal abstract void InternalRemoveEntityValue(Entity entity, EntityComponent component, ValueContext context, object oldValue, bool entityDestroying);

        internal abstract void InternalReplaceEntityValue(Entity entity, EntityComponent component, ValueContext context, object value, object oldValue);

        #endregion

        #region Logic

        /// <summary>
        /// 寻找指定类型的逻辑
        /// </summary>
        /// <typeparam name="TLogic">类型</typeparam>
        /// <returns>被找到的逻辑</returns>
        public abstract TLogic FindLogic<TLogic>()
            where TLogic : class;

        /// <summary>
        /// 增加逻辑
        /// </summary>
        /// <param name="logic">逻辑</param>
        /// <exception cref="System.InvalidOperationException">实体管理器尚未开始运行</exception>
        public abstract void AddLogic(EntityLogic logic);

        #region internal

        /// <summary>
        /// 通知实体加入逻辑
        /// </summary>
        /// <param name="entity">实体</param>
        /// <param name="logic">逻辑</param>
        protected internal virtual void OnAddedToLogic(Entity entity, EntityLogic logic)
        {
        }

        /// <summary>
        /// 通知实体移除逻辑
        /// </summary>
        /// <param name="entity">实体</param>
        /// <param name="logic">逻辑</param>
        protected internal virtual void OnRemovedFromLogic(Entity entity, EntityLogic logic)
        {
        }

        #endregion

        #endregion

        #region Unhandled Value

        /// <summary>
        /// Picks the local or remote path from context.IsRemote, so context must not be null here.
        /// </summary>
        internal void InternalNotifyUnhandledValue(Entity entity, EntityComponent component, ValueContext context, ValueChangeModes changeMode, object value, object oldValue)
        {
            if (context.IsRemote)
            {
                OnRemoteValueUnhandled(entity, component, context, changeMode, value, oldValue);
            }
            else
            {
                OnLocalValueUnhandled(entity, component, context, changeMode, value, oldValue);
            }
        }

        /// <summary>
        /// Virtual, so a subclass can intercept before the event fires; with no subscribers the
        /// null-conditional invoke does nothing.
        /// </summary>
        internal virtual void OnLocalValueUnhandled(Entity entity, EntityComponent component, ValueContext context, ValueChangeModes changeMode, object value, object oldValue)
        {
            LocalValueUnhandled?.Invoke(entity, component, context, changeMode, value, oldValue);
        }

        /// <summary>
        /// Remote counterpart of OnLocalValueUnhandled, with the same override point and the same
        /// no-subscriber behaviour.
        /// </summary>
        internal virtual void OnRemoteValueUnhandled(Entity entity, EntityComponent component, ValueContext context, ValueChangeModes changeMode, object value, object oldValue)
        {
            RemoteValueUnhandled?.Invoke(entity, component, context, changeMode, value, oldValue);
        }

        /// <summary>
        /// Raises EntityUndestroyed with the entity and context; this class never calls it itself.
        /// </summary>
        internal virtual void OnEntityUndestroyed(Entity entity, ValueContext context)
        {
            EntityUndestroyed?.Invoke(entity, context);
        }

        #endregion

        #region Value Filter

        /// <summary>
        /// Same local/remote routing as InternalNotifyUnhandledValue; context must not be null.
        /// </summary>
        internal bool CanValueInput(Entity entity, EntityComponent component, ValueContext context, ValueChangeModes changeMode, object value, object oldValue)
        {
            if (context.IsRemote)
            {
                return CanValueInputRemote(entity, component, context, changeMode, value, oldValue);
            }
            else
            {
                return CanValueInputLocal(entity, component, context, changeMode, value, oldValue);
            }
        }

        /// <summary>
        /// A global component needs both the model's IO filter and its own filter to agree, and the
        /// IO filter is asked first; a non-global component is judged by its own filter alone.
        /// Example: a global component whose IO filter returns false is rejected without calling
        /// component.CanValueInputLocal.
        /// </summary>
        internal bool CanValueInputLocal(Entity entity, EntityComponent component, ValueContext context, ValueChangeModes changeMode, object value, object oldValue)
        {
            if (component.IsGlobal)
            {
                //检查全局过滤
                if (_ioFilter.CanValueInputLocal(entity, component, context, changeMode, value, oldValue))
                {
                    //检查组件过滤
                    return component.CanValueInputLocal(entity, context, changeMode, value, oldValue);
                }
                else
                {
                    return false;
                }
            }
            else
            {
                //检查组件过滤
                return component.CanValueInputLocal(entity, context, changeMode, value, oldValue);
            }
        }

        /// <summary>
        /// Remote input is accepted only for global components: a non-global component is always
        /// rejected.
        /// </summary>
        internal bool CanValueInputRemote(Entity entity, EntityComponent component, ValueContext context, ValueChangeModes changeMode, object value, object oldValue)
        {
            if (component.IsGlobal)
            {
                //检查全局过滤
                if (_ioFilter.CanValueInputRemote(entity, component, context, changeMode, value, oldValue))
                {
                    //检查组件过滤
                    return component.CanValueInputRemote(entity, context, changeMode, value, oldValue);
                }
                else
                {
                    // When the global filter refuses, the value can still pass as a request. &&
                    // short-circuits, so CanValueRequestRemote is called only when CanRequest is
                    // true; both must be true to accept.
                    return component.CanRequest && component.CanValueRequestRemote(entity, context, changeMode, value, oldValue);
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Prediction consults only the model's IO filter, never the component's own filter, and is
        /// always refused for non-global components.
        /// </summary>
        internal bool CanValuePredict(Entity entity, EntityComponent component, ValueContext context, ValueChangeModes changeMode, object value, object oldValue)
        {
            if (component.IsGlobal)
            {
                return _ioFilter.CanValuePredict(entity, component, context, changeMode, value, oldValue);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Output needs a global component, then the IO filter, then the component's filter,
        /// checked in that order; any refusal gives false.
        /// </summary>
        internal bool CanValueOutput(Entity entity, EntityComponent component, ValueContext context, ValueChangeModes changeMode, object value, object oldValue)
        {
            if (component.IsGlobal)
            {
                //检查全局过滤
                if (_ioFilter.CanValueOutput(entity, component, context, changeMode, value, oldValue))
                {
                    //检查组件过滤
                    return component.CanValueOutput(entity, context, changeMode, value, oldValue);
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        #endregion

        #region Update

        /// <summary>
        /// Internal entry point so other classes of this library can report a logic start; it
        /// forwards to the protected virtual hook that subclasses override.
        /// </summary>
        internal virtual void InternalStartLogic(EntityLogic logic)
        {
            OnLogicStarted(logic);
        }

        /// <summary>
        /// Counterpart of InternalStartLogic for a logic stop, forwarding to OnLogicStopped.
        /// </summary>
        internal virtual void InternalStopLogic(EntityLogic logic)
        {
            OnLogicStopped(logic);
        }

        protected virtual void OnLogicStarted(EntityLogic logic)
        {
        }

        protected virtual void OnLogicStopped(EntityLogic logic)
        {
        }

        /// <summary>
        /// 更新帧
        /// </summary>
        /// <exception cref="System.InvalidOperationException">在另一个线程执行更新</exception>
        public virtual void UpdateFrame()
        {
            // UpdateFrame checks only the thread; it makes no started check.
            EnsureThreadSafe();

            DateTime now = DateTime.UtcNow;
            // UtcNow keeps the difference free of local clock changes such as daylight-saving
            // shifts. Example: a previous frame at 10.000 s and now at 10.016 s give a DeltaTime
            // of 16 ms.
            DeltaTime = now - _lastUpdateTime;
            _lastUpdateTime = now;

            // Timed actions run after DeltaTime and _lastUpdateTime are updated, so an action run
            // here sees this frame's values.
            _delayedActionQueue.Update();
        }

        /// <summary>
        /// 处理事件
        /// </summary>
        /// <param name="eventKey">事件名称</param>
        public virtual void HandleEvent(string eventKey)
        {

        }

        /// <summary>
        /// 处理事件
        /// </summary>
        /// <param name="eventKey">事件名称</param>
        /// <param name="value">事件内容值</param>
        public virtual void HandleEvent(string eventKey, object value)
        {

        }

        /// <summary>
        /// 处理事件
        /// </summary>
        /// <param name="eventKey">事件名称</param>
        /// <param name="value">事件内容值</param>
        /// <param name="contextSetter">执行时设置上下文</param>
        public virtual void HandleEvent(string eventKey, object value, Action<FunctionContext> contextSetter)
        {

        }

        #endregion

        #region State

        /// <summary>
        /// 运行状态检查点。必须尚未开始运行，否则抛出异常。
        /// </summary>
        /// <exception cref="System.InvalidOperationException">管理器正在运行</exception>
        protected internal void EnsureNotStarted()
        {
            // Reads the virtual IsStarted property, not the field, so a subclass override of
            // IsStarted decides this check.
            if (IsStarted)
            {
                throw new InvalidOperationException("Can not do initialization after manager startup.");
            }
        }

        /// <summary>
        /// 运行状态检查点。必须已经启动，否则抛出异常。
        /// </summary>
        /// <exception cref="System.InvalidOperationException">管理器未开始运行</exception>
        protected internal void EnsureStarted()
        {
            // Like EnsureNotStarted, this goes through IsStarted; it is the check the abstract
            // entity and logic members document as their not-started exception.
            if (!IsStarted)
            {
                throw new InvalidOperationException("Manager is not started.");
            }
        }

        #endregion

        #region Utility

        internal void ValidateComponent(EntityComponent component)
        {
            // A null component fails with ArgumentNullException before the model comparison.
            if (component == null)
                throw new ArgumentNullException(nameof(component));

            // The component must come from this manager's own model; the message names the
            // component's type in C# source form.
            if (component.Model != _model)
                throw new InvalidOperationException("Component is not in this model : " + component.GetType().GetTypeCSCodeName(false));
        }

        /// <summary>
        /// 确认线程安全
        /// </summary>
        /// <exception cref="System.InvalidOperationException">跨线程访问</exception>
        protected internal void EnsureThreadSafe()
        {
            // Compares the current thread with the one captured in the constructor and throws on
            // any mismatch.
            if (_runningThread != Thread.CurrentThread)
                throw new InvalidOperationException("Only access in creation thread only.");
        }

        /// <summary>
        /// Keeps the list sorted by descending Priority, with new items placed after existing items
        /// of equal priority. Example: with priorities [5, 3, 3, 1], a new 3 first beats 1 at index
        /// 3, giving [5, 3, 3, 3, 1]; a 6 goes in at index 0.
        /// </summary>
        internal static void AddUpdateLogicOrdered(List<EntityUpdateLogic> logicList, EntityUpdateLogic logic)
        {
            int priority = logic.Priority;
            for (int i = 0; i < logicList.Count; i++)
            {
                if (priority > logicList[i].Priority)
                {
                    logicList.Insert(i, logic);
                    return;
                }
            }

            // Reached when no existing item has lower priority, including the empty-list case, so
            // the logic is appended at the end.
            logicList.Add(logic);
        }

        #endregion

        #region INodeProvider

        /// <summary>
        /// 写入节点信息
        /// </summary>
        /// <param name="writer">写入器</param>
        public virtual void WriteInfo(INodeWriter writer)
        {

        }

        #endregion
    }
}
