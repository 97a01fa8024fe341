/*
 * Adapters that turn per-entity value notifications, or an EntityProperty's change event, into
 * IRexListener sources. Each entity listener resolves the component for its value type from the
 * entity's manager and registers OnEvent with the entity in its constructor. Subscribe adds
 * callbacks to a multicast delegate, and Dispose unregisters. Push replays the entity's current
 * state through the same path as live events. The classes differ only in which change modes they
 * forward and in what they pass on: the value, null on removal, a bool for presence, or a full
 * AdvancedValueArgument. Subscribe returns the listener itself as the handle, so all subscriptions
 * share one lifetime.
 */
using System;
using Melvitor.EntitySystem.Filters;
using Melvitor.Rex;

namespace Melvitor.EntitySystem
{
    /// <summary>
    /// Forwards every change mode unfiltered, passing only the new value.
    /// </summary>
    internal class EntityEventListener<TValue> : IRexListener<TValue>, IDisposable where TValue : class, new()
    {
        readonly Entity _entity;
        /// <summary>
        /// Used only as the component argument of Push's own synthetic events; looking it up also
        /// makes construction fail when the manager has no component for TValue.
        /// </summary>
        readonly EntityComponent _component;
        
        Action<TValue> _callBack;

        public EntityEventListener(Entity entity)
        {
            // A null entity throws ArgumentException, with the parameter name as the message.
            _entity = entity ?? throw new ArgumentException(nameof(entity));
            _component = _entity.Manager.GetComponent<TValue>() ?? throw new NullReferenceException("Component not found : " + typeof(TValue).Name);

            // Registration happens in the constructor, so events arrive before any Subscribe call
            // and are dropped while _callBack is null.
            _entity.AddListener<TValue>(OnEvent);
        }
        
        #region IRexEvent

        public IRexHandle Subscribe(Action<TValue> callBack)
        {
            // Callbacks accumulate; subscribing the same delegate twice makes it run twice per
            // event.
            _callBack += callBack;
            return this;
        }

        #endregion

        #region IDisposable

        public void Dispose()
        {
            // Dispose clears all callbacks at once, because every Subscribe call returned this
            // same object.
            _callBack = null;
            // Unregistration is skipped when the entity is not started, whereas the other
            // listeners below always unregister.
            if (_entity.IsStarted)
            {
                _entity.RemoveListener<TValue>(OnEvent);
            }
        }

        #endregion

        public IRexHandle Push()
        {
            // Push reports the current state as a synthetic Add with the current value, or a
            // Remove with null, both using ValueContext.Normal.
            if (_entity.ContainsValue<TValue>())
            {
                OnEvent(_entity, _component, ValueContext.Normal, ValueChangeModes.Add, _entity.GetValue<TValue>(), null);
            }
            else
            {
                OnEvent(_entity, _component, ValueContext.Normal, ValueChangeModes.Remove, null, null);
            }

            return this;
        }
        
        void OnEvent(Entity entity, EntityComponent component, ValueContext context, ValueChangeModes changeMode, object value, object oldValue)
        {
            // The cast passes a null value through as null.
            _callBack?.Invoke((TValue)value);
        }
    }

    /// <summary>
    /// Entity值时间监听器
    /// </summary>
    /// <typeparam name="TValue"></typeparam>
    internal class EntityValueIntentEventListener<TValue> : IRexListener<TValue>, IDisposable where TValue : class, new()
    {
        readonly Entity _entity;
        readonly EntityComponent _component;
        /// <summary>
        /// Fixed at construction and compared with the intent of each event's context.
        /// </summary>
        readonly SetValueIntent _valueIntent;

        Action<TValue> _callBack;

        public EntityValueIntentEventListener(Entity entity,SetValueIntent valueIntent)
        {
            _entity = entity ?? throw new ArgumentException(nameof(entity));
            _component = _entity.Manager.GetComponent<TValue>() ?? throw new NullReferenceException("Component not found : " + typeof(TValue).Name);
            _valueIntent = valueIntent;
            
            _entity.AddListener<TValue>(OnEvent);
        }

        #region IRexEvent

        public IRexHandle Subscribe(Action<TValue> callBack)
        {
            _callBack += callBack;
            return this;
        }

        #endregion

        #region IDisposable

        public void Dispose()
        {
            _callBack = null;
            _entity.RemoveListener<TValue>(OnEvent);
        }

        #endregion

        public IRexHandle Push()
        {
            if(_entity.ContainsValue<TValue>())
            {
                OnEvent(_entity, _component, ValueContext.Normal, ValueChangeModes.Add, _entity.GetValue<TValue>(), null);
            }
            else
            {
                OnEvent(_entity, _component, ValueContext.Normal, ValueChangeModes.Remove, null, null);
            }

            return this;
        }
        
        void OnEvent(Entity entity, EntityComponent component, ValueContext context, ValueChangeModes changeMode, object value, object oldValue)
        {
            // Only events whose context intent equals _valueIntent reach the callbacks. Push uses
            // ValueContext.Normal, so it delivers only when that context's intent matches the one
            // given at construction.
            if (context.Intent == _valueIntent)
            {
                _callBack?.Invoke((TValue)value);
            }
        }
    }

    /// <summary>
    /// Entity值添加或修改监听器
    /// </summary>
    /// <typeparam name="TValue"></typeparam>
    internal class EntityAddOrReplaceEventListener<TValue> : IRexListener<TValue>, IDisposable where TValue : class, new()
    {
        readonly Entity _entity;
        readonly EntityComponent _component;

        Action<TValue> _callBack;

        public EntityAddOrReplaceEventListener(Entity entity)
        {
            _entity = entity ?? throw new ArgumentException(nameof(entity));
            _component = _entity.Manager.GetComponent<TValue>() ?? throw new NullReferenceException("Component not found : " + typeof(TValue).Name);

            _entity.AddListener<TValue>(OnEvent);
        }

        #region IRexEvent

        public IRexHandle Subscribe(Action<TValue> callBack)
        {
            _callBack += callBack;
            return this;
        }

        #endregion

        #region IDisposable

        public void Dispose()
        {
            _callBack = null;
            _entity.RemoveListener<TValue>(OnEvent);
        }

        #endregion

        public IRexHandle Push()
        {
            // Push does nothing when the value is absent, which matches OnEvent ignoring Remove.
            if (_entity.ContainsValue<TValue>())
            {
                OnEvent(_entity, _component, ValueContext.Normal, ValueChangeModes.Add, _entity.GetValue<TValue>(), null);
            }
            return this;
        }

        void OnEvent(Entity entity, EntityComponent component, ValueContext context, ValueChangeModes changeMode, object value, object oldValue)
        {
            switch (changeMode)
            {
                // Add and Replace forward the new value; Remove and any other mode are ignored.
                case ValueChangeModes.Add:
                case ValueChangeModes.Replace:
                    _callBack?.Invoke((TValue)value);
                    break;
            }
        }
    }

    /// <summary>
    /// Entity值移除监听器
    /// </summary>
    /// <typeparam name="TValue"></typeparam>
    internal class EntityRemoveEventListener<TValue> : IRexListener<TValue>, IDisposable where TValue : class, new()
    {
        readonly Entity _entity;
        readonly EntityComponent _component;

        Action<TValue> _callBack;

        public EntityRemoveEventListener(Entity entity)
        {
            _entity = entity ?? throw new ArgumentException(nameof(entity));
            _component = _entity.Manager.GetComponent<TValue>() ?? throw new NullReferenceException("Component not found : " + typeof(TValue).Name);

            _entity.AddListener<TValue>(OnEvent);
        }

        #region IRexEvent

        public IRexHandle Subscribe(Action<TValue> callBack)
        {
            _callBack += callBack;
            return this;
        }

        #endregion

        #region IDisposable

        public void Dispose()
        {
            _callBack = null;
            _entity.RemoveListener<TValue>(OnEvent);
        }

        #endregion
        public IRexHandle Push()
        {
            // The mirror of the add-or-replace listener: Push fires only when the value is absent.
            if (!_entity.ContainsValue<TValue>())
            {
                OnEvent(_entity, _component, ValueContext.Normal, ValueChangeModes.Remove, null, null);
            }
            return this;
        }

        void OnEvent(Entity entity, EntityComponent component, ValueContext context, ValueChangeModes changeType, object value, object oldValue)
        {
            if(changeType == ValueChangeModes.Remove)
            {
                // Callbacks always receive null; the removed value in oldValue is not passed on.
                _callBack?.Invoke(null);
            }
        }
    }

    /// <summary>
    /// Entity值包含性监听器
    /// </summary>
    /// <typeparam name="TValue"></typeparam>
    internal class EntityContainsEventListener<TValue> : IRexListener<bool>, IDisposable where TValue : class, new()
    {
        readonly Entity _entity;
        readonly EntityComponent _component;

        Action<bool> _callBack;

        public EntityContainsEventListener(Entity entity)
        {
            _entity = entity ?? throw new ArgumentException(nameof(entity));
            _component = _entity.Manager.GetComponent<TValue>() ?? throw new NullReferenceException("Component not found : " + typeof(TValue).Name);

            _entity.AddListener<TValue>(OnEvent);
        }

        #region IRexEvent

        public IRexHandle Subscribe(Action<bool> callBack)
        {
            _callBack += callBack;
            return this;
        }

        #endregion

        #region IDisposable

        public void Dispose()
        {
            _callBack = null;
            _entity.RemoveListener<TValue>(OnEvent);
        }

        #endregion

        public IRexHandle Push()
        {
            // Push bypasses OnEvent and reports presence directly, so subscribers get true or
            // false immediately.
            if (_entity.ContainsValue<TValue>())
            {
                _callBack?.Invoke(true);
            }
            else
            {
                _callBack?.Invoke(false);
            }
            return this;
        }

        void OnEvent(Entity entity, EntityComponent component, ValueContext context, ValueChangeModes changeMode, object value, object oldValue)
        {
            // Replace produces no callback, because the value stays present; only Add and Remove
            // change the bool.
            switch (changeMode)
            {
                case ValueChangeModes.Add:
                    _callBack?.Invoke(true);
                    break;
                case ValueChangeModes.Remove:
                    _callBack?.Invoke(false);
                    break;
            }
        }
    }

    /// <summary>
    /// Entity值的变化监听器
    /// </summary>
    /// <typeparam name="TValue"></typeparam>
    internal class EntityAdvancedEventListener<TValue> : IRexListener<AdvancedValueArgument<TValue>>, IDisposable where TValue : class, new()
    {
        readonly Entity _entity;
        readonly EntityComponent _component;

        Action<AdvancedValueArgument<TValue>> _callBack;

        public EntityAdvancedEventListener(Entity entity)
        {
            _entity = entity ?? throw new ArgumentException(nameof(entity));
            _component = _entity.Manager.GetComponent<TValue>() ?? throw new NullReferenceException("Component not found : " + typeof(TValue).Name);

            _entity.AddListener<TValue>(OnEvent);
        }
        
        #region IRexEvent

        public IRexHandle Subscribe(Action<AdvancedValueArgument<TValue>> callBack)
        {
            _callBack += callBack;
            return this;
        }

        #endregion

        #region IDisposable

        public void Dispose()
        {
            _callBack = null;
            _entity.RemoveListener<TValue>(OnEvent);
        }

        #endregion
        public IRexHandle Push()
        {
            if (_entity.ContainsValue<TValue>())
            {
                OnEvent(_entity, _component, ValueContext.Normal, ValueChangeModes.Add, _entity.GetValue<TValue>(), null);
            }
            else
            {
                OnEvent(_entity, _component, ValueContext.Normal, ValueChangeModes.Remove, null, null);
            }

            return this;
        }

        void OnEvent(Entity entity, EntityComponent component, ValueContext context, ValueChangeModes changeMode, object value, object oldValue)
        {
            // No mode filtering is done here: subscribers see every change, together with its
            // intent and mode. Push supplies a null OldValue, and also a null Value for the Remove
            // case.
            TValue newValue = (TValue)value;
            TValue oldVal = (TValue)oldValue;
            _callBack?.Invoke(new AdvancedValueArgument<TValue> 
            { 
                Intent = context.Intent, 
                ChangeMode = changeMode,
                Value = newValue, 
                OldValue = oldVal 
            }); 
        }
    }

    /// <summary>
    /// Wraps an EntityProperty's PropertyChanged event instead of an entity listener, so no
    /// component lookup is needed.
    /// </summary>
    internal class EntityPropertyListener<TValue> : IRexListener<TValue>, IDisposable where TValue : class, new()
    {
        readonly EntityProperty<TValue> _property;

        Action<TValue> _callBack;

        public EntityPropertyListener(EntityProperty<TValue> property)
        {
            _property = property ?? throw new ArgumentException(nameof(property));
            // Hooked in the constructor and unhooked in Dispose, so the property keeps this
            // listener alive until it is disposed.
            _property.PropertyChanged += OnEvent;
        }

        #region IRexEvent

        public IRexHandle Subscribe(Action<TValue> callBack)
        {
            _callBack += callBack;
            return this;
        }

        #endregion

        #region IDisposable

        public void Dispose()
        {
            _callBack = null;
            _property.PropertyChanged -= OnEvent;
        }

        #endregion

        public IRexHandle Push()
        {
            // Push always sends the property's current Value, even if it is null or has not
            // changed.
            OnEvent(_property.Value);
            return this;
        }

        void OnEvent(TValue value)
        {
            _callBack?.Invoke(value);
        }
    }
}
