/*
 * Stores an entity's component values in an array indexed by each component's Index and routes
 * every change through the EntityManager. Start sizes the value and listener arrays to the
 * manager's component count and marks the entity started, and only then do SetValue, RemoveValue
 * and BatchSetValue act. Each accepted change passes FilterValueInput, is written to the array,
 * and is then announced in a fixed order: the OnValueChanged override, the per-component
 * listeners, the manager's internal notification, and finally recycling of the displaced value.
 * Stop empties the array and announces each value as removed. Equality treats an entity without a
 * manager as null.
 */
using Melvitor.Collections;
using Melvitor.EntitySystem.Filters;
using Melvitor.Helpers;
using Melvitor.NodeQuery;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melvitor.EntitySystem
{
    /// <summary>
    /// 实体对象
    /// </summary>
    public class Entity : ObjectWithId, IInfoNode
    {
        /// <summary>
        /// SetValue, RemoveValue and BatchSetValue return without effect unless the state is
        /// Started; Start sets it and Stop resets it before any teardown work.
        /// </summary>
        internal enum EntityState : int
        {
            Stopped,
            Started,
        }

        private string _name;
        internal EntityState _state = EntityState.Stopped;
        internal EntityManager _manager;
        internal long _id;
        /// <summary>
        /// One slot per component, addressed by EntityComponent.Index; a null slot means the entity
        /// has no value for that component, and ValueCount tracks the non-null slots.
        /// </summary>
        internal object[] _values;

        /// <summary>
        /// One multicast delegate per component index, built with += and -= and invoked by
        /// RaiseEvent; a null slot means nobody listens.
        /// </summary>
        EntityValueListener[] _listeners;

        /// <summary>
        /// Each thread gets its own stack, created lazily by the property below, so Stop and
        /// BatchSetValue pop and push scratch dictionaries without sharing them across threads.
        /// </summary>
        [ThreadStatic]
        private static Stack<Dictionary<int, object>> _threadValuePool;
        private static Stack<Dictionary<int, object>> _valuePool => _threadValuePool ??= new Stack<Dictionary<int, object>>();

        /// <summary>
        /// 实体管理器
        /// </summary>
        public EntityManager Manager => _manager;

        /// <summary>
        /// 实体Id
        /// </summary>
        public override long Id => _id;

        /// <summary>
        /// 是否已经启用
        /// </summary>
        public bool IsStarted => _manager != null;

        protected override string GetName()
        {
            return _name;
        }

        protected override void SetName(string name)
        {
            _name = name;
        }

        protected override void Destroy()
        {
            // The base-class destroy path carries no context and goes through the public Destroy,
            // so removal is always handled by the manager.
            Destroy((ValueContext)null);
        }

        internal void Start()
        {
            // Resizing happens only when the length differs from the manager's component count;
            // Array.Resize on a null reference allocates a new array of that size.
            if (_values == null || _values.Length != _manager.ComponentCount)
            {
                Array.Resize(ref _values, _manager.ComponentCount);
            }

            if (_listeners == null || _listeners.Length != _manager.ComponentCount)
            {
                Array.Resize(ref _listeners, _manager.ComponentCount);
            }

            // The state is set before OnStart so an override can already set values, since
            // SetValue refuses anything on a stopped entity.
            _state = EntityState.Started;

            OnStart();
        }

        internal void Stop()
        {
            // Marking the entity stopped first makes SetValue and RemoveValue calls from removal
            // handlers return false instead of changing values during teardown.
            _state = EntityState.Stopped;

            // 复制当前数值用于通知，并将数值清除后再通知，避免新增数值被覆盖
            var oldValues = _valuePool.PopOrCreate(() => new Dictionary<int, object>());
            // Every non-null value is moved into the pooled dictionary and its slot nulled before
            // any handler runs, so handlers already see an empty entity.
            for (int i = 0; i < _values.Length; i++)
            {
                var value = _values[i];
                if (value != null)
                {
                    oldValues[i] = value;
                    _values[i] = null;
                }
            }

            // The context carries the collected old values and is handed back through
            // StoppedValueContext.Recycle once all notifications and recycling are done.
            var context = StoppedValueContext.Get(oldValues);

            foreach (var pair in oldValues)
            {
                // Each value's notifications are wrapped separately, so an exception from one
                // handler is logged and the remaining values are still announced.
                try
                {
                    // 事件通知
                    var component = _manager.GetComponent(pair.Key);
                    OnValueChanged(component, context, ValueChangeModes.Remove, null, pair.Value);
                    RaiseEvent(component, context, ValueChangeModes.Remove, null, pair.Value);

                    // The final argument is true here, whereas RemoveValue and BatchSetValue pass
                    // false for the same call.
                    _manager.InternalRemoveEntityValue(this, component, context, pair.Value, true);
                }
                catch (Exception err)
                {
                    Logs.LogError(err);
                }
            }
            
            try
            {
                // OnStop runs after every removal has been announced but before the removed
                // objects go back to their component pools.
                OnStop();
            }
            catch (Exception err)
            {
                Logs.LogError(err);
            }

            // 回收对象
            foreach (var pair in oldValues)
            {
                // 回收资源
                var component = _manager.GetComponent(pair.Key);
                // Recycling waits until all notifications and OnStop have finished, so no handler
                // receives an object that is already back in a pool.
                component.RecycleObject(pair.Value);
            }

            // 回收Pool
            oldValues.Clear();
            StoppedValueContext.Recycle(context);
            _valuePool.Push(oldValues);

            // The listener array is cleared too, so listeners registered before Stop do not fire
            // after a later Start.
            Array.Clear(_values, 0, _values.Length);
            Array.Clear(_listeners, 0, _listeners.Length);

            // All values were removed above, so the count returns to zero without being
            // decremented per value.
            ValueCount = 0;
        }

        protected virtual void OnStart()
        {
        }

        protected virtual void OnStop()
        {
        }

        /// <summary>
        /// 销毁
        /// </summary>
        /// <param name="context">上下文</param>
        public void Destroy(ValueContext context = null)
        {
            // Does nothing when the entity has no manager; otherwise the manager performs the
            // destruction.
            _manager?.DestroyEntity(this, context);
        }

        /// <summary>
        /// 稍后销毁
        /// </summary>
        /// <param name="context">上下文</param>
        public void QueueDestroy(ValueContext context = null)
        {
            _manager?.QueueDestroyEntity(this, context);
        }

        /// <summary>
        /// 值计数
        /// </summary>
        public int ValueCount { get; internal set; }

        /// <summary>
        /// 创建一个新的数值
        /// </summary>
        /// <typeparam name="TValue">数值类型</typeparam>
        /// <returns>创建的数值</returns>
        public TValue GetNewValue<TValue>() where TValue : class, new()
        {
            var component = _manager.GetComponent<TValue>();
            if (component != null)
            {
                // The returned object comes from the component's pool or is newly created and is
                // not stored on the entity until SetValue is called.
                return component.GetNewValue();
            }
            // Returns null when the manager has no component registered for the type.
            return default(TValue);
        }

        /// <summary>
        /// 获取数值
        /// </summary>
        /// <typeparam name="TValue">数值类型</typeparam>
        /// <returns>获取的数值，如果不存在，则获得空数值</returns>
        public TValue GetValue<TValue>() where TValue : class, new()
        {
            var component = _manager.GetComponent<TValue>();
            if (component != null)
            {
                // The cast of an empty slot yields null, so a missing value is returned as null
                // rather than throwing.
                return (TValue)_values[component.Index];
            }
            return (TValue)null;
        }

        /// <summary>
        /// 获取数值
        /// </summary>
        /// <typeparam name="TValue">数值类型</typeparam>
        /// <param name="component">使用的实体组件</param>
        /// <returns>获取的数值，如果不存在，则获得空数值</returns>
        public TValue GetValue<TValue>(EntityComponent<TValue> component) where TValue : class, new()
        {
            // Throws for a null component or one that belongs to a different model than this
            // entity's manager.
            ValidateComponent(component);
            return (TValue)_values[component.Index];
        }

        /// <summary>
        /// 获取数值
        /// </summary>
        /// <param name="component">实体组件</param>
        /// <returns>数值</returns>
        public virtual object GetValue(EntityComponent component)
        {
            ValidateComponent(component);
            return _values[component.Index];
        }

        /// <summary>
        /// 数值集合
        /// </summary>
        public virtual IEnumerable<object> Values
        {
            get
            {
                _manager.EnsureThreadSafe();
                // EnsureThreadSafe runs when the property is read, not when the returned sequence
                // is enumerated.
                return _values.SkipNull();
            }
        }

        /// <summary>
        /// 全局数值集合
        /// </summary>
        public virtual IEnumerable<object> GlobalValues
        {
            get
            {
                _manager.EnsureThreadSafe();

                // The first GlobalComponentCount slots are treated as the global components'
                // values.
                var globalCount = _manager.Model.GlobalComponentCount;
                return _values.Take(globalCount).SkipNull();
            }
        }

        /// <summary>
        /// 是否存在数值
        /// </summary>
        /// <typeparam name="TValue">数值类型</typeparam>
        /// <returns>是否存在数值</returns>
        public bool ContainsValue<TValue>() where TValue : class, new()
        {
            var component = _manager.GetComponent<TValue>();
            if (component != null)
            {
                // Goes through the component overload, which also checks that the component
                // belongs to this model.
                return GetValue<TValue>(component) != null;
            }

            return false;
        }

        /// <summary>
        /// 是否存在数值
        /// </summary>
        /// <param name="component">实体组件</param>
        /// <returns>是否存在数值</returns>
        public bool ContainsValue(EntityComponent component)
        {
            return GetValue(component) != null;
        }

        /// <summary>
        /// 设置数值
        /// </summary>
        /// <param name="value">设置值</param>
        /// <param name="context">上下文</param>
        public void SetValue(object value, ValueContext context = null)
        {
            if (value == null)
            {
                // A null value is rejected here; clearing a value goes through RemoveValue
                // instead.
                throw new ArgumentNullException("value");
            }

            // A type without a registered component is logged and ignored instead of throwing.
            var component = _manager.GetComponent(value.GetType());
            if (component == null)
            {
                Logs.LogWarning("Value is not supported : " + value.GetType().Name + ".");
                return;
            }

            this.SetValue(component, value, context);
        }

        /// <summary>
        /// 设置数值
        /// </summary>
        /// <typeparam name="TValue">数值类型</typeparam>
        /// <param name="value">设置值</param>
        /// <param name="context">上下文</param>
        public void SetValue<TValue>(TValue value, ValueContext context = null) where TValue : class, new()
        {
            var component = _manager.GetComponent<TValue>();
            if (component == null)
            {
                Logs.LogWarning("Value is not supported : " + typeof(TValue).Name + ".");
                return;
            }

            this.SetValue(component, value, context);
        }


        /// <summary>
        /// 设置数值
        /// </summary>
        /// <typeparam name="TValue">数值类型</typeparam>
        /// <param name="component">使用的实体组件</param>
        /// <param name="value">设置值</param>
        /// <param name="context">上下文</param>
        public void SetValue<TValue>(EntityComponent<TValue> component, TValue value, ValueContext context = null) where TValue : class, new()
        {
            // The cast to object selects the virtual non-generic overload, where all checks and
            // notifications take place.
            SetValue(component, (object)value, context);
        }

        /// <summary>
        /// 设置数值
        /// </summary>
        /// <typeparam name="TValue">数值类型</typeparam>
        /// <param name="component">使用的实体组件</param>
        /// <param name="setter">设置委托</param>
        /// <param name="context">上下文</param>
        public TValue SetValue<TValue>(EntityComponent<TValue> component, Action<TValue> setter, ValueContext context = null) where TValue : class, new()
        {
            if(component == null)
            {
                throw new ArgumentNullException("component");
            }

            // The new value is filled by the setter before SetValue, so filters and listeners only
            // ever see the completed object.
            var value = component.GetNewValue();
            setter(value);
            SetValue(component, value, context);
            return value;
        }

        /// <summary>
        /// 设置数值
        /// </summary>
        /// <typeparam name="TValue">数值类型</typeparam>
        /// <param name="setter">设置委托</param>
        /// <param name="context">上下文</param>
        public TValue SetValue<TValue>(Action<TValue> setter, ValueContext context = null) where TValue : class, new()
        {            
            var component = _manager.GetComponent<TValue>();
            if (component == null)
            {
                Logs.LogWarning("Value is not supported : " + typeof(TValue).Name + ".");
                // Returns null without calling the setter when the type is unsupported.
                return null;
            }

            var value = component.GetNewValue();
            setter(value);
            this.SetValue(component, value, context);

            return value;
        }

        /// <summary>
        /// 设置数值
        /// </summary>
        /// <param name="component">实体组件</param>
        /// <param name="value">设置值</param>
        /// <returns>是否设置成功</returns>
        public virtual bool SetValue(EntityComponent component, object value, ValueContext context = null)
        {
            // The thread check runs before the state check, so a call from the wrong thread is
            // caught even on a stopped entity.
            _manager.EnsureThreadSafe();

            // A stopped entity reports failure through the return value instead of throwing.
            if (_state != EntityState.Started)
                return false;

            ValidateComponent(component);
            
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }
            // The runtime type must match the component's value type exactly, so an instance of a
            // derived class is rejected.
            if (value.GetType() != component.ValueType)
            {
                throw new InvalidOperationException("Value type mismatch.");
            }
            if (context == null)
            {
                // A null context is replaced with ValueContext.Normal, so filters, hooks and
                // listeners never receive null.
                context = ValueContext.Normal;
            }

            var index = component.Index;
            object oldValue = _values[index];

            // A read-only component accepts only the first Add; any later replacement returns
            // false with no notification and no filter call.
            if(oldValue != null && component.IsReadonly)
            {
                return false;
            }

            // An empty slot gives Add and an occupied slot gives Replace; the same mode goes to
            // the filter and to the notifications below.
            var mode = oldValue != null ? ValueChangeModes.Replace : ValueChangeModes.Add;

            // 查测此数值是否可以设置           
            if (!FilterValueInput(component, context, mode, value, oldValue))
                return false;
          
            // The slot is written before notifying, so a handler that calls GetValue already sees
            // the new value.
            _values[index] = value;
            if (oldValue != null)
            {
                OnValueChanged(component, context, ValueChangeModes.Replace, value, oldValue);
                RaiseEvent(component, context, ValueChangeModes.Replace, value, oldValue);
                _manager.InternalReplaceEntityValue(this, component, context, value, oldValue);

                // Setting the very same instance again skips recycling; otherwise an object still
                // stored in the slot would be put back into the pool.
                if (value != oldValue)
                {
                    component.RecycleObject(oldValue);
                }
            }
            else
            {
                // Only an Add raises the count; a Replace leaves it unchanged.
                ValueCount++;

                OnValueChanged(component, context, ValueChangeModes.Add, value, null);
                RaiseEvent(component, context, ValueChangeModes.Add, value, null);
                _manager.InternalAddEntityValue(this, component, context, value);
            }

            return true;
        }

        /// <summary>
        /// 获取或者设置
        /// </summary>
        /// <typeparam name="TValue">数值类型</typeparam>
        /// <param name="setter">设置委托</param>
        /// <param name="context">上下文</param>
        /// <returns>具有实际数值的对象</returns>
        public TValue GetOrSetValue<TValue>(Action<TValue> setter, ValueContext context = null) where TValue : class, new()
        {
            // The setter runs only when no value exists; an existing value is returned unchanged.
            TValue value = GetValue<TValue>();
            if (value == null)
            {
                value = SetValue<TValue>(setter, context);
            }
            return value;
        }

        /// <summary>
        /// 移除数值
        /// </summary>
        /// <param name="type">数值类型</param>
        /// <param name="context">上下文</param>
        /// <returns>是否移除成功</returns>
        public bool RemoveValue(Type type, ValueContext context = null)
        {
            var component = _manager.GetComponent(type);
            if (component != null)
            {
                // Types without a registered component return false without touching the entity.
                return this.RemoveValue(component, context);
            }
            return false;
        }

        /// <summary>
        /// 移除数值
        /// </summary>
        /// <typeparam name="TValue">数值类型</typeparam>
        /// <param name="context">上下文</param>
        /// <returns>是否移除成功</returns>
        public bool RemoveValue<TValue>(ValueContext context = null) where TValue : class, new()
        {
            var component = _manager.GetComponent<TValue>();
            if (component != null)
            {
                return this.RemoveValue(component, context);
            }
            return false;
        }


        /// <summary>
        /// 移除数值
        /// </summary>
        /// <param name="component">实体组件</param>
        /// <param name="context">上下文</param>
        /// <returns>是否移除成功</returns>
        public virtual bool RemoveValue(EntityComponent component, ValueContext context = null)
        {
            _manager.EnsureThreadSafe();

            if (_state != EntityState.Started)
                return false;

            ValidateComponent(component);

            if (context == null)
            {
                context = ValueContext.Normal;
            }

            var index = component.Index;
            // The slot may be empty; in that case the method still consults the filter and then
            // returns false.
            object value = _values[index];

            // A value of a read-only component cannot be removed here; Stop clears it regardless.
            if(value != null && component.IsReadonly)
            {
                return false;
            }

            // 查测此数值是否可以设置           
            if (!FilterValueInput(component, context, ValueChangeModes.Remove, null, value))
                return false;

            if (value != null)
            {
                // The slot is cleared and the count decremented before notifying, so handlers
                // already see the value as gone.
                _values[index] = null;
                ValueCount--;

                OnValueChanged(component, context, ValueChangeModes.Remove, null, value);
                RaiseEvent(component, context, ValueChangeModes.Remove, null, value);
                _manager.InternalRemoveEntityValue(this, component, context, value, false);

                // The removed object is returned to the component's pool only after every
                // notification has run.
                component.RecycleObject(value);
                return true;
            }
            return false;
        }

        /// <summary>
        /// 批量设置数值
        /// </summary>
        /// <param name="datas">数值组</param>
        /// <param name="context">上下文</param>
        public void BatchSetValue(IEnumerable<EntityDataItem> datas, ValueContext context = null)
        {
            // Works in two passes: the first filters each item and writes the accepted ones into
            // the slots, and the second sends the notifications, so every handler sees the whole
            // batch already applied.
            _manager.EnsureThreadSafe();

            if (_state != EntityState.Started)
                return;

            if (context == null)
            {
                context = ValueContext.Normal;
            }

            // Maps component index to the value the slot held before the first pass, for accepted
            // items only.
            var oldValues = _valuePool.PopOrCreate(() => new Dictionary<int, object>());

            try
            {
                // Net change in the number of filled slots, applied once after the first pass.
                int count = 0;
                // 筛选
                foreach (var item in datas)
                {
                    // Items are resolved by component index; unknown indices are skipped.
                    var component = Manager.GetComponent(item.Index);
                    if (component == null)
                        continue;

                    var value = item.Value;
                    // A null item value means removal; a non-null value of the wrong type is
                    // skipped silently rather than throwing as SetValue does.
                    if (value != null && value.GetType() != component.ValueType)
                    {
                        continue;
                    }
                    var oldValue = GetValue(component);
                    if(oldValue == null && value == null)
                    {
                        continue;
                    }
                    // A read-only component that already has a value cannot be replaced or removed
                    // in a batch.
                    if(oldValue != null && component.IsReadonly)
                    {
                        continue;
                    }
                    // For the four Changed sync modes, an item equal to the current value is
                    // dropped and raises no event; under any other mode it is written even when
                    // equal.
                    switch (component.SyncMode)
                    {
                        case ValueSyncModes.ChangedEvent:
                        case ValueSyncModes.ChangedFrame:
                        case ValueSyncModes.ChangedTimeSpan:
                        case ValueSyncModes.ChangedPeriodic:
                            if (ObjectType.ObjectEquals(value, oldValue))
                                continue;
                            break;
                    }
                    // Empty slot gives Add, a null new value gives Remove, and anything else gives
                    // Replace; an item with both values null was already skipped above.
                    var mode = oldValue == null ? ValueChangeModes.Add : value == null ? ValueChangeModes.Remove : ValueChangeModes.Replace;

                    if (!FilterValueInput(component, context, mode, value, oldValue))
                        continue;


                    oldValues[component.Index] = oldValue;
                    this._values[component.Index] = value;
                    // For example, a batch with two adds, one removal and one replace leaves count
                    // at 2 - 1 = +1.
                    if (oldValue == null)
                        count++;
                    if (value == null)
                        count--;
                }
                ValueCount += count;

                // 通知
                foreach (var item in datas)
                {
                    var component = Manager.GetComponent(item.Index);
                    if (component == null)
                        continue;

                    var value = item.Value;

                    // Items skipped in the first pass normally hold a value that is not the slot's
                    // current content, and this reference check excludes them from notification.
                    if (value != this._values[component.Index])
                        continue;

                    // A missing key and an old value of null both mean the item was an Add.
                    var oldValue = oldValues.GetValueOrDefault(component.Index);

                    if (oldValue == null)
                    {
                        if (value != null)
                        {
                            OnValueChanged(component, context, ValueChangeModes.Add, value, null);
                            RaiseEvent(component, context, ValueChangeModes.Add, value, null);
                            _manager.InternalAddEntityValue(this, component, context, value);
                        }
                    }
                    else
                    {
                        if (value != null)
                        {
                            OnValueChanged(component, context, ValueChangeModes.Replace, value, oldValue);
                            RaiseEvent(component, context, ValueChangeModes.Replace, value, oldValue);
                            _manager.InternalReplaceEntityValue(this, component, context, value, oldValue);
                        }
                        else
                        {
                            OnValueChanged(component, context, ValueChangeModes.Remove, null, oldValue);
                            RaiseEvent(component, context, ValueChangeModes.Remove, null, oldValue);
                            _manager.InternalRemoveEntityValue(this, component, context, oldValue, false);
                        }

                        // 回收
                        if (value != oldValue)
                            component.RecycleObject(oldValue);
                    }
                }
            }
            catch (Exception err)
            {
                // An exception in either pass is logged and swallowed; values already written in
                // the first pass stay in place.
                Logs.LogError(err);
            }
            finally
            {
                // 回收Pool
                oldValues.Clear();
                // The scratch dictionary is emptied and returned to the thread's pool even when a
                // pass throws.
                _valuePool.Push(oldValues);
            }
        }

        /// <summary>
        /// Has three outcomes: the manager allows the input; or, for a non-remote context, the
        /// manager allows prediction and OnValuePredict runs before the change proceeds; otherwise
        /// the manager is told the value went unhandled and the change is refused.
        /// </summary>
        internal virtual bool FilterValueInput(EntityComponent component, ValueContext context, ValueChangeModes changeMode, object value, object oldValue)
        {
            // 查测此数值是否可以设置
            if (_manager.CanValueInput(this, component, context, changeMode, value, oldValue))
            {
                return true;
            }
            else if (!context.IsRemote && _manager.CanValuePredict(this, component, context, changeMode, value, oldValue))
            {
                // A predicted change is still applied; the hook only runs in addition.
                OnValuePredict(component, context, changeMode, value, oldValue);
                return true;
            }

            _manager.InternalNotifyUnhandledValue(this, component, context, changeMode, value, oldValue);
            return false;
        }

        /// <summary>
        /// 所有值对应的实体组件
        /// </summary>
        public virtual IEnumerable<EntityComponent> Components
        {
            get
            {
                _manager.EnsureThreadSafe();

                // Where is deferred, so the filter reads _values when the sequence is enumerated,
                // not when the property is read.
                return _manager.Model.Components.Where(o => _values[o.Index] != null);
            }
        }

        /// <summary>
        /// 所有全局值对应的实体组件
        /// </summary>
        public virtual IEnumerable<EntityComponent> GlobalComponents
        {
            get
            {
                _manager.EnsureThreadSafe();

                return _manager.Model.GlobalComponents.Where(o => _values[o.Index] != null);
            }
        }

        /// <summary>
        /// 所有局部值对应的实体组件
        /// </summary>
        public virtual IEnumerable<EntityComponent> LocalComponents
        {
            get
            {
                _manager.EnsureThreadSafe();

                return _manager.Model.LocalComponents.Where(o => _values[o.Index] != null);
            }
        }

        /// <summary>
        /// 当数值发生变化时
        /// </summary>
        /// <param name="component">实体组件</param>
        /// <param name="context">上下文</param>
        /// <param name="changeMode">改变方式</param>
        /// <param name="value">数值</param>
        /// <param name="oldValue">旧数值</param>
        protected virtual void OnValueChanged(EntityComponent component, ValueContext context, ValueChangeModes changeMode, object value, object oldValue)
        {
        }

        /// <summary>
        /// 当数值预处理时
        /// </summary>
        /// <param name="component">实体组件</param>
        /// <param name="context">上下文</param>
        /// <param name="changeMode">改变方式</param>
        /// <param name="value">数值</param>
        /// <param name="oldValue">旧数值</param>
        protected virtual void OnValuePredict(EntityComponent component, ValueContext context, ValueChangeModes changeMode, object value, object oldValue)
        {
        }

        /// <summary>
        /// 添加数值改变监听器
        /// </summary>
        /// <typeparam name="TValue">数值类型</typeparam>
        /// <param name="listener">监听器</param>
        public void AddListener<TValue>(EntityValueListener listener) where TValue : class, new()
        {
            _manager.EnsureThreadSafe();

            if (listener == null)
            {
                throw new ArgumentNullException();
            }

            var component = _manager.GetComponent<TValue>();
            if (component == null)
            {
                throw new InvalidOperationException("Component not found : " + typeof(TValue).Name);
            }

            // Delegate combination works on a null slot, and adding the same listener twice makes
            // it fire twice.
            _listeners[component.Index] += listener;
        }

        /// <summary>
        /// 添加数值改变监听器
        /// </summary>
        /// <param name="component">使用的实体组件</param>
        /// <param name="listener">监听器</param>
        public void AddListener(EntityComponent component, EntityValueListener listener)
        {
            _manager.EnsureThreadSafe();
            ValidateComponent(component);

            if (listener == null)
            {
                throw new ArgumentNullException();
            }

            _listeners[component.Index] += listener;
        }

        /// <summary>
        /// 移除数值改变监听器
        /// </summary>
        /// <typeparam name="TValue">数值类型</typeparam>
        /// <param name="listener">监听器</param>
        public void RemoveListener<TValue>(EntityValueListener listener) where TValue : class, new()
        {
            _manager.EnsureThreadSafe();

            if (listener == null)
            {
                throw new ArgumentNullException();
            }

            var component = _manager.GetComponent<TValue>();
            if (component == null)
            {
                throw new InvalidOperationException("Component not found : " + typeof(TValue).Name);
            }

            // Delegate removal drops one occurrence of the listener; removing a listener that was
            // never added leaves the slot unchanged.
            _listeners[component.Index] -= listener;
        }

        /// <summary>
        /// 移除数值改变监听器
        /// </summary>
        /// <param name="component">使用的实体组件</param>
        /// <param name="listener">监听器</param>
        public void RemoveListener(EntityComponent component, EntityValueListener listener)
        {
            _manager.EnsureThreadSafe();
            ValidateComponent(component);

            if (listener == null)
            {
                throw new ArgumentNullException();
            }

            _listeners[component.Index] -= listener;
        }

        /// <summary>
        /// 发起事件
        /// </summary>
        /// <param name="component">实体组件</param>
        /// <param name="context">上下文</param>
        /// <param name="changeMode">改变方式</param>
        /// <param name="value">数值</param>
        /// <param name="oldValue">旧数值</param>
        private void RaiseEvent(EntityComponent component, ValueContext context, ValueChangeModes changeMode, object value, object oldValue)
        {
            var listener = _listeners[component.Index];
            // Listeners run synchronously, so an exception reaches the caller of SetValue or
            // RemoveValue; only Stop catches and logs it.
            listener?.Invoke(this, component, context, changeMode, value, oldValue);
        }

        public override bool Equals(object obj)
        {
            // An entity without a manager counts as null, so it equals null and any other
            // unmanaged entity; a managed entity equals only itself.
            if (IsNull(this))
            {
                return IsNull(obj);
            }
            else
            {
                return (object)this == obj;
            }
        }
        /// <summary>
        /// Mirrors Equals: a stopped or destroyed entity whose manager is gone compares equal to
        /// null.
        /// </summary>
        public static bool operator ==(Entity a, Entity b)
        {
            if (IsNull(a))
            {
                return IsNull(b);
            }
            else if (IsNull(b))
            {
                return false;
            }
            else
            {
                return (object)a == (object)b;
            }
        }
        public static bool operator !=(Entity a, Entity b)
        {
            if (IsNull(a))
            {
                return !IsNull(b);
            }
            else if (IsNull(b))
            {
                return true;
            }
            else
            {
                return (object)a != (object)b;
            }
        }
        /// <summary>
        /// The hash comes from the base class and does not depend on whether the entity has a
        /// manager.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public static bool IsNull(object obj)
        {
            // The static object.Equals is used so this check does not recurse into the overloaded
            // == operator.
            if (Equals(obj, null))
            {
                return true;
            }
            else if (obj is Entity)
            {
                return ((Entity)obj)._manager == null;
            }
            else
            {
                return false;
            }
        }

        public static bool IsNull(Entity entity)
        {
            // True for a null reference or for an entity that has no manager.
            return Equals(entity, null) || entity._manager == null;
        }

        /// <summary>
        /// 检测实体组件
        /// </summary>
        /// <param name="component">实体组件</param>
        protected void ValidateComponent(EntityComponent component)
        {
            if (component == null)
            {
                throw new ArgumentNullException("component");
            }
            // Models are compared by reference, so a component from another model instance is
            // rejected.
            if (component.Model != _manager.Model)
            {
                throw new InvalidOperationException("Component is not in this model : " + component.GetType().GetTypeCSCodeName());
            }
        }

        public override string ToString()
        {
            // With an id of 12 and the name Hero the result is [12]Hero; without a name the
            // runtime type name takes its place, and ids of zero or below use the base ToString.
            if (_id > 0)
            {
                var name = base.Name;

                if (!string.IsNullOrEmpty(name))
                {
                    return string.Format("[{0}]{1}", _id, name);
                }
                else
                {
                    return string.Format("[{0}]{1}", _id, this.GetType().Name);
                }
            }
            else
            {
                return base.ToString();
            }
        }

        public virtual void WriteInfo(INodeWriter writer)
        {
            var manager = this.Manager;
            if (manager == null)
            {
                return;
            }

            // The method returns early when there is no manager, and the loop then reads a local
            // copy of the array.
            var values = _values;
            for (int i = 0; i < values.Length; i++)
            {
                try
                {
                    var value = values[i];
                    if (value == null)
                    {
                        continue;
                    }

                    var component = manager._model.GetComponent(i);
                    if(component == null)
                    {
                        continue;
                    }

                    var name = value.GetType().Name;
                    // The label prefixes the value's type name with its component index, for
                    // example [3] followed by the type name.
                    writer.WriteObjectInfo(value, $"[{component.Index}]{name}");
                }
                catch(Exception)
                { }
            }
        }
    }
}
